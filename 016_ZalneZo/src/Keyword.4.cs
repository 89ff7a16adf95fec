/*
 * Exports a JSON array of keyword records, passed from browser script as the first argument, into
 * an xlsx workbook at a path the user picks in a save dialog. The dialog runs on the form's thread
 * through Invoke, which waits for it to close, so the chosen path and the cancel flag are set
 * before any writing starts. A header row goes to row 0 of Sheet1, and each record fills the next
 * row with ten URL-decoded fields. The outcome is sent back by running a script in a browser.
 */
using System;
using System.Web;
using Chromium.WebBrowser;
using Chromium.Remote;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Chromium.Event;
using NPOI.SS.Formula.Functions;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using Chromium;
using Newtonsoft.Json.Linq;

namespace ZalneZo
{
    partial class Keyword:JSObject
    {
        /// <summary>
        /// Handles a V8 call from page script and reports its outcome only through the script
        /// callback at its end, never by a return value.
        /// </summary>
        void ExportKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool result;
            string msg="";
            string strParams = String.Empty;
            JObject jobjResult = new JObject();
            bool isCancel = false;
            result = false;
            try
            {
                if (e.Arguments != null && e.Arguments.Length >= 1 && !String.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    strParams = e.Arguments[0].ToString();
                }
                // The cast means the argument must parse to a JSON array; a parsed value of any
                // other type throws here and ends in the outer catch as a failed export.
                JArray jarrKeyWord = (JArray)JsonHelper.JsonToObject(strParams);
                string foldPath = "";

                //弹框选择文件夹位置
                pForm.Invoke(new Action(() =>
                {
                    // The dialog is created and shown inside the delegate so it lives on the
                    // form's thread, and Invoke blocks until it closes.
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "xlsx文件|*.xlsx";//文件后缀
                    dialog.FilterIndex = 1;//设置默认文件类型显示顺序   
                    dialog.AddExtension = true;//用于用户在未指定扩展名时为其自动添加扩展名   
                    dialog.RestoreDirectory = true;//控制对话框在关闭前是否恢复当前目录   
                    // The default name starts with a 14-digit timestamp to the second, so exports
                    // made in different seconds get distinct names.
                    dialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "关键词";
                    dialog.InitialDirectory = PublicFun.ExcelPath;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                    }
                    else 
                    { 
                        // The cancel flag separates a dismissed dialog from an OK with an empty
                        // path, which chooses between the two messages below.
                        isCancel = true; 
                    }
                }));

                if (!String.IsNullOrEmpty(foldPath))
                {
                    NPOIHelper excelHelper = new NPOIHelper();
                    // Rows are written into this workbook bound to the chosen path, and nothing
                    // reaches the disk until SaveChange runs.
                    excelHelper.InitWorkbook(foldPath);
                    //写入表头
                    object[] headers = { "产品名称", "产品型号", "厂商名称", "关键字段", "分类名称", "时间", "价格", "所属网站", "地址", "URL" };
                    for (int i = 0; i < headers.Length; ++i)
                    {
                        // Each header cell has its own try, so a failed cell is logged and the
                        // loop goes on with the next column.
                        try
                        {
                            excelHelper.WriteValue("Sheet1", 0, i, headers[i].ToString());
                        }
                        catch (Exception ex)
                        {
                            PublicFun.WriteException("导出关键词" + ex.ToString());
                            msg = "导出失败";
                        }
                    }
                    //写入数据
                    for (int reIndex = 0; reIndex < jarrKeyWord.Count; ++reIndex)
                    {
                        // Row index is reIndex + 1 because row 0 holds the headers, so the first
                        // record lands in row 1. If any of the ten keys is missing, the indexer
                        // returns null and ToString throws, so the export ends in the outer catch.
                        JObject jobj = (JObject)JsonHelper.JsonToObject(jarrKeyWord[reIndex].ToString());
                        // Each field is URL-decoded before writing, so escapes such as %20 and
                        // plus signs become spaces in the cell.
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 0, HttpUtility.UrlDecode(jobj["prod_name"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 1, HttpUtility.UrlDecode(jobj["prod_modelNum"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 2, HttpUtility.UrlDecode(jobj["prod_comName"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 3, HttpUtility.UrlDecode(jobj["keyword"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 4, HttpUtility.UrlDecode(jobj["classify"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 5, HttpUtility.UrlDecode(jobj["time"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 6, HttpUtility.UrlDecode(jobj["price"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 7, HttpUtility.UrlDecode(jobj["webName"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 8, HttpUtility.UrlDecode(jobj["address"].ToString()));
                        excelHelper.WriteValue("Sheet1", reIndex + 1, 9, HttpUtility.UrlDecode(jobj["url"].ToString()));
                    }
                    // Result turns true only after the save returns without throwing.
                    excelHelper.SaveChange();
                    result = true;
                }
                else 
                {
                    result = false;
                    if (isCancel)
                    {
                        msg = "取消导出";
                    }
                    else
                    {
                        msg = "未选择导出路径";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, writing or saving lands here with result still
                // false.
                PublicFun.WriteException("导出关键词" + ex.ToString());
                msg = "导出失败";
            }
            // The callback is built and sent on every path (success, cancel, empty path or
            // failure) as a JSON object holding a boolean and a message.
            jobjResult.Add("RESULT_KEY", result);
            jobjResult.Add("MSG_KEY", msg);
            pForm.MainHost.Browsers["PAGE_NAME"].ExecuteJavascript("CALLBACK_PREFIX" + jobjResult?.ToString() + "CALLBACK_SUFFIX");
        }
    }
}

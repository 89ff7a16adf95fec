/*
 * Exposes two functions to pages hosted in the Chromium browser: one saves a remote file into a
 * local download folder, the other fetches remark timing data from the push server. Both are
 * registered in the constructor and run when page script calls them by name. Each reports back by
 * running a page JavaScript function on the BODY frame with a JSON-serialized string, so the page
 * receives a quoted value such as "exists".
 */
using Chromium.Remote.Event;
using IxreDor.Common;
using TalleRel.Model.Jsons.SetBindInfo;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 备注Js接口
    /// </summary>
    public partial class RemarkBLL : JSObject
    {
        /// <summary>
        /// 备注操作业务逻辑
        /// </summary>
        /// <param name="parentForm">委托快速需求的主窗口</param>
        internal RemarkBLL(frmMain parentForm)
        {
            pForm = parentForm;
            // The string names are what page script calls, so renaming them breaks the page side.
            AddFunction("initShow").Execute += InitBindInfoFrm;
            AddFunction("downLoadFile").Execute += OnClickDownLoad;
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickDownLoad(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects at least two arguments (URL, then target file name); fewer throws before any
            // page callback runs.
            string url = e.Arguments[0].ToString();//下载文件地址
            string newFileName = e.Arguments[1].ToString();//下载文件命名
            string result = "";
            //保存文件路径不存在则创建
            string savePath = "download";
            if (Directory.Exists(savePath))
                Console.WriteLine("目录已存在");
            else
            {
                Directory.CreateDirectory(savePath);
                Console.WriteLine(savePath + " 创建成功");
            }

            long startPos = 0; //文件开始位置  
            // A null path leaves result empty, so the page is told "" rather than a status.
            string filePath = ResolveDownloadPath(savePath, newFileName);
            if (filePath == null)
            {
                Console.WriteLine("文件名无效");
            }
            else if (File.Exists(filePath))
            {
                // An existing file is never overwritten or re-downloaded; the page just gets
                // "exists".
                result = "exists";
            }
            else
            {
                HttpWebRequest request; //发送下载文件请求 
                System.IO.FileStream fs = new FileStream(filePath, FileMode.Create);    //对下载或是"断点续传"的文件进行操作。
                byte[] btArray = new byte[512]; //想要获取资源的某一部位的byte数量 
                int contentSize;
                Stream stream;  //把下载下来的资源文件放到我们的内存里面。
                // Set before the request runs, so this is the value the page receives when the try
                // block throws.
                result = "downloaded";
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(url);   //默认从初始位置下载文件  
                    if (startPos > 0) //如果是"断点续传",则将请求文件指针移到断点处 
                    {
                        request.AddRange((int)startPos); //设置Range值
                    }
                    //向服务器请求，获得服务器回应数据流  
                    stream = request.GetResponse().GetResponseStream();// 下载内容  
                    // Copies the response in 512-byte chunks until Read returns 0, the end of the
                    // stream.
                    contentSize = stream.Read(btArray, 0, btArray.Length);
                    while (contentSize > 0)
                    {
                        fs.Write(btArray, 0, contentSize);
                        contentSize = stream.Read(btArray, 0, btArray.Length);
                    }
                    fs.Close();
                    stream.Close();
                }
                catch (Exception)
                {
                    fs.Close();
                }
            }

            frmMain frm = (pForm as frmMain);
            frm.Chromium.Browser.GetFrame(FrameNames.BODY).ExecuteJavaScript("updateBindStatus('" + JsonConvert.SerializeObject(result) + "')");
        }
        /// <summary>
        /// 取得下载目录内的文件完整路径，不在下载目录内时返回null
        /// </summary>
        private static string ResolveDownloadPath(string baseFolder, string fileName)
        {
            // The trailing separator stops a sibling such as "download2" from passing the prefix
            // check against "download".
            string baseFull = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The name is first tried against the current directory, so a full path already inside
            // the folder is kept as is.
            string full = Path.GetFullPath(fileName);
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                full = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) ? full : null;
        }
        private void InitBindInfoFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Past-due sites and admin users get no request and no page callback at all.
            if (PublicClass.isSitePastDue || PublicClass.isAdmin == "1")
            {
                return;
            }
            try
            {
                // Without a non-empty first argument, timing ID "1" is used.
                string timingID = "1";
                if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                    timingID = e.Arguments[0].ToString();
                string newBindInfoUrl = PublicData.Instance.InitData.QuickApp_TuiSong_Server_URL + "/Remark/GetOperationRemarkTimingList.ashx?WebSiteID="
                + PublicData.Instance.InitData.WebSiteID + "&EditionID=" + PublicClass.editionid
                + "&timingid=" + timingID;
                // An empty or whitespace reply is ignored silently, leaving only the finally step
                // to run.
                string strSendResult = HttpUtil.SendHttpGet(newBindInfoUrl);
                if (!string.IsNullOrWhiteSpace(strSendResult))
                {
                    BindInfoRequestResultModel response = JsonConvert.DeserializeObject<BindInfoRequestResultModel>(strSendResult);
                    if (response.errcode == 0)
                    {
                        // Only the first data entry is used; an empty list throws and ends up in
                        // the error branch.
                        string json = PublicData.Instance.InitData.WebSiteID + "_" + response.data[0].qaid;
                        (pForm as frmMain).Chromium.Browser.GetFrame(FrameNames.BODY).ExecuteJavaScript("getRemarkTimingList('" + JsonConvert.SerializeObject(json) + "')");
                    }
                }
            }
            catch (Exception ex)
            {
                (pForm as frmMain).Chromium.Browser.GetFrame(FrameNames.BODY).ExecuteJavaScript("showErrorMsg('" + JsonConvert.SerializeObject("获取备注信息失败") + "')");
                ErrorLog.AddDebug("initShow", ex);
            }
            finally
            {
                (pForm as frmMain).Chromium.ExecuteJavascript("hideLoading()");
            }
        }
    }
}

/*
 * Exports one conversation's chat records as a JSON learning file, driven from script running in
 * the embedded Chromium page. The handler shows a loading overlay, reads ids from the script
 * arguments, loads the conversation's records from the history database, turns qualifying records
 * into learning entries, and writes the serialized result to a path picked in a save dialog.
 * Failures are logged and shown as a toast, and the overlay is hidden by the finally block on
 * every path.
 */
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Dapper;
using HistoryRecord.Model.SqliteModel.Chart;
using System.IO;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using System.Data;
using AutoMapper;
using static HistoryRecord.Common.CommonEnum;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    {
        /// <summary>
        /// Because the method is async void, an exception after the await could not reach any
        /// caller, so the catch block below is the only place errors are reported.
        /// </summary>
        public async void ExportRobotLearn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                PublicClass.ExecuteJS("ShowLoading('正在导出');", pForm);
                string cid = string.Empty;
                string sid = string.Empty;

                #region 检查参数

                // A null, empty or blank first argument ends the export silently with no toast;
                // the finally block still hides the overlay.
                if (
                    !(
                        e.Arguments != null
                        &&
                        e.Arguments.Length > 0
                        &&
                        !string.IsNullOrEmpty(e.Arguments[0].ToString())
                        ))
                {
                    return;
                }

                cid = e.Arguments[0].ToString();
                sid = e.Arguments[1].ToString();

                #endregion

                #region 获取全部数据

                var p = new DynamicParameters();
                var sqlWhere = SqlHelper.db_Where_UI_MyHistoryDB_chatrecord;
                p.Add(SqlHelper.Arg_cid, cid);

                // The shared where clause is filled with the cid parameter, so only records of the
                // requested conversation are loaded.
                var list = await _iDal.GetList<ChatWords>(
                SWTDBType.历史记录, sqlWhere, p);
                var listWords = list;
                #endregion

                #region 数据组合

                var exportRobotLearn = new ExportRobotLearn();
                // Records whose text contains the emoji image markup are skipped entirely and
                // never reach the output.
                foreach (var chatWords in listWords.Where(
                    l => !l.text.Contains("<img class=\"wemsg-emoji\"")
                    ))
                {
                    // Only kinds 1, 2 and 3 become entries; records of any other kind are dropped.
                    if (chatWords.kind == 1 || chatWords.kind == 2 || chatWords.kind == 3)
                    {
                        int source = 0;
                        // Kinds are remapped to source codes: kind 1 becomes 2, kind 2 becomes 1,
                        // kind 3 becomes 4. For example, a kind 2 record is written with Source 1.
                        // The default branch cannot be reached because of the check above.
                        switch (chatWords.kind)
                        {
                            case 1:
                                source = 2;
                                break;
                            case 2:
                                source = 1;
                                break;
                            case 3:
                                source = 4;
                                break;
                            default:
                                break;
                        }
                        // Kind 3 records are kept only when their operator text differs from the
                        // configured robotName; the other kept kinds are added with no such check.
                        if (source == 4)
                        {
                            bool temp = chatWords.cw_operator.ToString()
                                != PublicData.Instance.HistoryInitData.robotName;
                            if (temp)
                            {
                                var chatForLearn = new ChatForLearn();
                                chatForLearn.Source = source;
                                chatForLearn.MsgContent = chatWords.text;
                                chatForLearn.CreateTime = chatWords.amendtime;
                                exportRobotLearn.chatList.Add(chatForLearn);
                                chatForLearn = null;
                            }
                        }
                        else
                        {
                            var chatForLearn = new ChatForLearn();
                            chatForLearn.Source = source;
                            chatForLearn.MsgContent = chatWords.text;
                            chatForLearn.CreateTime = chatWords.amendtime;
                            exportRobotLearn.chatList.Add(chatForLearn);
                            chatForLearn = null;
                        }
                    }
                }
                list = null;
                exportRobotLearn.cid = sid;
                exportRobotLearn.sid = cid;
                #endregion

                #region 选择目录，保存Json文件
                var ofd = new SaveFileDialog();
                // The tick count makes the suggested file name differ between exports, for example
                // CID followed by the current ticks and .json.
                ofd.FileName = "CID" + DateTime.Now.Ticks.ToString() + ".json";
                ofd.Filter = "json files|*.json";

                // When the dialog is cancelled, nothing is written and the page's userCancelLogin
                // script is run instead.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // File.CreateText creates the chosen file or overwrites it if it already
                    // exists.
                    StreamWriter streamWriter = File.CreateText(ofd.FileName);
                    string exportRobotLearnStr = JsonConvert.SerializeObject(exportRobotLearn);
                    streamWriter.Write(exportRobotLearnStr);
                    streamWriter.Close();
                    streamWriter = null;
                    exportRobotLearnStr = null;
                }
                else
                    PublicClass.ExecuteJS(@"userCancelLogin();", pForm);
                #endregion
                p = null;
                sqlWhere = null;
                listWords = null;
                exportRobotLearn = null;
                ofd = null;
            }
            catch (Exception ds)
            {
                Logger.debug("导出报错", ds);
                // The exception message is JavaScript-string encoded so that quotes or line breaks
                // in it cannot break the injected ToastMessage call.
                PublicClass.ExecuteJS("ToastMessage('" + HttpUtility.JavaScriptStringEncode(ds.Message) + "')", pForm);
            }
            finally
            {
                // This runs after success, the early return, a cancelled dialog or an error, so
                // the loading overlay never stays on screen.
                PublicClass.ExecuteJS("HideLoading();", pForm);
            }
        }
    }
}

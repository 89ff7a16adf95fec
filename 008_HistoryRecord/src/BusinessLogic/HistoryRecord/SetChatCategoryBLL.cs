/*
 * Backs a chat-category picker in an embedded Chromium page. Page script calls LoadData to get the
 * category list with the visitor's current categories checked, and calls setChatCategory to save a
 * choice. LoadData reads the visitor row from the history SQLite store, keeps its sidkind in a
 * field, and pushes the built list to the "mbox" frame through chatkind_list. SaveChatCategory
 * posts the new category to the server. When the server's Status header reads "error" and the
 * category differs from the stored sidkind, it updates the local row, writes an operation log and
 * queues a mark message on the thread pool. A finally block then reports the outcome to the same
 * frame through back_verify.
 */
using Chromium.Remote.Event;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    using Chromium;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Text;
    using global::HistoryRecord.Model.Jsons.SetChatCategory;
    using Net.HtmlUI.ChromiumCore;
    using Newtonsoft.Json;
    using global::HistoryRecord.Model.Jsons;
    using global::HistoryRecord.Common.Http;
    using global::HistoryRecord.Common;
    using System.IO;
    using System.Threading;
    using global::HistoryRecord.Services.ServicesInterfaces;
    using Dapper;
    using global::HistoryRecord.Model.SqliteModel.Chart;
    using System.Linq;

    /// <summary>
    /// 设置聊天类型
    /// </summary>
    public class SetChatCategoryBLL : JSObject
    {
        /// <summary>
        /// Owning form, used to reach the browser's "mbox" frame for every reply and passed to
        /// PublicClass.ExecuteJS.
        /// </summary>
        private HistoryFrm pForm;
        #region 服务变量声明

        /// <summary>
        /// 操作SQLite工具类
        /// </summary>
        readonly IDal _iDal;
        #endregion

        /// <summary>
        /// 聊天类型值
        /// </summary>
        private string sidkind;

        #region ====构造函数==========================================
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="iDal"></param>
        internal SetChatCategoryBLL(HistoryFrm parentForm, IDal iDal)
        {
            // Registers two functions on this JSObject, LoadData and setChatCategory; when page
            // script calls them, their Execute events run LoadData and SaveChatCategory.
            this.AddFunction("LoadData").Execute += this.LoadData;
            this.pForm = parentForm;
            // Starts empty, so until LoadData has read a visitor, the unchanged-category check in
            // SaveChatCategory matches only an empty Category.
            this.sidkind = string.Empty;
            this.AddFunction("setChatCategory").Execute += SaveChatCategory;
            this._iDal = iDal;
        }
        #endregion

        /// <summary>
        /// 修改聊天类型（下拉框加载）
        /// </summary>
        /// <param name="sender">发送此执行请求的框架对象。 如果其对象未被显示创建，则它是全局窗口</param>
        /// <param name="e">传递给 Execute 事件的参数</param>
        private async void LoadData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Default instance that stays in use when the page passes no visitor id.
            Visitors v = new Visitors();
            try
            {
                // The first script argument must be a non-empty JSON string carrying the visitor
                // Id; otherwise no database read happens.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    var param = JsonConvert.DeserializeObject<SetChatCategory_initData_json_input>(e.Arguments[0].ToString());
                    // Builds the query from the numeric Id and takes at most one row.
                    var sql = "select * from Visitors where id=" + param.Id.ToString() + " limit 1";
                    v = await _iDal.GetSingle<Visitors>(CommonEnum.SWTDBType.历史记录, sql, new DynamicParameters());
                    // Kept in the field so a later SaveChatCategory can tell whether the chosen
                    // category is already the stored one.
                    sidkind = v.sidkind;
                }

                List<SetChatCategory_json_output> data = new List<SetChatCategory_json_output>();
                // One output entry is produced per category in the shared init data, in list
                // order.
                for (int i = 0; i < PublicData.Instance.HistoryInitData.chatCategoryList.Count(); i++)
                {
                    var item = PublicData.Instance.HistoryInitData.chatCategoryList[i];
                    var co = new SetChatCategory_json_output();

                    //设置是否选中
                    var category = v.sidkind.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // sidkind holds the visitor's categories joined by '|', and empty pieces are
                    // dropped, so "3|7|" gives ["3","7"].
                    for (int j = 0; j < category.Length; j++)
                    {
                        // For IconIndex 7 with ["3","7"], j=0 sets false and j=1 sets true and
                        // breaks, so IsChecked is true if any piece matches; with no pieces it
                        // keeps its default.
                        co.IsChecked = category[j].Equals(item.IconIndex.ToString());
                        if (co.IsChecked)
                            break;
                    }

                    //设置图标和名称
                    StringBuilder stringBuilder = new StringBuilder("./Images/Txsz/");
                    // Indexes up to 24 get a numbered icon, e.g. 7 gives
                    // "./Images/Txsz/Icon/7.gif"; larger indexes share
                    // "./Images/Txsz/Icon/default.gif".
                    if (Convert.ToInt32(item.IconIndex) <= 24)
                        stringBuilder.Append("Icon/" + item.IconIndex.ToString() + ".gif");
                    else
                        stringBuilder.Append("Icon/default.gif");

                    co.id = item.IconIndex;
                    co.IconImg = stringBuilder.ToString();
                    // Category names are stored URL-encoded and are decoded before display.
                    co.Text = HttpUtility.UrlDecode(item.Name);

                    data.Add(co);
                }

                // Hands the whole list to the page's chatkind_list function as a JSON array
                // literal.
                pForm.Chromium.Browser.GetFrame("mbox").ExecuteJavaScript($"chatkind_list({JsonConvert.SerializeObject(data)})");
            }
            catch (Exception e1)
            {
                // On any failure the error is only logged, and chatkind_list is not called.
                Logger.debug("LoadData", e1);
            }
        }

        /// <summary>
        /// 保存聊天类型值
        /// </summary>
        /// <param name="sender">发送此执行请求的框架对象。 如果其对象未被显示创建，则它是全局窗口</param>
        /// <param name="e">传递给 Execute 事件的参数</param>
        private async void SaveChatCategory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Runs the page's LogTracer script before the save is processed.
            PublicClass.ExecuteJS("LogTracer", pForm);

            var result = new Message_output();

            StreamReader reader = null;

            var param_save = new SaveChatCategory_save_json_input();

            // Without a usable argument, the default input object is used.
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                param_save = JsonConvert.DeserializeObject<SaveChatCategory_save_json_input>(e.Arguments[0].ToString());

            // Vtime is sent to the server as DateTime ticks in string form.
            var strticks = Convert.ToDateTime(param_save.Vtime).Ticks.ToString();

            try
            {
                // While a data sync is running, no request is made and type "2" is returned with
                // an empty message.
                if (PublicData.Instance.IsSyncData)
                {

                    result.Message = "";
                    result.Type = "2";
                }
                else
                {
                    // The POST carries site, login, new category, session id, ticks and user type.
                    var net = new wwHttp();
                    net.PostMode = 1;
                    net.KeepAlive = true;
                    net.AddPostKey("siteid", PublicClass.GetShortSiteid);
                    net.AddPostKey("siteno", PublicData.Instance.HistoryInitData.loginname);
                    net.AddPostKey("status", param_save.Category);
                    net.AddPostKey("sid", param_save.Sid);
                    net.AddPostKey("ticks", strticks);
                    net.AddPostKey("utype", PublicData.Instance.HistoryInitData.sn);

                    // The CDN query string from PublicClass.CdnQurey is appended to the status
                    // endpoint URL.
                    reader = (System.IO.StreamReader)net.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "/Messages/Ajax_SetVisitorStatus.Ashx" + PublicClass.CdnQurey());
                    // A transport failure reports the request's error text with type "0".
                    if (net.Error)
                    {
                        result.Message = net.ErrorMsg;
                        result.Type = "0";
                    }
                    else
                    {
                        // The outcome is read from the "Status" response header rather than the
                        // body.
                        var flag = net.Headers["Status"];
                        if ("error".Equals(flag))
                        {
                            // The null-conditional comparison is true only when the category from
                            // the last LoadData equals the new one; then type "2" is returned and
                            // nothing is written locally.
                            if (sidkind?.Equals(param_save.Category) == true)
                            {
                                result.Message = "";
                                result.Type = "2";
                            }
                            else
                            {
                                // Updates the local visitor row for this session and time range;
                                // the return value is compared to zero to decide success.
                                var model = await this._iDal.UpdateVisitorChatCategory(param_save.Sid, param_save.Category, param_save.StartTime, param_save.EndTime);
                                if (model > 0)
                                {
                                    // The log text names the visitor by Cid and the category by
                                    // its display name.
                                    var strLog = "访客:" + param_save.Cid + " 确认客人聊天类型为:" + PublicClass.GetCategoryNameByIndex(param_save.Category);

                                    OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisEditCtype, strLog, strLog);
                                    result.Message = "";
                                    result.Type = "1";

                                    try
                                    {
                                        // At most one follow-up notification is queued: the Xst
                                        // path wins, and the SoGouTG paths are checked only when
                                        // Xst_id does not qualify.
                                        var isxstvisitor = XstManager.IsXSTVisitor(param_save.Xst_id);
                                        if (isxstvisitor)
                                        {
                                            var xstjObj = new Newtonsoft.Json.Linq.JObject();
                                            xstjObj.Add("siteid", PublicData.Instance.HistoryInitData.websiteid);
                                            xstjObj.Add("cid", param_save.Cid);
                                            xstjObj.Add("id", param_save.Sid);
                                            xstjObj.Add("loginname", PublicData.Instance.HistoryInitData.loginname);
                                            xstjObj.Add("category", param_save.Category);
                                            xstjObj.Add("a1", "");
                                            xstjObj.Add("method", 2);
                                            xstjObj.Add("a2", "");
                                            xstjObj.Add("datafrom", param_save.Chatkind);
                                            // Queued on the thread pool so the reply to the page
                                            // does not wait for the notification.
                                            ThreadPool.QueueUserWorkItem(new WaitCallback(XstManager.SendMarkMessage), xstjObj);
                                        }
                                        else
                                        {
                                            //异步执行搜狗推广访客聊天类型更改回传
                                            var isSoGouTGVisitor = SoGouTGManage.IsSoGouTGVisitor(param_save.visitorsource);

                                            // Only visitors whose visitorsource passes
                                            // IsSoGouTGVisitor get a notification on this branch.
                                            if (isSoGouTGVisitor)
                                            {
                                                var isSoGouZNZX = SoGouTGManage.IsSoGouTGVisitorZNZX(param_save.Cid, param_save.Sid);

                                                // The ZNZX payload adds discussgroupid and discussid
                                                // from sguid and sgsid and goes to
                                                // SendMarkMessageForSoGouZNZX; the other payload
                                                // matches the Xst one.
                                                if (isSoGouZNZX)
                                                {
                                                    var obj = new Newtonsoft.Json.Linq.JObject();
                                                    obj["siteid"] = PublicData.Instance.HistoryInitData.websiteid;
                                                    obj["cid"] = param_save.Cid;
                                                    obj["id"] = param_save.Sid;
                                                    obj["discussgroupid"] = param_save.sguid;
                                                    obj["discussid"] = param_save.sgsid;
                                                    obj["method"] = 2;
                                                    obj["category"] = param_save.Category;
                                                    obj["a1"] = "";
                                                    obj["a2"] = "";
                                                    obj["datafrom"] = param_save.Chatkind;
                                                    obj["loginname"] = PublicData.Instance.HistoryInitData.loginname;
                                                    ThreadPool.QueueUserWorkItem(new WaitCallback(SoGouTGManage.SendMarkMessageForSoGouZNZX), obj);
                                                }
                                                else
                                                {
                                                    var obj = new Newtonsoft.Json.Linq.JObject();
                                                    obj.Add("siteid", PublicData.Instance.HistoryInitData.websiteid);
                                                    obj.Add("cid", param_save.Cid);
                                                    obj.Add("id", param_save.Sid);
                                                    obj.Add("loginname", PublicData.Instance.HistoryInitData.loginname);
                                                    obj.Add("category", param_save.Category);
                                                    obj.Add("a1", "");
                                                    obj.Add("method", 2);
                                                    obj.Add("a2", "");
                                                    obj.Add("datafrom", param_save.Chatkind);
                                                    ThreadPool.QueueUserWorkItem(new WaitCallback(SoGouTGManage.SendMarkMessage), obj);
                                                }
                                            }
                                        }

                                    }
                                    catch { }
                                }
                                else
                                {
                                    // Zero updated rows is reported as type "0" with an empty
                                    // message.
                                    result.Message = "";
                                    result.Type = "0";
                                }
                            }
                        }
                        else
                        {
                            // Any Status header other than "error" is passed back as the message
                            // with type "0".
                            result.Message = flag;
                            result.Type = "0";
                        }
                    }
                }

            }
            catch (Exception e1)
            {
                // Exceptions are logged, and the finally block still sends whatever result was set
                // so far.
                Logger.debug("setChatCategory", e1);
            }
            finally
            {
                // Message and Type are JSON-serialized so they reach back_verify as quoted string
                // literals.
                pForm.Chromium.Browser.GetFrame("mbox").ExecuteJavaScript("back_verify(" + JsonConvert.SerializeObject(result.Message) + "," + JsonConvert.SerializeObject(result.Type) + ")");
                // Clears the locals once the reply has been sent.
                param_save = null;
                strticks = null;
                reader = null;

            }
        }
    }
}

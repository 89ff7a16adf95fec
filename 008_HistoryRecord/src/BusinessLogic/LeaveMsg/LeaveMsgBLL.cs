using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using System.Diagnostics;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons.LeaveMsg;
using HistoryRecord.Model.SqliteModel.LeaveMsg;
using Newtonsoft.Json;
using HistoryRecord.BusinessLogic.HistoryRecord;
using Newtonsoft.Json.Linq;
using HistoryRecord.Common;
using Dapper;

namespace HistoryRecord.BusinessLogic.LeaveMsg
{
    /// <summary>
    /// This object is exposed to the page's script. Each registered function receives a single
    /// string argument from the page.
    /// </summary>
    class LeaveMsgBLL : JSObject
    {
        private HistoryFrm pForm;

        private readonly IDal _iDal;


        /// <summary>
        /// The functions are registered once, when the object is constructed. The page calls them
        /// by these exact names.
        /// </summary>
        internal LeaveMsgBLL(HistoryFrm parentForm, IDal iDal)
        {
            this._iDal = iDal;
            this.pForm = parentForm;

            this.AddFunction("DelLeaveMsg").Execute += new CfrV8HandlerExecuteEventHandler(this.DelLeaveMsg);

            this.AddFunction("OperateLeaveMsg").Execute += new CfrV8HandlerExecuteEventHandler(this.OperateLeaveMsg);

            this.AddFunction("ChangeLeaveMsgKind").Execute += new CfrV8HandlerExecuteEventHandler(this.ChangeLeaveMsgKind);
            this.AddFunction("GetLeaveMsg").Execute += new CfrV8HandlerExecuteEventHandler(this.ViewHtmlChat);

            this.AddFunction("GetLeaveMsgWithFilter").Execute
               += new CfrV8HandlerExecuteEventHandler(this.GetLeaveMsgWithFilter);

            this.AddFunction("Export").Execute += new CfrV8HandlerExecuteEventHandler(this.Export);
        }

        private async void DelLeaveMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var json = string.Empty;
            HttpDelLeaveMsg_json_input model = new HttpDelLeaveMsg_json_input();
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                json = e.Arguments[0].ToString();
                // The argument is "id,tick,cid". Fewer than three fields throws before the try
                // block, so no loading overlay or message is shown.
                var para = json.Split(',');
                model.id = para[0];
                model.tick = para[1];

                model.cid = para[2];
                string err = string.Empty;
                bool Successed = false;

                try
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");

                    Successed = await this._iDal.HttpDelLeaveMsg(model);
                    if (Successed)
                    {
                        var LeaveMsgs = new List<LeaveMsgs>();
                        LeaveMsgs = PublicData.Instance.LeaveMsgList;

                        var result = new GetAllLeaveMsg_json_output();
                        // The page is redrawn from the shared list, newest first. The count is the
                        // list size.
                        result.leaveMsgList = LeaveMsgs.OrderByDescending(l => l.time).ToList();
                        result.totalcount = LeaveMsgs.Count();
                        ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.GetLeaveMsgData(" + JsonConvert.SerializeObject(result) + ",'')");
                        LeaveMsgs = null;
                        result = null;

                    }
                }
                catch (Exception ex)
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.HandleNullData()");
                    Logger.debug("DelLeaveMsg", ex);
                }
                finally
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("hiddenLoading()");
                    ((HistoryFrm)pForm).ShowMsgBox("删除失败", 1);


                    //给微信公众号发送推送
                    Common.WechatMP.PushWechatMP.Push(Model.Enum.WeChatMPPushType.DelLeaveMsg, "客户账号：" + model.cid);
                }
            }
        }


        /// <summary>
        ///  操作访客信息，赋值备注
        /// </summary>
        private async void OperateLeaveMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var json = string.Empty;
            var getModel = new HttpOperateLeaveMsg_json_input();
            string json_note = "";
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");

                json = e.Arguments[0].ToString();
                // The argument is "id,remark,state,tick". A remark containing a comma would shift
                // the later fields.
                var para = json.Split(',');
                getModel.id = para[0];
                var remark = para[1];
                getModel.state = para[2];
                getModel.tick = para[3];

                // The message must already be in the shared list. It is looked up by id to read
                // its current note text.
                var model = PublicData.Instance.LeaveMsgList.FirstOrDefault(l => l.id == getModel.id);

                if (!string.IsNullOrEmpty(remark))
                {
                    NoteRemark item = new NoteRemark()
                    {
                        name = PublicData.Instance.HistoryInitData.loginname,
                        time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        remark = remark //要添加的备注
                    };
                    // The new note is serialized as JSON and appended to the existing note text.
                    // Every "null" substring is then stripped. This way a null actnote, which
                    // becomes "null" once concatenated, adds nothing to the result.
                    json_note = (model.actnote + "" + JsonConvert.SerializeObject(item)).Replace("null", "");
                }
                else
                    json_note = (model.actnote + "").Replace("null", "");

                getModel.actnote = json_note;
                string err = string.Empty;
                bool Successed = false;

                try
                {
                    Successed = await this._iDal.HttpOperateLeaveMsg(getModel);
                    if (Successed)
                    {
                        //深拷贝访客信息集合
                        var LeaveMsg = Common.PublicClass.Clone<Model.SqliteModel.LeaveMsg.LeaveMsgs>(PublicData.Instance.LeaveMsgList);

                        // Edits are made on a clone of the shared list and then swapped in whole.
                        // The shared list is replaced only after the server reports success.
                        LeaveMsg = LeaveMsg.Select(l =>
                        {
                            if (l.id == getModel.id)
                            {
                                l.state = getModel.state; //更新页面传过来的状态值
                                l.actnote = getModel.actnote;
                            }
                            return l;
                        }).OrderByDescending(l => l.time).ToList();

                        PublicData.Instance.LeaveMsgList = LeaveMsg;
                        LeaveMsg = null;
                    }

                    var result = new GetAllLeaveMsg_json_output();
                    result.leaveMsgList = PublicData.Instance.LeaveMsgList;
                    result.totalcount = PublicData.Instance.LeaveMsgList.Count();
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.GetLeaveMsgData(" + JsonConvert.SerializeObject(result) + ",'')");
                    result = null;
                }
                catch (Exception ex)
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.HandleNullData()");
                    Logger.debug("OperateLeaveMsg", ex);
                }
                finally
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("hiddenLoading()");
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.RefreshLeaveMsgCount()");
                    ((HistoryFrm)pForm).ShowMsgBox("操作失败", 1);
                }

            }
        }

        private async void ChangeLeaveMsgKind(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var json = string.Empty;
            var getModel = new HttpChangeLeaveMsgKind_json_input();
            var json_note = "";
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");

                json = e.Arguments[0].ToString();
                // The argument is "id,tick,newKind,oldKind".
                var para = json.Split(',');
                getModel.id = para[0];
                getModel.tick = para[1];
                getModel.kind = para[2];
                var remark = para[3];

                // The fourth argument carries the previous kind id. It is rendered to text so the
                // note can record the change from old to new.
                string kindText = GetLeaveMsgKindText(remark);//从备注获取留言类型名称


                string model_kindText = GetLeaveMsgKindText(getModel.kind);

                NoteRemark item = new NoteRemark()
                {
                    name = PublicData.Instance.HistoryInitData.loginname,
                    time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    remark = string.Format("类型变更 从[{0}]变更为[{1}]", kindText, model_kindText) //要添加的备注
                };
                var model = PublicData.Instance.LeaveMsgList.FirstOrDefault(l => l.id == getModel.id);

                // The kind-change note is always appended, even when the remark is empty. "null"
                // is stripped from the old text here, and again from the whole string below.
                json_note = (model.actnote + "").Replace("null", "") + "" + JsonConvert.SerializeObject(item);

                getModel.actnote = json_note.Replace("null", "");
                bool Successed = false;

                try
                {
                    Successed = await this._iDal.HttpChangeLeaveMsgKind(getModel);
                    if (Successed)
                    {
                        //深拷贝访客信息集合
                        var LeaveMsg = Common.PublicClass.Clone<Model.SqliteModel.LeaveMsg.LeaveMsgs>(PublicData.Instance.LeaveMsgList);
                        // Same swap as in OperateLeaveMsg. Only the matching id gets the new kind
                        // and note, and the list is re-sorted newest first by time.
                        LeaveMsg = LeaveMsg.Select(l =>
                        {

                            if (l.id == getModel.id)
                            {
                                l.kind = getModel.kind; //更新页面传过来的留言类型id
                                l.actnote = getModel.actnote;
                            }
                            return l;
                        }).OrderByDescending(l => l.time).ToList();

                        PublicData.Instance.LeaveMsgList = LeaveMsg;
                        LeaveMsg = null;
                    }

                    var result = new GetAllLeaveMsg_json_output();
                    result.leaveMsgList = PublicData.Instance.LeaveMsgList;
                    result.totalcount = PublicData.Instance.LeaveMsgList.Count();
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.GetLeaveMsgData(" + JsonConvert.SerializeObject(result) + ",'')");
                    result = null;
                }
                catch (Exception ex)
                {
                    Logger.debug("ChangeLeaveMsgKind", ex);
                }
                finally
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("hiddenLoading()");
                    ((HistoryFrm)pForm).ShowMsgBox("操作失败", 1);
                }

            }
        }


        private async void ViewHtmlChat(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var json = string.Empty;
            DateTime statTeim = default(DateTime);
            DateTime endTime = default(DateTime);

            var sessionId = "";
            HistoryFromInfo_json_output res = new HistoryFromInfo_json_output();

            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");

                json = e.Arguments[0].ToString();

                // The argument is "sessionId,start,end". DateTime.Parse runs before the try block,
                // so an unparsable date throws without the overlay being hidden.
                var para = json.Split(',');
                sessionId = para[0];
                statTeim = DateTime.Parse(para[1]);
                endTime = DateTime.Parse(para[2]);

                try
                {
                    var visitor = new List<int>();

                    // Visitor rows are matched on the exact begin and end times and on the session
                    // id string.
                    string sql = Common.ManyDBSql.V_visitors_select + " where begin = @begin and end = @end and sessionIds =@sessionIds";

                    var dbPara = new DynamicParameters();
                    dbPara.Add("@begin", value: statTeim);
                    dbPara.Add("@end", value: endTime);
                    dbPara.Add("@sessionIds", value: sessionId);

                    var list = await this._iDal.GetList<Model.SqliteModel.Chart.V_visitors>(Common.CommonEnum.SWTDBType.历史记录, sql, dbPara);
                    // Only visitor ids are passed on to build the chat detail HTML.
                    visitor = list.Select(l => l.id).ToList();


#if DETAIL_OTHER_PROGRAM // GetHtmlForInformationDetails (HistoryDetailInfoBLL.8) rests on HistoryDetailSystemsAnalysis_BLL, which stands nowhere
                    var newHr = new BusinessLogic.HistoryRecord.HistoryDetailInfoBLL((HistoryFrm)pForm, this._iDal);
                    res = await newHr.GetHtmlForInformationDetails(false, visitor, PublicData.Instance.HistoryInitData.canViewOrigin, string.Empty, string.Empty, sessionId);
#endif
                }
                catch (Exception ex)
                {
                    Logger.debug("GetLeaveMsg", ex);
                }
                finally
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("hiddenLoading()");
                    // The detail callback always runs. When loading fails, it receives an empty
                    // output object.
                    PublicClass.ExecuteJS("window.GetHistoryFormInformationDetailData(" + JsonConvert.SerializeObject(res) + ",'')", (HistoryFrm)pForm);
                }
            }
        }

        private async void GetLeaveMsgWithFilter(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var json = string.Empty;
            var filterModel = new LeaveMsgFiltersModel();
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                json = e.Arguments[0].ToString();

                // The argument is a JSON filter object, unlike the other handlers, which take
                // comma-separated values.
                filterModel = JsonConvert.DeserializeObject<LeaveMsgFiltersModel>(json);

                try
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");
                    List<LeaveMsgs> LeaveMessageList = new List<LeaveMsgs>();

                    HttpGetLeaveMsg_json_input model = new HttpGetLeaveMsg_json_input()
                    {
                        statTime = filterModel.startTime,
                        endTime = filterModel.endTime,
                    };

                    LeaveMessageList = await this._iDal.HttpGetLeaveMsg(model);

                    // The list is sorted newest first here so every filter below keeps that order.
                    LeaveMessageList = LeaveMessageList.OrderByDescending(l => l.time).ToList();

                    var queryList = LeaveMessageList.AsEnumerable();

                    if (!string.IsNullOrEmpty(filterModel.shuoming))
                        queryList = queryList.Where(l => l.shuoming.Contains(filterModel.shuoming));
                    // The kind value "0" means every kind, so no filter is applied.
                    if (filterModel.kind != "0")
                        queryList = queryList.Where(l => l.kind == filterModel.kind);
                    // Any value other than "全部" applies both sub-filters. For example, "未处理，有备注"
                    // keeps only unhandled rows that have a note, and "已处理，无备注" keeps only handled
                    // rows that have no note.
                    if (filterModel.state != "全部")
                    {
                        if (filterModel.state.Contains("未处理"))
                            queryList = queryList.Where(l => l.state == "未处理");
                        else
                            queryList = queryList.Where(l => l.state != "未处理");

                        if (filterModel.state.Contains("有备注"))
                            queryList = queryList.Where(l => l.actnote.Length > 0);
                        else
                            queryList = queryList.Where(l => l.actnote.Length == 0);
                    }

                    if (!string.IsNullOrEmpty(filterModel.ip))
                        queryList = queryList.Where(l => l.ip.Contains(filterModel.ip));
                    if (!string.IsNullOrEmpty(filterModel.frompage))
                        queryList = queryList.Where(l => l.frompage.Contains(filterModel.frompage));

                    if (!string.IsNullOrEmpty(filterModel.actnote))
                        queryList = queryList.Where(l => l.actnote.Contains(filterModel.actnote)
                            || l.email.Contains(filterModel.actnote)
                            || l.name.Contains(filterModel.actnote)
                            || l.lianxi.Contains(filterModel.actnote)
                            || l.note.Contains(filterModel.actnote));

                    LeaveMessageList = queryList.ToList();
                    if (LeaveMessageList.Count() > 0)
                    {
                        LeaveMessageList = LeaveMessageList.Select(l =>
                        {
                            // Without the phone-number permission, contact details are replaced
                            // and digits in the note are masked before the list is cached. This
                            // means later renders and exports only ever see the masked values.
                            if (!PublicData.Instance.HistoryInitData.canViewPhoneNum)
                            {
                                l.lianxi = "（无法查看）";
                                l.note = PublicClass.HideTextNum(l.note);
                            }

                            // Descriptions that contain this marker are blanked before the list
                            // reaches the page.
                            if (l.shuoming.Contains("data-v4///"))
                            {
                                l.shuoming = "";
                            }
                            return l;
                        }).OrderByDescending(l => l.time).ToList();

                        // The filtered, masked list becomes the shared list. Delete, operate,
                        // change-kind and export all work from this list. An empty result leaves
                        // the previous list in place.
                        PublicData.Instance.LeaveMsgList = LeaveMessageList;

                        var result = new GetAllLeaveMsg_json_output();
                        result.leaveMsgList = PublicData.Instance.LeaveMsgList;
                        result.totalcount = PublicData.Instance.LeaveMsgList.Count();
                        ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.GetLeaveMsgData(" + JsonConvert.SerializeObject(result) + ",'')");
                        result = null;
                    }
                    else
                        ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.HandleNullData()");

                    LeaveMessageList = null;


                }
                catch (Exception ex)
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("window.HandleNullData()");
                    Logger.debug("GetLeaveMsgWithFilter", ex);
                }
                finally
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("hiddenLoading()");
                }
            }
        }

        //渲染留言类型
        private string GetLeaveMsgKindText(string kind)
        {
            string text;
            string back = "";
            // Only these two kind ids have a display name. Any other id, including null, gives an
            // empty string.
            switch (kind)
            {
                case "6236550238447906839":
                    back = "离线";
                    break;
                case "5640804319655694376":
                    back = "企业微信";
                    break;
                default:
                    back = string.Empty;
                    break;
            }
            text = back;
            return text;
        }

        /// <summary>
        /// This prepares a row for export. It masks contacts without permission, and it replaces
        /// the kind id with its name.
        /// </summary>
        private LeaveMsgs GetLeaveMsgKind(LeaveMsgs l)
        {
            if (!PublicData.Instance.HistoryInitData.canViewPhoneNum)
            {
                l.lianxi = "（无法查看）";
                l.note = PublicClass.HideTextNum(l.note);
            }

            l.kind = GetLeaveMsgKindText(l.kind);

            string state = "";
            bool untreated = false;
            if (l.state == "未处理")
                untreated = true;
            bool hasNote = false;
            if (!string.IsNullOrEmpty(l.actnote))
                hasNote = true;
            state = untreated ? "未处理" : "已处理";
            // The state becomes two parts joined by "，", for example "已处理，无备注". A state other than
            // exactly "未处理" counts as handled.
            state = state + (hasNote ? "，有备注" : "，无备注");
            l.state = state;

            string notes = "";
            if (hasNote)
            {
                // Notes are split on '|'. Each non-empty piece that parses as a JSON object is
                // rendered as "time name：remark". A piece that does not parse is kept as raw text.
                // Every piece ends with "\r\n".
                var items = l.actnote.Split(new char[] { '|' });
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].Length > 0)
                    {
                        JObject note = null;
                        try
                        {
                            note = JObject.Parse(items[i]);
                        }
                        catch
                        {
                        }

                        if (note == null)
                            notes = notes + items[i] + "\r\n";
                        else
                            notes = notes + note["time"]?.ToString() + " " + note["name"]?.ToString() + "：" + note["remark"]?.ToString() + "\r\n";
                    }
                }
            }
            // The raw note JSON is replaced by readable lines. A row with no note gets an empty
            // string.
            l.actnote = notes;
            return l;
        }

        private async void Export(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            List<LeaveMsgs> LeaveMessageList = new List<LeaveMsgs>();
            var json = string.Empty;
            DateTime statTeim = default(DateTime);
            DateTime endTime = default(DateTime);

            string exportUrl = "";
            string urlJSON = "";
            SaveFileDialog openFile1;
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                json = e.Arguments[0].ToString();
                var para = json.Split(',');
                // The argument order is end date first, then start date. The file name keeps that
                // order, for example "访客信息记录导出2020-02-01_2020-01-01.xlsx".
                endTime = Convert.ToDateTime(para[0]);

                statTeim = Convert.ToDateTime(para[1]);
                urlJSON = "访客信息记录导出" + endTime.ToString("yyyy-MM-dd") + "_" + statTeim.ToString("yyyy-MM-dd") + ".xlsx";

                try
                {
                    openFile1 = new SaveFileDialog();

                    openFile1.Filter = ("Excel工作簿(*.xlsx)|*.xlsx");
                    openFile1.FileName = urlJSON;

                    if (openFile1.ShowDialog() == DialogResult.OK)
                    {

                        ((HistoryFrm)pForm).Chromium.ExecuteJavascript("showLoading()");

                        // Export works on a clone, because GetLeaveMsgKind rewrites kind, state
                        // and actnote in place. Without the clone, the shared list would be left
                        // holding display text instead of ids.
                        LeaveMessageList = PublicClass.Clone(PublicData.Instance.LeaveMsgList); //深拷贝访客信息集合

                        // Every row is converted for display before the count check. An empty
                        // shared list exports nothing.
                        LeaveMessageList = LeaveMessageList.Select(this.GetLeaveMsgKind).ToList();
                        if (LeaveMessageList.Count() > 0)
                        {
                            exportUrl = await ExcelUtils.ExportToExcel(LeaveMessageList, "留言信息管理", "留言信息管理", (openFile1.FileName));

                            ((HistoryFrm)pForm).ShowMsgBox("导出成功", 1);
                        }
                        else
                        {
                            ((HistoryFrm)pForm).ShowMsgBox("没有可导出数据", 7);
                        }

                        LeaveMessageList = null;
                    }
                    else
                    {

                        ((HistoryFrm)pForm).ShowMsgBox("取消导出", 1);
                    }

                    openFile1 = null;
                }
                catch (Exception ex)
                {
                    ((HistoryFrm)pForm).ShowMsgBox("导出失败", 2);
                    Logger.debug("Export", ex);
                }
                finally
                {
                    ((HistoryFrm)pForm).Chromium.ExecuteJavascript("hiddenLoading()");

                    // The push message and the opening of the file happen only when the export
                    // returned a path. A cancelled dialog or an empty list never reaches this
                    // step.
                    if (!string.IsNullOrEmpty(exportUrl))
                    {
                        //给微信公众号发送推送
                        Common.WechatMP.PushWechatMP.Push(Model.Enum.WeChatMPPushType.ExportLeaveMsg, "客户账户：" + urlJSON);
                        Process.Start(exportUrl);
                    }
                }
            }

        }
    }
}

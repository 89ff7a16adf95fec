/*
 * Runs the main window of a Chromium-hosted HTML UI and exchanges WM_COPYDATA messages with a
 * companion application. On Shown it records its own window handle, announces itself and sends
 * focus and inquire requests through AppSendParaUtil. Replies arrive in WndProc as encoded JSON
 * and are dispatched by message type. Some replies are forwarded to page JavaScript functions,
 * while others only update shared state on AsApplication (Operators, TagInfo). TagInfo stored by
 * an UpdateSiteCode reply is read later when tag-code rows are rebuilt, so SwitchTag mapping
 * depends on that reply having been received. The context menu is rebuilt from AsApplication
 * flags, and closing the form sends a close notice.
 */
using System;
using System.Windows.Forms;
using Chromium;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using Chromium.Event;
using Newtonsoft.Json.Linq;
using BrariRel.Codes.Common;
using COPYDATASTRUCT = BrariRel.Codes.Common.ImportFromDLL.COPYDATASTRUCT;

namespace BrariRel
{
    public partial class frmMain : Net.HtmlUI.HtmlUIForm
    {
        /// <summary>
        /// Builds the right-click menu from an empty model on each right-click, using command IDs
        /// 1000 and 1001 that ContextMenuHandler_OnContextMenuCommand recognises.
        /// </summary>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Clearing first removes the browser's default entries, so only the items added below
            // can appear.
            e.Model.Clear();

            // ShowCopyVisitorID works as a one-shot flag: it is reset to 0 right after item 1001
            // is added, so the copy item appears on one menu only, until something sets the flag
            // to 1 again.
            if (BrariRel.Codes.AsApplication.ShowCopyVisitorID == 1)
            {
                e.Model.AddItem(1001, "拷贝当前页面访客ID");
                BrariRel.Codes.AsApplication.ShowCopyVisitorID = 0;
            }
            if (BrariRel.Codes.AsApplication.IsDebug)
            {
                // Count is above zero only when item 1001 was just added, so the separator appears
                // only between the two items and a debug-only menu never starts with one.
                if (e.Model.Count > 0)
                {
                    e.Model.AddSeparator();
                }
                e.Model.AddItem(1000, "开发者功能");
            }
        }
        /// <summary>
        /// Only command IDs 1000 and 1001 do anything; any other ID falls through both branches and
        /// is ignored.
        /// </summary>
        void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            int CommandId = e.CommandId;
            if (CommandId == 1000)
            {//开发者功能
                this.ShowDevTools();
            }
            else if (CommandId == 1001)
            {//拷贝当前页面的访客ID

                // A null or empty CopyVisitorID leaves the clipboard as it was instead of clearing
                // it.
                if (!string.IsNullOrEmpty(BrariRel.Codes.AsApplication.CopyVisitorID))
                {
                    System.Windows.Forms.Clipboard.SetDataObject(BrariRel.Codes.AsApplication.CopyVisitorID);
                }
            }
        }
        /// <summary>
        /// Handles WM_COPYDATA (0x004A) entirely here and returns without calling base.WndProc.
        /// WM_MOVE first tells the browser host that a move has started and then continues to the
        /// default processing below, like every other message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x004A) //WM_COPYDATA
            {
                COPYDATASTRUCT CopyDataStruct = default(COPYDATASTRUCT);
                // The default instance only supplies the Type that GetLParam needs to marshal the
                // structure that LParam points to into a COPYDATASTRUCT.
                Type MyType = CopyDataStruct.GetType();
                CopyDataStruct = (COPYDATASTRUCT)m.GetLParam(MyType);
                try
                {
                    // Decoding order matters: lpData is passed through DeString with "base64",
                    // then URL-decoded, then parsed as JSON. Any failure in this chain goes to the
                    // outer catch, and nothing is sent to the page.
                    JObject DecodeJson = (JObject)JObject.Parse(System.Web.HttpUtility.UrlDecode((string)CopyDataStruct.lpData.DeString("base64")));
                    // The inner "message" field is itself JSON text, so it is parsed a second time
                    // to reach the type and value.
                    JObject MessageJson = (JObject)JObject.Parse(DecodeJson["message"].ToObjectString());
                    // A missing "type" or "value" key yields a null token, so ToString throws and
                    // the outer catch logs the message under TestReceiveMsg.
                    string MsgType = MessageJson["type"].ToString();
                    string MsgValue = MessageJson["value"].ToString();

                    // send starts as an empty object, so a case whose parse fails can still add
                    // the fallback fields htmlcode=false and msg and forward them to the page.
                    Newtonsoft.Json.Linq.JObject send = new JObject();
                    // SendJSCode stays empty for cases that only update state and for unknown
                    // types, and that empty value skips the ExecuteJavascript call.
                    string SendJSCode = "";
                    switch (MsgType)
                    {
                        // Passes the reply value unchanged as the argument to SendLrCounter. If
                        // the value is not valid JSON, the fallback object is sent instead, so the
                        // page gets a call for this type either way.
                        case "LRCounter_gettagcode":
                            {
                                try
                                {
                                    send = JObject.Parse(MsgValue);
                                }
                                catch (Exception ex)
                                {
                                    send.Add("htmlcode", false);
                                    send.Add("msg", "Error:");
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "LRCounter_gettagcode");
                                }
                                SendJSCode = string.Format("SendLrCounter({0});", send.ToString(Newtonsoft.Json.Formatting.None));
                            }
                            break;
                        // Rebuilds every entry of haveupdatetagcode as a display row and appends
                        // it to ExportData. The page receives only two numbers, the row count and
                        // notupdatetagcode; for example, three rows with one not updated gives
                        // SendLrCounterUpdate(3,1);.
                        case "LRCounter_updatetagcode":
                            {
                                try
                                {
                                    send = JObject.Parse(MsgValue);
                                    JArray CodeInfo = BrariRel.Codes.Common.LrExtend.ToJArray(send["haveupdatetagcode"].ToObjectString(), false);
                                    //重建跟踪代码信息
                                    for (int i = 0; i < CodeInfo.Count; i++)
                                    {
                                        JObject TagCodeInfo = BrariRel.Codes.Common.LrExtend.ToJObject(CodeInfo[i].ToObjectString(), false);
                                        // A SiteId that ToInt does not turn into a positive
                                        // number, such as 0 or -5, is shown as an empty string.
                                        if (!(TagCodeInfo["SiteId"].ToInt() > 0))
                                        {
                                            TagCodeInfo["SiteId"] = "";
                                        }
                                        string InstalledStatus = TagCodeInfo["InstalledStatus"].ToObjectString();
                                        // Status codes are replaced by display text, and any value
                                        // other than Installed or NotInstall gets the third,
                                        // abnormal label.
                                        if (InstalledStatus == "Installed")
                                        {
                                            InstalledStatus = "已安装";
                                        }
                                        else if (InstalledStatus == "NotInstall")
                                        {
                                            InstalledStatus = "未安装";
                                        }
                                        else
                                        {
                                            InstalledStatus = "异常";
                                        }
                                        TagCodeInfo["InstalledStatus"] = InstalledStatus;
                                        // A negative VisitorType is blanked. Otherwise its text is
                                        // looked up in DicVisitorType and replaced by the mapped
                                        // value, and a value without a mapping is kept as is.
                                        if (TagCodeInfo["VisitorType"].ToInt() < 0)
                                        {
                                            TagCodeInfo["VisitorType"] = "";
                                        }
                                        else
                                        {
                                            string vsttype = TagCodeInfo["VisitorType"].ToObjectString();
                                            if (BrariRel.Codes.AsApplication.DicVisitorType.ContainsKey(vsttype)) TagCodeInfo["VisitorType"] = BrariRel.Codes.AsApplication.DicVisitorType[vsttype];
                                        }
                                        // SwitchTag holds code IDs joined by "@". When TagInfo is
                                        // set, each ID is swapped for the _SiteID of every Data
                                        // entry whose _CodeId matches. For example, "a@b" with
                                        // Data [{_CodeId:a,_SiteID:1},{_CodeId:b,_SiteID:2}]
                                        // collects ["1","2"], which is passed to ToListString with
                                        // "@". IDs that match nothing are dropped, and an ID that
                                        // matches several entries adds several site IDs. When
                                        // TagInfo is null the field is left untouched.
                                        string _SwitchTag = TagCodeInfo["SwitchTag"].ToObjectString();
                                        if (_SwitchTag.IsNotEmpty() && BrariRel.Codes.AsApplication.TagInfo != null)
                                        {
                                            JArray TagList = BrariRel.Codes.Common.LrExtend.ToJArray(BrariRel.Codes.AsApplication.TagInfo["Data"].ToObjectString(), true);

                                            List<string> _CurrentTag = new List<string>();
                                            // RemoveEmptyEntries keeps doubled or trailing
                                            // separators from producing empty IDs; for example,
                                            // "a@@b@" yields only a and b.
                                            List<string> _CurrentSiteId = _SwitchTag.Split(new string[] { "@" }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                                            foreach (string currenttag in _CurrentSiteId)
                                            {
                                                foreach (Newtonsoft.Json.Linq.JToken tag in TagList)
                                                {
                                                    if (tag["_CodeId"].ToObjectString() == currenttag)
                                                    {
                                                        _CurrentTag.Add(tag["_SiteID"].ToObjectString());
                                                    }
                                                }
                                            }
                                            TagCodeInfo["SwitchTag"] = BrariRel.Codes.Common.LrExtend.ToListString(_CurrentTag, "@");
                                        }

                                        // Numeric error codes become message text. Code 8, code 0
                                        // and any unlisted value fall to the final else and get
                                        // the same text as code 1, and codes 12 and 13 share one
                                        // text.
                                        int _type = TagCodeInfo["errortype"].ToIntZero();
                                        string errstr = "";
                                        if (_type == 1)
                                        {
                                            errstr = "标签代码更新出错";
                                        }
                                        else if (_type == 2)
                                        {
                                            errstr = "站点ID不存在";
                                        }
                                        else if (_type == 3)
                                        {
                                            errstr = "站点ID没有授权";
                                        }
                                        else if (_type == 4)
                                        {
                                            errstr = "站点ID与授权域名不匹配";
                                        }
                                        else if (_type == 5)
                                        {
                                            errstr = "发生了其它异常";
                                        }
                                        else if (_type == 6)
                                        {
                                            errstr = "类型错误";
                                        }
                                        else if (_type == 7)
                                        {
                                            errstr = "用户权限不足，无法更新标签代码";
                                        }
                                        else if (_type == 9)
                                        {
                                            errstr = "标签代码已过期，点击 搜索IP库获取代码更新 可能解决本问题";
                                        }
                                        else if (_type == 10)
                                        {
                                            errstr = "有重复的标签";
                                        }
                                        else if (_type == 11)
                                        {
                                            errstr = "没有匹配的标签";
                                        }
                                        else if (_type == 12)
                                        {
                                            errstr = "Web请求过程中发生了异常";
                                        }
                                        else if (_type == 13)
                                        {
                                            errstr = "Web请求过程中发生了异常";
                                        }
                                        else if (_type == 14)
                                        {
                                            errstr = "该标签已被其它账户和客户绑定";
                                        }
                                        else if (_type == 15)
                                        {
                                            errstr = "该标签已被其它账户绑定";
                                        }
                                        else if (_type == 16)
                                        {
                                            errstr = "发生了未知异常";
                                        }
                                        else if (_type == 17)
                                        {
                                            errstr = "账户等级不足";
                                        }
                                        else if (_type == 18)
                                        {
                                            errstr = "标签代码中不包含站点ID";
                                        }
                                        else
                                        {
                                            errstr = "标签代码更新出错";
                                        }
                                        // errortype is overwritten in place, so the numeric code
                                        // is no longer available on the row after this point.
                                        TagCodeInfo["errortype"] = errstr;
                                        // Six fields are stripped from each row before it is
                                        // stored. JObject.Remove just returns false when a key is
                                        // absent, so rows without these fields pass through.
                                        TagCodeInfo.Remove("validdatetagcode");
                                        TagCodeInfo.Remove("repeattagcode");
                                        TagCodeInfo.Remove("notmatchtagcode");
                                        TagCodeInfo.Remove("haveupdatesitecode");
                                        TagCodeInfo.Remove("notupdatesitecode");
                                        TagCodeInfo.Remove("errorupdatesitecode");
                                        ExportData.Add(TagCodeInfo);
                                    }
                                    // Only the counts reach the page; the rebuilt rows stay in
                                    // ExportData.
                                    SendJSCode = string.Format("SendLrCounterUpdate({0},{1});", CodeInfo.Count, send["notupdatetagcode"].ToIntZero());
                                }
                                catch (Exception ex)
                                {
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "LRCounter_updatetagcode");
                                    SendJSCode = "存在错误(code:893)";
                                }
                            }
                            break;
                        // Uses the same pass-through pattern as LRCounter_gettagcode, but calls
                        // SendLrSiteList and puts a different message in the fallback object.
                        case "LRCounter_getsitelist":
                            {
                                try
                                {
                                    send = JObject.Parse(MsgValue);
                                }
                                catch (Exception ex)
                                {
                                    send.Add("htmlcode", false);
                                    send.Add("msg", "请求出错");
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "LRCounter_getsitelist");
                                }
                                SendJSCode = string.Format("SendLrSiteList({0});", send.ToString(Newtonsoft.Json.Formatting.None));
                            }
                            break;
                        // Stores the reply's Operators field as a string in
                        // AsApplication.Operators and sends nothing to the page. This is the type
                        // named by the focus request in frmMain_Shown.
                        case "GetOperatorsInfo":
                            {
                                try
                                {
                                    JObject opJson = (JObject)JObject.Parse(MsgValue);
                                    // A reply without an Operators key throws inside this try, so
                                    // the error is logged here and the previous Operators value is
                                    // kept.
                                    BrariRel.Codes.AsApplication.Operators = opJson["Operators"].ToObjectString();
                                }
                                catch(Exception ex){
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "GetOperatorsInfo");
                                }
                            }
                            break;
                        // Uses the same pass-through pattern, calling SendLrCheckTagCode with the
                        // parsed value or with the fallback object.
                        case "LRCounter_checktagcode":
                            {
                                try
                                {
                                    send = JObject.Parse(MsgValue);
                                }
                                catch (Exception ex)
                                {
                                    send.Add("htmlcode", false);
                                    send.Add("msg", "请求出错");
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "LRCounter_checktagcode");
                                }
                                SendJSCode = string.Format("SendLrCheckTagCode({0});", send.ToString(Newtonsoft.Json.Formatting.None));
                            }
                            break;
                        // Uses the same pass-through pattern, calling SendLrVisitorCode with the
                        // parsed value or with the fallback object.
                        case "LRCounter_getvisitorcode":
                            {
                                try
                                {
                                    send = JObject.Parse(MsgValue);
                                }
                                catch (Exception ex)
                                {
                                    send.Add("htmlcode", false);
                                    send.Add("msg", "数据解析出错");
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "LRCounter_getvisitorcode");
                                }
                                SendJSCode = string.Format("SendLrVisitorCode({0});", send.ToString(Newtonsoft.Json.Formatting.None));
                            }
                            break;
                        // Replaces AsApplication.TagInfo only when htmlcode equals "switch" in any
                        // letter case. tagsParams is itself JSON text and is parsed into the
                        // object that the SwitchTag mapping reads. Any other shape is logged with
                        // the raw value, and TagInfo keeps its previous value.
                        case "UpdateSiteCode":
                            {
                                try
                                {
                                    JObject tagsJson = (JObject)JObject.Parse(MsgValue);
                                    if (tagsJson.ContainsKey("htmlcode") && tagsJson["htmlcode"].ToObjectString().ToLower() == "switch")
                                    {
                                        BrariRel.Codes.AsApplication.TagInfo = (JObject)JObject.Parse(tagsJson["tagsParams"].ToObjectString());
                                    }
                                    else
                                    {
                                        BrariRel.Codes.Common.ErrorLog.AddLog("UpdateSiteCode 数据异常:" + MsgValue);
                                    }
                                }
                                catch(Exception ex){
                                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "UpdateSiteCode 数据异常:" + MsgValue);
                                }
                            }
                            break;
                    }
                    // Cases that set a call run it in the page hosted by this form. Parse errors
                    // in the pass-through cases still produce a call, carrying the fallback
                    // object.
                    if (!string.IsNullOrEmpty(SendJSCode))
                    {
                        this.ExecuteJavascript(SendJSCode);
                    }
                }
                catch (Exception ex)
                {
                    BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "TestReceiveMsg");
                }
                return;
            }
            else if (m.Msg == BrariRel.Codes.Common.ImportFromDLL.WM_MOVE)
            {
                // The null check skips the notification while no browser host exists.
                if (this.Chromium.BrowserHost != null)
                {
                    this.Chromium.BrowserHost.NotifyMoveOrResizeStarted();
                }
            }

            // Exceptions from default processing are logged, not propagated out of WndProc.
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "TestReceiveMsg");
            }
        }

        /// <summary>
        /// Sends a close notice with siteid, userid and msgtype "hwnd" to the application
        /// identified by SendAppid. Unlike the launch notice it has no hwnd value, and it does not
        /// cancel the close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            Newtonsoft.Json.Linq.JObject fromCloseJSON = new JObject();
            fromCloseJSON.Add("siteid", BrariRel.Codes.AsApplication.Siteid);
            fromCloseJSON.Add("userid", BrariRel.Codes.AsApplication.Userid);
            fromCloseJSON.Add("msgtype", "hwnd");

            BrariRel.Codes.Common.AppSendParaUtil.SendToLRAppPara(BrariRel.Codes.AsApplication.SendAppid, "close", fromCloseJSON.ToString(Newtonsoft.Json.Formatting.None), ""); 
        }

        /// <summary>
        /// Records this process's main window handle as CurrentAppid, announces it with a launch
        /// notice, then sends focus and inquire requests. Those two requests name GetOperatorsInfo
        /// and UpdateSiteCode, the message types WndProc handles for the replies. Any exception
        /// stops the remaining sends and is logged.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                IntPtr ptr = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                BrariRel.Codes.AsApplication.CurrentAppid = ptr.ToString();

                // If the handle text is empty, the window is found by its title, which matches the
                // Text set in InitializeComponent.
                if (BrariRel.Codes.AsApplication.CurrentAppid == "" || string.IsNullOrEmpty(BrariRel.Codes.AsApplication.CurrentAppid))
                {
                    ptr = BrariRel.Codes.Common.ImportFromDLL.FindWindow(null, "LR分析");
                    BrariRel.Codes.AsApplication.CurrentAppid = ptr.ToString();
                }

                Newtonsoft.Json.Linq.JObject fromNotifyJSON = new JObject();
                fromNotifyJSON["siteid"] = BrariRel.Codes.AsApplication.Siteid;
                fromNotifyJSON["userid"] = BrariRel.Codes.AsApplication.Userid;
                // The launch notice carries the handle as an int, while CurrentAppid keeps its
                // string form.
                fromNotifyJSON["hwnd"] = (int)System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                fromNotifyJSON["msgtype"] = "hwnd";

                BrariRel.Codes.Common.AppSendParaUtil.SendToLRAppPara(BrariRel.Codes.AsApplication.SendAppid, "launche", fromNotifyJSON.ToString(Newtonsoft.Json.Formatting.None), "");

                // One object with only siteid and userid serves as the payload for both the focus
                // and the inquire sends.
                Newtonsoft.Json.Linq.JObject fromInquireJSON = new JObject();
                fromInquireJSON.Add("siteid", BrariRel.Codes.AsApplication.Siteid);
                fromInquireJSON.Add("userid", BrariRel.Codes.AsApplication.Userid);

                BrariRel.Codes.Common.AppSendParaUtil.SendToLRAppPara(BrariRel.Codes.AsApplication.SendAppid, "focus", fromInquireJSON.ToString(Newtonsoft.Json.Formatting.None), "GetOperatorsInfo");
                BrariRel.Codes.Common.AppSendParaUtil.SendToLRAppPara(BrariRel.Codes.AsApplication.SendAppid, "inquire", fromInquireJSON.ToString(Newtonsoft.Json.Formatting.None), "UpdateSiteCode");
            }
            catch (Exception ex)
            {
                BrariRel.Codes.Common.ErrorLog.AddErrorLog(ex, "frmMain_Shown:searchAppidHandl");
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary> 
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose call (disposing
            // true), not from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary> 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 497);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LR分析";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Hosts a Chromium page inside a WinForms window and links it to native code: V8 handler methods
 * answer calls from page script, and ExecuteJavascript pushes results back into the page. The
 * update check posts to the server and calls the page's CheckisUpdateCallback. The load handler
 * runs startup checks and stores robot permission in PublicClass. WndProc takes WM_COPYDATA
 * messages from another process, turns their payload into JSON and dispatches on an execute type.
 * State is shared through PublicData.Instance.InitData and static PublicClass fields;
 * IsSuccessOpenFunction, set in WndProc, is read again by the update check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IxreDor.Common;

using Net.HtmlUI;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using IxreDor.Dal;
using Messaging;
using System.Web;
using System.Runtime.CompilerServices;

// 快捷开单客户端程序

namespace IxreDor
{
    public class frmMain : HtmlUIForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Win32 message id for cross-process data copying; WndProc compares every incoming message
        /// against it.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        #region 更新状态
        /// <summary>
        /// 更新状态信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCheckIsUpdate(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            #region 检查更新

            // The request model is built from the site id and Define.stauts1, then serialized as
            // the JSON body of the POST.
            IsUpdateParamModel desModel = new IsUpdateParamModel(PublicData.Instance.InitData.WebSiteID, Define.stauts1);
            
            string jsonSerializeObject = JsonConvert.SerializeObject(desModel);

            //软件检查更新地址
            string vUrl = PublicData.Instance.InitData.QuickApp_Server_URL + Define.OPERATION_ISUPDATE;

            //post请求快捷开单服务器
            string sendResult = HttpUtil.SendHttpPost(vUrl, jsonSerializeObject);

            // The response must be JSON; JObject.Parse throws on anything else, and nothing in
            // this handler catches it.
            JObject jsonResult = JObject.Parse(sendResult);
            // Only a flag that Convert.ToBoolean reads as true leads on; "True" or "false" in any
            // case parse, other text throws FormatException, and false means the page gets no
            // callback.
            if (Convert.ToBoolean(jsonResult[Define.ReturnProperty[(int)EnumReturn.flag]].ToString()))
            {
                // The data field goes through TorvoNo.DeString with the upper-cased WebSiteID as
                // second argument; the result is parsed as JSON, and its update-info member is
                // parsed again as separate JSON text.
                string desDatas = TorvoNo.DeString(jsonResult[Define.ReturnProperty[(int)EnumReturn.data]].ToString(), PublicData.Instance.InitData.WebSiteID.ToUpper());
                JObject objResult = JObject.Parse(desDatas);
                JObject updateResult = JObject.Parse(objResult[Define.IsUpdateProperty[(int)EnumIsUpdate.updateInfo]].ToString());
                string updateTime = updateResult[Define.IsUpdateProperty[(int)EnumIsUpdate.updatetime]].ToString();
                string websiteid = PublicData.Instance.InitData.WebSiteID;
                string strProductVersion = System.Windows.Forms.Application.ProductVersion;
                CheckUpdateModel checkModel = new CheckUpdateModel();

                // cutime rules: an empty update time is passed on empty, a time already past
                // becomes Define.stauts1, and a future time is sent unchanged; for example, an
                // updatetime one hour before now yields stauts1.
                if (string.IsNullOrEmpty(updateTime))
                {
                    checkModel.cutime = updateTime;
                }
                else
                {
                    // DateTime.Parse uses the current culture and throws on text it cannot read.
                    DateTime tempTime = DateTime.Parse(updateTime);
                    if (tempTime < System.DateTime.Now)
                    {
                        checkModel.cutime = Define.stauts1;
                    }
                    else
                    {
                        checkModel.cutime = updateTime;
                    }
                }
                checkModel.WebSiteID = websiteid;
                checkModel.clientVersion = strProductVersion;
                checkModel.isAdmin = PublicClass.isAdmin;
                checkModel.isSuccessOpenFunction = PublicClass.IsSuccessOpenFunction;
                // The model's ToString text is spliced directly into the script call, so it must
                // form a valid JavaScript argument.
                this.ExecuteJavascript("CheckisUpdateCallback(" + (checkModel == null ? null : checkModel.ToString()) + ")");
            }
            #endregion
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIsDebug(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Answers synchronously: the page receives InitData.IsDebug as a JavaScript boolean.
            e.SetReturnValue(CfrV8Value.CreateBool(PublicData.Instance.InitData.IsDebug));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            // Emptying the menu model removes every entry, so right-clicking in the page shows no
            // context menu.
            e.Model.Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            //控制台
            this.ShowDevTools();
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly three arguments are required: base64 content, base file name and extension.
            if (e.Arguments.Length != 3)
            {
                this.ExecuteJavascript("alert('文件格式不正确');");
                return;
            }
            string strBase64 = e.Arguments[0].ToString();
            string fileName = e.Arguments[1].ToString();
            string fileExt = e.Arguments[2].ToString();

            // Only the JPEG data-URL prefix is stripped; spaces are then turned into '+'
            // characters before decoding.
            strBase64 = strBase64.Replace("data:image/jpeg;base64,", "");
            strBase64 = strBase64.Replace(" ", "+");

            byte[] fileBytes = null;
            try
            {
                // Invalid base64 throws FormatException, which is swallowed; fileBytes stays null
                // and the check below reports the error.
                fileBytes = Convert.FromBase64String(strBase64);
            }
            catch (Exception ex) { }
            if (fileBytes == null)
            {
                this.ExecuteJavascript("alert('文件格式不正确');");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = @"Word文件|*.doc|RTF文件|*.rtf|Excel文件(*.xls)|*.xls";//保存类型
            string info = "";
            // Matching is exact and case-sensitive with the leading dot, so "doc" or ".DOC" leaves
            // info empty and triggers the alert.
            switch (fileExt)
            {
                case ".doc":
                    info = ".doc";
                    break;
                case ".rtf":
                    info = ".rtf";
                    break;
                case ".xls":
                    info = ".xls";
                    break;
                default:
                    break;
            }
            if (info.Length == 0)
            {
                this.ExecuteJavascript("alert('文件格式不正确');");
                return;
            }
            // The suggested name is the base name plus extension, e.g. "report" and ".xls" give
            // "report.xls"; the user may still change the path.
            sfd.FileName = fileName + info;
            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string savePath = sfd.FileName;
                    // FileMode.Create overwrites an existing file; Process.Start then opens the
                    // saved file with its associated program.
                    using (FileStream fs = new FileStream(savePath, FileMode.Create))
                    {
                        fs.Write(fileBytes, 0, fileBytes.Length);
                    }
                    System.Diagnostics.Process.Start(savePath);
                }
            }
            catch (Exception ex)
            {
                // A failure in the dialog, the write or the launch is logged, and the message is
                // JSON-serialized so it becomes a quoted JavaScript string literal.
                IxreDor.Common.ErrorLog.AddDebug("保存文件", ex);
                this.Chromium.Browser.GetFrame("").ExecuteJavaScript("alert(" + JsonConvert.SerializeObject("保存文件报错!") + ");");
            }
        }
                       /// <summary>
                       /// 窗体加载时执行的方法
                       /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_Load(object sender, EventArgs e)
        {
            int flag = 0;
            // GetIniMessage returns a message and sets flag; empty text or "success" lets loading
            // continue.
            String initRes = StartupChecker.GetIniMessage(out flag);
            if (initRes.Length > 0 && !initRes.Equals("success"))
            {
                DialogResult result = MessageBox.Show(initRes, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    // With flag 1 ReloadIniFile runs before the application exits; any other flag
                    // exits directly.
                    if (flag == 1)
                    {
                        ExitHelper.ReloadIniFile("cm5");
                    }
                    Application.Exit();
                    return;
                }
            }
            // Appends SYSTEM_VERSION to the base title set in InitializeComponent.
            this.Text = "快捷开单客户端" + PublicData.Instance.InitData.SYSTEM_VERSION;
            StartupChecker.SetHotKey();
            String strIsAdmin = DaoRobot.GetRobotAuth();
            JObject json = JObject.Parse(strIsAdmin);
            // The flag is compared as exact text "true" and gives robotid "1"; any other text
            // gives "2", and a missing flag throws NullReferenceException.
            if (json["flag"].ToString() == "true")
            {
                PublicClass.robotid = "1";
            }
            else
            {
                PublicClass.robotid = "2";
            }
        }

        /// <summary>
        /// Wired in InitializeComponent but does nothing on close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #region 接收C＃异常，通知JS处理，走CEF扩展类
        /// <summary>
        /// 接收C＃异常，通知JS处理，走CEF扩展类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecordError(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments, module name and remark, are required; otherwise the page gets
            // an error string back instead of an empty one.
            if (e.Arguments == null || e.Arguments.Length != 2)
            {
                e.SetReturnValue(CfrV8Value.CreateString("参数格式错误"));
                return;
            }
            JObject paramJsonObj = new JObject();
            paramJsonObj.Add("websiteid", PublicData.Instance.InitData.WebSiteID);
            paramJsonObj.Add("loginname", PublicData.Instance.InitData.LoginName);
            paramJsonObj.Add("versionno", "客户端");
            paramJsonObj.Add("moudle", e.Arguments[0].StringValue);
            paramJsonObj.Add("remark", e.Arguments[1].StringValue);
            // The record is sent as compact JSON to the process named by SendAppid under the
            // error-record path, tagged with Define.OpenfuncTop; the page then gets an empty
            // string.
            ProcessMessenger.SendCopyDataMessage(PublicData.Instance.InitData.SendAppid, "/service/error/record", paramJsonObj.ToString(Newtonsoft.Json.Formatting.None), Define.OpenfuncTop);

            e.SetReturnValue(CfrV8Value.CreateString(""));
        }
        #endregion

        /// <summary>
        /// 接收C＃传递的消息，转发给js脚本
        /// </summary>
        /// <param name="m"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            #region 线程间通讯
            // WM_COPYDATA is handled fully here and never reaches base.WndProc.
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT COPYDataStruct = new COPYDATASTRUCT();
                Type mytype = COPYDataStruct.GetType();

                try
                {
                    //转化为C#的数据结构
                    COPYDataStruct = (COPYDATASTRUCT)m.GetLParam(mytype);

                    // The payload passes through TorvoNo.DeString with WebSiteID as given (not
                    // upper-cased, unlike the update check), then UrlDecode, then JSON parsing;
                    // the execute message inside is itself JSON text.
                    JObject getMsg = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(COPYDataStruct.lpData, PublicData.Instance.InitData.WebSiteID)));
                    string executeType = ConvertTo.ToObjectString(getMsg[Define.TopService[(int)EnumTop.ExecuteType]]);
                    JObject executeMsg = JObject.Parse(ConvertTo.ToObjectString(getMsg[Define.TopService[(int)EnumTop.ExecuteMsg]]));
                    // If the send key or result function is missing, the indexer yields null and
                    // ToString throws; the outer catch logs this.
                    string sendkey = ((JToken)executeMsg[Define.SendProperty[(int)EnumSend.SendKey]]).ToString();
                    string resultInfo = ((JToken)executeMsg[Define.SendProperty[(int)EnumSend.ResFunction]]).ToString();
                    string useData = ConvertTo.ToObjectString(getMsg[Define.TopService[(int)EnumTop.UseData]]);
                    string initData = ConvertTo.ToObjectString(getMsg[Define.TopService[(int)EnumTop.InitData]]);
                    JObject resUseData = new JObject();
                    string jscriptFunction = "";
                    // CheckCrashTop runs the constant's own text as script after the switch;
                    // OpenfuncTop wraps the parsed result between the functionFirst and
                    // functionEnd fragments; other types do nothing.
                    switch (executeType)
                    {
                        case Define.CheckCrashTop:
                            {
                                string failInfo = Define.CheckCrashTop;
                                jscriptFunction = failInfo;
                            }
                            break;
                        case Define.OpenfuncTop:
                            {
                                try
                                {
                                    resUseData = JObject.Parse(resultInfo);
                                    this.ExecuteJavascript(Define.AnalysisScriptStr[(int)EnumScript.functionFirst] + resUseData.ToString() + Define.AnalysisScriptStr[(int)EnumScript.functionEnd]);
                                    // Set only after the script call returns, so a parse failure
                                    // leaves the flag as it was and is only logged.
                                    PublicClass.IsSuccessOpenFunction = ((int)EnumBool.True).ToString();
                                }
                                catch (Exception ex)
                                {
                                    IxreDor.Common.ErrorLog.AddDebug(Define.OpenfuncTop + ex.Message);
                                }
                            }
                            break;
                    }
                    if (!string.IsNullOrEmpty(jscriptFunction))
                    {
                        this.ExecuteJavascript(jscriptFunction);
                    }
                }
                catch (Exception ex)
                {
                    IxreDor.Common.ErrorLog.AddDebug(Define.OpenfuncTop + ex.Message);
                }
                return;
            }
            #endregion
            
            try
            {
                // All other messages go to the base form; exceptions are logged and swallowed so
                // they do not escape the window procedure.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                IxreDor.Common.ErrorLog.AddDebug(Define.OpenfuncTop + ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1581, 692);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1229, 706);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快捷开单客户端";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 定义窗体传递参数的结构体
        /// </summary>
        #region 内嵌结构体
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Field order must follow the Win32 COPYDATASTRUCT layout for GetLParam to marshal it;
            /// cbData holds the byte length of lpData.
            /// </summary>
            public IntPtr dwData;       // 数据
            public int cbData;          // 指示lpData 所指数据的长度
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;       // 待发送的数据
        }
        #endregion

    }
}

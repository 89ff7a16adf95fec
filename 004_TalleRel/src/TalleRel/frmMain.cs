/*
 * Builds the main window as an HtmlUI form that loads the bundled main page and sizes it from the
 * primary screen. It exposes shared data and business-logic and bridge objects to page scripts
 * through the global object, so each one receives this form. It then starts the task-processing
 * thread and registers named script functions. Those functions call back into the form's handlers
 * for saving a downloaded image, setting the clipboard, choosing a folder and copying a file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Net.HtmlUI;

using Newtonsoft.Json;

using TalleRel.Common;

namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {
        public frmMain()
            : base("frame://res/html/mainPage.html")
        {
            // Must run before the size is set below, because InitializeComponent assigns a fixed
            // client size that would otherwise overwrite it.
            InitializeComponent();

            Rectangle tWorkingArea = Screen.PrimaryScreen.WorkingArea;

            // Width and height are 65% of the working area, rounded down: a 1920x1040 area gives
            // 1248x676. The 712x446 minimum set in InitializeComponent still applies on smaller
            // screens.
            this.Width = (int)Math.Floor((double)(tWorkingArea.Width * 0.65));
            this.Height = (int)Math.Floor((double)(tWorkingArea.Height * 0.65));

            this.GlobalObject.Add("isPublicData", PublicData.Instance);//全局访问类――小程序实际图片数据

            // Unlike the other registrations, this object is added only to the frame named
            // "frameleft", so scripts in other frames do not see it.
            this.Chromium.GlobalObjectForFrame("frameleft").Add("isFastPublicData", PublicData.Instance.InitData); //全局访问类――缓存的小程序列表
            this.GlobalObject.Add("HomeDataBLL", new TalleRel.BusinessLogic.HomeDataBLL(this));
            this.GlobalObject.Add("MessageRecordDataBLL", new TalleRel.BusinessLogic.MessageRecordDataBLL(this));
            this.GlobalObject.Add("HistoricalRecordBLL", new TalleRel.BusinessLogic.HistoricalRecordBLL(this));
            this.GlobalObject.Add("SetCompanyInfo", new TalleRel.BusinessLogic.SetCompanyInfo(this));
            this.GlobalObject.Add("OtherSettings", new TalleRel.BusinessLogic.OtherSettings(this));
            this.GlobalObject.Add("SetBindInfoBLL", new TalleRel.BusinessLogic.SetBindInfoBLL(this));
            this.GlobalObject.Add("RobotBLL", new TalleRel.BusinessLogic.RobotBLL(this));
            this.GlobalObject.Add("ArchiveBLL", new TalleRel.BusinessLogic.ArchiveBLL(this));
            this.GlobalObject.Add("ReturnVisitRecord", new TalleRel.BusinessLogic.ReturnVisitRecord(this));
            this.GlobalObject.Add("AsycDataBLL", new TalleRel.BusinessLogic.AsycDataBLL(this));
            this.GlobalObject.Add("JsBridge", new BrowserBridge.JsBridge(this));
            this.GlobalObject.Add("JsTaskBridge", new BrowserBridge.JsTaskBridge(this));
            this.GlobalObject.Add("PageScriptBridge", new ChromiumJsBridge.PageScriptBridge(this));
            this.GlobalObject.Add("PageBridge", new TinyProgram.Browser.PageBridge(this));
            this.GlobalObject.Add("MainJsBridge", new WebBridge.MainJsBridge(this));
            this.GlobalObject.Add("TaskBridge", new HtmlBridge.TaskBridge(this));
            this.GlobalObject.Add("FormScriptBridge", new TinyProgramBridge.FormScriptBridge(this));
            this.GlobalObject.Add("JsBridgeObject", new FastAppBridge.JsBridgeObject(this));
            this.GlobalObject.Add("AnalysisDataBLL", new TalleRel.BusinessLogic.AnalysisDataBLL(this));
            this.GlobalObject.Add("JsFrmMainObject", new TalleRel.BusinessLogic.JsFrmMainObject(this));
            this.GlobalObject.Add("TaskScheduleBridge", new WebBridge.TaskScheduleBridge(this));
            this.GlobalObject.Add("ChromiumHostBridge", new ChromiumHostBridge.JsBridge(this));
            // The thread object and its form reference are assigned before StartThread is called
            // below.
            PublicData.Instance.InitData.ProcessingTasks = new TalleRel.BusinessLogic.ProcessingTasksThread(); //创建处理缓存小程序线程对象
            PublicData.Instance.InitData.ProcessingTasks.pForm = this;


            // The flag is reset before the processing thread starts.
            TalleRel.Common.SystemPara.HasVerification = false; //处理登录逻辑;
            {
                PublicData.Instance.InitData.ProcessingTasks.StartThread();
            }



            // Each AddFunction call exposes a callable name to page script and routes its Execute
            // event to a handler.
            this.GlobalObject.AddFunction("onError").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(mainForm_evGlobalObject_OnResourceRequested);

            this.GlobalObject.AddFunction("setLoaclData").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(setLoaclData_OnResourceRequested);

            // The handler expects exactly two arguments, an image URL and a suggested file name;
            // an empty name falls back to qrcode.png.
            this.GlobalObject.AddFunction("captureImage").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.SaveqQrImage);

            // The handler expects exactly one argument, the text to place on the clipboard.
            this.GlobalObject.AddFunction("copyTextToClient").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.CopentyCont);

            this.GlobalObject.AddFunction("openFlodSelect").Execute += delegate(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
           {

           };
            this.GlobalObject.AddFunction("openSaveSelect").Execute += delegate(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
            {

            };


            this.Chromium.GlobalObject.AddFunction("SelectDirByPath").Execute += delegate(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
            {
                try
                {
                    // SelectDirUrlMainData shows the folder dialog through Invoke on the form's
                    // thread and returns an empty string when the user cancels.
                    string tStr = SelectDirUrlMainData();

                    //js取值专用，
                    this.ExecuteJavascript("directoryString=" + JsonConvert.SerializeObject(tStr));

                    // The path is both written to the page variable directoryString and returned
                    // directly to the calling script.
                    e.SetReturnValue(tStr);
                }
                catch(Exception ex)
                {
                    LogFile.Instance.Info("客户端选择文件出错", ex);
                    this.Chromium.Browser.GetFrame("frametop").ExecuteJavaScript(
                        string.Format(@"openErrorWindow({0},{1})",
                            JsonConvert.SerializeObject(string.Format("客户端选择文件出错！"), Newtonsoft.Json.Formatting.Indented),
                        JsonConvert.SerializeObject(ex.Message, Newtonsoft.Json.Formatting.Indented))
                            );
                    // The error is logged and reported in the top frame before being rethrown to
                    // the script host.
                    throw;
                }
            };

            this.Chromium.GlobalObject.AddFunction("MoveFile").Execute += delegate(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
            {

            };

            this.GlobalObject.AddFunction("CopyFile").Execute += delegate(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
            {
                try
                {
                    // Returns 1 when the copy step finishes without an exception and 0 when it
                    // fails. If no argument is passed, the resulting exception is logged and no
                    // return value is set.
                    int i = CopyFile(e.Arguments[0].ToString());
                    e.SetReturnValue(i);
                }
                catch (Exception ex)
                {
                    MyDebug.debug("CopyFile H5调用出错 - " + ex.Message);
                }
            };

            this.GlobalObject.AddFunction("openBlankWindow").Execute += delegate(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
            {

            };
        }
    }
}

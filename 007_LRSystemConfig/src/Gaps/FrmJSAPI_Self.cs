// The members of FrmJSAPI_Self (FrmJavaScriptAPI_Self.cs) that frmJavaScriptFun calls but no version holds
// (written from their callers and the class's siblings): settings the main client keeps go to it as a
// ProcessMessage, as in the rest of the class; file choice and recording run here.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    partial class FrmJSAPI_Self
    {
        void ToMainClient(string action, string text)
        {
            JObject retjo = new JObject();
            retjo["action"] = action;
            retjo["text"] = text;
            ProcessMessage pmsg = new ProcessMessage();
            pmsg.msgtype = "LRSystemConfig";
            pmsg.msgtext = JsonConvert.SerializeObject(retjo);
            pmsg.sendid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
            SendProcessMessage.Send(pmsg);
        }

        static string Reply(string method, JObject data) => JsonConvert.SerializeObject(new JObject { ["method"] = method, ["data"] = data });

        public void SelfGetUseParameters(List<string> args) => GetUse_parameters(args);
        public void SelfSetUseParameters(List<string> args) => SetUse_parameters(args);
        public void SelfResetAppConfigFile(List<string> args) => ToMainClient("resetappconfigfile", "");
        public string SetRestore(List<string> args) { GetRecovery(args); return null; }
        public string GetDialogueTtpe(List<string> args) { ToMainClient("getdialoguetype", ""); return null; }
        public string SetDialogueTtpe(List<string> args) { ToMainClient("setdialoguetype", args[1]); return null; }
        public string SelectOpenFile(List<string> args, frmMain fm) => SelfSelectFile(args, fm);

        /// <summary>Opens the file or folder args[1] with its program.</summary>
        public void OpenFile(List<string> args, frmMain fm)
        {
            try { System.Diagnostics.Process.Start(args[1]); }
            catch (Exception ex) { MyDeBug.debug("LRSystemConfig-OpenFile:" + ex.ToString()); }
        }

        public void BeginSoundrecording(List<string> args)
        {
            try { RecordSound.Cancel(); RecordSound.BeginRecordSound(); }
            catch (Exception ex) { MyDeBug.debug("LRSystemConfig-BeginSoundrecording:" + ex.ToString()); }
        }

        public void CancelSoundrecording(List<string> args)
        {
            try { RecordSound.Cancel(); }
            catch (Exception ex) { MyDeBug.debug("LRSystemConfig-CancelSoundrecording:" + ex.ToString()); }
        }

        /// <summary>Saves the recording and tells the page where it is.</summary>
        public string SaveSoundrecording(List<string> args)
        {
            JObject datajo = new JObject();
            try
            {
                string path = RecordSound.SaveRecordSound();
                datajo.Add("success", System.IO.File.Exists(path) ? "true" : "false");
                datajo.Add("errormsg", "");
                datajo.Add("data", path);
            }
            catch (Exception ex)
            {
                datajo.Add("success", "false");
                datajo.Add("errormsg", ex.Message);
                MyDeBug.debug("LRSystemConfig-SaveSoundrecording:" + ex.ToString());
            }
            return Reply("SaveSoundrecordingCallBack", datajo);
        }
    }
}

/*
 * Exposes three functions to the page's JavaScript: saving the sound-notification flag, reading it
 * back, and playing a notification sound. Each handler reads its first argument as a string,
 * returns silently if it is missing, and queues the real work on the thread pool so the V8
 * callback returns at once. The save and read workers keep the flag as text in setting.txt, in a
 * folder built from AsApplication.LocalDataPath plus the site id. Both also update
 * CommonTask.tipflag and answer by running a named JavaScript function in the "main-iframe" frame
 * with a JSON object. The sound worker sends nothing back.
 */
namespace MivoLia.Codes.Bal
{
    using System;
    using MivoLia.Codes.Common;
    using Chromium.Remote;
    using Net.HtmlUI.ChromiumCore;
    using System.Threading;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using System.IO;
    using Chromium.Remote.Event;
    using System.Text;
    using MivoLia.Codes.Pool;

    public partial class CefAsyncSettings : JSObject
    {
        /// <summary>
        /// Registers no JavaScript functions and leaves the parent form unset, so the workers below
        /// have no browser to call back into.
        /// </summary>
        internal CefAsyncSettings()
        {
        }
        /// <summary>
        /// The stored form is what the workers later use to reach the browser frame and call back
        /// into the page.
        /// </summary>
        public CefAsyncSettings(frmMain parentForm)
        {
            m_ParentForm = parentForm;
            //设置提示音
            AddFunction("SettingSound").Execute += SettingSound;

            //获取设置提示音
            AddFunction("GetSettingSound").Execute += GetSettingSound;
            //播放声音
            AddFunction("PlayerSound").Execute += PlayerSound;
        }


        #region 设置提示音


        /// <summary>
        /// The first argument must be JSON text holding a "tipflag" key; without it the page gets
        /// no callback at all.
        /// </summary>
        private void SettingSound(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null)
                {
                    param = e.Arguments[0].StringValue.ToString();
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(AsyncSettingSoundFunc, param);
        }

        private void AsyncSettingSoundFunc(object para)
        {
            JObject paraObj, backObj;
            string tipflag;
            string backStr;
            backObj = new JObject();
            paraObj = (JObject)JObject.Parse(para.ToString());
            tipflag =(string) paraObj["tipflag"];
            try
            {
                string path = AsApplication.LocalDataPath + string.Format("{0}", AsApplication.Siteid);
                string filePath = path + "\\setting.txt";
                backObj.Add("tipflag", tipflag);
                try
                {
                    // On the first pass a missing folder is created; the next pass creates an
                    // empty file if needed and leaves the loop, so both exist before the write.
                    while (true)
                    {
                        if (Directory.Exists(path))
                        {
                            if (!File.Exists(filePath))
                            {
                                using (FileStream fs = File.Create(filePath)) { }
                            }
                            break;
                        }
                        else
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                    // Overwrites the whole file with the flag text exactly as sent, for example
                    // "true".
                    File.WriteAllText(filePath, tipflag);
                    //写入文件
                    backObj.Add("status", true);
                }
                catch (Exception ex)
                {
                    ErrorLog.AddLog("AsyncSettingSoundFunc Error:" + ex.Message);
                    backObj.Add("status", false);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("客服发送消息：" + ex.Message);
                backObj.Add("status", false);
            }
            // Runs after both try blocks, so tipflag must be text that bool.Parse accepts, such as
            // "true" or "false" in any letter case.
            CommonTask.tipflag = bool.Parse(tipflag);
            backStr = backObj.ToString(Formatting.None);
            // For example the page receives
            // AsyncSettingSoundBackFunc({"tipflag":"true","status":true}), with status false when
            // the folder or file step failed.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSettingSoundBackFunc(" + backStr + ")");
        }
        #endregion

        #region 获取提示音设置

        /// <summary>
        /// A non-null argument is required to start the read, but the worker ignores its content.
        /// </summary>
        public void GetSettingSound(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string param = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null)
                {
                    param = e.Arguments[0].StringValue.ToString();
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(AsyncGetSettingSoundFunc, param);
        }

        private void AsyncGetSettingSoundFunc(object para)
        {
            JObject backObj = new JObject();
            string paraStr, tipflagStr = "";
            try
            {
                string path = AsApplication.LocalDataPath + string.Format("{0}", AsApplication.Siteid);
                string filePath = path + "\\setting.txt";//系统设置
                try
                {
                    // A missing folder or file counts as "false", so a site that never saved a
                    // setting reads as sound off.
                    if (Directory.Exists(path))
                    {
                        if (File.Exists(filePath))
                        {
                            tipflagStr = File.ReadAllText(filePath, Encoding.UTF8);
                        }
                        else
                        {
                            tipflagStr = "false";
                        }
                    }
                    else
                    {
                        tipflagStr = "false";
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.AddLog("AsyncSettingSoundFunc Error:" + ex.Message);
                }

                // If reading failed, tipflagStr is still "", which is added here. bool.Parse("")
                // then throws, and the outer catch logs it, so the page receives {"tipflag":""}.
                backObj.Add("tipflag", tipflagStr);
                CommonTask.tipflag = bool.Parse(tipflagStr);
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("客服发送消息：" + ex.Message);
            }
            paraStr = backObj.ToString(Formatting.None);
            // The JavaScript function called here has the same name as this worker method.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetSettingSoundFunc(" + paraStr + ")");

        }
        #endregion

        #region 播放声音
        /// <summary>
        /// 播放声音
        /// </summary>
        private void PlayerSound(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The argument only has to be present. Its value is never used, and the same file is
            // played every time.
            string param = "";
            if (e.Arguments.Length > 0)
            {
                if (e.Arguments[0].StringValue != null)
                {
                    param = e.Arguments[0].StringValue.ToString();
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(AsyncPlayerSoundFunc, param);
        }

        private void AsyncPlayerSoundFunc(object para)
        {
            try
            {
                // The path is relative, so it resolves against the process's current directory.
                // Failures are only logged and the page is not told.
                PlaySoundUtil.PlaySoundFile("sound\\1.wav");
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("客服发送消息：" + ex.Message);
            }
        }
        #endregion
    }
}

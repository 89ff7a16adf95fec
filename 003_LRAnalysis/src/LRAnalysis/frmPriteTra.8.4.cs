using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Rebuilds the chat-type filter from the saved setting and passes it to the page's
        /// initTalkTypes. An empty setting selects types 1 to 10. A non-empty setting that does not
        /// split into exactly two groups leaves the selection empty.
        /// </summary>
        private void OnGetTalkTypes(object sender, CfrV8HandlerExecuteEventArgs args)
        {
            var filter = new TalkTypeFilter();
            var numArray = new byte[1];
            numArray[0] = 8;
            var itemSeparator = Encoding.UTF8.GetString(numArray);
            numArray[0] = 27;
            var groupSeparator = Encoding.UTF8.GetString(numArray);
            var newType = new List<int>();
            Dictionary<int, string> nums = new Dictionary<int, string>();
            filter.listTalkType = new List<int>();

            var saved = Properties.Settings.Default.TalkTypeSelection;
            if (!string.IsNullOrEmpty(saved))
            {
                // The saved value holds two groups separated by byte 27. Each group is a list of
                // numbers separated by byte 8.
                var groups = saved.Split(groupSeparator.ToCharArray());
                if (groups.Length == 2)
                {
                    var strArrays = groups[0].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in strArrays)
                    {
                        int talkType;
                        if (!int.TryParse(item, out talkType))
                        {
                            continue;
                        }
                        // Only types 1 to 16 are kept, each only once. Entries that are not
                        // numbers are skipped.
                        if (talkType > 0 && talkType < 17 && !newType.Contains(talkType))
                        {
                            newType.Add(talkType);
                        }
                    }
                    var ids = groups[1].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in ids)
                    {
                        int id;
                        // Here an id that fails to parse is still added as 0, because TryParse
                        // writes 0 to its out value on failure.
                        int.TryParse(item, out id);
                        filter.listTalkType.Add(id);
                    }
                }
            }
            else
            {
                newType.Add(1);
                newType.Add(2);
                newType.Add(3);
                newType.Add(4);
                newType.Add(5);
                newType.Add(6);
                newType.Add(7);
                newType.Add(8);
                newType.Add(9);
                newType.Add(10);
            }

            if (PublicClass.chatkinds.Length > 0)
            {
                // chatkinds has the form "id,name|id,name". Entries with fewer than two parts are
                // skipped. An id that fails to parse becomes key 0, and only the first name for
                // each key is kept.
                var strArrays4 = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (var str4 in strArrays4)
                {
                    var strArrays5 = str4.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArrays5.Length >= 2)
                    {
                        int num2;
                        int.TryParse(strArrays5[0], out num2);
                        var str5 = strArrays5[1].Trim();
                        if (!nums.ContainsKey(num2))
                        {
                            nums.Add(num2, str5);
                        }
                    }
                }
            }

            var str1 = string.Join(",", nums.Select(new Func<KeyValuePair<int, string>, string>(filter.ToJson)));
            // The JSON is built by concatenation, so str1 must already be valid JSON text. For
            // example, types {3,1} give "listTalkType":[1,3].
            var lRApptalkTypes = ("{\"timescope\":" + str1 + ",\"listTalkType\":[") + string.Join(",", from c in newType
                                                                                                       orderby c
                                                                                                       select c.ToString()) + "]}";
            var frame = this.Chromium.Browser.GetFrame("mainframe");
            // The page frame may not exist yet, in which case nothing is sent to the page.
            if (frame != null)
            {
                frame.ExecuteJavaScript("initTalkTypes(" + lRApptalkTypes + ");", null, 0);
            }
        }

        /// <summary>
        /// With no argument the stored selection becomes an empty string, which brings back the 1
        /// to 10 default the next time it is read.
        /// </summary>
        private void OnSaveTalkTypes(object sender, CfrV8HandlerExecuteEventArgs args)
        {
            string str = "";
            if (args.Arguments.Length != 0)
            {
                str = args.Arguments[0].ToString();
            }
            Properties.Settings.Default.TalkTypeSelection = str;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        private void HideLoading()
        {
            isLoading = false;
            this.ExecuteJavascript("hideLoading();");
        }

        private void ShowHiddenRate(int total, int hidden, string detail)
        {
            double num = 0;
            string str;
            string str2;
            // If the total is zero or negative the rate stays 0, so there is never a division by
            // zero. Hidden counts greater than the total are capped at 100.
            if (total > 0 && hidden > 0)
            {
                num = (double)hidden / total * 100;
            }
            if (num > 100)
            {
                num = 100;
            }
            if (num > 0)
            {
                // For example, total 3 and hidden 1 gives 33.33, which is shown as "33.3%".
                str = num.ToString("0.#");
            }
            else
            {
                str = "0";
            }
            str2 = string.Format("{0},{1},{2}", total.ToString(), hidden.ToString(), detail);
            // Both values pass through JsonConvert.ToString so that quotes in detail become valid
            // JavaScript string literals.
            this.ExecuteJavascript("setHiddenRate(" + JsonConvert.ToString(str + "%") + "," + JsonConvert.ToString(str2) + ");");
        }

#if LRA_REPEAT
        public static void SendToLRAppPara(string RecvWindowID, string action, string text)
        {
            try
            {
                // The receiving window id must fit in an Int32. Otherwise Convert throws, and the
                // error is shown in a message box.
                var intPtr = (IntPtr)Convert.ToInt32(RecvWindowID);
                var fromHandle = Process.GetCurrentProcess().MainWindowHandle;
                var jObjects1 = new JObject();
                jObjects1["action"] = action;
                jObjects1["text"] = text;
                var jObjects = new JObject();
                jObjects["messagecode"] = "1005";
                jObjects["value"] = jObjects1;
                jObjects["fromwindowhandle"] = fromHandle.ToString();
                // The trailing "\0" is counted in cbData. cbData is the UTF-8 byte length, not the
                // character count.
                var str = jObjects.ToString(Formatting.None) + "\0";
                var lRAppPara = new ImportFromDLL.COPYDATASTRUCT();
                lRAppPara.cbData = Encoding.UTF8.GetBytes(str).Length;
                lRAppPara.lpData = str;
                // SendMessage blocks until the receiving window has handled the message.
                ImportFromDLL.SendMessage(intPtr, WM_COPYDATA, fromHandle, ref lRAppPara);
            }
            catch (Exception exception)
            {
                ImportFromDLL.ExAsyMsgBoxShow("传参：" + exception.ToString());
            }
        }
#endif

        private void SendParameters()
        {
            // An id of 0 means there is no companion window to send to.
            if (PublicClass.LRAppID == 0)
            {
                return;
            }
            var jObjects = new JObject();
            jObjects["chatid"] = Guid.NewGuid().ToString();
            jObjects["websiteid"] = PublicClass.loginname;
            jObjects["procid"] = "1005";
            SendToLRAppPara(PublicClass.LRAppID.ToString(), "LR_parameters", jObjects.ToString(Formatting.None));
        }

        /// <summary>
        /// Unlike SendParameters, this does not check for a zero LRAppID.
        /// </summary>
        private void SendHasTime()
        {
            var jObjects = new JObject();
            jObjects["chatid"] = Guid.NewGuid().ToString();
            jObjects["websiteid"] = PublicClass.loginname;
            jObjects["procid"] = "1005";
            SendToLRAppPara(PublicClass.LRAppID.ToString(), "LR_hastime", jObjects.ToString(Formatting.None));
        }

        private void SearchByDate(DateTime startDate, DateTime endDate)
        {
            try
            {
                // The loading indicator is cleared here because no search result will ever come
                // back.
                if (PublicClass.LRAppID == 0)
                {
                    this.HideLoading();
                    return;
                }
                var jObjects = new JObject();
                // Times are sent as DateTime.Ticks, meaning 100-ns units since 0001-01-01, with no
                // time-zone conversion.
                jObjects["startTime"] = startDate.Ticks.ToString();
                jObjects["endTime"] = endDate.Ticks.ToString();
                jObjects["chatid"] = PublicClass.websiteid;
                jObjects["websiteid"] = PublicClass.loginname;
                SendToLRAppPara(PublicClass.LRAppID.ToString(), "LR_searchdate", jObjects.ToString(Formatting.None));
                this.ExecuteJavascript("showLoading();");
            }
            catch (Exception exception)
            {
                Program.ExAsyMsgBoxShow(exception);
            }
        }

        private void OnLoadReport(object sender, CfrV8HandlerExecuteEventArgs args)
        {
            // The report is loaded on a thread-pool thread so that the browser callback returns at
            // once. Exceptions from LoadReport are not observed, because EndInvoke is never
            // called.
            new Action(this.LoadReport).BeginInvoke(null, null);
        }

#if LRA_REPEAT
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}

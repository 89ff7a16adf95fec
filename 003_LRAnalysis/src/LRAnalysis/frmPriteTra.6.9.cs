/*
 * Connects the embedded report page with saved settings and with an external analysis window.
 * GetLRAnalysis stores the condition string sent from the page, and NewFunction later parses that
 * condition together with the chat kind list and runs a query-like command in the "frameReport"
 * frame. DataTransferBeginAndEnd sends a date range by WM_COPYDATA to a window found by title, or
 * stops the analysis when none is found; UpdateStatus and StopAnalysis set the progress text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LRAnalysis.Code;
using COPYDATASTRUCT = LRAnalysis.ImportFromDLL.COPYDATASTRUCT;
using System.Web;
using Net.HtmlUI;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void NewFunction(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            //获取保存的参数

            byte[] talkType = new byte[1];
            // Two one-character separators are built: code 8 separates list items, and code 27
            // separates the two sections of the saved condition.
            talkType[0] = 8;
            string strListSeparator = System.Text.Encoding.UTF8.GetString(talkType);
            talkType[0] = 27;
            string strListTalkType = System.Text.Encoding.UTF8.GetString(talkType);
            var sliyingyun = new List<Int32>();
            var chatKindList = new Dictionary<Int32, string>();
            var listTalkType = new List<Int32>();
            var condition = Properties.Settings.Default.ReportCondition;
            if (!string.IsNullOrEmpty(condition))
            {
                string[] conditionList = condition.Split(strListTalkType.ToCharArray());
                // The first section holds column numbers and the second holds talk type ids; a
                // condition that does not split into exactly two sections leaves both lists empty.
                if (conditionList.Length == 2)
                {
                    string[] ListColumnList = conditionList[0].Split(strListSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0; i < ListColumnList.Length; i++)
                    {
                        Int32 valIn = 0;
                        if (!Int32.TryParse(ListColumnList[i], out valIn))
                        {
                            continue;
                        }
                        // A column number is kept only when it parses, lies in 1..16 and is not
                        // already listed, so items 3, 1, 3, 20 give [3, 1].
                        if (valIn > 0 && valIn < 17 && !sliyingyun.Contains(valIn))
                        {
                            sliyingyun.Add(valIn);
                        }
                    }
                    string[] ListTalkList = conditionList[1].Split(strListSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0; i < ListTalkList.Length; i++)
                    {
                        var val = ListTalkList[i];
                        Int32 valIn = 0;
                        Int32.TryParse(val, out valIn);
                        listTalkType.Add(valIn);
                    }
                }
            }
            else
            {
                // When no condition is saved, columns 1 through 10 are used.
                for (var i = 1; i <= 10; i++)
                {
                    sliyingyun.Add(i);
                }
            }
            if (PublicClass.chatkinds.Length > 0)
            {
                // Chat kinds arrive as "|"-separated "id,name" entries; entries with fewer than
                // two parts are skipped, an id that fails to parse becomes 0, and the first name
                // seen for an id is kept.
                string[] chatKinds = PublicClass.chatkinds.Split('|');
                for (var i = 0; i < chatKinds.Length; i++)
                {
                    string[] chatKind = chatKinds[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (chatKind.Length >= 2)
                    {
                        Int32 kindId = 0;
                        Int32.TryParse(chatKind[0], out kindId);
                        var kindName = chatKind[1].Trim();
                        if (!chatKindList.ContainsKey(kindId))
                        {
                            chatKindList.Add(kindId, kindName);
                        }
                    }
                }
            }
            var chatKindConditions = string.Join("&", chatKindList.Select(p => GetChatKindItem(p, listTalkType)));
            // Columns are sorted, so [3, 1] becomes "CountColumnTypeList=1,3"; with no chat kinds
            // the command starts "NewFunction?&CountColumnTypeList=".
            var execJs = $"NewFunction?{chatKindConditions}&CountColumnTypeList={String.Join(",", sliyingyun.OrderBy(p => p).Select(p => p.ToString()))}";
            //判断页面已经加载完毕，支持调用页面上定义好的方法
            if (Browser.GetBrowser().GetFrame("frameReport") == null)
            {
                return;
            }
            Browser.GetBrowser().GetFrame("frameReport").ExecuteJavaScript(execJs);
        }

        #region 获取客户端的动作
        private void GetLRAnalysis(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            var arg = string.Empty;
            var arguments = (object[])e.Arguments;
            if (arguments.Length != 0)
            {
                arg = arguments[0].ToString();
            }

            // The first argument becomes the condition that NewFunction parses; with no arguments
            // an empty string is saved, which makes NewFunction fall back to columns 1..10.
            Properties.Settings.Default.ReportCondition = arg;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }
        #endregion
        #region UpdateProgressBar
        void DataTransferBeginAndEnd(DateTime beginTime, DateTime endTime)
        {
            int h2 = 0;
            // An empty application name leaves the handle at 0, which stops the analysis just as a
            // missing window does.
            if (PublicClass.LRApplicationName.Length > 0)
            {
                h2 = FindWindow(null, PublicClass.LRApplicationName);
            }
            if (h2 == 0)
            {
                StopAnalysis();
            }
            else
            {
                var conditionStr = "BeginDate=" + beginTime.Ticks + "&EndDate=" + endTime.Ticks;
                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                var buffer = System.Text.Encoding.Default.GetBytes(conditionStr);
                var len = buffer.Length;

                cds.dwData = (IntPtr)100;
                cds.lpData = conditionStr;
                // cbData is the byte count under the default encoding plus one for a terminating
                // byte; dwData is fixed at 100.
                cds.cbData = len + 1;

                SendMessage(h2, WM_COPYDATA, 0, ref cds);
            }
            // The progress text is set whether or not the message was sent.
            UpdateProgress("分析数据集");
        }
        void UpdateStatus(int value, string ts)
        {
            if (value < 0)
            {
                // The percentage is clamped to 0..100, so 150 with text "x" shows "100% x 请稍后".
                value = 0;
            }
            if (value > 100)
            {
                value = 100;
            }
            UpdateProgress("" + value + "% " + ts + " 请稍后");
        }
        private void StopAnalysis()
        {
            isRunning = false;
            UpdateProgress("终止分析数据，请稍后");
        }
        #endregion
    }
}

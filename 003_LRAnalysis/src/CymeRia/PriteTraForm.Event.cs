/*
 * Handles calls made from JavaScript in the embedded Chromium page, and handles Windows messages
 * that other processes send to this form. The export and attention handlers build a JSON string by
 * hand and pass it to the page's global "callback" function through SetJSCallback. The init,
 * refresh and mark handlers pass their work to RunAsync instead. WndProc reads WM_COPYDATA
 * messages and chooses an action from the text in the payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using CymeRia.Code.ReportModel;
using CymeRia.Code.ReportData;
using System.Reflection;
using KeyWordsSearch;
using CymeRia.Code;
using System.Runtime.InteropServices;

namespace CymeRia
{
    public partial class frmPriteTra
    {


        /// <summary>
        /// 导出js回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ExportCallback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Any file can be picked, and if the user cancels the method returns without calling
            // back into the page.
            OpenFileDialog ob = new OpenFileDialog();
            ob.Filter = "所有文件|*.*";
            if (ob.ShowDialog() != DialogResult.OK) return;
            var FileName = ob.FileName.ToUTF8();
            var SafeFileName = ob.SafeFileName.ToUTF8();


            // 回掉载报告数据
            var callback = Chromium.GlobalObject["callback"];
            // The reply is sent only when the page defines a global callback, so a page without
            // one gets no answer.
            if (callback != null)
            {
                SetJSCallback(callback, "{\"FileName\":\"" + FileName + "\",\"Name\":\"" + SafeFileName + "\"}");
            }
            ob.Dispose();
        }


        /// <summary>
        /// 标记重点模块回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GetAttentionCallback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Every TempType enum value becomes one entry, titled by the Name of its
            // TempTypeAttribute, and each entry is followed by a comma.
            foreach (SeniorKeywordData.TempType item in Enum.GetValues(typeof(SeniorKeywordData.TempType)))
            {
                string name = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>(item).Name;
                sb.Append($"{{\r\n\t\"value\":\"{(int)item}\",\r\n\t\"title\":\"{name.ToUTF8()}\"\r\n}},");
            }

            string data;
            if (sb.Length > 0)
            {
                // The last character is dropped to remove the trailing comma, so two enum values
                // give [{...},{...}].
                data = $"[{sb.ToString().Remove(sb.Length - 1, 1)}]";
            }

            else
            {
                data = "[]";
            }

            var callback = Chromium.GlobalObject["callback"];
            if (callback != null)
            {
                // The page receives an object of the form {"Data":[...]}.
                SetJSCallback(callback, "{\"Data\":" + data + "}");
            }
        }

        void InitReportCallback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Both the init and refresh handlers ignore their JavaScript arguments and only
            // forward a method to RunAsync.
            RunAsync(new Action(InitReport), null, null);
        }

        void RefreshReportCallback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            RunAsync(new Action(RefreshReport), null, null);
        }

        /// <summary>
        /// 标记重点聊天
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        void MarkCallback(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two JavaScript arguments are required, and any other count shows a message
            // and stops.
            if (((Array)e.Arguments).Length != 2)
            {
                ShowMessage("参数错误");
                return;
            }

            var ss = ((object[])e.Arguments)[0].ToString();
            var strPara = ((object[])e.Arguments)[1].ToString();

            // Each argument is a comma-separated list of "key|value" pairs whose parts are
            // URL-decoded.
            var aa = ss.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var bb = strPara.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Func<string[], Dictionary<string, string>> parse = (s) =>
            {
                var re = new Dictionary<string, string>();
                for (int i = 0; i < s.Length; i++)
                {
                    var sPara = s[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // Because empty parts are removed, "a||b" still counts as a pair, while
                    // "a|b|c" or "a|" is skipped.
                    if (sPara.Length != 2) continue;
                    var Key = System.Web.HttpUtility.UrlDecode(sPara[0]);
                    var Value = System.Web.HttpUtility.UrlDecode(sPara[1]);
                    // Empty keys are dropped, and when a key repeats the first value is kept.
                    if (Key.Length > 0 && !re.ContainsKey(Key))
                        re.Add(Key, Value);
                }
                return re;
            };

            //标记数据类型
            var dic1 = parse(aa);

            //标记schema
            var dic2 = parse(bb);

            //创建参数字典
            var dicPara = new Dictionary<int, Dictionary<string, string>>();
            // MarkChat receives the first argument's pairs under key 1 and the second argument's
            // pairs under key 2.
            dicPara.Add(1, dic1);
            dicPara.Add(2, dic2);

            RunAsync(new Action(() => MarkChat(dicPara)), null, null);
        }

        /// <summary>
        /// 0x004A is the Win32 WM_COPYDATA message ID.
        /// </summary>
        uint WM_COPYDATA = 0x004A;

        /// <summary>
        /// The sequential layout matches the Win32 COPYDATASTRUCT so that GetLParam can marshal the
        /// sender's lParam, and lpData is read as an ANSI null-terminated string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct COPYDATASTRUCT
        {
            public IntPtr dwData; //这里用于存放传过去的消息类型
            public int cbData; //你要传过去的消息的长度
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData; //要传过去用用的消息文本
        }
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Only WM_COPYDATA payloads are inspected, and every other message goes straight
                // to the base handler.
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                    Type mytype = mystr.GetType();
                    mystr = (COPYDATASTRUCT)m.GetLParam(mytype);
                    //取得传送进来的值,复制指定的文本
                    if (mystr.lpData.Equals("displaymainform"))
                    {
                        this.WindowState = FormWindowState.Maximized;
                        this.Activate();
                        this.Show();
                    }
                    else if (mystr.lpData.Contains("HashCode"))
                    {
                        // Any text containing "HashCode" takes this branch, and it needs exactly
                        // four '|' parts, so "HashCode|12|3|abc" gives url 12, web 3 and hashCode
                        // "abc".
                        string[] str = mystr.lpData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        //将需要的消息转换为数组
                        if (str.Length == 4)
                        {
                            int url = 0;
                            int web = 0;
                            // TryParse leaves 0 in place when a part is not numeric.
                            int.TryParse(str[1], out url);//可以拿到LinkPath
                            int.TryParse(str[2], out web);//或者sid
                            string hashCode = str[3]; //申请报告时会检验hashCode是否可以申请报告

                            SendChatTypeHashCode(url, web, hashCode);
                        }
                    }
                    else if (mystr.lpData.Equals("SendChatType"))
                    {
                        SendChatType();
                    }
                    else if (mystr.lpData.Equals("InputHashCode"))
                    {
                        this.BringToFront();
                    }
                }
                //回掉基类的  
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // When an exception occurs, its full text is shown and base.WndProc is not called
                // for that message.
                PublicClass.MessageEx("解析到未知数据包，内容为：" + ex.ToString());
            }
        }

    }
}

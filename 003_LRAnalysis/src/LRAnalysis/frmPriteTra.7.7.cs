/*
 * Two pairs of handlers, called from JavaScript in the embedded browser, load and save a talk-type
 * filter and a set of report settings. Each Save handler takes the first script argument, or an
 * empty string when none is passed. It sets PublicClass.websiteid to 0 and stores the value with
 * formDAL under "talkType" or "reportType". Each Load handler reads that stored value back and
 * parses it into selected ids. It joins the selection with the kinds listed in
 * PublicClass.chatkinds into a script string and runs it in a named browser frame.
 */
using C1.C1Zip;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using LRAnalysis.Code;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTalkTypes(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            TalkTypeSelection selection = new TalkTypeSelection();
            // Maps each talk-kind id to its display name, built from PublicClass.chatkinds below.
            Dictionary<int, string> kinds = new Dictionary<int, string>();
            selection.listTalkType = new List<int>();
            string talkType = formDAL.GetFormValue(this, "talkType");
            if (!string.IsNullOrWhiteSpace(talkType))
            {
                string[] typeList = talkType.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in typeList)
                {
                    // An entry that is not a number is added as 0. For example, "3|x|5" yields 3,
                    // 0, 5.
                    int num = 0;
                    int.TryParse(item, out num);
                    selection.listTalkType.Add(num);
                }
            }
            if (PublicClass.chatkinds.Length > 0)
            {
                // Entries are split on '|' and each must be "id,name". Empty or name-less entries
                // fail the Length >= 2 test and are skipped.
                string[] items = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (string arr in items)
                {
                    string[] temp = arr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length >= 2)
                    {
                        int num = 0;
                        int.TryParse(temp[0], out num);
                        string name = temp[1].Trim();
                        // When an id repeats, the first name wins. A non-numeric id counts as 0.
                        if (!kinds.ContainsKey(num))
                        {
                            kinds.Add(num, name);
                        }
                    }
                }
            }
            // Each kind becomes text through selection.ToOption, which holds the parsed ids. The
            // pieces are then joined with a separator.
            string typeStr = string.Join(GetText(3248), kinds.Select(selection.ToOption));
            string listStr = GetText(5234) + typeStr + GetText(2422);
            // If the frame is not found, nothing is sent to the page and no error is raised.
            CfrFrame frame = Chromium.Browser.GetFrame(GetText(534));
            if (frame != null)
            {
                frame.ExecuteJavaScript(GetText(5662) + listStr + GetText(3254), null, 0);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveTalkType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string talkType = "";
            if (e.Arguments.Length > 0)
            {
                talkType = e.Arguments[0].ToString();
            }
            // The site id is reset to 0 on every save.
            PublicClass.websiteid = 0;
            formDAL.SaveFormValue(this, "talkType", talkType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadReportSettings(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ReportSelection selection = new ReportSelection();
            // Two one-character separators are built from ASCII codes 8 and 27. They separate list
            // items and the two halves of the stored value.
            byte[] buffer = new byte[1];
            buffer[0] = 8;
            string itemSeparator = Encoding.ASCII.GetString(buffer);
            buffer[0] = 27;
            string partSeparator = Encoding.ASCII.GetString(buffer);
            List<int> selectedColumns = new List<int>();
            Dictionary<int, string> kinds = new Dictionary<int, string>();
            selection.listTalkType = new List<int>();
            string reportType = formDAL.GetFormValue(this, "reportType");
            if (!string.IsNullOrWhiteSpace(reportType))
            {
                // The stored value must split into exactly two parts: column numbers first, then
                // talk-type ids. Any other count leaves both lists empty, so no column is selected
                // and the all-columns default is not applied.
                string[] parts = reportType.Split(partSeparator.ToCharArray());
                if (parts.Length == 2)
                {
                    string[] columnList = parts[0].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in columnList)
                    {
                        int num = 0;
                        // Only columns 1 to 10 are kept, and each only once. For example, items
                        // "3", "3", "12", "x" yield just 3.
                        if (int.TryParse(item, out num) && num > 0 && num < 11 && !selectedColumns.Contains(num))
                        {
                            selectedColumns.Add(num);
                        }
                    }
                    string[] typeList = parts[1].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in typeList)
                    {
                        int num = 0;
                        int.TryParse(item, out num);
                        selection.listTalkType.Add(num);
                    }
                }
            }
            else
            {
                // When nothing is stored, all ten columns are selected.
                for (int i = 1; i <= 10; i++)
                {
                    selectedColumns.Add(i);
                }
            }
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] items = PublicClass.chatkinds.Split(new char[] { '|' });
                foreach (string arr in items)
                {
                    string[] temp = arr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length >= 2)
                    {
                        int num = 0;
                        int.TryParse(temp[0], out num);
                        string name = temp[1].Trim();
                        if (!kinds.ContainsKey(num))
                        {
                            kinds.Add(num, name);
                        }
                    }
                }
            }
            string typeStr = string.Join(GetText(3248), kinds.Select(selection.ToOption));
            // The script text combines the talk-type options with the column list. The columns are
            // sorted ascending and formatted through FormatColumn.
            string listStr = string.Concat(new string[]
            {
                GetText(5234),
                typeStr,
                GetText(5692),
                string.Join(GetText(3248), selectedColumns.OrderBy(n => n).Select(FormatColumn)),
                GetText(2422)
            });
            CfrFrame frame = Chromium.Browser.GetFrame(GetText(534));
            if (frame != null)
            {
                frame.ExecuteJavaScript(GetText(5720) + listStr + GetText(3254), null, 0);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveReportSettings(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string reportType = "";
            if (e.Arguments.Length > 0)
            {
                // The argument is stored as given, with no check that it matches the two-part
                // format that LoadReportSettings expects.
                reportType = e.Arguments[0].ToString();
            }
            PublicClass.websiteid = 0;
            formDAL.SaveFormValue(this, "reportType", reportType);
        }
    }
}

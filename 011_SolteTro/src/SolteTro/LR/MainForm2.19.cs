/*
 * Keeps the main form in step with the current page's send state, reading shared settings from
 * PublicData.Current throughout. NotifySendHelper posts a "live_reception" message to a helper
 * window tied to the same page. The three ApplyStatus methods each set the status label, tray icon
 * and tray tip, then switch the same twelve controls on or off to a fixed pattern for their state.
 * GetStatusText maps a status code to its display text. RefreshPageCount writes the page's unsent
 * count into the navigation grid and recolours the page's rows.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using SolteTro.Properties;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void NotifySendHelper()
        {
            try
            {
                // The helper is looked for only in the application's startup folder and is never
                // launched here. If the executable is absent, the method returns without sending
                // anything.
                string helperPath = Path.Combine(Application.StartupPath, "QUALERENSendNumberHelper.exe");
                bool flag = !File.Exists(helperPath);
                if (flag)
                {
                    return;
                }
                PublicData data = PublicData.Current;
                // The helper's window title has the form
                // "QUALERENSendNumberHelper.<ronggeshi>.<page_name>", so only the helper for this
                // same page is notified. FindWindow returns 0 when no window has that exact title.
                int ptr = FindWindow(null, string.Concat(new string[] { "QUALERENSendNumberHelper", ".", data.ronggeshi, ".", data.page_name }));
                if (ptr != 0)
                {
                    COPYDATASTRUCT copydatastruct = new COPYDATASTRUCT();
                    byte[] bytes = Encoding.Default.GetBytes("live_reception");
                    int length = bytes.Length;
                    copydatastruct.dwData = new IntPtr(100);
                    copydatastruct.lpData = "live_reception";
                    // The byte count is one more than the Encoding.Default length of the same
                    // text, leaving room for a terminating zero byte.
                    copydatastruct.cbData = length + 1;
                    // Any exception from the path check, the window lookup or the send is caught
                    // below and only logged, so a failed notification never reaches the caller.
                    SendMessage(ptr, WM_COPYDATA, 0, ref copydatastruct);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error: " + ex.ToString());
            }
        }

        private void ApplyStatus1()
        {
            PublicData data = PublicData.Current;
            this.a0S63rUwijJ.Text = Resources.StatusText1;
            this.notifyIcon1.Icon = Resources.StatusIcon1;
            string str = string.Format(Resources.TrayTipFormat, new object[] { Resources.TrayTitle, data.ronggeshi, data.page_name, Resources.StatusText1 });
            // A tip of 63 or more, as counted by MyStrLen, falls back to a shorter form that drops
            // page_name. The other two ApplyStatus methods use the same rule.
            bool flag = NBTJlib.MyStrLen(str) >= 0x3f;
            if (flag)
            {
                str = string.Concat(new string[] { Resources.TrayTitle, " (", data.ronggeshi, ")\r\n\r\n", Resources.StatusText1 });
            }
            this.notifyIcon1.Text = str;
            // Status 1 disables the first three controls and enables the other nine.
            this.AyG6f7fbBKi.Enabled = false;
            this.xFt6fKATRML.Enabled = false;
            this.TBg6fQbgop1.Enabled = false;
            this.OrH6fgRPfvU.Enabled = true;
            this.lbL6fde7xZN.Enabled = true;
            this.RQp6ftQJjHO.Enabled = true;
            this.t3e6fUl68ef.Enabled = true;
            this.l1I6fNdTWOp.Enabled = true;
            this.RlW6fVaVLa8.Enabled = true;
            this.Lkf6fyavaW9.Enabled = true;
            this.QgJ6fxKjjRa.Enabled = true;
            this.mVt6fu1m35l.Enabled = true;
        }

        private void ApplyStatus3()
        {
            // The permission bits come from quanxianint, and an administrator passes every check
            // regardless of them.
            this.Ak16rTIwCLU = false;
            PublicData data = PublicData.Current;
            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)data.quanxianint;
            this.a0S63rUwijJ.Text = Resources.StatusText3;
            this.notifyIcon1.Icon = Resources.StatusIcon3;
            string str = string.Format(Resources.TrayTipFormat, new object[] { Resources.TrayTitle, data.ronggeshi, data.page_name, Resources.StatusText3 });
            bool flag = NBTJlib.MyStrLen(str) >= 0x3f;
            if (flag)
            {
                str = string.Concat(new string[] { Resources.TrayTitle, " (", data.ronggeshi, ")\r\n\r\n", Resources.StatusText3 });
            }
            this.notifyIcon1.Text = str;
            // Status 3 disables only OrH6fgRPfvU, lbL6fde7xZN and RQp6ftQJjHO, which are exactly
            // the three that status 2 leaves enabled among its middle group.
            this.AyG6f7fbBKi.Enabled = true;
            this.xFt6fKATRML.Enabled = true;
            this.TBg6fQbgop1.Enabled = true;
            this.OrH6fgRPfvU.Enabled = false;
            this.lbL6fde7xZN.Enabled = false;
            this.RQp6ftQJjHO.Enabled = false;
            this.t3e6fUl68ef.Enabled = true;
            this.l1I6fNdTWOp.Enabled = true;
            this.RlW6fVaVLa8.Enabled = true;
            this.Lkf6fyavaW9.Enabled = true;
            this.QgJ6fxKjjRa.Enabled = true;
            this.mVt6fu1m35l.Enabled = true;
            this.qQV6vJdIGJa.Enabled = data.IsAdministrator || (kind & SetOperatorFrm.operatorkind.k40) != 0;
            this.IDH6R2Fya1I();
            // Unless Feature18 is licensed and edition is exactly "1", the method stops here and
            // Buu6vXYKFo7 keeps whatever Enabled value it already had.
            bool flag2 = !LicenseInfo.HasFeature(LicenseInfo.Feature.Feature18) || data.edition != "1";
            if (flag2)
            {
                return;
            }
            this.Buu6vXYKFo7.Enabled = data.IsAdministrator || (kind & SetOperatorFrm.operatorkind.k42) != 0;
        }

        private void ApplyStatus2()
        {
            PublicData data = PublicData.Current;
            this.a0S63rUwijJ.Text = Resources.StatusText2;
            this.notifyIcon1.Icon = Resources.StatusIcon2;
            string str = string.Format(Resources.TrayTipFormat, new object[] { Resources.TrayTitle, data.ronggeshi, data.page_name, Resources.StatusText2 });
            bool flag = NBTJlib.MyStrLen(str) >= 0x3f;
            if (flag)
            {
                str = string.Concat(new string[] { Resources.TrayTitle, " (", data.ronggeshi, ")\r\n\r\n", Resources.StatusText2 });
            }
            this.notifyIcon1.Text = str;
            this.AyG6f7fbBKi.Enabled = true;
            this.xFt6fKATRML.Enabled = true;
            this.TBg6fQbgop1.Enabled = true;
            this.OrH6fgRPfvU.Enabled = true;
            this.lbL6fde7xZN.Enabled = true;
            this.RQp6ftQJjHO.Enabled = true;
            // Status 2 disables t3e6fUl68ef, l1I6fNdTWOp and RlW6fVaVLa8 and enables the other
            // nine.
            this.t3e6fUl68ef.Enabled = false;
            this.l1I6fNdTWOp.Enabled = false;
            this.RlW6fVaVLa8.Enabled = false;
            this.Lkf6fyavaW9.Enabled = true;
            this.QgJ6fxKjjRa.Enabled = true;
            this.mVt6fu1m35l.Enabled = true;
        }

        private static string GetStatusText(int status)
        {
            string str2;
            // Codes 0 to 4 each have their own text, and any other value, negative ones included,
            // falls back to StatusText0.
            switch (status)
            {
                case 0x0:
                    str2 = Resources.StatusText0;
                    break;
                case 0x1:
                    str2 = Resources.StatusText1;
                    break;
                case 0x2:
                    str2 = Resources.StatusText2;
                    break;
                case 0x3:
                    str2 = Resources.StatusText3;
                    break;
                case 0x4:
                    str2 = Resources.StatusText4;
                    break;
                default:
                    str2 = Resources.StatusText0;
                    break;
            }
            return str2;
        }

        private void RefreshPageCount()
        {
            try
            {
                PublicData data = PublicData.Current;
                string str = data.page_name;
                // The count is read before the grid null check, so it is fetched even when there
                // is nowhere to show it.
                int count = data.GetUnsentCount(str);
                bool flag = this.zi06iilCEiN == null;
                if (flag)
                {
                    return;
                }
                // Column 0 is searched from row 0 for a case-insensitive full match on the page
                // name, with wrap-around. A result of -1 means the page has no row.
                int row = this.zi06iilCEiN.FindRow(str, 0, 0, false, true, true);
                bool flag2 = row <= -1;
                if (flag2)
                {
                    return;
                }
                string text = str + "(" + count.ToString() + ")";
                bool flag3 = this.zi06iilCEiN[row, 1].ToString() != text;
                if (flag3)
                {
                    // Column 1 is written only when its text changes. For example, page "A" with 3
                    // unsent gives "A(3)".
                    this.zi06iilCEiN.SetData(row, 1, text);
                }
                // A page row with a non-zero count gets the SelectedColumnHeader style, and one
                // with zero gets Subtotal0.
                this.zi06iilCEiN.Rows[row].Style = this.zi06iilCEiN.Styles[(count > 0) ? CellStyleEnum.SelectedColumnHeader : CellStyleEnum.Subtotal0];
                Node node = this.zi06iilCEiN.Rows[row].Node.GetNode(NodeTypeEnum.FirstChild);
                while (node != null)
                {
                    // The branch runs only when the count is positive, the child's data equals
                    // StatusText4, and that child has children of its own.
                    bool flag4 = count <= 0 || !(node.Data.ToString() == Resources.StatusText4) || node.Children <= 0;
                    if (!flag4)
                    {
                        // This overwrites the page row's column 1 without the change check. For
                        // example, count 3 with 2 grandchildren gives "A(3)2" followed by
                        // CountSuffix.
                        this.zi06iilCEiN.SetData(row, 1, text + node.Children + Resources.CountSuffix);
                    }
                    // Every direct child row is restyled, whatever its text, using
                    // SelectedRowHeader when the count is positive and Subtotal1 otherwise.
                    this.zi06iilCEiN.Rows[node.Row.Index].Style = this.zi06iilCEiN.Styles[(count > 0) ? CellStyleEnum.SelectedRowHeader : CellStyleEnum.Subtotal1];
                    node = node.GetNode(NodeTypeEnum.NextSibling);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error: " + ex.ToString());
            }
        }
    }
}

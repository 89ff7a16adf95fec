/*
 * Handles the main window's telephone pop-up, tray-style closing, MDI child tidying,
 * window-message dispatch and value formatting. For an incoming call, ShowTelephoneForm looks up
 * the patient row, requires a logged-in operator, then reuses an open frmTelphone or creates one,
 * fills it from the row, and calls ShowCallInfo. WndProc sets the shared systemShutdown flag, and
 * MainForm2_FormClosing reads it to decide whether closing really closes or only hides the window.
 * Both entry points log exceptions through ExceptionLog instead of letting them escape.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void ShowTelephoneForm(string callNumber, string patientKey)
        {
            try
            {
                // Rows.Find looks up by the Patient table's primary key; an unknown key ends the
                // method with no pop-up and no log entry.
                DataRow row = PublicData.Instance.ods.Patient.Rows.Find(patientKey);
                if (row == null)
                    return;

                // With no operator id, a login is requested and the balloon is shown instead of
                // the call form. The timeout is NotifySeconds times 2000 ms, so "3" gives 6000 ms.
                if (string.IsNullOrEmpty(PublicData.Instance.css_opid))
                {
                    PublicData.Instance.RequestLogin();
                    notifyIcon1.ShowBalloonTip(int.Parse(Config.NotifySeconds) * 2000, Config.NotifyTitle, Config.NotifyMessage, ToolTipIcon.Info);
                    return;
                }

                Dialog.frmTelphone telForm = null;
                // Scans every open form rather than stopping at the first match, so if several
                // forms match, the last one becomes telForm.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == "")
                    {
                        Application.OpenForms[i].Show();
                        Application.OpenForms[i].BringToFront();
                        Application.OpenForms[i].Activate();
                        telForm = Application.OpenForms[i] as Dialog.frmTelphone;
                        telForm.WindowState = FormWindowState.Normal;
                    }
                }

                if (telForm == null)
                    telForm = new Dialog.frmTelphone();

                telForm.CallNumber = callNumber;
                telForm.PatientKey = patientKey;
                // Fields are set before ShowCallInfo runs, so that call sees the current patient.
                telForm.PatientName = row[""].ToString();
                telForm.PatientNo = row[""].ToString();
                telForm.Owner = this;

                string phones = row[""].ToString();
                // Clears both numbers first, so a reused form never keeps a previous patient's
                // phones when this row yields none.
                telForm.MobilePhone = telForm.HomePhone = string.Empty;

                if (!string.IsNullOrEmpty(phones))
                {
                    string[] parts = phones.Split(new string[] { "" }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 0)
                    {
                        // Only the first split part is searched. Group 1 of the first non-empty
                        // match goes to first, and each later match overwrites second. For matches
                        // A, B, C this gives first=A and second=C.
                        Match match = Regex.Match(parts[0], "", RegexOptions.IgnoreCase);
                        string first = string.Empty;
                        string second = string.Empty;
                        while (match.Success)
                        {
                            if (!string.IsNullOrEmpty(first))
                                second = match.Groups[1].Value;
                            else
                                first = match.Groups[1].Value;
                            match = match.NextMatch();
                        }

                        if (!string.IsNullOrEmpty(first) || !string.IsNullOrEmpty(second))
                        {
                            // With a single number it becomes MobilePhone. With two, the later one
                            // is the mobile and the earlier one is the home phone.
                            if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                            {
                                telForm.MobilePhone = first;
                            }
                            else
                            {
                                telForm.MobilePhone = second;
                                telForm.HomePhone = first;
                            }
                        }
                    }
                }

                telForm.ShowCallInfo(callNumber);
            }
            catch (Exception ex)
            {
                // Any failure, including a Find on a table without a primary key, is logged and
                // swallowed, so no form is shown.
                ExceptionLog.Instance.WriteLog("" + ex.ToString());
            }
        }

        private void MainForm2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close goes ahead during a system shutdown or before a full login. Otherwise it
            // is cancelled and the window is minimized and hidden, so the application keeps
            // running.
            if (systemShutdown)
                return;

            if (!IsFullLogin)
                return;

            this.WindowState = FormWindowState.Minimized;
            this.Visible = false;
            e.Cancel = true;
        }

        private void sendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            comboBox1.Focus();
            EaI6igb6gqK.Hide();

            if (!this.IsMdiContainer)
                return;

            // Each MDI child is closed or minimized according to its Name. Children matching
            // neither comparison are left as they are.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "" || this.MdiChildren[i].Name == "")
                    this.MdiChildren[i].Close();
                else if (this.MdiChildren[i].Name != "")
                    this.MdiChildren[i].WindowState = FormWindowState.Minimized;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Message 0x0011 only records systemShutdown and then still reaches base.WndProc.
            if (m.Msg == 0x0011)
            {
                systemShutdown = true;
            }
            else if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT arg = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                if (arg.lpData == "sysShutdown")
                {
                    SwitchVisible(true);
                }
                else if (arg.lpData.Contains("LRArguments"))
                {
                    // Expects exactly three comma-separated parts, the last two being DateTime
                    // tick counts. A failed TryParse sets dt to 0, which gives DateTime.MinValue,
                    // so analyze_LRArgument runs only when both parse to non-zero ticks.
                    string[] args = arg.lpData.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length == 3)
                    {
                        long dt = 0;

                        long.TryParse(args[1], out dt);
                        DateTime ConnectingTime = new System.DateTime(dt);

                        long.TryParse(args[2], out dt);
                        DateTime RegistCheckTime = new System.DateTime(dt);

                        if (ConnectingTime != System.DateTime.MinValue && RegistCheckTime != System.DateTime.MinValue)
                        {
                            analyze_LRArgument("LRArguments", ConnectingTime, RegistCheckTime);
                        }
                    }
                }
            }
            else if (m.Msg == 0x0312)
            {
                if (string.Equals(m.WParam.ToString(), ""))
                    U2v6wygfkyw();
            }
            else if (m.Msg == 0x0115)
            {
                // Returning here skips base.WndProc, so message 0x0115 is swallowed without
                // default handling.
                return;
            }

            try
            {
                // Exceptions from default processing are logged and not rethrown, so one failing
                // message cannot end the message loop.
                base.WndProc(ref m);
            }
            catch (Exception e)
            {
                ExceptionLog.Instance.WriteLog(e.ToString());
            }
        }

        private static string FormatValue(object value, int type)
        {
            string text = "";
            // Cases 1, 5, 6, 7 and 8 append a suffix to value; the other listed cases ignore
            // value. Unlisted codes such as 4 or 9 return text as it was first set.
            switch (type)
            {
                case 0:
                    text = "";
                    break;
                case 1:
                    text = string.Concat(value, "");
                    break;
                case 2:
                case 3:
                    text = "";
                    break;
                case 5:
                    text = string.Concat(value, "");
                    break;
                case 6:
                    text = string.Concat(value, "");
                    break;
                case 7:
                    text = string.Concat(value, "");
                    break;
                case 8:
                    text = string.Concat(value, "");
                    break;
                case 10:
                    text = "";
                    break;
                case 11:
                    text = "";
                    break;
            }
            return text;
        }
    }
}

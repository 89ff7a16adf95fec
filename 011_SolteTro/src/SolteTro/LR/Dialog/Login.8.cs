/*
 * Handles the login dialog's button, menu and background-worker events. The exam button opens a
 * menu of three modes; picking one sets the shared static strState and the image on z3xqEYANF7m,
 * then fires RJxqEcWjwpE's click. bgWorker_RunWorkerCompleted restores the controls after
 * background work and reports an error or a null result. In one case it also clears the entered
 * and saved credentials.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Diagnostics;
using SolteTro.LR.DBCon;
using regx;
using HtmlParser;
using System.ComponentModel;
using System.Drawing;


namespace SolteTro.LR.Dialog
{
    public partial class Login :Form
    {
        #region --------------------- Login Form

        /// <summary>
        /// strState begins as "Initial", the same value the "Online Exam" item sets, before any
        /// form instance exists.
        /// </summary>
        static Login()
        {
            strState = "Initial";
        }
        #endregion

        #region --------------------- Trigger functions

        private void btnnexam_Click(object sender, EventArgs e)
        {
            // A new menu is built on every click and is not kept.
            ContextMenuStrip ctxtMnuExam = new ContextMenuStrip();

            ctxtMnuExam.Items.Clear();
            // All three items share OnClick_ClientMode, which tells them apart by their text, so
            // any change to these labels must be matched there.
            ctxtMnuExam.Items.Add("Online Exam", RtuqEyq6xyo, new EventHandler(OnClick_ClientMode));
            ctxtMnuExam.Items.Add("Normal Exam", g7UqEeJ27Kb, new EventHandler(OnClick_ClientMode));
            ctxtMnuExam.Items.Add("Second Period", X1uqEXVleMF, new EventHandler(OnClick_ClientMode));

            // These fixed 120x12 sizes take effect only because AutoSize is turned off below.
            ctxtMnuExam.Items[0].Size = new Size(120, 12);
            ctxtMnuExam.Items[1].Size = new Size(120, 12);
            ctxtMnuExam.Items[2].Size = new Size(120, 12);

            ctxtMnuExam.Items[0].AutoSize = false;
            ctxtMnuExam.Items[1].AutoSize = false;
            ctxtMnuExam.Items[2].AutoSize = false;

            ctxtMnuExam.Items[0].ImageScaling = ToolStripItemImageScaling.None;
            ctxtMnuExam.Items[1].ImageScaling = ToolStripItemImageScaling.None;
            ctxtMnuExam.Items[2].ImageScaling = ToolStripItemImageScaling.None;

            // Cursor.Position is in screen coordinates; PointToClient converts it to this form's
            // coordinates, which Show(this, point) expects.
            ctxtMnuExam.Show(this, PointToClient(Cursor.Position));
        }

        private void OnClick_ClientMode(object sender, EventArgs e)
        {

            ToolStripMenuItem toolStripMenutools = (ToolStripMenuItem)sender;

            // Clearing the text leaves the button showing only the chosen mode's image.
            z3xqEYANF7m.Text = "";

            // Matching is exact; text that matches no branch leaves the image and strState
            // unchanged, but the click below still runs.
            if (toolStripMenutools.Text == "Online Exam")
            {
                z3xqEYANF7m.Image = RtuqEyq6xyo;
                strState = "Initial";
            }
            else if (toolStripMenutools.Text == "Normal Exam")
            {
                z3xqEYANF7m.Image = g7UqEeJ27Kb;
                strState = "OffLine";
            }
            else if (toolStripMenutools.Text == "Second Period")
            {
                z3xqEYANF7m.Image = X1uqEXVleMF;
                strState = "SecPeriod";
            }

            // Choosing a mode immediately runs RJxqEcWjwpE's Click handlers with the new strState.
            RJxqEcWjwpE.PerformClick();
        }


        private void btnRefresh_MouseEnter(object sender, EventArgs e)
        {
            z3xqEYANF7m.BackColor = RJxqEcWjwpE.BackColor;
        }

        private void btnRefresh_MouseLeave(object sender, EventArgs e)
        {
            z3xqEYANF7m.BackColor = RJxqEcWjwpE.BackColor;
        }

        /// <summary>
        /// Routes this login trigger through the same button's Click handlers.
        /// </summary>
        private void OnClick_Login(object sender, EventArgs e)
        {
            RJxqEcWjwpE.PerformClick();
        }

        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Program.WebSiteUrl);
        }

        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
          

        }

        private void cmbServer_Validating(object sender, CancelEventArgs e)
        {

        }

        #endregion

        #region ----------- Refresh Button Event functions -----------

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
           
            // Any exception here goes only to debug output, so the user sees nothing.
            try
            {
            // On cancel this returns before the controls below are re-enabled, so they keep their
            // current state.
            if (e.Cancelled)
            {
                return;
            }

            // The controls are reset before the error checks, so they are re-enabled even when an
            // error or a null result follows.
            vuwqEPTqoKw.Value = 100;

            ubUqEQ6xp8Y = 0;

            ogFqExTmrTE.Text = (string)clsLocalization.GetValueFromResourceFile("frmLoginStatus");

            zQuqENdU8eS.Enabled = false;

            yeHqEk0dfxR.Enabled = true;
            ex4qSpmquru.Enabled = true;
            RJxqEcWjwpE.Enabled = true;

            vuwqEPTqoKw.Visible = false;

            R1WqE8pUYqu.Enabled = true;

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Result == null)
            {
                string strLocalization = (string)clsLocalization.GetValueFromResourceFile("frmLoginMessage7");
                MessageBox.Show(strLocalization);
                return;
            }

            // The result is read only when kTOqEhNekoP equals this fixed string, and it must then
            // be an object[] with at least two entries; any other shape throws into the catch
            // below.
            if (kTOqEhNekoP == "UNREADABLE_1")
            {
                object[] o = (object[])e.Result;

                if (o[0].ToString() == "UNREADABLE_2")
                {
                    // Both text boxes are cleared and both check boxes are unticked.
                    r4UqEqkdWvU.Text = DSHqE9Q941v.Text = "";
                    r4UqEqkdWvU.Text = "";

                    YqbqEEIsQF2.Checked = XSMqEMxfC8t.Checked = false;

                    // Contains keeps the same server value from being added twice.
                    if (!JpaqEj9m15K.Items.Contains(o[1]))
                    {
                        JpaqEj9m15K.Items.Add(o[1]);
                    }
                    JpaqEj9m15K.Text = "";

                    // The comparison ignores case, so "Srv" matches "SRV"; saved credentials are
                    // wiped only when the saved server equals o[1].
                    if (string.Compare(Properties.Settings.Default.ServerName, o[1].ToString(), true) == 0)
                    {
                        Properties.Settings.Default.UserName = "";
                        Properties.Settings.Default.Password = "";
                        Properties.Settings.Default.RememberUserName = false;
                        Properties.Settings.Default.RememberPassword = false;
                        Properties.Settings.Default.Save();
                    }

                    string strLocalizationExam = (string)clsLocalization.GetValueFromResourceFile("frmLoginMessage3");
                    MessageBox.Show(strLocalizationExam);
                }
            }

            }
            catch (Exception e1)
            {
                Debug.WriteLine("------Exception:refresh_bgWorker_RunWorkerCompleted" + e1.ToString());
            }
        }

        #endregion
    }
}

/*
 * Event handlers for the Login form. The login button checks that a folder named by the text in
 * JpaqEj9m15K exists under the user's Personal folder and asks for confirmation. It then sets the
 * kTOqEhNekoP flag and passes the base path and name to the fyAqE059aFT worker, whose DoWork
 * handler deletes that folder. Picking a user saves it to Globalvariable.Ini and sets an image
 * from the stored Mode. btExit_Click expands or collapses part of the form, using the "▲"/"▼"
 * string in ta9qEdEIlsw.Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using System.Security.Cryptography;


using System.Net.Sockets;

using DataControl;
using System.IO;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// Login에 대한 요약 설명입니다.
	/// </summary>
	public partial class Login : System.Windows.Forms.Form
	{
		private void Login_Load(object sender, System.EventArgs e)
        {
		}

        private void groupBox8_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void tbPassWord_TextChanged(object sender, EventArgs e)
        {
        }

        private void lkManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ExecuteInfoIE(Defines.WEBADDRESS);
        }

        private void OpenSetting_Click(object sender, EventArgs e)
        {
            MainForm2 main;
            UserSetting setting;

            // If an owned form named "FORM_NAME" exists, it is shown and focused and the login
            // stays visible. Only when none is found is the login hidden and a new UserSetting
            // opened on its third tab.
            main = this.Owner as MainForm2;

            for (int i = 0; i < main.OwnedForms.Length; i++)
            {
                if (main.OwnedForms[i].Name == "FORM_NAME")
                {
                    main.OwnedForms[i].Show();
                    main.OwnedForms[i].BringToFront();
                    main.OwnedForms[i].Focus();
                    return;
                }
            }

            this.Visible = false;
            setting = new UserSetting();
            setting.tabControl1.SelectedIndex = 2;
            setting.Show(main);
        }

        private void tbPlantCode_Validating(object sender, CancelEventArgs e)
        {
            TextBox box = (TextBox)sender;

            box.Text = box.Text.Trim();

            // The box text is kept unless Tag is non-empty and differs from the trimmed text, in
            // which case DSHqE9Q941v is cleared.
            if (box.Tag == null || string.IsNullOrEmpty(box.Tag.ToString())) return;
            if (string.Compare(box.Tag.ToString(), box.Text) == 0) return;

            DSHqE9Q941v.Text = "";
        }

        private void backUpgrade_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker cw = sender as BackgroundWorker;

            try
            {
                // Cancellation is checked only once, before any work, so a cancel requested during
                // the delete has no effect.
                if (cw.CancellationPending)
                {
                    e.Cancel = true; return;
                }

                // btLogin_Click sets this flag to "ok" just before RunWorkerAsync. Without it the
                // worker returns with a null Result.
                if (kTOqEhNekoP != "ok")
                {
                    return;
                }

                // The argument is {base path, folder name}. The folder is deleted recursively with
                // all its contents, and a missing folder is skipped without error.
                String[] arg = e.Argument as String[];
                String fn = Path.Combine(arg[0],arg[1]);
                DirectoryInfo t;

                if (Directory.Exists(fn))
                {
                    t = new DirectoryInfo(fn);
                    t.Delete(true);
                }

                // The result is {"DONE", name} on success or {"FAIL", exception text}, so a
                // failure never escapes the worker.
                e.Result = new object[] { "DONE", arg[1] };
            }
            catch (Exception e2) { e.Result = new object[] { "FAIL", e2.ToString() }; }
        }

        private void cbUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            string user;

            if (JpaqEj9m15K.SelectedItem == null) return;

            user = JpaqEj9m15K.SelectedItem.ToString();
            Globalvariable.Ini.UserName = user;
            // State is set to "C1" and saved before Mode is read. If Mode matches none of the
            // three values, the image and strState keep their previous values.
            Globalvariable.Ini.State = "C1";
            Globalvariable.Ini.Setting.Save();

            if (Globalvariable.Ini.Mode == "C1")
            {
                z3xqEYANF7m.Image = RtuqEyq6xyo;
                strState = "C1";
            }
            else if (Globalvariable.Ini.Mode == "▼")
            {
                z3xqEYANF7m.Image = g7UqEeJ27Kb;
                strState = "▼";
            }
            else if (Globalvariable.Ini.Mode == "STATE_ALL_OFF")
            {
                z3xqEYANF7m.Image = X1uqEXVleMF;
                strState = "STATE_ALL_OFF";
            }

            hDtqSJu6wtH();
        }

        private void tbPlantCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool Valid;
            Valid = char.IsNumber(e.KeyChar);
            // Non-digit keys pass through to the box unchanged.
            if (!Valid) return;

            // A digit replaces the whole text rather than being appended: pressing '7' on "123"
            // gives "7". Handled stops the key from being inserted as well.
            JpaqEj9m15K.Text = char.GetNumericValue(e.KeyChar).ToString();

            e.Handled = true;
        }
	

		private void btLogin_Click(object sender, System.EventArgs e)
        {
            string ConStr;
            string caption;
            string message;
            MessageBoxButtons buttons;
            DialogResult result;
            try
            {
                // An empty name does nothing, and a name with no matching folder returns silently,
                // with no message.
                if (JpaqEj9m15K.Text != "")
                {
                    ConStr = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Defines.LOCAL_FOLDER_NAME + "\\";

                    if (!Directory.Exists(Path.Combine(ConStr, JpaqEj9m15K.Text.Trim()))) return;

                    caption = Defines.CONFIRM_CAPTION;
                    message = Defines.CONFIRM_MESSAGE;
                    buttons = MessageBoxButtons.YesNo;
                    result = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                    if (result != DialogResult.Yes) return;
                    // The busy check comes after the confirmation, so a second click while the
                    // worker runs is ignored after the user answers Yes.
                    if (fyAqE059aFT.IsBusy) return;

                    // The flag is set and the progress bar reset before the controls are disabled
                    // and the worker starts.
                    kTOqEhNekoP = "ok";
                    zQuqENdU8eS.Enabled = true;
                    vuwqEPTqoKw.Value = 0;
                    vuwqEPTqoKw.Visible = true;
                    ex4qSpmquru.Enabled = false;
                    RJxqEcWjwpE.Enabled = false;
                    yeHqEk0dfxR.Enabled = false;
                    ogFqExTmrTE.Text = Defines.STATUS_WORKING;
                    R1WqE8pUYqu.Enabled = false;

                    fyAqE059aFT.RunWorkerAsync(new string[] {ConStr, JpaqEj9m15K.Text});
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error : " + ex.ToString());
            }
		}
    
       

        private void btExit_Click(object sender, System.EventArgs e)
        {
            string state;
            int dinamic;
            bool IS_LOCKED;
            Point p;

            state = ta9qEdEIlsw.Tag.ToString();

            // "▲" expands the section and "▼" collapses it. Any other Tag value changes no layout
            // but is still set to "▲" below.
            IS_LOCKED = string.Compare(state, "▲") == 0;

            if (IS_LOCKED)
            {
                pTTqEUk4mLn.Visible = true;
                gaKqEmi1MH6.Visible = true;

                if (Globalvariable.Ini.Plant == "0") pTTqEUk4mLn.Visible = false;

                ex4qSpmquru.Height = 150;
                p = RJxqEcWjwpE.Location;
                // The gap is the space between the bottom of ex4qSpmquru and RJxqEcWjwpE, less a
                // 10-pixel margin. For example, with ex4qSpmquru at Y 40 and height 150 and
                // RJxqEcWjwpE at Y 180, the gap is 180-190-10 = -20, so the form grows by 20.
                dinamic = p.Y - (ex4qSpmquru.Location.Y + ex4qSpmquru.Height) - 10;

                if (dinamic < 0)
                {
                    Height = Height + Math.Abs(dinamic);
                }

                ta9qEdEIlsw.Image = Properties.Resources.up;
            }
            else if (string.Compare(state, "▼") == 0)
            {
                pTTqEUk4mLn.Visible = false;
                gaKqEmi1MH6.Visible = false;

                ex4qSpmquru.Height = 128;
                p = RJxqEcWjwpE.Location;
                dinamic = p.Y - (ex4qSpmquru.Location.Y + ex4qSpmquru.Height) - 10;

                // Collapsing only shrinks the form when the 128-pixel box leaves a positive gap.
                if (dinamic > 0)
                {
                    this.Height = this.Height - dinamic;
                }

                ta9qEdEIlsw.Image = Properties.Resources.down;
            }

            ta9qEdEIlsw.Tag = string.Compare(state, "▲") == 0 ? "▼" : "▲";
        }

	}
}

/*
 * Handles the main window's menu and button clicks. Each settings handler reuses an owned form
 * with a matching Name, or creates a dialog owned by this window. The session handlers queue
 * commands into TaskList as HttpRequestPM values with only cmd set. Queuing is skipped when an
 * equal item is already waiting, so repeated clicks before processing add nothing.
 */
using SolteTro.LR.Dialog;
using System;
using System.Windows.Forms;

namespace SolteTro.LR;

public partial class MainForm2 : Form
{
    private void sZs6lHZwxec(object a, EventArgs b)
    {
        // Scans the owned forms for one whose Name is "UserSetting" and, if found, shows, raises
        // and focuses it instead of opening a second copy. Matching is by the Name string only.
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "UserSetting")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        // Show(this) makes the new dialog owned by this form, so it appears in OwnedForms and the
        // scan above finds it next time.
        UserSetting userSetting = new UserSetting();
        userSetting.Show(this);
    }

    private void pew6lI8hkVh(object a, EventArgs b)
    {
        // Button2 (No) is the default, so pressing Enter cancels the logout.
        if (MessageBox.Show(this, "登出後，將無法使用即時接收推播訊息，您確定要登出嗎?", "登出確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            // Only cmd is set and every other field keeps its default, so two logout requests
            // compare equal and Contains can drop the repeat.
            HttpRequestPM item = default(HttpRequestPM);
            item.cmd = "LogoutTool_LR";
            if (!TaskList.Contains(item))
            {
                TaskList.Add(item);
            }
        }
    }

    private void wFH6ln2Rnoc(object a, EventArgs b)
    {
        // With one grid row or none, the handler runs the login dialog. Otherwise it queues the
        // same logout command as the logout handler, without asking for confirmation.
        if (zi06iilCEiN.Rows.Count <= 1)
        {
            SolteTro.LR.Dialog.Login login = new SolteTro.LR.Dialog.Login();
            if (login.ShowDialog(this) == DialogResult.OK)
            {
                // A non-null sms from the dialog opens a modeless SmsForm2 loaded with it before
                // the follow-up step runs.
                if (login.sms != null)
                {
                    SmsForm2 smsForm = new SmsForm2();
                    // The Name is set explicitly so that name-based lookups over owned forms, like
                    // those in this file, can match the form.
                    smsForm.Name = "SmsForm2";
                    smsForm.LoginInfoLoad(login.sms);
                    smsForm.Show(this);
                }
                // Runs after every OK result, whether or not an SMS form was opened.
                jbu6wKFLpNs();
            }
        }
        else
        {
            HttpRequestPM item = default(HttpRequestPM);
            item.cmd = "LogoutTool_LR";
            if (!TaskList.Contains(item))
            {
                TaskList.Add(item);
            }
        }
    }

    private void hnG6lh7EX6E(object a, EventArgs b)
    {
        // The prompt's title and body come from Variables rather than fixed strings.
        string noWriteOff = Variables.NoWriteOffTitle;
        string noWriteOff2 = Variables.NoWriteOff;
        if (MessageBox.Show(this, noWriteOff2, noWriteOff, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            // The timer is stopped once the user confirms, even if the command turns out to be
            // already queued.
            zth6rXmMVPO.Stop();
            HttpRequestPM item = default(HttpRequestPM);
            item.cmd = "CannotWirteOff";
            if (!TaskList.Contains(item))
            {
                TaskList.Add(item);
            }
        }
    }

    private void gMp6lXAZ8p1(object a, EventArgs b)
    {
        // The sender is read as the menu item so the new dialog can copy its caption.
        ToolStripMenuItem item = a as ToolStripMenuItem;
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "SetCann")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        SolteTro.LR.Dialog.SetCann setCann = new SolteTro.LR.Dialog.SetCann();
        // The dialog's title reuses the clicked menu item's text.
        setCann.Text = item.Text;
        setCann.Show(this);
    }

    private void IkN6lYjsISi(object a, EventArgs b)
    {
        ToolStripMenuItem item = a as ToolStripMenuItem;
        // Same reuse-by-Name pattern as the other handlers, keyed on "SetSound".
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "SetSound")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        SolteTro.LR.Dialog.SetSound soundSetting = new SolteTro.LR.Dialog.SetSound();
        soundSetting.Text = item.Text;
        soundSetting.Show(this);
    }

    private void HmN6ly459GX(object a, EventArgs b)
    {
        ToolStripMenuItem item = a as ToolStripMenuItem;
        // Same reuse-by-Name pattern, keyed on "SetFloat".
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "SetFloat")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        SolteTro.LR.Dialog.SetFloat setFloat = new SolteTro.LR.Dialog.SetFloat();
        setFloat.Text = item.Text;
        setFloat.Show(this);
    }

    private void ogq6leMlsTh(object a, EventArgs b)
    {
        ToolStripMenuItem item = a as ToolStripMenuItem;
        // Same reuse-by-Name pattern, keyed on "SetPageTitle".
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "SetPageTitle")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        SolteTro.LR.Dialog.SetPageTitle setPageTitle = new SolteTro.LR.Dialog.SetPageTitle();
        setPageTitle.Text = item.Text;
        setPageTitle.Show(this);
    }

    private void Geg6lJvopsh(object a, EventArgs b)
    {
        ToolStripMenuItem item = a as ToolStripMenuItem;
        // Same reuse-by-Name pattern, keyed on "EditPWD". Only the first owned form with that Name
        // is raised.
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "EditPWD")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        SolteTro.LR.Dialog.EditPWD editPwd = new SolteTro.LR.Dialog.EditPWD();
        editPwd.Text = item.Text;
        editPwd.Show(this);
    }

    private void aei6l4pyNB9(object a, EventArgs b)
    {
        ToolStripMenuItem item = a as ToolStripMenuItem;
        // Same reuse-by-Name pattern, keyed on "BlockGuest". A new dialog is created only when no
        // owned form matches.
        for (int i = 0; i < OwnedForms.Length; i++)
        {
            if (OwnedForms[i].Name == "BlockGuest")
            {
                OwnedForms[i].Show();
                OwnedForms[i].BringToFront();
                OwnedForms[i].Activate();
                return;
            }
        }
        SolteTro.LR.Dialog.BlockGuest blockGuest = new SolteTro.LR.Dialog.BlockGuest();
        blockGuest.Text = item.Text;
        blockGuest.Show(this);
    }
}

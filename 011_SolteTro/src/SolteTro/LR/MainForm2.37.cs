/*
 * Controls how the main window and the windows it owns are shown, raised and focused, and queues a
 * remote data load request. SwitchVisible either forces the form visible or toggles it. If the
 * form ends up visible and no capture window is active, it restores a minimized form to maximized,
 * activates it, raises the window found by its composed title, and then focuses it. setFormPostion
 * and GetOwnerForms walk the owned-form tree recursively. RemoteLoadDatas disables the contact
 * links and appends an HttpRequestPM to TaskList.
 */
using System;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Linq;
using System.Media;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;

using Microsoft.VisualBasic;
using Microsoft.Win32;
using WMPLib;
using mshtml;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;


namespace SolteTro.LR
{
    /// <summary>
    /// Request descriptor that RemoteLoadDatas places in TaskList: a command name, a session id and
    /// command-specific arguments.
    /// </summary>
    struct HttpRequestPM
    {
        public string cmd;
        public string sid;

        /// <summary>
        /// For remotecommand3 this holds the site id followed by a load-time value.
        /// </summary>
        public string[] otherdata;
    }
	public partial class MainForm2 : System.Windows.Forms.Form
	{
        //
        //窗体隐藏上浮排序用
        //
        [MethodImpl(MethodImplOptions.NoInlining)]
        void setFormPostion(Form f)
        {
            if (f.OwnedForms.Length <= 0)
                return;
            // Owned forms are minimized depth-first, so forms owned at any nesting level are
            // minimized as well.
            foreach (Form frm in f.OwnedForms)
            {
                frm.WindowState = FormWindowState.Minimized;
                setFormPostion(frm);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool GetOwnerForms(Form f)
        {
            // Returns true as soon as focus is found in this form or in any form below it in the
            // ownership tree.
            if (f.ContainsFocus)
                return true;
            foreach (Form frm in f.OwnedForms)
            {
                if (GetOwnerForms(frm))
                    return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwitchVisible(bool show)
        {

            if (show)
            {
                // With show true, nothing happens when the form is already visible, topmost and
                // holds focus in its owned-form tree; with show false the visibility is simply
                // flipped.
                if (this.Visible && GetOwnerForms(this) && this.TopMost)
                    return;
                this.Visible = true;
            }
            else
            {
                this.Visible = !this.Visible;
            }
            if (!this.Visible)
                return;
            // An active capture window keeps the main form from being raised over it.
            if (IsOwnFormActive())
                return;
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Activate();
            try
            {
                // Builds the title from the version fields in the order VersionTitle,
                // LocalCaption, SoftVerGlobal, ".", SubVersion, "M", MainMenuVersion; a handle of
                // 0 means no match. Any exception is swallowed, so bringing the form forward still
                // proceeds.
                int t = FindWindow(null, App.Current.VersionTitle + App.Current.LocalCaption + App.Current.SoftVerGlobal + "." + App.Current.SubVersion + "M" + App.Current.MainMenuVersion.ToString());
                if (t != 0)
                    SetForegroundWindow(t);
            }
            catch
            {

            }
            if (!this.Focused)
            {
                // Focus goes to the form first and then to EaI6igb6gqK.
                this.Focus();
                EaI6igb6gqK.Focus();
            }
            this.BringToFront();
        }

        //判断当前活动窗口是否为本程序的指定窗体
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOwnFormActive()
        {
            int m = -1;
            // Only the first open form named CaptureForm or CaptureForm2 is checked; with none
            // open the method returns false.
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].Name == "CaptureForm" || Application.OpenForms[i].Name == "CaptureForm2")
                {
                    m = i;
                    break;
                }
            }
            if (m == -1)
                return false;
            // Compares the Win32 active window handle with that form's handle.
            return GetActiveWindow() == Application.OpenForms[m].Handle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoteLoadDatas()
        {
            HttpRequestPM hrp;
            // The add, edit and delete contact links are disabled whenever a load is requested.
            Wyu6vjU8x7L.linkLabel_AddContacts.Enabled = 
                Wyu6vjU8x7L.linkLabel_EditContacts.Enabled = 
                Wyu6vjU8x7L.linkLabel_DeleteContacts.Enabled = false;
            if (PublicData.lastloadtime != "")
                DQI6r7Fkwir = DateTime.MinValue.Ticks.ToString();
            else
                DQI6r7Fkwir = PublicData.lastloadtime;
            hrp = new HttpRequestPM();
            hrp.cmd = "remotecommand3";
            // The session id is read from a new PublicData instance, while the site id and
            // last-load time come from static fields.
            hrp.sid = new PublicData().currentsessionid;
            hrp.otherdata = new string[2] { PublicData.siteid, DQI6r7Fkwir };
            if (!TaskList.Contains(hrp))
            {
                TaskList.Add(hrp);
            }
        }
    }
}

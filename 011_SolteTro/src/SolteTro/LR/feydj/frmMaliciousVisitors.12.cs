using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Diagnostics;
using System.Management;
using SolteTro.LR.Core;
using System.Xml.Serialization;
using Newtonsoft.Json;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {

        #region
        public void ViewPhoneNum(int id, string tkey)
        {

            string sid = "";
            string json = "";
            object obj = caqSc84gO59.Current;
            if (obj == null)
            {
                return;
            }
            DataRowView row = (DataRowView)obj;
            json = "";
            // The selected tab decides which column supplies the lookup value: IP on the first
            // tab, KNOW_ADDCNT otherwise.
            if (qhwScy7GXyX.SelectedIndex == 0)
            {
                json = row.Row["IP"].ToString();
            }
            else
            {
                json = row.Row["KNOW_ADDCNT"].ToString();
            }

            // With no value to look up, the page is cleared and no worker starts.
            if (string.IsNullOrEmpty(json))
            {
                Html = "";
                return;
            }

            sid = Convert.ToString(id);
            if (sid == null)
            {
                return;
            }

            // RunWorkerAsync throws if the worker is still running, so a second click is ignored
            // before any control state changes.
            if (NCYSccpugSs.IsBusy)
            {
                return;
            }

            // These controls stay locked while the lookup runs.
            HClSMpVIBWI.Enabled = false;
            mP5ScYbn5ul.Enabled = a4uSMzfIH1v.Enabled = bxJSc0S6lcW.Enabled = edWSckLrFJq.Enabled = CgsScmYuMCq.Enabled = false;

            xE6ScBQMQK9 = 0;
            MSfSMvqm8Mb.Value = 0;
            MSfSMvqm8Mb.Visible = true;
            gvPScgleAUx.Enabled = true;
            UpFSMfy6wVY.Text = string.Empty;

            dl5ScuVCVHU = "";

            UseWaitCursor = true;
            Cursor = Cursors.WaitCursor;
            // Arguments go to the worker in the order tkey, sid, json, id; the worker reads them
            // by position. The call returns at once, so the cursor is restored here while
            // UseWaitCursor stays on for the run.
            NCYSccpugSs.RunWorkerAsync(new string[] { tkey, sid, json, id.ToString() });//进行线程操作
            Cursor = Cursors.Default;

        }



        #endregion

        #region

        private void HandleMessage(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            try
            {
                if (OrbSc6SPoLs.Document.ActiveElement == null)
                {
                    return;
                }

                mshtml.IHTMLDocument2 doc1 = this.OrbSc6SPoLs.Document.DomDocument as mshtml.IHTMLDocument2;//获取网页完整Dom结构
                mshtml.IHTMLAnchorElement a = doc1.activeElement as mshtml.IHTMLAnchorElement;
                if (a == null)
                {
                    e.ReturnValue = false;
                    return;
                }

                Uri link;
                // Only absolute http or https links are opened in the external browser.
                if (a.href != null && a.href.Contains("")
                    && Uri.TryCreate(a.href, UriKind.Absolute, out link)
                    && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(link.AbsoluteUri);
                }

                if (a.name == null || string.Compare(a.name, "", true) != 0 || Program.Param.userName != "见见")
                {
                    if (a.name == null || !a.name.StartsWith(""))
                    {
                        e.ReturnValue = false;
                        return;
                    }

                    string ids = a.name.Replace("", "");
                    if (string.IsNullOrEmpty(ids))
                    {
                        e.ReturnValue = false;
                        return;
                    }

                    // Empty pieces are dropped, so "12__ab" and "12_ab" both give k[0] = "12" and
                    // k[1] = "ab". Fewer than two pieces means there is no key.
                    string[] k = ids.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (k.Length <= 1)
                    {
                        e.ReturnValue = false;
                        return;
                    }

                    SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)Program.Param.quanxianint;
                    // Admins pass; others need the k54 bit in their permission flags.
                    if (!Program.Param.IsAdmin && (kind & SetOperatorFrm.operatorkind.k54) == 0)
                    {
                        OperateRs.ShowError("非高级访问员账号不可查看真实IP");
                    }
                    else
                    {
                        // Convert.ToInt32 throws FormatException on a non-numeric first piece; the
                        // catch below reports it.
                        ViewPhoneNum(Convert.ToInt32(k[0]), k[1]);
                    }

                    // Setting ReturnValue to false stops the embedded page from acting on the
                    // click itself.
                    e.ReturnValue = false;
                    return;
                }

                HtmlElement c = OrbSc6SPoLs.Document.GetElementById("e_nav_manageivs");
                if (c == null)
                {
                    e.ReturnValue = false;
                    return;
                }

                string b = "";
                b = c.InnerText;
                if (string.IsNullOrEmpty(b))
                {
                    e.ReturnValue = false;
                    return;
                }

                frmIPAdd fm = new frmIPAdd();
                fm.textBox1.Text = b;
                fm.textBox2.Text = "";

                // Modal, so the handler waits here until the dialog closes.
                fm.ShowDialog();



                e.ReturnValue = false;


            }
            catch (Exception ee)
            {
                OperateRs.ShowError(OperateRs.ExceptionMsg(ee));
            }
        }

        #endregion
    }
}

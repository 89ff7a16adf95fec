/*
 * Each handler builds an HttpRequestPM for the shared current session id in
 * PublicData.ShareData().currentsessionid, sometimes after a confirmation or edit dialog, and
 * appends it to TaskList unless an equal request is already queued. A handler does nothing when
 * there is no current session, when its dialog is cancelled, or when its gate check fails. Two
 * helpers keep Ljg6rmihrEf, an ArrayList of session ids. One adds an id without duplicates and the
 * other removes it if present, and both log exceptions through ptH6P7T2bCJ.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using mshtml;
using System.Data;
using System.Management;
using WeiXin.Config;



using System.Web;

using System.Data.SqlClient;
using C1.C1Zip;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using WeiXin;

using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        #region 定时

        /// <summary>
        /// Handler that asks for confirmation before queuing "RequestRecordShopMessage" for the
        /// current session; the default button is Button2 (No), so pressing Enter cancels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VCJ6lSs5FjI(object a, EventArgs b)
        {
            Boolean bl;
            if (PublicData.ShareData().currentsessionid == null)
            {
                return;
            }
            string titleText = "Hotel Manager Live";
            string messageText = "请确认一次性发送消息？";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(this, messageText, titleText, buttons, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result != DialogResult.Yes)
            {
                return;
            }
            // The session is read again because the shared current session can change or be
            // cleared while the modal box is open.
            if (PublicData.ShareData().currentsessionid == null)
            {
                return;
            }
            HttpRequestPM me = new HttpRequestPM();
            me.cmd = "RequestRecordShopMessage";
            me.sid = PublicData.ShareData().currentsessionid;
            // Contains compares with HttpRequestPM's Equals, so whether a repeated click is
            // suppressed depends on how that type defines equality.
            bl = TaskList.Contains((object)me);
            if (!bl)
            {
                TaskList.Add((object)me);
            }
        }

        /// <summary>
        /// Handler that edits the current session's guest row. A row with an empty _openid goes to
        /// the name/remark dialog and queues "ChangeGuestCname". Otherwise it opens
        /// WeiXinClientInFoEdit, unless updatemode is 1, in which case it edits the fan fields and
        /// queues "UpdateFansInfo".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void kr46lE7gbX2(object a, EventArgs b)
        {

            DataRow dr = null;
            string openid = null,hjpm=null;
            string[] lst;
            HttpRequestPM me = null;
            WeiXinClientInFoEdit fs1;

            // Rows.Find searches by the primary key of ods, so the session id serves as the row
            // key; with no row there is nothing to edit.
            dr = PublicData.ShareData().ods.Rows.Find(PublicData.ShareData().currentsessionid); //检索是否已经有记录 的 data行对象
            if (dr == null)
                return;

            if (string.IsNullOrEmpty(dr["_openid"].ToString()) && !string.IsNullOrWhiteSpace(PublicData.ShareData().currentsessionid))
            {
                string cname = dr["_cname"].ToString();
                string remark = dr["_remark"].ToString();
                string id1 = dr["_id"].ToString().ToUpper();
                string cid = dr["_nickname"].ToString();
                Dialog.ChangeCname dlg = new SolteTro.LR.Dialog.ChangeCname();
                dlg.Cname = cname;
                dlg.Remark = remark;
                dlg.Id1 = id1;
                dlg.Cid = cid;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                cname = dlg.Cname;
                // Nothing is queued when neither the name nor the remark changed.
                if (dlg.Cname == dr["_cname"].ToString() && dlg.Remark == remark)
                    return;

                me = new HttpRequestPM();
                me.cmd = "ChangeGuestCname";
                me.sid = PublicData.ShareData().currentsessionid;
                // Payload order: new name, remark, nickname.
                string[] ss = new string[3];
                ss[0] = cname;
                ss[1] = dlg.Remark;
                ss[2] = dr["_nickname"].ToString();
                me.otherdata = ss;

                if (!TaskList.Contains((object)me))
                {
                    TaskList.Add((object)me);
                }
                return;
            }

            hjpm = dr["_nickname"].ToString();
            openid = dr["_openid"].ToString();

            if (PublicData.ShareData().updatemode != 1)
            {
                fs1 = new WeiXinClientInFoEdit(openid, hjpm);
                fs1.ShowDialog(this);
                return;
            }

            Dialog.frmUpdateFansInfo frm = new SolteTro.LR.Dialog.frmUpdateFansInfo();
            // _xsjd holds '|'-separated fields, and the dialog is prefilled only when there are at
            // least seven parts. For example, "a|b|c|d|e|f|g" gives Info0="a" through Info6="g",
            // with Info5 copied without Trim. With fewer parts the dialog opens with its own
            // defaults.
            lst = dr["_xsjd"].ToString().Split(new char[] { '|' });

            if (lst != null && lst.Length > 6)
            {
                frm.Info6 = lst[6].Trim();
                frm.Info0 = lst[0].Trim();
                frm.Info1 = lst[1].Trim();
                frm.Info2 = lst[2].Trim();
                frm.Info3 = lst[3].Trim();
                frm.Info4 = lst[4].Trim();
                frm.Info5 = string.IsNullOrEmpty(lst[5]) ? "" : lst[5];
            }
            if (frm.ShowDialog(this) != DialogResult.OK)
                return;

            me = new HttpRequestPM();
            me.cmd = "UpdateFansInfo";
            me.sid = PublicData.ShareData().currentsessionid;
            // Payload order: openid, nickname, then Info0 through Info6 at indexes 2 to 8.
            string[] fs = new string[9];
            fs[0] = openid;
            fs[1] = hjpm;
            fs[2] = frm.Info0;
            fs[3] = frm.Info1;
            fs[4] = frm.Info2;
            fs[5] = frm.Info3;
            fs[6] = frm.Info4;
            fs[7] = frm.Info5;
            fs[8] = frm.Info6;
            me.otherdata = fs;

            if (!TaskList.Contains((object)me))
            {
                TaskList.Add((object)me);
            }
        }

        /// <summary>
        /// Handler that queues "GetLastFansInfo". The request is built first but is only queued
        /// when the session has a row in ods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void eSj6lMXeJYv(object a, EventArgs b)
        {
            DataRow dr = null;
            HttpRequestPM me;
            if (PublicData.ShareData().currentsessionid == null)
            {
                return;
            }

            me = new HttpRequestPM();
            me.cmd = "GetLastFansInfo";
            me.sid = PublicData.ShareData().currentsessionid;

            dr = PublicData.ShareData().ods.Rows.Find(PublicData.ShareData().currentsessionid); //检索是否已经有记录 的 data行对象
            if (dr == null) { return; }

            if (!TaskList.Contains((object)me))
            {
                TaskList.Add((object)me);
            }
        }

        /// <summary>
        /// Handler that requires a session and a true result from Xmq6lNRaIt9, calls HEx6l74jS1E,
        /// and shows InviteForm on top. After OK it queues "AcceptWeChatClient" with the form's
        /// html as payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Uo26lcme2qp(object a, EventArgs b)
        {
            Dialog.InviteForm frm = null;
            bool bl;
            HttpRequestPM me = null;
            if (PublicData.ShareData().currentsessionid == null)
            {
                return;
            }
            if (!Xmq6lNRaIt9())
            {
                return;
            }

            HEx6l74jS1E();
            frm = new SolteTro.LR.Dialog.InviteForm();
            // The two labels are filled only when L5BYngT8Hsj8eIIbDmkS returns a non-empty string.
            bl = string.IsNullOrEmpty(L5BYngT8Hsj8eIIbDmkS());
            if (!bl)
            {
                frm.label1.Text = L5BYngT8Hsj8eIIbDmkS();
                frm.label2.Text = omuELXT8txJ97v7No4Cd();
            }
            frm.TopMost = true;

            bl = frm.ShowDialog() != DialogResult.OK;
            if (bl)
                return;

            // Checked again after the modal dialog, for the same reason as in the confirmation
            // handler.
            if (PublicData.ShareData().currentsessionid == null)
            {
                return;
            }

            me = new HttpRequestPM();
            me.cmd = "AcceptWeChatClient";
            me.sid = PublicData.ShareData().currentsessionid;
            // A false result from fC06lZXYFnA for this session stops the handler before anything
            // is recorded or queued.
            if (!fC06lZXYFnA(me.sid))
            {
                return;
            }
            me.otherdata = frm.html;
            // The session id is recorded in Ljg6rmihrEf and passed to Qw36lTGo0J5 before the
            // request is queued.
            pNe6l8WItJx(me.sid);
            Qw36lTGo0J5(me.sid);
            if (!TaskList.Contains((object)me))
            {
                TaskList.Add((object)me);
            }
        }
        /// <summary>
        /// Adds a session id to Ljg6rmihrEf, creating the list on first use and skipping ids
        /// already present, so each id appears at most once. Exceptions are logged through
        /// ptH6P7T2bCJ rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pNe6l8WItJx(string a)
        {
            try
            {
                if (Ljg6rmihrEf == null)
                {
                    Ljg6rmihrEf = new ArrayList();
                }
                if (Ljg6rmihrEf.IndexOf(a) <= -1)
                {
                    Ljg6rmihrEf.Add(a);
                }
            }
            catch (Exception ex)
            {

                ptH6P7T2bCJ(string.Concat(("connrefresh error:"), ex.ToString()));
            }
        }
        /// <summary>
        /// Removes a session id from Ljg6rmihrEf. A null list or an absent id makes this a no-op,
        /// and because the adder avoids duplicates, a single Remove clears the id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void uJ06lgEDmAU(string a)
        {
            try
            {
                if (Ljg6rmihrEf == null) { return; }
                if (Ljg6rmihrEf.IndexOf(a) > -1)
                    Ljg6rmihrEf.Remove(a);
            }
            catch (Exception ex)
            {
                ptH6P7T2bCJ(string.Concat(("connrefresh error:"), ex.ToString()));
            }

        }
        #endregion
    }
}

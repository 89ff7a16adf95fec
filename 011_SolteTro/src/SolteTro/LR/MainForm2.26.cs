/*
 * Menu and toolbar click handlers of the main form, most of them acting on the chat session held
 * in PublicData.Instance.currentsessionid. The session-based handlers find that session's row in
 * the "sessionstatus" table, show a dialog, and fill an HttpRequestPM with a command string, the
 * sid and otherdata. Most then append the request to TaskList unless an equal entry is already
 * there. The keyword update instead passes its request to mrD6ifDLm9v.RunWorkerAsync. The
 * remaining handlers change which guests are shown and rebuild the chat tree through
 * RebuildChatNode, or drop the closed session's node from the zi06iilCEiN grid.
 */
using System;
using System.Data;
using System.Timers;
using System.Drawing.Imaging;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ICSharpCode.SharpZipLib.Zip;
using SolteTro.LR.Dialog;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using SolteTro.LR;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Media;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            if (PublicData.Instance.currentsessionid != null)
            {
                // Rows.Find looks the session up by the table's primary key; a null result means
                // the id has no status row, and the handler then does nothing.
                DataRow dr = (DataRow)PublicData.Instance.ods.Tables["sessionstatus"].Rows.Find((object)PublicData.Instance.currentsessionid);
                if (dr != null)
                {
                    frmSetChatKind f = new frmSetChatKind();
                    f.chatkindStr = dr["step"].ToString();
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // A request is queued only when the user picked a chat kind different from
                        // the stored "step" value, so confirming an unchanged choice sends
                        // nothing.
                        if (f.chatkindStr != dr["step"].ToString())
                        {
                            HttpRequestPM o = new HttpRequestPM();
                            o.cmd = "com.soltevio.live.agent.action.setserchattype";
                            o.sid = PublicData.Instance.currentsessionid;
                            o.otherdata = new string[] { f.chatkindStr };
                            // The request is added only when TaskList.Contains reports no equal
                            // entry, which keeps repeated clicks from queuing the same command
                            // twice.
                            bool boo = TaskList.Contains(o);
                            if (!boo)
                                TaskList.Add(o);
                        }
                    }
                }
            }
        }

        private void toolStripMenuItem24_Click(object sender, EventArgs e)
        {
            if (PublicData.Instance.currentsessionid != null)
            {
                DataRow dr = (DataRow)PublicData.Instance.ods.Tables["sessionstatus"].Rows.Find((object)PublicData.Instance.currentsessionid);

                if (dr != null)
                {
                    KeyWordEditFrm kF = new KeyWordEditFrm(PublicData.Instance.currentsessionid, dr["keywords"].ToString());

                    if (kF.ShowDialog(this) == DialogResult.OK)
                    {
                        HttpRequestPM o = new HttpRequestPM();
                        o.cmd = "com.soltevio.live.agent.action.updatekeywords";
                        // This request carries the sid and keywords that the dialog returns in
                        // otherdata and leaves o.sid unset. It goes straight to
                        // mrD6ifDLm9v.RunWorkerAsync instead of TaskList.
                        o.otherdata = new string[] { kF._sid, kF._keywords };
                        mrD6ifDLm9v.RunWorkerAsync(o);
                    }
                }
                else
                {
                    MessageBox.Show("未选择会话！");
                }
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            Gongjiguest();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The request is built before the session check; if no session is current or its row
            // is missing, it is simply discarded.
            HttpRequestPM o = new HttpRequestPM();
            o.cmd = "com.soltevio.live.agent.flowaction.JS";
            if (PublicData.Instance.currentsessionid != null)
            {
                o.sid = PublicData.Instance.currentsessionid;
                DataRow dr = (DataRow)PublicData.Instance.ods.Tables["sessionstatus"].Rows.Find((object)PublicData.Instance.currentsessionid);
                if (dr != null)
                {
                    bool boo = TaskList.Contains(o);
                    if (!boo)
                        TaskList.Add(o);
                }
            }
        }

        private void 转移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PublicData.Instance.currentsessionid != null)
            {
                DataRow dr = (DataRow)PublicData.Instance.ods.Tables["sessionstatus"].Rows.Find((object)PublicData.Instance.currentsessionid);

                if (dr != null)
                {
                    string dataid = dr["dataid"].ToString();
                    SolteTro.LR.Dialog.Transfer1 f = new SolteTro.LR.Dialog.Transfer1(dataid);
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        HttpRequestPM o = new HttpRequestPM()
                        {
                            cmd = "com.soltevio.live.agent.flowaction.transferanother",
                            sid = PublicData.Instance.currentsessionid
                        };
                        // A non-empty thirdid selects a transfer to a third party, sending its id,
                        // name and both text boxes. Otherwise only the value selected in listBox1
                        // is sent.
                        if (!string.IsNullOrEmpty(f.thirdid))
                        {
                            o.otherdata = new string[] { f.thirdid, f.thirdName, f.textBox2.Text, f.textBox3.Text };
                        }
                        else
                        {
                            o.otherdata = new string[] { f.listBox1.SelectedValue.ToString() };
                        }
                        bool boo = TaskList.Contains(o);
                        if (!boo)
                            TaskList.Add(o);
                    }
                }
            }
        }

        private void 选择聊天访客ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // friends is a comma-delimited string, and wrapping the login name in commas matches
            // whole entries only. For example, ",bob," is not found in ",bobby,ann,".
            if (PublicData.Instance.friends.Contains("," + VehicleArray.User.LoginName + ","))
            {
                MessageBox.Show(Properties.Resources.NoRightMessage);
                return;
            }
            Chatlist f = new Chatlist();
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The selection is rebuilt in the same comma-wrapped form. Checking A and B yields
                // ",A,B,", and checking nothing leaves ",". The tree is rebuilt before the user
                // file is saved.
                VehicleArray.User.selectedGuest = ",";
                foreach (object item in f.checkedListBox1.CheckedItems)
                {
                    VehicleArray.User.selectedGuest = VehicleArray.User.selectedGuest + item.ToString() + ",";
                }
                RebuildChatNode();
                VehicleArray.SaveUser(VehicleArray.User.UserFile);
            }
        }

        private void 接待历史筛选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GuestFilter1 f = new GuestFilter1();
            // The tree is rebuilt only on OK; a cancelled filter dialog leaves the current view
            // unchanged.
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                RebuildChatNode();
            }

        }

        private void toolStripMenuItem45_Click(object sender, EventArgs e)
        {
            if (PublicData.Instance.currentsessionid != null)
            {
                string caption = Properties.Resources.WarningCaption;
                string str = Properties.Resources.ConfirmCloseSession;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                // The default button is No, so pressing Enter at the prompt keeps the session
                // open.
                if (MessageBox.Show(this, str, caption, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;

                DataRow dr = (DataRow)PublicData.Instance.ods.Tables["sessionstatus"].Rows.Find(PublicData.Instance.currentsessionid);
                if (dr != null)
                {
                    // Setting msg to 1 and then calling AcceptChanges leaves the row unmarked as
                    // modified.
                    dr["msg"] = 1;
                    dr.AcceptChanges();
                }

                // The node comes from the grid's current row. Its parent and grandparent are
                // captured and refreshed before the node is removed, and selection then moves to
                // cell (1,1).
                Node node = this.zi06iilCEiN.Rows[this.zi06iilCEiN.Row].Node;
                Node parentNode = node.GetNode(NodeTypeEnum.Parent);
                RefreshParentNode(parentNode, parentNode.GetNode(NodeTypeEnum.Parent));
                node.RemoveNode();
                this.zi06iilCEiN.Select(1, 1);
            }
        }

        private void 未接入顾客ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This confirmation runs only when a session is current; with no session the handler
            // returns without prompting.
            if (PublicData.Instance.currentsessionid != null)
            {
                string caption = Properties.Resources.WarningCaption;
                string str = Properties.Resources.ConfirmOpenNextWaiting;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                if (MessageBox.Show(this, str, caption, buttons, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            else
            {
                return;
            }

            if (PublicData.Instance.currentsessionid != null)
            {
                HttpRequestPM o = new HttpRequestPM();
                o.cmd = "com.soltevio.live.agent.action.opennexttowait";
                o.sid = PublicData.Instance.currentsessionid;
                bool boo = TaskList.Contains(o);
                if (!boo)
                    TaskList.Add(o);
            }
        }
    }
}

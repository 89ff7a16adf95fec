/*
 * These MainForm2 methods act on the guest row for the current session, and each either opens a
 * dialog or builds an HttpRequestPM and adds it to TaskList. Each one first finds the row the same
 * way. If zi06iilCEiN has a fixed row selected, or no current session id is set, there is no row.
 * Otherwise the session id is used as a key into PublicData's ods rows. HandleRowCommand picks
 * between the name-note dialog and SecondHC. The two gongji methods fill a gongji dialog and queue
 * a request only after it returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Serialization;
namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Queues a request holding the cid, the row text from GetRowInfo, the session id, the row
        /// id and the colour. It returns without queuing if no guest row resolves or GetRowInfo
        /// gives null.
        /// </summary>
        void SecondHC(int _rowid, string _cid, int _color)
        {
            DataRow dr;

            // The || short-circuits, so Find runs only when a non-fixed row is selected and a
            // session id exists.
            if (zi06iilCEiN.Row < zi06iilCEiN.Rows.Fixed || ((PublicData)PublicData.GetInstance()).currentsessionid == null)
                dr = null;
            else
                dr = ((PublicData)PublicData.GetInstance()).ods.Rows.Find(((PublicData)PublicData.GetInstance()).currentsessionid);
            if (dr == null) return;

            string rows = GetRowInfo(_rowid);
            if (rows == null) return;

            HttpRequestPM HC2Send = new HttpRequestPM();

            HC2Send.cmd = "3ULTRA125COR";
            HC2Send.sid = ((PublicData)PublicData.GetInstance()).currentsessionid;
            // Positions in otherdata matter to the receiver. For example, _rowid 7 and _color 2
            // put "7" at index 3 and "2" at index 4.
            HC2Send.otherdata = new string[] { _cid, rows, ((PublicData)PublicData.GetInstance()).currentsessionid, _rowid.ToString(), _color.ToString() };
            // The request is added only when TaskList's Contains does not already report it, so
            // duplicates are judged by that list's equality check.
            if (!TaskList.Contains(HC2Send))
                TaskList.Add(HC2Send);
        }
        void nameNote(int rowid, string guid)//短名
        {
            string[] tender;
            SolteTro.LR.Dialog.frmViewNameNote namenote;
            // A null result means there is nothing to show. Otherwise indices 0, 1 and 2 feed the
            // cid, the QR image and the print image, so the array needs at least three entries.
            tender = GetNameNoteInfo(rowid);
            if (tender == null) return;

            namenote = new SolteTro.LR.Dialog.frmViewNameNote();
            namenote.rowid = rowid;
            namenote.Cid = tender[0];
            namenote.LoadImageQrcode(tender[1]);
            namenote.LoadImage72print(tender[2]);
            namenote.guid = guid;
            // The dialog is modal and owned by this form, and this call blocks until it closes.
            namenote.ShowDialog(this);
        }//数据库查询相关信息交给短名管理界面

        void HandleRowCommand(int rowid, string key, string command)
        {
            // Only the exact, case-sensitive string "NameNote" opens the name-note dialog. Null,
            // empty or any other text, such as "namenote", queues SecondHC with colour 2.
            if (string.IsNullOrEmpty(command) || string.Compare(command, "NameNote") != 0)
                SecondHC(rowid, key, 2);
            else
                nameNote(rowid, key);
        }

        void gongJiOpen(object sender, SolteTro.LR.feydj.Realtimefeydj.GongJiEventArgs e)
        {
            try
            {
                DataRow dr;
                HttpRequestPM gongJiOpenSend;

                if (zi06iilCEiN.Row < zi06iilCEiN.Rows.Fixed || ((PublicData)PublicData.GetInstance()).currentsessionid == null)
                    dr = null;
                else
                    dr = ((PublicData)PublicData.GetInstance()).ods.Rows.Find(((PublicData)PublicData.GetInstance()).currentsessionid);
                if (dr == null)
                {
                    sSY6vmOmxkW.ShowWarning(Properties.Resources.msgNoGuestRow);
                    return;
                }

                // The warning path above returns before this point, so the sending message and
                // disabling happen only when a guest row exists.
                sSY6vmOmxkW.ShowInfo(Properties.Resources.msgGongJiSending);
                sSY6vmOmxkW.Enabled = false;

                gongJiOpenSend = new HttpRequestPM();
                gongJiOpenSend.cmd = "GONGJI_OPEN";
                gongJiOpenSend.sid = ((PublicData)PublicData.GetInstance()).currentsessionid;
                // Both times use a 24-hour pattern, so 2:05:09 pm becomes "14:05:09" after the
                // date part. e.type is sent as its ToString text.
                gongJiOpenSend.otherdata = new string[] { e.time0.ToString("yyyy-MM-dd HH:mm:ss"), e.time1.ToString("yyyy-MM-dd HH:mm:ss"), e.type.ToString() };
                if (!TaskList.Contains(gongJiOpenSend))
                    TaskList.Add(gongJiOpenSend);
            }
            catch (Exception ex)
            {
                // Any exception is reported through json2_im as its message, a "gongji:" marker
                // and the stack trace. It is not rethrown.
                json2_im(ex.Message + "gongji:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The sender and event arguments are ignored; the event just runs the manual flow.
        /// </summary>
        void gongJiEvent(object sender, SolteTro.LR.feydj.Realtimefeydj.GongJiEventArgs e)
        {

            Gongjiguest();
        }

        public void Gongjiguest()
        {
                         
            try
            {
                string Formdealid="";
                string Inputdealid = "";
                string vip_tracktypeguid = "";

                string cid = "";
                string operatorid = "";

                DataRow dr;
                string[] words;
                SolteTro.LR.feydj.gongji gj;
                HttpRequestPM gongJIGuest;

                if (zi06iilCEiN.Row < zi06iilCEiN.Rows.Fixed || ((PublicData)PublicData.GetInstance()).currentsessionid == null)
                    dr = null;
                else
                    dr = ((PublicData)PublicData.GetInstance()).ods.Rows.Find(((PublicData)PublicData.GetInstance()).currentsessionid);//在当前的tables中匹配当前行id
                if (dr == null)
                {
                    MessageBox.Show(Properties.Resources.msgNoGuestRow);
                    return;
                }

                gj = new SolteTro.LR.feydj.gongji();
                // Cancel, or any result other than OK, ends the method without queuing anything.
                if (gj.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                cid = PublicData.siteid;
                operatorid = LoginInfo.GetInstance().GetOperatorId();
                Formdealid = LoginInfo.GetInstance().GetDealId();

                // UseCID picks which identifier is filled; the other stays an empty string.
                // Without it, only the first space-separated token of dealid is kept, so "A17 x"
                // gives "A17".
                if (gj.UseCID)
                {
                    vip_tracktypeguid = dr["vip_tracktypeguid"].ToString();
                }
                else
                {
                    words = dr["dealid"].ToString().Split(' ');
                    Inputdealid = words[0];
                }

                gongJIGuest = new HttpRequestPM();
                gongJIGuest.cmd = "3ULTRA125COGJT";
                gongJIGuest.sid = ((PublicData)PublicData.GetInstance()).currentsessionid;
                // These eight fields are sent in this exact order, with the login deal id last.
                gongJIGuest.otherdata = new string[] { cid, operatorid, vip_tracktypeguid, Inputdealid, gj.GetConsumName(), gj.GetPhone(), gj.GetMemo(), Formdealid };
                if (!TaskList.Contains(gongJIGuest))
                    TaskList.Add(gongJIGuest);
            }
            catch (Exception ex)
            {
                // Exceptions are written with WriteErrorLog and swallowed.
                WriteErrorLog(ex);
            }
        }          
        void Gongjiguestxy(object sender, SolteTro.LR.feydj.Realtimefeydj.GongJiEventArgs e)
        {
            try
            {
                string Formdealid="";
                string cid = "";
                string operatorid = "";
                string strcid = "";
                string strip = "";
                DataRow dr;
                string[] sidaid;
                SolteTro.LR.feydj.gongji gj;
                HttpRequestPM gongJIGuest;

                if (zi06iilCEiN.Row < zi06iilCEiN.Rows.Fixed || ((PublicData)PublicData.GetInstance()).currentsessionid == null)
                    dr = null;
                else
                    dr = ((PublicData)PublicData.GetInstance()).ods.Rows.Find(((PublicData)PublicData.GetInstance()).currentsessionid);
                if (dr == null)
                {
                    MessageBox.Show(Properties.Resources.msgNoGuestRow);
                    return;
                }

                gj = new SolteTro.LR.feydj.gongji();
                // The guest is looked up by the event's IP first and by its CID only if that
                // fails. The FoundBy flag records which lookup succeeded. If both lookups return
                // null, a message is shown and nothing is queued.
                sidaid = GetGuestByIP(e.strIP);
                if (sidaid == null)
                {
                    sidaid = GetGuestByCID(e.strCID);
                    if (sidaid == null)
                    {
                        MessageBox.Show(Properties.Resources.msgNoGuestInfo);
                        return;
                    }
                    gj.FoundByCID = true;
                }
                else
                {
                    gj.FoundByIP = true;
                }
                // The dialog is prefilled from indices 2, 4 and 3 as name, phone and memo, so the
                // lookup result needs at least five entries.
                gj.SetConsumName(sidaid[2]);
                gj.SetPhone(sidaid[4]);
                gj.SetMemo(sidaid[3]);
                gj.ShowGuestInfo();

                if (gj.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                cid = PublicData.siteid;
                operatorid = LoginInfo.GetInstance().GetOperatorId();
                Formdealid = LoginInfo.GetInstance().GetDealId();

                // Only one of strcid and strip is set, depending on the dialog's choice.
                if (gj.UseCID)
                    strcid = e.strCID;
                else
                    strip = e.strIP;

                gongJIGuest = new HttpRequestPM();
                gongJIGuest.cmd = "3ULTRA125COGJT";
                gongJIGuest.sid = ((PublicData)PublicData.GetInstance()).currentsessionid;
                // The first eight fields match Gongjiguest's layout. The trailing "cid" and "ip"
                // label/value pairs always carry both event values, whichever choice was made.
                gongJIGuest.otherdata = new string[] { cid, operatorid, strcid, strip, gj.GetConsumName(), gj.GetPhone(), gj.GetMemo(), Formdealid, "cid", e.strCID, "ip", e.strIP };
                if (!TaskList.Contains(gongJIGuest))
                    TaskList.Add(gongJIGuest);
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }  


    }
}

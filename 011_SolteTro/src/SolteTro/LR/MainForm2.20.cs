/*
 * Processes one batch of records that the polling cycle pushes to the main window, held in
 * e.ReveiveMsg.TMPO. Control records (robot info, operator status, operator renames, logins
 * elsewhere, SMS text and settings) are applied to PublicData first and removed from the batch.
 * The remaining records are then merged into their rows of the shared pdata.ods.Chat table by kind
 * code, appending HTML and collecting alert entries in a PromptDS. Afterwards the changed chat
 * rows are redrawn in chatTree, the current chat is refreshed, prompts are shown and kind-52
 * records are saved on a background thread. Three high-water marks in PublicData (maxwordid,
 * maxotick, maxtmpid) let the later stages skip batches that carry nothing newer, and they are
 * raised only when a batch finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolteTro.LR.SmartClient;
using SolteTro.LR.DAC;
using SolteTro.LR.UIForms;
using System.Data;
using SolteTro.LR.Dialog;
using SolteTro.LR.Config;
using SolteTro.LR.DS;
using System.Threading;
using System.Web.Services.Protocols;
using SolteTro.Phone.ShellHotkeys;
using SolteTro.LR.Pruning;
using SolteTro.LR.PublicFun;
using System.Runtime.Serialization.Formatters.Soap;
using Microsoft.Win32;
using SolteTro.LR.UIForms.ShellForms;
using SolteTro.LRP.Common;
using SolteTro.LR.UIForms.FindForms;
using WeiXin.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Works on e.ReveiveMsg.TMPO in place: each control row it handles is removed, so the main
        /// loop further down sees only chat records. pdata.ods.Chat rows are edited directly, and
        /// the changes are drawn afterwards through DoChatNode. Every stage rechecks
        /// pollTimer.Enabled and returns at once when polling has been switched off, which leaves
        /// the rest of the batch unapplied and the high-water marks unchanged.
        /// </summary>
        void ChatMsgReveiceHandler(object sender, LWPS.WS.Cycle.ChatMsgReveiceEventArgs e)
        {
            // The outer try/finally exists only to re-enable chatTree, which is disabled while
            // changed rows are redrawn near the end; an exception or an early return in between
            // would otherwise leave the tree unusable.
            try
            {
                try
                {
                    // A batch that arrives after polling has been stopped is dropped whole, before
                    // any shared state is touched.
                    if (!pollTimer.Enabled)
                    {
                        return;
                    }
                    // PublicData.Current is the shared state for the whole client; its chat table,
                    // operator data, friends list and high-water marks are all read and written
                    // below.
                    PublicData pdata = (PublicData)PublicData.Current;

                    // Robot-info rows are handled before the staleness check at the high-water
                    // marks, so they are applied even when the rest of the batch is later skipped
                    // as old.
                    DataRow[] rows = e.ReveiveMsg.TMPO.Select(Str(244902), "");
                    foreach (DataRow drnode in rows)
                    {
                        string chatkey = drnode["outwardid"].ToString();
                        DataRow _dr = pdata.ods.Chat.FindByoutwardid(chatkey);
                        // A row changes nothing unless the chat is already known and the stored
                        // robot_info differs from the incoming value, so a repeated value causes
                        // no label churn.
                        if (null != _dr && _dr["robot_info"].ToString() != drnode[Str(106150)].ToString())
                        {
                            // The value is expected as "id|info", e.g. "7|Helper" gives robot_id
                            // "7" and robot_info "Helper"; a value without '|' makes infos[1]
                            // throw, which the catch below logs, abandoning the batch.
                            string[] infos = drnode[Str(106150)].ToString().Split('|');
                            _dr["robot_id"] = infos[0];
                            _dr["robot_info"] = infos[1];
                            // The robot labels are shown only for the chat open on screen, and
                            // only when its usertokind is 3, 5, 7 or 8; for any other chat or
                            // kind, both labels are hidden.
                            int setkind = Convert.ToInt32(_dr["usertokind"]);
                            if (chatkey == pdata.currentsessionid
                                && (setkind == 5 || setkind == 8 || setkind == 3 || setkind == 7))
                            {
                                string text = "";
                                // The visitor label is shown only when robot_id equals the
                                // Str(16558) value; otherwise it is hidden, while the info label
                                // stays visible.
                                if (_dr["robot_id"].ToString() == Str(16558))
                                {
                                    if (!robotVisitorLabel.Visible)
                                    {
                                        robotVisitorLabel.Visible = true;
                                    }
                                    text = robotVisitorLabel.Text = GetVisitorName(_dr[Str(40674)].ToString(), _dr[Str(41256)].ToString(), _dr[Str(33538)].ToString()) + RobotVisitorSuffix();
                                    if (robotVisitorLabel.Text != text)
                                    {
                                        robotVisitorLabel.Text = text;
                                    }
                                }
                                else
                                {
                                    robotVisitorLabel.Visible = false;
                                }
                                if (!robotInfoLabel.Visible)
                                {
                                    robotInfoLabel.Visible = true;
                                }
                                text = RobotInfoPrefix() + _dr["robot_info"].ToString();
                                if (robotInfoLabel.Text != text)
                                {
                                    robotInfoLabel.Text = text;
                                }
                            }
                            else
                            {
                                // Reached when the changed chat is not the current one or its kind
                                // is outside the set above, so labels left over from a previous
                                // chat are cleared.
                                robotVisitorLabel.Visible = false;
                                robotInfoLabel.Visible = false;
                            }
                        }
                        // Every matched robot row is removed, whether or not it changed anything,
                        // so the main loop never treats it as a chat record. Removing is safe
                        // inside the loop because Select returned a separate array.
                        e.ReveiveMsg.TMPO.Rows.Remove(drnode);
                    }

                    // Three aggregates are computed over the rows left after the robot rows are
                    // removed, and are compared with the high-water marks kept in pdata. If the
                    // batch holds no rows at all, Compute returns DBNull and Convert.ToInt32
                    // throws, which ends up in the catch below.
                    int maxWord = Convert.ToInt32(e.ReveiveMsg.TMPO.Compute(Str(244920), Str(244938)));
                    int maxTick = Convert.ToInt32(e.ReveiveMsg.TMPO.Compute(Str(244920), Str(244982)));
                    int maxTmp = Convert.ToInt32(e.ReveiveMsg.TMPO.Compute(Str(244920), Str(245000)));
                    // The batch is skipped only when none of the three values is above its stored
                    // mark. For example, with stored marks 100, 50 and 7, a batch giving 100, 50,
                    // 7 returns here, while 101, 50, 7 goes on.
                    if (maxWord <= pdata.maxwordid && maxTick <= pdata.maxotick && maxTmp <= pdata.maxtmpid)
                    {
                        return;
                    }

                    // operator status changes
                    rows = e.ReveiveMsg.TMPO.Select(Str(244982), Str(26744));
                    // Operator status rows: each one updates PublicData, and the operator tree and
                    // the own-status display follow once a change has been seen.
                    if (rows.Length > 0)
                    {
                        // Once statusChanged becomes true it stays true for the rest of the batch,
                        // so every later row in the same batch also reaches UpdateOperatorNode,
                        // even when its own update reported no change.
                        bool statusChanged = false;
                        foreach (DataRow row in rows)
                        {
                            if (!pollTimer.Enabled)
                            {
                                return;
                            }
                            string opId = row["outwardid"].ToString();
                            // The status value must be numeric; a non-numeric value throws here
                            // and the catch below abandons the batch.
                            int status = Convert.ToInt32(row[Str(106150)].ToString());
                            if (pdata.UpdateOperatorStatus(opId, status))
                            {
                                if (!statusChanged)
                                {
                                    statusChanged = true;
                                }
                            }
                            e.ReveiveMsg.TMPO.Rows.Remove(row);
                            // Only after a change is the operator's own status indicator touched:
                            // 1 selects online, 2 busy and anything above 2 away. A status of 0 or
                            // below only redraws the tree node.
                            if (statusChanged)
                            {
                                // string.Compare with no ignore-case flag, so the operator id has
                                // to match the login name exactly, including case.
                                if (string.Compare(opId, LoginName()) == 0)
                                {
                                    if (status == 1)
                                    {
                                        SetStatusOnline();
                                    }
                                    else if (status == 2)
                                    {
                                        SetStatusBusy();
                                    }
                                    else if (status > 2)
                                    {
                                        SetStatusAway();
                                    }
                                }
                                UpdateOperatorNode(opId, status);
                            }
                        }
                        if (statusChanged)
                        {
                            // The transfer button depends on a count over the operator table with
                            // a filter built around the login name. It is recomputed once per
                            // batch, and only when some status actually changed.
                            transferButton.Enabled = Convert.ToInt32(pdata.ods.Operator.Compute(Str(245018), Str(245052) + LoginName() + Str(245078))) > 0;
                        }
                    }

                    // operator renamed
                    rows = e.ReveiveMsg.TMPO.Select(Str(245108), Str(26744));
                    // Operator renames: the id is replaced in PublicData, in the owner column of
                    // every chat that held the old id, and in the friends string.
                    foreach (DataRow row in rows)
                    {
                        if (!pollTimer.Enabled)
                        {
                            return;
                        }
                        string oldId = row["outwardid"].ToString();
                        string newId = row[Str(106150)].ToString();
                        pdata.RenameOperator(oldId, newId);
                        // The filter is assembled by concatenating oldId between Str(238604) and
                        // Str(4040), so the text of the id becomes part of the DataTable filter
                        // expression.
                        DataRow[] chats = pdata.ods.Chat.Select(Str(238604) + oldId + Str(4040));
                        foreach (DataRow chat in chats)
                        {
                            chat[Str(39570)] = newId;
                        }
                        e.ReveiveMsg.TMPO.Rows.Remove(row);
                        // pdata.friends is a single string of ids, each wrapped in Str(26760)
                        // separators. Wrapping the old id the same way matches whole ids only:
                        // renaming "a" to "c" in "<s>a<s>b<s>" gives "<s>c<s>b<s>" and leaves an
                        // id such as "ab" alone. The chat tree is rebuilt only when a friend was
                        // renamed.
                        if (pdata.friends.IndexOf(Str(26760) + oldId + Str(26760)) > -1)
                        {
                            pdata.friends = pdata.friends.Replace(Str(26760) + oldId + Str(26760), Str(26760) + newId + Str(26760));
                            RebuildChatNode();
                        }
                    }

                    // The login checks run only once maxwordid holds something other than -1.
                    // maxwordid is raised at the end of every completed batch, and the same test
                    // gates showing prompts.
                    if (pdata.maxwordid != -1)
                    {
                        // logged in on another machine
                        rows = e.ReveiveMsg.TMPO.Select(Str(245126), Str(26744));
                        foreach (DataRow row in rows)
                        {
                            if (!pollTimer.Enabled)
                            {
                                return;
                            }
                            string opId = row["outwardid"].ToString();
                            string machine = row[Str(106150)].ToString();
                            // The first check compares the operator id with the login name
                            // ignoring case, and acts only when the machine code differs from this
                            // one's. Polling stops, the message box is shown and the handler
                            // returns without removing the row or processing anything after it.
                            if (string.Compare(opId, LoginName(), true) == 0 && machine != MachineCode())
                            {
                                // StopService runs before the modal MessageBox, so polling is
                                // already stopped while the box waits for the user.
                                StopService();
                                MessageBox.Show(KickedOutText());
                                return;
                            }
                            e.ReveiveMsg.TMPO.Rows.Remove(row);
                        }

                        rows = e.ReveiveMsg.TMPO.Select(Str(245144), Str(26744));
                        foreach (DataRow row in rows)
                        {
                            if (!pollTimer.Enabled)
                            {
                                return;
                            }
                            string opId = row["outwardid"].ToString();
                            // The second check needs no machine code and uses ==, an exact,
                            // case-sensitive match on the login name.
                            if (opId == LoginName())
                            {
                                StopService();
                                MessageBox.Show(LoginElsewhereText());
                                return;
                            }
                            e.ReveiveMsg.TMPO.Rows.Remove(row);
                        }
                    }

                    // sms
                    rows = e.ReveiveMsg.TMPO.Select(Str(245162), Str(26744));
                    // SMS rows are joined into one text in batch order with no separator between
                    // them, and delivered to one window.
                    if (rows.Length > 0)
                    {
                        string smsText = "";
                        foreach (DataRow row in rows)
                        {
                            if (!pollTimer.Enabled)
                            {
                                return;
                            }
                            smsText = smsText + row[Str(106150)].ToString();
                            e.ReveiveMsg.TMPO.Rows.Remove(row);
                        }
                        if (smsText != "")
                        {
                            bool found = false;
                            // An existing SMS window is found among the forms owned by this one
                            // through its Name, which is set when the window is created below. It
                            // gets the text and is brought to the front instead of a second window
                            // being opened.
                            for (int i = 0; i < this.OwnedForms.Length; i++)
                            {
                                if (this.OwnedForms[i].Name == Str(223376))
                                {
                                    SmsForm2 smsForm = (SmsForm2)this.OwnedForms[i];
                                    smsForm.AddMessage(smsText);
                                    smsForm.Show();
                                    smsForm.Activate();
                                    smsForm.BringToFront();
                                    found = true;
                                    break;
                                }
                            }
                            // A new SmsForm2 is created only when no owned form carries that Name;
                            // Show(this) makes it owned, so the next batch finds it through
                            // OwnedForms.
                            if (!found)
                            {
                                SmsForm2 smsForm = new SmsForm2();
                                smsForm.Name = Str(223376);
                                smsForm.AddMessage(smsText);
                                smsForm.Show(this);
                            }
                        }
                    }

                    // settings
                    rows = e.ReveiveMsg.TMPO.Select(Str(245180), Str(26744));
                    // Settings rows carry "name:value". Only rows that split into exactly two
                    // parts are applied and removed; a value such as "a:b:c" leaves its row in the
                    // batch, where it goes on into the main loop.
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            if (!pollTimer.Enabled)
                            {
                                return;
                            }
                            string setting = row[Str(106150)].ToString();
                            string[] parts = setting.Split(':');
                            if (parts.Length == 2)
                            {
                                // Each of the two color lists accepts either of two names. An
                                // empty value leaves the current list untouched; otherwise the
                                // value is unescaped and split on '|' into an array.
                                if (parts[0].Equals(Str(194754)) || parts[0].Equals(Str(245198)))
                                {
                                    if (!string.IsNullOrEmpty(parts[1]))
                                    {
                                        pdata.colorkinds0 = Unescape(parts[1]).Split('|');
                                    }
                                }
                                else if (parts[0].Equals(Str(194778)) || parts[0].Equals(Str(245234)))
                                {
                                    if (!string.IsNullOrEmpty(parts[1]))
                                    {
                                        pdata.colorkinds1 = Unescape(parts[1]).Split('|');
                                    }
                                }
                                else if (parts[0] == Str(245270))
                                {
                                    // tel_id is taken only from a row addressed to the logged-in
                                    // operator, compared ignoring case, so settings meant for
                                    // other operators pass by.
                                    if (string.Equals(row["outwardid"].ToString(), LoginName(), StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        pdata.tel_id = parts[1];
                                    }
                                }
                                else if (parts[0] == Str(71578))
                                {
                                    // sitepv must be numeric; a bad value throws and the catch
                                    // abandons the batch. A good value rebuilds the chat tree,
                                    // since the nodes depend on it.
                                    pdata.sitepv = Convert.ToInt32(parts[1]);
                                    RebuildChatNode();
                                }
                                e.ReveiveMsg.TMPO.Rows.Remove(row);
                            }
                        }
                    }

                    // Committing the received data makes the Remove calls above final, so the main
                    // loop iterates only the rows that are left.
                    e.ReveiveMsg.AcceptChanges();
                    if (pdata.ods.HasChanges())
                    {
                        // The robot-info and rename edits made to the chat table so far are
                        // committed here, so GetChanges at the end reports only the rows the main
                        // loop touches.
                        pdata.ods.AcceptChanges();
                    }

                    // prompts gathers the alert entries raised by the loop, tmpDs collects kind-52
                    // rows for saving in the background, and leaveCount counts kind-58 messages
                    // for the notice box.
                    PromptDS prompts = new PromptDS();
                    TMPODS tmpDs = new TMPODS();
                    int leaveCount = 0;
                    // The main loop handles each record against the chat row keyed by its
                    // outwardid.
                    foreach (DataRow msg in e.ReveiveMsg.TMPO.Rows)
                    {
                        if (!pollTimer.Enabled)
                        {
                            return;
                        }
                        // The kind column is unboxed with a direct (int) cast, so it has to hold
                        // an Int32 value or the cast throws.
                        int kind = (int)msg[Str(25808)];
                        if (kind == 52)
                        {
                            // Kind-52 records are copied aside and never touch the chat table;
                            // they are written out by SaveTmpMessages after the loop.
                            tmpDs.TMPO.ImportRow(msg);
                            continue;
                        }
                        string key = msg["outwardid"].ToString();
                        // A record without a real time (DateTime.MinValue) is stamped with the
                        // local clock, so the time columns set below never go back to the minimum
                        // date.
                        DateTime msgTime = Convert.ToDateTime(msg[Str(175224)]);
                        if (msgTime == DateTime.MinValue)
                        {
                            msgTime = DateTime.Now;
                        }
                        string content = msg[Str(106150)].ToString();
                        if (string.IsNullOrEmpty(content))
                        {
                            content = "";
                        }
                        string senderName = "";
                        // With WithSender set, content arrives as "sender<sep>text", where <sep>
                        // is the Str(26760) value. The part before the first separator becomes
                        // senderName and the rest stays as content; content without the separator
                        // is left whole and senderName stays empty.
                        if (LWPS.WS.Cycle.WithSender)
                        {
                            int sep = content.IndexOf(Str(26760));
                            if (sep > -1)
                            {
                                senderName = content.Remove(sep);
                                content = content.Remove(0, sep + 1);
                            }
                        }

                        // A record for an unknown key creates its chat row, except kind 71: a
                        // leave record for a chat this client never saw is dropped, not turned
                        // into an empty chat.
                        DataRow chat = pdata.ods.Chat.FindByoutwardid(key);
                        if (chat == null)
                        {
                            if (kind == 71)
                            {
                                continue;
                            }
                            // The new row starts with the record time in the Str(113244) column
                            // and the current time in three more columns, all set from a single
                            // DateTime.Now value so they are equal.
                            chat = pdata.ods.Chat.Rows.Add(new object[] { key });
                            chat[Str(113244)] = msgTime;
                            chat[Str(242466)] = DateTime.Now;
                            chat[Str(245286)] = chat[Str(242466)];
                            chat[Str(245316)] = chat[Str(242466)];
                            // The Str(76422) flag equal to 1 suppresses prompts here and in every
                            // later prompt. A new chat prompts with type 5 only when its key
                            // contains no Str(26760) separator.
                            if ((int)chat[Str(76422)] != 1 && key.IndexOf(Str(26760)) == -1)
                            {
                                AddPrompt(ref prompts, key, 5, true);
                            }
                        }

                        // visitor is the display name for this record, built from three chat
                        // columns. It is rebuilt after a case changes one of those columns, but
                        // only for the rest of that case.
                        string visitor = GetVisitorName(chat[Str(40674)].ToString(), chat[Str(41256)].ToString(), chat[Str(33538)].ToString());
                        // isMine is an exact comparison of the chat's owner column with the login
                        // name, and it decides most prompts below.
                        bool isMine = chat[Str(39570)].ToString() == LoginName();
                        // userKind keeps the value from before this record; case 0 overwrites
                        // usertokind later, so its checks compare against the kind the chat had
                        // before the change.
                        int userKind = Convert.ToInt32(chat["usertokind"]);

                        // Each kind code chooses how the record changes the chat row. A kind not
                        // listed is ignored, apart from the row creation above.
                        switch (kind)
                        {
                            // Robot replies arrive as "answer|x|extra". Part 0 is added as a
                            // type-2 message and counted, part 2 (if present) as a type-3 message,
                            // and part 1 is not used. For "hi|x|more", both "hi" and "more" are
                            // added.
                            case 35:
                            case 38:
                                if (!string.IsNullOrEmpty(content))
                                {
                                    string[] robotParts = content.Split('|');
                                    if (robotParts.Length > 0 && !string.IsNullOrEmpty(robotParts[0]))
                                    {
                                        chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(2, msgTime, Unescape(robotParts[0]), pdata.robotname, visitor);
                                        chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                        chat[Str(113244)] = msgTime;
                                    }
                                    if (robotParts.Length > 2)
                                    {
                                        chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(3, msgTime, Unescape(robotParts[2]), pdata.robotname, visitor);
                                    }
                                }
                                break;
                            // Kinds 60 need at least two '|' parts; for "a|b" the two parts go
                            // into their own columns and the time is updated, while a single part
                            // changes nothing.
                            case 60:
                                if (!string.IsNullOrEmpty(content))
                                {
                                    string[] pair = content.Split('|');
                                    if (pair.Length > 1)
                                    {
                                        chat[Str(113244)] = msgTime;
                                        chat[Str(246778)] = pair[0];
                                        chat[Str(246786)] = pair[1];
                                    }
                                }
                                break;
                            // An empty content clears the column to DBNull and does not keep the
                            // old value, and the node is redrawn either way.
                            case 29:
                                if (!string.IsNullOrEmpty(content))
                                {
                                    chat[Str(40730)] = content;
                                }
                                else
                                {
                                    chat[Str(40730)] = DBNull.Value;
                                }
                                UpdateChatNode(chat, null);
                                break;
                            case 59:
                                if (!string.IsNullOrEmpty(content))
                                {
                                    chat[Str(62562)] = content;
                                }
                                break;
                            case 56:
                                chat[Str(113244)] = msgTime;
                                chat[Str(194908)] = content;
                                UpdateChatNode(chat, null);
                                break;
                            // The visitor's text is written as a type-1 message with visitor,
                            // Str(0), SaidText() and the content joined into one line, and it adds
                            // one to the Str(241800) counter.
                            case 21:
                                chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(1, msgTime, string.Concat(visitor, Str(0), SaidText(), content), null, null);
                                chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                chat[Str(113244)] = msgTime;
                                break;
                            case 64:
                                {
                                    // The transfer notices come from rows of this same batch
                                    // chosen by a filter built with the chat key. Each row with a
                                    // non-empty first '|' part appends a timed notice built from
                                    // the chat's previous Str(40822) value and the target.
                                    DataRow[] transfers = e.ReveiveMsg.TMPO.Select(Str(246718) + key + Str(4040));
                                    string receivers = string.Empty;
                                    foreach (DataRow transfer in transfers)
                                    {
                                        string[] target = transfer[Str(106150)].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                        if (target.Length > 0)
                                        {
                                            chat[Str(74932)] = chat[Str(74932)] + Str(245448) + Convert.ToDateTime(transfer[Str(175224)]).ToString(Str(32536)) + Str(245492)
                                                + string.Format(TransferFormat(), chat[Str(40822)], target[0]) + Str(161980);
                                            // receivers is reassigned on each pass, so it ends up
                                            // holding the last target followed by Str(246772); any
                                            // trailing '、' characters are trimmed before it
                                            // replaces the Str(40822) column.
                                            receivers = target[0] + Str(246772);
                                        }
                                    }
                                    receivers = receivers.TrimEnd('、');
                                    chat[Str(40822)] = receivers;
                                }
                                break;
                            // The content must be an integer; anything else throws and the catch
                            // abandons the batch.
                            case 76:
                                chat[Str(114624)] = Convert.ToInt32(content);
                                UpdateChatNode(chat, null);
                                break;
                            // Keys with more than three '|' parts are treated as member lists,
                            // e.g. "|op1|op2|" splits into "", "op1", "op2", "". Text from
                            // members[1] is appended without counting; text from members[2] adds
                            // one to the counter; text from anyone else is dropped.
                            case 20:
                                {
                                    string[] members = key.Split('|');
                                    if (members.Length > 3)
                                    {
                                        // A type-4 prompt is raised only in a chat whose key
                                        // begins with the login name and only for text that does
                                        // not begin with the login name, so the operator's own
                                        // lines raise no alert.
                                        if (key.StartsWith(Str(26760) + LoginName() + Str(26760))
                                            && !content.StartsWith(LoginName() + Str(26760))
                                            && (int)chat[Str(76422)] != 1)
                                        {
                                            AddPrompt(ref prompts, key, 4, true);
                                        }
                                        if (content.StartsWith(members[1] + Str(26760)))
                                        {
                                            content = content.Remove(0, (members[1] + Str(26760)).Length);
                                            chat[Str(74932)] = chat[Str(74932)] + content;
                                        }
                                        else if (content.StartsWith(members[2] + Str(26760)))
                                        {
                                            chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                            content = content.Remove(0, (members[2] + Str(26760)).Length);
                                            chat[Str(74932)] = chat[Str(74932)] + content;
                                        }
                                    }
                                    else
                                    {
                                        // For a key with three or fewer parts, the content is
                                        // appended as it arrives, without a counter change or
                                        // prefix stripping.
                                        chat[Str(74932)] = chat[Str(74932)] + content;
                                    }
                                    chat[Str(113244)] = msgTime;
                                }
                                break;
                            case 41:
                                chat[Str(40746)] = content;
                                break;
                            // Kind 58 messages are counted in leaveCount only when they have
                            // content; that count later decides whether the notice box is shown.
                            case 58:
                                if (!string.IsNullOrEmpty(content))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, content, chat[Str(39570)], visitor);
                                    chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                    chat[Str(113244)] = msgTime;
                                    leaveCount++;
                                }
                                break;
                            case 45:
                                chat[Str(104078)] = true;
                                UpdateChatNode(chat, null);
                                break;
                            case 7:
                                {
                                    // The visitor-info record is a space-separated list of fields.
                                    // With noviewip set, the first three fields are nulled, which
                                    // String.Join turns into empty fields, and the IP lookup
                                    // further down is skipped because info[0] is then empty.
                                    string[] info = content.Split(' ');
                                    if (info.Length > 2 && pdata.noviewip)
                                    {
                                        info[0] = null;
                                        info[1] = null;
                                        info[2] = null;
                                    }
                                    // Field 14 holds the visit count, which has to be numeric. The
                                    // node is redrawn only when the count grows and is positive,
                                    // e.g. 2 to 3, not 3 to 3.
                                    if (info.Length > 14)
                                    {
                                        int oldVisits = Convert.ToInt32(chat[Str(241888)]);
                                        chat[Str(241888)] = Convert.ToInt32(info[14]);
                                        int newVisits = Convert.ToInt32(chat[Str(241888)]);
                                        if (newVisits > oldVisits && newVisits > 0)
                                        {
                                            UpdateChatNode(chat, null);
                                        }
                                    }
                                    // If the chat already has a name, a visitor area kept in
                                    // PublicData overrides field 1. Otherwise the name is derived
                                    // from the area text in field 1.
                                    if (!string.IsNullOrEmpty(chat[Str(40674)].ToString()))
                                    {
                                        if (info.Length > 2)
                                        {
                                            string area = pdata.GetVisitorArea(key);
                                            if (area != null)
                                            {
                                                info[1] = Escape(area);
                                            }
                                        }
                                    }
                                    else if (info.Length > 1 && !string.IsNullOrEmpty(info[1]))
                                    {
                                        // The area is unescaped and, when it contains a comma, its
                                        // second part is used: "A,B" gives "B", "A" stays "A".
                                        string city = Unescape(info[1]);
                                        string[] cityParts = city.Split(',');
                                        if (cityParts.Length > 1)
                                        {
                                            city = cityParts[1];
                                        }
                                        string relocated = string.Empty;
                                        // The mobile flag is field 17 and is read only when there
                                        // are more than 18 fields. It has to unescape to "True" or
                                        // "False", or Convert.ToBoolean throws.
                                        bool mobile = info.Length > 18 && !string.IsNullOrEmpty(info[17]) && Convert.ToBoolean(Unescape(info[17]));
                                        // CheckCityRelocation can replace the city through its ref
                                        // argument; the replacement is written back into field 1
                                        // escaped, so the stored info agrees with the new name.
                                        if (pdata.CheckCityRelocation(city, ref relocated, key, mobile))
                                        {
                                            city = relocated;
                                            info[1] = Escape(city);
                                        }
                                        // The derived name is city, NameSeparator() and the
                                        // Str(33538) column, the same shape that case 61 tests for
                                        // before renaming.
                                        chat[Str(40674)] = string.Concat(city, NameSeparator(), chat[Str(33538)]);
                                        visitor = GetVisitorName(chat[Str(40674)].ToString(), chat[Str(41256)].ToString(), chat[Str(33538)].ToString());
                                    }
                                    // The possibly edited fields are joined back with Str(0) and
                                    // stored, so the area and noviewip changes above are what the
                                    // chat keeps.
                                    content = string.Join(Str(0), info);
                                    chat[Str(74918)] = content;
                                    // The IP area lookup runs only with the ViewIpArea right, a
                                    // non-empty IP in field 0, an empty Str(40770) column and at
                                    // least ten fields. The filled Str(40770) column stops repeat
                                    // lookups, and field 9 must parse as an int or int.Parse
                                    // throws.
                                    if (HasRight(RightKind.ViewIpArea) && !string.IsNullOrEmpty(info[0])
                                        && string.IsNullOrEmpty(chat[Str(40770)].ToString()) && info.Length > 9)
                                    {
                                        string[] ipArea = QueryIpArea(info[0], int.Parse(info[9]));
                                        if (ipArea != null)
                                        {
                                            // The six lookup parts are stored joined by
                                            // separators. Part 1 goes into its own column, and
                                            // part 0 replaces the place part of the chat name.
                                            chat[Str(40770)] = string.Concat(new string[] { ipArea[0], Str(26760), ipArea[1], Str(26760), ipArea[2], Str(26760), ipArea[3], Str(26760), ipArea[4], Str(26760), ipArea[5] });
                                            chat[Str(240510)] = ipArea[1];
                                            chat[Str(40674)] = string.Concat(ipArea[0], NameSeparator(), chat[Str(33538)]);
                                            visitor = GetVisitorName(chat[Str(40674)].ToString(), chat[Str(41256)].ToString(), chat[Str(33538)].ToString());
                                        }
                                    }
                                    // A node redraw is triggered only when field 17 says the
                                    // visitor is on mobile; false needs nothing further.
                                    if (info.Length > 18 && !string.IsNullOrEmpty(info[17]))
                                    {
                                        string isMobile = Unescape(info[17]);
                                        if (Convert.ToBoolean(isMobile))
                                        {
                                            UpdateChatNode(chat, null);
                                        }
                                    }
                                }
                                break;
                            case 44:
                                chat[Str(74874)] = content;
                                UpdateChatNode(chat, null);
                                break;
                            case 33:
                                {
                                    // A non-empty content is wrapped by the Str(246596) format
                                    // into a tag. An empty column takes the tag as is; otherwise
                                    // the tag is appended only when the exact text is not already
                                    // in the column, so repeated tags are not duplicated.
                                    string tag = string.IsNullOrEmpty(content) ? "" : string.Format(Str(246596), content);
                                    if (chat[Str(41276)] == null || chat[Str(41276)].ToString().Length <= 0)
                                    {
                                        chat[Str(41276)] = tag;
                                    }
                                    else if (!string.IsNullOrEmpty(tag) && chat[Str(41276)].ToString().IndexOf(tag) == -1)
                                    {
                                        chat[Str(41276)] = chat[Str(41276)].ToString() + tag;
                                    }
                                    chat[Str(113244)] = msgTime;
                                }
                                break;
                            case 1:
                                chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, content, null, null);
                                chat[Str(113244)] = msgTime;
                                break;
                            case 24:
                                chat[Str(113244)] = msgTime;
                                chat[Str(240088)] = content;
                                break;
                            // The two URL kinds accept a value only when it starts, ignoring case,
                            // with one of the two Str prefixes; any other value is ignored and the
                            // URL kept before stays in pdata.
                            case 80:
                                content = Unescape(content);
                                if (!string.IsNullOrEmpty(content)
                                    && (content.StartsWith(Str(29140), StringComparison.OrdinalIgnoreCase) || content.StartsWith(Str(29174), StringComparison.OrdinalIgnoreCase)))
                                {
                                    pdata.historyurl = content;
                                }
                                break;
                            case 79:
                                content = Unescape(content);
                                if (!string.IsNullOrEmpty(content)
                                    && (content.StartsWith(Str(29140), StringComparison.OrdinalIgnoreCase) || content.StartsWith(Str(29174), StringComparison.OrdinalIgnoreCase)))
                                {
                                    pdata.pollurl = content;
                                }
                                break;
                            case 39:
                                chat[Str(240106)] = content;
                                chat[Str(74932)] = chat[Str(74932)] + Str(52522) + SystemTitleText() + Str(240128) + content + Str(52504);
                                break;
                            case 23:
                                chat[Str(113244)] = msgTime;
                                chat[Str(25820)] = content;
                                chat[Str(33524)] = msgTime;
                                break;
                            // Kind 62 carries a JSON profile. DeserializeObject returns a JArray
                            // or a value for non-object JSON, so `as JObject` gives null and the
                            // record is skipped.
                            case 62:
                                content = Unescape(content);
                                if (!string.IsNullOrEmpty(content))
                                {
                                    JObject json = JsonConvert.DeserializeObject(content) as JObject;
                                    if (json != null)
                                    {
                                        // Every field except the one read into subscribe is read
                                        // with ToString() directly, so a missing key throws
                                        // NullReferenceException and the catch abandons the rest
                                        // of the batch.
                                        string openId = json[Str(246812)].ToString();
                                        string nick = json[Str(71410)].ToString();
                                        string remark = json[Str(246828)].ToString();
                                        string province = json[Str(246852)].ToString();
                                        string headImg = json[Str(246868)].ToString();
                                        string subscribe = json[Str(246882)] == null ? "" : json[Str(246882)].ToString();
                                        string sex = json[Str(246906)].ToString();
                                        string city = json[Str(246930)].ToString();
                                        string country = json[Str(23174)].ToString();
                                        string language = json[Str(246946)].ToString();
                                        chat[Str(240088)] = openId;
                                        chat[Str(240550)] = headImg;
                                        // A non-empty remark takes priority over the nickname as
                                        // the shown name.
                                        string showName = string.IsNullOrEmpty(remark) ? nick : remark;
                                        // The name and the raw JSON are written only when the name
                                        // is empty or different, so an unchanged profile leaves
                                        // the stored JSON as it is.
                                        if (string.IsNullOrEmpty(chat[Str(40674)].ToString()) || string.Compare(chat[Str(40674)].ToString(), showName) != 0)
                                        {
                                            chat[Str(40674)] = showName;
                                            chat[Str(240348)] = json.ToString();
                                        }
                                        // The profile fields are escaped one by one before being
                                        // joined with separators, so a separator inside a nickname
                                        // or city cannot shift the fields.
                                        chat[Str(246962)] = string.Concat(new string[] {
                                            Escape(nick), Str(26760), Escape(remark), Str(26760), Escape(country), Str(26760), Escape(city), Str(26760),
                                            Escape(province), Str(26760), Escape(language), Str(26760), Escape(sex) });
                                        chat[Str(113244)] = msgTime;
                                        chat[Str(246704)] = 2;
                                        // The subscription note is added once: it is skipped when
                                        // the message HTML already contains the Str(246624) marker
                                        // that the note itself includes.
                                        if (!string.IsNullOrEmpty(subscribe)
                                            && (string.IsNullOrEmpty(chat[Str(74932)].ToString()) || chat[Str(74932)].ToString().IndexOf(Str(246624)) == -1))
                                        {
                                            chat[Str(74932)] = chat[Str(74932)] + string.Format(Str(246640), Str(246624) + subscribe);
                                        }
                                        if (json[Str(246986)] != null)
                                        {
                                            JArray list = json[Str(246986)] as JArray;
                                            int newCount = 0;
                                            int total = 0;
                                            // BuildMsgs reports through newCount how many messages
                                            // it added; the counter grows by that amount, and a
                                            // type-1 prompt is raised only for an owned chat when
                                            // newCount is above zero.
                                            chat[Str(74932)] = chat[Str(74932)] + KYJManage.BuildMsgs(list, ref newCount, ref total);
                                            chat[Str(241800)] = (int)chat[Str(241800)] + newCount;
                                            if (isMine && newCount > 0 && (int)chat[Str(76422)] != 1)
                                            {
                                                AddPrompt(ref prompts, key, 1, true);
                                            }
                                        }
                                    }
                                }
                                break;
                            case 15:
                                chat[Str(74932)] = chat[Str(74932)] + Str(246038) + content.Replace(Str(246098), Str(246108) + visitor + Str(246176)) + Str(246202);
                                chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                chat[Str(113244)] = msgTime;
                                if (isMine && (int)chat[Str(76422)] != 1)
                                {
                                    AddPrompt(ref prompts, key, 1, true);
                                }
                                break;
                            case 30:
                                {
                                    SolteTro.LR.Dialog.SetOperatorFrm.operatorkind rights = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)pdata.quanxianint;
                                    // Non-managers whose rights value has the single bit
                                    // 4398046511104 (2^42) set see HiddenContentText() in place of
                                    // the content; managers and everyone else see the content.
                                    if (!pdata.IsManager && ((long)rights & 4398046511104L) > 0L)
                                    {
                                        chat[Str(74932)] = chat[Str(74932)] + Str(246038) + HiddenContentText() + Str(246202);
                                    }
                                    else
                                    {
                                        chat[Str(74932)] = chat[Str(74932)] + Str(246038) + content + Str(246202);
                                    }
                                    chat[Str(113244)] = msgTime;
                                }
                                break;
                            case 81:
                                content = Unescape(content);
                                break;
                            case 0:
                                // Kind 0 records change the chat state. The Str(117468) value
                                // clears the Str(245346) column, which case 3 uses to decide when
                                // to set its delayed time, and restarts two time columns at the
                                // same moment.
                                if (content == Str(117468))
                                {
                                    chat[Str(245346)] = DBNull.Value;
                                    chat[Str(245286)] = DateTime.Now;
                                    chat[Str(245316)] = chat[Str(245286)];
                                }
                                else if (content == Str(65796))
                                {
                                    // A type-2 prompt for the Str(65796) value needs the chat's
                                    // service kind in pdata.serverkinds, a previous userKind below
                                    // 2 or equal to 5 or 10, and the chat owned by this operator
                                    // or by nobody.
                                    if (pdata.serverkinds.IndexOf(Str(26760) + chat[Str(106046)] + Str(26760)) > -1
                                        && (userKind < 2 || userKind == 10 || userKind == 5)
                                        && (isMine || chat[Str(39570)].ToString() == "")
                                        && (int)chat[Str(76422)] != 1)
                                    {
                                        AddPrompt(ref prompts, key, 2, true);
                                    }
                                }
                                else if (content == Str(16558))
                                {
                                    chat[Str(100176)] = true;
                                    UpdateChatNode(chat, null);
                                }
                                // The checks from here on run regardless of the if/else chain
                                // above, so one record can both change columns above and raise
                                // prompts or WeiXin notices here.
                                if (content == Str(245366) && isMine && (int)chat[Str(76422)] != 1)
                                {
                                    AddPrompt(ref prompts, key, 3, true);
                                }
                                if (content == Str(150588) && isMine && (int)chat[Str(76422)] != 1
                                    && !string.IsNullOrEmpty(chat[Str(240550)].ToString()))
                                {
                                    NotifyWeiXin(key, chat[Str(240550)].ToString(), chat[Str(240088)].ToString());
                                }
                                // For Str(117468), previous kinds 3 and 5 get no type-2 prompt
                                // here; kind 5 gets only the WeiXin notice further down and kind 3
                                // gets neither. The WeiXin notice needs a stored Str(240550)
                                // value.
                                if (userKind != 3 && userKind != 5 && content == Str(117468) && isMine && (int)chat[Str(76422)] != 1)
                                {
                                    AddPrompt(ref prompts, key, 2, true);
                                    if (!string.IsNullOrEmpty(chat[Str(240550)].ToString()))
                                    {
                                        NotifyWeiXin(key, chat[Str(240550)].ToString(), chat[Str(240088)].ToString());
                                    }
                                }
                                if (content == Str(9930))
                                {
                                    DateTime lastTime = Convert.ToDateTime(chat[Str(113244)]);
                                    // A type-5 prompt is raised when the previous Str(113244) time
                                    // is less than three minutes before this record: last 10:00
                                    // and record 10:02 gives 10:03 > 10:02, so it prompts. The old
                                    // value is read here, before it is overwritten below.
                                    if (lastTime.AddMinutes(3d) > msgTime && (int)chat[Str(76422)] != 1)
                                    {
                                        AddPrompt(ref prompts, key, 5, true);
                                    }
                                }
                                // usertokind takes the content as the chat's new kind, after all
                                // the checks above have used the old one.
                                chat["usertokind"] = content;
                                // This rereads the raw record time, so a DateTime.MinValue record
                                // stores MinValue here and not the local time substituted into
                                // msgTime.
                                chat[Str(113244)] = Convert.ToDateTime(msg[Str(175224)]);
                                if (userKind == 5 && content == Str(117468) && isMine && (int)chat[Str(76422)] != 1
                                    && !string.IsNullOrEmpty(chat[Str(240550)].ToString()))
                                {
                                    NotifyWeiXin(key, chat[Str(240550)].ToString(), chat[Str(240088)].ToString());
                                }
                                break;
                            case 78:
                                // The CRM sync runs through RunAsync and is not awaited, so the
                                // loop carries on at once.
                                RunAsync(CRM.Common.API.SyncCRMDataBaseManage);
                                break;
                            case 2:
                                {
                                    string text = content;
                                    // A signature is appended only when both SignName and
                                    // SignContent are set; AppendSign combines it with the text
                                    // before it is turned into HTML.
                                    if (!string.IsNullOrEmpty(pdata.SignName) && !string.IsNullOrEmpty(pdata.SignContent))
                                    {
                                        string sign = Str(245874) + SignText() + Str(245942);
                                        text = AppendSign(text, sign);
                                    }
                                    chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, text, chat[Str(39570)], visitor);
                                    chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                    chat[Str(113244)] = msgTime;
                                    if (isMine && (int)chat[Str(76422)] != 1)
                                    {
                                        AddPrompt(ref prompts, key, 1, true);
                                    }
                                    chat[Str(245286)] = DateTime.Now;
                                    // With NewMsgTopMode() equal to 2, a new visitor message moves
                                    // the node of an owned chat to the top of the tree straight
                                    // away.
                                    if (isMine && NewMsgTopMode() == 2)
                                    {
                                        DoChatNode_SetTop(chat);
                                    }
                                }
                                break;
                            case 12:
                                {
                                    chat[Str(113244)] = msgTime;
                                    string[] members = key.Split('|');
                                    // For member-list keys, the name becomes the last member that
                                    // is neither empty nor the chat's owner: with members "",
                                    // "op1", "op2", "" and owner "op1" it is "op2".
                                    if (key.IndexOf(Str(26760)) > -1)
                                    {
                                        foreach (string member in members)
                                        {
                                            if (member != "" && member != chat[Str(39570)].ToString())
                                            {
                                                chat[Str(40674)] = member;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For a plain key, the content becomes the chat name and
                                        // the Str(242448) column is set to 1.
                                        chat[Str(242448)] = 1;
                                        chat[Str(40674)] = content;
                                    }
                                    visitor = GetVisitorName(chat[Str(40674)].ToString(), chat[Str(41256)].ToString(), chat[Str(33538)].ToString());
                                }
                                break;
                            case 14:
                                {
                                    // File records start with a type prefix. Content that matches
                                    // Str(246242) loses 6 characters and anything else loses 5, so
                                    // content shorter than its prefix makes Remove throw.
                                    bool canOpen = content.StartsWith(Str(246228));
                                    bool isImage = content.StartsWith(Str(246242));
                                    if (isImage)
                                    {
                                        content = content.Remove(0, 6);
                                    }
                                    else
                                    {
                                        content = content.Remove(0, 5);
                                    }
                                    if (!string.IsNullOrEmpty(content))
                                    {
                                        // The shown file name comes from the last file name found
                                        // in the Str(240534) column if there is one, and otherwise
                                        // from the path itself through GetFileName.
                                        string lastFile = FindLastFileName(chat[Str(240534)].ToString());
                                        string html = Str(246258) + msgTime.ToString(Str(53064)) + Str(0);
                                        string link = string.Concat(new string[] {
                                            Str(53386), content, Str(240474), content, Str(53476),
                                            string.IsNullOrEmpty(lastFile) ? GetFileName(content) : lastFile, Str(246374) });
                                        // Images use ImageLinkFormat(); other files use
                                        // FileLinkFormat(), with the open link added only when the
                                        // content began with Str(246228). The result is appended
                                        // to both the track column and the message HTML.
                                        if (isImage)
                                        {
                                            html = html + string.Format(ImageLinkFormat(), link);
                                        }
                                        else
                                        {
                                            html = html + string.Format(FileLinkFormat(), link, canOpen ? Str(11908) + OpenFileText() + Str(53444) : "");
                                        }
                                        chat[Str(240534)] = chat[Str(240534)] + html;
                                        chat[Str(74932)] = chat[Str(74932)] + html;
                                    }
                                }
                                break;
                            case 47:
                                {
                                    // An empty result from BuildRateText adds nothing and leaves
                                    // the time column alone.
                                    string rate = BuildRateText(content);
                                    if (!string.IsNullOrEmpty(rate))
                                    {
                                        chat[Str(74932)] = chat[Str(74932)] + Str(246038) + rate + Str(246202);
                                        chat[Str(113244)] = msgTime;
                                    }
                                }
                                break;
                            case 13:
                                chat[Str(40688)] = content;
                                break;
                            case 8:
                                if (!string.IsNullOrEmpty(content))
                                {
                                    string[] page = content.Split(' ');
                                    // Page-view records need at least seven space-separated
                                    // fields. Field 0 carries the page, field 1 the URL, field 4
                                    // the keywords and field 6 the title, all escaped.
                                    if (page.Length > 6)
                                    {
                                        if (!string.IsNullOrEmpty(page[0]))
                                        {
                                            bool nodeChanged = false;
                                            // The track entry is built from the time of the
                                            // previous page view, which is then replaced, so each
                                            // entry can reflect the gap since the page before.
                                            string track = BuildTrackHtml(content, msgTime, Convert.ToDateTime(chat[Str(246388)]));
                                            chat[Str(246388)] = msgTime;
                                            if (track.IndexOf(Str(240528)) > -1)
                                            {
                                                track = track.Replace(Str(240528), Str(0));
                                            }
                                            // Track entries are appended while the Str(242488)
                                            // counter is at most 300; once it passes 300, page
                                            // views still update the title and URL below but add
                                            // no more track HTML.
                                            if ((int)chat[Str(242488)] <= 300)
                                            {
                                                chat[Str(240534)] = chat[Str(240534)] + track;
                                                chat[Str(74932)] = chat[Str(74932)] + track;
                                                chat[Str(242488)] = (int)chat[Str(242488)] + 1;
                                            }
                                            // The URL and title change only when both are
                                            // non-empty, and only then is the node redrawn.
                                            if (!string.IsNullOrEmpty(page[1]))
                                            {
                                                string title = Unescape(page[6]);
                                                if (!string.IsNullOrEmpty(title))
                                                {
                                                    chat[Str(74898)] = Unescape(page[1]);
                                                    chat[Str(40822)] = title;
                                                    nodeChanged = true;
                                                }
                                            }
                                            if (nodeChanged)
                                            {
                                                UpdateChatNode(chat, null);
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(page[4]))
                                        {
                                            string keywords = Unescape(page[4]);
                                            // The keyword list is built once per record; it is
                                            // added to the keyword column only when the exact list
                                            // is not already there, and the keyword line is added
                                            // to the message HTML only when not already present.
                                            string[] words = keywords.Split(new string[] { Str(51952) }, StringSplitOptions.RemoveEmptyEntries);
                                            string wordHtml = Str(52522) + KeywordTitle() + Str(246418);
                                            if (words.Length > 0)
                                            {
                                                string wordList = "";
                                                foreach (string word in words)
                                                {
                                                    wordHtml = wordHtml + Str(51952) + Unescape(word);
                                                    wordList = wordList + Str(51952) + Unescape(word);
                                                }
                                                if (chat[Str(240496)].ToString().IndexOf(wordList) == -1)
                                                {
                                                    chat[Str(240496)] = chat[Str(240496)] + wordList;
                                                }
                                                string wordLine = wordHtml + Str(52246);
                                                if (chat[Str(74932)].ToString().IndexOf(wordLine) == -1)
                                                {
                                                    chat[Str(74932)] = chat[Str(74932)] + wordLine;
                                                }
                                            }
                                        }
                                        string firstPage = chat[Str(74884)].ToString();
                                        // A record with an empty field 0 but a stored first page
                                        // merges its keywords into field 4 of that first page and
                                        // does not replace it; any other record replaces the
                                        // stored first page.
                                        if (string.IsNullOrEmpty(page[0]) && !string.IsNullOrEmpty(firstPage))
                                        {
                                            string[] first = firstPage.Split(' ');
                                            if (first.Length > 6)
                                            {
                                                page[4] = Unescape(page[4]);
                                                first[4] = Unescape(first[4]);
                                                // New keywords are added to the first page's field 4
                                                // only when not already present as a substring, each
                                                // one followed by Str(152468). The field is
                                                // re-escaped and the seven fields are rejoined only
                                                // if something was added.
                                                string[] newWords = Unescape(page[4]).Split(new string[] { Str(152468) }, StringSplitOptions.RemoveEmptyEntries);
                                                bool added = false;
                                                foreach (string word in newWords)
                                                {
                                                    if (string.IsNullOrEmpty(first[4]))
                                                    {
                                                        first[4] = word + Str(152468);
                                                        if (!added)
                                                        {
                                                            added = true;
                                                        }
                                                    }
                                                    else if (first[4].IndexOf(word) == -1)
                                                    {
                                                        first[4] = first[4] + word + Str(152468);
                                                        if (!added)
                                                        {
                                                            added = true;
                                                        }
                                                    }
                                                }
                                                if (added)
                                                {
                                                    chat[Str(74884)] = string.Concat(new object[] {
                                                        first[0], ' ', first[1], ' ', first[2], ' ', first[3], ' ', Escape(first[4]), ' ', first[5], ' ', first[6] });
                                                }
                                            }
                                        }
                                        else
                                        {
                                            chat[Str(74884)] = content;
                                            // The Str(243326) column is filled once, from the
                                            // first page record that replaces the first page, and
                                            // its first field also fills Str(240368); later pages
                                            // leave both unchanged.
                                            if (string.IsNullOrEmpty(chat[Str(243326)].ToString()))
                                            {
                                                chat[Str(243326)] = content;
                                                string[] entry = content.Split(' ');
                                                if (entry.Length > 0)
                                                {
                                                    chat[Str(240368)] = Unescape(entry[0]);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case 5:
                                {
                                    // wasServer is taken from the old service kind before it is
                                    // overwritten, so the prompt below fires only when an unowned
                                    // chat moves into a kind listed in pdata.serverkinds.
                                    bool wasServer = pdata.serverkinds.IndexOf(Str(26760) + chat[Str(106046)] + Str(26760)) != -1;
                                    // The content must hold "kind|text"; without '|' server[1]
                                    // throws and the catch abandons the batch.
                                    string[] server = content.Split('|');
                                    chat[Str(106046)] = server[0];
                                    chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(1, msgTime, server[1], null, null);
                                    chat[Str(113244)] = msgTime;
                                    if (chat[Str(39570)].Equals(DBNull.Value) && !wasServer
                                        && pdata.serverkinds.IndexOf(Str(26760) + server[0] + Str(26760)) != -1
                                        && (int)chat[Str(76422)] != 1)
                                    {
                                        AddPrompt(ref prompts, key, 2, true);
                                    }
                                }
                                break;
                            case 31:
                                // Notice records are told apart by their prefixes, tested in order
                                // with the first match winning. Most add one timed notice line to
                                // the message HTML; two raise only a type-2 prompt, and the last
                                // sets a time column.
                                if (content.Contains(Str(245372)) || content.Contains(Str(245406)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(VisitorClosedFormat(), visitor) + Str(161980);
                                }
                                else if (content.Equals(Str(245520)))
                                {
                                    if ((int)chat[Str(76422)] != 1)
                                    {
                                        AddPrompt(ref prompts, key, 2, true);
                                    }
                                }
                                else if (content.StartsWith(Str(245558)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(RenameNoticeFormat(), Unescape(content.Replace(Str(245558), ""))) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245590)))
                                {
                                    if ((int)chat[Str(76422)] != 1)
                                    {
                                        AddPrompt(ref prompts, key, 2, true);
                                    }
                                }
                                else if (content.StartsWith(Str(245628)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(FileNoticeFormat(), Unescape(content.Replace(Str(245628), ""))) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245674)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(VisitorNoticeFormat(), visitor, content.Replace(Str(245674), "")) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245692)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(PageNoticeFormat(), content.Replace(Str(245692), "")) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245712)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(RemarkNoticeFormat(), content.Replace(Str(245712), "")) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245732)))
                                {
                                    // The paired notice takes the name between the first two
                                    // separators and the rest after the second: "P<s>Ann<s>text"
                                    // gives "Ann" and "text". With fewer than two separators the
                                    // Substring length goes negative and throws.
                                    int first = content.IndexOf(Str(26760));
                                    int second = content.IndexOf(Str(26760), first + 1);
                                    string name = content.Substring(first + 1, second - first - 1);
                                    string rest = content.Remove(0, second + 1);
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(PairNoticeFormat(), name, Unescape(rest)) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245752)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(TipNoticeFormat(), content.Replace(Str(245752), "")) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245772)))
                                {
                                    chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(MessageNoticeFormat(), Unescape(content.Replace(Str(245772), ""))) + Str(161980);
                                }
                                else if (content.StartsWith(Str(245800)))
                                {
                                    chat[Str(245842)] = DateTime.Now;
                                }
                                break;
                            case 25:
                                // A type-2 prompt needs the Str(76422) flag unset and the chat
                                // owned by this operator or by nobody.
                                if ((int)chat[Str(76422)] != 1 && (isMine || string.IsNullOrEmpty(chat[Str(39570)].ToString())))
                                {
                                    AddPrompt(ref prompts, key, 2, true);
                                }
                                break;
                            case 61:
                                // Area updates are ignored when noviewip is set, and they need
                                // stored visitor info with at least three fields. Field 1 takes
                                // the new area and field 2 is set to HiddenIpText().
                                if (!string.IsNullOrEmpty(content) && !pdata.noviewip)
                                {
                                    string[] info = chat[Str(74918)].ToString().Split(' ');
                                    if (info.Length > 2)
                                    {
                                        string oldArea = info[1];
                                        info[1] = Escape(content);
                                        info[2] = Escape(HiddenIpText());
                                        chat[Str(74918)] = string.Join(Str(0), info);
                                        chat[Str(113244)] = msgTime;
                                        chat[Str(246794)] = content;
                                        // The chat name is rewritten only while it still equals
                                        // "old area + separator + Str(33538)", so a name set any
                                        // other way is kept.
                                        if (string.Compare(chat[Str(40674)].ToString(), string.Concat(Unescape(oldArea), NameSeparator(), chat[Str(33538)])) == 0)
                                        {
                                            chat[Str(40674)] = string.Concat(content, NameSeparator(), chat[Str(33538)]);
                                        }
                                        visitor = GetVisitorName(chat[Str(40674)].ToString(), chat[Str(41256)].ToString(), chat[Str(33538)].ToString());
                                        // The change notice is appended only when the unescaped
                                        // old area differs from the new one, so repeating the same
                                        // area adds nothing.
                                        if (string.Compare(Unescape(oldArea), content) != 0)
                                        {
                                            chat[Str(74932)] = chat[Str(74932)] + Str(245448) + msgTime.ToString(Str(32536)) + Str(245492) + string.Format(AreaChangeFormat(), Unescape(oldArea), content) + Str(161980);
                                        }
                                    }
                                }
                                break;
                            case 3:
                                {
                                    string[] members = key.Split('|');
                                    // Member-list keys follow the same rules as kind 20 (type-4
                                    // prompt, members[1] uncounted, members[2] counted), but the
                                    // text is rendered through BuildMsgHtml with the sender's
                                    // member name.
                                    if (members.Length > 3)
                                    {
                                        if (key.StartsWith(Str(26760) + LoginName() + Str(26760))
                                            && !content.StartsWith(LoginName() + Str(26760))
                                            && (int)chat[Str(76422)] != 1)
                                        {
                                            AddPrompt(ref prompts, key, 4, true);
                                        }
                                        if (content.StartsWith(members[1] + Str(26760)))
                                        {
                                            content = content.Remove(0, (members[1] + Str(26760)).Length);
                                            chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, content, members[1], visitor);
                                        }
                                        else if (content.StartsWith(members[2] + Str(26760)))
                                        {
                                            chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                            content = content.Remove(0, (members[2] + Str(26760)).Length);
                                            chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, content, members[2], visitor);
                                        }
                                        chat[Str(245316)] = DateTime.Now;
                                    }
                                    else if (!string.IsNullOrEmpty(senderName))
                                    {
                                        // Outside member-list keys, a known sender from the
                                        // WithSender split is named on the message.
                                        chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, content, senderName, visitor);
                                        chat[Str(245316)] = DateTime.Now;
                                    }
                                    else if (!IgnoreAnonymousMsg())
                                    {
                                        // A message with no sender is added only when
                                        // IgnoreAnonymousMsg() is false, and it does not update
                                        // Str(245316) the way the other branches do.
                                        chat[Str(74932)] = chat[Str(74932)] + BuildMsgHtml(kind, msgTime, content, senderName, visitor);
                                    }
                                    chat[Str(113244)] = msgTime;
                                    // The Str(245346) time is set to three seconds from now only
                                    // while it is DBNull, so the first message after case 0 clears
                                    // it fixes it and later messages leave it.
                                    if (chat[Str(245346)].Equals(DBNull.Value))
                                    {
                                        chat[Str(245346)] = DateTime.Now.AddSeconds(3d);
                                    }
                                }
                                break;
                            case 32:
                                chat[Str(41256)] = content;
                                chat[Str(113244)] = msgTime;
                                visitor = GetVisitorName(chat[Str(40674)].ToString(), chat[Str(41256)].ToString(), chat[Str(33538)].ToString());
                                break;
                            case 34:
                                chat[Str(103642)] = content;
                                UpdateChatNode(chat, null);
                                // The robot switch button is enabled only while this chat is the
                                // one on screen and the content is not Str(16558); a record for
                                // any other chat disables it.
                                robotSwitchButton.Enabled = chat["outwardid"].ToString() == pdata.currentsessionid && content != Str(16558);
                                break;
                            case 71:
                                {
                                    // A leave record sets usertokind to 11 and appends a leave
                                    // line to the track column, but not to the message HTML.
                                    chat["usertokind"] = 11;
                                    string leaveHtml = Str(53326) + msgTime.ToString(Str(175224)) + Str(0) + LeaveText();
                                    DateTime startTime;
                                    // The stay is measured from the last page-view time, or from
                                    // the chat's Str(242466) time when no page view has been
                                    // recorded.
                                    if (chat[Str(246388)].Equals(DBNull.Value))
                                    {
                                        startTime = Convert.ToDateTime(chat[Str(242466)]);
                                    }
                                    else
                                    {
                                        startTime = Convert.ToDateTime(chat[Str(246388)]);
                                    }
                                    // With a MinValue start, the plain line built above without a
                                    // duration is kept.
                                    if (startTime != DateTime.MinValue)
                                    {
                                        leaveHtml = "";
                                        // A leave time earlier than the start is moved to one
                                        // minute after the start, so the shown stay is never
                                        // negative: start 10:00, leave 09:59 gives 1 minute 0
                                        // seconds.
                                        if (msgTime < startTime)
                                        {
                                            msgTime = startTime.AddMinutes(1d);
                                        }
                                        TimeSpan stay = msgTime - startTime;
                                        // Whole minutes come from floor(TotalMinutes) and seconds
                                        // from the seconds component: start 10:00:00 and leave
                                        // 10:02:30 give 2 and 30.
                                        double minutes = Math.Floor(stay.TotalMinutes);
                                        int seconds = stay.Seconds;
                                        // A stay under one second would show as 0 minutes 0
                                        // seconds, so it is shown as one second.
                                        if (minutes + seconds == 0d)
                                        {
                                            seconds = 1;
                                        }
                                        leaveHtml = leaveHtml + string.Format(DurationFormat(), minutes, seconds);
                                        leaveHtml = leaveHtml + Str(0) + msgTime.ToString(Str(175224));
                                        leaveHtml = Str(53326) + leaveHtml + Str(0) + LeaveText();
                                    }
                                    chat[Str(240534)] = chat[Str(240534)] + leaveHtml;
                                    chat[Str(243378)] = msgTime;
                                }
                                break;
                            case 6:
                                {
                                    chat[Str(113244)] = msgTime;
                                    chat[Str(39570)] = content;
                                    // The owner column takes the new operator. The Str(40854) list
                                    // records each operator once as "name<sep>", e.g. "a<sep>"
                                    // plus "b" gives "a<sep>b<sep>", with repeats detected by
                                    // substring search.
                                    string served = chat[Str(40854)].ToString();
                                    if (string.IsNullOrEmpty(served))
                                    {
                                        chat[Str(40854)] = content + Str(26760);
                                    }
                                    else if (served.IndexOf(content + Str(26760)) == -1)
                                    {
                                        chat[Str(40854)] = string.Concat(chat[Str(40854)], content, Str(26760));
                                    }
                                }
                                break;
                            case 26:
                                {
                                    // Card records need "first|second". The visitor placeholder
                                    // and the two unescaped parts are put into CardTemplate(), the
                                    // counter goes up by one, and owned chats get a type-1 prompt.
                                    string[] card = content.Split('|');
                                    if (card.Length > 1)
                                    {
                                        chat[Str(74932)] = chat[Str(74932)] + Str(246038)
                                            + CardTemplate().Replace(Str(246098), Str(246108) + visitor + Str(246176)).Replace(Str(246566), Unescape(card[1])).Replace(Str(246580), Unescape(card[0]))
                                            + Str(246202);
                                        chat[Str(241800)] = (int)chat[Str(241800)] + 1;
                                        chat[Str(113244)] = msgTime;
                                        if (isMine && (int)chat[Str(76422)] != 1)
                                        {
                                            AddPrompt(ref prompts, key, 1, true);
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    // The notice box appears only when leave messages arrived and LeaveMsgNotice()
                    // allows it. Sound and bringing the main window forward follow only when
                    // ShowNotice returns true, each under its own PublicData switch.
                    if (leaveCount > 0 && LeaveMsgNotice())
                    {
                        if (NoticeBox().ShowNotice(SolteTro.LR.Dialog.NoticeType.LeaveMsg, leaveCount))
                        {
                            if (pdata.NoticeSound == 1)
                            {
                                PlaySound(NoticeSoundFile());
                            }
                            if (pdata.NoticePopmain == 1)
                            {
                                SwitchVisible(true);
                            }
                        }
                        // Removing the handler before adding it keeps NoticeClick subscribed once,
                        // however many batches show the notice.
                        NoticeBox().NoticeClick -= new EventHandler(NoticeBox_Click);
                        NoticeBox().NoticeClick += new EventHandler(NoticeBox_Click);
                    }
                    else
                    {
                        // A batch with no leave messages hides the notice and unsubscribes the
                        // click handler.
                        NoticeBox().HideNotice();
                        NoticeBox().NoticeClick -= new EventHandler(NoticeBox_Click);
                    }

                    // Only rows changed since the commit before the loop are redrawn.
                    // GetChanges().Tables[0] means this pass covers the first table of pdata.ods
                    // only.
                    bool inCurrent = false;
                    if (pdata.ods.HasChanges())
                    {
                        // chatTree is disabled while nodes are redrawn; the finally block
                        // re-enables it if DoChatNode throws.
                        chatTree.Enabled = false;
                        foreach (DataRow changed in pdata.ods.GetChanges().Tables[0].Rows)
                        {
                            if (!inCurrent)
                            {
                                // Once any changed row turns out to be the chat open on screen,
                                // inCurrent stays true, so the current chat is redrawn once after
                                // the loop and not once per row.
                                inCurrent = pdata.currentsessionid == changed["outwardid"].ToString();
                            }
                            // When DoChatNode returns false, a prompt entry of type -1 with false
                            // as the last argument is queued for that chat.
                            if (!DoChatNode(changed))
                            {
                                AddPrompt(ref prompts, changed["outwardid"].ToString(), -1, false);
                            }
                        }
                        chatTree.Enabled = true;
                        // Committing here makes the next batch's GetChanges report only its own
                        // edits.
                        pdata.ods.AcceptChanges();
                    }
                    if (inCurrent)
                    {
                        ShowCurrentChat(null);
                    }
                    // Prompts are shown only once maxwordid is no longer -1, and it is tested
                    // before being raised below, so a batch processed while it is still -1 updates
                    // data without alerts.
                    if (pdata.maxwordid != -1)
                    {
                        prompts.AcceptChanges();
                        ShowPrompts(prompts);
                    }
                    if (tmpDs != null && tmpDs.TMPO.Rows.Count > 0)
                    {
                        // Kind-52 rows are saved on a background thread so the handler does not
                        // wait on the save; being a background thread, it does not keep the
                        // process alive on exit.
                        Thread saveThread = new Thread(new ParameterizedThreadStart(SaveTmpMessages));
                        saveThread.IsBackground = true;
                        saveThread.Start(tmpDs);
                    }
                    // Each mark only grows, and it is set only when this point is reached; an
                    // exception or early return earlier leaves all three unchanged.
                    if (pdata.maxwordid < maxWord)
                    {
                        pdata.maxwordid = maxWord;
                    }
                    if (pdata.maxotick < maxTick)
                    {
                        pdata.maxotick = maxTick;
                    }
                    if (pdata.maxtmpid < maxTmp)
                    {
                        pdata.maxtmpid = maxTmp;
                    }
                }
                catch (Exception err)
                {
                    // Any failure in the batch is logged, not rethrown, and later stages of that
                    // batch do not run.
                    WriteLog(Str(247004) + err.ToString());
                }
            }
            finally
            {
                // Runs on every exit, including the early returns and the catch, so chatTree is
                // never left disabled.
                if (!chatTree.Enabled)
                {
                    chatTree.Enabled = true;
                }
            }
        }
    }
}

/*
 * Holds three members of the note viewer form: one rebuilds the table of note kinds and the menu
 * that lists them, one handles grid cell formatting, which turns stored status and kind values
 * into display text and colours, and one fills an email form from the selected note. The formatter
 * looks names up in the kind table, so that table should be rebuilt before the grid is drawn
 * again. The email method reads whichever binding source belongs to the selected tab and reuses a
 * SendEmail form that is already open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void buildnotekindtb(string input, bool isnewthread)
        {
            // Rows hold a display name, a kind number and a flag, which is 1 for built-in kinds
            // and 0 for kinds added from input.
            notekindtb.Clear();
            notekindtb.Rows.Add(new object[] { "", 0, 1 });
            // The two extra kinds, numbers 1 and 2, are added only for the ATC unit, so kinds 0
            // and 3 are always present.
            if (PublicData.Instance.unit == "ATC")
            {
                notekindtb.Rows.Add(new object[] { "管制單位", 1, 1 });
                notekindtb.Rows.Add(new object[] { "VOLMET", 2, 1 });
            }
            notekindtb.Rows.Add(new object[] { "備忘紀錄", 3, 1 });

            // Input is a comma-separated list of name|number pairs, for example
            // "Engine|5,Cabin|7". Empty entries, entries without exactly one bar, and entries with
            // an empty name are skipped.
            if (!string.IsNullOrEmpty(input))
            {
                string[] group_array = input.Split(',');
                for (int j = 0; j < group_array.Length; j++)
                {
                    string x = group_array[j];
                    if (x == string.Empty)
                    {
                        continue;
                    }
                    string[] split = x.Split('|');
                    if (split.Length != 2 || split[0] == string.Empty)
                    {
                        continue;
                    }
                    // A number that is not an integer makes Convert.ToInt32 throw. Numbers below 4
                    // are skipped, so input can never rename a built-in kind.
                    if (Convert.ToInt32(split[1]) < 4)
                    {
                        continue;
                    }
                    // Find uses the table's primary key. A known number has its name replaced, so
                    // a duplicate number keeps the last name given.
                    DataRow dr = notekindtb.Rows.Find(split[1]);
                    if (dr != null)
                    {
                        dr["note_kind_name"] = split[0].Trim();
                    }
                    else
                    {
                        notekindtb.Rows.Add(new object[] { split[0].Trim(), split[1], 0 });
                    }
                }
            }

            // With isnewthread set, only the table is rebuilt and the menu is left alone.
            if (isnewthread)
            {
                return;
            }

            // Items are removed from the front until two remain, so the last two menu items are
            // kept and the old kind items go.
            while (uja60lwXAcF.Items.Count > 2)
            {
                uja60lwXAcF.Items.RemoveAt(0);
            }

            // Only kinds numbered 4 or more get menu items, sorted by number and inserted above
            // the two kept items, each tagged with its kind number.
            DataRow[] row = notekindtb.Select("row_number >= 4", "row_number");
            int i = 0;
            for (int j = 0; j < row.Length; j++)
            {
                DataRow dr = row[j];
                ToolStripMenuItem tsmi = new ToolStripMenuItem(dr[0].ToString());
                tsmi.Tag = dr[1];
                uja60lwXAcF.Items.Insert(i, tsmi);
                i++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xrS606WCxxh(object a, DataGridViewCellFormattingEventArgs b)
        {
            string columnName = pqd60Fyuqvw.Columns[b.ColumnIndex].Name;

            // The status text is made from the row's closed and reply cells. For example, closed
            // "True" with reply "ok" gives "Closed Replied " in gray bold italic. An open row with
            // no reply gives "Open No reply " in black.
            if (columnName == "status")
            {
                object value = pqd60Fyuqvw["closed", b.RowIndex].Value;
                bool closed = value != null && value.ToString() == "True";
                object reply = pqd60Fyuqvw["reply", b.RowIndex].Value;
                bool replied = reply != null && !string.IsNullOrEmpty(reply.ToString());

                string s = (closed ? "Closed" : "Open") + " ";
                s = s + (replied ? "Replied" + " " : "No reply" + " ");
                b.Value = s;

                if (replied)
                {
                    if (closed)
                    {
                        b.CellStyle.ForeColor = Color.Gray;
                        b.CellStyle.Font = new Font(b.CellStyle.Font, FontStyle.Bold | FontStyle.Italic);
                    }
                    else
                    {
                        b.CellStyle.ForeColor = Color.Blue;
                        b.CellStyle.Font = new Font(b.CellStyle.Font, FontStyle.Italic);
                    }
                }
                else
                {
                    if (closed)
                    {
                        b.CellStyle.ForeColor = Color.Red;
                        b.CellStyle.Font = new Font(b.CellStyle.Font, FontStyle.Bold);
                    }
                    else
                    {
                        b.CellStyle.ForeColor = Color.Black;
                    }
                }
                return;
            }

            // The message text is trimmed only when it contains "ERROR". A null cell value would
            // throw at ToString.
            if (columnName == "message")
            {
                string s = b.Value.ToString();
                if (s.IndexOf("ERROR") > -1)
                {
                    b.Value = s.Trim();
                }
                return;
            }

            // The stored kind number is shown as the kind's name. A number missing from the table,
            // or a kind with an empty name, is shown as "Unknown".
            if (columnName == "note_kind")
            {
                string s = "";
                DataRow dr = notekindtb.Rows.Find(b.Value);
                if (dr != null)
                {
                    s = dr[0].ToString();
                }
                if (s == string.Empty)
                {
                    s = "Unknown";
                }
                b.Value = s;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void s9c60qhF0Um()
        {
            object v = null;
            // Each tab has its own binding source, so the note sent is the current row of the
            // visible tab. With no current row nothing happens.
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
            {
                v = eAp60LCpQ7V.Current;
            }
            else
            {
                v = YXb6mdfp7gE.Current;
            }
            if (v == null)
            {
                return;
            }

            DataRowView view = (DataRowView)v;
            SendEmail email = null;
            bool found = false;
            // An open form named "SendEmail" is reused so that only one such window is used.
            for (int count = 0; count < Application.OpenForms.Count; count++)
            {
                if (Application.OpenForms[count].Name == "SendEmail")
                {
                    email = Application.OpenForms[count] as SendEmail;
                    found = true;
                    break;
                }
            }
            if (email == null)
            {
                email = new SendEmail();
            }

            email.kind = a6N6mS6i6XI.SelectedIndex;
            // The cast throws if activity_log_id is not stored as an int.
            email.notid = (int)view.Row["activity_log_id"];

            string[] fonts = PublicData.Instance.fonts.Split('|');
            // A fonts string with fewer than six bar-separated fields is reset to five bars, which
            // splits into six fields, so indexes 0, 2 and 4 are in range.
            if (!(fonts.Length > 5))
            {
                PublicData.Instance.fonts = "|||||";
                fonts = PublicData.Instance.fonts.Split('|');
            }

            email.htmlEdit21.Text = string.Concat(new string[]
            {
                "<font face=\"",
                Font.Name,
                "\" size=\"4\" color=\"#660033\">▓▓▓▓▓▓ ",
                fonts[0],
                " ▓▓▓▓▓▓</font><font face=\"",
                Font.Name,
                "\" size=\"3\"> ",
                Font.Name,
                " </font><font face=\"",
                Font.Name,
                "\" size=\"3\">",
                fonts[4],
                " </b></font><font face=\"",
                Font.Name,
                "\" size=\"3\">",
                fonts[0],
                "</font><font face=\"",
                Font.Name,
                "\" size=\"3\">",
                fonts[2],
                "</font>"
            });

            // The recipient list is reduced to the note's reg value, which is preselected.
            email.comboBox2.Items.Clear();
            email.comboBox2.Items.Add(view.Row["reg"].ToString());
            email.comboBox2.SelectedIndex = 0;

            string format = "{0} {1} {2} {3}";
            email.Text = string.Format(format, new string[]
            {
                view.Row["note_kind_name"].ToString(),
                view.Row["subject"].ToString(),
                view.Row["creator"].ToString(),
                view.Row["create_time"].ToString().Trim()
            });

            // Only a newly created form is shown with this form as owner. A reused form is shown,
            // raised and focused instead.
            if (!found)
            {
                email.Show(this);
            }
            else
            {
                email.Show();
                email.BringToFront();
                email.Activate();
            }
        }
    }
}

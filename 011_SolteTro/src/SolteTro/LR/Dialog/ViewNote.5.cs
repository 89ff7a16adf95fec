/*
 * Code for the note viewer form: closing it, building the note-kind table and its menu, formatting
 * note grid cells, and opening an email form for the current note. notekindtb is shared state:
 * buildnotekindtb fills it, and NoteGrid_CellFormatting reads it to turn stored kind ids into
 * names, so the table must be built before the grid formats its kind column. SendNoteByEmail reads
 * the current row from lsGqC3dfver and uses the shared font list in PublicData, which it may
 * reset.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : Form
    {
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // If MxHqCDYCFtq is running, cancellation is requested first, and then the loop pumps
            // messages until IsBusy clears, so the form closes only after that work has stopped.
            if (MxHqCDYCFtq.IsBusy)
            {
                MxHqCDYCFtq.CancelAsync();
            }
            while (MxHqCDYCFtq.IsBusy)
            {
                Application.DoEvents();
            }
            Close();
        }

        public void buildnotekindtb(string input, bool isnewthread)
        {
            // The table is rebuilt from scratch on every call: a blank row with id 0 comes first,
            // two extra built-in kinds are added only for one UI culture, and kind 3 is always
            // added.
            notekindtb.Clear();
            notekindtb.Rows.Add("", 0, 1);
            if (CultureInfo.CurrentUICulture.Name == StringTable.Get(63752))
            {
                notekindtb.Rows.Add(Lang.NoteKindOne, 1, 1);
                notekindtb.Rows.Add(Lang.NoteKindTwo, 2, 1);
            }
            notekindtb.Rows.Add(Lang.NoteKindThree, 3, 1);

            // Input is a comma-separated list of "encodedName|key" entries. For example,
            // "abc|1234,,x|12" decodes "abc" and either renames the existing row found by key
            // "1234" or adds it with the third column set to 0. The empty entry is skipped, and
            // "x|12" is dropped because its key is shorter than four characters.
            if (!string.IsNullOrEmpty(input))
            {
                string[] entries = input.Split(',');
                for (int index = 0; index < entries.Length; index++)
                {
                    string entry = entries[index];
                    if (entry == string.Empty)
                    {
                        continue;
                    }
                    string[] pair = entry.Split('|');
                    if (pair.Length != 2 || pair[0] == string.Empty)
                    {
                        continue;
                    }
                    if (pair[1].Length >= 4)
                    {
                        DataRow row = notekindtb.Rows.Find(pair[1]);
                        if (row != null)
                        {
                            row[StringTable.Get(20844)] = Utils.DecodeText(pair[0]);
                        }
                        else
                        {
                            notekindtb.Rows.Add(Utils.DecodeText(pair[0]), pair[1], 0);
                        }
                    }
                }
            }

            // For a new thread only the table is refreshed and the menu is left as it is.
            if (isnewthread)
            {
                return;
            }

            // Items are removed from the front until only the last two remain. The selected kinds
            // are then inserted ahead of those two, in the order Select returns them, so repeated
            // calls do not pile up duplicates.
            while (HwRqDcgfL0K.Items.Count > 2)
            {
                HwRqDcgfL0K.Items.RemoveAt(0);
            }

            DataRow[] kinds = notekindtb.Select(StringTable.Get(339772), StringTable.Get(127550));
            int position = 0;
            for (int index = 0; index < kinds.Length; index++)
            {
                DataRow kind = kinds[index];
                ToolStripMenuItem item = new ToolStripMenuItem(kind[0].ToString());
                item.Tag = kind[1];
                HwRqDcgfL0K.Items.Insert(position, item);
                position++;
            }
        }

        private void NoteGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The status text joins a flagged word and a replied word, each followed by the same
            // separator, and the four flag/reply combinations each get their own color. For
            // example, a flagged note with no reply shows FlaggedText, separator, NotRepliedText,
            // separator, in bold FlaggedNoReply color.
            if (pcAqCRKYonQ.Columns[e.ColumnIndex].Name == StringTable.Get(175148))
            {
                object flagValue = pcAqCRKYonQ[StringTable.Get(175588), e.RowIndex].Value;
                bool isFlagged = flagValue != null && flagValue.ToString() == StringTable.Get(16558);
                object replyValue = pcAqCRKYonQ[StringTable.Get(175822), e.RowIndex].Value;
                bool hasReply = replyValue != null && !string.IsNullOrEmpty(replyValue.ToString());

                string text = isFlagged
                    ? Lang.FlaggedText + StringTable.Get(123994)
                    : Lang.NotFlaggedText + StringTable.Get(123994);
                text = text + (hasReply
                    ? Lang.RepliedText + StringTable.Get(123994)
                    : Lang.NotRepliedText + StringTable.Get(123994));
                e.Value = text;

                if (!hasReply && isFlagged)
                {
                    e.CellStyle.ForeColor = NoteColors.FlaggedNoReply;
                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                }
                else if (hasReply && isFlagged)
                {
                    e.CellStyle.ForeColor = NoteColors.FlaggedReplied;
                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold | FontStyle.Italic);
                }
                else if (!hasReply && !isFlagged)
                {
                    e.CellStyle.ForeColor = NoteColors.Plain;
                }
                else if (hasReply && !isFlagged)
                {
                    e.CellStyle.ForeColor = NoteColors.Replied;
                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                }
            }
            else if (pcAqCRKYonQ.Columns[e.ColumnIndex].Name == StringTable.Get(175504))
            {
                // The text is decoded only when it contains the marker string. Otherwise it is
                // shown as stored.
                string text = e.Value.ToString();
                if (text.IndexOf(StringTable.Get(181366)) > -1)
                {
                    e.Value = Utils.DecodeText(text);
                }
            }
            else if (pcAqCRKYonQ.Columns[e.ColumnIndex].Name == StringTable.Get(25808))
            {
                // The cell's stored kind is looked up by the table's primary key. A missing row,
                // or a row with an empty name such as the blank row, is shown as the unknown kind.
                string kindName = "";
                DataRow row = notekindtb.Rows.Find(e.Value);
                if (row != null)
                {
                    kindName = row[0].ToString();
                }
                if (kindName == string.Empty)
                {
                    kindName = Lang.UnknownNoteKind;
                }
                e.Value = kindName;
            }
        }

        private void SendNoteByEmail()
        {
            object current = lsGqC3dfver.Current;
            if (current == null)
            {
                return;
            }
            DataRowView view = (DataRowView)current;
            // This check runs before the new form is created, so it only sees email forms that
            // were already open.
            bool isOpen = false;
            for (int index = 0; index < Application.OpenForms.Count; index++)
            {
                if (Application.OpenForms[index].Name == StringTable.Get(181374))
                {
                    isOpen = true;
                    break;
                }
            }

            SendEmail emailForm = new SendEmail();
            emailForm.notid = (int)view.Row[StringTable.Get(25964)];

            // The font list needs more than five pipe-separated parts because indexes 0, 2 and 4
            // are read below. A shorter list is replaced in the shared PublicData with a default
            // and split again, so the reset lasts beyond this call.
            string[] fonts = PublicData.Instance.fonts.Split('|');
            if (fonts.Length <= 5)
            {
                PublicData.Instance.fonts = StringTable.Get(68908);
                fonts = PublicData.Instance.fonts.Split('|');
            }

            // The document markup is put together from fixed fragments, this form's font name and
            // three entries from the font list.
            emailForm.htmlEdit21.DocumentText = string.Concat(new string[]
            {
                StringTable.Get(181396),
                Font.Name,
                StringTable.Get(15066),
                fonts[0],
                StringTable.Get(177290),
                Font.Name,
                StringTable.Get(181162),
                Font.Name,
                StringTable.Get(95558),
                Font.Name,
                StringTable.Get(95648),
                fonts[4],
                StringTable.Get(14696),
                Font.Name,
                StringTable.Get(95648),
                fonts[0],
                StringTable.Get(14824),
                Font.Name,
                StringTable.Get(95648),
                fonts[2],
                StringTable.Get(151880)
            });

            // The recipient list holds exactly one entry, taken from the note row, and it is
            // selected.
            emailForm.comboBox2.Items.Clear();
            emailForm.comboBox2.Items.Add(view.Row[StringTable.Get(175406)].ToString());
            emailForm.comboBox2.SelectedIndex = 0;

            string format = Lang.EmailSubjectFormat;
            // The window title fills the localized format with four row values, and the last of
            // them is passed through Utils.ToDisplayText.
            emailForm.Text = string.Format(format, new string[]
            {
                view.Row[StringTable.Get(20844)].ToString(),
                view.Row[StringTable.Get(175224)].ToString(),
                view.Row[StringTable.Get(175652)].ToString(),
                Utils.ToDisplayText(view.Row[StringTable.Get(126596)].ToString())
            });

            // With no email form already open, the new one is owned by this form. Otherwise it is
            // shown unowned and brought to the front.
            if (!isOpen)
            {
                emailForm.Show(this);
            }
            else
            {
                emailForm.Show();
                emailForm.BringToFront();
                emailForm.Activate();
            }
        }
    }
}

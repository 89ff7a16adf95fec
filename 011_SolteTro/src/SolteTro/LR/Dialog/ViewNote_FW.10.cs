/*
 * Lets the user filter the note rows shown on either of two tabs, and edit keyword settings. The
 * first handler fills a filter dialog with choices taken from the active tab's note rows and
 * restores that tab's last filter values. On OK it saves the new values and passes them to
 * Q8R60eEam3R, which builds a LIKE/AND filter expression. That expression is assigned to the
 * Filter of that tab's view. Each tab keeps its own six saved filter fields, so the two filters
 * stay independent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Serialization;
using mshtml;
using System.Management;

using C1.Win.C1FlexGrid;

using SolteTro.LR.Report;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : System.Windows.Forms.Form
    {
        private void PpB60yLeyG0(object a, EventArgs b)
        {
            // comboBox3 offers an empty entry plus the four owner/group scope pairs, each joined
            // by ';'. Q8R60eEam3R splits the chosen text on that same ';' to rebuild the owner and
            // group flags.
            NotesFilter NotesFilter2 = new NotesFilter();
            NotesFilter2.comboBox3.Items.Add("");
            NotesFilter2.comboBox3.Items.Add(String.Concat(OwnerScope, ";", GroupScope));
            NotesFilter2.comboBox3.Items.Add(String.Concat(OwnerScope, ";", OtherGroupScope));
            NotesFilter2.comboBox3.Items.Add(String.Concat(OtherOwnerScope, ";", GroupScope));
            NotesFilter2.comboBox3.Items.Add(String.Concat(OtherOwnerScope, ";", OtherGroupScope));

            string comboText1 = "";
            string comboText2 = "";
            string comboText4 = "";
            NotesDS notesDS = new NotesDS();
            // LNQ6mEg5me4 being the selected tab picks GFZ6m0WqGRi, otherwise hjy6mm4DCl3; the
            // same test later picks which saved fields and which view to use, and the new NotesDS
            // created just above is always replaced.
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                notesDS = GFZ6m0WqGRi;
            else
                notesDS = hjy6mm4DCl3;

            // Fills comboBox1, comboBox2 and comboBox4 with the distinct non-empty values of three
            // columns, in row order.
            foreach (DataRow dr in notesDS.note_record.Rows)
            {
                comboText1 = dr["VERTICALName"].ToString();
                if (comboText1 != "" && NotesFilter2.comboBox1.Items.Contains(comboText1) == false)
                    NotesFilter2.comboBox1.Items.Add(comboText1);
                comboText2 = dr["BKGRPCODE"].ToString();
                if (!String.IsNullOrEmpty(comboText2))
                {
                    // Keeps only the part before the first '-', e.g. "AB-12" becomes "AB"; because
                    // the filter uses LIKE 'AB%', choosing it matches every code with that prefix.
                    if (comboText2.IndexOf("-") > -1)
                        comboText2 = comboText2.Substring(0, comboText2.IndexOf("-"));
                    if (NotesFilter2.comboBox2.Items.Contains(comboText2) == false)
                        NotesFilter2.comboBox2.Items.Add(comboText2);
                }
                comboText4 = dr["NoteKind"].ToString();
                // This continue only skips the NoteKind step, since that step is the last one in
                // the loop body.
                if (String.IsNullOrEmpty(comboText4))
                    continue;
                // Kinds longer than 7 characters are cut to their first 7, which still match as a
                // LIKE prefix.
                if (comboText4.Length > 7)
                    comboText4 = comboText4.Substring(0, 7);
                if (NotesFilter2.comboBox4.Items.Contains(comboText4) == false)
                    NotesFilter2.comboBox4.Items.Add(comboText4);
            }
            // comboBox5 shows NoteKind text but yields note_type as its value, and that value
            // becomes the note_type clause.
            NotesFilter2.comboBox5.DataSource = notekindtb;
            NotesFilter2.comboBox5.DisplayMember = "NoteKind";
            NotesFilter2.comboBox5.ValueMember = "note_type";
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
            {
                NotesFilter2.comboBox1.Text = Ev76moPimKu;
                NotesFilter2.comboBox2.Text = vBC6mp1Dao0;
                NotesFilter2.comboBox3.Text = v7H6mzYT4cM;
                NotesFilter2.comboBox4.Text = aD56d9tTDPZ;
                NotesFilter2.textBox1.Text = zeD6d66ulqI;
                NotesFilter2.comboBox5.SelectedValue = Convert.ToInt32(wFZ6dqM5pNc);
            }
            else
            {
                NotesFilter2.comboBox1.Text = fq16dSnPE8g;
                NotesFilter2.comboBox2.Text = deM6dE9Tv7U;
                NotesFilter2.comboBox3.Text = EYN6dMAiXO0;
                NotesFilter2.comboBox4.Text = mJw6dcaTFPZ;
                NotesFilter2.textBox1.Text = zDW6d8pd5oK;
                NotesFilter2.comboBox5.SelectedValue = Convert.ToInt32(tAl6dgMOTeS);
            }
            // Cancel returns before anything is saved, so both the stored values and the current
            // filter stay as they were.
            if (NotesFilter2.ShowDialog(this) != DialogResult.OK)
                return;

            string str = "";
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
            {
                Ev76moPimKu = (string)NotesFilter2.comboBox1.Text;
                vBC6mp1Dao0 = (string)NotesFilter2.comboBox2.Text;
                v7H6mzYT4cM = (string)NotesFilter2.comboBox3.Text;
                aD56d9tTDPZ = (string)NotesFilter2.comboBox4.Text;
                zeD6d66ulqI = (string)NotesFilter2.textBox1.Text;
                wFZ6dqM5pNc = NotesFilter2.comboBox5.SelectedValue.ToString();
                str = Q8R60eEam3R(Ev76moPimKu, vBC6mp1Dao0, v7H6mzYT4cM, aD56d9tTDPZ, zeD6d66ulqI, wFZ6dqM5pNc);
            }
            else
            {
                fq16dSnPE8g = (string)NotesFilter2.comboBox1.Text;
                deM6dE9Tv7U = (string)NotesFilter2.comboBox2.Text;
                EYN6dMAiXO0 = (string)NotesFilter2.comboBox3.Text;
                mJw6dcaTFPZ = (string)NotesFilter2.comboBox4.Text;
                zDW6d8pd5oK = (string)NotesFilter2.textBox1.Text;
                tAl6dgMOTeS = NotesFilter2.comboBox5.SelectedValue.ToString();
                str = Q8R60eEam3R(fq16dSnPE8g, deM6dE9Tv7U, EYN6dMAiXO0, mJw6dcaTFPZ, zDW6d8pd5oK, tAl6dgMOTeS);
            }
            if (a6N6mS6i6XI.SelectedTab == LNQ6mEg5me4)
                eAp60LCpQ7V.Filter = str;
            else
                YXb6mdfp7gE.Filter = str;
        }

        /// <summary>
        /// Adds one clause for each non-empty argument, joined by AND, and doubles single quotes so
        /// the value stays inside the string literal. Example: a="O'Neil" with the others empty and
        /// f="0" gives "(VERTICALName LIKE 'O''Neil%')".
        /// </summary>
        private string Q8R60eEam3R(string a, string b, string c, string d, string e, string f)
        {
            string qstr = "";
            string[] msgarry;
            string[] qname;
            // The test runs on the untrimmed text, so an all-space value still adds a clause, LIKE
            // '%'.
            if (a != "")
                qstr = String.Concat(qstr, "(VERTICALName LIKE '", a.Trim().Replace("'", "''"), "%')");
            if (b != "")
            {
                qname = new string[5];
                qname[0] = qstr;
                qname[1] = qstr != "" ? " AND " : "";
                qname[2] = "(BKGRPCODE LIKE '";
                qname[3] = b.Trim().Replace("'", "''");
                qname[4] = "%')";
                qstr = String.Concat(qname);
            }
            if (c != "")
            {
                msgarry = c.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Only text that splits into exactly two parts adds flags; anything else adds no
                // owner or group clause. Example: OwnerScope;OtherGroupScope gives "(owner_flag =
                // 1) AND (group_flag = 0)".
                if (msgarry.Length == 2)
                {
                    if (msgarry[0] == OwnerScope)
                        qstr = String.Concat(qstr, qstr != "" ? " AND " : "", "(owner_flag = 1)");
                    else
                        qstr = String.Concat(qstr, qstr != "" ? " AND " : "", "(owner_flag = 0)");
                    if (msgarry[1] == GroupScope)
                        qstr = String.Concat(qstr, qstr != "" ? " AND " : "", "(group_flag = 1)");
                    else
                        qstr = String.Concat(qstr, qstr != "" ? " AND " : "", "(group_flag = 0)");
                }
            }
            if (d != "")
            {
                qname = new string[5];
                qname[0] = qstr;
                qname[1] = qstr != "" ? " AND " : "";
                qname[2] = "(NoteKind LIKE '";
                qname[3] = d.Trim().Replace("'", "''");
                qname[4] = "%')";
                qstr = String.Concat(qname);
            }
            // "0" and "" both mean no note-kind restriction; the value is inserted unquoted, so
            // the comparison is numeric.
            if (f != "" && f != "0")
                qstr = String.Concat(qstr, qstr != "" ? " AND " : "", "note_type=", f);
            // e is searched as a substring of t1 to t5, joined by OR. The outer parentheses stop
            // those ORs from mixing with the AND clauses before them.
            if (e != "")
            {
                e = e.Trim().Replace("'", "''");
                qname = new string[13];
                qname[0] = qstr;
                qname[1] = qstr != "" ? " AND " : "";
                qname[2] = "(t1 LIKE '%";
                qname[3] = e;
                qname[4] = "%' OR t2 LIKE '%";
                qname[5] = e;
                qname[6] = "%' OR t3 LIKE '%";
                qname[7] = e;
                qname[8] = "%' OR t4 LIKE '%";
                qname[9] = e;
                qname[10] = "%' OR t5 LIKE '%";
                qname[11] = e;
                qname[12] = "%')";
                qstr = String.Concat(qname);
            }
            return qstr;
        }

        /// <summary>
        /// Opens the keyword dialog with the current lines, index and table. The dialog's lines and
        /// index are copied back only when it returns OK and sets _Update.
        /// </summary>
        private void XJi60Xji4P4(object a, EventArgs b)
        {
            frmFilterKeywords ConfigDialog2 = new frmFilterKeywords();
            ConfigDialog2.configedline = Vh66miGyefG;
            ConfigDialog2.KeywordIndex = LiE6m3XiCmO;
            ConfigDialog2.tb = Bdf6mfJCeEM;
            if (ConfigDialog2.ShowDialog() != DialogResult.OK)
                return;
            if (!ConfigDialog2._Update)
                return;
            Vh66miGyefG = (string[])ConfigDialog2.configedline;
            LiE6m3XiCmO = ConfigDialog2.KeywordIndex;
            // Clicks COs6mZliXCh in code, so that button's own handler runs after the keyword
            // settings change.
            COs6mZliXCh.PerformClick();
        }
    }
}

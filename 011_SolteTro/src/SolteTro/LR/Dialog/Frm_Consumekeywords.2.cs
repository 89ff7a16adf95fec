/*
 * Keeps a dialog's working keyword dataset OFGMcoeWvvu in step with a flat keyword string stored
 * under "ConsumeKeywords" in the map CaHMcL5p7QM, and handles the end of a background keyword job.
 * When a "Query" job succeeds, queried rows are upserted into the working dataset, and the table
 * is written back into that string. A scalar result of "0000" rebuilds the dataset from the
 * string. A scalar result of "000000" commits it and copies the map into r1TMcs0AkAy. The static
 * builders parse the same '|'-separated, space-split format into typed datasets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro;
using SolteTro.LR.DS;
namespace SolteTro.LR.Dialog
{
    public partial class Frm_Consumekeywords : Form
    {
        /// <summary>
        /// Upserts every row of OjxMcbUTliw's first table into the working table, keyed by hot word
        /// plus category. Values are stored with ToString, so they land in the working table as
        /// text.
        /// </summary>
        private void MergeKeywordRows()
        {
            // With no source dataset or an empty source table, the working dataset is left
            // untouched.
            if (OjxMcbUTliw == null || OjxMcbUTliw.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            string hotWord = string.Empty;
            string category = string.Empty;
            foreach (DataRow datarow in OjxMcbUTliw.Tables[0].Rows)
            {
                hotWord = datarow["热词"].ToString();
                category = datarow["本体分类"].ToString();
                // Single quotes are doubled so that a word like O'Neil becomes O''Neil inside the
                // filter literal; an unescaped quote would break the Select expression. When
                // several rows match, only the first one is overwritten.
                DataRow[] dataRowArray = OFGMcoeWvvu.Tables[0].Select("热词='" + hotWord.Replace("'", "''") + "' AND 本体分类='" + category.Replace("'", "''") + "'");
                if (dataRowArray.Length == 0)
                {
                    DataRow drow = OFGMcoeWvvu.Tables[0].NewRow();
                    drow["平台"] = datarow["平台"].ToString();
                    drow["热词"] = datarow["热词"].ToString();
                    drow["本体分类"] = datarow["本体分类"].ToString();
                    drow["频次"] = datarow["频次"].ToString();
                    drow["链接"] = datarow["链接"].ToString();
                    OFGMcoeWvvu.Tables[0].Rows.Add(drow);
                }
                else
                {
                    dataRowArray[0]["平台"] = datarow["平台"].ToString();
                    dataRowArray[0]["热词"] = datarow["热词"].ToString();
                    dataRowArray[0]["本体分类"] = datarow["本体分类"].ToString();
                    dataRowArray[0]["频次"] = datarow["频次"].ToString();
                    dataRowArray[0]["链接"] = datarow["链接"].ToString();
                }
            }
            // Commits added and edited rows, so the merge does not appear as pending edits
            // afterwards.
            if (OFGMcoeWvvu.HasChanges())
            {
                OFGMcoeWvvu.AcceptChanges();
            }
        }

        /// <summary>
        /// A string[] result carries a status code at index 0 and a log line at index 1; any other
        /// result is a bare code string. A cancelled job returns before the try block, so the
        /// controls are not reset and no message is shown.
        /// </summary>
        private void KeywordWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                if (e.Error != null)
                {
                    return;
                }
                if (e.Result.GetType() == typeof(string[]))
                {
                    string[] strArray = (string[])e.Result;
                    if (g9hMcFmZ4gA == "Query" && strArray[0] == "000000")
                    {
                        MergeKeywordRows();
                        char ch = ' ';
                        string str = "";
                        // Each row becomes its columns from index 1 onward, each followed by a
                        // space, and rows are separated by newlines; column 0 is left out.
                        foreach (DataRow current in OFGMcoeWvvu.Tables[0].Rows)
                        {
                            for (int index = 1; index < current.ItemArray.Length; ++index)
                            {
                                str = str + current.ItemArray[index].ToString() + ch;
                            }
                            str += Environment.NewLine;
                        }
                        // The final newline is dropped, so rows "a b " and "c d " give "a b " +
                        // NewLine + "c d ".
                        if (str.EndsWith(Environment.NewLine))
                        {
                            CaHMcL5p7QM["ConsumeKeywords"] = str.Substring(0, str.Length - Environment.NewLine.Length);
                        }
                        else
                        {
                            CaHMcL5p7QM["ConsumeKeywords"] = str;
                        }
                    }
                    LogHelper.WriteLine(strArray[1]);
                    // The four action controls are enabled only while the grid I1lMcWKr1R7 has
                    // rows.
                    if (I1lMcWKr1R7.Rows.Count > 0)
                    {
                        qMkMci9gxZ8.Enabled = DueM8Sj2Etl.Enabled = true;
                        KhyMcfTrS43.Enabled = wdiM8EM8ajt.Enabled = true;
                    }
                    else
                    {
                        qMkMci9gxZ8.Enabled = DueM8Sj2Etl.Enabled = false;
                        KhyMcfTrS43.Enabled = wdiM8EM8ajt.Enabled = false;
                    }
                }
                else
                {
                    if (e.Result.ToString() == "0000")
                    {
                        // Rebuilds the working dataset from the stored keyword string.
                        ReloadKeywords();
                    }
                    else if (e.Result.ToString() == "000000")
                    {
                        // Commits the working dataset, then copies every map entry into
                        // r1TMcs0AkAy as a string.
                        OFGMcoeWvvu.AcceptChanges();
                        foreach (DictionaryEntry dictionaryEntry in CaHMcL5p7QM)
                        {
                            r1TMcs0AkAy[dictionaryEntry.Key] = CaHMcL5p7QM[dictionaryEntry.Key].ToString();
                        }
                    }
                }
                // Both result paths end here. The status text is reset, vexMczgBiuY is disabled,
                // the other controls are re-enabled, and the progress bar is filled, hidden and
                // its counter cleared.
                kygMcwZxIqO.Text = GetReadyStatusText();
                vexMczgBiuY.Enabled = false;
                I1lMcWKr1R7.Enabled = bTTMcvfksRb.Enabled = p2qMcRGNSTP.Enabled = WtWM87E4iCL.Enabled = RPVM8NSNqdF.Enabled = true;
                JjOMclM6Bmj.Value = 100;
                LYOMc2DbkBD = 0;
                JjOMclM6Bmj.Visible = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so steps after the one that failed leave
                // their controls as they were.
                LogHelper.WriteLine("----Frm_Consumekeywords：" + ex.ToString());
            }
            finally
            {
                // An array's ToString gives its type name, so only a scalar "000000" result shows
                // the success message. When e.Error is set, the check short-circuits before
                // e.Result is read.
                if (e.Error == null && e.Result.ToString() == "000000")
                {
                    ShowMessage(GetMessageOwner(), GetSucceededMessage());
                }
            }
        }

        public static ds_Consumekeywords BuildKeywordTb(string AllCusmeKeyWords)
        {
            ds_Consumekeywords keywordDs = new ds_Consumekeywords();
            if (string.IsNullOrEmpty(AllCusmeKeyWords))
            {
                keywordDs.AcceptChanges();
                return keywordDs;
            }
            char ch = ' ';
            string[] strArray = AllCusmeKeyWords.Split('|');
            for (int index = 0; index < strArray.Length; ++index)
            {
                string[] strArray2 = strArray[index].Split(ch);
                if (strArray2.Length > 4)
                {
                    DataRow datarow = keywordDs.Tables[0].NewRow();
                    datarow["平台"] = strArray2[0];
                    datarow["本体分类"] = strArray2[2];
                    datarow["频次"] = Convert.ToDouble(strArray2[3]);
                    datarow["热词"] = strArray2[1];
                    datarow["链接"] = strArray2[4];
                    keywordDs.Tables[0].Rows.Add(datarow);
                }
            }
            keywordDs.AcceptChanges();
            return keywordDs;
        }

        /// <summary>
        /// Uses the same entry format but fills only hot word, category and frequency, and takes
        /// the frequency from the fifth field. An empty fifth field gives 0. Because entries were
        /// already split on '|', the inner split leaves that field whole. On failure the error is
        /// logged, and rows added so far are returned without AcceptChanges.
        /// </summary>
        public static KeywordDS BuildKeywordTb0(string AllCusmeKeyWords)
        {
            KeywordDS keywordDs = new KeywordDS();
            try
            {
                if (!string.IsNullOrEmpty(AllCusmeKeyWords))
                {
                    char ch = ' ';
                    string[] strArray1 = AllCusmeKeyWords.Split('|');

                    for (int index = 0; index < strArray1.Length; ++index)
                    {
                        string[] strArray2 = strArray1[index].Split(ch);

                        if (strArray2.Length > 4)
                        {
                            DataRow row = keywordDs.Tables[0].NewRow();

                            row["热词"] = Convert.ToString(strArray2[1]);

                            row["本体分类"] = strArray2[2];

                            string link = strArray2[4];
                            if (string.IsNullOrEmpty(link))
                            {
                                row["频次"] = 0;
                            }
                            else
                            {
                                string[] strArrayLink = link.Split('|');
                                row["频次"] = Convert.ToDouble(strArrayLink[0]);
                            }

                            keywordDs.Tables[0].Rows.Add(row);
                        }
                    }
                }
                keywordDs.AcceptChanges();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLine("----BuildKeywordTb0：" + ex.ToString());
            }
            return keywordDs;
        }

        /// <summary>
        /// Clearing before the merge drops rows that are no longer in the stored string. The map
        /// must hold a non-null "ConsumeKeywords" value.
        /// </summary>
        private void ReloadKeywords()
        {
            OFGMcoeWvvu.Clear();
            OFGMcoeWvvu.Merge(BuildKeywordTb(CaHMcL5p7QM["ConsumeKeywords"].ToString()));
        }
    }
}

/*
 * Event handlers for a keyword-editing form that share one keyword dataset (QRTMzrvtpa), one kind
 * table (dsKeyWordKind) and one background worker (l9JMogxbRR). Grid cells are reformatted for
 * display only. The kind combobox is rebound to a freshly fetched kind list, and a keyword can be
 * renamed either in memory or through the worker. Closing the form waits for the worker to stop,
 * and the kind editor is opened with a text list of kinds. Several handlers call JmtEVgfqKR when
 * they finish.
 */
using SolteTro.LR;
using SolteTro.LR.DS;
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : Form
    {
        /// <summary>
        /// Changes only the displayed value b.Value and leaves the bound data alone. compare_value
        /// cells are URL-decoded, so "a%20b" shows as "a b". priority cells are looked up by
        /// kind_name in the first kind table, and the matching row's second column is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void rF0M96CHac(object a, System.Windows.Forms.DataGridViewCellFormattingEventArgs b)
        {
            DataRow[] dataRowArray;
            string columnName = this.TSXMQ0Jo5e.Columns[b.ColumnIndex].Name;
            if (columnName == "compare_value")
            {
                // A null or empty value is left untouched so that decoding never runs on nothing.
                if (b.Value == null || b.Value.ToString().Length <= 0)
                {
                    return;
                }
                b.Value = HttpUtility.UrlDecode(b.Value.ToString());
            }
            else if (columnName == "priority")
            {
                dataRowArray = this.dsKeyWordKind.Tables[0].Select("kind_name='" + b.Value.ToString() + "'");
                // Select can return zero or several rows, and only a single match replaces the
                // text. Otherwise the raw cell value stays visible.
                if (dataRowArray.Length == 1)
                {
                    b.Value = dataRowArray[0].ItemArray[1].ToString();
                } // END IF
            } // END IF
        }
        
        /// <summary>
        /// Resets the kind selection. If the keywords table holds rows in the Added state, the user
        /// must press OK to go on. Cancel leaves the form exactly as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void Eq0M6KxiXU(object a, System.EventArgs b)
        {
            System.Collections.IEnumerator enumerator;
            System.Data.DataRow dataRow;
            System.Data.DataTable kindTable;
            string currentKind;
            bool hasAddedRows;
            int i;
            // An empty filter and sort with the Added state counts only rows added since the last
            // AcceptChanges.
            hasAddedRows = this.QRTMzrvtpa.keywords.Select("", "", System.Data.DataViewRowState.Added).Length > 0;
            if (hasAddedRows && System.Windows.Forms.DialogResult.OK != System.Windows.Forms.MessageBox.Show("此条关键字已经存在，并处于添加状态！您需要撤销此操作吗？", Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question))
            {
                return;
            } // END IF
            kindTable = PublicFunc.GetKeyWordKind().keyword_kind;
            this.xtaMDos5Yj.DataSource = kindTable;
            this.xtaMDos5Yj.ValueMember = "kind_id";
            this.xtaMDos5Yj.DisplayMember = "kind_name";
            currentKind = Convert.ToString(PublicData.CurrentRobot.kind_name);
            // i counts the rows passed before a match, and the loop breaks on the match, so a
            // match in the third row gives 2. With no match, i ends equal to the row count.
            i = 0;
            enumerator = kindTable.Rows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    dataRow = (System.Data.DataRow)enumerator.Current;
                    if (dataRow["kind_name"].ToString() == currentKind)
                    {
                        break;
                    } // END IF
                    i++;
                } // END FOREACH
            }
            finally
            {
                // Disposes the enumerator the same way a foreach loop would.
                System.IDisposable DisposableEnumerator01 = enumerator as System.IDisposable;
                if (DisposableEnumerator01 != null) DisposableEnumerator01.Dispose();
            } // END TRY/FINALLY
            this.xtaMDos5Yj.SelectedIndex = i;
            // uMtcMAccoW goes back to its first item when added rows existed or when it sat on a
            // later item.
            if (hasAddedRows || this.uMtcMAccoW.SelectedIndex > 0)
            {
                this.uMtcMAccoW.SelectedIndex = 0;
            } // END IF
            this.JmtEVgfqKR();
        }
        
        /// <summary>
        /// Works as a pair with mQAMStox8j. This handler empties g38MOOpYJ4 only when it holds
        /// exactly the matchCombinString text, and the other puts that text back only when the box
        /// is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void illMqYlsxQ(object a, System.EventArgs b)
        {
            if (this.g38MOOpYJ4.Text != PublicFunc.matchCombinString())
            {
                return;
            }
            this.g38MOOpYJ4.Text = "";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void mQAMStox8j(object a, System.EventArgs b)
        {
            if (this.g38MOOpYJ4.Text != "")
            {
                return;
            }
            this.g38MOOpYJ4.Text = PublicFunc.matchCombinString();
        }
        
        /// <summary>
        /// Renames the keyword in the first grid row through a Frmtuijian dialog that starts with
        /// the current name. Only the first row is used, whatever is selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void dP6MEmM0Kf(object a, System.EventArgs b)
        {
            string keywordId;
            System.Data.DataRow dataRow;
            Frmtuijian frmtuijian;
            string text;
            if (this.TSXMQ0Jo5e.Rows.Count <= 0)
            {
                return;
            }
            keywordId = this.TSXMQ0Jo5e.Rows[0].Cells["keyword_id"].Value.ToString();
            // The lookup uses the trimmed id, so stray spaces in the cell still find the row.
            dataRow = this.QRTMzrvtpa.keywords.FindBykeyword_id(keywordId.Trim());
            frmtuijian = new Frmtuijian(dataRow["keyword_name"].ToString());
            if (System.Windows.Forms.DialogResult.OK != frmtuijian.ShowDialog())
            {
                return;
            } // END IF
            text = frmtuijian.textBox1.Text;
            // A row that is still Added only needs its name changed in memory, and no worker is
            // started.
            if (dataRow.RowState == System.Data.DataRowState.Added)
            {
                dataRow["keyword_name"] = text.Trim();
                System.Windows.Forms.MessageBox.Show("关键词已修改", Application.ProductName);
                return;
            } // END IF
            // For a stored row, the progress bar is reset and the editing controls are disabled.
            // This keeps the user from changing data while the worker runs.
            this.BYAMVatu5G.Value = 0;
            this.BYAMVatu5G.Visible = true;
            this.cWcMpd1nbx.Enabled = true;
            this.fIZMts1pvZ.Text = "添加关键词与索引建立的联系...";
            this.gutM2Q2C3v.Enabled = false;
            this.bpCMAj9f7u.Enabled = false;
            this.X0HM1Y951a.Enabled = false;
            this.USJMW9oU8n.Enabled = false;
            this.Mh8MrsUCtF.Enabled = false;
            this.TSXMQ0Jo5e.Enabled = false;
            this.uyicqL3Fqh.Enabled = false;
            this.xtaMDos5Yj.Enabled = false;
            this.nWNcSpmNWo.Enabled = false;
            this.IMJMChUqW3.Enabled = false;
            this.hlcMlOcpQt.Enabled = false;
            this.g38MOOpYJ4.Enabled = false;
            this.goiMRxtxSL.Enabled = false;
            this.EK5MiVn120.Enabled = false;
            this.wmUccNx3Ly.Enabled = false;
            dataRow["keyword_name"] = text.Trim();
            // AcceptChanges on the whole dataset marks every row Unchanged, including any other
            // Added rows. Later checks for Added rows will then find none.
            this.QRTMzrvtpa.AcceptChanges();
            this.KVIM0LyVZR = "kv";
            this.UseWaitCursor = true;
            // The worker receives the values in this order: site id, keyword_id, kind_id,
            // compare_type, compare_value, keyword_name, domain_id, priority. Code that reads the
            // argument must use the same positions.
            this.l9JMogxbRR.RunWorkerAsync(new string[] { PublicData.siteid, dataRow["keyword_id"].ToString(), dataRow["kind_id"].ToString(), dataRow["compare_type"].ToString(), dataRow["compare_value"].ToString(), dataRow["keyword_name"].ToString(), dataRow["domain_id"].ToString(), dataRow["priority"].ToString() });
        }
        
        /// <summary>
        /// If unsaved Added rows exist, the user must confirm that they will be dropped. Cancel
        /// sets b.Cancel so the form stays open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void BSKMMfwK6I(object a, System.Windows.Forms.FormClosingEventArgs b)
        {
            if (this.QRTMzrvtpa.keywords.Select("", "", System.Data.DataViewRowState.Added).Length > 0)
            {
                if (System.Windows.Forms.DialogResult.OK != System.Windows.Forms.MessageBox.Show("您正在添加关键词，还有关键词没有添加，退出时未添加的关键词将被丢弃，您确定要退出吗？", Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    b.Cancel = true;
                    return;
                } // END IF
                // CancelAsync only requests a stop. The loop pumps messages with DoEvents until
                // IsBusy turns false, which lets the worker's completion events run on the UI
                // thread.
                if (this.l9JMogxbRR.IsBusy)
                {
                    this.l9JMogxbRR.CancelAsync();
                } // END IF
                while (this.l9JMogxbRR.IsBusy)
                {
                    Application.DoEvents();
                } // END WHILE
                GC.Collect();
                // Only the branch with Added rows also disposes the form after the worker stops.
                this.Dispose();
                return;
            } // END IF
            // Without Added rows, the same cancel-and-wait runs without asking the user.
            if (this.l9JMogxbRR.IsBusy)
            {
                this.l9JMogxbRR.CancelAsync();
            } // END IF
            while (this.l9JMogxbRR.IsBusy)
            {
                Application.DoEvents();
            } // END WHILE
            GC.Collect();
        }
        
        /// <summary>
        /// Builds lng_kind from every kind row as "kind_id kind_name domain_id", for example "3
        /// News 1". It then shows Frm_KeywordsKind modally and calls JmtEVgfqKR afterward.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DmWMcvld51(object a, System.EventArgs b)
        {
            Frm_KeywordsKind frm_KeywordsKind;
            System.Collections.IEnumerator enumerator;
            System.Data.DataRow dataRow;
            System.Data.DataRow newRow;
            // The list is cleared first so repeated openings do not pile up duplicate entries.
            this.lng_kind.Clear();
            enumerator = this.dsKeyWordKind.Tables[0].Rows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    dataRow = (System.Data.DataRow)enumerator.Current;
                    this.lng_kind.Add(string.Concat(new string[] { dataRow["kind_id"].ToString(), " ", dataRow["kind_name"].ToString(), " ", dataRow["domain_id"].ToString() }));
                } // END FOREACH
            }
            finally
            {
                System.IDisposable DisposableEnumerator03 = enumerator as System.IDisposable;
                if (DisposableEnumerator03 != null) DisposableEnumerator03.Dispose();
            } // END TRY/FINALLY
            frm_KeywordsKind = new Frm_KeywordsKind(this.lng_kind);
            // NewRow gives a row with the kind table's schema that is not yet in the table. The
            // dialog receives it through kindRow.
            newRow = this.dsKeyWordKind.Tables[0].NewRow();
            frm_KeywordsKind.kindRow = newRow;
            frm_KeywordsKind.ShowDialog();
            this.JmtEVgfqKR();
        }
    }
}

/*
 * Handles the form's receive, search, close, grid-error and embedded browser events. Receive and
 * search both disable a set of controls, reset and show a progress indicator, store an operation
 * name in a shared field and start the same background worker. Receive passes a guid and a person
 * name, while search passes a finished SQL string. Search maps a localized state label to the
 * stored value, escapes quotes and builds a WHERE clause against either the visitors or the
 * malicious table. Closing the form requests cancellation and then pumps messages until the worker
 * stops.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using C1.C1Zip;
using mshtml;

namespace SolteTro.LR.feydj
{
    public partial class Frm_MaliciousVisitors : Form
    {
        private void buttonReceive_Click(object sender, EventArgs e)
        {
            // Returning here avoids the exception RunWorkerAsync throws when the worker is already
            // running.
            if (WhdAy5g6pd.IsBusy) return;
            object current = tCNAeMy4N5.Current;
            // With no current row there is nothing to receive.
            if (current == null) return;
            DataRowView row = (DataRowView)current;
            string guid = row["guid"].ToString();
            string visitor = "";
            // The checkbox decides whether the person's name is read from the applicant column or
            // the visitor column.
            if (SWvAcsTBTT.Checked)
            {
                visitor = row["applicant"].ToString();
            }
            else
            {
                visitor = row["visitor"].ToString();
            }
            // Button2 is the default, so pressing Enter answers No and cancels.
            DialogResult diaResult = MessageBox.Show(this, Program.lang.getName("ReceiveVisitor?"), Program.lang.getName("prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (diaResult != System.Windows.Forms.DialogResult.Yes) return;
            TCQAEECr0j.Value = 0;
            TCQAEECr0j.Visible = true;
            HWWAPamNvx.Enabled = false;
            qLXATLnWnK.Enabled = false;
            iUAAjArqxG.Enabled = false;
            X6YA5iGeZw.Enabled = false;
            KrCAXsY7eF.Enabled = true;
            this.vZ8ASwWDaM.Text = Program.lang.getName("SubmitVisitorInformation.");
            G26Axl9UXX.Enabled = false;
            // The same worker also runs searches, which store "search" here instead.
            qg2ABqsHki = "receive";
            this.UseWaitCursor = true;
            this.WhdAy5g6pd.RunWorkerAsync(new string[] { guid, visitor });
            G26Axl9UXX.Enabled = true;
        }

        private void Frm_MaliciousVisitors_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WhdAy5g6pd.IsBusy)
            {
                WhdAy5g6pd.CancelAsync();
            }
            // DoEvents lets the worker's completion run on the UI thread so IsBusy can turn false,
            // and the form closes only after this loop ends.
            while (WhdAy5g6pd.IsBusy)
            {
                Application.DoEvents();
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            Frm_SeaarchGongji frm = new Frm_SeaarchGongji();
            if (EjVA8jC1Jj.Checked)
            {
                frm.label1.Text = Program.lang.getName("searchPerson");
            }
            else
            {
                frm.label1.Text = Program.lang.getName("searchBusinessPerson");
            }
            // Any result other than OK drops the search.
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            search(frm.textBox1.Text, frm.comboBox1.Text);
        }

        void search(string value, string code)
        {
            try
            {
                string type = "";
                // Each localized label becomes the value stored in the state column. receivedAgain
                // uses the same state as received and also sets a type filter. Text that matches
                // no label passes through unchanged.
                if (code.Equals(Program.lang.getName("notVisited")))
                {
                    code = "未走访";
                }
                else if (code.Equals(Program.lang.getName("visited")))
                {
                    code = "已走访";
                }
                else if (code.Equals(Program.lang.getName("received")))
                {
                    code = "已接待";
                }
                else if (code.Equals(Program.lang.getName("receivedAgain")))
                {
                    code = "已接待";
                    type = "重复";
                }

                // Quotes are doubled before the values are concatenated into the SQL literals.
                value = EscapeLiteral(value);
                code = EscapeLiteral(code);

                string where = "";
                // Branch order matters because type is set only together with code. For example,
                // an empty value with receivedAgain skips the first branch and lands in the
                // second, giving a state and type filter with no name.
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(type))
                {
                    if (EjVA8jC1Jj.Checked)
                        where = "visitor='" + value + "' and state='" + code + "' and type='" + type + "'";
                    else
                        where = "applicant='" + value + "' and state='" + code + "' and type='" + type + "'";
                }
                else if (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(type))
                {
                    where = "state='" + code + "' and type='" + type + "'";
                }
                else if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(code))
                {
                    if (EjVA8jC1Jj.Checked)
                        where = "visitor='" + value + "' and state='" + code + "'";
                    else
                        where = "applicant='" + value + "' and state='" + code + "'";
                }
                else if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(code))
                {
                    if (EjVA8jC1Jj.Checked)
                        where = "visitor='" + value + "'";
                    else
                        where = "applicant='" + value + "'";
                }
                else if (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(code))
                {
                    where = "state='" + code + "'";
                }
                else
                {
                    // When both value and code are empty, no query runs and no controls are
                    // disabled.
                    return;
                }

                string sql = "";
                // The two tables return different columns: visitors yields applicant and visit
                // details, while malicious yields visitor, type and state.
                if (SWvAcsTBTT.Checked)
                    sql = "select guid as acguid,visitTime,systemName as sysname ,applicant,visitUnitName,visitType,regPermanent,city,area,street from visitors where " + where;
                else
                    sql = "select guid as acguid,visitTime,systemName as sysname ,visitor,type,prov,city,area,street,state from malicious where " + where;

                // This check runs after the query is built, so a search started while the worker
                // is busy is silently dropped.
                if (WhdAy5g6pd.IsBusy) return;
                HWWAPamNvx.Enabled = false;
                qLXATLnWnK.Enabled = false;
                iUAAjArqxG.Enabled = false;
                v2ZAkVTJbW.Enabled = false;
                X6YA5iGeZw.Enabled = false;
                TCQAEECr0j.Value = 0;
                TCQAEECr0j.Visible = true;
                KrCAXsY7eF.Enabled = true;
                this.vZ8ASwWDaM.Text = Program.lang.getName("searching");
                qg2ABqsHki = "search";
                this.UseWaitCursor = true;
                this.WhdAy5g6pd.RunWorkerAsync(sql);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
        }

        private static string EscapeLiteral(string text)
        {
            // Null is returned unchanged; "O'Neil" becomes "O''Neil".
            return text == null ? text : text.Replace("'", "''");
        }

        private void DgvPubIf_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are rethrown rather than suppressed.
            e.ThrowException = true;
        }

        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.RRGAm43dAM.Url != null)
            {
                // The loaded page's URL is stored as the body element's id.
                this.RRGAm43dAM.Document.Body.Id = this.RRGAm43dAM.Url.ToString();
                this.RRGAm43dAM.ObjectForScripting = null;
            }
            // Each completed document gets a new body click handler that calls wwa.
            this.RRGAm43dAM.Document.Body.Click += new HtmlElementEventHandler(wwa);
        }
    }
}

/*
 * Event handlers and helpers for a form that shows records in a grid beside tab-dependent detail
 * panels. Clicks in the grid put or toggle a check mark in the grid's current cell. Whenever the
 * binding source's current row changes, the selected tab decides which panel is shown, filled or
 * moved. Closing the form first waits for its background worker to stop. Two static helpers parse
 * a space-separated session string and count how often a substring occurs.
 */
using AmazingControl.Frame;
using AmazingTools.CtorForm;
using CRM.Manage.UC;
using SolteTro.LR.feydj;
using SolteTro.LR.Properties;
using Microsoft.Reporting.WinForms;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// Only the lowercase literal "select" matches, so dbrid always receives "select" when set,
        /// and every occurrence is removed from cmd; "select a from t" returns " a from t". With no
        /// match it returns "" and leaves dbrid unchanged, while empty input also sets dbrid to "".
        /// </summary>
        private string AddDBRID(string cmd, ref string dbrid)
        {
            string result;
            if (string.IsNullOrEmpty(cmd))
            {
                dbrid = "";
                result = "";
            }
            else
            {
                Regex regex = new Regex("select");
                MatchCollection matchCollection = regex.Matches(cmd);
                if (matchCollection.Count <= 0)
                {
                    result = "";
                }
                else
                {
                    dbrid = matchCollection[0].Value;
                    cmd = Regex.Replace(cmd, "select", string.Empty);
                    result = cmd;
                }
            }
            return result;
        }

        /// <summary>
        /// The value is read from the clicked cell but written to the grid's current cell; negative
        /// indices, such as a header click, do nothing.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    DataGridViewColumn dataGridViewColumn = this.h3Pq4TPJIXP.Columns[e.ColumnIndex];
                    DataGridViewRow dataGridViewRow = this.h3Pq4TPJIXP.Rows[e.RowIndex];
                    string a = (string)dataGridViewRow.Cells[e.ColumnIndex].Value;
                    // In the two toggle columns an empty cell or one without √ becomes "√", and
                    // one containing √ is cleared; every other column is simply set to "√".
                    if (dataGridViewColumn.HeaderText == "忽略改变")
                    {
                        this.h3Pq4TPJIXP.CurrentCell.Value = (string.IsNullOrEmpty(a) ? "√" : ((a.IndexOf('√') > -1) ? "" : "√"));
                    }
                    else if (dataGridViewColumn.HeaderText == " ")
                    {
                        this.h3Pq4TPJIXP.CurrentCell.Value = (string.IsNullOrEmpty(a) ? "√" : ((a.IndexOf('√') > -1) ? "" : "√"));
                    }
                    else
                    {
                        this.h3Pq4TPJIXP.CurrentCell.Value = "√";
                    }
                }
            }
        }

        /// <summary>
        /// Sets the mark without checking row or column indices, unlike the single-click handler.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.h3Pq4TPJIXP.CurrentCell.Value = "√";
        }

        /// <summary>
        /// CancelAsync only requests a stop, so the worker must check for cancellation itself.
        /// </summary>
        private void RecordsSqlite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.nGjq4ipht6G.IsBusy)
            {
                this.nGjq4ipht6G.CancelAsync();
            }
            // Pumping messages lets the worker's completion be processed on the UI thread, so the
            // form finishes closing only after IsBusy turns false.
            while (this.nGjq4ipht6G.IsBusy)
            {
                Application.DoEvents();
            }
        }

        private void RecordsSqlite_SizeChanged(object sender, EventArgs e)
        {
            this.SvSqJepqKhX();
        }

        public static void Ipfrom(string SessionInfo, out string ip, out string ipfrom)
        {
            ip = "";
            ipfrom = "";
            if (string.IsNullOrEmpty(SessionInfo) || SessionInfo.IndexOf("unknown") > -1)
            {
                return;
            }
            string[] array = SessionInfo.Split(new char[] { ' ' });
            string from = null;
            string area = null;
            if (array.Length >= 20)
            {
                ip = array[7].Trim();
                from = array[8].Trim();
                area = array[9].Trim();
            }
            else
            {
                ip = array[0].Trim();
                if (array.Length > 1)
                {
                    from = array[1].Trim();
                }
                if (array.Length > 2)
                {
                    area = array[2].Trim();
                }
            }
            if (!string.IsNullOrEmpty(from))
            {
                ipfrom += from;
            }
            // If only the area is present, ipfrom starts with a space.
            if (!string.IsNullOrEmpty(area))
            {
                ipfrom = ipfrom + " " + area;
            }
        }

        /// <summary>
        /// Counts non-overlapping matches by cutting the string after each hit, so "aaaa" with key
        /// "aa" gives 2.
        /// </summary>
        public static int IndexCount(string s, string key)
        {
            int count = 0;
            int index = s.IndexOf(key);
            while (index > -1)
            {
                count++;
                s = s.Remove(0, index + key.Length);
                index = s.IndexOf(key);
            }
            return count;
        }

        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            object current = this.w5Gq4Njmtv5.Current;
            // With no current row, only the panel for the selected tab is hidden.
            if (current == null)
            {
                if (this.LwPq4eRhYaH.SelectedTab == this.DQCq4pUtuMi)
                {
                    this.Lksqh6bic6t.Visible = false;
                }
                else if (this.LwPq4eRhYaH.SelectedTab == this.WQjq4vRfY3R)
                {
                    this.tbbq4riTOlf.Visible = false;
                    this.RKQqhgB9nWX.Visible = false;
                }
                return;
            }
            // This tab shows a panel pinned at the origin with a fixed width of 612 and reloads
            // its content.
            if (this.LwPq4eRhYaH.SelectedTab == this.WQjq4vRfY3R)
            {
                this.tbbq4riTOlf.Visible = false;
                this.RKQqhgB9nWX.Visible = true;
                this.RKQqhgB9nWX.Location = new Point(0, 0);
                this.RKQqhgB9nWX.Width = 612;
                this.QLBqHIi9Lw4();
                return;
            }
            if (this.LwPq4eRhYaH.SelectedTab == this.DQCq4pUtuMi)
            {
                try
                {
                    // The panel stays hidden while it is cleared and reloaded and is shown only at
                    // the end. An exception after it is hidden leaves it hidden and is written
                    // only to debug output.
                    DataRowView dataRowView = (DataRowView)current;
                    this.Lksqh6bic6t.Visible = false;
                    this.Lksqh6bic6t.ClientMode = true;
                    this.Lksqh6bic6t.AllowQuery = true;
                    this.Lksqh6bic6t.ClearRecords();
                    string visitorId = dataRowView.Row["VisitorID"].ToString();
                    string clientId = dataRowView.Row["ClientID"].ToString();
                    this.Lksqh6bic6t.ClientID = clientId;
                    this.Lksqh6bic6t.VisitorID = visitorId;
                    // Strings.Left returns the whole string when it is shorter than 9 characters,
                    // so this matches only when ServerType is exactly "VISITOR".
                    string mode = Strings.Left(Settings.Default.ServerType, 9);
                    if (mode == "VISITOR")
                    {
                        if (!string.IsNullOrEmpty(visitorId))
                        {
                            string[] contacts = Historyfeydj.GetVisitorContacts(visitorId);
                            this.Lksqh6bic6t.VisitorMode = true;
                            this.Lksqh6bic6t.CurrentID = visitorId;
                            // HasContacts is true whenever the lookup returns any array, even an
                            // empty one.
                            this.Lksqh6bic6t.HasContacts = contacts != null;
                        }
                        // The reload always runs, even with an empty ID; 0 selects visitor records
                        // and 1 selects client records, over the range set by the panel's two date
                        // pickers.
                        this.ReLoadfeydj(this.Lksqh6bic6t.dateTimePicker2.Value, this.Lksqh6bic6t.dateTimePicker3.Value, 0, visitorId);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(clientId))
                        {
                            this.Lksqh6bic6t.ClientMode = true;
                            this.Lksqh6bic6t.CurrentID = clientId;
                            string[] contacts = Historyfeydj.GetClientContacts(clientId);
                            this.Lksqh6bic6t.HasContacts = contacts != null;
                        }
                        this.ReLoadfeydj(this.Lksqh6bic6t.dateTimePicker2.Value, this.Lksqh6bic6t.dateTimePicker3.Value, 1, clientId);
                    }
                    this.Lksqh6bic6t.Visible = true;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex);
                }
                return;
            }
            // For the remaining tabs, one shared control is moved: it is taken from its current
            // parent and added to the split container's second panel for one tab, or directly to
            // the selected tab for any other, before the refresh.
            Control parent = this.Gijq4lqtjy4.Parent;
            parent.Controls.Remove(this.Gijq4lqtjy4);
            if (this.LwPq4eRhYaH.SelectedTab == this.VVlq4XEBcvh)
            {
                this.agSqh7sWFTg.Panel2.Controls.Add(this.Gijq4lqtjy4);
            }
            else
            {
                this.LwPq4eRhYaH.SelectedTab.Controls.Add(this.Gijq4lqtjy4);
            }
            this.dnrqJbVPEAn();
        }
    }
}

/*
 * This part of the form keeps the selected list item's row in the first table of operatorsData in
 * step with the form's checkboxes. Several event handlers find that row by the list's selected
 * value and overwrite its task_state column with a string that BuildFilterClause builds from the
 * current checkbox states. IsAllSelected and IsEditing choose which checkbox set is read.
 * LoadCustomerOptions sets PrimaryCheck from a field of PublicData.customerRecvDomainInfo, and
 * ResetPathText puts the startup path into an empty folder box.
 */
using System;
using System.Windows.Forms;
using System.Management;
using SolteTro.LR.Common;
using System.Data;
using System.Data.SQLite;
using SolteTro.LR.DS;
using Microsoft.VisualBasic;
using System.Web.Services.Protocols;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace SolteTro.LR.Dialog
{
    public partial class SetDistributeFrm : Form
    {
        /// <summary>
        /// Only an empty box is filled, so a path the user typed is left as it is.
        /// </summary>
        private void ResetPathText(object sender, EventArgs e)
        {
            if (FolderTextBox.Text == "")
            {
                FolderTextBox.Text = Application.StartupPath;
            }
        }

        /// <summary>
        /// Returns an empty string when neither IsAllSelected nor IsEditing is set. When both are
        /// set, the IsAllSelected branch wins.
        /// </summary>
        private string BuildFilterClause()
        {
            string sql = "";
            if (IsAllSelected || IsEditing)
            {
                // Each fragment is appended straight after the last one, with no separator, in the
                // order of the checks below. For example, with IsAllSelected and only BorderCheck
                // and ApprovedCheck ticked, the result is "STATE_FILTER@state=8@state=1".
                sql = "STATE_FILTER";
                if (IsAllSelected)
                {
                    if (BorderCheck.Checked)
                    {
                        sql += "@state=8";
                    }
                    if (FooterCheck.Checked)
                    {
                        sql += "@state=4";
                    }
                    if (HeaderCheck.Checked)
                    {
                        sql += "@state=-1";
                    }
                    if (ApprovedCheck.Checked)
                    {
                        sql += "@state=1";
                    }
                    if (AdminCheckBox.Checked)
                    {
                        sql += "@state=-2";
                    }
                    if (AllCheckBox.Checked)
                    {
                        sql += "@state=0";
                    }
                    // These flags are members of the form, not checkboxes. They append codes 11,
                    // 3, 12, 13, 14, 15 and 7, in that order, after the checkbox codes.
                    if (HasPrefix)
                    {
                        sql += "@state=11";
                    }
                    if (HasDigits)
                    {
                        sql += "@state=3";
                    }
                    if (sJwcS14KYCE)
                    {
                        sql += "@state=12";
                    }
                    if (HasSpaces)
                    {
                        sql += "@state=13";
                    }
                    if (HasLetters)
                    {
                        sql += "@state=14";
                    }
                    if (HasDecimal)
                    {
                        sql += "@state=15";
                    }
                    if (HasSymbols)
                    {
                        sql += "@state=7";
                    }
                }
                else
                {
                    // Used when only IsEditing is set. ApprovedCheck, AdminCheckBox and
                    // AllCheckBox add the same codes here as in the branch above, and
                    // DeleteCheckBox adds -1, the same code HeaderCheck adds there.
                    if (ListCheckBox.Checked)
                    {
                        sql += "@state=5";
                    }
                    if (DeleteCheckBox.Checked)
                    {
                        sql += "@state=-1";
                    }
                    if (ApprovedCheck.Checked)
                    {
                        sql += "@state=1";
                    }
                    if (AdminCheckBox.Checked)
                    {
                        sql += "@state=-2";
                    }
                    if (AllCheckBox.Checked)
                    {
                        sql += "@state=0";
                    }
                }
            }
            return sql;
        }

        /// <summary>
        /// Rows.Find searches on the table's primary key, so the table needs one. If nothing is
        /// selected or no row matches the selected value, the handler changes nothing.
        /// </summary>
        private void UpdateRowFilter(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            // The new value is written to the in-memory DataRow. With neither flag set, the column
            // is overwritten with an empty string.
            row["task_state"] = BuildFilterClause();
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter, so any control event
        /// wired to it also refreshes task_state.
        /// </summary>
        private void RefreshDistributeRow(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter.
        /// </summary>
        private void ProcessSelectedRow(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter.
        /// </summary>
        private void SyncRowFilter(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter.
        /// </summary>
        private void WriteRowFilter(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter.
        /// </summary>
        private void LoadSelectedRow(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }

        private void LoadCustomerOptions(object sender, EventArgs e)
        {
            try
            {
                // Only the tab at index 2 sets PrimaryCheck. On any other tab the checkbox keeps
                // its current state.
                if (MainTabs.SelectedIndex != 2)
                    return;
                Newtonsoft.Json.Linq.JObject paras = PublicData.customerRecvDomainInfo;
                string pendiStr = paras["pendiNumberShow"].ToString();
                // The match needs the selected value followed directly by "SEPARATOR". A value
                // with that suffix in pendiNumberShow unticks PrimaryCheck, and a value without it
                // ticks it.
                if (pendiStr.Contains(ItemList.SelectedValue.ToString() + "SEPARATOR"))
                {
                    PrimaryCheck.Checked = false;
                }
                else
                {
                    PrimaryCheck.Checked = true;
                }
            }
            catch (Exception)
            {
                // A missing pendiNumberShow field, a null domain object or a null selected value
                // throws here, and PrimaryCheck falls back to ticked.
                PrimaryCheck.Checked = true;
            }
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter.
        /// </summary>
        private void ApplyRowFilter(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }

        /// <summary>
        /// This handler does the same lookup and write as UpdateRowFilter, and like the others it
        /// overwrites task_state without comparing it to the old value.
        /// </summary>
        private void CommitRowFilter(object sender, EventArgs e)
        {
            if (ItemList.SelectedValue == null)
                return;
            string key = ItemList.SelectedValue.ToString();
            DataRow row = operatorsData.Tables[0].Rows.Find(key);
            if (row == null)
                return;
            row["task_state"] = BuildFilterClause();
        }
    }
}

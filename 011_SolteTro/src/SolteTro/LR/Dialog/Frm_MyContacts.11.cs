using System;
using System.Windows.Forms;
using SetOperator1;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Management;
using System.Runtime.CompilerServices; //特性2:方法编译器优化器

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 接待窗队列
    /// </summary>
    public partial class Frm_MyContacts : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)] //属性编译器优化器
        private void DRPEOTBVVmL(object o, EventArgs e)
        {//search

            Frm_MyContactSearch frm = new Frm_MyContactSearch();
            string sqlwhere = "";
            string filterwhere = "";
            bool flag;
            DataRow[] dataRow;

            // Cancelling the dialog leaves the paging, banner and controls untouched.
            flag = frm.ShowDialog() == DialogResult.OK;
            if (flag == false)
            {
                return;
            }
            // If a query is still running, the accepted criteria are dropped without feedback;
            // nothing has changed on screen yet, so returning here leaves the previous results as
            // they were.
            if (kFdEw9mbWmP.IsBusy == true)
            {
                return;
            }

            // A new search always restarts at page 1. The page counter is written back through the
            // text box so the box and the field agree.
            slxEOryKw02.Text = "1";
            aU2ElVxC6qe = Convert.ToInt32(slxEOryKw02.Text);
            // Page size is read from the text box; non-numeric text makes Convert.ToInt32 throw
            // before any query starts.
            holElQgaaui = Convert.ToInt32(tyVEO3jjjEg.Text);
            // The existing grid filter is kept and ANDed after the dialog's conditions. Every
            // fragment starts with " AND ", so the whole clause depends on being joined onto an
            // existing condition.
            if (string.IsNullOrEmpty(KwTEw7REdTG.Filter) == false)
            {
                filterwhere = filterwhere + " AND " + KwTEw7REdTG.Filter;
            }

            tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            BSPEOFmxT2O.Text = LRC.Resources.Resources.ConnectingDatabase;
            aUxEOO7mlLi.Enabled = false;
            p8dEOsXku2e.Enabled = false;
            ffhElnNCP4v = "ORDER BY id DESC";
            Q8AEwMsyadh.Visible = true;
            RJYEwcgoEZb.Text = LRC.Resources.Resources.SearchWhere;

            if (string.IsNullOrEmpty(frm.txtName.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.ContactName + "'" + frm.txtName.Text + "'  ";
                // Single quotes are doubled so the typed text stays inside the SQL literal. The %
                // on both sides makes this a substring match, e.g. "li" matches "Oliver".
                sqlwhere = sqlwhere + " AND name1 LIKE '%" + frm.txtName.Text.Replace("'", "''") + "%'";
            }
            if (string.IsNullOrEmpty(frm.txtCid.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.Cid + "'" + frm.txtCid.Text + "'  ";
                sqlwhere = sqlwhere + " AND cid='" + frm.txtCid.Text.Replace("'", "''") + "'";
            }
            if (string.IsNullOrEmpty(frm.txtid1.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.Id1 + "'" + frm.txtid1.Text + "'  ";
                sqlwhere = sqlwhere + " AND id1='" + frm.txtid1.Text.Replace("'", "''") + "'";
            }
            if (string.IsNullOrEmpty(frm.CombCategroy.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.Category + "'" + frm.CombCategroy.Text + "'  ";
                // The category name is turned into its id through the local lookup table. If no
                // row matches, the banner still shows the criterion but no SQL condition is added.
                dataRow = faDEwZHPSQe.category.Select("name='" + frm.CombCategroy.Text + "'");
                if (dataRow.Length > 0 && dataRow[0] != null)
                {
                    sqlwhere = sqlwhere + " AND categoryid=" + dataRow[0].ItemArray[0].ToString();
                }
            }
            if (string.IsNullOrEmpty(frm.cmbServiceType.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.ServiceType + "'" + frm.cmbServiceType.Text + "'  ";
                dataRow = faDEwZHPSQe.servicetype.Select("name='" + frm.cmbServiceType.Text + "'");
                if (dataRow.Length > 0 && dataRow[0] != null)
                {
                    sqlwhere = sqlwhere + " AND type1=" + dataRow[0].ItemArray[0].ToString();
                }
            }
            if (string.IsNullOrEmpty(frm.comboBox_operator.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.Operator + "'" + frm.comboBox_operator.Text + "'  ";
                sqlwhere = sqlwhere + " AND operator='" + frm.comboBox_operator.Text.Replace("'", "''") + "'";
            }
            if (string.IsNullOrEmpty(frm.txtCompany.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.Company + "'" + frm.txtCompany.Text + "'  ";
                sqlwhere = sqlwhere + " AND company LIKE '%" + frm.txtCompany.Text.Replace("'", "''") + "%'";
            }
            if (string.IsNullOrEmpty(frm.txtUrl.Text) == false)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.Url + "'" + frm.txtUrl.Text + "'  ";
                sqlwhere = sqlwhere + " AND url LIKE '%" + frm.txtUrl.Text.Replace("'", "''") + "%'";
            }

            // This check runs before the grid filter is appended, so the banner can say "no
            // condition" while the grid filter still narrows the query.
            if (string.IsNullOrEmpty(sqlwhere) == true)
            {
                RJYEwcgoEZb.Text = RJYEwcgoEZb.Text + LRC.Resources.Resources.NoCondition;
            }
            sqlwhere = sqlwhere + filterwhere;

            UseWaitCursor = true;
            cGGEluMB22U = tUOEOtQUhdj();
            boNEl1JjB56 = s63EOIciUG8(sqlwhere);
            // The worker unpacks the arguments by position, so keep this order.
            kFdEw9mbWmP.RunWorkerAsync(new object[] { cGGEluMB22U, boNEl1JjB56, true });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void coREOjxvCrN(object o, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KpaEOkpQj3i(object o, EventArgs e)
        {
            if (kFdEw9mbWmP.IsBusy == true)
            {
                kFdEw9mbWmP.CancelAsync();
            }
            // DoEvents keeps the message loop running while waiting. The worker's completion
            // callback runs on the UI thread, so a blocking wait here would never end.
            while (kFdEw9mbWmP.IsBusy == true)
            {
                Application.DoEvents();
            }
            Close();
        }
    }
}

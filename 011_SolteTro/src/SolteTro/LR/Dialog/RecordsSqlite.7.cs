/*
 * Handles paging, sorting and download callbacks for a form that lists records from a background
 * query. Navigation and sort handlers update the page-number text, the sort, or the ANAqHfYGS0J
 * flag, and then call LoadPage. LoadPage reads the page number and page size, builds a data query
 * and a count query with Im3qHUx7uqs, and starts the nGjq4ipht6G worker. The download callbacks
 * update the progress bar and status label, report errors, or reload once data arrives.
 * UpdateButtonStates sets controls from the record count in ulnqHlTuoRI and from rights flags read
 * from PublicData.Instance.quanxianint.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 查询sqlite表
    /// </summary>
    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// 根据记录数和权限设置按钮状态
        /// </summary>
        private void UpdateButtonStates()
        {
            HF5q4oafjDJ.Enabled = true;
            // Each row-dependent control below is gated on this value, so when there are zero
            // records all of them are disabled.
            bool hasRows = ulnqHlTuoRI > 0;
            odJqhcrmxJU.Enabled = hasRows;
            hmjq4QSttaS.Enabled = hasRows;
            button8.Enabled = hasRows;
            button2.Enabled = hasRows;
            MlqqnMjOesL.Enabled = hasRows;
            Hnoqhxv7xwH.Enabled = hasRows;
            CEbqhq6xi9E.Enabled = hasRows;
            eGJqhSvSuIA.Enabled = hasRows;

            // quanxianint is treated as a set of operatorkind flags, and each right is tested with
            // a bitwise AND, so several rights can be set at once.
            SetOperatorFrm.operatorkind rights = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
            bool fullRights = (rights & SetOperatorFrm.operatorkind.k2) != 0;

            button10.Enabled = true;
            SJtq4B1A4lJ.Enabled = true;
            PhBq4a7O0BQ.Enabled = true;
            uVGq41BPrpB.Enabled = true;
            h3Pq4TPJIXP.Enabled = true;
            h3Pq4TPJIXP.Refresh();

            // button3 also requires kwgqHvW5m5Z, not only rows.
            button3.Enabled = kwgqHvW5m5Z && hasRows;
            // Enabled when k2 is held or k17 is absent. For example, rights with only k17 set
            // disable it, while k2 plus k17 enable it, provided there are rows.
            button4.Enabled = (fullRights || (rights & SetOperatorFrm.operatorkind.k17) == 0) && hasRows;
            fgIqh8cPtlc.Enabled = hasRows;
            this.UseWaitCursor = false;
            this.Cursor = Cursors.Default;

            // LoadPage enables ORwq47n1pKk while a load is running, and it is turned back off
            // here.
            if (ORwq47n1pKk.Enabled)
            {
                ORwq47n1pKk.Enabled = false;
            }
            uvmq4LLplll.Enabled = true;
            R8Rq4uHiFY5.Enabled = true;
            dUoq4PC1P4Z.Visible = false;

            object current = w5Gq4Njmtv5.Current;
            bool allowed;
            // The right for DF0qhM0gMl2 is decided in order: yiaitaouser false denies it, isadmin
            // grants it, and otherwise the k51 bit decides.
            if (!PublicData.Instance.yiaitaouser)
            {
                allowed = false;
            }
            else if (PublicData.Instance.isadmin)
            {
                allowed = true;
            }
            else
            {
                allowed = (rights & SetOperatorFrm.operatorkind.k51) != 0;
            }

            // Current is null when the binding source has no current row, and the control is then
            // hidden.
            if (allowed && current != null)
            {
                DataRowView drv = (DataRowView)current;
                string value = drv.Row["<string 310158>"].ToString();
                // Shown only if the row's column is non-empty, differs from Guid.Empty.ToString(),
                // and the list has rows.
                bool show = !string.IsNullOrEmpty(value)
                    && string.Compare(value, Guid.Empty.ToString()) != 0
                    && hasRows;
                DF0qhM0gMl2.Enabled = show;
                DF0qhM0gMl2.Visible = show;
            }
            else
            {
                // Only visibility changes here, so Enabled keeps its previous value.
                DF0qhM0gMl2.Visible = false;
            }

            Fovq4xlpdJV.Text = "<unreadable text 1>";
            // Processes pending messages so the restored controls and label text appear at once.
            Application.DoEvents();
        }

        /// <summary>
        /// 显示下载进度
        /// </summary>
        /// <param name="p"></param>
        /// <param name="s"></param>
        public void downprogress(int p, string s)
        {
            // Caps the value at 100; for example, p = 130 shows 100. Lower values pass through
            // unchanged.
            dUoq4PC1P4Z.Value = p > 100 ? 100 : p;
            // A null or empty s leaves the previous status text in place.
            if (string.IsNullOrEmpty(s))
            {
                return;
            }
            Fovq4xlpdJV.Text = s;
        }

        /// <summary>
        /// 下载出错后
        /// </summary>
        /// <param name="err"></param>
        public void afterdownerr(string err)
        {
            loadingdata = false;
            // err must not be null, since Contains is called on it; the marker string picks which
            // message is shown.
            if (!err.Contains("<string 310140>"))
            {
                MessageBox.Show("<unreadable text 2>");
            }
            else
            {
                MessageBox.Show("<unreadable text 3>");
            }
            // Re-enables the controls after a failed download.
            UpdateButtonStates();
        }

        /// <summary>
        /// 下载超时
        /// </summary>
        public void downloadtimeerr()
        {
            // Only shows a message: loadingdata and the button states are left untouched.
            MessageBox.Show("<unreadable text 4>");
        }

        /// <summary>
        /// 下载完成后重新加载
        /// </summary>
        public void afterdowndata()
        {
            loadingdata = false;
            // Sets the flag to true, as PageSizeChanged does, while the page-navigation handlers
            // set it to false; the value is passed to the worker.
            ANAqHfYGS0J = true;
            LoadPage();
        }

        /// <summary>
        /// 后台加载当前页数据
        /// </summary>
        private void LoadPage()
        {
            try
            {
                // A request made while a load is already running is dropped, not queued.
                if (nGjq4ipht6G.IsBusy)
                {
                    return;
                }
                // Both text boxes must hold integers; otherwise int.Parse throws, the catch below
                // logs it, and no load starts.
                uVWqHRKOEIh = int.Parse(tRXq4A5KYje.Text);
                mJ5qH39ALFm = int.Parse(fg9q4b8q82D.Text);
                string order = "";
                // The sort is appended only to the data query, because the count query is built
                // without ordering.
                if (w5Gq4Njmtv5.Sort != "")
                {
                    order = order + "<string 25670>" + w5Gq4Njmtv5.Sort;
                }
                dUoq4PC1P4Z.Value = 0;
                dUoq4PC1P4Z.Visible = true;
                ORwq47n1pKk.Enabled = true;
                Fovq4xlpdJV.Text = "<unreadable text 5>";
                LlmqJ2NDY4h();
                // Im3qHUx7uqs is called with false for the data query and with true for countSql.
                string sql = Im3qHUx7uqs(false) + order;
                string countSql = Im3qHUx7uqs(true);
                while (nGjq4ipht6G.IsBusy)
                {
                }
                c2pqHWtxxQF = "<string 309472>";
                this.UseWaitCursor = true;
                // The worker receives, in this order, the start date, end date, data SQL, count
                // SQL and the flag; DoWork must unpack them the same way.
                nGjq4ipht6G.RunWorkerAsync(new object[] { dateTimePicker2.Value, dateTimePicker3.Value, sql, countSql, ANAqHfYGS0J });
            }
            catch (Exception ex)
            {
                Log.WriteLog("<string 310202>" + ex.ToString());
            }
        }

        /// <summary>
        /// 检查每页记录数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageSizeValidating(object sender, CancelEventArgs e)
        {
            // Not wrapped in a try, so non-numeric text throws here.
            int size = int.Parse(fg9q4b8q82D.Text);
            // Only zero is rejected; negative sizes pass this check.
            if (size != 0)
            {
                return;
            }
            MessageBox.Show("<unreadable text 6>");
            // Cancelling keeps focus in the page-size box until a valid value is entered.
            e.Cancel = true;
        }

        /// <summary>
        /// 每页记录数改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageSizeChanged(object sender, EventArgs e)
        {
            // mJ5qH39ALFm holds the page size used by the last LoadPage, so an unchanged value
            // does not reload.
            if (mJ5qH39ALFm == int.Parse(fg9q4b8q82D.Text))
            {
                return;
            }
            // Resets the page number to the same text FirstPageLinkClicked uses.
            tRXq4A5KYje.Text = "<string 16558>";
            ANAqHfYGS0J = true;
            LoadPage();
        }

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoToPageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reloads with whatever page number was typed and leaves ANAqHfYGS0J as it was.
            LoadPage();
        }

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstPageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tRXq4A5KYje.Text = "<string 16558>";
            ANAqHfYGS0J = false;
            LoadPage();
        }

        /// <summary>
        /// 上页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviousPageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Decrements the parsed page by one; for example, 5 becomes 4.
            tRXq4A5KYje.Text = (int.Parse(tRXq4A5KYje.Text) - 1).ToString();
            ANAqHfYGS0J = false;
            LoadPage();
        }

        /// <summary>
        /// 下页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tRXq4A5KYje.Text = (int.Parse(tRXq4A5KYje.Text) + 1).ToString();
            ANAqHfYGS0J = false;
            LoadPage();
        }

        /// <summary>
        /// 末页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LastPageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // jtZqHwr40Rd serves as the last page number and as the upper bound in
            // PageNumberValidating.
            tRXq4A5KYje.Text = jtZqHwr40Rd.ToString();
            ANAqHfYGS0J = false;
            LoadPage();
        }

        /// <summary>
        /// 检查页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageNumberValidating(object sender, CancelEventArgs e)
        {
            int page = int.Parse(tRXq4A5KYje.Text);
            bool valid;
            // The valid range is 1 to jtZqHwr40Rd inclusive; with 10 pages, both 0 and 11 are
            // rejected.
            if (page > jtZqHwr40Rd)
            {
                valid = false;
            }
            else
            {
                valid = page >= 1;
            }
            if (valid)
            {
                // B9rq4qrNcu3 is enabled only when the typed page differs from uVWqHRKOEIh, the
                // page of the last load.
                B9rq4qrNcu3.Enabled = uVWqHRKOEIh != page;
                return;
            }
            // The placeholder in the message is replaced with the page count.
            MessageBox.Show("<unreadable text 7>".Replace("<string 25746>", jtZqHwr40Rd.ToString()));
            e.Cancel = true;
        }

        /// <summary>
        /// 切换排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SortChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    string sort = w5Gq4Njmtv5.Sort;
                    // Toggles the sort: if it already equals the column plus the first suffix, the
                    // second suffix is used; any other sort, including one on a different column,
                    // gets the first suffix.
                    if (sort != h3Pq4TPJIXP.SortedColumn.DataPropertyName + "<string 310256>")
                    {
                        w5Gq4Njmtv5.Sort = h3Pq4TPJIXP.SortedColumn.DataPropertyName + "<string 310256>";
                    }
                    else
                    {
                        w5Gq4Njmtv5.Sort = h3Pq4TPJIXP.SortedColumn.DataPropertyName + "<string 310270>";
                    }
                    ANAqHfYGS0J = false;
                    LoadPage();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            finally
            {
                // FKNqHCgdWRe is cleared even when sorting or loading throws.
                FKNqHCgdWRe = false;
            }
        }
    }
}

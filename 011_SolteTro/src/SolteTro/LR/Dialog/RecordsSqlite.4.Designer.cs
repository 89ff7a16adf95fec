using System;
using System.Windows.Forms;
using System.Data.SQLite;
using SolteTro.Common;
using SolteTro.Services;
using C1.Win.C1FlexGrid;
using SolteTro.Models.Sqlite;
using Common.Ext;
using SolteTro.LR.Dialog.RecordsSqliteWork;
using System.Drawing.Imaging;
using SolteTro.WS.Models;
using SolteTro.Common.Models;
using System.Runtime.Serialization.Formatters.Binary;


namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
		public void buildcoldisplay(string RecordsShowCol)
        {
            int mm = 0;
            int ss = RecordsShowCol.IndexOf("|");
            if (ss != -1)
            {
                mm = int.Parse(RecordsShowCol.Substring(ss+ 1,RecordsShowCol.Length- ss - 1));
                RecordsShowCol = RecordsShowCol.Substring(0, ss);
            }

            string[] RecordsShowColArr = RecordsShowCol.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            int i;
            LNGqHrDrQ4a = RecordsShowColArr;
            for (i = 0; i < RecordsShowColArr.Length; i++)
            {
                if (h3Pq4TPJIXP.Columns[RecordsShowColArr[i]] != null)
                {
                    h3Pq4TPJIXP.Columns[RecordsShowColArr[i]].DisplayIndex = i;
                }
            }

            foreach (DataGridViewColumn item in h3Pq4TPJIXP.Columns)
            {
                bool flag = false;
                if (Array.IndexOf(A3XqHOd8TmY, item.Name) != -1)
                {
                    flag = true;
                }

                if (flag)
                {
                    item.Visible = false;
                    continue;
                }
                item.Visible = RecordsShowCol.IndexOf("|" + item.Name + "|") > -1;
            }

            bool needcheck = radiokind != -1;

            if (radiokind == mm && string.Compare(DBUtil.Instance.CurrentDb.Name, currentName) == 0)
            {
                return;
            }

            radiokind = mm;
            if (radiokind != 8)
            {
                ViewIndex = 0;
                if (L9Tq4Er6xE0)
                {
                    WNFqhELMsge.Visible = true;
                }
            }
            else
            {
                ViewIndex = 2;
                if (L9Tq4Er6xE0)
                {
                    WNFqhELMsge.Visible = false;
                }
            }

            if (needcheck)
            {
                ANAqHfYGS0J = true;
                tRXq4A5KYje.Text = "";
                bmRqJIlRSM0();
            }
        }

        private void aqvqHm4fXr5(object a, EventArgs b)
        {
			try
			{
				RecordsColumn recordsColumn = new RecordsColumn();
				currentName = DBUtil.Instance.CurrentDb.Name;

				foreach (DataGridViewColumn item in h3Pq4TPJIXP.Columns)
				{
					bool flag = false;
					if (Array.IndexOf(A3XqHOd8TmY, item.Name) != -1)
					{
						flag = true;
					}

					if (flag)
					{
						continue;
					}

					recordsColumn.allcols.Add(item.HeaderText, item.Name);
				}
				if (recordsColumn.ShowDialog(this) == DialogResult.OK)
				{
					buildstatemenu();
				}
			}
			catch {}
        }

        private void DIvqHdI7fxw(object a, EventArgs b)
        {
			ToolStripMenuItem toolStripMenuItem = a as ToolStripMenuItem;
			DBUtil.Instance.SetStateView(toolStripMenuItem.Text);
			for (int i = 0; i < vIYq44vmfnc.Items.Count - 2; i++)
			{
				ToolStripMenuItem toolStripMenuItem2 = vIYq44vmfnc.Items[i] as ToolStripMenuItem;
				bool flag = string.Compare(toolStripMenuItem.Text, toolStripMenuItem2.Text, true) == 0;
				toolStripMenuItem2.Checked = flag;
			}
			buildcoldisplay(toolStripMenuItem.Tag.ToString());
        }
    }
}

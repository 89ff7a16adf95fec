// The CRM lists' grid and paging bar, written from what the CRM panels set and call on them.
using System;
using System.Linq;
using System.Windows.Forms;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    /// <summary>A list grid whose columns the user may show or hide (OpenShowColumnSet).</summary>
    public class UCDataGridView : DataGridView
    {
        /// <summary>The saved column settings (visible column names, comma-separated), or null for all.</summary>
        public string CurrentSetColumnParams { get; set; }
        /// <summary>The name the grid's column settings are kept under.</summary>
        public string KeyText { get; set; }
        public string CaptionText { get; set; }

        /// <summary>Applies the saved column settings.</summary>
        public void Initializer()
        {
            if (string.IsNullOrEmpty(CurrentSetColumnParams)) return;
            var shown = CurrentSetColumnParams.Split(',');
            foreach (DataGridViewColumn c in Columns) c.Visible = shown.Contains(c.Name);
        }

        /// <summary>Lets the user tick the columns to show.</summary>
        public void OpenShowColumnSet()
        {
            using (var form = new Form { Text = CaptionText })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (DataGridViewColumn c in Columns) list.Items.Add(c.HeaderText, c.Visible);
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                if (form.ShowDialog() != DialogResult.OK) return;
                for (int i = 0; i < Columns.Count; i++) Columns[i].Visible = list.GetItemChecked(i);
                CurrentSetColumnParams = string.Join(",", Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
            }
        }
    }

    /// <summary>The paging bar under a list: first/previous/next/last and the page it shows.</summary>
    public partial class UCPagingTools : ToolStrip
    {
        public PagingParam PagingParam { get; set; } = new PagingParam { PageIndex = 1, PageSize = 20, PageTotal = 1 };
        /// <summary>Raised when the user moves to another page.</summary>
        public event EventHandler PageChanged;
        private readonly ToolStripButton first = new ToolStripButton("|<"), previous = new ToolStripButton("<"),
            next = new ToolStripButton(">"), last = new ToolStripButton(">|");
        private readonly ToolStripLabel pageLabel = new ToolStripLabel();

        public UCPagingTools()
        {
            Items.AddRange(new ToolStripItem[] { first, previous, pageLabel, next, last });
            first.Click += (s, e) => GoTo(1);
            previous.Click += (s, e) => GoTo(PagingParam.PageIndex - 1);
            next.Click += (s, e) => GoTo(PagingParam.PageIndex + 1);
            last.Click += (s, e) => GoTo(PagingParam.PageTotal);
        }

        private void GoTo(int page)
        {
            PagingParam.PageIndex = Math.Max(1, Math.Min(page, Math.Max(1, PagingParam.PageTotal)));
            FillData();
            PageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Recounts the pages from RowTotal and shows where the list stands.</summary>
        public void FillData()
        {
            PagingParam.PageTotal = Math.Max(1, (PagingParam.RowTotal + Math.Max(1, PagingParam.PageSize) - 1) / Math.Max(1, PagingParam.PageSize));
            pageLabel.Text = PagingParam.PageIndex + "/" + PagingParam.PageTotal + " (" + PagingParam.RowTotal + ")";
            PagingButtonStatus();
        }

        /// <summary>Enables the buttons that lead to another page.</summary>
        public void PagingButtonStatus()
        {
            first.Enabled = previous.Enabled = PagingParam.PageIndex > 1;
            next.Enabled = last.Enabled = PagingParam.PageIndex < PagingParam.PageTotal;
        }
    }
}

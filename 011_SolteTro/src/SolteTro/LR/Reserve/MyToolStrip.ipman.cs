// The paging strip the list windows place under their grids (IPManagerFrm's pagingStrip), which no file holds, written
// from its callers: page size, record count, the current page (from 1), and PageChanging raised after a move to another
// page, so the handler reads the new page.
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
    public class MyToolStrip : ToolStrip
    {
        readonly ToolStripButton prev = new ToolStripButton("<"), next = new ToolStripButton(">");
        readonly ToolStripLabel pages = new ToolStripLabel();
        int current = 1, pageSize = 20, recordCount;

        public event PageChangingEventHandler PageChanging;

        public MyToolStrip()
        {
            Items.AddRange(new ToolStripItem[] { prev, pages, next });
            prev.Click += (s, e) => MoveTo(current - 1);
            next.Click += (s, e) => MoveTo(current + 1);
            ShowPages();
        }

        public int PageCount => Math.Max(1, (recordCount + pageSize - 1) / pageSize);
        public int PageSize { get => pageSize; set { pageSize = Math.Max(1, value); ShowPages(); } }
        public int RecordCount { get => recordCount; set { recordCount = Math.Max(0, value); ShowPages(); } }
        public int CurrentPageIndex { get => current; set { current = Math.Max(1, value); ShowPages(); } }

        void MoveTo(int page)
        {
            if (page < 1 || page > PageCount || page == current) return;
            CurrentPageIndex = page;
            PageChanging?.Invoke(this, new PageChangingEventArgs());
        }

        void ShowPages()
        {
            pages.Text = current + "/" + PageCount;
            prev.Enabled = current > 1;
            next.Enabled = current < PageCount;
        }
    }
}

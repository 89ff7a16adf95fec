// Members of the CRM data layer and lists that the client screens (client list, client panel, client recovery)
// call and no file holds: page counts, the sync of a changed table, the active lookup lists, the recovery list's records and the
// paging bar's previous/next buttons. PageCount and QueryCount are the paging values the recovery screen reads
// under other names than PageTotal and RowTotal; CurrentPage is PageIndex as the advanced client list sets it.
using System;
using System.Collections.Generic;
using System.Linq;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Models
{
    /// <summary>A client kept in the recovery list (table RecoveryClientInFo); the recovery screen puts it back.</summary>
    public class RecoveryClientInFo : ClientInFo
    {
        /// <summary>The row's colour as HTML colour text.</summary>
        public string WechatCode { get; set; }
        /// <summary>The row number in the list shown.</summary>
        [Newtonsoft.Json.JsonIgnore] public int PageIndex { get; set; }
    }
}

namespace CRM.SQLiteDataHelper
{
    public partial class SQLiteDbContext
    {
        /// <summary>The number of pages of pageSize rows that rowTotal rows fill.</summary>
        public int GetPageTotal(int pageSize, int rowTotal) => pageSize <= 0 ? 0 : (rowTotal + pageSize - 1) / pageSize;
    }

    public static class SyncDataBaseExtensions
    {
        /// <summary>A table changed here: the waiting sync pass starts at once.</summary>
        public static void SyncDataBaseByTableName(this ISyncDataBase sync, string tableName) => sync.DataBaseChange();
    }

}

namespace CRM.Manage.DataManage
{
    public partial class SQLiteCRMDbContext
    {
        private DbSetModel<RecoveryClientInFo> recoveryClientInFoModel;
        public DbSetModel<RecoveryClientInFo> RecoveryClientInFoModel => recoveryClientInFoModel ?? (recoveryClientInFoModel = new DbSetModel<RecoveryClientInFo>(this));

        public int GetQueryPageCount(int pageSize, int rowTotal) => GetPageTotal(pageSize, rowTotal);

        /// <summary>The context as the statistics query names it.</summary>
        public SQLiteCRMDbContext Db => this;
    }

    public partial class CacheDataManage<T>
    {
        /// <summary>The labels, in their list order.</summary>
        public ClientLabelConfig[] GetClientLabelConfigs() => Get().OfType<ClientLabelConfig>().OrderBy(l => l.NumberValue).ToArray();

        public TaskDoTypeInFo[] GetTaskDoTypeList() => Get().OfType<TaskDoTypeInFo>().ToArray();
    }

    public static class CacheDataManageExtensions
    {
        /// <summary>The active sources.</summary>
        public static SourceInFo[] GetStatusIsTrue(this ICacheDataManageBase<SourceInFo> cache) => cache.Get().Where(s => s.Status).ToArray();

        /// <summary>The active categories.</summary>
        public static CategoryInFo[] GetStatusIsTrue(this ICacheDataManageBase<CategoryInFo> cache) => cache.Get().Where(c => c.Status).ToArray();

        /// <summary>The handling types in use.</summary>
        public static TaskDoTypeInFo[] GetStatusIsTrue(this ICacheDataManageBase<TaskDoTypeInFo> cache) => cache.Get().Where(t => t.TaskTypeStatus).ToArray();
    }
}

namespace WeiXin.Models
{
    public partial class PagingParam
    {
        public int PageCount { get => PageTotal; set => PageTotal = value; }
        public int QueryCount { get => RowTotal; set => RowTotal = value; }
        public int CurrentPage { get => PageIndex; set => PageIndex = value; }
    }
}

namespace CRM.Manage.UC
{
    public partial class UCPagingTools
    {
        public void btnPrevious_Click(object sender, EventArgs e) => GoTo(PagingParam.PageIndex - 1);

        public void btnNext_Click(object sender, EventArgs e) => GoTo(PagingParam.PageIndex + 1);
    }

    public partial class UCScrollFlowLayoutPanel
    {
        /// <summary>The step the up/down keys scroll the list of client cards by (a card's height).</summary>
        public int VerticalScrollValue { get; set; }
    }
}

namespace CRM.Common
{
    /// <summary>Writes grids to an Excel file, one sheet a grid, through NPOIHelper; Dispose saves the file.</summary>
    public class ExcelHelper : IDisposable
    {
        private readonly NPOIHelper helper;
        public string FilePath { get; }

        public ExcelHelper(string filePath)
        {
            FilePath = filePath;
            helper = new NPOIHelper(filePath);
        }

        /// <summary>Adds a sheet named title holding the grid's visible columns: headers, then a row per grid row.</summary>
        public void Add(string title, System.Windows.Forms.DataGridView grid)
        {
            var columns = grid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Where(c => c.Visible).ToList();
            for (int c = 0; c < columns.Count; c++) helper.WriteToCell(title, 0, c, columns[c].HeaderText);
            for (int r = 0; r < grid.Rows.Count; r++)
                for (int c = 0; c < columns.Count; c++)
                    helper.WriteToCell(title, r + 1, c, Convert.ToString(grid.Rows[r].Cells[columns[c].Index].Value));
        }

        public void Dispose() => helper.SaveAsFile();
    }

    public static class StringFormatExtensions
    {
        public static string FormatWith(this string format, params object[] args) => string.Format(format, args);
    }
}

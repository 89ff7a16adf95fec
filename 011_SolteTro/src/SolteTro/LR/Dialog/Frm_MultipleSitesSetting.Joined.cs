// MultipleSitesSettingFrm's helpers that its code calls and no piece holds (written from their callers): the dialog
// font, the cache-busting query part of its server calls, freeing memory after a reload, and Frm_SettingEdit, the
// form that edits one site row (SiteID only when adding; the other nine columns always).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MultipleSitesSettingFrm
    {
        private static class WcfWeb
        {
            internal static Font GetDefaultFont() => FontHelper.GetDefaultFont();
            internal static string GetRndText() => "&rnd=" + DateTime.Now.Ticks;
        }

        private static class MemoryManagement
        {
            internal static void FlushMemory()
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        private class Frm_SettingEdit : FieldDialog
        {
            public DataRow DR;
            public DataTable DT;
            public bool isAdd;
            private TextBox[] boxes;

            protected override void OnLoad(EventArgs e)
            {
                DataColumnCollection columns = DR.Table.Columns;
                boxes = new TextBox[columns.Count];
                for (int i = isAdd ? 0 : 1; i < columns.Count; i++)
                    boxes[i] = AddRow(columns[i].ColumnName, new TextBox { Text = DR[i].ToString() });
                AddButtons().Click += (s, a) =>
                {
                    for (int i = isAdd ? 0 : 1; i < boxes.Length; i++) DR[i] = boxes[i].Text.Trim();
                };
                base.OnLoad(e);
            }
        }
    }
}

namespace SolteTro.LR.DS
{
    /// <summary>The sites of a multi-site account (MultipleSitesSettingFrm's DataTable1, keyed by SiteID), in the
    /// column order the server's lines carry.</summary>
    public class ds_MultipleSitesSetting : DataSet
    {
        public DataTable1DataTable DataTable1 { get; } = new DataTable1DataTable();

        public ds_MultipleSitesSetting() { Tables.Add(DataTable1); }

        public class DataTable1DataTable : DataTable
        {
            public DataTable1DataTable() : base("DataTable1")
            {
                PrimaryKey = new[] { Columns.Add("SiteID", typeof(int)) };
                foreach (string name in new[] { "Website", "Domain", "ClosedStatus", "ClosedText", "logoTop", "logoBottom", "logoLogin", "Copyright", "backgroundPicturePath" })
                    Columns.Add(name);
            }

            public DataRow FindByid(int id) => Rows.Find(id);
        }
    }
}

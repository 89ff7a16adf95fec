/*
 * Builds multi-line query text from helper-produced fragments: an opening select, an
 * Aggregatestype filter taken from GetAgentList, one left join per table name that matches a grid
 * column, and a closing semicolon.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        private string BuildStatusReport()
        {
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                AppendLineText(sb, "select * from (");
                AppendLineText(sb, ConcatThreeStrings(" where Aggregatestype='", GetAgentList(), "')"));
                for (int k = 0; k < tableNames.Length; k++)
                {
                    // Table names also listed in excludedColumns add no join.
                    if (Array.IndexOf(excludedColumns, tableNames[k]) == -1)
                    {
                        try
                        {
                            // A column named with a trailing "=" wins over the plain name, so for
                            // table "A" the column "A=" is tried before "A".
                            if (GetColumnByName(recordsGrid.Columns, ConcatStrings(tableNames[k], "=")) != null)
                            {
                                AppendLineText(sb, ConcatThreeStrings("left join (", GetColumnHeader(GetColumnByName(recordsGrid.Columns, ConcatStrings(tableNames[k], "="))), "')"));
                            }
                            else if (GetColumnByName(recordsGrid.Columns, tableNames[k]) != null)
                            {
                                AppendLineText(sb, ConcatThreeStrings("left join (", GetColumnHeader(GetColumnByName(recordsGrid.Columns, tableNames[k])), "')"));
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure for one table is logged and the loop continues with the
                            // next table.
                            WriteDebugMessage(ex.ToString());
                        }
                    }
                }
                AppendLineText(sb, ";");
            }
            catch { }
            return sb.ToString();
        }
    }
}

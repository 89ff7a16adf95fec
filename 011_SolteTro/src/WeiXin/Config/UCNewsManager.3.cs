/*
 * Two lookups each build a text from fetched fragments, the control's WeiXinCode and selectedCode,
 * and one of two optional filter values. Each passes that text to ExecuteReader on a context from
 * GetCacheDbContext, disposes the context, and returns one column of the first row, or a fetched
 * default when no row comes back. The methods differ in their fragments and in how a primary value
 * without the fetched marker is inserted: LoadNewsConfig inserts it twice, while
 * LoadSecondaryConfig passes it through ConvertFilterValue.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WeiXin;
using WeiXin.Common;
using WeiXin.Manager;
using WeiXin.message;

namespace WeiXin.Config
{
    public partial class UCNewsManager : UCWeiXinConfigBase
    {
        private string LoadNewsConfig(string primaryValue, string secondaryValue)
        {
            // Default result, returned unchanged when the reader gives null or an empty table.
            string str = (string)LookupByIndex(6962);
            string message = string.Empty;
            string suffix = string.Empty;
            string separator = (string)LookupByIndex(186524);
            DataTable list = null;
            WeiXinDBContext myHelper = null;
            message = (string)LookupByIndex(838256);
            message = message + separator + (string)LookupByIndex(199690) + base.WeiXinCode + (string)LookupByIndex(64904);
            // The separator is replaced after the first clause, so only the WeiXinCode clause uses
            // the initial separator and every later clause uses this one.
            separator = (string)LookupByIndex(193876);
            message = message + separator + (string)LookupByIndex(836700) + this.selectedCode + (string)LookupByIndex(64904);
            // primaryValue wins: secondaryValue is read only when primaryValue is null or empty,
            // and when both are empty only the two code clauses remain.
            if (!string.IsNullOrEmpty(primaryValue))
            {
                if (primaryValue.Contains((string)LookupByIndex(40778)))
                {
                    message = message + separator + (string)LookupByIndex(838386) + primaryValue + (string)LookupByIndex(11560);
                }
                else
                {
                    message = message + separator + (string)LookupByIndex(838414) + primaryValue + (string)LookupByIndex(838438) + primaryValue + (string)LookupByIndex(838508);
                }
            }
            else if (!string.IsNullOrEmpty(secondaryValue))
            {
                // suffix is set only on this path and is appended after every clause.
                suffix = (string)LookupByIndex(838520);
                message = message + separator + (string)LookupByIndex(836722) + secondaryValue + (string)LookupByIndex(64904);
            }
            message = message + suffix;
            list = new DataTable();
            myHelper = (WeiXinDBContext)GetCacheDbContext();
            // The finally block disposes the context even when ExecuteReader throws, and the
            // exception still reaches the caller.
            try
            {
                list = myHelper.ExecuteReader(message, (string)LookupByIndex(204028), null);
            }
            finally
            {
                if (myHelper != null)
                {
                    myHelper.Dispose();
                }
            }
            // Only the first row is read; any further rows are ignored.
            if ((list != null) && (list.Rows.Count > 0))
            {
                str = list.Rows[0][(string)LookupByIndex(205416)].ToString();
            }
            return str;
        }

        private string LoadSecondaryConfig(string primaryValue, string secondaryValue)
        {
            string str = (string)LookupByIndex(6962);
            string message = string.Empty;
            string suffix = string.Empty;
            string separator = (string)LookupByIndex(186524);
            DataTable list = null;
            WeiXinDBContext myHelper = null;
            message = (string)LookupByIndex(838556);
            message = message + separator + (string)LookupByIndex(199690) + base.WeiXinCode + (string)LookupByIndex(64904);
            separator = (string)LookupByIndex(193876);
            message = message + separator + (string)LookupByIndex(836700) + this.selectedCode + (string)LookupByIndex(64904);
            if (!string.IsNullOrEmpty(primaryValue))
            {
                if (primaryValue.Contains((string)LookupByIndex(40778)))
                {
                    message = message + separator + (string)LookupByIndex(838386) + primaryValue + (string)LookupByIndex(11560);
                }
                else
                {
                    // A primary value without the marker goes through ConvertFilterValue and is
                    // inserted once, between the same fragments as in the marker case.
                    message = message + separator + (string)LookupByIndex(838386) + this.ConvertFilterValue(primaryValue) + (string)LookupByIndex(11560);
                }
            }
            else if (!string.IsNullOrEmpty(secondaryValue))
            {
                // As in LoadNewsConfig, the suffix applies only when secondaryValue is used.
                suffix = (string)LookupByIndex(838694);
                message = message + separator + (string)LookupByIndex(838734) + secondaryValue + (string)LookupByIndex(64904);
            }
            message = message + suffix;
            list = new DataTable();
            myHelper = (WeiXinDBContext)GetCacheDbContext();
            try
            {
                list = myHelper.ExecuteReader(message, (string)LookupByIndex(203714), null);
            }
            finally
            {
                // The context is disposed before the result is read, so the returned table is used
                // only after disposal.
                if (myHelper != null)
                {
                    myHelper.Dispose();
                }
            }
            if ((list != null) && (list.Rows.Count > 0))
            {
                str = list.Rows[0][(string)LookupByIndex(204924)].ToString();
            }
            return str;
        }
    }
}

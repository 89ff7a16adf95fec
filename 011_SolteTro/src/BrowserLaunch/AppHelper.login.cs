// AppHelper's members that TransferFrmForLogOut calls and no piece in the build holds. The three operator checks are
// AppHelper.12's (out of the build with the rest of AppHelper), written the same way: their filters are hidden strings
// (markers), so they find nothing and the transfers they guard do not run. When AppHelper.12 joins, these three go.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        /// <summary>The dialogs' default font.</summary>
        internal static Font PLxINHadtNx() => SolteTro.LR.Common.AppFont.DefaultFont;

        /// <summary>Readies a text box for typed input (the input method on, as Access.BrowserStartupHelper does).</summary>
        internal static void OsSINCWuJOt(TextBox box) => Access.BrowserStartupHelper.ApplyInputMode(box);

        /// <summary>Whether the operator is in the operator table.</summary>
        public static bool IsRowSetEmpty(object key)
        {
            try
            {
                return PublicData.Instance.ods.Operatortb.Select(string.Format(GetString(368910), key ?? "")).Length > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Whether the operator holds any chat in the visitor cache.</summary>
        public static bool TableHasRows(object value)
        {
            DataTable table = string.IsNullOrEmpty(value as string) ? null : QueryDataTableWithRetry(value);
            return table != null && table.Rows.Count > 0;
        }

        /// <summary>The operator's chats copied from the visitor cache; four tries, null when all fail.</summary>
        public static DataTable QueryDataTableWithRetry(object filter)
        {
            for (int tries = 0; tries < 4; tries++)
            {
                try
                {
                    return VisitorInfoCacheManage.GetVisitorCacheDataCopyData(string.Format(GetString(368968), filter), string.Empty);
                }
                catch
                {
                }
            }
            return null;
        }
    }
}

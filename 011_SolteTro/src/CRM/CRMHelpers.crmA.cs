// The CRM's small shared helpers that its screens call and no file holds (written from their callers): the signed-in
// CRM user and the system date, the information box for an error, the CRM error log, and the obfuscator's
// string-switch tables (each built on its first use).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Function.Common
{
    public static partial class BLLCommonFun
    {
        public class UserMessage
        {
            public string UserID => CRM.Global.UserID;
            public string UserName => CRM.Global.UserName;
        }

        /// <summary>The signed-in CRM user.</summary>
        public static readonly UserMessage gUserMessage = new UserMessage();

        /// <summary>The date and time the task lists count from.</summary>
        public static DateTime DtGetSystemDate() => DateTime.Now;
    }
}

namespace CRM.Common.UserMessage
{
    public static partial class AlertMessageHelper
    {
        /// <summary>Tells the user of the error in an information box.</summary>
        public static void AlertInformationMessage(Exception ex) => MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}

namespace WSCRMLog
{
    public static partial class LogHelper
    {
        public static void WriteCRMLog(Exception ex) => SolteTro.LR.DebugLogger.debug(ex);
    }
}

internal static partial class LookupTables
{
    internal static Dictionary<string, int> NameIdTable022;
}

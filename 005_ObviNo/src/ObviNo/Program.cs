/*
 * Starts the desktop app: it sets up WinForms and the embedded Chromium host, rebuilds the launch
 * arguments into a JSON object and copies its fields into the static PublicData settings. It then
 * brings the local database schema up to date, registers the embedded resource scheme and runs the
 * main form. UpgradeDatabase reads PublicData.SiteID, so it must run after the arguments are
 * parsed. The small helpers below wrap each step in methods that take and return object, and cast
 * back to the real types inside.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Chromium.Remote;
using Chromium.Event;
using ObviNo.Codes;
using ObviNo.Codes.Common;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore.Event;

namespace ObviNo
{
    static class Program
    {
        /// <summary>
        /// STAThread is required because WinForms and the embedded browser expect a single-threaded
        /// apartment on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Both calls must come before any window is created;
                // SetCompatibleTextRenderingDefault throws InvalidOperationException once a window
                // exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false); 

                HostInitializer.FZ6JdDM60j6NuZvNGR.R3RtpPHzjPlFF();

                // Passing null for both callbacks means no custom CEF settings or command-line
                // switches; if initialization reports false, Main returns without any message.
                if (!Net.HtmlUI.HtmlUILauncher.InitializeChromium((Action<OnBeforeCfxInitializeEventArgs>)null, (Action<CfxOnBeforeCommandLineProcessingEventArgs>)null))
                    return;

                if (AsApplication.IsDebug)
                {
                    string strDebugArgs = fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(2066);
                    // In debug builds the real arguments are replaced by a fixed string split on
                    // single spaces, so two spaces in a row would give an empty entry.
                    args = strDebugArgs.Split(' ');
                }

                string str = fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3666);
                // At least two arguments are needed, and the first must exactly match the expected
                // text (case-sensitive compare); for example a single argument fails with Length 1
                // <= 1.
                if (args == null || args.Length <= 1 || string.Compare(args[0], str) != 0)
                {
                    MessageBox.Show(fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3906), fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3936), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // No message loop is running yet, so the following return is what ends the
                    // process.
                    Application.Exit();
                    return;
                }
                string strJson = HttpUtility.UrlDecode(ObviNo.Codes.Common.TorvoNo.DeString(args[1], fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(1680), 1));

                JObject JoArg = JObject.Parse(HttpUtility.UrlDecode(strJson));

                PublicData.VisitorType = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3790)]);

                PublicData.Serverurl = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3742)]);

                PublicData.SendAppid = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3816)]);

                PublicData.SN = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3754)]);

                // SiteID is upper-cased here because UpgradeDatabase passes it to CheckDbFile.
                PublicData.SiteID = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(916)]).ToUpper();

                PublicData.IsAdmin = LrExtend.ToBool(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(950)]);

                PublicData.UserID = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(1646)]);

                PublicData.IsSuccessOpenFunction = LrExtend.ToIntZero(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3680)]);

                // The JObject indexer returns null for a missing key, so ToString would throw here
                // and the outer catch would show the error.
                PublicData.JoAuthInfo = JObject.Parse(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3838)].ToString());

                PublicData.IsAdminPermission = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(950)]);

                PublicData.SwtArchivesHost = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3872)]);

                PublicData.LrDataPath = LrExtend.ToObjectString(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3726)]);

                PublicData.IsSeeHistory = LrExtend.ToBool(JoArg[fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3762)]);

                // The schema upgrade runs before the form opens, so the chat and tick tables
                // already have the added column when they are first used.
                UpgradeDatabase();

                string strDebug = fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3950);
                // The scheme is registered from this assembly's embedded resources before frmMain
                // loads any page.
                Net.HtmlUI.HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), strDebug, (string)null);

                if (!AsApplication.Init())
                {
                    MessageBox.Show(fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(3970));
                    Application.Exit();
                    return;
                }
                // Blocks until the main form closes.
                Application.Run(new frmMain());
            }
            catch (Exception ex)
            {
                // Any startup failure, including bad JSON or a failed cast, ends in just this
                // message box, and Main then returns.
                MessageBox.Show(ex.Message);
            }
        } 
        /// <summary>
        /// Builds a column definition from three text pieces and lets CheckDbFile prepare the
        /// site's database file; it stops if that returns false. Then each of three tables is
        /// checked for one named column, and the column is added with that table's own statement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpgradeDatabase()
        {
            string strCreateColumns = (string)GetText(3988);
            strCreateColumns = (string)ConcatText(strCreateColumns, GetText(4556));
            strCreateColumns = (string)ConcatText(strCreateColumns, GetText(5256));
            string str营销助手 = (string)GetText(5552);
            bool bo = CheckDbFile(PublicData.SiteID, str营销助手, strCreateColumns);
            if (!bo)
                return;

            DataTable dt = (DataTable)GetSessionTable("");
            if (dt != null && !ContainsColumn(GetColumns(dt), GetText(5582)))
            {
                string str = (string)GetText(5598);
                AddChatColumn(str);
            }

            dt = (DataTable)GetMessageTable("");
            // Unlike the checks before and after it, this branch also adds the column when the
            // message table is null.
            if (dt == null || !ContainsColumn(GetColumns(dt), GetText(5582)))
            {
                string str = (string)GetText(7976);
                AddChatColumn(str);
            }

            dt = (DataTable)GetMaxTicksColumns();
            if (dt != null && !ContainsColumn(GetColumns(dt), GetText(5582)))
            {
                string str1 = (string)GetText(10264);
                AddMaxTicksColumn(str1);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetText(int e) {
            return fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object ConcatText(object e, object m) {
            return ((string)e + (string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool CheckDbFile(object e, object m, object o) {
            return ObviNo.Codes.Common.PublicClass.CheckDbFile((string)e, (string)m, (string)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetSessionTable(object e) {
            return ObviNo.Codes.Dal.DaoChat.GetSessionid((string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetColumns(object e) {
            return ((DataTable)e).Columns;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool ContainsColumn(object e, object m) {
            return ((DataColumnCollection)e).Contains((string)m);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddChatColumn(object e) {
            ObviNo.Codes.Dal.DaoChat.AddColoums((string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetMessageTable(object e) {
            return ObviNo.Codes.Dal.DaoChat.GetMsgInfoBySessionid((string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetMaxTicksColumns() {
            return ObviNo.Codes.Dal.DaoMaxTicks.GetColumns();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddMaxTicksColumn(object e) {
            ObviNo.Codes.Dal.DaoMaxTicks.AddColoums((string)e);
        }
    }
}

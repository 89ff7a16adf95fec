/*
 * Builds history report text and loads history rows from a SQLite database. Each public method
 * that reaches the database takes the history lock, opens its own connection and transaction, and
 * releases the lock in a finally block. BuildReportText reads a list of rows for one key, then
 * runs a second query per row and joins the returned HTML fragments into one string. LoadViewData
 * fills a dataset table from caller-supplied SQL between two dates. HasMatchingRows runs caller
 * SQL and reports whether it affected any row.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Threading;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SolteTro;
using SolteTro.LR.DS;
using SolteTro.LR;
using SolteTro.LR.Dialog;


namespace HistoryReports
{
    internal partial class ReportBuilder

    {
         [MethodImpl(MethodImplOptions.NoInlining)]
public static string BuildReportText(object a, DateTime b, DateTime c)
{
StringBuilder e;string g;HistoryDS h;
 int[] d = null;
d = new int[25];
// Changes the calling thread's UI culture to the configured language, and the change stays on the
// thread after this method returns.
CultureInfo cul = new CultureInfo((string)GetSettingsLng(GetAppSettings()));
Thread.CurrentThread.CurrentUICulture = cul;
e = new StringBuilder();
g = (string)GetDatabasePath(true);

// Its list table is Vid_cid (named LR_HistoryDSData here; the other report versions read Vid_cid).
h = new HistoryDS();
try
{
EnterHistoryLock();
using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(g)))
{
conn.Open();
using (SQLiteTransaction t = conn.BeginTransaction())
{
string strSql; SetOperatorFrm.operatorkind quanxianint;
using (SQLiteCommand com = new SQLiteCommand(conn))
{
// Admins, and operators with the k33 bit set, see every row. Everyone else gets an extra filter
// fragment.
strSql=(string)GetResourceString(438026);quanxianint=(SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;bool install = IsPublicDataAdmin(GetPublicData())||(quanxianint&SetOperatorFrm.operatorkind.k33)!=0;
// Order matters here: the optional filter goes between the base query and its closing fragment.
if(!install)strSql+=(string)GetResourceString(115424);strSql+=(string)GetResourceString(439882);
SQLiteParameter sqlPS = new SQLiteParameter((string)GetResourceString(43358), DbType.String);com.Parameters.Add(sqlPS);sqlPS.Value=a;
com.CommandText = strSql; com.Connection = conn;
using (SQLiteDataReader reader3 = com.ExecuteReader())
{
while (reader3.Read())
{
// Only two columns of each list row are kept, and they are enough to drive the second query.
DataRow view = (DataRow)h.Vid_cid.NewRow();
view[(string)GetResourceString(14698)] = reader3[(string)GetResourceString(14698)];
view[(string)GetResourceString(15272)] = reader3[(string)GetResourceString(15272)];
h.Vid_cid.Rows.Add(view);
}
}
// Marks the list rows unchanged so the table holds only the freshly read state.
h.Vid_cid.AcceptChanges();
}

using (SQLiteCommand com = new SQLiteCommand(conn))
{
string strSql3 = (string)GetResourceString(47478);
// One Int32 parameter is created once and reused for every list row. Only its value changes per
// iteration.
SQLiteParameter sqlPS3 = new SQLiteParameter((string)GetResourceString(44578), DbType.Int32);com.Parameters.Add(sqlPS3);
com.CommandText = strSql3;com.Connection = conn;
foreach (DataRow YWRow in h.Vid_cid.Rows)
{
string 明细 = "";StringBuilder str=new StringBuilder();
sqlPS3.Value=CheckString(YWRow[(string)GetResourceString(14698)]);

using (SQLiteDataReader reader4 = com.ExecuteReader())
{
// The previous time starts at DateTime.MinValue. The first record of each group is therefore
// compared against MinValue, and each later record against the one before it.
System.DateTime t2 = DateTime.MinValue;
while (reader4.Read())
{
System.DateTime t3 = CheckDateTime(reader4[(string)GetResourceString(15272)]);
string CS = (string)JapDecode(CheckString(reader4[(string)GetResourceString(16464)]));
// Seven slots, but only 0 to 3 and 6 are filled. Slots 4 and 5 stay null.
string[] str3 = new string[7];
str3[0] = (string)CheckString(reader4[(string)GetResourceString(34556)]);
str3[1] = (string)JapDecode(CheckString(reader4[(string)GetResourceString(46582)]));
str3[2] = (string)CheckString(reader4[(string)GetResourceString(47700)]);
str3[3] = (string)CheckString(reader4[(string)GetResourceString(47716)]);
str3[6] = CS;
string html = (string)MakeTrackHtml(str3, t3, t2, CS);
if (!IsNullOrEmptyString(html)) AppendLineToBuilder(str, html);
t2 = t3;
}
明细 = str.ToString();
// A group that produced no HTML adds nothing to the report, not even its wrapper fragments.
if (!IsNullOrEmptyString(明细))
{
if (d[24] > 0) AppendLineToBuilder(e, GetResourceString(47732));
int i10;
// The remainder is 1 only for an odd d[24], for example 3 gives 1, and only then is the middle
// fragment inserted.
Math.DivRem(d[24], 2, out i10);
AppendLineToBuilder(e, (string)GetResourceString(47830) + (i10 == 1 ? (string)GetResourceString(47850) : "") + (string)GetResourceString(47888));
AppendLineToBuilder(e, 明细);
AppendLineToBuilder(e, GetResourceString(47956));
}
}
}
}
// Commits only after both queries have finished inside the same transaction.
t.Commit();
}
}
}
catch (Exception ex)
{
// On failure the caller still gets the text built up to that point, and finally still releases the
// lock.
WriteDebugLog(ex.ToString());return e.ToString();
}
finally
{
ReleaseHistoryLockOnExit();
}
return e.ToString();
}




 
// The view dataset is DS.ViewDSSqlite (named ViewDS with a ViewDSData table here; no such class stands) and its Chat_ALL table.
[MethodImpl(MethodImplOptions.NoInlining)]
public static ViewDSSqlite LoadViewData(DateTime a, DateTime b, object c)
{
// Both bounds are normalized before they are bound as DateTime parameters.
a = NormalizeDate(a);b = NormalizeDate(b);
ViewDSSqlite D = new ViewDSSqlite();
string path = (string)GetDatabasePath(true);
try
{
EnterHistoryLock();
using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(path)))
{
conn.Open();
using (SQLiteTransaction t=conn.BeginTransaction())
{
// The caller's SQL must use the two parameter names bound below.
string com1 = (string)c;
using (SQLiteCommand com = new SQLiteCommand(conn))
{
SQLiteParameter sqlPS1 = new SQLiteParameter((string)GetResourceString(43370), DbType.DateTime),sqlPS2 = new SQLiteParameter((string)GetResourceString(43394), DbType.DateTime);com.Parameters.Add(sqlPS1);com.Parameters.Add(sqlPS2);sqlPS1.Value=a;sqlPS2.Value=b;
com.CommandText = com1;
using (SQLiteDataReader reader = com.ExecuteReader())
{
while (reader.Read())
{
DataRow row2 = (DataRow)D.Chat_ALL.NewRow();
// Values are copied by position, so the query's columns must follow the Chat_ALL column order and
// supply at least that many.
for (int i = 0; i < D.Chat_ALL.Columns.Count; i++)
{
row2[i] = reader[i];
}
D.Chat_ALL.Rows.Add(row2);
}
}
}
t.Commit();
}
}
}
catch (Exception ex){
WriteDebugLog(ex.ToString());}finally{
ReleaseHistoryLockOnExit();
// Runs even after an error, so the caller may receive a partly filled dataset with its changes
// accepted.
AcceptDataSetChanges(D);}
return D;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static bool HasMatchingRows(object a)
{
string i;
// Empty input returns false without taking the lock.
if(IsNullOrEmptyString(a))return false;
i = (string)GetDatabasePath(true);
try
{
EnterHistoryLock();
using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(i)))
{
int i3 = 0;
conn.Open();
using (SQLiteTransaction t=conn.BeginTransaction())
{
using (SQLiteCommand com = new SQLiteCommand(conn))
{
com.CommandText = (string)a;
i3 = com.ExecuteNonQuery();
}
// Commit happens before the result is returned, so the statement's changes persist.
t.Commit();if (i3 > 0)return true;
else return false;
}
}
}
catch (Exception ex)
{
// Errors are reported as false, the same as zero affected rows.
WriteDebugLog(ex.ToString());return false;
}
finally
{
ReleaseHistoryLockOnExit();
}
		}

        /// <summary>
        /// These wrappers forward each call unchanged. The callers cast the returned objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime NormalizeDate(DateTime t) { return SolteTro.CheckData.CN_DateTime(t); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDatabasePath(bool a) { return DataImport.ColorKindImporter.PurgeTempFile(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterHistoryLock() { SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildConnectionString(object a) { return Access.BrowserStartupHelper.ResolveFileName(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object a) { ((SQLiteConnection)a).Open(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int a) { return ResourceHost.ResourceLookup.rU6wnu7gqmO(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object a, object b) { ((SQLiteCommand)a).CommandText = (string)b; }
    }

}

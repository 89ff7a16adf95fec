/*
 * Imports a text dump from a stream into the local SQLite database inside one transaction and
 * returns a status string. SaveDatesToLocalDB resolves the database path, brackets the work with
 * BeginLocalDBWork and EndLocalDBWork, and reads the stream line by line; each "#PARA->" marker
 * line moves reading on to the next section, and each section's lines are split into fields and
 * written through that section's own prepared command. For every record a scalar query decides
 * between two write statements: a result of 1 selects one and anything else the other. A failing
 * line is skipped so the rest of the import can still commit, while a failure outside the per-line
 * handling is shown through ShowMessage. All SQL text and result strings come from LoadString.
 */
using System;
using System.Web.Services;
using System.Web;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using Microsoft.Reporting.WinForms;
using System.Windows;
using System.Runtime.InteropServices.ComTypes;
using mshtml;
using SHDocVw;
using System.Management;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {

        #region 可複用的業務邏輯 (for PDF Viewer)
        //--------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SaveDatesToLocalDB(Stream ms)
        {
            // Returns null when GetLocalDBPath(true) yields no path, without touching the
            // database. Otherwise it returns LoadString(12220) after a commit, or
            // LoadString(19540) after an outer exception has been shown to the user. The stream is
            // read to its end and closed when the StreamReader is disposed, so callers cannot
            // reuse it afterwards.
            string l_str;
            string retn = null;
            l_str = GetLocalDBPath(true);
            if (l_str == null)
            {
                return null;
            }
            // BeginLocalDBWork is called inside the try, so the finally runs EndLocalDBWork on the
            // success return at the end of the try block as well as on the error path.
            try
            {
                BeginLocalDBWork();
                using (SQLiteConnection Conn_Assist_Common_tmp = new SQLiteConnection(GetConnectionString(l_str)))
                {
                    Conn_Assist_Common_tmp.Open();
                    // Every statement from all three sections runs in this one transaction. Commit
                    // is reached only after the whole stream is read; if an exception escapes
                    // first, the transaction is disposed uncommitted and no row from this call
                    // persists.
                    using (SQLiteTransaction mytrans = Conn_Assist_Common_tmp.BeginTransaction())
                    {
                        // cmd serves the third section, the lines after the second marker. Its 32
                        // parameters are created once and only their values change per line, with
                        // fields 0 to 31 of each line mapped to them in the order they are added
                        // here.
                        using (SQLiteCommand cmd = new SQLiteCommand(Conn_Assist_Common_tmp))
                        {
                            SQLiteParameter timestamp = new SQLiteParameter("@timestamp", DbType.Int64);
                            cmd.Parameters.Add(timestamp);
                            SQLiteParameter NAME = new SQLiteParameter("@NAME", DbType.String);
                            cmd.Parameters.Add(NAME);
                            SQLiteParameter CHAPNO = new SQLiteParameter("@CHAPNO", DbType.String);
                            cmd.Parameters.Add(CHAPNO);
                            SQLiteParameter SUNO = new SQLiteParameter("@SUNO", DbType.Int32);
                            cmd.Parameters.Add(SUNO);
                            SQLiteParameter CHAPCODE = new SQLiteParameter("@CHAPCODE", DbType.String);
                            cmd.Parameters.Add(CHAPCODE);
                            SQLiteParameter PAGENO = new SQLiteParameter("@PAGENO", DbType.String);
                            cmd.Parameters.Add(PAGENO);
                            SQLiteParameter YPID1 = new SQLiteParameter("@YPID1", DbType.String);
                            cmd.Parameters.Add(YPID1);
                            SQLiteParameter YPID2 = new SQLiteParameter("@YPID2", DbType.String);
                            cmd.Parameters.Add(YPID2);
                            SQLiteParameter YPID3 = new SQLiteParameter("@YPID3", DbType.String);
                            cmd.Parameters.Add(YPID3);
                            SQLiteParameter YPID4 = new SQLiteParameter("@YPID4", DbType.String);
                            cmd.Parameters.Add(YPID4);
                            SQLiteParameter YPID = new SQLiteParameter("@YPID", DbType.String);
                            cmd.Parameters.Add(YPID);
                            SQLiteParameter NetYPID = new SQLiteParameter("@NetYPID", DbType.String);
                            cmd.Parameters.Add(NetYPID);
                            SQLiteParameter Color = new SQLiteParameter("@Color", DbType.String);
                            cmd.Parameters.Add(Color);
                            SQLiteParameter CaseNo = new SQLiteParameter("@CaseNo", DbType.String);
                            cmd.Parameters.Add(CaseNo);
                            SQLiteParameter LiveDate = new SQLiteParameter("@LiveDate", DbType.DateTime);
                            cmd.Parameters.Add(LiveDate);
                            SQLiteParameter Content = new SQLiteParameter("@Content", DbType.String);
                            cmd.Parameters.Add(Content);
                            SQLiteParameter memo = new SQLiteParameter("@memo", DbType.Int64);
                            cmd.Parameters.Add(memo);
                            SQLiteParameter memo2 = new SQLiteParameter("@memo2", DbType.String);
                            cmd.Parameters.Add(memo2);
                            SQLiteParameter ClassNo = new SQLiteParameter("@ClassNo", DbType.String);
                            cmd.Parameters.Add(ClassNo);
                            SQLiteParameter Len = new SQLiteParameter("@Len", DbType.String);
                            cmd.Parameters.Add(Len);
                            SQLiteParameter NeedLogin = new SQLiteParameter("@NeedLogin", DbType.Boolean);
                            cmd.Parameters.Add(NeedLogin);
                            SQLiteParameter Hall = new SQLiteParameter("@Hall", DbType.String);
                            cmd.Parameters.Add(Hall);
                            SQLiteParameter isLiveTest = new SQLiteParameter("@isLiveTest", DbType.String);
                            cmd.Parameters.Add(isLiveTest);
                            SQLiteParameter NOTE = new SQLiteParameter("@NOTE", DbType.String);
                            cmd.Parameters.Add(NOTE);
                            SQLiteParameter NotesFilepath = new SQLiteParameter("@NotesFilepath", DbType.String);
                            cmd.Parameters.Add(NotesFilepath);
                            SQLiteParameter AbandonLive = new SQLiteParameter("@AbandonLive", DbType.Int32);
                            cmd.Parameters.Add(AbandonLive);
                            SQLiteParameter LabelTime = new SQLiteParameter("@LabelTime", DbType.DateTime);
                            cmd.Parameters.Add(LabelTime);
                            SQLiteParameter LabelTime2 = new SQLiteParameter("@LabelTime2", DbType.DateTime);
                            cmd.Parameters.Add(LabelTime2);
                            SQLiteParameter AFTERMB = new SQLiteParameter("@AFTERMB", DbType.Int32);
                            cmd.Parameters.Add(AFTERMB);
                            SQLiteParameter MAPNO = new SQLiteParameter("@MAPNO", DbType.String);
                            cmd.Parameters.Add(MAPNO);
                            SQLiteParameter jurisFilepath = new SQLiteParameter("@jurisFilepath", DbType.String);
                            cmd.Parameters.Add(jurisFilepath);
                            SQLiteParameter juriscopyright = new SQLiteParameter("@juriscopyright", DbType.String);
                            cmd.Parameters.Add(juriscopyright);
                            cmd.CommandText = LoadString(505260);
                            // cmd2 handles the first section's lines and cmd3 the second's. Both
                            // declare the same three parameter names, but as separate commands
                            // they hold separate values.
                            using (SQLiteCommand cmd2 = new SQLiteCommand(Conn_Assist_Common_tmp))
                            {
                                SQLiteParameter gmemokey = new SQLiteParameter("@memokey", DbType.Int32);
                                cmd2.Parameters.Add(gmemokey);
                                SQLiteParameter gmemoValue = new SQLiteParameter("@memoValue", DbType.String);
                                cmd2.Parameters.Add(gmemoValue);
                                SQLiteParameter gmemoLastUpdate = new SQLiteParameter("@memoLastUpdate", DbType.String);
                                cmd2.Parameters.Add(gmemoLastUpdate);
                                using (SQLiteCommand cmd3 = new SQLiteCommand(Conn_Assist_Common_tmp))
                                {
                                    SQLiteParameter gmemokey2 = new SQLiteParameter("@memokey", DbType.Int32);
                                    cmd3.Parameters.Add(gmemokey2);
                                    SQLiteParameter gmemoValue2 = new SQLiteParameter("@memoValue", DbType.String);
                                    cmd3.Parameters.Add(gmemoValue2);
                                    SQLiteParameter gmemoLastUpdate2 = new SQLiteParameter("@memoLastUpdate", DbType.String);
                                    cmd3.Parameters.Add(gmemoLastUpdate2);
                                    // Lines are decoded with LR_Setting.Encoding, and disposing
                                    // the reader also closes ms.
                                    using (StreamReader sr = new StreamReader(ms, LR_Setting.Encoding))
                                    {
                                        string line;
                                        string[] strKW;
                                        char[] charKW = { (char)31 }; //US(Information Separator One) 標準的庭辯資訊"分隔符號"
                                        // cntTable counts the marker lines seen: 0 for lines
                                        // before the first "#PARA->", 1 after the first and 2
                                        // after the second. Lines after a third marker match no
                                        // branch and are read but ignored.
                                        int cntTable = 0;
                                        while ((line = sr.ReadLine()) != null)
                                        {
                                            // The marker must match the whole line exactly, with
                                            // no trimming. A marker with trailing spaces is
                                            // treated as data in the current section, where it has
                                            // too few fields and is skipped.
                                            if (line == "#PARA->")
                                            {
                                                cntTable++;
                                                continue;
                                            }
                                            if (cntTable == 0)
                                            {
                                                strKW = line.Split(charKW);
                                                // Lines with fewer than three fields, including
                                                // blank lines, are skipped silently, and fields
                                                // beyond the third are ignored.
                                                if (strKW.Length >= 3)
                                                {
                                                    try
                                                    {
                                                        // Field 0 must parse as an Int32 key. A value like
                                                        // "abc" throws FormatException, and in this section
                                                        // the empty catch drops the line without logging it.
                                                        cmd2.CommandText = LoadString(506294);
                                                        gmemokey.Value = Convert.ToInt32(strKW[0]);
                                                        gmemoValue.Value = strKW[1].Trim();
                                                        // A scalar result of 1 runs LoadString(506440) after
                                                        // setting only the key and value. Any other result
                                                        // runs LoadString(506578), which also sets field 2
                                                        // as the last-update text.
                                                        if (Convert.ToInt32(cmd2.ExecuteScalar()) == 1)
                                                        {
                                                            cmd2.CommandText = LoadString(506440);
                                                            gmemokey.Value = Convert.ToInt32(strKW[0]);
                                                            gmemoValue.Value = strKW[1].Trim();
                                                            cmd2.ExecuteNonQuery();
                                                        }
                                                        else
                                                        {
                                                            cmd2.CommandText = LoadString(506578);
                                                            gmemokey.Value = Convert.ToInt32(strKW[0]);
                                                            gmemoValue.Value = strKW[1].Trim();
                                                            gmemoLastUpdate.Value = strKW[2].Trim();
                                                            cmd2.ExecuteNonQuery();
                                                        }
                                                    }
                                                    catch
                                                    { }
                                                }
                                            }
                                            else if (cntTable == 1)
                                            {
                                                strKW = line.Split(charKW);
                                                if (strKW.Length >= 3)
                                                {
                                                    try
                                                    {
                                                        // Unlike the first section, all three fields are set
                                                        // before the lookup, and errors are written through
                                                        // WriteLog rather than dropped.
                                                        cmd3.CommandText = LoadString(506732);
                                                        gmemokey2.Value = Convert.ToInt32(strKW[0]);
                                                        gmemoValue2.Value = strKW[1].Trim();
                                                        gmemoLastUpdate2.Value = strKW[2].Trim();
                                                        // A result of 1 picks LoadString(506880) and any
                                                        // other result picks LoadString(507020). Whichever
                                                        // is chosen then runs once with the same three
                                                        // values, which are assigned again just below.
                                                        if (Convert.ToInt32(cmd3.ExecuteScalar()) == 1)
                                                        {
                                                            cmd3.CommandText = LoadString(506880);
                                                        }
                                                        else
                                                        {
                                                            cmd3.CommandText = LoadString(507020);
                                                        }
                                                        gmemokey2.Value = Convert.ToInt32(strKW[0]);
                                                        gmemoValue2.Value = strKW[1].Trim();
                                                        gmemoLastUpdate2.Value = strKW[2].Trim();
                                                        cmd3.ExecuteNonQuery();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        WriteLog(e.ToString());
                                                    }
                                                }
                                            }
                                            else if (cntTable == 2)
                                            {
                                                strKW = line.Split(charKW);
                                                // Third-section lines need at least 32 fields,
                                                // indices 0 through 31. Shorter lines are skipped
                                                // without a log entry.
                                                if (strKW.Length >= 32)
                                                {
                                                    try
                                                    {
                                                        cmd.CommandText = LoadString(507176);
                                                        // The parameter is declared Int64, but field 0 is
                                                        // parsed with Convert.ToInt32. A value above
                                                        // 2147483647 therefore throws OverflowException, and
                                                        // the line is logged and skipped.
                                                        timestamp.Value = Convert.ToInt32(strKW[0]);
                                                        // A result of 1 selects LoadString(507290),
                                                        // otherwise LoadString(508332). Either one then
                                                        // executes with all 32 parameters filled from the
                                                        // line.
                                                        if (Convert.ToInt32(cmd.ExecuteScalar()) == 1)
                                                        {
                                                            cmd.CommandText = LoadString(507290);
                                                        }
                                                        else
                                                        {
                                                            cmd.CommandText = LoadString(508332);
                                                        }
                                                        timestamp.Value = Convert.ToInt32(strKW[0]);
                                                        NAME.Value = strKW[1].Trim();
                                                        CHAPNO.Value = strKW[2].Trim();
                                                        SUNO.Value = strKW[3].Trim();
                                                        CHAPCODE.Value = strKW[4].Trim();
                                                        PAGENO.Value = strKW[5].Trim();
                                                        YPID1.Value = strKW[6].Trim();
                                                        YPID2.Value = strKW[7].Trim();
                                                        YPID3.Value = strKW[8].Trim();
                                                        YPID4.Value = strKW[9].Trim();
                                                        YPID.Value = strKW[10].Trim();
                                                        NetYPID.Value = strKW[11].Trim();
                                                        Color.Value = strKW[12].Trim();
                                                        CaseNo.Value = strKW[13].Trim();
                                                        // Fields 14, 26 and 27 are tick counts passed to the
                                                        // DateTime(long) constructor, not formatted dates.
                                                        // "0" becomes DateTime.MinValue, and "864000000000"
                                                        // (86400 seconds × 10,000,000 ticks) becomes one day
                                                        // after it. Empty or non-numeric text throws
                                                        // FormatException, and a negative or too-large count
                                                        // throws ArgumentOutOfRangeException; both are
                                                        // logged and the line is skipped.
                                                        LiveDate.Value = new DateTime(Convert.ToInt64(strKW[14]));
                                                        Content.Value = strKW[15].Trim();
                                                        memo.Value = strKW[16].Trim();
                                                        memo2.Value = strKW[17].Trim();
                                                        ClassNo.Value = strKW[18].Trim();
                                                        Len.Value = strKW[19].Trim();
                                                        // An empty field 20 means false. The emptiness test
                                                        // looks at the untrimmed text, so a field of " "
                                                        // reaches Convert.ToBoolean as "" and throws
                                                        // FormatException. Convert.ToBoolean accepts only
                                                        // "true" or "false" in any letter case, so "1" or
                                                        // "yes" also throws and the whole line is logged and
                                                        // skipped.
                                                        if (string.IsNullOrEmpty(strKW[20]))
                                                        {
                                                            NeedLogin.Value = false;
                                                        }
                                                        else
                                                        {
                                                            NeedLogin.Value = Convert.ToBoolean(strKW[20].Trim());
                                                        }
                                                        // Field 21 goes through ToHallValue before it is
                                                        // set, while the neighbouring text fields are set as
                                                        // trimmed text only.
                                                        Hall.Value = ToHallValue(strKW[21].Trim());
                                                        isLiveTest.Value = strKW[22].Trim();
                                                        NOTE.Value = strKW[23].Trim();
                                                        NotesFilepath.Value = strKW[24].Trim();
                                                        AbandonLive.Value = strKW[25].Trim();
                                                        LabelTime.Value = new DateTime(Convert.ToInt64(strKW[26]));
                                                        LabelTime2.Value = new DateTime(Convert.ToInt64(strKW[27]));
                                                        // An empty or whitespace-only field 28 is replaced
                                                        // by LoadString(1670), and any other text is set
                                                        // trimmed.
                                                        AFTERMB.Value = strKW[28].Trim() == "" ? LoadString(1670) : strKW[28].Trim();
                                                        MAPNO.Value = strKW[29].Trim();
                                                        jurisFilepath.Value = strKW[30].Trim();
                                                        juriscopyright.Value = strKW[31].Trim();
                                                        // An exception from any field conversion above skips
                                                        // only this line. The loop continues, and rows
                                                        // already written stay in the transaction.
                                                        cmd.ExecuteNonQuery();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        WriteLog(e.ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reached only when the whole stream has been read, and failures on single
                        // lines do not prevent it.
                        mytrans.Commit();
                    }
                }
                // The return runs the finally block first, so EndLocalDBWork has completed before
                // the caller receives the status.
                retn = LoadString(12220);
                return retn;
            }
            catch (Exception e)
            {
                // Errors outside the per-line handling, such as failing to open the connection or
                // to read the stream, end the import. They are shown as LoadString(509346) with
                // the exception text appended.
                ShowMessage(LoadString(509346) + e.ToString());
            }
            finally
            {
                EndLocalDBWork();
            }
            // Reached only after the catch. The caller tells this case from success only by
            // comparing the result with the two LoadString values, and from the missing-path case
            // because that one returns null.
            retn = LoadString(19540);
            return retn;
        }
        #endregion
    }
}

/*
 * Reads per-item traffic counts from the SQLite history database for two date ranges and merges
 * them into one comparison text, polling a BackgroundWorker for cancellation as it goes. Each
 * row's Item field may list several names. Each name gets an entry under the row's type, plus a
 * zero-count companion under the other Kind, so the two sides can be shown next to each other. The
 * static helpers convert between separator-delimited strings and dictionaries or lists, summing
 * repeated keys, and write them back in the same format. Two small helpers enter and exit a
 * monitor on one shared static object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using LRAnalysis.Code.ReportModel;
using System.Linq;
using System.ComponentModel;
using System.Web;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using LRAnalysis.Code.DataSetting;
namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// Object that both lock helpers pass to Monitor; being static, it is the same object for
        /// every instance.
        /// </summary>
        private static readonly object o_SourceVisitors = null;
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public string GetAllOperatorContrast(DateTime dtStartOne, DateTime dtEndOne, DateTime dtStartTwo, DateTime dtEndTwo, string strRefer, string strAddress, string strLandPage, BackgroundWorker worker)
        {
            // Holds one entry per distinct pair of Kind and trimmed item name; later rows for the
            // same pair add their counts into that entry.
            List<AllOperatorContrast> lstContrast = new List<AllOperatorContrast>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            // Filters are appended only for non-empty arguments, and the same three checks recur
            // below so both places in the statement get the same conditions; all three arguments
            // must be non-null because Length is read directly.
            if (strRefer.Length > 0)
                strSql.Append("");
            if (strAddress.Length > 0)
                strSql.Append("");
            if (strLandPage.Length > 0)
                strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            if (strRefer.Length > 0)
                strSql.Append("");
            if (strAddress.Length > 0)
                strSql.Append("");
            if (strLandPage.Length > 0)
                strSql.Append("");
            strSql.Append("");
            // All seven parameters are always bound, even when a filter was skipped; @date1/@date2
            // bound the first range and @date3/@date4 the second.
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@date1", DbType.Date), new SQLiteParameter("@date2", DbType.Date), new SQLiteParameter("@date3", DbType.Date), new SQLiteParameter("@date4", DbType.Date), new SQLiteParameter("@source", DbType.String), new SQLiteParameter("@address", DbType.String), new SQLiteParameter("@landpage", DbType.String) };
            parameters[0].Value = dtStartOne;
            parameters[1].Value = dtEndOne;
            parameters[2].Value = dtStartTwo;
            parameters[3].Value = dtEndTwo;
            parameters[4].Value = "" + strRefer + "";
            parameters[5].Value = "" + strAddress + "";
            parameters[6].Value = "" + strLandPage + "";
            try
            {
                // The connection string is the history-file format string filled with the stored
                // password; the using block disposes the connection even when an exception
                // escapes.
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancellation is checked once after opening and again before each row,
                    // returning the fixed cancellation JSON instead of partial results.
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        return "{\"result\":\"取消访问\",\"type\":\"资源\",\"data\":\"\",\"turneffect\":\"\",\"sidkindresult\":\"\", \"evaluationresult\":\"\"}";
                    }
                    using (SQLiteCommand comm = new SQLiteCommand(conn))
                    {
                        comm.CommandText = "set case_sensitive_like=true";
                        comm.ExecuteNonQuery();
                        comm.CommandText = strSql.ToString();
                        comm.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in parameters)
                            comm.Parameters.Add(parameter);
                        using (SQLiteDataReader dr = comm.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                int nType;
                                if (worker.CancellationPending)
                                {
                                    dr.Close();
                                    conn.Close();
                                    return "{\"result\":\"取消访问\",\"type\":\"资源\",\"data\":\"\",\"turneffect\":\"\",\"sidkindresult\":\"\", \"evaluationresult\":\"\"}";
                                }
                                // Rows whose Item is blank after trimming are skipped entirely,
                                // counts included.
                                string strItems = dr["Item"].ToString();
                                if (strItems.Trim().Length == 0)
                                    continue;
                                int iUv, iPv, iIp, iIpv, iAtime;
                                // A null or non-numeric column leaves the count at 0 instead of
                                // failing the row.
                                int.TryParse(dr["uv"].ToString(), out iUv);
                                int.TryParse(dr["pv"].ToString(), out iPv);
                                int.TryParse(dr["ip"].ToString(), out iIp);
                                int.TryParse(dr["ipv"].ToString(), out iIpv);
                                int.TryParse(dr["atime"].ToString(), out iAtime);
                                int.TryParse(dr["type"].ToString(), out nType);
                                string[] arrSplit = strItems.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                for (int i = 0; i < arrSplit.Length; i++)
                                {
                                    string item = arrSplit[i];
                                    // Example: a type-1 row with Item "a|b" and pv 5 adds (1,a,5),
                                    // (2,a,0), (1,b,5) and (2,b,0); a later type-2 row with Item
                                    // "a" and pv 3 finds (2,a) and raises its pv to 3. Names are
                                    // compared after trimming, so " a" and "a" merge.
                                    if (!lstContrast.Any(p => p.Kind == nType && p.sItem == item.Trim()))
                                    {
                                        AllOperatorContrast model = new AllOperatorContrast
                                        {
                                            Kind = nType,
                                            sItem = item.Trim(),
                                            iPv = iPv,
                                            iUv = iUv,
                                            iIp = iIp,
                                            iIpv = iIpv,
                                            iAtime = iAtime
                                        };
                                        lstContrast.Add(model);
                                        AllOperatorContrast info = new AllOperatorContrast();
                                        // The zero companion means an item seen only under Kind 1
                                        // or only under Kind 2 still has an entry for the other;
                                        // any type other than 1 gets companion Kind 1.
                                        info.Kind = nType == 1 ? 2 : 1;
                                        info.sItem = item.Trim();
                                        info.iPv = 0;
                                        info.iUv = 0;
                                        info.iIp = 0;
                                        info.iIpv = 0;
                                        info.iAtime = 0;
                                        lstContrast.Add(info);
                                    }
                                    else
                                    {
                                        // Find cannot return null here, because Any has just
                                        // matched the same predicate on the same list.
                                        AllOperatorContrast modelTwo = lstContrast.Find(p => p.Kind == nType && p.sItem == item.Trim());
                                        modelTwo.iPv += iPv;
                                        modelTwo.iUv += iUv;
                                        modelTwo.iIp += iIp;
                                        modelTwo.iIpv += iIpv;
                                        modelTwo.iAtime += iAtime;
                                    }
                                }
                            }
                            dr.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any database error is shown in a message box and reported to the caller with the
                // same JSON as a cancellation.
                MessageBox.Show("数据库操作异常：" + ex.ToString());
                return "{\"result\":\"取消访问\",\"type\":\"资源\",\"data\":\"\",\"turneffect\":\"\",\"sidkindresult\":\"\", \"evaluationresult\":\"\"}";
            }
            // Sorting by name and then Kind puts each item's entries next to each other; their
            // ToString texts are concatenated with no separator between entries.
            string str = string.Join("", lstContrast.OrderBy(p => p.sItem).ThenBy(p => p.Kind).Select(p => p.ToString()).ToArray());
            return str;
        }
        
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void LockFlagEnter()
        {
            // Each call needs a matching LockFlagExit on the same thread, as Monitor counts
            // entries per owning thread.
            Monitor.Enter(o_SourceVisitors);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void LockFlagExit()
        {
            // Monitor.Exit throws if the calling thread does not currently hold the monitor taken
            // by LockFlagEnter.
            Monitor.Exit(o_SourceVisitors);
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static Dictionary<int, int> GetTurnEffecatValue(object strResult)
        {
            // The argument must be null or a string because of the cast; blank input gives an
            // empty dictionary, never null.
            if (strResult == null || ((string)strResult).Trim().Length == 0)
            {
                return new Dictionary<int, int>();
            }
            // Records are separated by the one-character string built from byte 27, and the two
            // halves of each record by the one built from byte 8.
            byte[] s = new byte[] { 8 };
            string constr = Encoding.UTF8.GetString(s);
            s = new byte[] { 27 };
            string conend = Encoding.UTF8.GetString(s);
            Dictionary<int, int> list = new Dictionary<int, int>();
            string[] arr = ((string)strResult).Split(conend.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in arr)
            {
                string[] itemArr = item.Split(constr.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Records that do not split into exactly two non-empty parts are dropped.
                if (itemArr.Length != 2)
                {
                    continue;
                }
                int key, value;
                // A non-numeric key or value parses to 0, so such a record folds into key 0 or
                // adds nothing.
                int.TryParse(itemArr[0], out key);
                int.TryParse(itemArr[1], out value);
                // Repeated keys are summed: records 3,10 then 3,5 then 7,2 (halves shown with a
                // comma) give {3:15, 7:2}.
                if (list.ContainsKey(key))
                {
                    list[key] += value;
                }
                else
                {
                    list.Add(key, value);
                }
            }
            return list;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string GetTurnEffectResult(Dictionary<int, int> dic)
        {
            if (dic.Count == 0)
            {
                // An empty string here is read back by GetTurnEffecatValue as an empty dictionary,
                // so the pair round-trips.
                return "";
            }
            byte[] s = new byte[] { 8 };
            string constr = Encoding.UTF8.GetString(s);
            s = new byte[] { 27 };
            string conend = Encoding.UTF8.GetString(s);

            // Writes the record format GetTurnEffecatValue parses, in the dictionary's enumeration
            // order, with no trailing separator; parsing the output of {3:15, 7:2} yields the same
            // sums.
            string strItem = string.Join(conend, dic.Select(p => p.Key + constr + p.Value).ToArray());
            return strItem;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static List<int> GetSidKind(object strSidKind)
        {
            // As with the other parsers, a non-string argument fails the cast, and blank input
            // gives an empty list.
            if (strSidKind == null || ((string)strSidKind).Trim().Length == 0)
            {
                return new List<int>();
            }
            // Each '|'-separated piece is parsed as an int and kept once, in first-seen order.
            string[] strArr = ((string)strSidKind).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            List<int> list = new List<int>();
            foreach (string item in strArr)
            {
                int sidkind = -1;
                // TryParse writes 0 over the -1 when parsing fails, so a non-numeric piece is kept
                // as 0 and only explicit negatives are dropped: "3|x|-2|3" gives [3, 0].
                int.TryParse(item, out sidkind);
                if (sidkind < 0)
                {
                    continue;
                }
                if (!list.Contains(sidkind))
                {
                    list.Add(sidkind);
                }
            }
            return list;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static Dictionary<string, int> GetEvaluationValue(object strResult)
        {
            // Uses the same record format as GetTurnEffecatValue, but keys stay strings.
            if (strResult == null || ((string)strResult).Trim().Length == 0)
            {
                return new Dictionary<string, int>();
            }
            byte[] s = new byte[] { 8 };
            string constr = Encoding.UTF8.GetString(s);
            s = new byte[] { 27 };
            string conend = Encoding.UTF8.GetString(s);
            Dictionary<string, int> list = new Dictionary<string, int>();
            string[] arr = ((string)strResult).Split(conend.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in arr)
            {
                string[] itemArr = item.Split(constr.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (itemArr.Length != 2)
                {
                    continue;
                }
                // Keys are trimmed, so "a " and "a" sum into one entry; a non-numeric value adds
                // 0.
                string key = itemArr[0].Trim();
                int value;
                int.TryParse(itemArr[1], out value);
                if (list.ContainsKey(key))
                {
                    list[key] += value;
                }
                else
                {
                    list.Add(key, value);
                }
            }
            return list;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string GetEvaluationResult(Dictionary<string, int> dic)
        {
            // Empty input gives an empty string, which GetEvaluationValue reads back as an empty
            // dictionary.
            if (dic.Count == 0)
            {
                return "";
            }
            byte[] s = new byte[] { 8 };
            string constr = Encoding.UTF8.GetString(s);
            s = new byte[] { 27 };
            string conend = Encoding.UTF8.GetString(s);

            // Each key and value are joined by the byte-8 separator and the records by the byte-27
            // separator, matching what GetEvaluationValue splits on.
            string strItem = string.Join(conend, dic.Select(p => p.Key + constr + p.Value).ToArray());
            return strItem;
        }
    }
}

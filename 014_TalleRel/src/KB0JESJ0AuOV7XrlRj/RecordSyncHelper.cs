/*
 * Serves JSON string requests against the site's local SQLite database and HTTP endpoints, and
 * answers most of them with a JSON object whose properties are named by
 * ResourceStrings.StringTable indices. Every JSON reply puts a boolean result under index 14358
 * and a message text under index 14376. SubmitMessageAndReport and SyncArrayItemsToServer post
 * data and then pass two input fields through SyncRecordsRelay into SyncRecordsToServer. That
 * method runs QueryMonthlyData for each entry of a comma list, posts the value it finds, and
 * passes the reply's data to ImportRecords, which writes rows back to the database. The methods
 * share static state in SystemPara flags and in the lock flag that EnterLockFlag sets, and most of
 * the internal members below each forward a single library or helper call.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using TalleRel.Common;

namespace KB0JESJ0AuOV7XrlRj
{
    internal partial class RecordSyncHelper
    {
        /// <summary>
        /// Resource-table indices that are resolved into the property names ImportRecords reads
        /// from each incoming record. The order of the 26 entries sets the order of the values
        /// inside each generated value group, so reordering, adding or removing an entry changes
        /// what lands in each column of the insert.
        /// </summary>
        private static readonly int[] RecordFieldKeys = new int[]
        {
            1332, 34058, 34080, 28360, 8068, 7830, 32704, 34094, 1522, 34110, 3016, 3030, 34124,
            34140, 29782, 30076, 32718, 32736, 34162, 33542, 33040, 32752, 34198, 34206, 34214, 34222
        };

        /// <summary>
        /// Runs a paged, filtered query plus a matching count query on the clients database and
        /// returns the rows, the total count and the page count as JSON. The input string must
        /// parse as a JObject holding all seven keys read below, because each lookup calls ToString
        /// on the result. Any failure, including bad dates or numbers, is logged, and the reply
        /// then carries false, the rows read so far and the counts reached so far.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string QueryPagedRecordsJson(object e)
        {

            JArray m = new JArray();
            JObject o = new JObject();
            string s = "";
            bool ab = false;
            int ac = 0, ad = 0;
            try
            {
                EnterLockFlag();
                // Each of the seven fields is read as text. The first two are later converted to
                // DateTime, the third and fourth to integers, and the last three only select or
                // fill optional SQL fragments.
                JObject ae = (JObject)JObject.Parse((string)e);
                string af = ae[(string)ResourceStrings.StringTable.GetString(542)].ToString();
                string ag = ae[(string)ResourceStrings.StringTable.GetString(564)].ToString();
                string ah = ae[(string)ResourceStrings.StringTable.GetString(3928)].ToString();
                string ai = ae[(string)ResourceStrings.StringTable.GetString(3946)].ToString();
                string aj = ae[(string)ResourceStrings.StringTable.GetString(3966)].ToString();
                string ak = ae[(string)ResourceStrings.StringTable.GetString(3996)].ToString();
                string al = ae[(string)ResourceStrings.StringTable.GetString(4040)].ToString();
                // The database file path depends on the current Siteid, so a site change before
                // this call points it at another file.
                string am = (string)PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid, PublicClass.clientsDbFileName);
                SQLiteConnection an = new SQLiteConnection(ResourceStrings.StringTable.GetString(740) + am);
                try
                {
                    an.Open();
                    // Both queries run inside this transaction, which is committed only after the
                    // page count has been computed.
                    SQLiteTransaction ao = an.BeginTransaction();
                    try
                    {
                        SQLiteCommand ap = new SQLiteCommand(an);
                        try
                        {
                            StringBuilder aq = new StringBuilder();
                            aq.Append((string)ResourceStrings.StringTable.GetString(31840));
                            aq.Append((string)ResourceStrings.StringTable.GetString(31862));
                            aq.Append((string)ResourceStrings.StringTable.GetString(31902));
                            SQLiteParameter ar = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(21536), (object)Convert.ToDateTime(af));
                            SQLiteParameter @as = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(23532), (object)Convert.ToDateTime(ag));
                            // Offset is (third field − 1) × fourth field, so the third field acts
                            // as a 1-based page number and the fourth as a page size: page 3 with
                            // size 20 gives an offset of 40 and a limit of 20. Page 1 gives offset
                            // 0, and page 0 would give a negative offset.
                            SQLiteParameter at = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(1274), (object)((int.Parse(ah) - 1) * int.Parse(ai)));
                            SQLiteParameter au = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(1298), (object)Convert.ToInt32(ai));
                            ap.Parameters.Add(ar);
                            ap.Parameters.Add(@as);
                            ap.Parameters.Add(at);
                            ap.Parameters.Add(au);
                            // The fifth field chooses one of four fragment pairs by matching it
                            // against four resource strings. Pairs differ in their first part
                            // (31998 or 32174) and their second part (32028 or 32104). An empty
                            // value or one that matches none of the four appends nothing.
                            if (aj.Length != 0)
                            {
                                if (aj == (string)ResourceStrings.StringTable.GetString(734))
                                {
                                    aq.Append((string)ResourceStrings.StringTable.GetString(31998));
                                    aq.Append((string)ResourceStrings.StringTable.GetString(32028));
                                }
                                else if (aj == (string)ResourceStrings.StringTable.GetString(3914))
                                {
                                    aq.Append((string)ResourceStrings.StringTable.GetString(31998));
                                    aq.Append((string)ResourceStrings.StringTable.GetString(32104));
                                }
                                else if (aj == (string)ResourceStrings.StringTable.GetString(15022))
                                {
                                    aq.Append((string)ResourceStrings.StringTable.GetString(32174));
                                    aq.Append((string)ResourceStrings.StringTable.GetString(32028));
                                }
                                else if (aj == (string)ResourceStrings.StringTable.GetString(15038))
                                {
                                    aq.Append((string)ResourceStrings.StringTable.GetString(32174));
                                    aq.Append((string)ResourceStrings.StringTable.GetString(32104));
                                }
                            }
                            // A non-empty sixth field appends a three-part condition and binds its
                            // text wrapped on both sides by the string at index 28452, passed as a
                            // parameter rather than pasted into the SQL.
                            if (ak.Length != 0)
                            {
                                aq.Append((string)ResourceStrings.StringTable.GetString(32204));
                                aq.Append((string)ResourceStrings.StringTable.GetString(32282));
                                aq.Append((string)ResourceStrings.StringTable.GetString(32358));
                                // The parameter value is literal 28452 + sixth field + literal
                                // 28452.
                                SQLiteParameter av = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(32440), (object)((string)ResourceStrings.StringTable.GetString(28452) + ak + (string)ResourceStrings.StringTable.GetString(28452)));
                                ap.Parameters.Add(av);
                            }
                            // The seventh field works like the sixth but appends a single fragment
                            // and binds its own parameter, wrapped in the same resource string.
                            if (al.Length > 0)
                            {
                                aq.Append((string)ResourceStrings.StringTable.GetString(32486));
                                SQLiteParameter aw = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(32554), (object)((string)ResourceStrings.StringTable.GetString(28452) + al + (string)ResourceStrings.StringTable.GetString(28452)));
                                ap.Parameters.Add(aw);
                            }
                            // The closing fragment must come after every optional condition, since
                            // the command text is fixed from the builder right after it.
                            aq.Append((string)ResourceStrings.StringTable.GetString(32586));
                            ap.CommandText = (string)aq.ToString();
                            SQLiteDataReader ax = (SQLiteDataReader)ap.ExecuteReader();
                            try
                            {
                                while (ax.Read())
                                {
                                    JObject ay = new JObject();
                                    // Seven columns are copied to the output object as strings
                                    // under the same names they have in the reader.
                                    ay.Add((string)ResourceStrings.StringTable.GetString(1332), (JToken)ax[(string)ResourceStrings.StringTable.GetString(1332)].ToString());
                                    ay.Add((string)ResourceStrings.StringTable.GetString(3016), (JToken)ax[(string)ResourceStrings.StringTable.GetString(3016)].ToString());
                                    ay.Add((string)ResourceStrings.StringTable.GetString(7830), (JToken)ax[(string)ResourceStrings.StringTable.GetString(7830)].ToString());
                                    ay.Add((string)ResourceStrings.StringTable.GetString(3030), (JToken)ax[(string)ResourceStrings.StringTable.GetString(3030)].ToString());
                                    ay.Add((string)ResourceStrings.StringTable.GetString(32704), (JToken)ax[(string)ResourceStrings.StringTable.GetString(32704)].ToString());
                                    ay.Add((string)ResourceStrings.StringTable.GetString(32718), (JToken)ax[(string)ResourceStrings.StringTable.GetString(32718)].ToString());
                                    ay.Add((string)ResourceStrings.StringTable.GetString(32736), (JToken)ax[(string)ResourceStrings.StringTable.GetString(32736)].ToString());
                                    // The column at index 32752 is turned into two output
                                    // properties: a value, and a marker under index 32770 that is
                                    // one of two resource strings.
                                    string sReplay = ax[(string)ResourceStrings.StringTable.GetString(32752)].ToString();
                                    // Text of two characters or fewer, including an empty string,
                                    // yields an empty value and the marker at index 734, and the
                                    // column is never parsed.
                                    if (sReplay.Length <= 2)
                                    {
                                        ay.Add((string)ResourceStrings.StringTable.GetString(32752), (JToken)"");
                                        ay.Add((string)ResourceStrings.StringTable.GetString(32770), (JToken)(string)ResourceStrings.StringTable.GetString(734));
                                    }
                                    else
                                    {
                                        // Longer text must be a JSON array whose last element is
                                        // an object. Its property at index 1580 becomes the value,
                                        // and the marker becomes the string at index 3914. If the
                                        // text does not parse, an exception ends the whole method
                                        // through the outer catch.
                                        JArray replay = (JArray)JArray.Parse(sReplay);
                                        JObject replayobj = (JObject)JObject.Parse(replay[replay.Count - 1].ToString());

                                        ay.Add((string)ResourceStrings.StringTable.GetString(32752), (JToken)replayobj[(string)ResourceStrings.StringTable.GetString(1580)].ToString());
                                        ay.Add((string)ResourceStrings.StringTable.GetString(32770), (JToken)(string)ResourceStrings.StringTable.GetString(3914));
                                    }

                                    m.Add((JToken)ay);
                                }
                                ax.Close();
                            }
                            finally
                            {
                                if (ax != null)
                                {
                                    ((IDisposable)ax).Dispose();
                                }
                            }
                            // The count query reuses the same command, so its parameter collection
                            // still holds every parameter added for the page query, and bb and bc
                            // are added on top with the same two names as ar and @as.
                            string ba = (string)ResourceStrings.StringTable.GetString(32794);
                            SQLiteParameter bb = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(21536), (object)Convert.ToDateTime(af));
                            SQLiteParameter bc = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(23532), (object)Convert.ToDateTime(ag));
                            ap.Parameters.Add(bb);
                            ap.Parameters.Add(bc);
                            // Only the fragment pair chosen by the fifth field is appended to the
                            // count statement. The sixth and seventh field conditions are not.
                            if (aj.Length != 0)
                            {
                                StringBuilder bd = new StringBuilder();
                                if (aj == (string)ResourceStrings.StringTable.GetString(734))
                                {
                                    bd.Append((string)ResourceStrings.StringTable.GetString(31998));
                                    bd.Append((string)ResourceStrings.StringTable.GetString(32028));
                                }
                                else if (aj == (string)ResourceStrings.StringTable.GetString(3914))
                                {
                                    bd.Append((string)ResourceStrings.StringTable.GetString(31998));
                                    bd.Append((string)ResourceStrings.StringTable.GetString(32104));
                                }
                                else if (aj == (string)ResourceStrings.StringTable.GetString(15022))
                                {
                                    bd.Append((string)ResourceStrings.StringTable.GetString(32174));
                                    bd.Append((string)ResourceStrings.StringTable.GetString(32028));
                                }
                                else if (aj == (string)ResourceStrings.StringTable.GetString(15038))
                                {
                                    bd.Append((string)ResourceStrings.StringTable.GetString(32174));
                                    bd.Append((string)ResourceStrings.StringTable.GetString(32104));
                                }
                                ba = ba + bd;
                            }
                            ap.CommandText = (string)ba.ToString();
                            SQLiteDataReader bf = (SQLiteDataReader)ap.ExecuteReader();
                            try
                            {
                                while (bf.Read())
                                {
                                    // If the count query returns several rows, only the last row's
                                    // value is kept. If it returns none, ac stays 0.
                                    ac = int.Parse((string)bf[(string)ResourceStrings.StringTable.GetString(29952)].ToString());
                                }
                                bf.Close();
                            }
                            finally
                            {
                                if (bf != null)
                                {
                                    ((IDisposable)bf).Dispose();
                                }
                            }
                            // Page count is the ceiling of ac divided by the page size: 45 rows at
                            // 20 per page gives 2 with remainder 5, so 3 pages, while 40 rows
                            // gives exactly 2. A page size of 0 throws here before Commit, so the
                            // result flag stays false.
                            ad = ac / int.Parse(ai);
                            if (ac % int.Parse(ai) > 0)
                            {
                                ad++;
                            }
                            // The result flag is set only after a successful commit, so any
                            // exception earlier in this block leaves it false.
                            ao.Commit();
                            ab = true;
                        }
                        finally
                        {
                            if (ap != null)
                            {
                                ((IDisposable)ap).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (ao != null)
                        {
                            ((IDisposable)ao).Dispose();
                        }
                    }
                    (an).Close();
                }
                finally
                {
                    if (an != null)
                    {
                        ((System.IDisposable)an).Dispose();
                    }
                }
            }
            catch (Exception e1)
            {
                // The exception is logged and swallowed, so the caller always gets a JSON reply
                // instead of an exception.
                TalleRel.Common.MyDebug.debug((string)ResourceStrings.StringTable.GetString(32972), e1);
            }
            // The reply carries five properties: the result flag, the message text s (always empty
            // here), the row array, the total count ac and the page count ad.
            o.Add((string)ResourceStrings.StringTable.GetString(14358), (JToken)ab);
            o.Add((string)ResourceStrings.StringTable.GetString(14376), (JToken)s);
            o.Add((string)ResourceStrings.StringTable.GetString(14390), (JToken)m);
            o.Add((string)ResourceStrings.StringTable.GetString(28686), (JToken)ac);
            o.Add((string)ResourceStrings.StringTable.GetString(32996), (JToken)ad);
            return (o).ToString();
        }
        /// <summary>
        /// Decodes a comma list of month entries, and for each entry reads a stored value locally,
        /// posts it to the server and imports the records the server sends back. It returns JSON
        /// with the overall result and a message that gathers a note for each entry whose import
        /// failed. The data path lookup comes before the try block, so an exception there reaches
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SyncRecordsToServer(object e)
        {
            bool m = false;
            string o = "";
            JObject s = new JObject();
            JObject ab = new JObject();
            long ac = 0L;
            bool ad = true;
            string ae = (string)GetDataPath(TalleRel.Common.SystemPara.Siteid, ResolveLiteral(13488));
            try
            {
                // DecodeInput passes the raw argument to TextDecoding.TextDecoder.Decode. An empty
                // result skips all work and sets the message from index 33464, and the result flag
                // stays false.
                string af = (string)DecodeInput(e);
                if (af.Length <= 0)
                {
                    o = (string)ResolveLiteral(33464);
                }
                else
                {
                    // The final character is dropped before splitting, so the list is expected to
                    // end with one trailing comma: "a,b," gives the entries "a" and "b". A
                    // one-character input leaves a single empty entry.
                    string[] ag = af.Substring(0, af.Length - 1).Split(',');
                    for (int ah = 0; ah < ag.Length; ah++)
                    {
                        // QueryMonthlyData returns an empty string when it fails, which is mapped
                        // to 0 here. Any other text must parse as a long, or the exception ends
                        // the loop through the outer catch.
                        string ai = (string)ForwardMonthlyQuery(ag[ah], ResolveLiteral(16104), ae);
                        if (ai == "")
                        {
                            ac = 0L;
                        }
                        else
                        {
                            ac = long.Parse(ai);
                        }
                        JObject aj = new JObject();
                        // The request body holds the entry with every occurrence of the string at
                        // index 8486 removed, the long value found locally, and the constant 200.
                        aj.Add((string)ResolveLiteral(33018), (JToken)ag[ah].Replace((string)ResolveLiteral(8486), ""));
                        aj.Add((string)ResolveLiteral(33040), (JToken)ac);
                        aj.Add((string)ResolveLiteral(33054), (JToken)200);
                        string ak = (string)ResolveLiteral(33068);
                        int al = 9;
                        // The URL comes from the format string at index 33134, filled with the
                        // string at index 33068, the number 9 and the Siteid. The second argument
                        // to TorvoNo.EnString is built from the same 9, another resource string
                        // and the Siteid.
                        string am = (string)FormatString(ResolveLiteral(33134), ak, al, TalleRel.Common.SystemPara.Siteid);
                        string an = (string)ConcatValues(al, ResolveLiteral(33258), TalleRel.Common.SystemPara.Siteid);
                        // The body is serialized without indentation and passed through
                        // TorvoNo.EnString before posting, with a timeout argument of 30000.
                        string ao = (string)SendHttpPost(am, TorvoNo.EnString((string)ToJsonText(aj, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]), an, false), 30000);
                        ab = (JObject)JObject.Parse(ao);
                        // A reply whose code property differs from the string at index 734 is
                        // logged and the entry is skipped. This does not count as a failure, so ad
                        // stays true.
                        if (ab[(string)ResolveLiteral(33278)].ToString() != (string)ResolveLiteral(734))
                        {
                            LogDebug(ConcatStrings(ResolveLiteral(33404), ab[(string)ResolveLiteral(33278)].ToString()));
                            continue;
                        }
                        // The reply's data property (index 33302) is handed to ImportRecords as a
                        // JSON array string.
                        m = ImportRecordsForward(ab[(string)ResolveLiteral(33302)].ToString());
                        if (!m)
                        {
                            ad = false;
                            // Each failed import appends the cleaned entry, framed by the strings
                            // at indices 33314 and 1952, so several failures build up in the
                            // message.
                            o = o + ResolveLiteral(33314) + ag[ah].Replace((string)ResolveLiteral(8486), "") + ResolveLiteral(1952);
                            LogDebug(ConcatStrings(ResolveLiteral(33338), ag[ah].Replace((string)ResolveLiteral(8486), "")));
                        }
                    }
                    // If no import failed, the result is true even when every entry was skipped by
                    // the code check. Otherwise m keeps whatever the last import returned.
                    if (ad)
                    {
                        m = true;
                    }
                }
                // The flag is cleared after the loop, and also when the input is empty, but not
                // when an exception reaches the catch.
                TalleRel.Common.SystemPara.BisLeaveMessageShowHongDian = false;
            }
            catch (Exception e2)
            {
                LogDebug(ConcatStrings(ResolveLiteral(33484), e2.Message));
            }
            s.Add((string)ResolveLiteral(14358), (JToken)m);
            s.Add((string)ResolveLiteral(14376), (JToken)o);
            return (s).ToString();
        }
        /// <summary>
        /// Builds a request from fields of the input JSON, posts it to the endpoint formatted from
        /// index 33578, and on an accepted reply starts SyncRecordsToServer with two further input
        /// fields. It returns the result flag and the reply's code property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SubmitMessageAndReport(object e)
        {
            JObject m = new JObject();
            JObject o = new JObject();
            bool s = false;
            string ac = "";
            try
            {
                JObject ad = new JObject();
                JObject ae = (JObject)ParseJObject(e);
                ac = TalleRel.Common.SystemPara.Siteid;
                ad.Add((string)ResolveLiteral(1332), (JToken)ae[(string)ResolveLiteral(1332)].ToString());
                ad.Add((string)ResolveLiteral(32736), (JToken)ae[(string)ResolveLiteral(32736)].ToString());
                // This property is always filled with the fixed string at index 27444, while the
                // other four come from the input. The input's property at index 1580 is sent under
                // the name at index 32752.
                ad.Add((string)ResolveLiteral(33542), (JToken)(string)ResolveLiteral(27444));
                ad.Add((string)ResolveLiteral(32752), (JToken)ae[(string)ResolveLiteral(1580)].ToString());
                ad.Add((string)ResolveLiteral(33018), (JToken)ae[(string)ResolveLiteral(33018)].ToString());
                string af = (string)ResolveLiteral(33068);
                int ag = 9;
                string ah = (string)FormatString(ResolveLiteral(33578), af, ag, ac);
                string ai = (string)ConcatValues(ag, ResolveLiteral(33258), ac);
                string aj = (string)SendHttpPost(ah, TorvoNo.EnString((string)ToJsonText(ad, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]), ai, false), 30000);
                // An empty reply is turned into an exception so that it reaches the outer catch,
                // leaving the result false and the code empty.
                if (aj.Length == 0)
                {
                    throw new System.Exception((string)ResolveLiteral(33704));
                }
                m = (JObject)JObject.Parse(aj);
                // Only a code equal to the string at index 734 counts as success and starts the
                // follow-up sync.
                if (m[(string)ResolveLiteral(33278)].ToString() == (string)ResolveLiteral(734))
                {
                    try
                    {
                        JObject ak = new JObject();
                        ak.Add((string)ResolveLiteral(8434), (JToken)ae[(string)ResolveLiteral(8434)].ToString());
                        ak.Add((string)ResolveLiteral(8462), (JToken)ae[(string)ResolveLiteral(8462)].ToString());
                        // The two fields are sent to SyncRecordsToServer as one JSON string. That
                        // method passes its argument through TextDecoding.TextDecoder.Decode
                        // before splitting it, and any failure here is logged without changing the
                        // result.
                        SyncRecordsRelay(ak.ToString());
                    }
                    catch (System.Exception e1)
                    {
                        LogException(ResolveLiteral(33736), e1);
                    }
                    // Success depends only on the server code, not on the follow-up sync.
                    s = true;
                }
            }
            catch (System.Exception e2)
            {
                LogDebug(ConcatStrings(ResolveLiteral(33766), GetExceptionMessage(e2)));
            }
            o.Add((string)ResolveLiteral(14358), (JToken)s);
            // m is an empty JObject unless a reply was parsed, so a missing code property yields
            // null here and is reported as an empty string.
            JToken code = m[(string)ResolveLiteral(33278)];
            o.Add((string)ResolveLiteral(14376), (JToken)(code == null ? "" : code.ToString()));
            return (o).ToString();
        }
        /// <summary>
        /// Returns the value that SQLiteDataHelper.GetQuery gives for the table named by m in the
        /// database file at path o, for the period that starts from the text in e. On any exception
        /// it logs and returns an empty string, which SyncRecordsToServer treats as 0. The lock
        /// flag is entered before the work and left in finally, so every path releases it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string QueryMonthlyData(object e, object m, object o)
        {
            LockHistoryClass.LockFlagEnter();
            try
            {
                TalleRel.Common.SQLiteDataHelper s = (TalleRel.Common.SQLiteDataHelper)TalleRel.Common.SQLiteDataHelper.GetSqlServer((string)ResourceStrings.StringTable.GetString(740) + (string)o);
                // The start is e with the string at index 33822 appended, so e must be a prefix
                // that makes a parseable date once that suffix is added.
                DateTime ab = Convert.ToDateTime((string)e + (string)ResourceStrings.StringTable.GetString(33822));
                // The filter embeds e and the end of the period, computed as the start plus one
                // month minus one day. When the start is the first day of a 31-day month, this
                // gives day 31 of that month. The end is formatted with the pattern at index 242
                // and placed between fixed fragments.
                string ac = s.GetQuery((string)m, (string)ResourceStrings.StringTable.GetString(33850), (string)ResourceStrings.StringTable.GetString(33874) + (string)e + (string)ResourceStrings.StringTable.GetString(33936) + ResourceStrings.StringTable.GetString(3870).ToString() + (string)ResourceStrings.StringTable.GetString(33946) + ab.AddMonths(+1).AddDays(-1).ToString((string)ResourceStrings.StringTable.GetString(242)) + (string)ResourceStrings.StringTable.GetString(34024)).ToString();
                string ae = ac;
                return ae;
            }
            catch (Exception e1)
            {
                TalleRel.Common.MyDebug.debug((string)ResourceStrings.StringTable.GetString(13330), e1);
                return "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Writes an array of record objects to a local table in a single Insert call and returns
        /// false only when that call reports 0. An empty array returns true without opening the
        /// database. Each record must hold every name listed in RecordFieldKeys and the name at
        /// index 1332, because each lookup calls ToString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ImportRecords(object e)
        {
            bool m = true;
            try
            {
                JArray o = (JArray)JArray.Parse((string)e);
                if (o.Count != 0)
                {
                    string s = (string)GetDataPath(TalleRel.Common.SystemPara.Siteid, ResolveLiteral(13488));
                    TalleRel.Common.SQLiteDataHelper ab = (TalleRel.Common.SQLiteDataHelper)GetSqlHelper(ConcatStrings(ResolveLiteral(740), s));
                    EnterLockFlag();
                    StringBuilder ac = new StringBuilder();
                    StringBuilder ad = new StringBuilder();
                    // ad collects the value of property 1332 from each record, opened by the
                    // string at index 13526 and closed by the string at index 344. It is passed to
                    // Insert together with the name at index 1332.
                    ad.Append((string)ResolveLiteral(13526));
                    for (int ae = 0; ae < o.Count; ae++)
                    {
                        JObject af = (JObject)JObject.Parse(GetArrayItem(o, ae).ToString());
                        // Each record becomes one group: an opening string, then the fields in
                        // RecordFieldKeys order joined by the string at index 13426, then a
                        // closing string. Every field goes through EscapeSqlText first.
                        ac.Append((string)ResolveLiteral(34050));
                        for (int ak = 0; ak < RecordFieldKeys.Length; ak++)
                        {
                            if (ak > 0)
                            {
                                ac.Append((string)ResolveLiteral(13426));
                            }
                            ac.Append(EscapeSqlText(af[(string)ResolveLiteral(RecordFieldKeys[ak])].ToString()));
                        }
                        ac.Append((string)ResolveLiteral(13442));
                        // Each id is wrapped in the strings at indices 13436 and 13532.
                        ad.Append((string)ConcatThreeStrings(ResolveLiteral(13436), EscapeSqlText(af[(string)ResolveLiteral(1332)].ToString()), ResolveLiteral(13532)));
                    }
                    // Trailing commas are trimmed from both built strings, so a separator left
                    // after the last group or id does not reach Insert.
                    int ag = ab.Insert((string)ResolveLiteral(16104), ac.ToString().TrimEnd(new char[]{
                    ','
                    }), (string)ConcatStrings(ad.ToString().TrimEnd(new char[]{
                    ','
                    }), ResolveLiteral(344)), (string)ResolveLiteral(1332));
                    if (ag == 0)
                    {
                        m = false;
                    }
                }
            }
            catch (Exception e1)
            {
                LogDebug(ConcatStrings(ResolveLiteral(34230), e1.Message));
            }
            return m;
        }

        /// <summary>
        /// Doubles every apostrophe so the text can sit inside a single-quoted SQL string literal:
        /// O'Neil becomes O''Neil. A null value throws.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Posts each object from the input's array property (index 34274) to the endpoint
        /// formatted from index 33578, then runs SyncRecordsToServer with two other input fields. A
        /// rejected item code is only logged with that item's property 1332, and the loop
        /// continues. An empty reply throws, which skips the remaining items and the follow-up
        /// sync, and the result stays false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string SyncArrayItemsToServer(object e)
        {
            bool m = false;
            string o = "";
            JObject s = new JObject();
            JObject ab = new JObject();
            string ac = "";
            try
            {
                ac = TalleRel.Common.SystemPara.Siteid;
                JObject ad = (JObject)JObject.Parse((string)e);
                JArray ae = (JArray)JArray.Parse(ad[(string)ResolveLiteral(34274)].ToString());
                for (int af = 0; af < ae.Count; af++)
                {
                    JObject ag = (JObject)JObject.Parse(ae[af].ToString());
                    string ah = (string)ResolveLiteral(33068);
                    int ai = 9;
                    string aj = (string)FormatString(ResolveLiteral(33578), ah, ai, ac);
                    string ak = (string)ConcatValues(ai, ResolveLiteral(33258), ac);
                    string al = (string)SendHttpPost(aj, TorvoNo.EnString((string)ToJsonText(ag, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]), ak, false), 30000);
                    if (al.Length <= 0)
                    {
                        throw new System.Exception((string)ResolveLiteral(33704));
                    }
                    ab = (JObject)JObject.Parse(al);
                    if (ab[(string)ResolveLiteral(33278)].ToString() != (string)ResolveLiteral(734))
                    {
                        LogDebug(ConcatStrings(ResolveLiteral(34310), ag[(string)ResolveLiteral(1332)].ToString()));
                    }
                }
                try
                {
                    JObject bk = new JObject();
                    (bk).Add((string)ResolveLiteral(8434), (JToken)ad[(string)ResolveLiteral(8434)].ToString());
                    (bk).Add((string)ResolveLiteral(8462), (JToken)ad[(string)ResolveLiteral(8462)].ToString());
                    // Errors in the follow-up sync are logged and do not change the result, so the
                    // result is true whenever every post returned some reply.
                    SyncRecordsRelay((bk).ToString());
                }
                catch (System.Exception e1)
                {
                    LogException(ResolveLiteral(33736), e1);
                }
                m = true;
            }
            catch (System.Exception e2)
            {
                LogDebug(ConcatStrings(ResolveLiteral(34342), GetExceptionMessage(e2)));
            }
            s.Add((string)ResolveLiteral(14358), (JToken)m);
            // o is never assigned in this method, so the message is always an empty string.
            s.Add((string)ResolveLiteral(14376), (JToken)o);
            return (s).ToString();
        }
        /// <summary>
        /// Reports the current SystemPara.IfFristJoinMessagePage value under property 34474, next
        /// to the result flag and an empty message. The argument is not read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildFirstJoinMessageJson(object e)
        {
            bool m = false;
            string o = "";
            string ab = "";
            try
            {
                ab = TalleRel.Common.SystemPara.IfFristJoinMessagePage;
                m = true;
            }
            catch (System.Exception e1)
            {
                LogDebug(ConcatStrings(ResolveLiteral(34406), GetExceptionMessage(e1)));
            }
            JObject s2 = new JObject();
            s2.Add((string)ResolveLiteral(14358), (JToken)m);
            s2.Add((string)ResolveLiteral(14376), (JToken)o);
            s2.Add((string)ResolveLiteral(34474), (JToken)ab);
            return (s2).ToString();
        }
        /// <summary>
        /// Stores the input's property 34474 in SystemPara.IfFristJoinMessagePage, clears
        /// BisLeaveMessageShowHongDian and sends the status message at index 34496. A missing
        /// property throws before any of these, so the result stays false and nothing changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ApplyFirstJoinMessage(object e)
        {
            bool m = false;
            string o = "";
            try
            {
                JObject ab = (JObject)JObject.Parse((string)e);
                TalleRel.Common.SystemPara.IfFristJoinMessagePage = (string)ab[(string)ResolveLiteral(34474)].ToString();
                TalleRel.Common.SystemPara.BisLeaveMessageShowHongDian = false;
                ShowNotice(ResolveLiteral(34496));
                m = true;
            }
            catch (System.Exception e1)
            {
                LogDebug(ConcatStrings(ResolveLiteral(34538), GetExceptionMessage(e1)));
            }
            JObject s2 = new JObject();
            s2.Add((string)ResolveLiteral(14358), (JToken)m);
            s2.Add((string)ResolveLiteral(14376), (JToken)o);
            return (s2).ToString();
        }
        /// <summary>
        /// Looks up one stored row by the input's property 1332, passed as a bound parameter. It
        /// returns the JSON array kept in that row's column 32752 as the data property. With no
        /// match, or an empty column, the data is an empty array, but the result is still true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string QueryRecordArrayJson(object e)
        {
            JArray m = new JArray();
            JObject o = new JObject();
            string s = "";
            bool ab = false;
            try
            {
                EnterLockFlag();
                JObject ac = (JObject)JObject.Parse((string)e);
                string ad = ac[(string)ResourceStrings.StringTable.GetString(1332)].ToString();

                string ae = (string)PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid, PublicClass.clientsDbFileName);
                SQLiteConnection af = new SQLiteConnection(ResourceStrings.StringTable.GetString(740) + ae);
                try
                {
                    af.Open();
                    SQLiteTransaction ag = af.BeginTransaction();
                    try
                    {
                        SQLiteCommand ah = new SQLiteCommand(af);
                        try
                        {
                            StringBuilder ai = new StringBuilder();
                            ai.Append((string)ResourceStrings.StringTable.GetString(34604));
                            ah.CommandText = ai.ToString();
                            SQLiteParameter aj = new SQLiteParameter((string)ResourceStrings.StringTable.GetString(34690), (object)ad);
                            ah.Parameters.Add(aj);
                            SQLiteDataReader ak = (SQLiteDataReader)ah.ExecuteReader();
                            try
                            {
                                while (ak.Read())
                                {
                                    // Only non-empty column text is parsed. When several rows
                                    // match, the last non-empty one replaces any array read before
                                    // it.
                                    if (ak[(string)ResourceStrings.StringTable.GetString(32752)].ToString().Length != 0)
                                    {
                                        m = (JArray)JArray.Parse(ak[(string)ResourceStrings.StringTable.GetString(32752)].ToString());
                                    }
                                }
                                ak.Close();
                                // The flag is set once reading finishes without an exception,
                                // whether or not a row matched.
                                ab = true;
                            }
                            finally
                            {
                                if (ak != null)
                                {
                                    ((IDisposable)ak).Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (ah != null)
                            {
                                ((IDisposable)ah).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (ag != null)
                        {
                            ((IDisposable)ag).Dispose();
                        }
                    }
                    (af).Close();
                }
                finally
                {
                    if (af != null)
                    {
                        ((System.IDisposable)af).Dispose();
                    }
                }
            }
            catch (Exception e1)
            {
                TalleRel.Common.MyDebug.debug((string)ResourceStrings.StringTable.GetString(32972), e1);
            }
            o.Add((string)ResourceStrings.StringTable.GetString(14358), (JToken)ab);
            o.Add((string)ResourceStrings.StringTable.GetString(14376), (JToken)s);
            o.Add((string)ResourceStrings.StringTable.GetString(14390), (JToken)m);
            return (o).ToString();
        }

        /// <summary>
        /// Runs AppStartup.Initialize before passing the new instance to InitializeInstance, so
        /// setup is repeated for each object created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RecordSyncHelper()
        {
            InitializeEnvironment();
            InitializeInstance(this);
        }

        /// <summary>
        /// Sets LockHistoryClass's shared lock flag. QueryMonthlyData pairs this with LockFlagExit
        /// in a finally block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnterLockFlag()
        {
            LockHistoryClass.LockFlagEnter();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseJObject(object e)
        {
            return JObject.Parse((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveLiteral(int e)
        {
            return ResourceStrings.StringTable.GetString(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetJsonValue(object e, object m)
        {
            return ((JObject)e)[(string)m];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataPath(object e, object m)
        {
            return PublicClass.GetTordeLioDataPath((string)e, (string)m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object m)
        {
            return string.Concat((string)e, (string)m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object e)
        {
            ((DbConnection)e).Open();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BeginTransaction2(object e)
        {
            return ((SQLiteConnection)e).BeginTransaction();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendText(object e, object m)
        {
            return ((StringBuilder)e).Append((string)m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime ParseDateTime(object e)
        {
            return Convert.ToDateTime((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt(object e)
        {
            return int.Parse((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt32Value(object e)
        {
            return Convert.ToInt32((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParameters(object e)
        {
            return ((System.Data.SQLite.SQLiteCommand)e).Parameters;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddParameter(object e, object m)
        {
            return ((SQLiteParameterCollection)e).Add((SQLiteParameter)m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object e)
        {
            return ((string)e).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object e, object m)
        {
            return (string)e == (string)m;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object e, object m, object o)
        {
            return string.Concat((string)e, (string)m, (string)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object e, object m)
        {
            ((DbCommand)e).CommandText = (string)m;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ExecuteReader2(object e)
        {
            return ((SQLiteCommand)e).ExecuteReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReaderValue(object e, object m)
        {
            return ((DbDataReader)e)[(string)m];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToJsonString(object e)
        {
            return (JToken)(string)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddJsonProperty(object e, object m, object o)
        {
            ((JObject)e).Add((string)m, (JToken)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseJArray(object e)
        {
            return JArray.Parse((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCount(object e)
        {
            return ((JContainer)e).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetArrayItem(object e, int m)
        {
            return ((JArray)e)[m];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddArrayItem(object e, object m)
        {
            ((JArray)e).Add((JToken)m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReadNext(object e)
        {
            return ((DbDataReader)e).Read();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseReader(object e)
        {
            ((DbDataReader)e).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object e, object m)
        {
            return string.Concat(e, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object e)
        {
            ((DbTransaction)e).Commit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseConnection(object e)
        {
            ((DbConnection)e).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LogException(object e, object m)
        {
            TalleRel.Common.MyDebug.debug((string)e, (Exception)m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BoxBool(bool e)
        {
            return (JToken)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BoxInt(int e)
        {
            return (JToken)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecodeInput(object e)
        {
            return TextDecoding.TextDecoder.Decode(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Substring2(object e, int m, int o)
        {
            return ((string)e).Substring(m, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitString(object e, object m)
        {
            return ((string)e).Split((char[])m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ForwardMonthlyQuery(object e, object m, object o)
        {
            return QueryMonthlyData(e, m, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long ParseLong(object e)
        {
            return long.Parse((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object e, object m, object o)
        {
            return ((string)e).Replace((string)m, (string)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BoxLong(long e)
        {
            return (JToken)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatString(object e, object m, object o, object s)
        {
            return string.Format((string)e, m, o, s);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatValues(object e, object m, object o)
        {
            return string.Concat(e, m, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToJsonText(object e, Newtonsoft.Json.Formatting m, object o)
        {
            return ((JToken)e).ToString(m, (Newtonsoft.Json.JsonConverter[])o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SendHttpPost(object e, object m, int TimeLeng)
        {
            return TalleRel.Common.HttpUtil.SendHttpPost((string)e, (string)m, TimeLeng);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ImportRecordsForward(object e)
        {
            return ImportRecords(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object e, object m, object o, object s)
        {
            return string.Concat((string)e, (string)m, (string)o, (string)s);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LogDebug(object e)
        {
            TalleRel.Common.MyDebug.debug((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object e)
        {
            return ((Exception)e).Message;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SyncRecordsRelay(object e)
        {
            return SyncRecordsToServer(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSqlHelper(object e)
        {
            return TalleRel.Common.SQLiteDataHelper.GetSqlServer((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object e)
        {
            return string.Concat((string[])e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object QueryHelperData(object e, object m, object o, object s)
        {
            return ((TalleRel.Common.SQLiteDataHelper)e).GetQuery((string)m, (string)o, (string)s);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExitLockFlag()
        {
            LockHistoryClass.LockFlagExit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object e, object m)
        {
            return ((string)e).TrimEnd((char[])m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int InsertHelperRecord(object e, object m, object o, object s, object ab)
        {
            return ((TalleRel.Common.SQLiteDataHelper)e).Insert((string)m, (string)o, (string)s, (string)ab);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowNotice(object e)
        {
            ProcessMessaging.ProcessMessageBuilder.SendStatusMessage(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeEnvironment()
        {
            global::AppStartup.AppStartup.Initialize();
        }
    }
}

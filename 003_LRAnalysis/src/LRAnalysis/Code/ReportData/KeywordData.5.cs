/*
 * Builds a keyword report from the loudroom_chat_log table in the SQLite database returned by
 * PublicClass.GetDataBasePath(). It reads rows whose logdatetime falls inside an inclusive range
 * and that optionally contain given keyword, guest-area and domain text. Each row's counters are
 * summed twice: once per keyword-and-area pair and once per keyword. Both sums carry a turneffect
 * map seeded from the chat kinds configured in PublicClass.chatkinds. Both lists are then sorted
 * by one chosen metric and direction, and the per-area sums are emitted grouped under their
 * keyword, in keyword order, as a JSON array of arrays.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Text;
using System.ComponentModel;
using LRAnalysis.Code.SystemModel;
using HtmlUIHelper;
using Newtonsoft.Json;
namespace LRAnalysis.Code.ReportData
{
    public partial class KeywordData
    {
        /// <summary>
        /// Returns a JSON array with one inner array of serialized KeywordAnalysis objects per
        /// keyword. nOrder picks the sort metric: a positive configured chat kind key, one of the
        /// negative codes in the switch below, or anything else for visit count. nOrderType picks
        /// the direction: 0 is descending and any other value is ascending. strKeyword, strArea and
        /// strSource must not be null, because Trim() runs on them before the try block, so a null
        /// throws to the caller instead of being logged.
        /// </summary>
        public string GetKeywordAnalysisJSON(DateTime dtStart, DateTime dtEnd,
            string strKeyword, string strArea, string strSource, int nOrder, int nOrderType, BackgroundWorker worker)
        {
            // Working copy of nOrder, because the sorting step resets it to 0 when it names a
            // positive chat kind key that is not configured.
            int nOrderKey = nOrder;

            #region "获取原始数据"

            // Both bounds are inclusive, and both sides of each comparison go through SQLite's
            // datetime(), so logdatetime is compared in that function's normalised form. Only
            // these fifteen columns are selected, and the reader below looks each of them up by
            // name.
            string str1 = @"
                        SELECT [lw_keyword],[guestarea],
                               [visitcount],[querycount],[validcount],[chatcount],
                               [xiadancount],[paycount],[sendcount],[receivecount],
                               [newguestcount],[oldguestcount],[mobilecount],[pccount],
                               [turneffect]
                             FROM [loudroom_chat_log]
                             WHERE
                             datetime(logdatetime) >= datetime(@dtStart)
                             AND
                             datetime(logdatetime) <=  datetime(@dtEnd)
                        ";

            // Each optional filter is a LIKE against the argument wrapped in % on both sides, so
            // it matches any substring. A % or _ inside the argument acts as a wildcard too.
            string str2 = " AND [lw_keyword] like @strJoin ";

            // The strArea argument filters the guestarea column through the @strGuest parameter.
            string str3 = " AND [guestarea] like @strGuest ";

            // The strSource argument filters the domain column, and its parameter is the one named
            // @strArea, not the strArea argument.
            string str4 = " AND [domain] like @strArea ";

            StringBuilder sb = new StringBuilder();
            sb.Append(str1);
            // A filter is appended only when the trimmed argument is non-empty. The pattern bound
            // below uses the untrimmed value, so spaces around non-blank text become part of the
            // match.
            if (strKeyword.Trim().Length > 0)
            {
                sb.Append(str2);
            }
            if (strArea.Trim().Length > 0)
            {
                sb.Append(str3);
            }
            if (strSource.Trim().Length > 0)
            {
                sb.Append(str4);
            }

            // All five parameters are created and attached whether or not their clauses were
            // appended, so the parameter list never depends on which filters are active.
            SQLiteParameter[] pars ={
                        new SQLiteParameter("@dtStart",DbType.Date),
                        new SQLiteParameter("@dtEnd",DbType.Date),
                        new SQLiteParameter("@strJoin",DbType.String),
                        new SQLiteParameter("@strGuest",DbType.String),
                        new SQLiteParameter("@strArea",DbType.String)
                    };
            // The range bounds are bound as DbType.Date values and converted again by datetime()
            // inside the SQL.
            pars[0].Value = dtStart;
            pars[1].Value = dtEnd;
            // Example: strKeyword "shoe" becomes "%shoe%", which matches "shoes" and "snowshoe".
            // SQLite's LIKE ignores case for ASCII letters by default.
            pars[2].Value = "%" + strKeyword + "%";
            pars[3].Value = "%" + strArea + "%";
            pars[4].Value = "%" + strSource + "%";

            // Per keyword-and-area sums, keyed by keyword + "_" + area. Their values become the
            // inner elements of the output.
            Dictionary<string, KeywordAnalysis> dicks = new Dictionary<string, KeywordAnalysis>();
            // Per keyword sums across all areas, keyed by keyword alone. They only decide the
            // order of the keyword groups in the output.
            Dictionary<string, KeywordAnalysisOrder> dicksorder = new Dictionary<string, KeywordAnalysisOrder>();

            // Configured chat kind keys, each mapped to 0. It feeds the turneffect template and is
            // the whitelist for positive sort keys.
            Dictionary<int, int> persoredic = new Dictionary<int, int>();
            if (PublicClass.chatkinds.Length > 0)
            {
                // chatkinds is a '|'-separated list of entries. Within an entry, the
                // comma-separated parts have the integer key first. Example: "1,x|2,y|z" yields
                // keys 1 and 2, and "z" is skipped because it has fewer than two non-empty parts.
                string[] chatkinds = PublicClass.chatkinds.Split('|');
                if (chatkinds.Length != 0)
                {
                    foreach (string chatkind in chatkinds)
                    {
                        string[] kindvalues = chatkind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (kindvalues.Length >= 2)
                        {
                            int key = 0;
                            // A first part that is not an integer leaves key at 0, so that entry
                            // registers key 0. Only positive nOrder values are checked against
                            // this set, so key 0 can never become a sort key, though it is still
                            // passed to GetTurnEffectResult.
                            int.TryParse(kindvalues[0], out key);
                            // A repeated key is kept once; later duplicates are ignored rather
                            // than making Dictionary.Add throw.
                            if (!persoredic.ContainsKey(key))
                                persoredic.Add(key, 0);
                        }
                    }
                }
            }
            // Computed once before the query. The resulting string is parsed again with
            // GetTurnEffecatValue for every new aggregate below, so each new entry starts from the
            // same set of keys.
            string persoreresult = this.GetTurnEffectResult(persoredic);

            // Any failure while opening, querying or reading is logged and swallowed. Sorting and
            // serialization still run on whatever rows were aggregated before the failure, which
            // may be none, giving "[]".
            try
            {
                string dbpath = PublicClass.GetDataBasePath();
                using (SQLiteConnection conn = new SQLiteConnection(SQLiteHelper.GetConnectionString(dbpath)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // The SQL text is the base query plus only the filter clauses chosen
                        // above, in the fixed order keyword, guest area, domain.
                        cmd.CommandText = sb.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter par in pars)
                        {
                            cmd.Parameters.Add(par);
                        }
                        // Rows are streamed one at a time and folded straight into both
                        // dictionaries; no row is kept after its counts are added.
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                // The keyword and area are used as text keys. A NULL column reads
                                // as DBNull, whose ToString() is empty, so such rows group under
                                // an empty keyword or area.
                                string keyword = sdr["lw_keyword"].ToString();
                                string area = sdr["guestarea"].ToString();
                                int visitcount = 0;
                                int querycount = 0;
                                int validcount = 0;
                                int chatcount = 0;
                                int xiadancount = 0;
                                int paycount = 0;
                                int sendcount = 0;
                                int receivecount = 0;
                                int newguestcount = 0;
                                int oldguestcount = 0;
                                int mobilecount = 0;
                                int pccount = 0;

                                // Each counter is read as text and parsed. A NULL cell (empty
                                // text) or non-integer text leaves the value at 0 instead of
                                // throwing, so a bad cell adds nothing to the sums.
                                int.TryParse(sdr["visitcount"].ToString(), out visitcount);
                                int.TryParse(sdr["querycount"].ToString(), out querycount);
                                int.TryParse(sdr["validcount"].ToString(), out validcount);
                                int.TryParse(sdr["chatcount"].ToString(), out chatcount);
                                int.TryParse(sdr["xiadancount"].ToString(), out xiadancount);
                                int.TryParse(sdr["paycount"].ToString(), out paycount);
                                int.TryParse(sdr["sendcount"].ToString(), out sendcount);
                                int.TryParse(sdr["receivecount"].ToString(), out receivecount);
                                int.TryParse(sdr["newguestcount"].ToString(), out newguestcount);
                                int.TryParse(sdr["oldguestcount"].ToString(), out oldguestcount);
                                int.TryParse(sdr["mobilecount"].ToString(), out mobilecount);
                                int.TryParse(sdr["pccount"].ToString(), out pccount);

                                // The row's turneffect text is turned by GetTurnEffecatValue into
                                // a key-to-count map, whose counts are added onto both aggregates
                                // below.
                                string turneffectvalue = sdr["turneffect"].ToString();
                                Dictionary<int, int> turneffectadd = this.GetTurnEffecatValue(turneffectvalue);
                                // Example: rows ("shoes","Beijing",visitcount 3),
                                // ("shoes","Shanghai",2) and ("shoes","Beijing",1) leave dicks
                                // with "shoes_Beijing" at 4 and "shoes_Shanghai" at 2. dicksorder
                                // then holds "shoes" at 6.
                                string areakey = keyword + "_" + area;

                                // Repeat pair: every counter of the row is added to the running
                                // totals for this keyword and area.
                                if (dicks.ContainsKey(areakey))
                                {
                                    KeywordAnalysis keywordanalysis = dicks[areakey];
                                    keywordanalysis.visitcount += visitcount;
                                    keywordanalysis.querycount += querycount;
                                    keywordanalysis.validcount += validcount;
                                    keywordanalysis.chatcount += chatcount;
                                    keywordanalysis.xiadancount += xiadancount;
                                    keywordanalysis.paycount += paycount;
                                    keywordanalysis.sendcount += sendcount;
                                    keywordanalysis.receivecount += receivecount;
                                    keywordanalysis.newguestcount += newguestcount;
                                    keywordanalysis.oldguestcount += oldguestcount;
                                    keywordanalysis.mobilecount += mobilecount;
                                    keywordanalysis.pccount += pccount;
                                    if (turneffectadd.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, int> item in turneffectadd)
                                        {
                                            // Only keys already present in the entry's map, which
                                            // was seeded from the template, are incremented. A row
                                            // key missing from that map is dropped silently.
                                            if (keywordanalysis.turneffect.ContainsKey(item.Key))
                                            {
                                                keywordanalysis.turneffect[item.Key] = keywordanalysis.turneffect[item.Key] + item.Value;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // First row for this keyword-and-area pair, so the counters
                                    // start at the row's own values.
                                    KeywordAnalysis keywordanalysis = new KeywordAnalysis();
                                    keywordanalysis.keyword = keyword;
                                    keywordanalysis.area = area;
                                    keywordanalysis.visitcount = visitcount;
                                    keywordanalysis.querycount = querycount;
                                    keywordanalysis.validcount = validcount;
                                    keywordanalysis.chatcount = chatcount;
                                    keywordanalysis.xiadancount = xiadancount;
                                    keywordanalysis.paycount = paycount;
                                    keywordanalysis.sendcount = sendcount;
                                    keywordanalysis.receivecount = receivecount;
                                    keywordanalysis.newguestcount = newguestcount;
                                    keywordanalysis.oldguestcount = oldguestcount;
                                    keywordanalysis.mobilecount = mobilecount;
                                    keywordanalysis.pccount = pccount;
                                    // The map is seeded from the shared template, then the row's
                                    // own turn effect counts are added under the same rule as for
                                    // an existing entry. This keeps the first row's counts from
                                    // being lost.
                                    keywordanalysis.turneffect = this.GetTurnEffecatValue(persoreresult);
                                    if (turneffectadd.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, int> item in turneffectadd)
                                        {
                                            if (keywordanalysis.turneffect.ContainsKey(item.Key))
                                            {
                                                keywordanalysis.turneffect[item.Key] = keywordanalysis.turneffect[item.Key] + item.Value;
                                            }
                                        }
                                    }
                                    // Insertion happens only in this branch, after ContainsKey
                                    // returned false, so Add cannot meet a duplicate key.
                                    dicks.Add(areakey, keywordanalysis);
                                }

                                // The same row is folded a second time, with the same rules, into
                                // the keyword-only totals. So for each counter, a keyword's total
                                // equals the sum of its area entries.
                                if (dicksorder.ContainsKey(keyword))
                                {
                                    KeywordAnalysisOrder keywordanalysisorder = dicksorder[keyword];
                                    keywordanalysisorder.visitcount += visitcount;
                                    keywordanalysisorder.querycount += querycount;
                                    keywordanalysisorder.validcount += validcount;
                                    keywordanalysisorder.chatcount += chatcount;
                                    keywordanalysisorder.xiadancount += xiadancount;
                                    keywordanalysisorder.paycount += paycount;
                                    keywordanalysisorder.sendcount += sendcount;
                                    keywordanalysisorder.receivecount += receivecount;
                                    keywordanalysisorder.newguestcount += newguestcount;
                                    keywordanalysisorder.oldguestcount += oldguestcount;
                                    keywordanalysisorder.mobilecount += mobilecount;
                                    keywordanalysisorder.pccount += pccount;
                                    if (turneffectadd.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, int> item in turneffectadd)
                                        {
                                            if (keywordanalysisorder.turneffect.ContainsKey(item.Key))
                                            {
                                                keywordanalysisorder.turneffect[item.Key] = keywordanalysisorder.turneffect[item.Key] + item.Value;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // First row for this keyword, seeded and filled exactly like a
                                    // new keyword-and-area entry.
                                    KeywordAnalysisOrder keywordanalysisorder = new KeywordAnalysisOrder();
                                    keywordanalysisorder.keyword = keyword;
                                    keywordanalysisorder.visitcount = visitcount;
                                    keywordanalysisorder.querycount = querycount;
                                    keywordanalysisorder.validcount = validcount;
                                    keywordanalysisorder.chatcount = chatcount;
                                    keywordanalysisorder.xiadancount = xiadancount;
                                    keywordanalysisorder.paycount = paycount;
                                    keywordanalysisorder.sendcount = sendcount;
                                    keywordanalysisorder.receivecount = receivecount;
                                    keywordanalysisorder.newguestcount = newguestcount;
                                    keywordanalysisorder.oldguestcount = oldguestcount;
                                    keywordanalysisorder.mobilecount = mobilecount;
                                    keywordanalysisorder.pccount = pccount;
                                    // Seeded from the same template string, so keyword totals and
                                    // area entries share the same turneffect keys.
                                    keywordanalysisorder.turneffect = this.GetTurnEffecatValue(persoreresult);
                                    if (turneffectadd.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, int> item in turneffectadd)
                                        {
                                            if (keywordanalysisorder.turneffect.ContainsKey(item.Key))
                                            {
                                                keywordanalysisorder.turneffect[item.Key] = keywordanalysisorder.turneffect[item.Key] + item.Value;
                                            }
                                        }
                                    }
                                    dicksorder.Add(keyword, keywordanalysisorder);
                                }
                            }
                            sdr.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception text goes only to the log. The caller gets no error signal and
                // receives an empty or partial report.
                LogHelper.WriteLog("GetKeywordAnalysisJSON: " + ex.ToString());
            }
            #endregion

            #region "关键词排序"

            // Both lists are sorted by the same key and direction. The keyword list fixes the
            // order of the groups, and the area list fixes the order inside each group.
            List<KeywordAnalysisOrder> keywordanalysisorders = new List<KeywordAnalysisOrder>();
            List<KeywordAnalysis> fkeywordanalysislist = new List<KeywordAnalysis>();

            // A positive sort key is accepted only when it is a configured chat kind key.
            // Otherwise it falls back to 0, which the switch treats as visit count.
            if (nOrderKey > 0 && !persoredic.ContainsKey(nOrderKey))
            {
                nOrderKey = 0;
            }

            // Positive key: sort by that chat kind's count in turneffect, counting entries that
            // lack the key as 0.
            if (nOrderKey > 0)
            {
                // nOrderType 0 means descending, and every other value means ascending. Every case
                // below uses the same convention.
                if (nOrderType == 0)
                {
                    // LINQ's OrderBy and OrderByDescending are stable, so entries with equal keys
                    // keep the order in which the dictionary enumerated its values.
                    keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.turneffect.ContainsKey(nOrderKey) ? p.turneffect[nOrderKey] : 0).ToList();
                    fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.turneffect.ContainsKey(nOrderKey) ? p.turneffect[nOrderKey] : 0).ToList();
                }
                else
                {
                    keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.turneffect.ContainsKey(nOrderKey) ? p.turneffect[nOrderKey] : 0).ToList();
                    fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.turneffect.ContainsKey(nOrderKey) ? p.turneffect[nOrderKey] : 0).ToList();
                }
            }
            else
            {
                // Zero and negative keys select a single counter or a ratio of two counters. Any
                // value without a case, including 0, -1 and anything below -16, sorts by
                // visitcount. pccount is not offered as a sort key.
                switch (nOrderKey)
                {
                    // -2 sorts by querycount.
                    case -2:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.querycount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.querycount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.querycount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.querycount).ToList();
                        }
                        break;
                    // -3 sorts by validcount.
                    case -3:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.validcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.validcount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.validcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.validcount).ToList();
                        }
                        break;
                    // -4 sorts by chatcount.
                    case -4:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.chatcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.chatcount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.chatcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.chatcount).ToList();
                        }
                        break;
                    // -5 sorts by xiadancount.
                    case -5:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.xiadancount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.xiadancount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.xiadancount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.xiadancount).ToList();
                        }
                        break;
                    // -6 ranks by validcount divided by querycount. When querycount is 0, the
                    // division is skipped and the sort key is 0, so entries with no queries rank
                    // as if the ratio were 0.
                    case -6:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.querycount == 0 ? 0 : (p.validcount / p.querycount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.querycount == 0 ? 0 : (p.validcount / p.querycount)).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.querycount == 0 ? 0 : (p.validcount / p.querycount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.querycount == 0 ? 0 : (p.validcount / p.querycount)).ToList();
                        }
                        break;
                    // -7 ranks by xiadancount divided by validcount, with the same rule that a
                    // zero divisor gives a sort key of 0.
                    case -7:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.validcount == 0 ? 0 : (p.xiadancount / p.validcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.validcount == 0 ? 0 : (p.xiadancount / p.validcount)).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.validcount == 0 ? 0 : (p.xiadancount / p.validcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.validcount == 0 ? 0 : (p.xiadancount / p.validcount)).ToList();
                        }
                        break;
                    // -8 ranks by chatcount divided by visitcount, and an entry with visitcount 0
                    // gets a sort key of 0.
                    case -8:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.visitcount == 0 ? 0 : (p.chatcount / p.visitcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.visitcount == 0 ? 0 : (p.chatcount / p.visitcount)).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.visitcount == 0 ? 0 : (p.chatcount / p.visitcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.visitcount == 0 ? 0 : (p.chatcount / p.visitcount)).ToList();
                        }
                        break;
                    // -9 ranks by validcount divided by visitcount, again with key 0 for entries
                    // without visits.
                    case -9:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.visitcount == 0 ? 0 : (p.validcount / p.visitcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.visitcount == 0 ? 0 : (p.validcount / p.visitcount)).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.visitcount == 0 ? 0 : (p.validcount / p.visitcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.visitcount == 0 ? 0 : (p.validcount / p.visitcount)).ToList();
                        }
                        break;
                    // -10 ranks by xiadancount divided by visitcount, again with key 0 for entries
                    // without visits.
                    case -10:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.visitcount == 0 ? 0 : (p.xiadancount / p.visitcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.visitcount == 0 ? 0 : (p.xiadancount / p.visitcount)).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.visitcount == 0 ? 0 : (p.xiadancount / p.visitcount)).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.visitcount == 0 ? 0 : (p.xiadancount / p.visitcount)).ToList();
                        }
                        break;
                    // -11 sorts by paycount.
                    case -11:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.paycount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.paycount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.paycount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.paycount).ToList();
                        }
                        break;
                    // -12 sorts by sendcount.
                    case -12:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.sendcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.sendcount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.sendcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.sendcount).ToList();
                        }
                        break;
                    // -13 sorts by receivecount.
                    case -13:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.receivecount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.receivecount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.receivecount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.receivecount).ToList();
                        }
                        break;
                    // -14 sorts by newguestcount.
                    case -14:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.newguestcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.newguestcount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.newguestcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.newguestcount).ToList();
                        }
                        break;
                    // -15 sorts by oldguestcount.
                    case -15:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.oldguestcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.oldguestcount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.oldguestcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.oldguestcount).ToList();
                        }
                        break;
                    // -16 sorts by mobilecount, the lowest code handled.
                    case -16:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.mobilecount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.mobilecount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.mobilecount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.mobilecount).ToList();
                        }
                        break;
                    // Fallback for 0, -1 and any unhandled code: sort by visitcount.
                    default:
                        if (nOrderType == 0)
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderByDescending(p => p.visitcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderByDescending(p => p.visitcount).ToList();
                        }
                        else
                        {
                            keywordanalysisorders = dicksorder.Values.ToList().OrderBy(p => p.visitcount).ToList();
                            fkeywordanalysislist = dicks.Values.ToList().OrderBy(p => p.visitcount).ToList();
                        }
                        break;
                }
            }
            #endregion

            // ToLookup keeps each group's elements in source order, so a keyword's area entries
            // stay in sorted order. Every keyword in dicksorder has at least one entry in dicks,
            // since both are filled from the same rows, so no group is empty.
            ILookup<string, KeywordAnalysis> keywordlookup = fkeywordanalysislist.ToLookup(p => p.keyword);
            // Each keyword, in sorted keyword order, becomes one serialized list of its area
            // entries, and the pieces are joined with commas. Example: keywords sorted as "shoes"
            // then "hats" give the shoes list (Beijing and Shanghai entries) followed by the hats
            // list.
            string json = string.Join(",", keywordanalysisorders.Select(p => JsonHandler.Serializer<List<KeywordAnalysis>>(keywordlookup[p.keyword].ToList())));
            // The outer brackets are added around the comma-joined lists. With no keywords the
            // join is empty and the result is "[]".
            return "[" + json + "]";
        }
    }
}

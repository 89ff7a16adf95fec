/*
 * Builds a chart payload for a reporting screen from SQLite rows in the chatcountday table, and
 * drives a day-by-day sync through a BackgroundWorker. GetSourceChatJSON reads the rows in a date
 * range and sums them per member and per day. It ranks members by their summed count and writes a
 * single-quoted, JSON-like string. The string has one entry per calendar day in the range,
 * covering up to the top ten members. StartSyncSourceChatData expands the same range into days and
 * calls SyncSourceChatData once per day until the worker asks to cancel. GetTalkPageURL strips a
 * referrer value down to its page path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Web;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// 回應文字
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string GetSourceChatJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            #region 按成員從發言多排到少

            // Per-member totals keyed by mid; the ranking and the list of member keys in the
            // output come from here.
            Dictionary<string, SourceChat> dicItem = new Dictionary<string, SourceChat>();
            StringBuilder sb = new StringBuilder();
            //條件
            sb.Append("SELECT mid, chatday, sex, friendtype, area, ");
            sb.Append("agegroup, occupation, constellation, blood, marryor,hobby, ");
            sb.Append("Sum(chatcount) AS chats, turneffect");
            sb.Append(" FROM chatcountday");
            // Both bounds are inclusive, and the dates are bound as parameters rather than
            // concatenated into the SQL text.
            sb.Append(" WHERE chatday >= @dtStart and chatday <= @dtEnd");
            //源資料
            SQLiteParameter[] prms = new SQLiteParameter[]{ new SQLiteParameter("@dtStart", DbType.Date),
                                                           new SQLiteParameter("@dtEnd", DbType.Date)} ;
            prms[0].Value = dtStart;
            prms[1].Value = dtEnd;
            // One entry per row that has a parseable chatday; the per-day chatnumber lookup while
            // the output is built reads from this list.
            List<SourceChatDay> dicItemArea = new List<SourceChatDay>();
            try
            {
                string strConn = GetConnectionString();
                using (SQLiteConnection cn = new SQLiteConnection(strConn))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        cmd.CommandText = sb.ToString();
                        cmd.CommandType = CommandType.Text;
                        //加入參數
                        foreach (SQLiteParameter param in prms)
                            cmd.Parameters.Add(param);

                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                //轉換為字串
                                string strmid = dr["mid"].ToString();
                                //判斷是否為空值
                                if (strmid == null || strmid.Trim().Length == 0)
                                    strmid = "公眾號";
                                //性別
                                int sex, friendtype, area;
                                // A failed TryParse leaves the value at 0, so a NULL or
                                // non-numeric column adds nothing to the sums.
                                int.TryParse(dr["sex"].ToString(), out sex);
                                int.TryParse(dr["friendtype"].ToString(), out friendtype);
                                int.TryParse(dr["area"].ToString(), out area);
                                //年齡層
                                int agegroup;
                                int.TryParse(dr["agegroup"].ToString(), out agegroup);
                                //occupation
                                int occupation;
                                int.TryParse(dr["occupation"].ToString(), out occupation);
                                //constellation
                                int constellation;
                                int.TryParse(dr["constellation"].ToString(), out constellation);
                                //blood
                                int blood;
                                int.TryParse(dr["blood"].ToString(), out blood);
                                //marryor
                                int marryor;
                                int.TryParse(dr["marryor"].ToString(), out marryor);
                                //turneffect
                                string strTurnEffect = dr["turneffect"].ToString();
                                // Parsed by GetTurnEffecatValue into an int-to-int map, which is
                                // merged key by key into the member's totals below.
                                Dictionary<int, int> turnEffect = GetTurnEffecatValue(strTurnEffect);
                                //日期
                                string strDaysFormat = dr["chatday"].ToString();
                                DateTime dtUse = DateTime.MinValue;
                                if (strDaysFormat.Length > 0)
                                    DateTime.TryParse(strDaysFormat, out dtUse);
                                // Rows whose chatday is empty or unparseable are left out of the
                                // per-day list but still count toward the member totals below.
                                if (dtUse != DateTime.MinValue)
                                {
                                    // Columns are stored in fields with different names;
                                    // chatnumber takes the marryor value, and only chatnumber is
                                    // read again in this method.
                                    SourceChatDay oo = new SourceChatDay()
                                    {
                                        daysformat = dtUse,
                                        daysText = strmid,
                                        chatEachdaySex_female = sex,
                                        chatEachdaySex_male = friendtype,
                                        chatEachdayArea = area,
                                        chatEachdayage = agegroup,
                                        chatEachDayHights = occupation,
                                        chatEachDayWts = constellation,
                                        chatEachDayHobby = blood,
                                        chatnumber = marryor
                                    };
                                    oo.turneffect = turnEffect;
                                    dicItemArea.Add(oo);
                                }
                                //
                                if (dicItem.ContainsKey(strmid))
                                {
                                    // Each numeric column is added to the member's running total
                                    // in the same field mapping used when the member is first
                                    // seen.
                                    dicItem[strmid].count += sex;
                                    dicItem[strmid].female += friendtype;
                                    dicItem[strmid].male += area;
                                    dicItem[strmid].age += agegroup;
                                    dicItem[strmid].situation += occupation;
                                    dicItem[strmid].emotion += constellation;
                                    dicItem[strmid].education += blood;
                                    dicItem[strmid].occupation += marryor;

                                    if (turnEffect.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, int> kp in turnEffect)
                                        {
                                            // The member's map starts as the first row's map. A
                                            // key seen for the first time takes the row's value,
                                            // and a repeated key has the value added; for example,
                                            // 2→3 merged with 2→4 gives 2→7.
                                            bool isContain = dicItem[strmid].turneffect.ContainsKey(kp.Key);
                                            if (isContain == false)
                                            {
                                                dicItem[strmid].turneffect.Add(kp.Key, kp.Value);
                                                continue;
                                            }
                                            var Key = kp.Key;
                                            dicItem[strmid].turneffect[Key] = dicItem[strmid].turneffect[Key] + kp.Value;
                                        }
                                    }
                                }
                                else
                                {
                                    // The first row for a mid creates its total, and later rows
                                    // with the same mid take the branch above.
                                    SourceChat oo = new SourceChat()
                                    {
                                        mid = strmid,
                                        count = sex,
                                        female = friendtype,
                                        male = area,
                                        age = agegroup,
                                        situation = occupation,
                                        emotion = constellation,
                                        education = blood,
                                        occupation = marryor
                                    };
                                    oo.turneffect = turnEffect;
                                    dicItem.Add(strmid, oo);
                                }
                            }
                            //關閉
                            dr.Close();
                        }
                    }
                    //關閉
                    cn.Close();
                }

            }
            catch (Exception exp)
            {
                // The error is shown to the user, and the method goes on with whatever rows were
                // read before the failure, so it can return a partial or empty result.
                MessageBox.Show(string.Concat("錯誤:", exp.ToString()));
            }
            //條件試算結果
            var dic = dicItem.Values.ToList().OrderByDescending(p => p.count).ToList();

            #endregion

            //清單
            string strKeys = string.Join(",", dic.Select(o => "\"" + o.mid + "\""));

            #region 取得起始日~結束日

            // Drops the time of day by formatting and re-parsing, swaps reversed bounds, and lists
            // each day from the first to the last inclusive. A start at 18:00 two days after an
            // end at 09:00 still gives three days.
            Func<DateTime, DateTime, List<DateTime>> getDayFromTimeLine = (dtOne, dtTwo) =>
            {
                List<DateTime> lstDays = new List<DateTime>();
                DateTime dtFrom = Convert.ToDateTime(dtOne.ToString("yyyy/MM/dd"));
                DateTime dtTo = Convert.ToDateTime(dtTwo.ToString("yyyy/MM/dd"));
                if (dtFrom > dtTo)
                {
                    DateTime dtSwap = dtFrom;
                    dtFrom = dtTo;
                    dtTo = dtSwap;
                }

                for (DateTime day = dtFrom; day <= dtTo; day = day.AddDays(1))
                {
                    if (!lstDays.Contains(day))
                        lstDays.Add(day);
                }
                return lstDays;
            };
            var vvv = getDayFromTimeLine(dtStart, dtEnd);

            #endregion

            //HTML
            StringBuilder sbHtml = new StringBuilder();
            //前10或10以下
            int intTop;
            // Caps the members per day at ten. With four ranked members, each day lists four
            // entries, in descending order of count.
            if (dic.Count >= 10)
                intTop = 10;
            else
                intTop = dic.Count;

            // The key list above names every ranked member, but each day below lists only the
            // first intTop of them.
            foreach (DateTime day in vvv)
            {
                //日期
                sbHtml.Append(string.Concat("{'item':'", day.ToString("yyyy/MM/dd"), "','members':["));
                StringBuilder sbMemberDays = new StringBuilder();
                for (int position = 0; position < intTop; position++)
                {
                    //由時間軸去判斷，出現發言次數
                    int chatnumber = 0;
                    // Takes the first per-day row matching this member and date. A member with no
                    // row that day gets 0, so every day has the same number of entries.
                    if (dicItemArea.Any(x => x.daysText == dic[position].mid && x.daysformat == day))
                        chatnumber = dicItemArea.Find(x => x.daysText == dic[position].mid && x.daysformat == day).chatnumber;
                    //客戶ID
                    sbMemberDays.Append(string.Concat(new string[] { "{'mid':'", HttpUtility.JavaScriptStringEncode(dic[position].mid), "','chatnumber':", chatnumber.ToString(), "}," }));
                }
                //如果最後有「,」號
                if (sbMemberDays.Length > 0)
                    sbMemberDays.Remove(sbMemberDays.Length - 1, 1);
                sbHtml.Append(sbMemberDays.ToString());
                sbHtml.Append("]},");
            }

            //最後一個「，」號
            if (sbHtml.Length > 0)
                sbHtml.Remove(sbHtml.Length - 1, 1);

            // The result uses single quotes around keys and values, for example
            // {'mid':["a","b"],'days':[{'item':'…','members':[{'mid':'a','chatnumber':3}]}]}.
            string strResult = string.Concat(new string[] { "{'mid':[", strKeys, "],'days':[", sbHtml.ToString(), "]}" });
            return strResult;
        }

        /// <summary>
        /// 開啟背景工作
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void StartSyncSourceChatData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            #region 取得起始日~結束日

            // Uses the same day expansion as GetSourceChatJSON: dates only, bounds swapped if
            // reversed, both ends included.
            Func<DateTime, DateTime, List<DateTime>> getDayFromTimeLine = (dtOne, dtTwo) =>
            {
                List<DateTime> lstDays = new List<DateTime>();
                DateTime dtFrom = Convert.ToDateTime(dtOne.ToString("yyyy/MM/dd"));
                DateTime dtTo = Convert.ToDateTime(dtTwo.ToString("yyyy/MM/dd"));
                if (dtFrom > dtTo)
                {
                    DateTime dtSwap = dtFrom;
                    dtFrom = dtTo;
                    dtTo = dtSwap;
                }

                for (DateTime day = dtFrom; day <= dtTo; day = day.AddDays(1))
                {
                    if (!lstDays.Contains(day))
                        lstDays.Add(day);
                }
                return lstDays;
            };
            var vvv = getDayFromTimeLine(dtStart, dtEnd);

            #endregion

            #region 條件

            foreach (DateTime dt in vvv)
            {
                //取消操作
                if (worker.CancellationPending) { return; }
                //執行同步運作
                SyncSourceChatData(dt, worker);
            }

            #endregion
        }

        /// <summary>
        /// 取得TalkPage頁面
        /// </summary>
        /// <param name="strRefer"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string GetTalkPageURL(object strRefer)
        {
            string strResult;
            // A database NULL gives an empty string. A null reference also ends up empty, because
            // Convert.ToString turns it into an empty string and the marker check below then
            // fails.
            if (Convert.IsDBNull(strRefer))
                return "";

            strRefer = Convert.ToString(strRefer).Trim();
            // Only values that contain this marker are treated as a talk page; anything else
            // returns an empty string.
            bool isContain = strRefer.ToString().Contains("LRHelperService");
            if (!isContain)
                return "";

            // The longer "&Lang=1amp;" form is removed first; in the reverse order, the shorter
            // replacement would leave a stray "amp;" behind.
            strRefer = strRefer.ToString().Replace("&Lang=1amp;", "");
            strRefer = strRefer.ToString().Replace("&Lang=1", "");

            // Everything from the first '?' on is cut, so "…/LRHelperService/Page.aspx?x=1"
            // becomes "…/LRHelperService/Page.aspx", and a value without '?' is returned whole.
            int ss = strRefer.ToString().IndexOf("?", 0);
            bool empty = ss == -1;
            if (empty)
                strResult = strRefer.ToString();
            else
                strResult = strRefer.ToString().Substring(0, ss);

            return strResult;
        }
    }
}

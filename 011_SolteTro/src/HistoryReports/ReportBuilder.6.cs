/*
 * Builds one report string from the chat history stored in a SQLite database for a single
 * consultation id. Inside a shared history lock it opens one connection and one transaction. It
 * first loads the session ids and times for that id into table 0 of a HistoryDS. It then queries
 * each session's messages and turns every message into a fragment, choosing a helper by the
 * message's prefix. Each session's fragments are wrapped with a per-session format and appended to
 * the result. A failure is logged and the text built so far is returned, and the lock is released
 * in the outer finally.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Access;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;
namespace HistoryReports
{
    internal partial class ReportBuilder
    {
        #region 数据转换
        public static string BuildHistoryReport2(object consultationid, DateTime conditionsdate, DateTime conditionedate)
        {
            // The UI culture is set from the configured language before any resource string or
            // rendered fragment is produced, so culture-dependent lookups on this thread see that
            // language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)GetSettingsLng(GetAppSettings()));
            // Despite its name this builder holds the report output, not SQL, and its contents are
            // returned on success and on failure.
            StringBuilder sbSql = new StringBuilder();
            // A composite format filled later by string.Format, with the session's formatted time
            // as argument 0 and the session's message text as argument 1.
            string rowFormat = string.Concat(GetResourceString(437482), GetServiceValue(), GetResourceString(437780));
            // Table 0 receives one row per session, holding only the id and time columns copied
            // from the first query.
            HistoryDS _historyDS = new HistoryDS();
            string dbPath = (string)GetDatabasePath(true);
            try
            {
                try
                {
                    // Entered inside the outer try, so the finally below calls
                    // ReleaseHistoryLockOnExit after a normal finish, after the caught exception
                    // and after its early return.
                    EnterHistoryLock();
                    using (SQLiteConnection _conn = new SQLiteConnection((string)BuildConnectionString(dbPath)))
                    {
                        _conn.Open();
                        // Both queries run in this one transaction, and it is committed only after
                        // every session has been rendered.
                        using (SQLiteTransaction _trans = _conn.BeginTransaction())
                        {
                            // The same column names index both the reader and the DataRow, so the
                            // first query must return columns with these names and table 0 must
                            // define them.
                            string idColumn = (string)GetResourceString(14698);
                            string timeColumn = (string)GetResourceString(15272);
                            using (SQLiteCommand _comand = new SQLiteCommand(_conn))
                            {
                                // The query is built from three pieces, and the middle one is
                                // added only for an operator who is neither an admin nor holds the
                                // k33 flag.
                                string sqlcomman = (string)GetResourceString(438026);
                                // quanxianint is treated as a set of flag bits, and the test below
                                // checks whether the k33 bit is set.
                                SetOperatorFrm.operatorkind opkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                                // The second query repeats this exact condition, so both queries
                                // apply the extra clause to the same operators.
                                if (!IsPublicDataAdmin(GetPublicData()) && (opkind & SetOperatorFrm.operatorkind.k33) == 0)
                                    sqlcomman += (string)GetResourceString(115424);
                                sqlcomman += (string)GetResourceString(438130);

                                // The parameter name comes from a resource string and must match
                                // the placeholder in the query text; consultationid is bound as a
                                // string whatever its runtime type.
                                SQLiteParameter parWebPageID = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
                                _comand.Parameters.Add(parWebPageID);
                                parWebPageID.Value = consultationid;
                                _comand.CommandText = sqlcomman;
                                _comand.Connection = _conn;
                                using (SQLiteDataReader sqldatareadertemp = _comand.ExecuteReader())
                                {
                                    while (sqldatareadertemp.Read())
                                    {
                                        // Only the id and time columns are copied, and any other
                                        // column in the reader is ignored.
                                        DataRow _dr = _historyDS.Tables[0].NewRow();
                                        _dr[idColumn] = sqldatareadertemp[idColumn];
                                        _dr[timeColumn] = sqldatareadertemp[timeColumn];
                                        _historyDS.Tables[0].Rows.Add(_dr);
                                    }
                                }
                                // The rows are marked unchanged because the table is only read
                                // from here on.
                                _historyDS.Tables[0].AcceptChanges();
                            }
                            using (SQLiteCommand _comand = new SQLiteCommand(_conn))
                            {
                                // This second query is built the same way, with its own base text
                                // and tail.
                                string sqlcomman = (string)GetResourceString(438168);
                                SetOperatorFrm.operatorkind opkind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                                if (!IsPublicDataAdmin(GetPublicData()) && (opkind & SetOperatorFrm.operatorkind.k33) == 0)
                                    sqlcomman += (string)GetResourceString(115424);
                                sqlcomman += (string)GetResourceString(49396);
                                // The command and this Int32 parameter are created once and reused
                                // for every session, and only the parameter value changes per row.
                                SQLiteParameter parID = new SQLiteParameter((string)GetResourceString(44578), DbType.Int32);
                                _comand.Parameters.Add(parID);
                                _comand.CommandText = sqlcomman;
                                _comand.Connection = _conn;
                                string contactColumn = (string)GetResourceString(49778);
                                foreach (DataRow _row in _historyDS.Tables[0].Rows)
                                {
                                    // The id goes through CheckString and is then bound to an
                                    // Int32 parameter, so converting it to a number is left to the
                                    // provider.
                                    parID.Value = CheckString(_row[idColumn]);
                                    // Each session's reader is disposed before the next
                                    // ExecuteReader on the same command.
                                    using (SQLiteDataReader sqldatareadertemp = _comand.ExecuteReader())
                                    {
                                        // datecount counts every message row, including rows whose
                                        // branch below appends nothing, so only a session with no
                                        // rows at all gets the empty-history text.
                                        int datecount = 0;
                                        string subtalkstring = "";
                                        StringBuilder subtalk = new StringBuilder();
                                        while (sqldatareadertemp.Read())
                                        {
                                            datecount++;
                                            string mssgID = (string)CheckString(sqldatareadertemp[(string)GetResourceString(49460)]);
                                            string msgType = (string)CheckString(sqldatareadertemp[(string)GetResourceString(49492)]);
                                            // send_time is cast directly, so a null or non-date
                                            // value throws and ends the whole report through the
                                            // outer catch.
                                            DateTime send_time = (DateTime)sqldatareadertemp[(string)GetResourceString(49504)];
                                            // The user name is always URL-decoded, while the
                                            // message text is decoded only when it lacks the
                                            // marker from resource 49712.
                                            string username = (string)UrlDecode(CheckString(sqldatareadertemp[(string)GetResourceString(16166)]));
                                            string mssgtxt = (string)CheckString(sqldatareadertemp[(string)GetResourceString(49526)]);
                                            if (!mssgtxt.Contains((string)GetResourceString(49712)))
                                                mssgtxt = (string)UrlDecode(mssgtxt);
                                            // This regex replacement runs on every message before
                                            // the prefix checks, so those checks see the replaced
                                            // text.
                                            mssgtxt = Regex.Replace(mssgtxt, (string)GetResourceString(49558), (string)GetResourceString(101624));
                                            // Messages are dispatched by prefix in this order, and
                                            // only the first prefix that matches is used.
                                            if (mssgtxt.StartsWith((string)GetResourceString(49792)))
                                            {
                                                // The text is split on '|', with parts[1] picking
                                                // the audio kind and parts[2] carrying the audio
                                                // string. For example, "P|k|a|x" gives kind "k",
                                                // audio "a" and extra "x", and only the visitor
                                                // branch reads parts[3].
                                                string[] parts = mssgtxt.Split('|');
                                                if (parts[1] == (string)GetResourceString(49816))
                                                {
                                                    string audiostring = parts[2];
                                                    // This kind and the one in the third branch produce
                                                    // the same service-audio fragment from the user name
                                                    // and local send time.
                                                    subtalk.AppendLine((string)MakeServiceAudioHtml(audiostring, username, ToLocalDateTime(send_time), SolteTro.LR.CommonEnum.AudioType.voicePackageService, false));
                                                }
                                                else if (parts[1] == (string)GetResourceString(6962))
                                                {
                                                    string audioExtra = string.Empty;
                                                    string audiostring = parts[2];
                                                    if (parts.Length > 3)
                                                        audioExtra = parts[3];
                                                    // Visitor audio is labelled with the contact column
                                                    // instead of the user name, and it also receives the
                                                    // message id and the optional extra field.
                                                    subtalk.AppendLine((string)MakeVisitorAudioHtml(audiostring, "", CheckString(sqldatareadertemp[contactColumn]), SolteTro.LR.CommonEnum.AudioType.voicePackageVisitor, ToLocalDateTime(send_time), mssgID, false, audioExtra));
                                                }
                                                else if (parts[1] == (string)GetResourceString(10860))
                                                {
                                                    string audiostring = parts[2];
                                                    subtalk.AppendLine((string)MakeServiceAudioHtml(audiostring, username, ToLocalDateTime(send_time), SolteTro.LR.CommonEnum.AudioType.voicePackageService, false));
                                                }
                                            }
                                            else if (mssgtxt.StartsWith((string)GetResourceString(49538)))
                                            {
                                                string chatText = mssgtxt;
                                                // Matches of resource pattern 49822 are removed, and
                                                // the message is kept only if the prefix is still
                                                // present afterwards.
                                                chatText = Regex.Replace(chatText, (string)GetResourceString(49822), "");
                                                if (chatText.StartsWith((string)GetResourceString(49538)))
                                                {
                                                    try
                                                    {
                                                        string suffix = string.Empty;
                                                        // ParseParameters rewrites the chat text and returns
                                                        // a suffix through ref. If parsing or rendering
                                                        // throws, the error is logged and just this message
                                                        // is skipped, while the loop goes on with the next
                                                        // row.
                                                        chatText = BrowserStartupHelper.ParseParameters(chatText, ref suffix);
                                                        subtalk.AppendLine((string)MakeChatHtml(ConvertToInt(msgType), ToLocalDateTime(send_time), chatText, username, CheckString(sqldatareadertemp[contactColumn])));
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        WriteDebugLog((string)GetResourceString(49878) + e.ToString());
                                                    }
                                                }
                                            }
                                            else if (mssgtxt.StartsWith((string)GetResourceString(49898)))
                                            {
                                                // This is a card message: ss[1] chooses the card
                                                // kind and ss[2] holds the payload, and at least
                                                // three fields are required.
                                                string[] ss = mssgtxt.Split('|');
                                                if (ss != null && ss.Length > 2)
                                                {
                                                    string fileurlmessage = ss[1];
                                                    // Resource strings 10860 and 49816 also act as audio
                                                    // kinds in the first branch, but here they select
                                                    // the product and coupon cards.
                                                    if (fileurlmessage.Equals((string)GetResourceString(10860)))
                                                    {
                                                        // The payload is URL-decoded twice before being
                                                        // parsed as JSON.
                                                        string jsonstring = (string)UrlDecode(UrlDecode(ss[2]));
                                                        if (!string.IsNullOrEmpty(jsonstring))
                                                        {
                                                            BaiduNM_ProductData _productMessage = null;
                                                            try
                                                            {
                                                                // The empty catch leaves _productMessage null when
                                                                // the JSON is malformed, so the card is dropped
                                                                // without logging.
                                                                _productMessage = JsonConvert.DeserializeObject<BaiduNM_ProductData>(jsonstring);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // A card is rendered only when the parsed object
                                                            // yields a non-empty key from GetProductDataKey.
                                                            if (_productMessage != null && !string.IsNullOrEmpty((string)GetProductDataKey(_productMessage)))
                                                                subtalk.AppendLine((string)MakeCardHtml(ConvertToInt(msgType), ToLocalDateTime(send_time), username, fileurlmessage, _productMessage));
                                                        }
                                                    }
                                                    else if (fileurlmessage.Equals((string)GetResourceString(49816)))
                                                    {
                                                        string jsonstring = (string)UrlDecode(UrlDecode(ss[2]));
                                                        if (!string.IsNullOrEmpty(jsonstring))
                                                        {
                                                            BaiduNM_CouponData _productCoupon = null;
                                                            try
                                                            {
                                                                _productCoupon = JsonConvert.DeserializeObject<BaiduNM_CouponData>(jsonstring);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // The coupon card follows the same rule, and a null
                                                            // object or an empty coupon key drops the message.
                                                            if (_productCoupon != null && !string.IsNullOrEmpty((string)GetCouponDataKey(_productCoupon)))
                                                                subtalk.AppendLine((string)MakeCardHtml(ConvertToInt(msgType), ToLocalDateTime(send_time), username, fileurlmessage, _productCoupon));
                                                        }
                                                    }
                                                    else if (fileurlmessage.Equals((string)GetResourceString(49934)))
                                                    {
                                                        string jsonstring = (string)UrlDecode(UrlDecode(ss[2]));
                                                        if (!string.IsNullOrEmpty(jsonstring))
                                                        {
                                                            BaiduNM_DiaryBookData _diary = null;
                                                            try
                                                            {
                                                                _diary = JsonConvert.DeserializeObject<BaiduNM_DiaryBookData>(jsonstring);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // The diary card needs a non-empty key from
                                                            // GetDiaryBookDataKey in the same way.
                                                            if (_diary != null && !string.IsNullOrEmpty((string)GetDiaryBookDataKey(_diary)))
                                                                subtalk.AppendLine((string)MakeCardHtml(ConvertToInt(msgType), ToLocalDateTime(send_time), username, fileurlmessage, _diary));
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Text with this prefix is replaced by the decoded
                                                // third field only when it splits into exactly three
                                                // parts. For example, "P|a|b" becomes
                                                // UrlDecode("b"), while "P|a|b|c" is rendered
                                                // unchanged.
                                                if (mssgtxt.StartsWith((string)GetResourceString(49940)))
                                                {
                                                    try
                                                    {
                                                        if (mssgtxt.Split('|').Length == 3)
                                                            mssgtxt = (string)UrlDecode(mssgtxt.Split('|')[2]);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                                // Every other message, including text that failed
                                                // the three-part rule, is rendered as plain chat
                                                // using the numeric message type.
                                                string talkHtml = (string)MakeChatHtml(ConvertToInt(msgType), ToLocalDateTime(send_time), mssgtxt, username, CheckString(sqldatareadertemp[contactColumn]));
                                                // A further conversion is applied only when the
                                                // message type equals resource 438762 and the text
                                                // begins with resource 438770.
                                                if (msgType.Equals((string)GetResourceString(438762)) && !string.IsNullOrEmpty(mssgtxt) && mssgtxt.StartsWith((string)GetResourceString(438770)))
                                                    talkHtml = (string)ConvertTalkHtml(talkHtml);
                                                // An empty fragment is not appended, so the session
                                                // gets no blank line for it.
                                                if (!string.IsNullOrEmpty(talkHtml))
                                                    subtalk.AppendLine(talkHtml);
                                            }
                                        }
                                        // A session with no message rows gets the empty-history
                                        // text between two resource strings in place of its
                                        // fragments.
                                        if (datecount == 0)
                                            subtalkstring = string.Concat(GetResourceString(104720), GetEmptyHistoryText(), GetResourceString(104774));
                                        else
                                            subtalkstring = subtalk.ToString();
                                        // The session time from table 0 goes through
                                        // CheckDateTime, is converted to local time and is
                                        // formatted with resource format 46356 before it fills the
                                        // row format.
                                        if (!string.IsNullOrEmpty(subtalkstring))
                                            sbSql.AppendLine(string.Format(rowFormat, ToLocalDateTime(CheckDateTime(_row[timeColumn])).ToString((string)GetResourceString(46356)), subtalkstring));
                                    }
                                }
                            }
                            // The commit runs only after every session is done, and an exception
                            // skips it, so the transaction is disposed uncommitted.
                            _trans.Commit();
                        }
                    }
                }
                catch (Exception e1)
                {
                    // The error is logged and the sessions finished before the failure are
                    // returned, so a caller may get a partial report without any exception.
                    WriteDebugLog(e1.ToString());
                    return sbSql.ToString();
                }
            }
            finally { ReleaseHistoryLockOnExit(); }
            // On success the report holds one formatted block for each session, in the order the
            // first query returned them.
            return sbSql.ToString();
        }
        #endregion
    }
}

/*
 * Builds a text report of chat history by reading a set of history rows from a local SQLite
 * database and then formatting each row's messages. BuildReport first resets the thread culture
 * and takes a history lock. It then opens a connection and a transaction and runs a first query,
 * filtered by the caller's value, that fills the HistoryVidCid table of a HistoryDS. A second
 * query is rerun once for each collected row; each message is sorted by markers in its text into
 * voice, translated, card or plain content, formatted, and joined into a per-row summary that
 * fills a shared row template. Any exception is logged and whatever text was built up to that
 * point is returned, and the lock is released in every case.
 */
namespace App.Storage {
    using BrowserLaunch;
    using SolteTro.LR;
    using SolteTro.LR.DS;
    using SolteTro.LR.Dialog;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;

    internal partial class HistoryReportBuilder {
        /// <summary>
        /// Returns the report as one string, which is empty when the first query yields no rows or
        /// every row's summary ends up empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildReport(object filter, DateTime startTime, DateTime endTime) {
            // Replaces the thread's culture with a new culture created from the current culture's
            // name, so the culture-sensitive formatting below, such as the date text in the row
            // template, uses it.
            SetThreadCulture(GetCurrentThread(), CreateCulture(GetCultureName(GetCurrentCulture())));
            StringBuilder sb = new StringBuilder();
            // The template is built once from two resource strings around a header value. It is
            // filled later for every history row with two values: the formatted row time and that
            // row's message summary.
            string rowTemplate = (string)ConcatThree(GetResourceString(447666), GetHeaderValue(), GetResourceString(447964));
            HistoryDS ds = new HistoryDS();
            // The flag only selects which connection string the connection below uses.
            string flag = (string)ResolveFlag(true);
            try {
                // The lock is held for all of the database work and is released in the outer
                // finally, whether the work commits or throws.
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(flag))) {
                    OpenConnection(connection);
                    // Both queries run inside this one transaction, which is committed only after
                    // every history row has been formatted. An exception skips the commit, and the
                    // using block disposes the transaction.
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection)) {
                        using (SQLiteCommand command = new SQLiteCommand(connection)) {
                            string commandText = (string)GetResourceString(448210);
                            // Admins and operators with a nonzero k33 purview get the base query
                            // unchanged. Everyone else gets an extra fragment appended before the
                            // closing fragment. The second query repeats the same check with the
                            // same fragment.
                            bool privileged = IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L;
                            if (!privileged) {
                                commandText = (string)ConcatText(commandText, GetResourceString(31996));
                            }
                            commandText = (string)ConcatText(commandText, GetResourceString(448314));
                            // The caller's filter object is bound as a string-typed parameter, and
                            // it is the only input that narrows the first query.
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(30870), DbType.String);
                            AddParameter(GetParameters(command), keyParameter);
                            SetParameterValue(keyParameter, filter);
                            SetCommandText(command, commandText);
                            SetConnection(command, connection);
                            using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command)) {
                                while (ReadNext(reader)) {
                                    // Each reader row becomes a new HistoryVidCid row holding only
                                    // two columns, read by the same names in the reader and the
                                    // table. The second column later supplies the time shown in
                                    // the report.
                                    DataRow row = (DataRow)NewDataRow(GetHistoryVidCid(ds));
                                    SetRowValue(row, GetResourceString(14698), GetReaderValue(reader, GetResourceString(14698)));
                                    SetRowValue(row, GetResourceString(15272), GetReaderValue(reader, GetResourceString(15272)));
                                    AddRow(GetRows(GetHistoryVidCid(ds)), row);
                                }
                            }
                            // Accepting the changes leaves the table holding exactly the rows just
                            // read, which the second phase then enumerates.
                            AcceptTableChanges(GetHistoryVidCid(ds));
                        }
                        using (SQLiteCommand command = new SQLiteCommand(connection)) {
                            string sql = (string)GetResourceString(448352);
                            bool privileged = IsAdminUser(GetPublicData()) || GetOperatorPurview(SetOperatorFrm.operatorkind.k33) != 0L;
                            if (!privileged) {
                                sql = (string)ConcatText(sql, GetResourceString(31996));
                            }
                            sql = (string)ConcatText(sql, GetResourceString(38118));
                            // One Int32 parameter is created for the second query and rebound for
                            // each history row. It takes the text of that row's first column, so
                            // the same command runs once per row.
                            SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceString(32090), DbType.Int32);
                            AddParameter(GetParameters(command), idParameter);
                            SetCommandText(command, sql);
                            SetConnection(command, connection);
                            // The enumerator is walked by hand, and the finally below disposes it
                            // when it implements IDisposable, which mirrors what a foreach loop
                            // does.
                            IEnumerator rows = (IEnumerator)GetCollectionEnumerator(GetRows(GetHistoryVidCid(ds)));
                            try {
                                while (MoveEnumeratorNext(rows)) {
                                    DataRow historyRow = (DataRow)GetEnumeratorCurrent(rows);
                                    SetParameterValue(idParameter, ToText(GetRowValue(historyRow, GetResourceString(14698))));
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command)) {
                                        // The message count, summary and builder are reset for
                                        // every history row, so each summary covers only that
                                        // row's messages.
                                        int count = 0;
                                        string summary = "";
                                        StringBuilder builder = new StringBuilder();
                                        while (ReadNext(reader)) {
                                            count++;
                                            string sender = (string)ToText(GetReaderValue(reader, GetResourceString(38224)));
                                            string messageType = (string)ToText(GetReaderValue(reader, GetResourceString(38256)));
                                            DateTime sentTime = (DateTime)GetReaderValue(reader, GetResourceString(38268));
                                            // Only the speaker value is normalized. The other
                                            // columns are used as their plain text.
                                            string speaker = (string)NormalizeText(ToText(GetReaderValue(reader, GetResourceString(16080))));
                                            string message = (string)ToText(GetReaderValue(reader, GetResourceString(38290)));
                                            string attribute1 = (string)ToText(GetReaderValue(reader, GetResourceString(38302)));
                                            string attribute2 = (string)ToText(GetReaderValue(reader, GetResourceString(38344)));
                                            string attribute3 = (string)ToText(GetReaderValue(reader, GetResourceString(38384)));
                                            // When the message starts with this prefix, only its
                                            // first character is removed.
                                            if (StartsWithText(message, GetResourceString(38598))) {
                                                message = (string)SubstringFrom(message, 1);
                                            }
                                            // The replacement runs before classification, so the
                                            // marker checks below see the replaced text.
                                            message = (string)ReplaceText(message, GetResourceString(38444), GetResourceString(59882));
                                            // The branches test markers in a fixed order, so a
                                            // message holding several markers is handled only by
                                            // the first branch that matches.
                                            if (ContainsText(message, GetResourceString(38678))) {
                                                // The message is split on '|', with parts[1] naming
                                                // the voice kind and parts[2] holding the voice
                                                // value. For example, "m|k|v" gives three parts, so
                                                // the raw text for the visitor kind stays empty; a
                                                // fourth part would become that raw text. Two of the
                                                // kinds go to FormatVoiceMessage with the service
                                                // audio type, and a kind that matches none of the
                                                // three adds nothing.
                                                string[] parts = (string[])SplitText(message, new char[] { '|' });
                                                if (StringEquals(parts[1], GetResourceString(38702))) {
                                                    string voice = parts[2].ToString();
                                                    AppendText(builder, FormatVoiceMessage(voice, speaker, ConvertTime(sentTime), CommonEnum.AudioType.voicePackageService, false));
                                                } else if (StringEquals(parts[1], GetResourceString(6962))) {
                                                    string rawText = string.Empty;
                                                    string voice = parts[2].ToString();
                                                    if (parts.Length > 3) {
                                                        rawText = parts[3];
                                                    }
                                                    // The visitor kind is formatted separately and is
                                                    // given the sender plus an extra reader column that
                                                    // the service kinds do not use.
                                                    AppendText(builder, FormatVisitorVoiceMessage(voice, "", ToText(GetReaderValue(reader, GetResourceString(38664))), CommonEnum.AudioType.voicePackageVisitor, ConvertTime(sentTime), sender, false, rawText));
                                                } else if (StringEquals(parts[1], GetResourceString(10860))) {
                                                    string voice = parts[2].ToString();
                                                    AppendText(builder, FormatVoiceMessage(voice, speaker, ConvertTime(sentTime), CommonEnum.AudioType.voicePackageService, false));
                                                }
                                            } else if (ContainsText(message, GetResourceString(38424))) {
                                                // A resource text is stripped from the message, and
                                                // the marker is checked again. If the strip removed
                                                // the marker, the message is dropped without adding
                                                // anything to the summary.
                                                string content = (string)ReplaceText(message, GetResourceString(38708), "");
                                                if (ContainsText(content, GetResourceString(38424))) {
                                                    try {
                                                        string extra = string.Empty;
                                                        // The message type is parsed to an int for both the
                                                        // translation and the formatting. If either step
                                                        // fails, the error is logged, only this message is
                                                        // skipped, and the reader loop goes on.
                                                        content = AppHelper.TranslateContent(ToInt(messageType), content, ref extra);
                                                        AppendText(builder, FormatMessage(ToInt(messageType), (object)ConvertTime(sentTime), content, speaker, ToText(GetReaderValue(reader, GetResourceString(38664))), true, "", attribute1, attribute2, attribute3));
                                                    } catch (Exception ex) {
                                                        LogError(ConcatText(GetResourceString(38764), ex.ToString()));
                                                    }
                                                }
                                            } else if (ContainsText(message, GetResourceString(38784))) {
                                                // A card needs at least three '|' parts: items[1] is
                                                // the card type and items[2] is its JSON. Card types
                                                // other than the three checked add nothing.
                                                string[] items = (string[])SplitText(message, new char[] { '|' });
                                                if (items != null && items.Length > 2) {
                                                    string cardType = items[1];
                                                    if (TextEquals(cardType, GetResourceString(10860))) {
                                                        // The JSON is normalized twice before it is
                                                        // deserialized, and an empty result skips the card.
                                                        string json = (string)NormalizeText(NormalizeText(items[2]));
                                                        if (!IsEmpty(json)) {
                                                            BaiduNM_ProductData product = null;
                                                            try {
                                                                // A JSON error is swallowed and leaves product null,
                                                                // so a malformed card is skipped rather than ending
                                                                // the report. The card is also skipped when its text
                                                                // is empty.
                                                                product = JsonConvert.DeserializeObject<BaiduNM_ProductData>(json);
                                                            } catch {
                                                            }
                                                            if (product != null && !IsEmpty(GetProductText(product))) {
                                                                AppendText(builder, FormatCardMessage(ToInt(messageType), (object)ConvertTime(sentTime), speaker, cardType, product));
                                                            }
                                                        }
                                                    } else if (TextEquals(cardType, GetResourceString(38702))) {
                                                        string json = (string)NormalizeText(NormalizeText(items[2]));
                                                        if (!IsEmpty(json)) {
                                                            BaiduNM_CouponData coupon = null;
                                                            try {
                                                                // The coupon card follows the same rules: a parse
                                                                // failure or an empty coupon text drops the card.
                                                                coupon = JsonConvert.DeserializeObject<BaiduNM_CouponData>(json);
                                                            } catch {
                                                            }
                                                            if (coupon != null && !IsEmpty(GetCouponText(coupon))) {
                                                                AppendText(builder, FormatCardMessage(ToInt(messageType), (object)ConvertTime(sentTime), speaker, cardType, coupon));
                                                            }
                                                        }
                                                    } else if (TextEquals(cardType, GetResourceString(38820))) {
                                                        string json = (string)NormalizeText(NormalizeText(items[2]));
                                                        if (!IsEmpty(json)) {
                                                            BaiduNM_DiaryBookData diary = null;
                                                            try {
                                                                // The diary card follows the same rules: a parse
                                                                // failure or an empty diary text drops the card.
                                                                diary = JsonConvert.DeserializeObject<BaiduNM_DiaryBookData>(json);
                                                            } catch {
                                                            }
                                                            if (diary != null && !IsEmpty(GetDiaryText(diary))) {
                                                                AppendText(builder, FormatCardMessage(ToInt(messageType), (object)ConvertTime(sentTime), speaker, cardType, diary));
                                                            }
                                                        }
                                                    }
                                                }
                                            } else {
                                                // For a plain message that holds this marker, only
                                                // an exact three-part split replaces the message.
                                                // For example, "a|b|c" becomes the normalized "c",
                                                // while two or four parts leave the whole message as
                                                // it was. A split failure is ignored.
                                                if (ContainsText(message, GetResourceString(38826))) {
                                                    try {
                                                        if (((string[])SplitText(message, new char[] { '|' })).Length == 3) {
                                                            message = (string)NormalizeText(((string[])SplitText(message, new char[] { '|' }))[2]);
                                                        }
                                                    } catch (Exception) {
                                                    }
                                                }
                                                string text = (string)FormatMessage(ToInt(messageType), (object)ConvertTime(sentTime), message, speaker, ToText(GetReaderValue(reader, GetResourceString(38664))), true, "", attribute1, attribute2, attribute3);
                                                // For one message type whose non-empty text holds a
                                                // further marker, the formatted text is passed
                                                // through ResolveObject. An empty result from either
                                                // step is not appended.
                                                if (TextEquals(messageType, GetResourceString(61194)) && !IsEmpty(message) && ContainsText(message, GetResourceString(449272))) {
                                                    text = (string)ResolveObject(text);
                                                }
                                                if (!IsEmpty(text)) {
                                                    AppendText(builder, text);
                                                }
                                            }
                                        }
                                        // When the second query returned no messages, the summary
                                        // becomes resource text around an alternate value instead
                                        // of the builder's content.
                                        if (count == 0) {
                                            summary = (string)ConcatThree(GetResourceString(65394), GetAlternateValue(), GetResourceString(65448));
                                        } else {
                                            // The builder can still be empty when every message
                                            // was skipped, and the check below then leaves this
                                            // history row out of the report entirely.
                                            summary = builder.ToString();
                                        }
                                        if (!IsEmpty(summary)) {
                                            // The row's second column is converted to a date,
                                            // adjusted by ConvertTime, formatted with a resource
                                            // format string, and placed with the summary into the
                                            // shared template.
                                            AppendText(sb, FormatText(rowTemplate, FormatValue(ConvertTime(ToDateValue(GetRowValue(historyRow, GetResourceString(15272)))), GetResourceString(34662)), summary));
                                        }
                                    }
                                }
                            } finally {
                                // The enumerator is disposed whether or not the loop finished
                                // normally.
                                IDisposable disposable = rows as IDisposable;
                                if (disposable != null) {
                                    DisposeObject(disposable);
                                }
                            }
                        }
                        // The commit is reached only when both phases finished without an
                        // exception.
                        CommitTransaction(transaction);
                    }
                }
            } catch (Exception exception) {
                // Errors are logged rather than thrown, so the caller gets any rows already
                // appended and cannot tell whether the report is complete.
                LogError(exception.ToString());
            } finally {
                ExitHistoryLock();
            }
            // Rows appear in the order the first query returned them, one filled template each.
            return sb.ToString();
        }
    }
}

/*
 * Builds a text report of stored history for one session by reading an SQLite database while a
 * history lock is held and inside one transaction. A first query, filtered by the session id and
 * sometimes narrowed by the operator's rights, fills the history table of a HistoryDS with two
 * copied columns per row. A second query then runs once per collected row, and each of its rows
 * becomes an audio fragment or a formatted chat message. Each history row's fragments, or an
 * empty-record text when its query returns nothing, are put into a template with that row's
 * formatted date-time and appended to the result. Failures inside the database work are logged and
 * end the report early with the text built so far.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

internal partial class HistoryReportBuilder {
    /// <summary>
    /// Code before the try block (culture setup, template and dataset creation) is not covered by
    /// the catch, so an exception there reaches the caller; failures after that point instead
    /// return whatever text had been appended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string BuildHistoryReport(object sessionId,
        DateTime startTime, DateTime endTime)
    {
        // The result builder is created before the try block so the catch can still return the
        // partial report accumulated up to the failure.
        StringBuilder sbResult = null;
        string szTemplate = null;
        SolteTro.LR.DS.HistoryDS historyDs = null;
        string szConnection = null;

        // The culture is taken from the language setting and set on the current thread before any
        // formatting, so the later date formatting and ToString calls on this thread use that
        // culture.
        SetThreadCulture(
            GetCurrentThread(),
            new CultureInfo(
                (string)GetCultureName(
                    GetLanguageSetting(
                        GetSettings()
                    )
                )
            )
        );

        sbResult =
            new StringBuilder();

        // The template is the application path placed between two resource texts; it is later
        // filled with two values per history row, the formatted date-time and the message text.
        szTemplate =
            (string)ConcatValues(
                GetResourceText(218054),
                GetApplicationPath(),
                GetResourceText(218352));

        historyDs =
            new SolteTro.LR.DS.HistoryDS();

        // This value is passed through DecodeConnectionString before the connection is built, so
        // the decoded result, not this value itself, is what SQLite receives.
        szConnection =
            (string)WrapBool(true);

        try {
            // The lock is held for the whole database phase and released only in the finally
            // block, so no other caller holding the same lock can interleave with these reads.
            EnterHistoryLock();

            using (SQLiteConnection dbCon =
                new SQLiteConnection(
                    (string)DecodeConnectionString(szConnection))) {

                OpenConnection(
                    dbCon
                );

                // Both commands run inside this one transaction; the commit comes only after every
                // history row is processed, and if an exception skips it, disposing the
                // uncommitted SQLiteTransaction rolls it back.
                using (SQLiteTransaction dbTrans =
                    (SQLiteTransaction)BeginTransaction2(
                        dbCon)) {
                    using (SQLiteCommand dbCmdSms =
                        new SQLiteCommand(
                            dbCon)) {

                        // The SQL text is assembled from resource fragments: a base part, an
                        // optional restricting part and a closing part, appended in that order.
                        string szSql =
                            (string)GetResourceText(218598);

                        SolteTro.LR.Dialog
                            .SetOperatorFrm
                            .operatorkind operatorKind =
                                (SolteTro.LR.Dialog
                                    .SetOperatorFrm
                                    .operatorkind
                                ) ((SolteTro.LR.PublicData)
                                    GetPublicData()
                                    ).quanxianint;

                        // The restricting fragment is appended only when the user is neither an
                        // administrator nor has the k33 bit set in quanxianint; for example, a
                        // non-administrator whose operatorKind lacks k33 gets the extra fragment,
                        // while setting k33 alone is enough to skip it.
                        if (!(IsAdministrator(
                                    GetPublicData()
                                ) ||
                            (operatorKind
                            & SolteTro
                                .LR
                                .Dialog
                                .SetOperatorFrm
                                .operatorkind
                                .k33) != 0)) {
                            szSql +=
                                GetResourceText(
                                    48616);
                        }

                        szSql +=
                            GetResourceText(218702);

                        // The parameter is typed as a string and receives sessionId exactly as the
                        // caller passed it; its name comes from a resource text that must match
                        // the placeholder inside the assembled SQL.
                        SQLiteParameter dbParm1 =
                            new SQLiteParameter(
                                (string)GetResourceText(41346),
                                    DbType.String);

                        AddParameter(
                            GetParameters(
                                dbCmdSms), dbParm1);

                        SetParameterValue(
                            dbParm1,
                            sessionId);

                        SetCommandText(
                            dbCmdSms,
                            szSql);

                        SetConnection(dbCmdSms,
                            dbCon);

                        using (SQLiteDataReader dbDr =
                            (SQLiteDataReader)ExecuteReader2(
                                dbCmdSms))
                        {
                            // Every reader row becomes a new DataRow in the history table; the
                            // same resource name is used both to read the reader column and to
                            // write the table column, so the two schemas must share those column
                            // names.
                            while (
                                ReadNext(
                                    dbDr))
                            {
                                DataRow drHistory =
                                    (DataRow)NewRow2(
                                        GetHistoryTable(
                                            historyDs
                                        )
                                    );

                                SetRowValue(
                                    drHistory,

                                    GetResourceText(33820),
                                    GetReaderValue(
                                        dbDr,
                                        GetResourceText(
                                            33820)
                                    )
                                );

                                SetRowValue(
                                    drHistory,

                                    GetResourceText(33852),
                                    GetReaderValue(
                                        dbDr,
                                        GetResourceText(
                                            33852)
                                    )
                                );

                                AddRow(
                                    GetRows(
                                        GetHistoryTable(
                                            historyDs
                                        )
                                    ),
                                    drHistory
                                );

                            }
                        }

                        // AcceptTableChanges marks the freshly added rows as unchanged; the rest
                        // of the method only reads them.
                        AcceptTableChanges(
                            GetHistoryTable(
                                historyDs
                            )
                        );
                    }

                    // A single command object is reused for every history row; only the parameter
                    // value changes between executions.
                    using (SQLiteCommand dbCmdVisitor =
                        new SQLiteCommand(dbCon))
                    {
                        string szVisitorSql =
                            (string)GetResourceText(218740);

                        SolteTro.LR.Dialog
                                .SetOperatorFrm
                                .operatorkind visitorOperatorKind =
                                    (SolteTro.LR.Dialog
                                            .SetOperatorFrm
                                            .operatorkind
                                    )((SolteTro.LR.PublicData)
                                            GetPublicData()
                                    ).quanxianint;

                        // Same rights check as for the first query: the restricting fragment is
                        // added unless the user is an administrator or holds the k33 bit.
                        if (!(IsAdministrator(
                                    GetPublicData()
                                )
                            || (visitorOperatorKind
                            & SolteTro
                                .LR
                                .Dialog
                                .SetOperatorFrm
                                .operatorkind
                                .k33) != 0))
                            {
                                szVisitorSql +=
                                    GetResourceText(
                                        48616);
                            }

                        szVisitorSql +=
                            GetResourceText(53012);

                        // The parameter is declared as Int32 but is set from the string form of
                        // the history row's first copied column, so that column's text must be
                        // convertible to an integer.
                        SQLiteParameter dbParm2 =
                            new SQLiteParameter(
                                (string)GetResourceText(48692),
                                DbType.Int32);

                        AddParameter(
                            GetParameters(
                                dbCmdVisitor),
                            dbParm2);

                        SetCommandText(
                            dbCmdVisitor,
                            szVisitorSql
                        );

                        SetConnection(
                            dbCmdVisitor, dbCon);

                        // Rows are visited in the order they were added by the first query, so
                        // report entries follow that order.
                        foreach (DataRow drDestHistroy in
                            (System.Collections.IEnumerable)GetRows(
                                GetHistoryTable(
                                    historyDs
                                )
                            )
                        )
                        {
                            // The second query is keyed by the first copied column of the current
                            // history row.
                            SetParameterValue(
                                dbParm2,

                                GetRowValue(
                                    drDestHistroy,

                                    GetResourceText(33820)
                                ).ToString());

                            using (SQLiteDataReader dbDr =
                                (SQLiteDataReader)ExecuteReader2(
                                    dbCmdVisitor))
                            {
                                // iCol counts every row read, including rows taken by the
                                // early-continue branch; it only decides whether the empty-record
                                // text is used.
                                int iCol = 0;
                                string szMessage = "";
                                StringBuilder sbAudio;

                                sbAudio =
                                    new StringBuilder();

                                while (
                                    ReadNext(dbDr))
                                {
                                    iCol++;

                                    // When the content column equals resource text 219334,
                                    // ignoring case, its raw value is appended as is and the
                                    // decoding and formatting below are skipped for that row.
                                    if (
                                        EqualsText(
                                            GetReaderValue(
                                                dbDr,
                                                GetResourceText(
                                                    53106)
                                            ).ToString(),
                                            GetResourceText(219334),
                                            StringComparison
                                                .OrdinalIgnoreCase
                                        )
                                    )
                                    {
                                        sbAudio.Append(
                                            GetReaderValue(
                                                dbDr,
                                                GetResourceText(
                                                    53106)
                                            ).ToString());
                                        continue;
                                    }

                                    string szMsgKind =
                                        GetReaderValue(
                                            dbDr,
                                            GetResourceText(
                                                53072)
                                        ).ToString();

                                    // The value is cast straight to DateTime, so a null or
                                    // differently typed column throws InvalidCastException, which
                                    // the outer catch turns into an early end of the whole report.
                                    DateTime dtAtime =
                                        (DateTime)GetReaderValue(
                                            dbDr,
                                            GetResourceText(
                                                53084));

                                    string szOrigname =
                                        (string)DecodeText(
                                            GetReaderValue(
                                                dbDr,
                                                GetResourceText(
                                                    53052)
                                            ).ToString());

                                    string szContent =
                                        GetReaderValue(
                                            dbDr,
                                            GetResourceText(
                                                53106)
                                        ).ToString();

                                    // The content is decoded, then a resource substring is
                                    // replaced, and only then split on '|', so the split sees the
                                    // replaced text.
                                    szContent =
                                        (string)DecodeText(szContent);

                                    szContent =
                                        (string)ReplaceText(
                                            szContent,
                                            GetResourceText(60790),
                                            GetResourceText(219344));

                                    string[] arrContent =
                                        (string[])SplitText(
                                            szContent,
                                            new char[] { '|' });

                                    string szAttachment =
                                        GetReaderValue(
                                            dbDr,
                                            GetResourceText(
                                                60750)
                                        ).ToString();

                                    // First branch: content contains the marker, splits into at
                                    // least three parts, and the second part matches resource text
                                    // 16864; the third part is taken as the audio path.
                                    if (
                                        ContainsText(
                                            szContent,
                                            GetResourceText(60944)) &&
                                        arrContent.Length >= 3 &&
                                        IsSameText(
                                            arrContent[1],
                                            GetResourceText(16864)))
                                    {
                                        string szAudioPath =
                                            arrContent[2].ToString();

                                        sbAudio.Append(
                                            FormatVisitorAudio(
                                                szAudioPath,
                                                "",
                                                GetReaderValue(
                                                    dbDr,
                                                    GetResourceText(
                                                        53118)
                                                ).ToString(),
                                                SolteTro.LR.CommonEnum.CommonEnum
                                                    .AudioType.voicePackageVisitor,
                                                ToTimeText(dtAtime),
                                                szAttachment,
                                                false,
                                                true
                                            )
                                        );
                                    }
                                    else if (
                                        ContainsText(
                                            szContent,
                                            GetResourceText(60944)) &&
                                        arrContent.Length == 3 &&
                                        IsSameText(
                                            arrContent[1],
                                            GetResourceText(14438)))
                                    {
                                        string szAudioPath =
                                            arrContent[2].ToString();

                                        sbAudio.Append(
                                            FormatServiceAudio(
                                                szAudioPath,
                                                szOrigname,
                                                ToTimeText(dtAtime),
                                                SolteTro.LR.CommonEnum.CommonEnum
                                                    .AudioType.voicePackageService,
                                                false
                                            )
                                        );
                                    }
                                    else
                                    {
                                        // Fallback for everything else: the message kind text goes
                                        // through CheckInt before being passed, together with the
                                        // decoded content and the original name.
                                        sbAudio.Append(
                                            FormatChatMessage(
                                                CheckInt(szMsgKind),
                                                dtAtime,
                                                szContent,
                                                szOrigname,
                                                GetReaderValue(
                                                    dbDr,
                                                    GetResourceText(
                                                        53118)
                                                )
                                            )
                                        );
                                    }
                                }

                                // Zero rows read produce the empty-record text wrapped between two
                                // resource texts; otherwise the collected fragments are used, even
                                // if they add up to an empty string.
                                if (iCol == 0)
                                    szMessage =
                                        (string)ConcatValues(
                                            GetResourceText(
                                                219356
                                            ),
                                            GetEmptyRecordText(),
                                            GetResourceText(
                                                219410));
                                else
                                    szMessage = sbAudio.ToString();

                                // An empty message leaves no entry for this history row, for
                                // example when rows were read but every appended fragment was
                                // empty.
                                if (!IsEmptyText(szMessage))
                                {
                                    // The template receives the row's second copied column
                                    // converted to a date-time and formatted with resource pattern
                                    // 7540, followed by the message text.
                                    sbResult.Append(
                                        FormatText(
                                            szTemplate,
                                            FormatDateTime(
                                                ToDateTimeValue(
                                                    GetRowValue(
                                                        drDestHistroy,
                                                        GetResourceText(
                                                            33852
                                                        )
                                                    )
                                                ),
                                                GetResourceText(7540)
                                            ),
                                            szMessage));
                                }
                            }
                        }
                    }

                    // The commit is reached only after all history rows have been processed
                    // without an exception.
                    CommitTransaction(
                        dbTrans);
                }
            }
        } catch (Exception ex) {
            // The full exception text is logged and the partial report is returned; the finally
            // block still releases the lock before control leaves.
            WriteLog(ex.ToString());

            return sbResult.ToString();
        } finally {
            // The lock is released on the normal path, on the early return from the catch and on
            // any exception that escapes.
            ExitHistoryLock();
        }

        // On success the result holds one template-filled entry per history row whose message was
        // not empty.
        return sbResult.ToString();
    }
}

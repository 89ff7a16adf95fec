/*
 * Reads visit rules from the shared application settings, runs a rule-driven query against an
 * SQLite history database and rebuilds the rule lists, all through small static wrappers over
 * settings, resource text, ADO.NET, strings, collections and regular expressions.
 * QueryVisitHistory is the main path. It checks entries of the MaliceVisitRules collection,
 * assembles SQL text from resource fragments and rule entries, and opens a connection under the
 * history lock. It then binds two date parameters and copies each qualifying row into the Chat_ALL
 * table of a new typed dataset. ResetVisitRules and ResetSiteVisitRules replace a rule collection
 * that has the wrong size with a default one and persist it for the current website id.
 * QueryVisitHistory reads rule indices 2, 3, 5 and 9, so it needs the 12-entry layout that
 * ResetVisitRules writes.
 */
namespace VisitDataAccess
{
    using System.Runtime.CompilerServices;

    internal partial class VisitDataHelper
    {
        /// <summary>
        /// Returns null when the rules are absent, entry 2 is empty or entry 5 is not a positive
        /// integer; otherwise it returns a dataset whose Chat_ALL table holds the rows that passed
        /// the threshold. That table may be empty or only partly filled, because errors inside the
        /// query are logged rather than thrown. The rule checks run before any try block, so a rule
        /// collection with six or fewer entries makes the StringCollection indexer throw
        /// ArgumentOutOfRangeException to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.MaliceVisitHistoryDS QueryVisitHistory(System.DateTime a, System.DateTime b)
        {
            SolteTro.LR.DS.MaliceVisitHistoryDS c;
            string sqlstr, connectionstring;
            System.Data.DataRow newrow;
            int i;
            string cname;
            // Both bounds are converted with ToCnDateTime before being bound as parameters, so the
            // caller passes untransformed times and the SQL sees the converted values.
            a = ToCnDateTime(a);
            b = ToCnDateTime(b);
            c = new SolteTro.LR.DS.MaliceVisitHistoryDS();
            // Each GetMaliceVisitRules(GetSettings()) call reads the current Settings.Default
            // property, and the && chain stops at the first failing test, so a null collection is
            // never indexed. Entry 2 must be a non-empty string and entry 5 must give an integer
            // above zero through CheckInt; for example "0" or "-1" disables the query.
            bool enabled = GetMaliceVisitRules(GetSettings()) != null
                && !IsNullOrEmptyString(GetRuleAt(GetMaliceVisitRules(GetSettings()), 2))
                && CheckInt(GetRuleAt(GetMaliceVisitRules(GetSettings()), 5)) > 0;
            if (!enabled)
            {
                // Null here means the query is switched off by the rules, which differs from an
                // empty dataset returned after a failed or empty query.
                return null;
            }
            // Entry 9 is compared by string equality with resource text 10860 to choose one of two
            // SQL tails; a null entry 9 never equals it and falls to the else branch.
            if (AreEqual(GetRuleAt(GetMaliceVisitRules(GetSettings()), 9), GetString(10860)))
            {
                sqlstr = (string)(GetString(16222));
            }
            else
            {
                sqlstr = (string)(GetString(15248));
            }
            // The value from FormatBool(true) is not used directly; UnwrapConnectionString turns
            // it into the string handed to SQLiteConnection.
            connectionstring = (string)(FormatBool(true));
            // The outer try exists only for the finally that releases the history lock; the inner
            // catch logs any failure so the method still returns the dataset built so far.
            try
            {
                try
                {
                    // The lock is entered inside the inner try, and the finally calls
                    // ExitHistoryLock whatever happens, including when the connection, the SQL
                    // assembly or the reader throws.
                    EnterHistoryLock();
                    // The using block disposes the connection before the lock is released in the
                    // finally, so no open handle outlives the lock.
                    using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection((string)(UnwrapConnectionString(connectionstring))))
                    {
                        OpenConnection(conn);
                        // When entry 3 is empty or holds only line breaks, rule stays empty and
                        // the SQL carries only the clause built from entry 2.
                        string rule = "";
                        if (!IsNullOrEmptyString(GetRuleAt(GetMaliceVisitRules(GetSettings()), 3)))
                        {
                            // Splitting on both '\n' and '\r' with RemoveEmptyEntries makes
                            // Windows and Unix line endings give the same list; for example
                            // "aa\r\nbb\n" yields ["aa", "bb"] with no blank items.
                            string[] arr = (string[])(SplitLines(GetRuleAt(GetMaliceVisitRules(GetSettings()), 3), new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries));
                            // RemoveEmptyEntries can give a zero-length array for text made only
                            // of line breaks, and the length test skips the clause in that case.
                            if (arr != null && arr.Length > 0)
                            {
                                rule = (string)(GetString(54676));
                                foreach (string ss in arr)
                                {
                                    // Each line is wrapped in resource fragments 54682 and 54710
                                    // and appended. Single quotes are doubled first so the value
                                    // stays one SQL string literal; for example O'Neil is inserted
                                    // as O''Neil.
                                    rule = (string)(ConcatFour(rule, GetString(54682), ss.Replace("'", "''"), GetString(54710)));
                                }
                                // The last three characters of the accumulated text are removed
                                // before the closing fragment 54724 is added, so the final
                                // per-line suffix loses its last three characters. Substring
                                // throws when the text is shorter than three characters, and the
                                // outer catch then logs that exception.
                                rule = (string)(ConcatTwo(Substring2(rule, 0, GetLength(rule) - 3), GetString(54724)));
                            }
                        }
                        // Entry 2 is always appended, wrapped in fragments 54740 and 54772 and
                        // with its quotes doubled; the enabled check has already ensured it is
                        // non-empty.
                        rule = (string)(ConcatFour(rule, GetString(54740), ((string)GetRuleAt(GetMaliceVisitRules(GetSettings()), 2)).Replace("'", "''"), GetString(54772)));
                        // The final statement is fragment 54790, then the rule clauses, then
                        // fragment 55786, then whichever tail was chosen from entry 9.
                        string sqlstr2 = (string)(ConcatFour(GetString(54790), rule, GetString(55786), sqlstr));
                        // This re-reads entry 5, which the enabled check already proved to be
                        // above zero. It is the minimum a row's threshold column must reach.
                        int Malice_day = CheckInt(GetRuleAt(GetMaliceVisitRules(GetSettings()), 5));
                        using (System.Data.SQLite.SQLiteCommand sqlCmd = new System.Data.SQLite.SQLiteCommand(conn))
                        {
                            // The parameter names come from resources 43370 and 43394 and must
                            // match the placeholders in the assembled SQL text; both are typed as
                            // DbType.DateTime.
                            System.Data.SQLite.SQLiteParameter parBegin = new System.Data.SQLite.SQLiteParameter((string)(GetString(43370)), System.Data.DbType.DateTime), parEnd = new System.Data.SQLite.SQLiteParameter((string)(GetString(43394)), System.Data.DbType.DateTime);
                            AddParameter(GetParameters(sqlCmd), parBegin);
                            AddParameter(GetParameters(sqlCmd), parEnd);
                            // The converted start and end times are bound after the parameters are
                            // added to the command; the order of these two steps does not affect
                            // the query.
                            SetParameterValue(parBegin, (object)(a));
                            SetParameterValue(parEnd, (object)(b));
                            SetCommandText(sqlCmd, sqlstr2);
                            // The reader is disposed before the command and the connection,
                            // following the nesting of the using blocks.
                            using (System.Data.SQLite.SQLiteDataReader myReader = (System.Data.SQLite.SQLiteDataReader)(ExecuteReader3(sqlCmd)))
                            {
                                while (ReadNext(myReader))
                                {
                                    // A per-row try keeps one bad row from ending the loop; the
                                    // exception is logged and reading continues with the next row.
                                    try
                                    {
                                        // Rows whose integer in column 56192 is below Malice_day
                                        // are skipped. With Malice_day = 3, a row with value 2 is
                                        // dropped and rows with 3 or more are kept.
                                        if (CheckInt(GetColumnValue(myReader, GetString(56192))) < Malice_day)
                                        {
                                            continue;
                                        }
                                        // NewRow creates a row with the Chat_ALL schema that stays
                                        // detached until AddRow, so a row whose copy fails part
                                        // way never reaches the table.
                                        newrow = (System.Data.DataRow)NewRow2(GetChatAll(c));
                                        // Every column of Chat_ALL is copied by name from the
                                        // reader. A table column that the result set lacks makes
                                        // the reader indexer throw, and the catch below then skips
                                        // that row.
                                        for (i = 0; i < GetRowCount(GetColumns(GetChatAll(c))); i++)
                                        {
                                            cname = (string)GetColumnName(GetColumnAt(GetColumns(GetChatAll(c)), i));
                                            SetRowField(newrow, cname, GetColumnValue(myReader, cname));
                                        }
                                        // The row is added only after every field is set, so the
                                        // table never holds a half-filled row from this loop.
                                        AddRow(GetRows(GetChatAll(c)), newrow);
                                    }
                                    catch (System.Exception e)
                                    {
                                        LogException(e);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Failures in opening, building or reading are logged, and the method then
                    // returns c, which holds whatever rows were added before the failure.
                    LogException(e);
                }
            }
            finally
            {
                // This releases the lock taken by EnterHistoryLock in every outcome, including
                // when EnterHistoryLock itself threw.
                ExitHistoryLock();
            }
            // c is never null at this point; a null result can only come from the early return
            // above.
            return c;
        }

        /// <summary>
        /// Both branches share the suffix 56334 and differ in prefix and middle part: false gives
        /// 56362 + GetCuvValue() + 56334, and true gives 56228 + GetPL6Value() + 56334.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildLabel(bool a)
        {
            if (!a)
            {
                return (string)ConcatThree(GetString(56362), GetCuvValue(), GetString(56334));
            }
            return (string)ConcatThree(GetString(56228), GetPL6Value(), GetString(56334));
        }

        /// <summary>
        /// Does nothing when MaliceVisitRules exists with exactly 12 entries. Any other state, such
        /// as null, 11 or 13 entries, discards the old values and installs the 12-entry default
        /// layout, which is then persisted for the current website id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetVisitRules()
        {
            if (GetMaliceVisitRules(GetSettings()) != null && GetCount(GetMaliceVisitRules(GetSettings())) == 12)
            {
                return;
            }
            // The collection is replaced rather than cleared, so code still holding the previous
            // StringCollection keeps the old values.
            SetMaliceVisitRules(GetSettings(), new System.Collections.Specialized.StringCollection());
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(10860));
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(10860));
            // Index 2 starts empty, so QueryVisitHistory returns null after a reset until a value
            // is stored there.
            AddToList(GetMaliceVisitRules(GetSettings()), "");
            // Index 3 starts empty, so no line-based clauses are built until lines are stored
            // there.
            AddToList(GetMaliceVisitRules(GetSettings()), "");
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(49816));
            // Index 5 is the value QueryVisitHistory reads through CheckInt as both the on/off
            // test and the per-row minimum.
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(49934));
            AddToList(GetMaliceVisitRules(GetSettings()), "");
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(49816));
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(49934));
            // Index 9 holds the same resource text 10860 that QueryVisitHistory compares against,
            // so a reset selects the SQL tail from resource 16222.
            AddToList(GetMaliceVisitRules(GetSettings()), GetString(10860));
            AddToList(GetMaliceVisitRules(GetSettings()), "");
            AddToList(GetMaliceVisitRules(GetSettings()), "");
            // Persistence is keyed by the websiteid setting; the new collection is only in memory
            // until this call.
            SaveSiteidUserSets(GetWebsiteId(GetSettings()));
        }

        /// <summary>
        /// Does nothing when MaliceVisitRules1 exists with exactly 21 entries. Otherwise it
        /// installs 21 defaults: indices 3, 16, 17, 19 and 20 are empty, and the other sixteen hold
        /// resource text 6962. It then persists the result like ResetVisitRules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetSiteVisitRules()
        {
            if (GetMaliceVisitRules1(GetSettings()) != null && GetCount(GetMaliceVisitRules1(GetSettings())) == 21)
            {
                return;
            }
            SetMaliceVisitRules1(GetSettings(), new System.Collections.Specialized.StringCollection());
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            // Index 3 is the only empty entry among the first sixteen positions.
            AddToList(GetMaliceVisitRules1(GetSettings()), "");
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            // Indices 16 and 17 are left empty; index 18 below returns to the common default.
            AddToList(GetMaliceVisitRules1(GetSettings()), "");
            AddToList(GetMaliceVisitRules1(GetSettings()), "");
            AddToList(GetMaliceVisitRules1(GetSettings()), GetString(6962));
            AddToList(GetMaliceVisitRules1(GetSettings()), "");
            AddToList(GetMaliceVisitRules1(GetSettings()), "");
            // This saves for the same website id as ResetVisitRules, so both rule lists are
            // persisted under one key.
            SaveSiteidUserSets(GetWebsiteId(GetSettings()));
        }

        /// <summary>
        /// Converts a time with CheckData.CN_DateTime; QueryVisitHistory applies it to both query
        /// bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime ToCnDateTime(System.DateTime t)
        {
            return SolteTro.CheckData.CN_DateTime(t);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
            return System.Threading.Thread.CurrentThread;
        }

        /// <summary>
        /// Returns the single Settings.Default object. Every rule read and write here goes through
        /// it, so all callers see changes at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguage(object a) => ((SolteTro.LR.Properties.Settings)(a)).lng;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WrapValue(object a)
        {
            return Access.BrowserStartupHelper.GetDefaultSettingValue(a);
        }

        /// <summary>
        /// Both arguments are cast, so passing anything other than a Thread and a CultureInfo
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUiCulture(object a, object b) => ((System.Threading.Thread)(a)).CurrentUICulture = (System.Globalization.CultureInfo)(b);

        /// <summary>
        /// All SQL fragments, parameter names, column names and default rule values come through
        /// this integer-keyed lookup; callers cast the result to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int a)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
        }

        /// <summary>
        /// Null and "" both give true. A non-string argument throws InvalidCastException rather
        /// than returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object a)
        {
            return string.IsNullOrEmpty((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRoot()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424868();
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so a missing middle value yields only the
        /// prefix and suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object a, object b, object c)
        {
            return string.Concat((string)a, (string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaliceVisitRules(object a) => ((SolteTro.LR.Properties.Settings)(a)).MaliceVisitRules;

        /// <summary>
        /// The StringCollection indexer throws ArgumentOutOfRangeException for an index at or
        /// beyond Count; this is why QueryVisitHistory needs at least six rule entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRuleAt(object a, int b) => ((System.Collections.Specialized.StringCollection)(a))[b];

        /// <summary>
        /// Unlike SplitText, this overload takes StringSplitOptions, so callers can drop the empty
        /// items produced by adjacent separators.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitLines(object a, object b, System.StringSplitOptions c) => ((string)(a)).Split((char[])(b), c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance()
        {
            return SolteTro.LR.PublicData.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind k)
        {
            return SolteTro.LR.PublicData.CheckPurview(k);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckFlag(Access.BrowserStartupHelper.PageFlags a)
        {
            return Access.BrowserStartupHelper.HasSiteFlag(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatBool(bool a)
        {
            return DataImport.ColorKindImporter.PurgeTempFile(a);
        }

        /// <summary>
        /// Must be paired with ExitHistoryLock; QueryVisitHistory does this with a finally block so
        /// the lock is released on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
        }

        /// <summary>
        /// Converts the value from FormatBool into the string given to SQLiteConnection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UnwrapConnectionString(object a)
        {
            return Access.BrowserStartupHelper.ResolveFileName(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object a) => ((System.Data.Common.DbConnection)(a)).Open();

        /// <summary>
        /// Returns the SQLiteTransaction boxed as object; CommitTransaction accepts it through the
        /// DbTransaction base type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginTransaction2(object a) => ((System.Data.SQLite.SQLiteConnection)(a)).BeginTransaction();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAdmin(object a) => ((SolteTro.LR.PublicData)(a)).IsAdmin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object a, object b)
        {
            return string.Concat((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameters(object a) => ((System.Data.SQLite.SQLiteCommand)(a)).Parameters;

        /// <summary>
        /// Returns the index at which the parameter was added, which QueryVisitHistory ignores.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddParameter(object a, object b) => ((System.Data.SQLite.SQLiteParameterCollection)(a)).Add((System.Data.SQLite.SQLiteParameter)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValue(object a, object b) => ((System.Data.Common.DbParameter)(a)).Value = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object a, object b) => ((System.Data.Common.DbCommand)(a)).CommandText = (string)(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetConnection(object a, object b) => ((System.Data.SQLite.SQLiteCommand)(a)).Connection = (System.Data.SQLite.SQLiteConnection)(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteReader3(object a) => ((System.Data.SQLite.SQLiteCommand)(a)).ExecuteReader();

        /// <summary>
        /// Looks the column up by name; a missing name throws IndexOutOfRangeException, and a SQL
        /// NULL comes back as DBNull.Value rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnValue(object a, object b) => ((System.Data.Common.DbDataReader)(a))[(string)(b)];

        /// <summary>
        /// Returns the index of the new item, which equals the previous Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object a, object b) => ((System.Collections.Specialized.StringCollection)(a)).Add((string)(b));

        /// <summary>
        /// Must return true before any column is read; it returns false after the last row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNext(object a) => ((System.Data.Common.DbDataReader)(a)).Read();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((System.IDisposable)(a)).Dispose();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object a) => ((System.Collections.Specialized.StringCollection)(a)).Count;

        /// <summary>
        /// The StringEnumerator returned here follows the usual protocol: MoveNextString must
        /// return true before GetCurrent is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumerator2(object a) => ((System.Collections.Specialized.StringCollection)(a)).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object a) => ((System.Collections.Specialized.StringEnumerator)(a)).Current;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime CheckDateTime(object a)
        {
            return SolteTro.CheckData.Check_DateTime(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime ToLocalDateTime(System.DateTime t)
        {
            return SolteTro.CheckData.local_DateTime(t);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDateTime(System.DateTime t, object a)
        {
            return SolteTro.CheckData.DateTime_ToString(t, (string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDisplayName(object a) => ((System.Globalization.CultureInfo)(a)).DisplayName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckString(object a)
        {
            return SolteTro.CheckData.Check_String(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstData(object a)
        {
            return SolteTro.LR.XstManager.BDIy7n6LbKg(a);
        }

        /// <summary>
        /// Casts both sides to string and compares with ==, which is ordinal, and two nulls compare
        /// equal. A non-string argument throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreEqual(object a, object b)
        {
            return (string)(a) == (string)(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoGouData(object a)
        {
            return SolteTro.LR.SoGouTGManage.mogF6cZFBrS(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUctgData(object a)
        {
            return SolteTro.LR.UCTGManager.PuyyG6m2lyB(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTxAdvertData(object a)
        {
            return SolteTro.LR.TXAdvertTGManager.L7YyLmWvDo1(a);
        }

        /// <summary>
        /// The single-argument StartsWith compares using the current culture, unlike
        /// StartsWithComparison, which takes an explicit StringComparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object a, object b) => ((string)(a)).StartsWith((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceData(object a)
        {
            return SolteTro.LR.ByteDanceTGManage.gjtc9xUMP5x(a);
        }

        /// <summary>
        /// Contains(string) is an ordinal, case-sensitive test and throws when a is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsText(object a, object b) => ((string)(a)).Contains((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ClearEndLibr(object a)
        {
            return SolteTro.CheckData.ClearEndLIBR((string)(a));
        }

        /// <summary>
        /// HttpUtility.UrlDecode turns %XX escapes back into characters and '+' into a space; a
        /// null input gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecode(object a)
        {
            return System.Web.HttpUtility.UrlDecode((string)(a));
        }

        /// <summary>
        /// Returns -1 when b is not found; the comparison mode is chosen by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object a, object b, System.StringComparison c) => ((string)(a)).IndexOf((string)(b), c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithComparison(object a, object b, System.StringComparison c) => ((string)(a)).StartsWith((string)(b), c);

        /// <summary>
        /// An empty search string throws ArgumentException, and a null replacement removes every
        /// occurrence of b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c) => ((string)(a)).Replace((string)(b), (string)(c));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrimaryValue()
        {
            return ApiFacade.SessionProvider.XfSFUzrkwCI();
        }

        /// <summary>
        /// Joins a string array with no separator; null elements count as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a)
        {
            return string.Concat((string[])(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIpManageData()
        {
            return SolteTro.LR.IPManager.IPManageData.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLibraryObject(object a)
        {
            return Access.BrowserStartupHelper.MapLabel(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SearchIpLocation(object a, object b, object c) => ((SolteTro.LR.IPManager.IPManageData)(a)).SearchIPLocation((string)(b), (string)(c));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeYiAiInfoHtml(object a)
        {
            return SolteTro.CheckData.MakeYiAiTaoInfoHtml((string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeSessionInfoHtml(object a, bool timepm, object b, object c, object d)
        {
            return SolteTro.CheckData.MakeSessionInfoHtml((string[])(a), timepm, (string)(b), (string)(c), (string)(d));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CheckInt(object a)
        {
            return SolteTro.CheckData.Check_Int(a);
        }

        /// <summary>
        /// The exact negation of AreEqual: ordinal comparison, with null unequal to any non-null
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreNotEqual(object a, object b)
        {
            return (string)(a) != (string)(b);
        }

        /// <summary>
        /// Unlike ConcatStrings, this takes an object array and converts each element with
        /// ToString, treating null as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a)
        {
            return string.Concat((object[])(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeYktInfoHtml(object a, bool timepm, object b)
        {
            return SolteTro.CheckData.MakeYKTInfoHtml((string)(a), timepm, (string)(b));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstPage(object a, bool b)
        {
            return SolteTro.LR.XstManager.cEgy7CxvKSR(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLabelA()
        {
            return ApiFacade.SessionProvider.pEKFFTC8st3();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTgmValue()
        {
            return ApiFacade.SessionProvider.TgmFFgJmu06();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDtcvValue()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424208();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ChatkindToString(object a)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.Chatkind_toString(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEibValue()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424228();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartkindToString(object a)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.Startkind_toString(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetR7jValue()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424248();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EndkindToString(object a)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.Endkind_toString(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBMtValue()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString421648();
        }

        /// <summary>
        /// The MatchCollection returned here is evaluated lazily; GetMatchCount forces the whole
        /// scan, and GetMatchAt throws for an index at or beyond that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MatchRegex(object a, object b) => ((System.Text.RegularExpressions.Regex)(a)).Matches((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMatchCount(object a) => ((System.Text.RegularExpressions.MatchCollection)(a)).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchAt(object a, int b) => ((System.Text.RegularExpressions.MatchCollection)(a))[b];

        /// <summary>
        /// Works for both Match and Group objects, because both derive from Capture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object a) => ((System.Text.RegularExpressions.Capture)(a)).Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJyValue()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString422594();
        }

        /// <summary>
        /// Uses the static Regex.Replace, so b is the pattern and c the replacement, in which
        /// $1-style references to groups are expanded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object a, object b, object c)
        {
            return System.Text.RegularExpressions.Regex.Replace((string)(a), (string)(b), (string)(c));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetC5Value()
        {
            return DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString423788();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHpnValue()
        {
            return ApiFacade.SessionProvider.hpnQLqJOsM9();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTsjValue()
        {
            return ApiFacade.SessionProvider.tsJQL76B03O();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToLi(object a)
        {
            return SolteTro.CheckData.ConvertToLi((string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYe8Value()
        {
            return AgentHost.EBmpi97ZaGct8XywNxp.yE8yk6mjXxF();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPbfValue()
        {
            return AgentHost.EBmpi97ZaGct8XywNxp.PbfynUPhQeK();
        }

        /// <summary>
        /// Throws FormatException if the format text in a refers to a placeholder beyond {1};
        /// FormatOne below allows only {0}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatThree(object a, object b, object c)
        {
            return string.Format((string)(a), b, c);
        }

        /// <summary>
        /// Returns the same StringBuilder, so calls can be chained on the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendLine3(object a, object b) => ((System.Text.StringBuilder)(a)).AppendLine((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatOne(object a, object b)
        {
            return string.Format((string)(a), b);
        }

        /// <summary>
        /// Returns the number of rows added to the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillTable(object a, object b) => ((System.Data.Common.DbDataAdapter)(a)).Fill((System.Data.DataTable)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object a) => ((System.Data.DataTable)(a)).Rows;

        /// <summary>
        /// Takes the shared base of DataRowCollection and DataColumnCollection; QueryVisitHistory
        /// uses it on Columns to get the column count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object a) => ((System.Data.InternalDataCollectionBase)(a)).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object a) => ((System.Data.InternalDataCollectionBase)(a)).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a) => ((System.Collections.IEnumerator)(a)).Current;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowField(object a, object b) => ((System.Data.DataRow)(a))[(string)(b)];

        /// <summary>
        /// Unlike AreEqual, this calls Equals on a, so a null a throws NullReferenceException
        /// instead of comparing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EqualsText(object a, object b) => ((string)(a)).Equals((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomain(object a)
        {
            return SolteTro.CheckData.Getdomain((string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object a) => ((System.Collections.IEnumerator)(a)).MoveNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MaxInt(int a, int b)
        {
            return System.Math.Max(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinInt(int a, int b)
        {
            return System.Math.Min(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatkind(int kind, int wordscount, int owordscount)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.GetChatkind(kind, wordscount, owordscount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebug(object a)
        {
            SolteTro.LR.DebugLogger.debug((string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextString(object a) => ((System.Collections.Specialized.StringEnumerator)(a)).MoveNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRpyValue()
        {
            return ApiFacade.SessionProvider.RpyQLpH4LjN();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JapDecode(object a)
        {
            return SolteTro.LR.JAP.JAPDecode((string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeTrackHtml(object a, System.DateTime thetime, System.DateTime thetime0, object b)
        {
            return SolteTro.CheckData.MakeTrackHtml((string[])(a), thetime, thetime0, (string)(b));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVqnValue()
        {
            return ApiFacade.SessionProvider.vqnQLzLdGe6();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InsertText(object a, int b, object c) => ((System.Text.StringBuilder)(a)).Insert(b, (string)(c));

        /// <summary>
        /// DateTime == compares ticks only and ignores Kind, so a local time and a UTC time with
        /// the same ticks are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreDatesEqual(System.DateTime a, System.DateTime b)
        {
            return a == b;
        }

        /// <summary>
        /// Culture-sensitive comparison in which null sorts before any string; it returns negative,
        /// zero or positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareText(object a, object b)
        {
            return string.Compare((string)(a), (string)(b));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(object a) => ((string)(a)).Length;

        /// <summary>
        /// IndexOf with a string argument is culture-sensitive, unlike IndexOfText, where the
        /// caller supplies the comparison mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfString(object a, object b) => ((string)(a)).IndexOf((string)(b));

        /// <summary>
        /// Throws ArgumentOutOfRangeException when b + c exceeds the string length;
        /// QueryVisitHistory relies on this call to trim its clause list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Substring2(object a, int b, int c) => ((string)(a)).Substring(b, c);

        /// <summary>
        /// Without StringSplitOptions this keeps empty items; for example "a,,b" split on ',' gives
        /// three entries, one of them empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object a, object b) => ((string)(a)).Split((char[])(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeServiceAudioHtml(object a, object b, System.DateTime time, SolteTro.LR.CommonEnum.AudioType audioType, bool isPopStyle)
        {
            return SolteTro.CheckData.MakeServiceAudioHtml((string)(a), (string)(b), time, audioType, isPopStyle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeVisitorAudioHtml(object a, object b, object c, SolteTro.LR.CommonEnum.AudioType audioType, System.DateTime time, object d, bool isPopStyle, object e)
        {
            return SolteTro.CheckData.MakeVisitorAudioHtml((string)(a), (string)(b), (string)(c), audioType, time, (string)(d), isPopStyle, (string)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeChatHtml(int kind, object a, object b, object c, object d, bool offlinemsg)
        {
            return SolteTro.CheckData.MakeChatHtml(kind, a, b, c, d, offlinemsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGoodsId(object a) => ((SolteTro.LR.BaiduNM_ProductData)(a)).goodsId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeBaiduDataChatHtml(int kind, object a, object b, object c, object d)
        {
            return SolteTro.CheckData.MakeBaiduNMDataChatHtml(kind, a, b, (string)(c), d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCouponId(object a) => ((SolteTro.LR.BaiduNM_CouponData)(a)).couponId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDiaryBookId(object a) => ((SolteTro.LR.BaiduNM_DiaryBookData)(a)).diaryBookId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBuilderLength(object a) => ((System.Text.StringBuilder)(a)).Length;

        /// <summary>
        /// Hashtable.Contains checks keys only, not values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsKey(object a, object b) => ((System.Collections.Hashtable)(a)).Contains(b);

        /// <summary>
        /// A missing key returns null rather than throwing, so null here may mean either an absent
        /// key or a stored null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashValue(object a, object b) => ((System.Collections.Hashtable)(a))[b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Guid NewGuid()
        {
            return System.Guid.NewGuid();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitByStrings(object a, object b, System.StringSplitOptions c) => ((string)(a)).Split((string[])(b), c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendText(object a, object b) => ((System.Text.StringBuilder)(a)).Append((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object a, object b) => ((string)(a)).EndsWith((string)(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveRange(object a, int b, int c) => ((System.Text.StringBuilder)(a)).Remove(b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object a) => ((string)(a)).Trim();

        /// <summary>
        /// Passing a null or empty char array trims leading whitespace instead of nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimStartChars(object a, object b) => ((string)(a)).TrimStart((char[])(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object a, object b) => ((string)(a)).TrimEnd((char[])(b));

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object a) => ((SolteTro.LR.Properties.Settings)(a)).loginname;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetK9Value()
        {
            return ApiFacade.SessionProvider.k9LFFrdX2CM();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)(a)).websiteid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKQEValue()
        {
            return NavigationStore.ConfigProvider.KQEczGek6Oe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetY2Value()
        {
            return ApiFacade.SessionProvider.Y2lQjTud8yD();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWcwValue()
        {
            return ApiFacade.SessionProvider.WcwQjiVkUnP();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJ84Value()
        {
            return ApiFacade.SessionProvider.J84QjvlQUq7();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXOuValue()
        {
            return ApiFacade.SessionProvider.XOuQjYspyce();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCnbValue()
        {
            return ApiFacade.SessionProvider.CNbQjo3DqUC();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPueValue()
        {
            return ApiFacade.SessionProvider.pUeQjO11GXl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFwoValue()
        {
            return ApiFacade.SessionProvider.FWOQjxBaOAR();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIxValue()
        {
            return ApiFacade.SessionProvider.ix5QjmV95rC();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPdpValue()
        {
            return ApiFacade.SessionProvider.pdPQjjJA6As();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUbtValue()
        {
            return ApiFacade.SessionProvider.uBtQLMhoXP8();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGxValue()
        {
            return ApiFacade.SessionProvider.Gx3QLDXfBOa();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOxgValue()
        {
            return ApiFacade.SessionProvider.OXgQLnt8IbV();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJfKValue()
        {
            return ApiFacade.SessionProvider.JfKQLT7ovHd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKbuValue()
        {
            return ApiFacade.SessionProvider.kBuQLgXKv5m();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTHDValue()
        {
            return ApiFacade.SessionProvider.tHDQLivFnoX();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZkoValue()
        {
            return ApiFacade.SessionProvider.zkoQLWUewkq();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGloValue()
        {
            return ApiFacade.SessionProvider.GloQHxbnWPe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOldValue()
        {
            return ApiFacade.SessionProvider.OldQLa1J4lX();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRcaValue()
        {
            return ApiFacade.SessionProvider.rCaQLGjwZ8W();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetU3oValue()
        {
            return ApiFacade.SessionProvider.U3oQjy0iqPh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(int a)
        {
            return System.Convert.ToDecimal(a);
        }

        /// <summary>
        /// Math.Floor rounds toward negative infinity; for example 2.7 gives 2 and -2.5 gives -3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal FloorDecimal(decimal a)
        {
            return System.Math.Floor(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetU1hValue()
        {
            return ApiFacade.SessionProvider.U1HQjcFUfEd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSUbValue()
        {
            return ApiFacade.SessionProvider.sUbQLEi1f1i();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetN0vValue()
        {
            return ApiFacade.SessionProvider.n0VQjQKJl7n();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetL8pValue()
        {
            return ApiFacade.SessionProvider.L8pQLXKI8WU();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQjpValue()
        {
            return ApiFacade.SessionProvider.QjpQHzgtppl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYhbValue()
        {
            return ApiFacade.SessionProvider.YhbQLuy8lgO();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSomValue()
        {
            return ApiFacade.SessionProvider.somQjWJFXtW();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJOZValue()
        {
            return ApiFacade.SessionProvider.JOZQLrOCP4m();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJwKValue()
        {
            return ApiFacade.SessionProvider.JwKQLQvYFOQ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReYValue()
        {
            return ApiFacade.SessionProvider.ReYQL2Cb2G1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFqgValue()
        {
            return ApiFacade.SessionProvider.fQGQLcsJKWW();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetR2JValue()
        {
            return ApiFacade.SessionProvider.R2JQHYLdnAC();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSkSValue()
        {
            return ApiFacade.SessionProvider.SkSQHobmMH6();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUluValue()
        {
            return ApiFacade.SessionProvider.UluQLykdllT();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeEydjInfo(object a, bool CID_Checked)
        {
            return SolteTro.LR.MaliceVisit.MaliceVisitorFrm.MakeEydjInfo((string)(a), CID_Checked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYXVValue()
        {
            return ApiFacade.SessionProvider.yXVFFXMXbNA();
        }

        /// <summary>
        /// Gives callers access to the private BuildLabel, boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildLabelObject(bool a)
        {
            return BuildLabel(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHKhValue()
        {
            return ApiFacade.SessionProvider.HKhFFjZ658x();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTrgValue()
        {
            return pHtcjKbMHGXW884ZlN.TrackingProvider.trGQAbsT8p2();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAOAValue()
        {
            return ApiFacade.SessionProvider.AOAQj2LfNyU();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetITgValue()
        {
            return ApiFacade.SessionProvider.ITgQjX8F6jk();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGKHValue()
        {
            return ApiFacade.SessionProvider.GKHQjAjZ4hl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHfKValue()
        {
            return ApiFacade.SessionProvider.HfKFUOYF1wG();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDp6Value()
        {
            return ApiFacade.SessionProvider.Dp6QjnMoWW9();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDuRValue()
        {
            return ApiFacade.SessionProvider.duRQjMPcBtM();
        }

        /// <summary>
        /// Commits the transaction from BeginTransaction2; work that is never committed is lost
        /// when the transaction is disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object a) => ((System.Data.Common.DbTransaction)(a)).Commit();

        /// <summary>
        /// Releases the lock from EnterHistoryLock; QueryVisitHistory calls it from a finally so it
        /// runs once per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse() => false;

        /// <summary>
        /// A null argument adds nothing; QueryVisitHistory builds its whole statement through this
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object a, object b, object c, object d)
        {
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }

        /// <summary>
        /// Chat_ALL is the only table of the dataset that QueryVisitHistory fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatAll(object a) => ((SolteTro.LR.DS.MaliceVisitHistoryDS)(a)).Chat_ALL;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewRow2(object a) => ((System.Data.DataTable)(a)).NewRow();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object a) => ((System.Data.DataTable)(a)).Columns;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object a, int b) => ((System.Data.DataColumnCollection)(a))[b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object a) => ((System.Data.DataColumn)(a)).ColumnName;

        /// <summary>
        /// Sets the field by column name; a name not in the table throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowField(object a, object b, object c) => ((System.Data.DataRow)(a))[(string)(b)] = c;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object a, object b) => ((System.Data.DataRowCollection)(a)).Add((System.Data.DataRow)(b));

        /// <summary>
        /// The cast means only Exception objects can be passed; the exception goes to the
        /// DebugLogger.debug overload that takes an Exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object a)
        {
            SolteTro.LR.DebugLogger.debug((System.Exception)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPL6Value()
        {
            return ApiFacade.SessionProvider.PL6FFYVgu8P();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCuvValue()
        {
            return ApiFacade.SessionProvider.CuvFFo0Yj1V();
        }

        /// <summary>
        /// Only swaps the reference in the settings object; nothing is persisted until
        /// SaveSiteidUserSets runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaliceVisitRules(object a, object b) => ((SolteTro.LR.Properties.Settings)(a)).MaliceVisitRules = (System.Collections.Specialized.StringCollection)(b);

        /// <summary>
        /// Casts the website id to string; ResetVisitRules and ResetSiteVisitRules call this last
        /// so the new defaults are stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSiteidUserSets(object a)
        {
            SolteTro.LR.PublicData.SaveSiteidUserSets((string)(a));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaliceVisitRules1(object a) => ((SolteTro.LR.Properties.Settings)(a)).MaliceVisitRules1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaliceVisitRules1(object a, object b) => ((SolteTro.LR.Properties.Settings)(a)).MaliceVisitRules1 = (System.Collections.Specialized.StringCollection)(b);
    }
}

/*
 * Static wrappers that take loosely typed object arguments, cast them to concrete types and
 * forward one call each: clearing record lists, reading a text line, committing a transaction,
 * reading or replacing the MaliceVisitRules collection on Settings, and setting up SQLite commands
 * and parameters. A wrong argument type throws InvalidCastException at the cast. Two nested
 * classes each hold one captured value and expose boolean tests over ChatWordsRecord or
 * TrackRecord, with the signature a Predicate delegate needs. Callers must assign that field
 * before running a test, because every test compares against it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using SolteTro.LR;
using SolteTro.LR.CustomMade;
using SolteTro.LR.HistoryData;
using SolteTro.LR.Properties;
using Resources2;
using ServiceBridge;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        /// <summary>
        /// A null argument passes the cast and then throws NullReferenceException at Clear; the
        /// same holds for the other Clear wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearTrackRecords(object a)
        {
            ((List<TrackRecord>)a).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearChatWordsRecords(object a)
        {
            ((List<ChatWordsRecord>)a).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearRobotTipRecords(object a)
        {
            ((List<RobotTipRecord>)a).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearYktRecords(object a)
        {
            ((List<YKTRecord>)a).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTextLine(object a)
        {
            // ReadLine returns null at end of stream, so callers must check for null before
            // casting the result to string.
            return ((TextReader)a).ReadLine();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object a)
        {
            ((DbTransaction)a).Commit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings2(object a)
        {
            // Each element is turned into text with ToString and null elements add nothing, so
            // {"a", 1, null} gives "a1"; a null array throws ArgumentNullException.
            return string.Concat((object[])a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRentevanSiteId()
        {
            return CustomMadeMethod.JudgeSiteId_RENTEVAN();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPdtSiteId()
        {
            return CustomMadeMethod.JudgeSiteId_PDT();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMaliceVisitRules(object a)
        {
            return ((Settings)a).MaliceVisitRules;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMaliceVisitRuleCount(object a)
        {
            // A null collection throws NullReferenceException here rather than returning zero.
            return ((StringCollection)a).Count;
        }

        /// <summary>
        /// Replaces the whole collection reference on the Settings object, so earlier references to
        /// the old collection no longer reflect the setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaliceVisitRules(object a, object b)
        {
            ((Settings)a).MaliceVisitRules = (StringCollection)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddMaliceVisitRule(object a, object b)
        {
            // StringCollection keeps duplicates, and Add returns the zero-based index of the new
            // entry.
            return ((StringCollection)a).Add((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSiteIdUserSets(object a)
        {
            PublicData.SaveSiteidUserSets((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetWaitCleanHistoryDbFile()
        {
            return DBFileClean.GetWaitCleanHistoryDBFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandType(object a, CommandType b)
        {
            ((DbCommand)a).CommandType = b;
        }

        /// <summary>
        /// The timeout is in seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandTimeout(object a, int b)
        {
            ((DbCommand)a).CommandTimeout = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddParameterWithValue(object a, object b, object c)
        {
            // The parameter type is inferred from the runtime type of the value, and the created
            // SQLiteParameter is returned so the caller can adjust it.
            return ((SQLiteParameterCollection)a).AddWithValue((string)b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsGroupDomain(object a, bool value)
        {
            ((FunctionGroupDomainCache)a).isGroupDomain = value;
        }

        /// <summary>
        /// Holds the first visitor message time that all three tests compare against; if it is left
        /// at DateTime.MinValue, every IsOnOrAfter check passes and IsOnOrBefore passes only for
        /// MinValue times.
        /// </summary>
        private sealed class FirstVisitorMsgFilter
        {
            public DateTime dtFirstVisitorMsgTime;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsVisitorMsgAfterFirst(ChatWordsRecord r)
            {
                // The && chain short-circuits, so the text lookup runs only for kind -8 records at
                // or after the boundary; a null pm4_text on such a record throws in ContainsText.
                return GetKind(r) == -8 && IsOnOrAfter(GetAmendTime(r), dtFirstVisitorMsgTime) && ContainsText(GetText(r), ConvertToText(1262306));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesChatOperatorRule(ChatWordsRecord r)
            {
                // A kind 3 record is kept only when its operator is non-empty and differs from
                // both bridge values; for example, operator "A" with fallback "B" and current "A"
                // fails.
                return GetKind(r) == 3
                    && !IsEmptyText(GetOperator(r))
                    && IsDifferentText(GetOperator(r), GetFallbackOperator())
                    && IsDifferentText(GetOperator(r), GetCurrentOperator())
                    && IsOnOrAfter(GetAmendTime(r), dtFirstVisitorMsgTime);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsTrackBeforeFirstVisitor(TrackRecord r)
            {
                // Both boundaries are inclusive, so a record stamped exactly at
                // dtFirstVisitorMsgTime passes this test as well as IsOnOrAfter.
                return IsOnOrBefore(GetVisitTime(r), dtFirstVisitorMsgTime);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetKind(object a)
            {
                return ((ChatWordsRecord)a).pm4_kind;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetAmendTime(object a)
            {
                return ((ChatWordsRecord)a).pm4_amendtime;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsOnOrAfter(DateTime a, DateTime b)
            {
                return a >= b;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetText(object a)
            {
                return ((ChatWordsRecord)a).pm4_text;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConvertToText(int a)
            {
                // Returns the string that Resources2.StringTable holds for the given integer key.
                return Resources2.StringTable.tT7Og0ed8MU(a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ContainsText(object a, object b)
            {
                return ((string)a).Contains((string)b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetOperator(object a)
            {
                return ((ChatWordsRecord)a).pm4_operator;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsEmptyText(object a)
            {
                return string.IsNullOrEmpty((string)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetFallbackOperator()
            {
                return BridgeFactory.kZsJs1FMrxh();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsDifferentText(object a, object b)
            {
                // The string operator compares ordinally and case-sensitively, and null is
                // different from "".
                return (string)a != (string)b;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetCurrentOperator()
            {
                return BridgeFactory.nehJGdaVbv4();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetVisitTime(object a)
            {
                return ((TrackRecord)a).pm3_vtime;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsOnOrBefore(DateTime a, DateTime b)
            {
                return a <= b;
            }
        }

        /// <summary>
        /// Matches kind 2 records whose VisitorMsgCiteMsgID equals strRefMsgGUID exactly; an empty
        /// or null cite ID never matches, even when strRefMsgGUID is empty.
        /// </summary>
        private sealed class RefMsgFilter
        {
            public FirstVisitorMsgFilter VisitorFilter;

            public string strRefMsgGUID;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesRefMsg(ChatWordsRecord r)
            {
                // For example, a kind 2 record citing "x1" matches when strRefMsgGUID is "x1" and
                // fails when it is "X1", because the comparison is case-sensitive.
                return GetKind(r) == 2 && !IsEmptyText(GetCiteMsgId(r)) && IsSameText(GetCiteMsgId(r), strRefMsgGUID);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetKind(object a)
            {
                return ((ChatWordsRecord)a).pm4_kind;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetCiteMsgId(object a)
            {
                return ((ChatWordsRecord)a).VisitorMsgCiteMsgID;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsEmptyText(object a)
            {
                return string.IsNullOrEmpty((string)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsSameText(object a, object b)
            {
                return (string)a == (string)b;
            }
        }
    }
}

/*
 * Static one-line adapters that take and return values typed as object, cast them to a concrete
 * type at the call, and forward to the .NET string, threading and SQLite APIs, to PublicClass and
 * FlagData, or to one field of the record types VoiceDayTime, VoiceSourceDay, VoiceDomainDay and
 * VoiceTime. No method here keeps state of its own. A wrong runtime type fails with
 * InvalidCastException inside the adapter, not at the caller. The transaction adapters follow the
 * ADO.NET order: begin, attach to a command, execute, then either commit or roll back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class VoiceData
    {
        /// <summary>
        /// A null argument casts to a null string, which string.Concat treats as empty, so
        /// ConcatStrings("ab", null) yields "ab"; a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// message is cast to string before it reaches MyDeBug.debug, so only a string or null is
        /// accepted.
        /// </summary>
        internal static void LogDebug(object message)
        {
            MyDeBug.debug((string)message);
        }

        /// <summary>
        /// Strict comparison of ticks that ignores DateTimeKind; equal instants return false here
        /// and in IsBefore, so an inclusive bound needs a separate equality test.
        /// </summary>
        internal static bool IsAfter(DateTime left, DateTime right)
        {
            return left > right;
        }

        /// <summary>
        /// Thread.Start(object) hands parameter to the thread's ParameterizedThreadStart delegate;
        /// a thread built with a parameterless ThreadStart throws InvalidOperationException, and
        /// starting the same thread twice throws ThreadStateException.
        /// </summary>
        internal static void StartThread(object thread, object parameter)
        {
            ((Thread)thread).Start(parameter);
        }

        internal static bool IsBefore(DateTime left, DateTime right)
        {
            return left < right;
        }

        /// <summary>
        /// List.ToArray copies the handles into a new array, so handles added to the list
        /// afterwards are not part of a wait that uses the returned array.
        /// </summary>
        internal static object ToWaitHandleArray(object handles)
        {
            return ((List<EventWaitHandle>)handles).ToArray();
        }

        /// <summary>
        /// Blocks until every handle in the array is signaled, then returns true;
        /// WaitHandle.WaitAll accepts at most 64 handles and throws NotSupportedException when
        /// given more than one handle on an STA thread.
        /// </summary>
        internal static bool WaitAllHandles(object handles)
        {
            return WaitHandle.WaitAll((WaitHandle[])handles);
        }

        /// <summary>
        /// Forwards to PublicClass.LockFlagEnter; ExitFlagLock is its counterpart through
        /// PublicClass.LockFlagExit.
        /// </summary>
        internal static void EnterFlagLock()
        {
            PublicClass.LockFlagEnter();
        }

        /// <summary>
        /// BuildSqliteConnection casts its file argument to string, so the value returned here can
        /// be passed there only if it is a string.
        /// </summary>
        internal static object GetCacheFileObject()
        {
            return PublicClass.GetCacheFile();
        }

        /// <summary>
        /// StringBuilder.Append returns the same builder, so the result can be fed back in for
        /// chained appends; a null text appends nothing.
        /// </summary>
        internal static object AppendText(object builder, object text)
        {
            return ((StringBuilder)builder).Append((string)text);
        }

        /// <summary>
        /// Casts file to string and returns PublicClass.GetSQLiteConnectionString's result
        /// unchanged as object.
        /// </summary>
        internal static object BuildSqliteConnection(object file)
        {
            return PublicClass.GetSQLiteConnectionString((string)file);
        }

        /// <summary>
        /// The connection must already be open; the returned transaction is then attached to
        /// commands through SetCommandTransaction.
        /// </summary>
        internal static object BeginSqliteTransaction(object connection)
        {
            return ((SQLiteConnection)connection).BeginTransaction();
        }

        /// <summary>
        /// Rollback undoes the commands executed under the transaction; a transaction is finished
        /// by either this or CommitTransaction, not both.
        /// </summary>
        internal static void RollbackTransaction(object transaction)
        {
            ((System.Data.Common.DbTransaction)transaction).Rollback();
        }

        /// <summary>
        /// Each getter casts the object to VoiceDayTime and returns one field; sdate is a DateTime
        /// and the counters are int.
        /// </summary>
        internal static DateTime GetDayTimeDate(object item) { return ((VoiceDayTime)item).sdate; }
        internal static int GetDayTimeVisitorCount(object item) { return ((VoiceDayTime)item).visitorcount; }
        internal static int GetDayTimeTalkCount(object item) { return ((VoiceDayTime)item).talkcount; }
        internal static int GetDayTimeSupportCount(object item) { return ((VoiceDayTime)item).supportcount; }
        internal static int GetDayTimeVoiceCount(object item) { return ((VoiceDayTime)item).voicecount; }
        internal static int GetDayTimePlayCount(object item) { return ((VoiceDayTime)item).playcount; }
        internal static int GetDayTimeCallPhoneCount(object item) { return ((VoiceDayTime)item).callphonecount; }
        internal static int GetDayTimePCount(object item) { return ((VoiceDayTime)item).pcount; }
        internal static int GetDayTimeHCount(object item) { return ((VoiceDayTime)item).hcount; }
        internal static int GetDayTimeJCount(object item) { return ((VoiceDayTime)item).jcount; }
        internal static int GetDayTimeVoiceTalkCount(object item) { return ((VoiceDayTime)item).voicetalkcount; }

        /// <summary>
        /// Attaching the transaction makes ExecuteCommandNonQuery run inside it; the cast to
        /// SQLiteTransaction rejects transactions from other providers.
        /// </summary>
        internal static void SetCommandTransaction(object command, object transaction)
        {
            ((SQLiteCommand)command).Transaction = (SQLiteTransaction)transaction;
        }

        /// <summary>
        /// Returns the affected-row count reported by the provider; a statement that changes no
        /// rows gives 0.
        /// </summary>
        internal static int ExecuteCommandNonQuery(object command)
        {
            return ((System.Data.Common.DbCommand)command).ExecuteNonQuery();
        }

        /// <summary>
        /// Emptying the collection before the next execution's parameters are added keeps values
        /// from a previous execution from carrying over.
        /// </summary>
        internal static void ClearParameters(object parameters)
        {
            ((System.Data.Common.DbParameterCollection)parameters).Clear();
        }

        /// <summary>
        /// Only a Dictionary&lt;int, int&gt; is accepted; a dictionary with any other key or value
        /// type throws InvalidCastException.
        /// </summary>
        internal static int GetDictionaryCount(object dictionary)
        {
            return ((Dictionary<int, int>)dictionary).Count;
        }

        /// <summary>
        /// A field assignment through a cast compiles only for a reference type, so these setters
        /// change the caller's VoiceDayTime instance itself.
        /// </summary>
        internal static void SetDayTimeVisitorCount(object item, int value) { ((VoiceDayTime)item).visitorcount = value; }
        internal static void SetDayTimeTalkCount(object item, int value) { ((VoiceDayTime)item).talkcount = value; }
        internal static void SetDayTimeSupportCount(object item, int value) { ((VoiceDayTime)item).supportcount = value; }
        internal static void SetDayTimeVoiceCount(object item, int value) { ((VoiceDayTime)item).voicecount = value; }
        internal static void SetDayTimePlayCount(object item, int value) { ((VoiceDayTime)item).playcount = value; }
        internal static void SetDayTimeCallPhoneCount(object item, int value) { ((VoiceDayTime)item).callphonecount = value; }
        internal static void SetDayTimePCount(object item, int value) { ((VoiceDayTime)item).pcount = value; }
        internal static void SetDayTimeHCount(object item, int value) { ((VoiceDayTime)item).hcount = value; }
        internal static void SetDayTimeJCount(object item, int value) { ((VoiceDayTime)item).jcount = value; }
        internal static void SetDayTimeVoiceTalkCount(object item, int value) { ((VoiceDayTime)item).voicetalkcount = value; }

        /// <summary>
        /// Commit makes the commands executed under the transaction permanent.
        /// </summary>
        internal static void CommitTransaction(object transaction)
        {
            ((System.Data.Common.DbTransaction)transaction).Commit();
        }

        internal static void ExitFlagLock()
        {
            PublicClass.LockFlagExit();
        }

        /// <summary>
        /// Casts flag to string and returns FlagData.UpdateFlags' bool result unchanged, passing
        /// datamonth, flag and lasttime in that order.
        /// </summary>
        internal static bool UpdateFlagRange(DateTime datamonth, object flag, DateTime lasttime)
        {
            return FlagData.UpdateFlags(datamonth, (string)flag, lasttime);
        }

        /// <summary>
        /// EventWaitHandle.Set signals the event and returns true on success; a WaitAllHandles call
        /// returns only once every handle in its array has been signaled this way.
        /// </summary>
        internal static bool SignalWaitHandle(object handle)
        {
            return ((EventWaitHandle)handle).Set();
        }

        internal static void SetDayTimeDate(object item, DateTime value) { ((VoiceDayTime)item).sdate = value; }

        /// <summary>
        /// Trim removes only leading and trailing white space; a null text throws
        /// NullReferenceException rather than returning empty.
        /// </summary>
        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// Forwards both word counts, in the same order, to PublicClass.GetTalkCountType and
        /// returns its int unchanged.
        /// </summary>
        internal static int GetTalkCountKind(int nWordCount, int nOWordCount)
        {
            return PublicClass.GetTalkCountType(nWordCount, nOWordCount);
        }

        /// <summary>
        /// GC.Collect forces a blocking collection of all generations, so each call pauses the
        /// calling thread for a full collection.
        /// </summary>
        internal static void CollectGarbage()
        {
            GC.Collect();
        }

        /// <summary>
        /// Unlike EnterFlagLock, this calls the LockFlagEnter reachable from VoiceData itself
        /// rather than PublicClass's; ExitFlagScope is its counterpart.
        /// </summary>
        internal static void EnterFlagScope()
        {
            LockFlagEnter();
        }

        internal static void ExitFlagScope()
        {
            LockFlagExit();
        }

        /// <summary>
        /// Null and "" both give true, but a string of spaces gives false, so blank text counts as
        /// empty only after TrimText.
        /// </summary>
        internal static bool IsTextEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// ToLower uses the current culture, so the result can vary with culture settings; in a
        /// Turkish culture, for example, "I" becomes a dotless "ı".
        /// </summary>
        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLower();
        }

        /// <summary>
        /// StartsWith(string) compares using the current culture, and an empty prefix always
        /// returns true.
        /// </summary>
        internal static bool TextStartsWith(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }

        /// <summary>
        /// Replace compares ordinally and replaces every occurrence; an empty oldValue throws
        /// ArgumentException, and a null newValue removes the matches, so ReplaceText("a-b-c", "-",
        /// null) gives "abc".
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// Returns the index of value at or after startIndex, or -1 when absent;
        /// FindTextIndex("key=val", "=", 0) gives 3, and a startIndex past the text length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static int FindTextIndex(object text, object value, int startIndex)
        {
            return ((string)text).IndexOf((string)value, startIndex);
        }

        /// <summary>
        /// startIndex plus length must not exceed the text length; with "key=val", SubText(text, 0,
        /// 3) gives "key" and SubText(text, 4, 3) gives "val".
        /// </summary>
        internal static object SubText(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        /// <summary>
        /// Same cast-and-read pattern for VoiceSourceDay; GetSourceDaySource returns its string
        /// field as object.
        /// </summary>
        internal static DateTime GetSourceDayDate(object item) { return ((VoiceSourceDay)item).sdate; }
        internal static object GetSourceDaySource(object item) { return ((VoiceSourceDay)item).source; }
        internal static int GetSourceDayVisitorCount(object item) { return ((VoiceSourceDay)item).visitorcount; }
        internal static int GetSourceDayTalkCount(object item) { return ((VoiceSourceDay)item).talkcount; }
        internal static int GetSourceDaySupportCount(object item) { return ((VoiceSourceDay)item).supportcount; }
        internal static int GetSourceDayVoiceCount(object item) { return ((VoiceSourceDay)item).voicecount; }
        internal static int GetSourceDayPlayCount(object item) { return ((VoiceSourceDay)item).playcount; }
        internal static int GetSourceDayCallPhoneCount(object item) { return ((VoiceSourceDay)item).callphonecount; }
        internal static int GetSourceDayPCount(object item) { return ((VoiceSourceDay)item).pcount; }
        internal static int GetSourceDayHCount(object item) { return ((VoiceSourceDay)item).hcount; }
        internal static int GetSourceDayJCount(object item) { return ((VoiceSourceDay)item).jcount; }
        internal static int GetSourceDayVoiceTalkCount(object item) { return ((VoiceSourceDay)item).voicetalkcount; }

        /// <summary>
        /// Like the VoiceDayTime setters, these change the passed VoiceSourceDay record in place.
        /// </summary>
        internal static void SetSourceDayVisitorCount(object item, int value) { ((VoiceSourceDay)item).visitorcount = value; }
        internal static void SetSourceDayTalkCount(object item, int value) { ((VoiceSourceDay)item).talkcount = value; }
        internal static void SetSourceDaySupportCount(object item, int value) { ((VoiceSourceDay)item).supportcount = value; }
        internal static void SetSourceDayVoiceCount(object item, int value) { ((VoiceSourceDay)item).voicecount = value; }
        internal static void SetSourceDayPlayCount(object item, int value) { ((VoiceSourceDay)item).playcount = value; }
        internal static void SetSourceDayCallPhoneCount(object item, int value) { ((VoiceSourceDay)item).callphonecount = value; }
        internal static void SetSourceDayPCount(object item, int value) { ((VoiceSourceDay)item).pcount = value; }
        internal static void SetSourceDayHCount(object item, int value) { ((VoiceSourceDay)item).hcount = value; }
        internal static void SetSourceDayJCount(object item, int value) { ((VoiceSourceDay)item).jcount = value; }
        internal static void SetSourceDayVoiceTalkCount(object item, int value) { ((VoiceSourceDay)item).voicetalkcount = value; }

        /// <summary>
        /// Returns GetSourceURL(url) unchanged; url is passed through as object with no cast here.
        /// </summary>
        internal static object GetSourceUrlValue(object url)
        {
            return GetSourceURL(url);
        }

        internal static void SetSourceDayDate(object item, DateTime value) { ((VoiceSourceDay)item).sdate = value; }
        /// <summary>
        /// value is cast to string, so only a string or null can be stored as source.
        /// </summary>
        internal static void SetSourceDaySource(object item, object value) { ((VoiceSourceDay)item).source = (string)value; }

        /// <summary>
        /// VoiceDomainDay getters follow the same pattern, with domain returned as object.
        /// </summary>
        internal static DateTime GetDomainDayDate(object item) { return ((VoiceDomainDay)item).sdate; }
        internal static object GetDomainDayDomain(object item) { return ((VoiceDomainDay)item).domain; }
        internal static int GetDomainDayVisitorCount(object item) { return ((VoiceDomainDay)item).visitorcount; }
        internal static int GetDomainDayTalkCount(object item) { return ((VoiceDomainDay)item).talkcount; }
        internal static int GetDomainDaySupportCount(object item) { return ((VoiceDomainDay)item).supportcount; }
        internal static int GetDomainDayVoiceCount(object item) { return ((VoiceDomainDay)item).voicecount; }
        internal static int GetDomainDayPlayCount(object item) { return ((VoiceDomainDay)item).playcount; }
        internal static int GetDomainDayCallPhoneCount(object item) { return ((VoiceDomainDay)item).callphonecount; }
        internal static int GetDomainDayPCount(object item) { return ((VoiceDomainDay)item).pcount; }
        internal static int GetDomainDayHCount(object item) { return ((VoiceDomainDay)item).hcount; }
        internal static int GetDomainDayJCount(object item) { return ((VoiceDomainDay)item).jcount; }
        internal static int GetDomainDayVoiceTalkCount(object item) { return ((VoiceDomainDay)item).voicetalkcount; }

        internal static void SetDomainDayVisitorCount(object item, int value) { ((VoiceDomainDay)item).visitorcount = value; }
        internal static void SetDomainDayTalkCount(object item, int value) { ((VoiceDomainDay)item).talkcount = value; }
        internal static void SetDomainDaySupportCount(object item, int value) { ((VoiceDomainDay)item).supportcount = value; }
        internal static void SetDomainDayVoiceCount(object item, int value) { ((VoiceDomainDay)item).voicecount = value; }
        internal static void SetDomainDayPlayCount(object item, int value) { ((VoiceDomainDay)item).playcount = value; }
        internal static void SetDomainDayCallPhoneCount(object item, int value) { ((VoiceDomainDay)item).callphonecount = value; }
        internal static void SetDomainDayPCount(object item, int value) { ((VoiceDomainDay)item).pcount = value; }
        internal static void SetDomainDayHCount(object item, int value) { ((VoiceDomainDay)item).hcount = value; }
        internal static void SetDomainDayJCount(object item, int value) { ((VoiceDomainDay)item).jcount = value; }
        internal static void SetDomainDayVoiceTalkCount(object item, int value) { ((VoiceDomainDay)item).voicetalkcount = value; }

        /// <summary>
        /// Returns GetDomainURL(url) unchanged, with no cast on url here.
        /// </summary>
        internal static object GetDomainUrlValue(object url)
        {
            return GetDomainURL(url);
        }

        internal static void SetDomainDayDate(object item, DateTime value) { ((VoiceDomainDay)item).sdate = value; }
        /// <summary>
        /// value is cast to string before it is stored as domain.
        /// </summary>
        internal static void SetDomainDayDomain(object item, object value) { ((VoiceDomainDay)item).domain = (string)value; }

        /// <summary>
        /// VoiceTime's sdate is an int rather than a DateTime as in the other record types, so this
        /// setter takes an int; its counters are set in place like the others.
        /// </summary>
        internal static void SetTimeSdate(object item, int value) { ((VoiceTime)item).sdate = value; }
        internal static void SetTimeVisitorCount(object item, int value) { ((VoiceTime)item).visitorcount = value; }
        internal static void SetTimeTalkCount(object item, int value) { ((VoiceTime)item).talkcount = value; }
        internal static void SetTimeSupportCount(object item, int value) { ((VoiceTime)item).supportcount = value; }
        internal static void SetTimeVoiceTalkCount(object item, int value) { ((VoiceTime)item).voicetalkcount = value; }
        internal static void SetTimeVoiceCount(object item, int value) { ((VoiceTime)item).voicecount = value; }
        internal static void SetTimePlayCount(object item, int value) { ((VoiceTime)item).playcount = value; }
        internal static void SetTimeCallPhoneCount(object item, int value) { ((VoiceTime)item).callphonecount = value; }
        internal static void SetTimePCount(object item, int value) { ((VoiceTime)item).pcount = value; }
        internal static void SetTimeHCount(object item, int value) { ((VoiceTime)item).hcount = value; }
        internal static void SetTimeJCount(object item, int value) { ((VoiceTime)item).jcount = value; }

        /// <summary>
        /// The VoiceTime getters here cover only the visitor, talk, support, voice, play and
        /// call-phone counts.
        /// </summary>
        internal static int GetTimeVisitorCount(object item) { return ((VoiceTime)item).visitorcount; }
        internal static int GetTimeTalkCount(object item) { return ((VoiceTime)item).talkcount; }
        internal static int GetTimeSupportCount(object item) { return ((VoiceTime)item).supportcount; }
        internal static int GetTimeVoiceCount(object item) { return ((VoiceTime)item).voicecount; }
        internal static int GetTimePlayCount(object item) { return ((VoiceTime)item).playcount; }
        internal static int GetTimeCallPhoneCount(object item) { return ((VoiceTime)item).callphonecount; }
    }
}

/*
 * Static accessors read and write the count, date and name fields of the nested operator report
 * records (OperatorTalkMarkDay, OperatorTalkMark, OperatorFirstDay, OperatorFirst, OperatorInDay,
 * OperatorIn and OperatorEvaliate) through untyped object parameters, and return Count for lists
 * of three of those record types. Each accessor does one cast and then one field read or write, so
 * code that holds only object references can fill in or read back per-operator and per-day totals.
 * Because the setters assign through the cast reference, the records with setters are reference
 * types, and every write lands on the instance the caller passed in. InitializeReport hands off to
 * Bootstrap.InitializationHelper.Start and shares no state with the accessors.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;

namespace CymeRia.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// Returns the name typed as object rather than string. An argument of any other type
        /// throws InvalidCastException, and a null argument throws NullReferenceException when the
        /// field is read.
        /// </summary>
        internal static object GetEvaliateOperatorName(object e) => ((AllOperatorData.OperatorEvaliate)e).oname;

        /// <summary>
        /// Each day-level setter writes one field of an OperatorTalkMarkDay. The cast runs before
        /// the assignment, so a wrong argument type throws InvalidCastException and leaves the
        /// record unchanged.
        /// </summary>
        internal static void SetTalkMarkDayStartDate(object e, DateTime value) => ((AllOperatorData.OperatorTalkMarkDay)e).sdate = value;

        /// <summary>
        /// The name arrives as object and is cast to string. A null f stores a null name, while any
        /// non-string value, such as a boxed int, throws InvalidCastException.
        /// </summary>
        internal static void SetTalkMarkDayOperatorName(object e, object f) => ((AllOperatorData.OperatorTalkMarkDay)e).oname = (string)f;

        /// <summary>
        /// Counts are stored exactly as given, with no range or sign check, so a negative int or
        /// any value the caller computes goes straight into the field.
        /// </summary>
        internal static void SetTalkMarkDayVisitorCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).visitorcount = value;

        internal static void SetTalkMarkDayTalkCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).talkcount = value;

        internal static void SetTalkMarkDayPCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).pcount = value;

        internal static void SetTalkMarkDayHCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).hcount = value;

        internal static void SetTalkMarkDayJCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).jcount = value;

        internal static void SetTalkMarkDayFknoCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).fknocount = value;

        internal static void SetTalkMarkDayKfnoCount(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).kfnocount = value;

        internal static void SetTalkMarkDayKfnotAccepted(object e, int value) => ((AllOperatorData.OperatorTalkMarkDay)e).kfnotaccepted = value;

        /// <summary>
        /// Each OperatorTalkMark field has a Get/Set pair, which lets a caller accumulate totals by
        /// reading, modifying and writing back. For example, SetTalkMarkVisitorCount(e,
        /// GetTalkMarkVisitorCount(e) + 1) turns a stored 4 into 5.
        /// </summary>
        internal static int GetTalkMarkVisitorCount(object e) => ((AllOperatorData.OperatorTalkMark)e).visitorcount;

        internal static void SetTalkMarkVisitorCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).visitorcount = value;

        internal static int GetTalkMarkTalkCount(object e) => ((AllOperatorData.OperatorTalkMark)e).talkcount;

        internal static void SetTalkMarkTalkCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).talkcount = value;

        internal static int GetTalkMarkPCount(object e) => ((AllOperatorData.OperatorTalkMark)e).pcount;

        internal static void SetTalkMarkPCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).pcount = value;

        internal static int GetTalkMarkHCount(object e) => ((AllOperatorData.OperatorTalkMark)e).hcount;

        internal static void SetTalkMarkHCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).hcount = value;

        internal static int GetTalkMarkJCount(object e) => ((AllOperatorData.OperatorTalkMark)e).jcount;

        internal static void SetTalkMarkJCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).jcount = value;

        internal static int GetTalkMarkFknoCount(object e) => ((AllOperatorData.OperatorTalkMark)e).fknocount;

        internal static void SetTalkMarkFknoCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).fknocount = value;

        internal static int GetTalkMarkKfnoCount(object e) => ((AllOperatorData.OperatorTalkMark)e).kfnocount;

        internal static void SetTalkMarkKfnoCount(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).kfnocount = value;

        /// <summary>
        /// Unlike its neighbours, this getter has no Count suffix, but it reads the kfnotaccepted
        /// field the same way, and the setter below writes it.
        /// </summary>
        internal static int GetTalkMarkKfnotAccepted(object e) => ((AllOperatorData.OperatorTalkMark)e).kfnotaccepted;

        internal static void SetTalkMarkKfnotAccepted(object e, int value) => ((AllOperatorData.OperatorTalkMark)e).kfnotaccepted = value;

        /// <summary>
        /// Pairs with GetTalkMarkOperatorName, which hands the same value back typed as object, so
        /// a reader must cast it to string again.
        /// </summary>
        internal static void SetTalkMarkOperatorName(object e, object f) => ((AllOperatorData.OperatorTalkMark)e).oname = (string)f;

        /// <summary>
        /// Casts to List&lt;OperatorTalkMark&gt;, not to a single record, so passing one record
        /// here throws InvalidCastException. A list with any other element type also fails, because
        /// generic list types do not convert to one another. An empty list yields 0.
        /// </summary>
        internal static int GetTalkMarkListCount(object e) => ((List<AllOperatorData.OperatorTalkMark>)e).Count;

        /// <summary>
        /// This is the only OperatorTalkMarkDay getter in this file. The record's other fields can
        /// be written here but not read back through these helpers.
        /// </summary>
        internal static int GetTalkMarkDayTalkCount(object e) => ((AllOperatorData.OperatorTalkMarkDay)e).talkcount;

        internal static object GetTalkMarkOperatorName(object e) => ((AllOperatorData.OperatorTalkMark)e).oname;

        /// <summary>
        /// Returns sdate as a DateTime value copy, so changing the returned value does not alter
        /// the record. SetFirstDayStartDate is the way to change it.
        /// </summary>
        internal static DateTime GetFirstDayStartDate(object e) => ((AllOperatorData.OperatorFirstDay)e).sdate;

        internal static object GetFirstDayOperatorName(object e) => ((AllOperatorData.OperatorFirstDay)e).oname;

        internal static int GetFirstDayTalkCount(object e) => ((AllOperatorData.OperatorFirstDay)e).talkcount;

        internal static int GetFirstDayPCount(object e) => ((AllOperatorData.OperatorFirstDay)e).pcount;

        internal static int GetFirstDayHCount(object e) => ((AllOperatorData.OperatorFirstDay)e).hcount;

        internal static int GetFirstDayJCount(object e) => ((AllOperatorData.OperatorFirstDay)e).jcount;

        /// <summary>
        /// The OperatorFirstDay and OperatorFirst records carry invite, accept, refuse and request
        /// counts, which the TalkMark records lack. The TalkMark records in turn have visitor and
        /// fkno/kfno counts that these lack.
        /// </summary>
        internal static int GetFirstDayInviteCount(object e) => ((AllOperatorData.OperatorFirstDay)e).invitecount;

        internal static int GetFirstDayAcceptCount(object e) => ((AllOperatorData.OperatorFirstDay)e).acceptcount;

        internal static int GetFirstDayRefuseCount(object e) => ((AllOperatorData.OperatorFirstDay)e).refusecount;

        internal static int GetFirstDayRequestCount(object e) => ((AllOperatorData.OperatorFirstDay)e).requestcount;

        /// <summary>
        /// The OperatorFirstDay setters follow the same field order as the getters above, so every
        /// count field here has a matching read and write.
        /// </summary>
        internal static void SetFirstDayTalkCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).talkcount = value;

        internal static void SetFirstDayPCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).pcount = value;

        internal static void SetFirstDayHCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).hcount = value;

        internal static void SetFirstDayJCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).jcount = value;

        internal static void SetFirstDayInviteCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).invitecount = value;

        internal static void SetFirstDayAcceptCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).acceptcount = value;

        internal static void SetFirstDayRefuseCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).refusecount = value;

        internal static void SetFirstDayRequestCount(object e, int value) => ((AllOperatorData.OperatorFirstDay)e).requestcount = value;

        /// <summary>
        /// Stores the DateTime as passed, keeping its time of day and Kind. No truncation to the
        /// date happens in this helper.
        /// </summary>
        internal static void SetFirstDayStartDate(object e, DateTime value) => ((AllOperatorData.OperatorFirstDay)e).sdate = value;

        internal static void SetFirstDayOperatorName(object e, object f) => ((AllOperatorData.OperatorFirstDay)e).oname = (string)f;

        /// <summary>
        /// OperatorFirst has the same count fields as OperatorFirstDay but no sdate accessor. Like
        /// the TalkMark group, it pairs every getter with a setter to support read-modify-write
        /// accumulation.
        /// </summary>
        internal static int GetFirstTalkCount(object e) => ((AllOperatorData.OperatorFirst)e).talkcount;

        internal static void SetFirstTalkCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).talkcount = value;

        internal static int GetFirstPCount(object e) => ((AllOperatorData.OperatorFirst)e).pcount;

        internal static void SetFirstPCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).pcount = value;

        internal static int GetFirstHCount(object e) => ((AllOperatorData.OperatorFirst)e).hcount;

        internal static void SetFirstHCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).hcount = value;

        internal static int GetFirstJCount(object e) => ((AllOperatorData.OperatorFirst)e).jcount;

        internal static void SetFirstJCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).jcount = value;

        internal static int GetFirstInviteCount(object e) => ((AllOperatorData.OperatorFirst)e).invitecount;

        internal static void SetFirstInviteCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).invitecount = value;

        internal static int GetFirstAcceptCount(object e) => ((AllOperatorData.OperatorFirst)e).acceptcount;

        internal static void SetFirstAcceptCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).acceptcount = value;

        internal static int GetFirstRefuseCount(object e) => ((AllOperatorData.OperatorFirst)e).refusecount;

        internal static void SetFirstRefuseCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).refusecount = value;

        internal static int GetFirstRequestCount(object e) => ((AllOperatorData.OperatorFirst)e).requestcount;

        internal static void SetFirstRequestCount(object e, int value) => ((AllOperatorData.OperatorFirst)e).requestcount = value;

        /// <summary>
        /// A non-string f throws InvalidCastException before the assignment, so the previous name
        /// stays in place on failure.
        /// </summary>
        internal static void SetFirstOperatorName(object e, object f) => ((AllOperatorData.OperatorFirst)e).oname = (string)f;

        /// <summary>
        /// Works like GetTalkMarkListCount but expects List&lt;OperatorFirst&gt;. A list of three
        /// records returns 3, and a List&lt;OperatorFirstDay&gt; throws InvalidCastException.
        /// </summary>
        internal static int GetFirstListCount(object e) => ((List<AllOperatorData.OperatorFirst>)e).Count;

        internal static object GetFirstOperatorName(object e) => ((AllOperatorData.OperatorFirst)e).oname;

        /// <summary>
        /// The OperatorInDay accessors repeat the OperatorFirstDay layout: start date, name and the
        /// same eight counts. Code written for one day-level record type can be adapted field by
        /// field.
        /// </summary>
        internal static DateTime GetInDayStartDate(object e) => ((AllOperatorData.OperatorInDay)e).sdate;

        internal static object GetInDayOperatorName(object e) => ((AllOperatorData.OperatorInDay)e).oname;

        internal static int GetInDayTalkCount(object e) => ((AllOperatorData.OperatorInDay)e).talkcount;

        internal static int GetInDayPCount(object e) => ((AllOperatorData.OperatorInDay)e).pcount;

        internal static int GetInDayHCount(object e) => ((AllOperatorData.OperatorInDay)e).hcount;

        internal static int GetInDayJCount(object e) => ((AllOperatorData.OperatorInDay)e).jcount;

        internal static int GetInDayInviteCount(object e) => ((AllOperatorData.OperatorInDay)e).invitecount;

        internal static int GetInDayAcceptCount(object e) => ((AllOperatorData.OperatorInDay)e).acceptcount;

        internal static int GetInDayRefuseCount(object e) => ((AllOperatorData.OperatorInDay)e).refusecount;

        internal static int GetInDayRequestCount(object e) => ((AllOperatorData.OperatorInDay)e).requestcount;

        /// <summary>
        /// Assigning through the cast reference updates the caller's OperatorInDay in place; no
        /// copy is made.
        /// </summary>
        internal static void SetInDayTalkCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).talkcount = value;

        internal static void SetInDayPCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).pcount = value;

        internal static void SetInDayHCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).hcount = value;

        internal static void SetInDayJCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).jcount = value;

        internal static void SetInDayInviteCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).invitecount = value;

        internal static void SetInDayAcceptCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).acceptcount = value;

        internal static void SetInDayRefuseCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).refusecount = value;

        internal static void SetInDayRequestCount(object e, int value) => ((AllOperatorData.OperatorInDay)e).requestcount = value;

        /// <summary>
        /// As with the other start-date setters, the value is stored unmodified, including any
        /// time-of-day part.
        /// </summary>
        internal static void SetInDayStartDate(object e, DateTime value) => ((AllOperatorData.OperatorInDay)e).sdate = value;

        internal static void SetInDayOperatorName(object e, object f) => ((AllOperatorData.OperatorInDay)e).oname = (string)f;

        /// <summary>
        /// The OperatorIn accessors mirror OperatorFirst: the same eight count fields with Get/Set
        /// pairs and a name, but no date.
        /// </summary>
        internal static int GetInTalkCount(object e) => ((AllOperatorData.OperatorIn)e).talkcount;

        internal static void SetInTalkCount(object e, int value) => ((AllOperatorData.OperatorIn)e).talkcount = value;

        internal static int GetInPCount(object e) => ((AllOperatorData.OperatorIn)e).pcount;

        internal static void SetInPCount(object e, int value) => ((AllOperatorData.OperatorIn)e).pcount = value;

        internal static int GetInHCount(object e) => ((AllOperatorData.OperatorIn)e).hcount;

        internal static void SetInHCount(object e, int value) => ((AllOperatorData.OperatorIn)e).hcount = value;

        internal static int GetInJCount(object e) => ((AllOperatorData.OperatorIn)e).jcount;

        internal static void SetInJCount(object e, int value) => ((AllOperatorData.OperatorIn)e).jcount = value;

        internal static int GetInInviteCount(object e) => ((AllOperatorData.OperatorIn)e).invitecount;

        internal static void SetInInviteCount(object e, int value) => ((AllOperatorData.OperatorIn)e).invitecount = value;

        internal static int GetInAcceptCount(object e) => ((AllOperatorData.OperatorIn)e).acceptcount;

        internal static void SetInAcceptCount(object e, int value) => ((AllOperatorData.OperatorIn)e).acceptcount = value;

        internal static int GetInRefuseCount(object e) => ((AllOperatorData.OperatorIn)e).refusecount;

        internal static void SetInRefuseCount(object e, int value) => ((AllOperatorData.OperatorIn)e).refusecount = value;

        /// <summary>
        /// Reads requestcount. Together with the invite, accept and refuse getters above, it lets a
        /// caller fetch all four related counts from one record.
        /// </summary>
        internal static int GetInRequestCount(object e) => ((AllOperatorData.OperatorIn)e).requestcount;

        internal static void SetInRequestCount(object e, int value) => ((AllOperatorData.OperatorIn)e).requestcount = value;

        internal static void SetInOperatorName(object e, object f) => ((AllOperatorData.OperatorIn)e).oname = (string)f;

        /// <summary>
        /// Expects List&lt;OperatorIn&gt;. Null throws NullReferenceException on Count, and passing
        /// a single OperatorIn throws InvalidCastException.
        /// </summary>
        internal static int GetInListCount(object e) => ((List<AllOperatorData.OperatorIn>)e).Count;

        /// <summary>
        /// Returns the stored name as object, which is null if SetInOperatorName was given null or
        /// the name was never set.
        /// </summary>
        internal static object GetInOperatorName(object e) => ((AllOperatorData.OperatorIn)e).oname;

        /// <summary>
        /// Delegates entirely to Bootstrap.InitializationHelper.Start and takes no report record.
        /// It neither reads nor writes the records above and returns nothing, so any exception from
        /// Start reaches the caller unchanged.
        /// </summary>
        internal static void InitializeReport()
        {
            Bootstrap.InitializationHelper.Start();
        }
    }
}

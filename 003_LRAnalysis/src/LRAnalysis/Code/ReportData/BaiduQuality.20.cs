/*
 * Holds two data-only models nested in BaiduQuality for Baidu quality scores. BaiduQualityDetail
 * is a private per-record row: it carries IDs, a sync day and version number, a set of decimal
 * scores, a state flag, ten extension strings and timestamps. Its properties only store and return
 * their backing fields, with no checks or derived values. BaiduQualityDay is a public partial day
 * model that exposes only its date here; its score and count fields are private and have no
 * accessors in this part.
 */
using System;
using System.Data.SQLite;
namespace LRAnalysis.Code.ReportData
{
  public partial class BaiduQuality
    {
       #region DDengine

       #region BaiduQualityDetail

      /// <summary>
      /// Being private and nested, this type can be used only from code inside BaiduQuality, in any
      /// part of that partial class.
      /// </summary>
      private class BaiduQualityDetail
        {
            /// <summary>
            /// Fields keep their type defaults after construction: strings are null, decimals are
            /// 0m, Int32 and long values are 0, and DateTime values are DateTime.MinValue until a
            /// caller assigns them.
            /// </summary>
            public BaiduQualityDetail() { }
            #region Model

            /// <summary>
            /// Record key as a 64-bit integer; nothing here assigns or checks it, so it stays 0
            /// until a caller sets it.
            /// </summary>
            private long _id;
            /// <summary>
            /// Day and version number of the sync that produced the row; they are stored as given
            /// and are not tied to Create_Time or Update_Time.
            /// </summary>
            private DateTime _syncDataDay;
            private Int32 _syncDataVersionNum;
            /// <summary>
            /// Baidu and SWT identifiers are free strings with no format or null checks; a row may
            /// hold any mix of them unset.
            /// </summary>
            private string _baidu_ssid;
            private string _baidu_accountid;
            private string _swt_id;
            private string _swt_cid;
            private string _swt_sid;
            /// <summary>
            /// All score fields start at 0m, so a score that was never assigned reads the same as a
            /// real zero score.
            /// </summary>
            private Decimal _service_score;
            private Decimal _quality_score;
            private Decimal _aver_time_score;
            private Decimal _first_time_score;
            private Decimal _max_time_score;
            private Decimal _lose_num_score;
            private Decimal _service_bad_score;
            private Decimal _service_negative_score;
            private Decimal _service_satisfied_score;
            private Decimal _reply_duplicate_score;
            private Decimal _reply_more_contact_score;
            private Decimal _reply_invalid_score;
            private Decimal _reply_satisfied_score;
            /// <summary>
            /// The explicit 0 matches the Int32 default; any other state has to be set through
            /// DataState.
            /// </summary>
            private Int32 _datastate = 0;
            private string _remark;
            /// <summary>
            /// Ten spare string fields with no fixed meaning in this code; each reads null until
            /// assigned.
            /// </summary>
            private string _extendfield1;
            private string _extendfield2;
            private string _extendfield3;
            private string _extendfield4;
            private string _extendfield5;
            private string _extendfield6;
            private string _extendfield7;
            private string _extendfield8;
            private string _extendfield9;
            private string _extendfield10;
            /// <summary>
            /// Stored separately from Create_Time and Update_Time; nothing here derives one from
            /// the others or keeps them in step.
            /// </summary>
            private long _ticks;
            /// <summary>
            /// Neither timestamp is filled in automatically, so a row built here and never set
            /// reads DateTime.MinValue for both.
            /// </summary>
            private DateTime _create_time;
            private DateTime _update_time;
            /// <summary>
            /// Every property below is a plain pass-through, so any value, including null strings
            /// or negative scores, is kept exactly as written.
            /// </summary>
            public long ID
            {
                set { _id = value; }
                get { return _id; }
            }
            public DateTime SyncDataDay
            {
                set { _syncDataDay = value; }
                get { return _syncDataDay; }
            }
            public Int32 SyncDataVersionNum
            {
                set { _syncDataVersionNum = value; }
                get { return _syncDataVersionNum; }
            }
            public string Baidu_SSID
            {
                set { _baidu_ssid = value; }
                get { return _baidu_ssid; }
            }
            public string Baidu_AccountID
            {
                set { _baidu_accountid = value; }
                get { return _baidu_accountid; }
            }
            public string SWT_ID
            {
                set { _swt_id = value; }
                get { return _swt_id; }
            }
            public string SWT_CID
            {
                set { _swt_cid = value; }
                get { return _swt_cid; }
            }
            public string SWT_SID
            {
                set { _swt_sid = value; }
                get { return _swt_sid; }
            }
            /// <summary>
            /// Score property names are lower-case with underscores, unlike the identifier
            /// properties above; any code that matches columns or keys by name has to use these
            /// exact spellings.
            /// </summary>
            public Decimal service_score
            {
                set { _service_score = value; }
                get { return _service_score; }
            }
            public Decimal quality_score
            {
                set { _quality_score = value; }
                get { return _quality_score; }
            }
            public Decimal aver_time_score
            {
                set { _aver_time_score = value; }
                get { return _aver_time_score; }
            }
            public Decimal first_time_score
            {
                set { _first_time_score = value; }
                get { return _first_time_score; }
            }
            public Decimal max_time_score
            {
                set { _max_time_score = value; }
                get { return _max_time_score; }
            }
            public Decimal lose_num_score
            {
                set { _lose_num_score = value; }
                get { return _lose_num_score; }
            }
            public Decimal service_bad_score
            {
                set { _service_bad_score = value; }
                get { return _service_bad_score; }
            }
            public Decimal service_negative_score
            {
                set { _service_negative_score = value; }
                get { return _service_negative_score; }
            }
            public Decimal service_satisfied_score
            {
                set { _service_satisfied_score = value; }
                get { return _service_satisfied_score; }
            }
            public Decimal reply_duplicate_score
            {
                set { _reply_duplicate_score = value; }
                get { return _reply_duplicate_score; }
            }
            public Decimal reply_more_contact_score
            {
                set { _reply_more_contact_score = value; }
                get { return _reply_more_contact_score; }
            }
            public Decimal reply_invalid_score
            {
                set { _reply_invalid_score = value; }
                get { return _reply_invalid_score; }
            }
            public Decimal reply_satisfied_score
            {
                set { _reply_satisfied_score = value; }
                get { return _reply_satisfied_score; }
            }
            /// <summary>
            /// Exposes _datastate, which starts at 0; the meaning of other values is not defined in
            /// this type.
            /// </summary>
            public Int32 DataState
            {
                set { _datastate = value; }
                get { return _datastate; }
            }
            public string Remark
            {
                set { _remark = value; }
                get { return _remark; }
            }
            /// <summary>
            /// Each ExtendField property reads and writes only its own backing string; none is
            /// checked or linked to another.
            /// </summary>
            public string ExtendField1
            {
                set { _extendfield1 = value; }
                get { return _extendfield1; }
            }
            public string ExtendField2
            {
                set { _extendfield2 = value; }
                get { return _extendfield2; }
            }
            public string ExtendField3
            {
                set { _extendfield3 = value; }
                get { return _extendfield3; }
            }
            public string ExtendField4
            {
                set { _extendfield4 = value; }
                get { return _extendfield4; }
            }
            public string ExtendField5
            {
                set { _extendfield5 = value; }
                get { return _extendfield5; }
            }
            public string ExtendField6
            {
                set { _extendfield6 = value; }
                get { return _extendfield6; }
            }
            public string ExtendField7
            {
                set { _extendfield7 = value; }
                get { return _extendfield7; }
            }
            public string ExtendField8
            {
                set { _extendfield8 = value; }
                get { return _extendfield8; }
            }
            public string ExtendField9
            {
                set { _extendfield9 = value; }
                get { return _extendfield9; }
            }
            public string ExtendField10
            {
                set { _extendfield10 = value; }
                get { return _extendfield10; }
            }
            /// <summary>
            /// Ticks is a separate long with no conversion to or from the DateTime properties in
            /// this type.
            /// </summary>
            public long Ticks
            {
                set { _ticks = value; }
                get { return _ticks; }
            }
            /// <summary>
            /// Set by callers only; no constructor or setter stamps the current time.
            /// </summary>
            public DateTime Create_Time
            {
                set { _create_time = value; }
                get { return _create_time; }
            }
            public DateTime Update_Time
            {
                set { _update_time = value; }
                get { return _update_time; }
            }
            #endregion Model
        }
        #endregion
       #region BaiduQualityDay

        public partial class BaiduQualityDay
        {
            /// <summary>
            /// Leaves every field at its default: sdate is DateTime.MinValue, the decimals are 0m
            /// and _count_num is 0.
            /// </summary>
            public BaiduQualityDay() { }
            #region Model

            /// <summary>
            /// The only field given a property in this part, so it is the only value code outside
            /// BaiduQualityDay can read or set through this listing.
            /// </summary>
            private DateTime _sdate;

            /// <summary>
            /// These fields have no accessors here; as private members of a partial class, only
            /// code inside BaiduQualityDay, in any of its parts, can read or write them.
            /// </summary>
            private decimal _service_score;
            /// <summary>
            /// The set of names differs from BaiduQualityDetail (quality_rating, rt_score,
            /// service_item_score and reply_item_score appear here instead), so values cannot be
            /// copied between the two types by matching names.
            /// </summary>
            private decimal _quality_rating;
            private decimal _rt_score;
            private decimal _first_time_score;
            private decimal _max_time_score;
            private decimal _lose_num_score;
            private decimal _service_bad_score;
            private decimal _service_negative_score;
            private decimal _service_item_score;
            private decimal _reply_duplicate_score;
            private decimal _reply_more_contact_score;
            private decimal _reply_invalid_score;
            private decimal _reply_item_score;
            /// <summary>
            /// Stored as int, unlike the decimal scores; it starts at 0 and nothing in this part
            /// changes it.
            /// </summary>
            private int _count_num;
            /// <summary>
            /// A lower-case property that passes the date through unchanged; no time part is
            /// stripped and no range is checked.
            /// </summary>
            public DateTime sdate
            {
                set { _sdate = value; }
                get { return _sdate; }
            }
            #endregion Model

        }
        #endregion
        #endregion
    }
}

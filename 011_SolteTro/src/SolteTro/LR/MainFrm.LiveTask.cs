/*
 * Queues outgoing HTTP requests for DataTable rows that IsTxAdvertVisitorRow accepts, with one
 * method per request command. Each method reads the row's ID, OnLineState, PlayState and Ord
 * columns into a JObject as status, ID, playstate and ord. It then adds the fields its command
 * needs, wraps the JObject in an HttpRequestPM whose sid is the row ID, and appends it to the
 * shared TaskList unless TaskList.Contains already reports a matching entry. Nothing is sent here;
 * these methods only fill TaskList, and each one logs its own exceptions through LogDebug instead
 * of throwing them.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it stays a
        /// separate frame in stack traces; the same attribute sits on every method in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OutputLiveRoomInfo(DataRow CurrentRow, string OnLineState)
        {
            HttpRequestPM HttpPM;
            JObject _otherdata;

            try
            {
                // isNoData is true when the row is not a visitor row, so the double negative below
                // means the method continues only when IsTxAdvertVisitorRow returns true.
                bool isNoData = IsTxAdvertVisitorRow(CurrentRow) == false;
                if (isNoData == false)
                {
                    // Only four OnLineState values, each fetched through LookupById, lead to a
                    // request; any other state, including null, makes the method return without
                    // queueing anything.
                    bool isSyncState = OnLineState == (string)LookupById(1081134)
                        || OnLineState == (string)LookupById(1081176)
                        || OnLineState == (string)LookupById(1091278)
                        || OnLineState == (string)LookupById(1097214);
                    if (isSyncState)
                    {
                        HttpPM = new HttpRequestPM();
                        HttpPM.cmd = HttpRequestCmd.SetLiveRoomInfo;
                        HttpPM.sid = (string)CheckStringValue(GetRowValue(CurrentRow, "ID"));
                        _otherdata = new JObject();

                        // status comes from the row's own OnLineState column, while the
                        // OnLineState argument is sent separately under roomid, so the two can
                        // differ if the row has not been updated yet.
                        AddJsonProperty(_otherdata, "status", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "OnLineState"))));
                        AddJsonProperty(_otherdata, "ID", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "ID"))));
                        AddJsonProperty(_otherdata, "playstate", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "PlayState"))));
                        AddJsonProperty(_otherdata, "ord", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "Ord"))));
                        AddJsonProperty(_otherdata, "roomid", ParseJsonToken(OnLineState));

                        HttpPM.otherdata = _otherdata;

                        // isNoData is reused here to mean already queued; deduplication depends on
                        // the equality TaskList.Contains applies to HttpRequestPM, and an equal
                        // entry means this call adds nothing.
                        isNoData = TaskList.Contains(HttpPM);
                        if (isNoData == false)
                        {
                            TaskList.Add(HttpPM);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from column access, JSON building or TaskList are caught here and
                // logged with the exception text instead of reaching the caller.
                LogDebug("HttpInsertOutputLiveRoomLog 处理数据异常：" + GetExceptionMessage(ex));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueAdvertTask(DataRow CurrentRow)
        {
            try
            {
                bool isNoData = IsTxAdvertVisitorRow(CurrentRow) == false;
                if (isNoData == false)
                {
                    // 先做个安全处理，避免异常导致播控软件崩溃
                    // -----------------------------------
                    string AdvertBroadcasting = string.Empty;
                    try
                    {
                        // The column is URL-decoded, split on
                        // TXAdvertTGManager.CurrentTXAdvertTGInfoSplit, and its sixth part is
                        // decoded a second time; any exception in this chain is swallowed by the
                        // empty catch, leaving AdvertBroadcasting empty while the request is still
                        // queued.
                        string AdvertBroadcastingSplit = (string)CheckStringValue(GetRowValue(CurrentRow, "AdvertBroadcasting"));
                        AdvertBroadcastingSplit = (string)UrlDecodeText(AdvertBroadcastingSplit);
                        if (string.IsNullOrEmpty(AdvertBroadcastingSplit) == false)
                        {
                            var AdvertBroadcastingList = AdvertBroadcastingSplit.Split(TXAdvertTGManager.CurrentTXAdvertTGInfoSplit);
                            // At least six parts are needed to read index 5; for example, a value
                            // that splits into five parts leaves reportnode empty.
                            if (AdvertBroadcastingList != null && AdvertBroadcastingList.Length > 5)
                            {
                                AdvertBroadcasting = (string)UrlDecodeText(AdvertBroadcastingList[5]);
                            }
                        }
                    }
                    catch { }
                    // -----------------------------------

                    HttpRequestPM HttpPM = new HttpRequestPM();
                    HttpPM.cmd = HttpRequestCmd.SetAdvertInfo;
                    HttpPM.sid = (string)CheckStringValue(GetRowValue(CurrentRow, "ID"));

                    JObject _otherdata = new JObject();
                    AddJsonProperty(_otherdata, "status", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "OnLineState"))));
                    AddJsonProperty(_otherdata, "ID", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "ID"))));
                    AddJsonProperty(_otherdata, "playstate", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "PlayState"))));
                    AddJsonProperty(_otherdata, "ord", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "Ord"))));
                    // reportnode carries the decoded sixth part, or the empty string when the
                    // column was empty, too short or failed to decode.
                    AddJsonProperty(_otherdata, "reportnode", ParseJsonToken(AdvertBroadcasting));
                    AddJsonProperty(_otherdata, "AdvertBroadcastingChoose", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "AdvertBroadcastingChoose"))));
                    // nextadvertinfolist is always built from an empty string, not from row data.
                    AddJsonProperty(_otherdata, "nextadvertinfolist", ParseJsonToken(string.Empty));
                    HttpPM.otherdata = _otherdata;

                    isNoData = TaskList.Contains(HttpPM);
                    if (isNoData == false)
                    {
                        TaskList.Add(HttpPM);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogDebug("OutputTXAdvertTG 处理数据异常：" + GetExceptionMessage(ex));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendSyncState(DataRow CurrentRow, string OnLineState)
        {
            HttpRequestPM HttpPM;
            JObject _otherdata;

            try
            {
                // Four guards short-circuit in order: an empty state, a null row, the sync switch
                // on TXAdvertTGManager being off, or a non-visitor row each skip the request.
                // Because the null check comes first, IsTxAdvertVisitorRow is not reached with a
                // null row from this method.
                bool isNoData = string.IsNullOrEmpty(OnLineState)
                    || CurrentRow == null
                    || TXAdvertTGManager.IsOpenSyncInputStateToTXAdvert == false
                    || IsTxAdvertVisitorRow(CurrentRow) == false;
                if (isNoData == false)
                {
                    string currentState = (string)CheckStringValue(GetRowValue(CurrentRow, LookupById(18244)));
                    // A request is queued only when the row's column named by LookupById(18244)
                    // differs from the incoming state, so repeating the same state queues nothing;
                    // this method does not write the new state back to the row.
                    if (currentState != OnLineState)
                    {
                        HttpPM = new HttpRequestPM();
                        HttpPM.cmd = HttpRequestCmd.SetInputStateInfo;
                        HttpPM.sid = (string)CheckStringValue(GetRowValue(CurrentRow, "ID"));
                        _otherdata = new JObject();
                        AddJsonProperty(_otherdata, "status", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "OnLineState"))));
                        AddJsonProperty(_otherdata, "ID", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "ID"))));
                        AddJsonProperty(_otherdata, "playstate", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "PlayState"))));
                        AddJsonProperty(_otherdata, "ord", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "Ord"))));
                        // The incoming state goes under a key fetched from LookupById, alongside
                        // the row's stored OnLineState under status.
                        AddJsonProperty(_otherdata, LookupById(278978), ParseJsonToken(OnLineState));
                        AddJsonProperty(_otherdata, "AdvertBroadcastingChoose", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "AdvertBroadcastingChoose"))));
                        HttpPM.otherdata = _otherdata;

                        isNoData = TaskList.Contains(HttpPM);
                        if (isNoData == false)
                        {
                            TaskList.Add(HttpPM);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogDebug("HttpInsertInputStateLog 处理数据异常：" + GetExceptionMessage(ex));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private void UpdateAdvertTask(DataRow CurrentRow, string nodeValue)
        {
            try
            {
                bool isNoData = IsTxAdvertVisitorRow(CurrentRow) == false;
                if (isNoData == false)
                {
                    string advertValue = string.Empty;
                    // Unlike QueueAdvertTask, this path has no inner try/catch and decodes the
                    // column only once, so any exception here falls to the outer catch and nothing
                    // is queued.
                    string AdvertBroadcastingSplit = (string)UrlDecodeText(CheckStringValue(GetRowValue(CurrentRow, "AdvertBroadcasting")));
                    if (string.IsNullOrEmpty(AdvertBroadcastingSplit) == false)
                    {
                        var AdvertBroadcastingList = AdvertBroadcastingSplit.Split(TXAdvertTGManager.CurrentTXAdvertTGInfoSplit);
                        // More than ten parts are needed to read index 10, the eleventh part,
                        // which is used as-is without a second decode.
                        if (AdvertBroadcastingList != null && AdvertBroadcastingList.Length > 10)
                        {
                            advertValue = AdvertBroadcastingList[10];
                        }
                    }
                    // When the split gave no value, or that part was empty, the value falls back
                    // to the row column named by LookupById(17178).
                    if (string.IsNullOrEmpty(advertValue))
                    {
                        advertValue = (string)CheckStringValue(GetRowValue(CurrentRow, LookupById(17178)));
                    }

                    HttpRequestPM HttpPM = new HttpRequestPM();
                    HttpPM.cmd = HttpRequestCmd.SetTXAdvertInfo;
                    HttpPM.sid = (string)CheckStringValue(GetRowValue(CurrentRow, "ID"));

                    JObject _otherdata = new JObject();
                    AddJsonProperty(_otherdata, "status", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "OnLineState"))));
                    AddJsonProperty(_otherdata, "ID", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "ID"))));
                    AddJsonProperty(_otherdata, "playstate", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "PlayState"))));
                    AddJsonProperty(_otherdata, "ord", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "Ord"))));
                    AddJsonProperty(_otherdata, LookupById(541074), ParseJsonToken(advertValue));
                    // nodeValue from the caller is passed through unchanged under a key fetched
                    // from LookupById.
                    AddJsonProperty(_otherdata, LookupById(541094), ParseJsonToken(nodeValue));

                    HttpPM.otherdata = _otherdata;

                    isNoData = TaskList.Contains(HttpPM);
                    if (isNoData == false)
                    {
                        TaskList.Add(HttpPM);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The log prefix comes from LookupById, unlike the literal prefixes used by the
                // first three methods.
                LogDebug(string.Concat(LookupById(1106212), GetExceptionMessage(ex)));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnqueueRowRequest(DataRow CurrentRow)
        {
            try
            {
                bool isNoData = IsTxAdvertVisitorRow(CurrentRow) == false;
                if (isNoData == false)
                {
                    HttpRequestPM HttpPM = new HttpRequestPM();
                    // This is the only method whose command comes from LookupById rather than from
                    // an HttpRequestCmd member, and its payload holds just the four common row
                    // fields.
                    HttpPM.cmd = (string)LookupById(1080842);
                    HttpPM.sid = (string)CheckStringValue(GetRowValue(CurrentRow, "ID"));

                    JObject _otherdata = new JObject();
                    AddJsonProperty(_otherdata, "status", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "OnLineState"))));
                    AddJsonProperty(_otherdata, "ID", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "ID"))));
                    AddJsonProperty(_otherdata, "playstate", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "PlayState"))));
                    AddJsonProperty(_otherdata, "ord", ParseJsonToken(CheckStringValue(GetRowValue(CurrentRow, "Ord"))));
                    HttpPM.otherdata = _otherdata;

                    isNoData = TaskList.Contains(HttpPM);
                    if (isNoData == false)
                    {
                        TaskList.Add(HttpPM);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogDebug(string.Concat(LookupById(1106308), GetExceptionMessage(ex)));
            }
        }
    }
}

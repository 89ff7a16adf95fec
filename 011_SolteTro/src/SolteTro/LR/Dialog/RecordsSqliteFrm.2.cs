/*
 * Runs one of many background jobs for the records dialog, selected by comparing the form's
 * currentQuery against fixed resource strings. It covers paged record queries, filters, remote
 * marking and relabelling calls (single and batch), visitor and contact sync, HTML and spreadsheet
 * export, and a chat export to JSON. The form sets currentQuery and calls RunWorkerAsync with the
 * arguments. The worker's DoWork event then lands here, and each branch leaves its outcome in
 * e.Result for the completion handler. The branches share the form fields pageSize,
 * maxSearchLength, totalRecordCount, pageRecordCount and filters, plus the locals result and
 * reader.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.CustomMade;

using Zoos_Http;

using System.Collections.Generic;

using System.Collections.Specialized;


namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// DoWork handler for the form's BackgroundWorker, so everything here runs off the UI
        /// thread. The job is chosen by currentQuery, read once at entry. Each branch stores its
        /// outcome with SetWorkerResult: a data object or string array on success, or a plain
        /// message string on failure. A branch that sets the cancel flag leaves e.Result unset. Any
        /// exception that no inner block catches is logged, and its message becomes the result.
        /// </summary>
        private void ProcessBackgroundCommand(object sender, DoWorkEventArgs e)
        {
            // Each worker thread gets its UI culture from the configured language before any
            // resource string is loaded. A thread pool thread does not take on the form thread's
            // UI culture, so without this line the lookups below could resolve in the system
            // language.
            SetThreadUiCulture(GetCurrentThread(), new CultureInfo((string)ConvertWithHelper(GetLanguage(GetSettingsDefault()))));
            BackgroundWorker worker = sender as BackgroundWorker;
            // One HttpResult value is shared by the contact and visitor branches. They fill its r
            // and otherdata fields (and contactid when saving a contact) and store it as the
            // result. Because it is a struct, each SetWorkerResult call stores a boxed copy of its
            // current state.
            HttpResult result = default(HttpResult);
            // Response readers opened by the HTTP branches are assigned here, so the outer finally
            // can close whichever one was opened last, including when a branch returns early.
            StreamReader reader = null;
            try
            {
                try
                {
                    // currentQuery is captured once. The form may change the field while the job
                    // runs, but the branch choice stays fixed.
                    string command = currentQuery;
                    // With no command set, the job returns at once and leaves e.Result null.
                    if (command == null)
                    {
                        return;
                    }

                    // Paged record query: the arguments are start time, end time, two text filters
                    // and a flag, in that order.
                    if (command == (string)GetString(100064))
                    {
                        object[] args = (object[])GetWorkerArgument(e);
                        // A page size of zero means it was never set. It is fixed to 50 here, and
                        // the status text is updated from the worker thread.
                        if (pageSize == 0)
                        {
                            pageSize = 50;
                            UpdateStatusText((string)GetString(100694));
                        }
                        // The query returns one page: page number currentSearchLength, with
                        // pageSize rows. Through the ref parameters it also rewrites
                        // maxSearchLength (page count), totalRecordCount and pageRecordCount,
                        // which the form and the HTML export branch read afterwards.
                        RENTEVAN_ViewDSSqlite view = HistoryReports.ReportBuilder.QueryViewRecords((DateTime)args[0], (DateTime)args[1], args[2].ToString(), args[3].ToString(), (bool)args[4], currentSearchLength, pageSize, ref maxSearchLength, ref totalRecordCount, ref pageRecordCount);
                        // The overlay runs only when the history cache has entries and the page's
                        // chat table has rows. It writes the cached values straight into the
                        // returned DataTable before the UI binds it, so the database is not
                        // changed.
                        if (GetHistoryItemCount(((PublicData)GetPublicDataInstance()).HistoryItemCache) > 0 && view != null && GetDataCollectionCount(GetDataTableRows(GetChatAllView(view))) > 0)
                        {
                            foreach (KeyValuePair<string, HistoryItem> item in ((PublicData)GetPublicDataInstance()).HistoryItemCache)
                            {
                                // For each cache key, a filter expression is built as prefix + key
                                // + suffix and matched against the chat table. Each matching row
                                // gets the cached item's two text fields copied into it.
                                DataRow[] rows = (DataRow[])SelectDataRows(GetChatAllView(view), ConcatThreeStrings(GetString(100702), item.Key, GetString(64904)));
                                foreach (DataRow row in rows)
                                {
                                    SetDataRowField(row, GetString(16186), GetHistoryItemCname(item.Value));
                                    SetDataRowField(row, GetString(16200), GetHistoryItemAdminNote(item.Value));
                                }
                            }
                        }
                        // The DataSet view is the result, and it may be null if the query returned
                        // none.
                        SetWorkerResult(e, view);
                    }
                    else if (command == (string)GetString(100088))
                    {
                        object[] args = (object[])GetWorkerArgument(e);
                        // The filter object is kept in the form's filters field and also returned,
                        // so the completion handler and later jobs see the same instance.
                        filters = CreateRecordsFilter((DateTime)args[0], (DateTime)args[1]);
                        SetWorkerResult(e, (object)filters);
                    }
                    else if (command == (string)GetString(100114))
                    {
                        object[] args = (object[])GetWorkerArgument(e);
                        string key = args[0].ToString();
                        DateTime startTime = (DateTime)args[1];
                        DateTime endTime = (DateTime)args[2];
                        string[] found = null;
                        // The key goes into the second argument slot of RunExternalQuery when the
                        // tenth item of the malice-visit rule collection matches one fixed string.
                        // Otherwise it goes into the first slot. The other slots stay null.
                        if (AreStringsEqual(GetStringCollectionItem(GetMaliceVisitRules(GetSettingsDefault()), 9), GetString(6962)))
                        {
                            found = (string[])RunExternalQuery(null, key, null, startTime, endTime, externalQueryMode);
                        }
                        else
                        {
                            found = (string[])RunExternalQuery(key, null, null, startTime, endTime, externalQueryMode);
                        }
                        // The key is returned together with the matches, so the completion handler
                        // knows which lookup the array belongs to.
                        SetWorkerResult(e, new object[] { key, found });
                    }
                    else if (command == (string)GetString(100136))
                    {
                        // values holds four strings posted under their own keys. Index 2 is also
                        // fed, with the current tick count, into GetFilterResult to build one more
                        // posted field.
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        // Every request in this method posts the site id, the login name or
                        // explicit values, and the SnInfo string of the PublicData instance. The
                        // server address is the PublicData serverurl, a fixed path and
                        // GetHelperValue11(), joined in that order.
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                        AddHttpPostKey(http, GetString(16186), values[0]);
                        AddHttpPostKey(http, GetString(100716), values[1]);
                        AddHttpPostKey(http, GetString(16222), values[2]);
                        AddHttpPostKey(http, GetString(36782), values[3]);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        DateTime now = GetCurrentTime();
                        // GetFilterResult gets values[2] and DateTime ticks as text, so the posted
                        // value changes on every call even for the same record.
                        AddHttpPostKey(http, GetString(100730), GetFilterResult(values[2], now.Ticks.ToString()));
                        // The returned reader is kept in the shared local so the outer finally
                        // closes it. The body itself is not read in this branch.
                        reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                        // A transport error ends the job with the handler's error message as a
                        // plain string. The completion handler can tell this apart from success
                        // because success returns a string array.
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        // The server reports its outcome in a response header, not in the body.
                        // That header value decides success.
                        string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        if (AreStringsEqual(answer, GetString(100788)))
                        {
                            // On success the first three input values are echoed back as a string
                            // array, so the UI can update the matching row without keeping its own
                            // copy.
                            SetWorkerResult(e, new string[] { values[0], values[1], values[2] });
                        }
                        else
                        {
                            SetWorkerResult(e, answer);
                        }
                    }
                    else if (command == (string)GetString(100162))
                    {
                        // Same request shape as the branch above but under different keys for
                        // values[0] and values[1]. values[4] to values[8] are used only for
                        // visitor marking after success.
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                        AddHttpPostKey(http, GetString(100820), values[0]);
                        AddHttpPostKey(http, GetString(100828), values[1]);
                        AddHttpPostKey(http, GetString(16222), values[2]);
                        AddHttpPostKey(http, GetString(36782), values[3]);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        DateTime now = GetCurrentTime();
                        AddHttpPostKey(http, GetString(100730), GetFilterResult(values[2], now.Ticks.ToString()));
                        reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        if (AreStringsEqual(answer, GetString(100836)))
                        {
                            // The success result is stored before marking. The marking block
                            // swallows its own exceptions, so a marking failure never changes what
                            // the UI receives.
                            SetWorkerResult(e, new string[] { values[0], values[1], values[2] });
                            try
                            {
                                // tgKind selects one of four visitor-marking helpers. The first
                                // two take values[2], [5] and [6]. The last two also take
                                // values[7] and [8]. All of them take values[0] and [1] as the new
                                // label. A null or unmatched tgKind marks nothing.
                                string tgKind = values[4];
                                if (tgKind != null)
                                {
                                    if (AreStringsEqual(tgKind, GetString(6962)))
                                    {
                                        MarkBaiduVisitor(tgKind, values[2], values[5], values[6], values[0], values[1], BaiduCommonEnum.BaiduMarkKindEnum.CustomerMark);
                                    }
                                    else if (AreStringsEqual(tgKind, GetString(10860)))
                                    {
                                        MarkSoGouVisitor(tgKind, values[2], values[5], values[6], values[0], values[1], SoGouCommonEnum.SoGouMarkKindEnum.CustomerMark);
                                    }
                                    else if (AreStringsEqual(tgKind, GetString(49816)))
                                    {
                                        MarkSoGouChannelVisitor(tgKind, values[2], values[5], values[7], values[8], values[6], values[0], values[1], SoGouCommonEnum.SoGouMarkKindEnum.CustomerMark);
                                    }
                                    else if (AreStringsEqual(tgKind, GetString(49934)))
                                    {
                                        MarkUctgVisitor(tgKind, values[2], values[5], values[7], values[8], values[6], values[0], values[1], UCTGCommonEnum.UCTGMarkKindForZNZX.CustomerMark);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            SetWorkerResult(e, answer);
                        }
                    }
                    else if (command == (string)GetString(100188))
                    {
                        string[] values = (string[])GetWorkerArgument(e);
                        // Batch relabel. It needs at least three values (id, name and URL-encoded
                        // JSON) and otherwise fails with a fixed message before any request is
                        // made.
                        if (values == null || values.Length < 3)
                        {
                            SetWorkerResult(e, GetString(100868));
                            return;
                        }
                        string colorId = values[0];
                        // An empty id gives -1; any other text goes through CheckIntValue. The
                        // number is used only for the local CompareFieldValue update, while the
                        // raw id text is what gets posted.
                        int colorValue = IsEmptyText(colorId) ? -1 : CheckIntValue(colorId);
                        string colorName = values[1];
                        // The batch arrives URL-encoded because it travels inside a string array;
                        // it is decoded back to JSON here.
                        string json = (string)DecodeUrlText(values[2]);
                        if (IsEmptyText(json))
                        {
                            SetWorkerResult(e, GetString(100880));
                            return;
                        }
                        ModelBatchUpdateColorItem batch = null;
                        // A parse failure is swallowed, leaving batch null. The check below then
                        // returns the same message as an empty list.
                        try
                        {
                            batch = Newtonsoft.Json.JsonConvert.DeserializeObject<ModelBatchUpdateColorItem>(json);
                        }
                        catch
                        {
                        }
                        // Three cases share one failure message: a null batch, a null datalist and
                        // an empty datalist. This also keeps the later percent division from
                        // dividing by zero.
                        if (batch == null || batch.datalist == null || GetColorItemCount(batch.datalist) == 0)
                        {
                            SetWorkerResult(e, GetString(100902));
                            return;
                        }
                        // One handler serves every item in the batch. Post keys are added again
                        // for each item, starting with an empty value under one fixed key.
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        // index counts items already started, from 1 upward, and drives the
                        // progress figure.
                        int index = 0;
                        Dictionary<string, string> handled = null;
                        try
                        {
                            try
                            {
                                handled = new Dictionary<string, string>();
                                // Each item records its own outcome through
                                // SetColorItemResultStatus and SetColorItemResultData. The whole
                                // batch is serialized back at the end, so the caller can see which
                                // items succeeded and why the others failed.
                                foreach (ModelUpdateColorItem item in batch.datalist)
                                {
                                    try
                                    {
                                        try
                                        {
                                            index++;
                                            // Integer percent of items started, rounded down: item
                                            // 3 of 8 gives 300 / 8 = 37, and the last item always
                                            // gives 100.
                                            int percent = ToIntValue(index * 100 / GetColorItemCount(batch.datalist));
                                            ReportWorkerProgress(worker, percent, FormatTextWithThreeArgs(GetHelperValue122(), GetColorItemCount(batch.datalist), index));
                                            // Cancellation is checked before each request. The
                                            // batch is returned with the results gathered so far,
                                            // in the same three-slot layout as a finished run, so
                                            // the caller can show partial progress.
                                            if (IsWorkerCancelPending(worker))
                                            {
                                                SetCancelFlag(e, true);
                                                string partialJson = (string)EncodeUrlText(SerializeToJson(batch, Newtonsoft.Json.Formatting.None));
                                                SetWorkerResult(e, new string[] { colorId, colorName, partialJson });
                                                return;
                                            }
                                            AddHttpPostKey(http, GetString(14614), "");
                                            AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                                            AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                                            AddHttpPostKey(http, GetString(100820), colorId);
                                            AddHttpPostKey(http, GetString(100828), colorName);
                                            AddHttpPostKey(http, GetString(16222), GetColorItemCid(item));
                                            AddHttpPostKey(http, GetString(36782), GetColorItemVTimeTick(item));
                                            AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                                            DateTime now = GetCurrentTime();
                                            AddHttpPostKey(http, GetString(100730), GetFilterResult(GetColorItemCid(item), now.Ticks.ToString()));
                                            reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                                            // A transport error marks only the current item as
                                            // failed and stops the loop. Later items keep whatever
                                            // status they arrived with, and the batch is still
                                            // serialized and returned below.
                                            if (GetHandlerError(http))
                                            {
                                                SetColorItemResultStatus(item, false);
                                                SetColorItemResultData(item, FormatTextWithTwoArgs(GetString(100928), GetHandlerErrorMessage(http)));
                                                break;
                                            }
                                            string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                                            // Only this fixed header value counts as success. Any
                                            // other header text is stored on the item as its
                                            // failure detail.
                                            if (AreStringsEqual(answer, GetString(100836)))
                                            {
                                                SetColorItemResultStatus(item, true);
                                                SetColorItemResultData(item, answer);
                                                try
                                                {
                                                    // Marking uses the item's own fields, namely cid,
                                                    // sid, chat kind and, for two of the helpers, the
                                                    // channel uid and sid. The batch's id and name are
                                                    // the label.
                                                    string tgKind = (string)CheckStringValue(GetColorItemTgKindType(item));
                                                    if (tgKind != null)
                                                    {
                                                        if (AreStringsEqual(tgKind, GetString(6962)))
                                                        {
                                                            MarkBaiduVisitor(tgKind, (string)GetColorItemCid(item), (string)GetColorItemSid(item), (string)GetColorItemChatKind(item), colorId, colorName, BaiduCommonEnum.BaiduMarkKindEnum.CustomerMark);
                                                        }
                                                        else if (AreStringsEqual(tgKind, GetString(10860)))
                                                        {
                                                            MarkSoGouVisitor(tgKind, (string)GetColorItemCid(item), (string)GetColorItemSid(item), (string)GetColorItemChatKind(item), colorId, colorName, SoGouCommonEnum.SoGouMarkKindEnum.CustomerMark);
                                                        }
                                                        else if (AreStringsEqual(tgKind, GetString(49816)))
                                                        {
                                                            MarkSoGouChannelVisitor(tgKind, (string)GetColorItemCid(item), (string)GetColorItemSid(item), (string)GetColorItemQudaoUid(item), (string)GetColorItemQudaoSid(item), (string)GetColorItemChatKind(item), colorId, colorName, SoGouCommonEnum.SoGouMarkKindEnum.CustomerMark);
                                                        }
                                                        else if (AreStringsEqual(tgKind, GetString(49934)))
                                                        {
                                                            MarkUctgVisitor(tgKind, (string)GetColorItemCid(item), (string)GetColorItemSid(item), (string)GetColorItemQudaoUid(item), (string)GetColorItemQudaoSid(item), (string)GetColorItemChatKind(item), colorId, colorName, UCTGCommonEnum.UCTGMarkKindForZNZX.CustomerMark);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    // The local record update runs once per cid, even
                                                    // when the batch holds several items for the same
                                                    // visitor. The handled dictionary records cids
                                                    // already applied and serves only as a set.
                                                    if (IsColorItemResultOk(item) && !handled.ContainsKey((string)GetColorItemCid(item)))
                                                    {
                                                        CompareFieldValue(GetColorItemCid(item), colorValue, colorName);
                                                        handled.Add((string)GetColorItemCid(item), string.Empty);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                SetColorItemResultStatus(item, false);
                                                SetColorItemResultData(item, answer);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception thrown while processing one item is
                                            // stored on that item, and the loop moves on to the
                                            // next one.
                                            SetColorItemResultStatus(item, false);
                                            SetColorItemResultData(item, GetExceptionMessage(ex));
                                        }
                                    }
                                    finally
                                    {
                                        // The response reader is closed after each item, so a
                                        // batch of N requests does not leave N open streams.
                                        try
                                        {
                                            if (reader != null)
                                            {
                                                CloseReader(reader);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            // The dedupe dictionary is cleared and dropped whatever way the loop
                            // ended. Errors while clearing are ignored.
                            try
                            {
                                if (handled != null)
                                {
                                    ClearDictionary2(handled);
                                    handled = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The batch, now carrying per-item results, is serialized without
                        // indentation and URL-encoded. It is returned next to the id and name it
                        // was applied with.
                        string resultJson = (string)EncodeUrlText(SerializeToJson(batch, Newtonsoft.Json.Formatting.None));
                        SetWorkerResult(e, new string[] { colorId, colorName, resultJson });
                    }
                    else if (command == (string)GetString(36802))
                    {
                        // values[0] and values[1] are posted under two keys. A third key carries a
                        // fixed value that is the same key's resource name used for this command.
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                        AddHttpPostKey(http, GetString(66418), values[0]);
                        AddHttpPostKey(http, GetString(36782), values[1]);
                        AddHttpPostKey(http, GetString(36802), GetString(10860));
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        // On success the fixed success string is returned together with values[0],
                        // so the handler knows which record was affected.
                        if (AreStringsEqual(answer, GetString(100956)))
                        {
                            SetWorkerResult(e, new string[] { (string)GetString(100956), values[0] });
                        }
                        else
                        {
                            SetWorkerResult(e, answer);
                        }
                    }
                    else if (command == (string)GetString(67692))
                    {
                        // Four input values are posted under their own keys. On success the first
                        // three are echoed back.
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                        AddHttpPostKey(http, GetString(67692), values[0]);
                        AddHttpPostKey(http, GetString(67732), values[1]);
                        AddHttpPostKey(http, GetString(66418), values[2]);
                        AddHttpPostKey(http, GetString(36782), values[3]);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        if (AreStringsEqual(answer, GetString(100972)))
                        {
                            SetWorkerResult(e, new string[] { values[0], values[1], values[2] });
                        }
                        else
                        {
                            SetWorkerResult(e, answer);
                        }
                    }
                    else if (command == (string)GetString(100224))
                    {
                        // values[0] to values[2] are posted. values[3] is the visitor cid used for
                        // marking, values[4] is tgKind, values[5] the chat kind, and values[6] and
                        // [7] the channel ids. Marking passes an empty name for this kind of mark.
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                        AddHttpPostKey(http, GetString(100224), values[0]);
                        AddHttpPostKey(http, GetString(66418), values[1]);
                        AddHttpPostKey(http, GetString(36782), values[2]);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        // The success string here is the same one that the chat-kind batch branch
                        // below checks for each item.
                        if (AreStringsEqual(answer, GetString(100992)))
                        {
                            SetWorkerResult(e, new string[] { values[0], values[1], values[2] });
                            try
                            {
                                string tgKind = values[4];
                                if (tgKind != null)
                                {
                                    if (AreStringsEqual(tgKind, GetString(6962)))
                                    {
                                        MarkBaiduVisitor(tgKind, values[3], values[1], values[5], values[0], string.Empty, BaiduCommonEnum.BaiduMarkKindEnum.ChatMark);
                                    }
                                    else if (AreStringsEqual(tgKind, GetString(10860)))
                                    {
                                        MarkSoGouVisitor(tgKind, values[3], values[1], values[5], values[0], string.Empty, SoGouCommonEnum.SoGouMarkKindEnum.ChatMark);
                                    }
                                    else if (AreStringsEqual(tgKind, GetString(49816)))
                                    {
                                        MarkSoGouChannelVisitor(tgKind, values[3], values[1], values[6], values[7], values[5], values[0], string.Empty, SoGouCommonEnum.SoGouMarkKindEnum.ChatMark);
                                    }
                                    else if (AreStringsEqual(tgKind, GetString(49934)))
                                    {
                                        MarkUctgVisitor(tgKind, values[3], values[1], values[6], values[7], values[5], values[0], string.Empty, UCTGCommonEnum.UCTGMarkKindForZNZX.ChatMark);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            SetWorkerResult(e, answer);
                        }
                    }
                    else if (command == (string)GetString(100240))
                    {
                        // Chat-kind batch. It needs the kind id and URL-encoded JSON, and follows
                        // the same validation, progress, cancel and per-item result steps as the
                        // batch relabel branch above.
                        string[] values = (string[])GetWorkerArgument(e);
                        if (values == null || values.Length < 2)
                        {
                            SetWorkerResult(e, GetString(100868));
                            return;
                        }
                        string kindId = values[0];
                        string json = (string)DecodeUrlText(values[1]);
                        if (IsEmptyText(json))
                        {
                            SetWorkerResult(e, GetString(100880));
                            return;
                        }
                        ModelBatchUpdateChatKindItem batch = null;
                        try
                        {
                            batch = Newtonsoft.Json.JsonConvert.DeserializeObject<ModelBatchUpdateChatKindItem>(json);
                        }
                        catch
                        {
                        }
                        // A null, missing or empty item list fails before any request is sent,
                        // which also rules out a zero divisor in the percent calculation.
                        if (batch == null || batch.datalist == null || GetItemCount(batch.datalist) == 0)
                        {
                            SetWorkerResult(e, GetString(100902));
                            return;
                        }
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 1);
                        SetHttpKeepAlive(http, true);
                        int index = 0;
                        Dictionary<string, string> handled = null;
                        try
                        {
                            try
                            {
                                handled = new Dictionary<string, string>();
                                // Each item is posted with its sid and time tick under the shared
                                // kind id, using the one reused handler.
                                foreach (ModelUpdateChatKindItem item in batch.datalist)
                                {
                                    try
                                    {
                                        try
                                        {
                                            index++;
                                            // The percent is computed as in the batch relabel
                                            // branch: item 1 of 4 gives 25, item 4 of 4 gives 100.
                                            int percent = ToIntValue(index * 100 / GetItemCount(batch.datalist));
                                            ReportWorkerProgress(worker, percent, FormatTextWithThreeArgs(GetHelperValue122(), GetItemCount(batch.datalist), index));
                                            // On cancel only two values are returned (kind id and
                                            // partial JSON), while the finished run returns three
                                            // slots with an empty middle one.
                                            if (IsWorkerCancelPending(worker))
                                            {
                                                SetCancelFlag(e, true);
                                                string partialJson = (string)EncodeUrlText(SerializeToJson(batch, Newtonsoft.Json.Formatting.None));
                                                SetWorkerResult(e, new string[] { kindId, partialJson });
                                                return;
                                            }
                                            AddHttpPostKey(http, GetString(14614), "");
                                            AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                                            AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                                            AddHttpPostKey(http, GetString(100224), kindId);
                                            AddHttpPostKey(http, GetString(66418), GetSid(item));
                                            AddHttpPostKey(http, GetString(36782), GetVTimeTick(item));
                                            AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                                            reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(100746), GetHelperValue11()));
                                            // On a transport error the current item is marked
                                            // failed and the batch stops, leaving the remaining
                                            // items untouched.
                                            if (GetHandlerError(http))
                                            {
                                                SetResultStatus(item, false);
                                                SetResultData(item, FormatTextWithTwoArgs(GetString(100928), GetHandlerErrorMessage(http)));
                                                break;
                                            }
                                            string answer = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                                            if (AreStringsEqual(answer, GetString(100992)))
                                            {
                                                SetResultStatus(item, true);
                                                SetResultData(item, answer);
                                                try
                                                {
                                                    // Marking reads cid, sid, chat kind and channel ids
                                                    // from the item. The kind id is the label and the
                                                    // name is empty.
                                                    string tgKind = (string)CheckStringValue(GetTgKindType(item));
                                                    if (tgKind != null)
                                                    {
                                                        if (AreStringsEqual(tgKind, GetString(6962)))
                                                        {
                                                            MarkBaiduVisitor(tgKind, (string)GetCid(item), (string)GetSid(item), (string)GetChatKind(item), kindId, string.Empty, BaiduCommonEnum.BaiduMarkKindEnum.ChatMark);
                                                        }
                                                        else if (AreStringsEqual(tgKind, GetString(10860)))
                                                        {
                                                            MarkSoGouVisitor(tgKind, (string)GetCid(item), (string)GetSid(item), (string)GetChatKind(item), kindId, string.Empty, SoGouCommonEnum.SoGouMarkKindEnum.ChatMark);
                                                        }
                                                        else if (AreStringsEqual(tgKind, GetString(49816)))
                                                        {
                                                            MarkSoGouChannelVisitor(tgKind, (string)GetCid(item), (string)GetSid(item), (string)GetQudaoUid(item), (string)GetQudaoSid(item), (string)GetChatKind(item), kindId, string.Empty, SoGouCommonEnum.SoGouMarkKindEnum.ChatMark);
                                                        }
                                                        else if (AreStringsEqual(tgKind, GetString(49934)))
                                                        {
                                                            MarkUctgVisitor(tgKind, (string)GetCid(item), (string)GetSid(item), (string)GetQudaoUid(item), (string)GetQudaoSid(item), (string)GetChatKind(item), kindId, string.Empty, UCTGCommonEnum.UCTGMarkKindForZNZX.ChatMark);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    // The local update runs once per sid. It reads the
                                                    // two date pickers so that the refresh covers the
                                                    // range the user is viewing.
                                                    if (GetResultStatus(item) && !handled.ContainsKey((string)GetSid(item)))
                                                    {
                                                        CheckDateRange(GetPickerValue(dateTimePicker2), GetPickerValue(dateTimePicker3), GetSid(item), kindId);
                                                        handled.Add((string)GetSid(item), string.Empty);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                SetResultStatus(item, false);
                                                SetResultData(item, answer);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            SetResultStatus(item, false);
                                            SetResultData(item, GetExceptionMessage(ex));
                                        }
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            if (reader != null)
                                            {
                                                CloseReader(reader);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            try
                            {
                                if (handled != null)
                                {
                                    ClearDictionary2(handled);
                                    handled = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The finished result keeps a three-slot layout, kind id, empty string and
                        // encoded JSON, while the cancel path above returns two slots.
                        string resultJson = (string)EncodeUrlText(SerializeToJson(batch, Newtonsoft.Json.Formatting.None));
                        SetWorkerResult(e, new string[] { kindId, string.Empty, resultJson });
                    }
                    else if (command == (string)GetString(100266))
                    {
                    }
                    else if (command == (string)GetString(100292))
                    {
                        // Arguments 0 to 4 repeat the query arguments. Index 5 is the header, 6
                        // the footer, 7 optional extra rows and 8 a file name pattern with a page
                        // placeholder.
                        object[] args = (object[])GetWorkerArgument(e);
                        string header = args[5].ToString();
                        string footer = args[6].ToString();
                        StringCollection extraRows = (StringCollection)args[7];
                        string filePattern = args[8].ToString();
                        // One HTML file is written per page. maxSearchLength is passed by ref to
                        // the query inside the loop, so a change in the page count made by the
                        // query also moves this loop's bound.
                        for (int page = 1; page <= maxSearchLength; page++)
                        {
                            // Progress is the share of pages written so far: page 2 of 5 gives 40.
                            // The message is formatted with the total and the current page.
                            int percent = ToIntValue(page * 100 / maxSearchLength);
                            ReportWorkerProgress(worker, percent, FormatText(LoadSettingValue(), new object[] { maxSearchLength, page }));
                            if (IsWorkerCancelPending(worker))
                            {
                                SetCancelFlag(e, true);
                                return;
                            }
                            // Each page is queried again with its own page number, so every file
                            // holds exactly that page's rows under the shared pageSize.
                            RENTEVAN_ViewDSSqlite view = HistoryReports.ReportBuilder.QueryViewRecords((DateTime)args[0], (DateTime)args[1], args[2].ToString(), args[3].ToString(), (bool)args[4], page, pageSize, ref maxSearchLength, ref totalRecordCount, ref pageRecordCount);
                            // The file name comes from the pattern with the placeholder replaced
                            // by the page number, and the pager links below build their targets
                            // the same way.
                            StreamWriter writer = (StreamWriter)CreateTextFile(ReplaceText(filePattern, GetString(36730), page.ToString()));
                            WriteText(writer, header);
                            WriteTextLine(writer, GetString(101014));
                            StringBuilder pager = new StringBuilder();
                            // The first count written to the pager is 1 plus the number of extra
                            // rows. For example, three extra rows give 4.
                            int recordTotal = 1;
                            if (extraRows != null)
                            {
                                recordTotal += GetStringCollectionCount(extraRows);
                            }
                            // The pager block holds that count, a server-time template with the
                            // total record count and page count substituted in, the app directory,
                            // and a log path with this page's number.
                            AppendLineText(pager, ConcatObjects(new object[]
                            {
                                GetString(101248),
                                recordTotal,
                                GetString(101286),
                                ReplaceText(ReplaceText(GetServerTime(), GetString(101372), totalRecordCount.ToString()), GetString(101384), maxSearchLength.ToString()),
                                GetString(40778),
                                GetAppDirectory(),
                                GetString(101396),
                                ReplaceText(GetLogDirectory(), GetString(36730), page.ToString()),
                                GetString(53162)
                            }));
                            // Page links are written only when there is more than one page. The
                            // current page appears as plain text, and every other page links to
                            // its own file name from the pattern.
                            if (maxSearchLength > 1)
                            {
                                AppendText(pager, ConcatStrings(GetString(101402), CreateTextBuilder()));
                                for (int link = 1; link <= maxSearchLength; link++)
                                {
                                    if (link == page)
                                    {
                                        AppendText(pager, ConcatStrings(GetString(62676), link.ToString()));
                                    }
                                    else
                                    {
                                        AppendText(pager, ConcatStringArray(new string[]
                                        {
                                            (string)GetString(101442),
                                            (string)ReplaceText(filePattern, GetString(36730), link.ToString()),
                                            (string)GetString(101468),
                                            link.ToString(),
                                            (string)GetString(45802)
                                        }));
                                    }
                                }
                                AppendText(pager, GetString(53162));
                            }
                            // The pager is written both above and below the report body, and the
                            // header goes first and the footer after the first pager, in that
                            // fixed order.
                            AppendText(pager, GetString(101506));
                            WriteText(writer, pager.ToString());
                            WriteText(writer, footer);
                            // The report body for this page is built from the page's view, the
                            // date range and the extra rows. When it is empty, only the
                            // surrounding pager and closing markup are written.
                            string report = BuildRecordReport(view, (DateTime)args[0], (DateTime)args[1], extraRows);
                            if (!IsEmptyText(report))
                            {
                                WriteText(writer, report);
                            }
                            WriteText(writer, pager.ToString());
                            WriteTextLine(writer, GetString(101556));
                            WriteTextLine(writer, GetString(101576));
                            // Each page's writer is closed before the next page is queried, so a
                            // cancel between pages leaves the earlier files complete.
                            CloseWriter(writer);
                        }
                        ReportWorkerProgress(worker, 100, GetMachineId());
                        // The result pairs the command with the file pattern, its placeholder
                        // replaced by a fixed string.
                        SetWorkerResult(e, new string[] { currentQuery, (string)ReplaceText(filePattern, GetString(36730), GetString(10860)) });
                    }
                    else if (command == (string)GetString(63386))
                    {
                        // Spreadsheet export of a SQL query. Arguments 0 and 1 are the date range,
                        // 2 the SQL text and 4 the target file name.
                        object[] args = (object[])GetWorkerArgument(e);
                        bool hasRows = false;
                        // A cancel is honoured only before the export starts. Once the reader loop
                        // runs, it goes to the end.
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        try
                        {
                            // Both bounds are converted with ToChinaDateTime before they are bound
                            // as query parameters.
                            DateTime startTime = ToChinaDateTime((DateTime)args[0]);
                            DateTime endTime = ToChinaDateTime((DateTime)args[1]);
                            string fileName = args[4].ToString();
                            NPOIHelper excel = new NPOIHelper(fileName);
                            SetSaveFile(excel, fileName);
                            // An extra trailing column is added only for two specific website ids
                            // combined with one language setting.
                            bool showExtraColumn = (CompareStrings(GetWebsiteId(GetSettingsDefault()), GetString(50030)) == 0 || CompareStrings(GetWebsiteId(GetSettingsDefault()), GetString(50056)) == 0) && AreStringsEqual(GetLanguage(GetSettingsDefault()), GetString(0));
                            int sheetIndex = 0;
                            object sheetName = null;
                            // The connection string comes from ConvertBoolToObject(true) passed
                            // through ProcessValue. It is not read from the arguments.
                            string connectionSource = (string)ConvertBoolToObject(true);
                            try
                            {
                                try
                                {
                                    // The history lock is held for the whole read and released in
                                    // the finally below, so that other users of the history
                                    // database do not overlap with this export.
                                    EnterHistoryLock();
                                    using (SQLiteConnection connection = new SQLiteConnection((string)ProcessValue(connectionSource)))
                                    {
                                        OpenConnection(connection);
                                        // The read runs inside a transaction that is committed
                                        // only after every row has been written to the workbook.
                                        using (SQLiteTransaction transaction = (SQLiteTransaction)StartTransaction(connection))
                                        {
                                            string sql = args[2].ToString();
                                            using (SQLiteCommand sqlCommand = new SQLiteCommand(connection))
                                            {
                                                // The start and end parameters are typed DateTime
                                                // and bound by name, so the SQL in args[2] must use
                                                // those two parameter names.
                                                SQLiteParameter startParameter = new SQLiteParameter((string)GetString(43370), DbType.DateTime);
                                                SQLiteParameter endParameter = new SQLiteParameter((string)GetString(43394), DbType.DateTime);
                                                AddParameter(GetCommandParameters(sqlCommand), startParameter);
                                                AddParameter(GetCommandParameters(sqlCommand), endParameter);
                                                SetParameterValue(startParameter, startTime);
                                                SetParameterValue(endParameter, endTime);
                                                SetCommandText(sqlCommand, sql);
                                                using (SQLiteDataReader dataReader = (SQLiteDataReader)RunReader(sqlCommand))
                                                {
                                                    int rowIndex = 0;
                                                    // hasRows is taken before reading and later decides
                                                    // both whether the file is saved and which result is
                                                    // returned.
                                                    hasRows = ReaderHasRows(dataReader);
                                                    while (ReadNextRow(dataReader))
                                                    {
                                                        // Two row columns are read up front because the
                                                        // chat-kind column needs them to render kinds 5 to
                                                        // 7.
                                                        int startKind = CheckIntValue(GetReaderValue(dataReader, GetString(46792)));
                                                        int endKind = CheckIntValue(GetReaderValue(dataReader, GetString(46816)));
                                                        // A new sheet starts on the first row and again
                                                        // whenever rowIndex reaches 59999. Each sheet
                                                        // therefore holds rows 0 to 2 as headers and 59999
                                                        // data rows in rows 3 to 60001, and the next row
                                                        // begins sheet 2.
                                                        if (rowIndex == 59999 || rowIndex == 0)
                                                        {
                                                            rowIndex = 0;
                                                            sheetIndex++;
                                                            sheetName = ConcatStrings(GetString(63414), sheetIndex.ToString());
                                                            // Row 0 of each sheet holds the database path and
                                                            // user name. Row 1 holds a file name and a template
                                                            // with both range bounds substituted in.
                                                            WriteCell(excel, sheetName, 0, 0, ConcatThreeStrings(GetDatabasePath(), GetString(62676), GetUserName()));
                                                            WriteCell(excel, sheetName, 1, 0, ConcatStrings(GetFileName(), ReplaceText(ReplaceText(GetTempPath(), GetString(101372), ((DateTime)args[0]).ToString()), GetString(101384), ((DateTime)args[1]).ToString())));
                                                            int headerColumn = 0;
                                                            // Header row 2 lists the grid column headers in
                                                            // tableNames order, skipping excluded names, columns
                                                            // missing from the grid and the filtered column.
                                                            // Only written headers advance headerColumn.
                                                            for (int i = 0; i < tableNames.Length; i++)
                                                            {
                                                                if (Array.IndexOf<string>(excludedColumns, tableNames[i]) > -1)
                                                                {
                                                                    continue;
                                                                }
                                                                try
                                                                {
                                                                    DataGridViewColumn gridColumn = (DataGridViewColumn)JoinValues(recordsGrid, tableNames[i]);
                                                                    if (gridColumn != null && AreStringsNotEqual(GetColumnName(gridColumn), columnFilter))
                                                                    {
                                                                        WriteCell(excel, sheetName, 2, headerColumn, GetColumnHeader(gridColumn));
                                                                        headerColumn++;
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    ShowMessage3(GetExceptionMessage(ex));
                                                                    LogException(ex);
                                                                }
                                                            }
                                                            if (showExtraColumn)
                                                            {
                                                                WriteCell(excel, sheetName, 2, headerColumn, GetString(101608));
                                                                headerColumn++;
                                                            }
                                                            // Sheet-wide column width is set once per new sheet,
                                                            // after its headers.
                                                            SetColumnWidth(excel, sheetName, 15);
                                                        }
                                                        // dataColumn restarts at 0 for each row. Data cells
                                                        // go to spreadsheet row rowIndex + 3, below the
                                                        // three header rows.
                                                        int dataColumn = 0;
                                                        string text = "";
                                                        for (int i = 0; i < tableNames.Length; i++)
                                                        {
                                                            if (Array.IndexOf<string>(excludedColumns, tableNames[i]) > -1)
                                                            {
                                                                continue;
                                                            }
                                                            DataGridViewColumn gridColumn = (DataGridViewColumn)JoinValues(recordsGrid, tableNames[i]);
                                                            if (gridColumn != null && AreStringsNotEqual(GetColumnName(gridColumn), columnFilter))
                                                            {
                                                                string field = (string)GetColumnDataField(gridColumn);
                                                                // Duration columns hold seconds and are shown as
                                                                // hours, minutes and seconds. For example, 3725
                                                                // gives DivRem 1 remainder 125, then 2 remainder 5,
                                                                // so the parts are 1, 2 and 5 joined by a fixed
                                                                // separator.
                                                                if (field == (string)GetString(67026) || field == (string)GetString(67078))
                                                                {
                                                                    int seconds = CheckIntValue(GetReaderValue(dataReader, GetColumnDataField(gridColumn)));
                                                                    int remainder;
                                                                    int hours = Math.DivRem(seconds, 3600, out remainder);
                                                                    int minutes = Math.DivRem(remainder, 60, out remainder);
                                                                    text = (string)ConcatObjects(new object[] { hours, GetString(101396), minutes, GetString(101396), remainder });
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(45458))
                                                                {
                                                                    int chatKind = CheckIntValue(GetReaderValue(dataReader, GetColumnDataField(gridColumn)));
                                                                    // Kinds 6 and 7 (strictly between 4 and 8) are
                                                                    // rendered with the start and end kinds read from
                                                                    // the row. All other kinds use the plain mapping.
                                                                    if (chatKind > 4 && chatKind < 8)
                                                                    {
                                                                        text = (string)ChatKindToStringWithCount(chatKind, startKind, endKind);
                                                                    }
                                                                    else
                                                                    {
                                                                        text = (string)ChatKindToString(chatKind);
                                                                    }
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(44828))
                                                                {
                                                                    // The keyword column is resolved in two steps by
                                                                    // whichever source test below matches first, based
                                                                    // on the row's source and id columns. Any failure
                                                                    // keeps the keyword as read, and the result is
                                                                    // stripped of HTML.
                                                                    string keyword = (string)CheckStringValue(GetReaderValue(dataReader, GetColumnDataField(gridColumn)));
                                                                    try
                                                                    {
                                                                        if (!IsEmptyText(CheckStringValue(GetReaderValue(dataReader, GetString(44846)))))
                                                                        {
                                                                            keyword = (string)ResolveXstValue(keyword);
                                                                            keyword = (string)ResolveXstKey(keyword);
                                                                        }
                                                                        else if (AreStringsEqual(CheckStringValue(GetReaderValue(dataReader, GetString(44862))), GetString(10860)))
                                                                        {
                                                                            if (IsSoGouMatch(CheckStringValue(GetReaderValue(dataReader, GetString(16222))), CheckStringValue(GetReaderValue(dataReader, GetString(66418)))))
                                                                            {
                                                                                keyword = (string)GetSoGouValue(keyword);
                                                                            }
                                                                            keyword = (string)GetSoGouData(keyword);
                                                                        }
                                                                        else if (AreStringsEqual(CheckStringValue(GetReaderValue(dataReader, GetString(44862))), GetString(44890)))
                                                                        {
                                                                            keyword = (string)GetUcTgValue(keyword);
                                                                            keyword = (string)GetUcTgData(keyword);
                                                                        }
                                                                        else if (AreStringsEqual(CheckStringValue(GetReaderValue(dataReader, GetString(44862))), GetString(44896)) || AreStringsEqual(CheckStringValue(GetReaderValue(dataReader, GetString(44862))), GetString(44902)))
                                                                        {
                                                                            if (IsTxAdvertMatch(CheckStringValue(GetReaderValue(dataReader, GetString(16222))), CheckStringValue(GetReaderValue(dataReader, GetString(66418)))))
                                                                            {
                                                                                keyword = (string)GetTxAdvertValue(keyword);
                                                                            }
                                                                            keyword = (string)GetTxAdvertData(keyword);
                                                                        }
                                                                        else if (StartsWithText(CheckStringValue(GetReaderValue(dataReader, GetString(16222))), GetString(44908)))
                                                                        {
                                                                            keyword = (string)GetByteDanceValue(keyword);
                                                                            keyword = (string)GetByteDanceData(keyword);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                    text = (string)CleanHtml(keyword);
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(45478))
                                                                {
                                                                    text = (string)StartKindToString(GetReaderValue(dataReader, GetColumnDataField(gridColumn)));
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(45500))
                                                                {
                                                                    text = (string)EndKindToString(GetReaderValue(dataReader, GetColumnDataField(gridColumn)));
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(16132))
                                                                {
                                                                    string language = GetReaderValue(dataReader, GetColumnDataField(gridColumn)).ToString();
                                                                    // The language code is looked up in the shared
                                                                    // language table. If no row matches, the raw code is
                                                                    // written.
                                                                    DataRow languageRow = (DataRow)FindDataRow(GetDataTableRows(GetLngTb(GetPublicDataInstance())), language);
                                                                    if (languageRow != null)
                                                                    {
                                                                        language = GetDataRowField(languageRow, GetString(29158)).ToString();
                                                                    }
                                                                    text = language;
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(44718))
                                                                {
                                                                    text = (string)TimeZoneToString(GetReaderValue(dataReader, GetColumnDataField(gridColumn)));
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(16222) || field == (string)GetString(66418))
                                                                {
                                                                    text = GetReaderValue(dataReader, GetColumnDataField(gridColumn)).ToString();
                                                                    WriteCellNumeric(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(16186) || field == (string)GetString(16200))
                                                                {
                                                                    text = GetReaderValue(dataReader, GetColumnDataField(gridColumn)).ToString();
                                                                    // Both text columns have one fixed pattern replaced
                                                                    // before they are written.
                                                                    text = (string)ReplaceByPattern(text, GetString(45688), GetString(101624));
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else if (field == (string)GetString(16938))
                                                                {
                                                                    text = (string)ValidateChatKindText(GetPublicDataInstance(), GetReaderValue(dataReader, GetColumnDataField(gridColumn)).ToString());
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                                else
                                                                {
                                                                    // Three URL-type columns are blanked when the row
                                                                    // has a value in one column, a second column equals
                                                                    // a fixed value, and the URL passes
                                                                    // IsBaiduMsgCenterUrl. Every other column is written
                                                                    // as its raw text.
                                                                    bool isMessageCenterField = IsSameText(GetColumnDataField(gridColumn), GetString(46582)) || IsSameText(GetColumnDataField(gridColumn), GetString(67330)) || IsSameText(GetColumnDataField(gridColumn), GetString(67640));
                                                                    if (!IsEmptyText(GetReaderValue(dataReader, GetString(44846)).ToString()) && IsSameText(GetReaderValue(dataReader, GetString(45558)).ToString(), GetString(101636)) && isMessageCenterField && IsBaiduMsgCenterUrl(GetReaderValue(dataReader, GetColumnDataField(gridColumn)).ToString()))
                                                                    {
                                                                        text = string.Empty;
                                                                    }
                                                                    else
                                                                    {
                                                                        text = GetReaderValue(dataReader, GetColumnDataField(gridColumn)).ToString();
                                                                    }
                                                                    WriteCell(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                                }
                                                            }
                                                            // dataColumn advances for every table name not in
                                                            // excludedColumns, whether or not a cell was written
                                                            // for it.
                                                            dataColumn++;
                                                        }
                                                        // The optional extra column is written as a numeric
                                                        // cell after all grid columns.
                                                        if (showExtraColumn)
                                                        {
                                                            text = GetReaderValue(dataReader, GetString(16096)).ToString();
                                                            WriteCellNumeric(excel, sheetName, rowIndex + 3, dataColumn, text);
                                                            dataColumn++;
                                                        }
                                                        rowIndex++;
                                                    }
                                                }
                                            }
                                            // Committing happens only when every row was read
                                            // without an exception. Any exception is caught below,
                                            // and the using blocks then release the transaction
                                            // and connection.
                                            CommitTransaction(transaction);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A read failure is logged only. The save below still runs if
                                    // the query reported rows.
                                    WriteDebugMessage(ex.ToString());
                                }
                            }
                            finally
                            {
                                // The lock is released even when opening the connection or reading
                                // fails.
                                ExitHistoryLock();
                            }
                            try
                            {
                                try
                                {
                                    // A file is written only when the query returned rows, so an
                                    // empty range leaves no file behind.
                                    if (hasRows)
                                    {
                                        SaveExcelFile(excel);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    SetWorkerResult(e, GetString(14732));
                                    LogException(ex);
                                }
                            }
                            finally
                            {
                                // Progress is pushed to 100 whether the save worked or not, so the
                                // UI leaves its busy state.
                                ReportWorkerProgress(worker, 100, GetMachineId());
                            }
                            // The result is decided by hasRows alone: a two-slot array with a
                            // fixed string and the file name when there were rows, and a one-slot
                            // array otherwise.
                            if (hasRows)
                            {
                                SetWorkerResult(e, new string[] { (string)GetString(63428), args[4].ToString() });
                            }
                            else
                            {
                                SetWorkerResult(e, new string[] { (string)GetString(63462) });
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors outside the read and save blocks are shown to the user, and
                            // the result stays unset.
                            ShowMessage3(GetExceptionMessage(ex));
                        }
                    }
                    else if (command == (string)GetString(100316))
                    {
                        // The argument is passed straight back as the result, so the completion
                        // handler receives it on the UI thread.
                        SetWorkerResult(e, GetWorkerArgument(e));
                    }
                    else if (command == (string)GetString(100342))
                    {
                        // fields holds 26 values, indexes 0 to 25. Each is URL-encoded and they
                        // are joined with a single space, giving one line with 25 separators.
                        object[] fields = (object[])GetWorkerArgument(e);
                        MemoryStream plainStream = new MemoryStream();
                        StreamWriter writer = new StreamWriter((Stream)plainStream);
                        char separator = ' ';
                        string line = (string)EncodeUrlText(fields[0].ToString());
                        for (int i = 1; i <= 25; i++)
                        {
                            line = (string)ConcatThree(line, separator, EncodeUrlText(fields[i].ToString()));
                        }
                        WriteTextLine(writer, line);
                        FlushWriter(writer);
                        // The line is flushed into the plain stream, compressed into a second
                        // stream, and uploaded as a file part.
                        MemoryStream zipStream = new MemoryStream();
                        CompressStreams(plainStream, zipStream);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        AddZipPostFile(http, GetString(36794), zipStream);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        FetchUrl(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(101656), GetHelperValue11()));
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        // The outcome and the new contact id both come from response headers. The
                        // original arguments go into otherdata for the completion handler.
                        result.r = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        result.contactid = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14698));
                        result.otherdata = GetWorkerArgument(e);
                        SetWorkerResult(e, (object)result);
                        // The contact is stored locally only after the server confirms it, under
                        // the id the server assigned. Fields 17 and 20 are stored as numbers.
                        if (AreStringsEqual(result.r, GetString(101698)))
                        {
                            SaveContactLocal(CheckIntValue(result.contactid), fields[0].ToString(), fields[1].ToString(), fields[2].ToString(), fields[3].ToString(), fields[4].ToString(), fields[5].ToString(), fields[6].ToString(), fields[7].ToString(), fields[8].ToString(), fields[9].ToString(), fields[10].ToString(), fields[11].ToString(), fields[12].ToString(), fields[13].ToString(), fields[14].ToString(), fields[15].ToString(), fields[16].ToString(), CheckIntValue(fields[17].ToString()), fields[18].ToString(), fields[19].ToString(), CheckIntValue(fields[20].ToString()), fields[21].ToString(), fields[22].ToString(), fields[23].ToString(), fields[24].ToString(), fields[25].ToString());
                        }
                    }
                    else if (command == (string)GetString(100368))
                    {
                        object[] fields = (object[])GetWorkerArgument(e);
                        MemoryStream plainStream = new MemoryStream();
                        StreamWriter writer = new StreamWriter((Stream)plainStream);
                        char separator = ' ';
                        string line = (string)EncodeUrlText(fields[0].ToString());
                        // The update carries 27 fields, indexes 0 to 26, so the loop runs one step
                        // further than the create branch.
                        for (int i = 1; i <= 26; i++)
                        {
                            line = (string)ConcatThree(line, separator, EncodeUrlText(fields[i].ToString()));
                        }
                        WriteTextLine(writer, line);
                        FlushWriter(writer);
                        MemoryStream zipStream = new MemoryStream();
                        CompressStreams(plainStream, zipStream);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        AddZipPostFile(http, GetString(36794), zipStream);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        FetchUrl(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(101714), GetHelperValue11()));
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        result.r = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        result.otherdata = GetWorkerArgument(e);
                        SetWorkerResult(e, (object)result);
                        if (AreStringsEqual(result.r, GetString(101758)))
                        {
                            // Index 24 is the local contact id. The local update takes fields 0 to
                            // 23 except 24, followed by 25 and 26.
                            UpdateContactLocal(CheckIntValue(fields[24].ToString()), fields[0].ToString(), fields[1].ToString(), fields[2].ToString(), fields[3].ToString(), fields[4].ToString(), fields[5].ToString(), fields[6].ToString(), fields[7].ToString(), fields[8].ToString(), fields[9].ToString(), fields[10].ToString(), fields[11].ToString(), fields[12].ToString(), fields[13].ToString(), fields[14].ToString(), fields[15].ToString(), fields[16].ToString(), CheckIntValue(fields[17].ToString()), fields[18].ToString(), fields[19].ToString(), CheckIntValue(fields[20].ToString()), fields[21].ToString(), fields[22].ToString(), fields[25].ToString(), fields[26].ToString());
                        }
                    }
                    else if (command == (string)GetString(100396))
                    {
                        // The argument is only the contact id, posted under the contact key.
                        string contactId = GetWorkerArgument(e).ToString();
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14698), contactId);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        FetchUrl(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(101776), GetHelperValue11()));
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        // The response header becomes the result first. It is then compared with a
                        // fixed string, and the local contact is deleted only on a match.
                        SetWorkerResult(e, GetNameValueItem(GetHandlerHeaders(http), GetString(14742)));
                        if (AreStringsEqual(GetWorkResult(e).ToString(), GetString(100956)))
                        {
                            DeleteContactLocal(CheckIntValue(contactId));
                        }
                    }
                    else if (command == (string)GetString(100428))
                    {
                        // values[0] is posted as the site id and values[1] under a second key. The
                        // response body holds compressed data.
                        object[] values = (object[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), values[0].ToString());
                        AddHttpPostKey(http, GetString(36782), values[1].ToString());
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        reader = (StreamReader)FetchUrlStream(http, ConcatThreeStrings(((PublicData)GetPublicDataInstance()).serverurl, GetString(101818), GetHelperValue11()));
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        SetWorkerResult(e, GetNameValueItem(GetHandlerHeaders(http), GetString(14742)));
                        // Any header other than the expected one replaces the result with a fixed
                        // failure message, and nothing is saved.
                        if (!AreStringsEqual(GetWorkResult(e).ToString(), GetString(58774)))
                        {
                            SetWorkerResult(e, GetString(101930));
                            return;
                        }
                        // The load tick is read from its header before decompressing. It is stored
                        // only after the data has been saved.
                        string loadTick = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(9590));
                        // An empty body returns early. The result then remains the success header
                        // value set above.
                        MemoryStream data = (MemoryStream)DecompressStream(http, reader, false);
                        if (GetStreamLength(data) <= 0L)
                        {
                            return;
                        }
                        // A local save that does not report the fixed success string gives a
                        // failure message, and the load tick is left as it was.
                        if (!AreStringsEqual(SaveDatesLocal(data), GetString(9148)))
                        {
                            SetWorkerResult(e, GetString(101898));
                            return;
                        }
                        RefreshLoadTick(ParseLong(loadTick));
                        SetWorkerResult(e, GetString(101868));
                    }
                    else if (command == (string)GetString(100468))
                    {
                        object[] args = (object[])GetWorkerArgument(e);
                        string key = args[0].ToString();
                        string otherKey = args[1].ToString();
                        DateTime startTime = (DateTime)args[2];
                        DateTime endTime = (DateTime)args[3];
                        string[] found;
                        // A non-empty first key is searched in the first slot. Otherwise the
                        // second key is searched in the second slot.
                        if (!IsEmptyText(key))
                        {
                            found = (string[])RunExternalQuery(key, null, null, startTime, endTime, externalQueryMode);
                        }
                        else
                        {
                            found = (string[])RunExternalQuery(null, otherKey, null, startTime, endTime, externalQueryMode);
                        }
                        SetWorkerResult(e, found);
                    }
                    else if (command == (string)GetString(100502))
                    {
                        object[] args = (object[])GetWorkerArgument(e);
                        // The history for the date range is loaded locally, with no network call.
                        MaliceVisitHistoryDS history = (MaliceVisitHistoryDS)GetDateRangeValue((DateTime)args[0], (DateTime)args[1]);
                        SetWorkerResult(e, history);
                    }
                    else if (command == (string)GetString(100526))
                    {
                        // values[0] to values[7] are posted under their own keys. values[2] to
                        // values[6] are stored locally on success.
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), values[0]);
                        AddHttpPostKey(http, GetString(15234), values[1]);
                        AddHttpPostKey(http, GetString(16222), values[2]);
                        AddHttpPostKey(http, GetString(15248), values[3]);
                        AddHttpPostKey(http, GetString(101948), values[4]);
                        AddHttpPostKey(http, GetString(101960), values[5]);
                        AddHttpPostKey(http, GetString(34556), values[6]);
                        AddHttpPostKey(http, GetString(16132), values[7]);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        DateTime now = ToChinaDateTime(GetCurrentTime());
                        // The URL is the server address, a path, GetHelperValue11(), a separator,
                        // the site id, a second separator and the current ticks after
                        // ToChinaDateTime, joined in that order.
                        FetchUrl(http, ConcatStringArray(new string[]
                        {
                            ((PublicData)GetPublicDataInstance()).serverurl,
                            (string)GetString(101974),
                            (string)GetHelperValue11(),
                            (string)GetString(58742),
                            PublicData.siteid,
                            (string)GetString(102004),
                            now.Ticks.ToString()
                        }));
                        result.r = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        result.otherdata = GetWorkerArgument(e);
                        SetWorkerResult(e, (object)result);
                        // The malicious visit is stored locally only after the server returns the
                        // fixed success string.
                        if (AreStringsEqual(result.r, GetString(9148)))
                        {
                            InsertMaliciousVisit(values[2], values[3], values[4], values[5], values[6]);
                        }
                    }
                    else if (command == (string)GetString(100552))
                    {
                        HttpHandler http = new HttpHandler();
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        string[] values = (string[])GetWorkerArgument(e);
                        // Post keys 8 and 10 are names taken from the input, with their values at
                        // 9 and 11. This lets one branch remove by cid, by IP, or by both.
                        if (values.Length > 7)
                        {
                            AddHttpPostKey(http, GetString(14682), values[0]);
                            AddHttpPostKey(http, GetString(15234), values[1]);
                            AddHttpPostKey(http, values[8], values[9]);
                            AddHttpPostKey(http, values[10], values[11]);
                            AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                            DateTime now = GetCurrentTime();
                            FetchUrl(http, ConcatStringArray(new string[]
                            {
                                ((PublicData)GetPublicDataInstance()).serverurl,
                                (string)GetString(102014),
                                (string)GetHelperValue11(),
                                (string)GetString(58742),
                                PublicData.siteid,
                                (string)GetString(102004),
                                now.Ticks.ToString()
                            }));
                        }
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        // otherdata is set before the error check, so both the error result and
                        // the success result carry the original input.
                        result.otherdata = values;
                        if (GetHandlerError(http))
                        {
                            result.r = (string)GetHandlerErrorMessage(http);
                            SetWorkerResult(e, (object)result);
                            return;
                        }
                        result.r = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        SetWorkerResult(e, (object)result);
                        if (AreStringsEqual(result.r, GetString(102046)))
                        {
                            // On success each local entry is removed only when its key name
                            // matches and its value is non-empty.
                            if (AreStringsEqual(values[8], GetString(16222)) && !IsSameText(values[9], ""))
                            {
                                RemoveVisitorCid(values[9]);
                            }
                            if (AreStringsEqual(values[10], GetString(15248)) && !IsSameText(values[11], ""))
                            {
                                RemoveVisitorIp(values[11]);
                            }
                        }
                    }
                    else if (command == (string)GetString(100582))
                    {
                        HttpHandler http = new HttpHandler();
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        string[] values = (string[])GetWorkerArgument(e);
                        // Same fields as the add branch, but only one of cid (values[2]) and IP
                        // (values[3]) is stored locally.
                        if (values.Length > 7)
                        {
                            AddHttpPostKey(http, GetString(14682), values[0]);
                            AddHttpPostKey(http, GetString(15234), values[1]);
                            AddHttpPostKey(http, GetString(16222), values[2]);
                            AddHttpPostKey(http, GetString(15248), values[3]);
                            AddHttpPostKey(http, GetString(101948), values[4]);
                            AddHttpPostKey(http, GetString(101960), values[5]);
                            AddHttpPostKey(http, GetString(34556), values[6]);
                            AddHttpPostKey(http, GetString(16132), values[7]);
                            AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                            DateTime now = GetCurrentTime();
                            FetchUrl(http, ConcatStringArray(new string[]
                            {
                                ((PublicData)GetPublicDataInstance()).serverurl,
                                (string)GetString(101974),
                                (string)GetHelperValue11(),
                                (string)GetString(58742),
                                PublicData.siteid,
                                (string)GetString(102004),
                                now.Ticks.ToString()
                            }));
                        }
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        result.otherdata = values;
                        if (GetHandlerError(http))
                        {
                            result.r = (string)GetHandlerErrorMessage(http);
                            SetWorkerResult(e, (object)result);
                            return;
                        }
                        result.r = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        SetWorkerResult(e, (object)result);
                        if (AreStringsEqual(result.r, GetString(9148)))
                        {
                            // A non-empty cid wins, and the IP is passed as null. Otherwise the IP
                            // is stored with a null cid.
                            if (!AreStringsEqual(values[2], ""))
                            {
                                InsertMaliciousVisit(values[2], null, values[4], values[5], values[6]);
                            }
                            else
                            {
                                InsertMaliciousVisit(null, values[3], values[4], values[5], values[6]);
                            }
                        }
                    }
                    else if (command == (string)GetString(100614))
                    {
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        if (GetHandlerError(http))
                        {
                            SetWorkerResult(e, GetHandlerErrorMessage(http));
                            return;
                        }
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        AddHttpPostKey(http, GetString(14682), PublicData.siteid);
                        AddHttpPostKey(http, GetString(15234), GetLoginName(GetSettingsDefault()));
                        // Two key/value pairs come from the input: values[0] with [1] and
                        // values[2] with [3].
                        AddHttpPostKey(http, values[0], values[1]);
                        AddHttpPostKey(http, values[2], values[3]);
                        AddHttpPostKey(http, GetString(36762), GetSnInfo(GetPublicDataInstance()));
                        DateTime now = ToChinaDateTime(GetCurrentTime());
                        FetchUrl(http, ConcatStringArray(new string[]
                        {
                            ((PublicData)GetPublicDataInstance()).serverurl,
                            (string)GetString(102014),
                            (string)GetHelperValue11(),
                            (string)GetString(58742),
                            PublicData.siteid,
                            (string)GetString(102004),
                            now.Ticks.ToString()
                        }));
                        result.r = (string)GetNameValueItem(GetHandlerHeaders(http), GetString(14742));
                        result.otherdata = GetWorkerArgument(e);
                        SetWorkerResult(e, (object)result);
                        // Either of two success strings clears the local entries, so a repeat of a
                        // removal that already happened still cleans up locally.
                        if (AreStringsEqual(result.r, GetString(9148)) || AreStringsEqual(result.r, GetString(102046)))
                        {
                            if (IsSameText(values[0], GetString(16222)) && !IsSameText(values[1], ""))
                            {
                                RemoveVisitorCid(values[1]);
                            }
                            if (IsSameText(values[2], GetString(15248)) && !IsSameText(values[3], ""))
                            {
                                RemoveVisitorIp(values[3]);
                            }
                        }
                    }
                    else if (command == (string)GetString(100652))
                    {
                        string[] values = (string[])GetWorkerArgument(e);
                        HttpHandler http = new HttpHandler();
                        if (IsWorkerCancelPending(worker))
                        {
                            SetCancelFlag(e, true);
                            return;
                        }
                        SetHttpPostMode(http, 2);
                        SetHttpKeepAlive(http, true);
                        // The request is sent at most twice. For example, the first attempt uses
                        // the first path. If it fails with a matching error or returns an empty
                        // body, attempt becomes 1, the second path is tried, and whatever that
                        // returns is final.
                        int attempt = 0;
                        string path = (string)GetString(102060);
                        string response;
                        while (true)
                        {
                            // A retry adds an empty value under one fixed key before the payload
                            // is built again on the same handler.
                            if (attempt > 0)
                            {
                                AddHttpPostKey(http, GetString(14614), "");
                            }
                            using (MemoryStream plainStream = new MemoryStream())
                            {
                                using (StreamWriter writer = new StreamWriter((Stream)plainStream))
                                {
                                    // The payload has five lines: the encrypted site id,
                                    // values[0], SnInfo, values[1], and the login name. The login
                                    // name is encrypted unless the path contains a marker string.
                                    WriteTextLine(writer, EncryptText(PublicData.siteid, global::Access.BrowserStartupHelper.AgentName));
                                    WriteTextLine(writer, values[0]);
                                    WriteTextLine(writer, GetSnInfo(GetPublicDataInstance()));
                                    WriteTextLine(writer, values[1]);
                                    if (FindTextIndex(path, GetString(102094)) <= -1)
                                    {
                                        WriteTextLine(writer, EncryptText(GetLoginName(GetSettingsDefault()), global::Access.BrowserStartupHelper.AgentName));
                                    }
                                    else
                                    {
                                        WriteTextLine(writer, GetLoginName(GetSettingsDefault()));
                                    }
                                    FlushWriter(writer);
                                    MemoryStream zipStream = new MemoryStream();
                                    CompressStreams(plainStream, zipStream);
                                    AddZipPostFile(http, GetString(63562), zipStream);
                                }
                            }
                            // This URL is only the server address plus the path, without the
                            // helper suffix the other branches append.
                            response = (string)FetchUrl(http, ConcatStrings(((PublicData)GetPublicDataInstance()).serverurl, path));
                            if (GetHandlerError(http))
                            {
                                // Only errors whose message contains a fixed string trigger a
                                // retry. Any other error, or a second matching error, returns a
                                // two-slot array with a failure marker and the message.
                                if (FindTextIndex(GetHandlerErrorMessage(http), GetString(102112)) > -1)
                                {
                                    path = (string)GetString(102122);
                                    attempt++;
                                    if (attempt < 2)
                                    {
                                        continue;
                                    }
                                }
                                SetWorkerResult(e, new string[] { (string)GetString(14732), (string)GetHandlerErrorMessage(http) });
                                return;
                            }
                            // An empty body triggers a retry only on the first attempt. An empty
                            // body on the retry is accepted and returned.
                            if (IsEmptyText(response) && attempt == 0)
                            {
                                path = (string)GetString(102122);
                                attempt++;
                                if (attempt < 2)
                                {
                                    continue;
                                }
                            }
                            break;
                        }
                        // The success array holds the fixed success string, the response body, and
                        // inputs 0, 2, 3 and 4.
                        SetWorkerResult(e, new string[] { (string)GetString(9148), response, values[0], values[2], values[3], values[4] });
                    }
                    else if (command == (string)GetString(100668))
                    {
                        // The chat export reports success or failure as a one-slot object array
                        // and never leaves the result unset.
                        string exportResult = string.Empty;
                        try
                        {
                            object[] args = (object[])GetWorkerArgument(e);
                            string filePath = args[0].ToString();
                            // The export uses the grid's current row through the binding source,
                            // which it reads from the worker thread.
                            DataRowView current = (DataRowView)GetBindingCurrent(recordsBindingSource);
                            string cid = GetDataRowField(GetDataRowViewRow(current), GetString(16222)).ToString();
                            string sid = GetDataRowField(GetDataRowViewRow(current), GetString(66418)).ToString();
                            string contactKey = GetDataRowField(GetDataRowViewRow(current), GetString(14698)).ToString();
                            ExportRobotLearn export = new ExportRobotLearn();
                            List<ChatForLearn> chats = new List<ChatForLearn>();
                            // Chat rows for the current row's sid and contact key are selected in
                            // a fixed sort order.
                            DataRow[] rows = (DataRow[])SelectDataRows(GetKeyValue(sid, contactKey), "", GetString(102154));
                            foreach (DataRow row in rows)
                            {
                                int source = 0;
                                ChatForLearn chat = new ChatForLearn();
                                SetChatCreateTime(chat, ParseDateTime(GetDataRowField(row, GetString(102184)).ToString()));
                                string rowSource = GetDataRowField(row, GetString(101948)).ToString();
                                // Rows from sources other than three fixed values are skipped.
                                if (!AreStringsEqual(rowSource, GetString(10860)) && !AreStringsEqual(rowSource, GetString(49816)) && !AreStringsEqual(rowSource, GetString(49934)))
                                {
                                    continue;
                                }
                                // The three kept sources map to the numbers 2, 1 and 4 in the
                                // exported JSON.
                                if (AreStringsEqual(rowSource, GetString(10860)))
                                {
                                    source = 2;
                                }
                                else if (AreStringsEqual(rowSource, GetString(49816)))
                                {
                                    source = 1;
                                }
                                else if (AreStringsEqual(rowSource, GetString(49934)))
                                {
                                    source = 4;
                                }
                                // For source 4, a row is dropped unless AreStringsNotEqual reports
                                // that its sender field differs from PublicData.robotname.
                                if (source == 4 && !AreStringsNotEqual(GetDataRowField(row, GetString(102206)).ToString(), ((PublicData)GetPublicDataInstance()).robotname))
                                {
                                    continue;
                                }
                                SetChatSource(chat, source);
                                SetChatMsgContent(chat, GetDataRowField(row, GetString(102226)).ToString());
                                chats.Add(chat);
                            }
                            SetExportCid(export, cid);
                            SetExportSid(export, sid);
                            export.chatList = chats;
                            // The whole export object, holding cid, sid and the chat list, is
                            // written as one JSON document to the chosen path, replacing the
                            // file's contents.
                            StreamWriter writer = (StreamWriter)CreateTextFile(filePath);
                            string json = (string)SerializeToJson(export);
                            WriteText(writer, json);
                            CloseWriter(writer);
                            exportResult = (string)GetString(9148);
                            SetWorkerResult(e, new object[] { exportResult });
                        }
                        catch (Exception ex)
                        {
                            // Any failure returns a fixed failure marker and logs the exception
                            // with a fixed prefix. A file that was already created may be left
                            // partly written.
                            exportResult = (string)GetString(65022);
                            SetWorkerResult(e, new object[] { exportResult });
                            WriteDebugMessage(ConcatStrings(GetString(102238), ex.ToString()));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions that no branch catches are logged, and their message becomes the
                    // result string.
                    WriteDebugMessage(ConcatStrings(GetString(102316), ex.ToString()));
                    SetWorkerResult(e, GetExceptionMessage(ex));
                }
            }
            finally
            {
                // The last reader any branch opened is closed here, including after early returns.
                // Errors while closing are ignored.
                try
                {
                    if (reader != null)
                    {
                        CloseReader(reader);
                    }
                }
                catch
                {
                }
            }
        }
    }
}

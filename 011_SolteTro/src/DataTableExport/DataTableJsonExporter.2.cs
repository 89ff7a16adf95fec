/*
 * Runs one server exchange on a background worker and then turns its outcome into a JSON reply.
 * OnDoWork builds an HttpHandler carrying a header made from the request token and picks a GET or
 * a POST by comparing Mode with fixed strings. It stores in the worker result an error text, a
 * status string or a MemoryStream holding the response body, and it also sets lastSyncTicks from a
 * response header. OnWorkCompleted reads that result: a stream is parsed line by line into a JSON
 * array, some status strings load or save the data at outputPath, and most branches end by sending
 * JSON to replyTarget. Both handlers share Mode, LastWriteTicks, outputPath, dataSet and
 * replyTarget.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using SolteTro.LR;
using SolteTro.LR.DS;
using Newtonsoft.Json.Linq;
using Zoos_Http;

namespace DataTableExport
{
    internal partial class DataTableJsonExporter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Declared outside the try so the finally block can close it; only the GET branch
            // assigns it.
            StreamReader streamReader = null;
            try
            {
                var httpHandler = new HttpHandler();
                SetHandlerTimeout(httpHandler, 2);
                SetHandlerFlag(httpHandler, true);
                AddHeader(httpHandler, GetString(24132), GetRequestToken(GetPublicData()));
                var backgroundWorker = sender as BackgroundWorker;
                // Checked before any request, so a cancel asked for before the work starts sends
                // nothing over the network.
                if (IsCancellationPending(backgroundWorker))
                {
                    SetCancel(e, true);
                    return;
                }
                // This Mode returns at once without a request. OnWorkCompleted treats the same
                // string, GetString(757900), as the signal to load the local data from outputPath.
                if (CompareObjectEqual(Mode, GetString(373562)))
                {
                    SetResult(e, GetString(757900));
                    return;
                }
                if (ObjectEquals(Mode, GetString(24140)))
                {
                    // The GET argument is a single value; its ToString is URL-encoded as the last
                    // part of the query.
                    var text1 = GetArgument(e).ToString();
                    // The URL joins the server url, the service path, the site id, Mode,
                    // LastWriteTicks and the formatted stamp. The POST branch builds the same URL
                    // and differs only in the last encoded value.
                    streamReader = (StreamReader)SendGet(httpHandler, ConcatValues(new object[]
                    {
                        ((PublicData)GetPublicData()).serverurl, GetString(507414), GetServicePath(), GetString(47602), PublicData.siteid,
                        GetString(47620), Mode, GetString(507458), (object)LastWriteTicks, GetString(2346),
                        FormatStamp(GetStamp()), GetString(377248), UrlEncode(text1)
                    }));
                }
                else if (ObjectEquals(Mode, GetString(128250)))
                {
                    // The POST argument must be an object array whose element 0 is the
                    // MemoryStream sent as the body and whose element 1 is the text for the query.
                    var objArray = (object[])GetArgument(e);
                    // Returning here sets no result, so OnWorkCompleted sees null and replies with
                    // the empty-result message.
                    if (objArray.Length < 2)
                        return;
                    var memoryStream = (MemoryStream)objArray[0];
                    var text2 = objArray[1].ToString();
                    AttachStream(httpHandler, GetString(757924), memoryStream);
                    SendPost(httpHandler, ConcatValues(new object[]
                    {
                        ((PublicData)GetPublicData()).serverurl, GetString(507414), GetServicePath(), GetString(47602), PublicData.siteid,
                        GetString(47620), Mode, GetString(507458), (object)LastWriteTicks, GetString(2346),
                        FormatStamp(GetStamp()), GetString(377248), UrlEncode(text2)
                    }));
                    // The caller's stream is disposed here once it has been sent, so the caller
                    // must not use it again.
                    DisposeStream(memoryStream);
                }
                // A cancel that arrives during the request discards whatever the server returned.
                if (IsCancellationPending(backgroundWorker))
                {
                    SetCancel(e, true);
                    return;
                }
                if (HasError(httpHandler))
                {
                    // The handler's error text becomes the result. In OnWorkCompleted it matches
                    // none of the known status strings and ends with the failure status.
                    SetResult(e, GetError(httpHandler));
                    return;
                }
                // Only the two accepted header values lead to reading the body. Any other value,
                // null included, is passed on as the result, and null produces the empty-result
                // reply.
                var str = (string)GetHeader(GetResponseHeaders(httpHandler), GetString(14742));
                if (str != null && (StringEquals(str, GetString(757936)) || StringEquals(str, GetString(757970))))
                {
                    // A header that cannot be converted throws here, and the exception is logged
                    // by the catch below.
                    lastSyncTicks = ToInt64(GetHeader(GetResponseHeaders(httpHandler), GetString(24152)));
                    var memoryStream = (MemoryStream)ReadResponse(httpHandler, streamReader, false);
                    if (GetLength(memoryStream) > 0L)
                    {
                        SetResult(e, memoryStream);
                        return;
                    }
                    // An empty body is reported as GetString(129226), which OnWorkCompleted maps
                    // to the failure status.
                    SetResult(e, GetString(129226));
                    DisposeStream(memoryStream);
                }
                else
                {
                    SetResult(e, str);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its message and stack trace. No result is set here,
                // so the completion handler usually sees null.
                WriteLog(ConcatText(GetString(758002), GetMessage(ex), GetString(28282), GetStackTrace(ex)));
            }
            finally
            {
                // Errors while closing are swallowed so that they cannot escape the finally block.
                try
                {
                    if (streamReader != null)
                        CloseReader(streamReader);
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run sends no reply.
                if (IsCancelled(e))
                    return;
                // An exception reported by the worker is sent as its message under
                // GetString(221660), with the same reply name as the empty-result case.
                if (GetRunError(e) != null)
                {
                    var jobject1 = new JObject();
                    SetProperty(jobject1, GetString(221660), ToJValue(GetMessage(GetRunError(e))));
                    SendReply(replyTarget, GetString(758066), ToJson(jobject1));
                    return;
                }
                if (GetRunResult(e) == null)
                {
                    var jobject1 = new JObject();
                    SetProperty(jobject1, GetString(221660), ToJValue(GetEmptyResultMessage()));
                    SendReply(replyTarget, GetString(758066), ToJson(jobject1));
                    return;
                }
                // The type must match MemoryStream exactly; a subclass would fall through to the
                // string branch.
                if (GetRunResult(e).GetType() == typeof(MemoryStream))
                {
                    var memoryStream = (MemoryStream)GetRunResult(e);
                    // Fields in each line are separated by a single space, so two spaces in a row
                    // give an empty field.
                    var ch = ' ';
                    var streamReader = new StreamReader((Stream)memoryStream);
                    var jobject1 = new JObject();
                    var jarray = new JArray();
                    SetProperty(jobject1, GetString(221076), ToJValue(GetString(52300)));
                    string line;
                    while ((line = (string)ReadLine(streamReader)) != null)
                    {
                        var strArray = (string[])SplitText(line, new char[] { ch });
                        // At least eight fields are needed because indexes 0 to 7 are read;
                        // shorter lines are skipped quietly. Field 3 is never read.
                        if (strArray.Length <= 7)
                            continue;
                        try
                        {
                            var jobject2 = new JObject();
                            SetProperty(jobject2, GetString(14698), ToJValue(TrimField(strArray[0])));
                            SetProperty(jobject2, GetString(16766), ToJValue(ReplaceText(TrimField(strArray[1]), GetString(50270), GetString(701504))));
                            // A blank field 2 is stored as the number -1 instead of text.
                            if (IsBlank(strArray[2]))
                                SetProperty(jobject2, GetString(439170), ToJNumber(-1));
                            else
                                SetProperty(jobject2, GetString(439170), ToJValue(TrimField(strArray[2])));
                            SetProperty(jobject2, GetString(439190), ToJValue(TrimField(strArray[4])));
                            SetProperty(jobject2, GetString(439212), ToJValue(TrimField(strArray[5])));
                            // The computed field is left empty when field 4 or field 5 is empty.
                            // For example, "3" and "5" lead to CalculateValue(3, 5, defaultValue).
                            if (!TextDiffers(strArray[4], "") || !TextDiffers(strArray[5], ""))
                            {
                                SetProperty(jobject2, GetString(24068), ToJValue(""));
                            }
                            else
                            {
                                // Reads back the trimmed values just stored. Text that is not
                                // numeric throws, and the catch below drops the line.
                                int first = ToInt32(GetProperty(jobject2, GetString(439190)));
                                int second = ToInt32(GetProperty(jobject2, GetString(439212)));
                                SetProperty(jobject2, GetString(24068), ToJValue(TrimField(CalculateValue(first, second, defaultValue))));
                            }
                            SetProperty(jobject2, GetString(1238), ToJValue(ReplaceText(strArray[6], GetString(50270), GetString(701504))));
                            SetProperty(jobject2, GetString(439224), ToJValue(TrimField(strArray[7])));
                            AddItem(jarray, jobject2);
                        }
                        catch
                        {
                            // A failed line is left out and turns the overall status to failure;
                            // later good lines are still added, and the status is never set back.
                            SetProperty(jobject1, GetString(221076), ToJValue(GetString(52252)));
                        }
                    }
                    // The array is attached even when some lines failed.
                    SetProperty(jobject1, GetString(221660), jarray);
                    SendReply(replyTarget, GetString(758122), ToJson(jobject1));
                    CloseReader(streamReader);
                    DisposeStream(memoryStream);
                }
                else
                {
                    var jobject1 = new JObject();
                    // These two status strings mean the server sent no rows to parse, so the rows
                    // are read from the data saved at outputPath.
                    if (StringEquals(GetRunResult(e).ToString(), GetString(623690)) || StringEquals(GetRunResult(e).ToString(), GetString(757900)))
                    {
                        var jobject2 = new JObject();
                        var jarray = new JArray();
                        SetProperty(jobject2, GetString(221076), ToJValue(GetString(52300)));
                        var dataTable = (CannDS)LoadData(outputPath);
                        try
                        {
                            foreach (DataRow dataRow in (IEnumerable)GetRows(dataTable))
                            {
                                var jobject3 = new JObject();
                                // The same fields as in the stream branch, but numeric columns
                                // become JSON numbers here rather than text.
                                SetProperty(jobject3, GetString(14698), ToJNumber(ToNumber(GetField(dataRow, GetString(14698)))));
                                SetProperty(jobject3, GetString(16766), ToJValue(ReplaceText(GetField(dataRow, GetString(16766)).ToString(), GetString(50270), GetString(701504))));
                                if (IsBlank(ToText(GetField(dataRow, GetString(439170)))))
                                    SetProperty(jobject3, GetString(439170), ToJNumber(-1));
                                else
                                    SetProperty(jobject3, GetString(439170), ToJNumber(ToInt32(GetField(dataRow, GetString(439170)))));
                                SetProperty(jobject3, GetString(439190), ToJNumber(ToNumber(GetField(dataRow, GetString(439190)))));
                                SetProperty(jobject3, GetString(439212), ToJNumber(ToNumber(GetField(dataRow, GetString(439212)))));
                                // The blank test uses each value's ToString, so DBNull counts as
                                // empty as well.
                                if (!TextDiffers(GetField(dataRow, GetString(439190)).ToString(), "") || !TextDiffers(GetField(dataRow, GetString(439212)).ToString(), ""))
                                {
                                    SetProperty(jobject3, GetString(24068), ToJValue(""));
                                }
                                else
                                {
                                    int first = ToInt32(GetProperty(jobject3, GetString(439190)));
                                    int second = ToInt32(GetProperty(jobject3, GetString(439212)));
                                    // Unlike the stream branch, the calculated value is not
                                    // trimmed.
                                    SetProperty(jobject3, GetString(24068), ToJValue(CalculateValue(first, second, defaultValue)));
                                }
                                SetProperty(jobject3, GetString(1238), ToJValue(ReplaceText(CleanText(GetField(dataRow, GetString(1238)).ToString()), GetString(50270), GetString(701504))));
                                SetProperty(jobject3, GetString(439224), ToJNumber(ToNumber(GetField(dataRow, GetString(439224)))));
                                AddItem(jarray, jobject3);
                            }
                            // The array is attached only if every row converted; one failing row
                            // leaves the reply with no array and the failure status.
                            SetProperty(jobject2, GetString(221660), jarray);
                        }
                        catch
                        {
                            SetProperty(jobject2, GetString(221076), ToJValue(GetString(52252)));
                        }
                        // The reply is sent whether the conversion worked or not.
                        SendReply(replyTarget, GetString(758122), ToJson(jobject2));
                        return;
                    }
                    if (StringEquals(GetRunResult(e).ToString(), GetString(129226)))
                    {
                        SetProperty(jobject1, GetString(221076), ToJValue(GetString(52252)));
                    }
                    else if (StringEquals(GetRunResult(e).ToString(), GetString(129246)))
                    {
                        // Saves dataSet to outputPath and sets the file's last write time to
                        // LastWriteTicks, so that value is tied to the saved copy.
                        SaveData(dataSet, outputPath);
                        SetLastWriteTime(outputPath, new DateTime(LastWriteTicks));
                        SetProperty(jobject1, GetString(221076), ToJValue(GetString(52300)));
                    }
                    else if (ObjectEquals(Mode, GetString(758172)))
                    {
                        SetProperty(jobject1, GetString(221076), ToJValue(GetString(52252)));
                    }
                    else
                    {
                        SetProperty(jobject1, GetString(221076), ToJValue(GetString(52252)));
                    }
                    // Status-only replies use a different reply name from the replies carrying an
                    // array.
                    SendReply(replyTarget, GetString(758186), ToJson(jobject1));
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged only, and no reply is sent.
                WriteLog(ConcatText(GetString(47868), GetMessage(ex), GetString(28282), GetStackTrace(ex)));
            }
        }
    }
}

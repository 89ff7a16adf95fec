/*
 * Runs the dialog's background network work, choosing one of several jobs by the string in
 * ISfSs9BECIH, which the caller must set before starting the worker. Each job turns e.Argument
 * into a request to the server's LiveMMService webM API, sends it through wwHttp, and puts a
 * result in e.Result for the completion handler. Two jobs write the outcome into the local contact
 * store through ContactsFrm, one saves and opens an exported file, and one returns an array of
 * strings. The type placed in e.Result differs by job and by outcome, so the completion handler
 * must check it before casting.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolteTro;
using Zoos_Http;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using System.Web.UI.WebControls;
using NPOI.SS.Formula;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.Util;
using System.Diagnostics.Eventing.Reader;
using static NPOI.HSSF.Util.HSSFColor;

namespace SolteTro.LR.Dialog
{
    public partial class ChangeCname : Form
    {
       /// <summary>
       /// Each branch ends with a return, so only the first matching mode runs; an unmatched mode
       /// leaves e.Result null. Any exception is caught below, logged, and its message becomes the
       /// result.
       /// </summary>
       private void bgWorker_DoWork( object sender, DoWorkEventArgs e)
        {
            // This is null when the sender is not a BackgroundWorker; each cancellation check
            // tests the sender type first so it never dereferences null.
            var worker = sender as BackgroundWorker;
            HttpResult result = default(HttpResult);
            // This is declared outside the try so the finally block can dispose it; only the
            // export job assigns it.
            StreamReader reader = default(StreamReader);
            try
            {
                if (this.ISfSs9BECIH == "loadCname")
                {
                    // Passes the argument straight through, so the completion handler gets back
                    // exactly what was handed to RunWorkerAsync.
                    e.Result = e.Argument;
                    return;
                }
                if (this.ISfSs9BECIH == "changecname")
                {
                    // Expects an object array of at least 26 items; a shorter array throws
                    // IndexOutOfRangeException, and a null item throws on ToString. Both are
                    // caught below.
                    var values = (object[])e.Argument;

                    MemoryStream source = new MemoryStream();
                    StreamWriter writer = new StreamWriter(source);
                    string separator = " ";
                    // Builds one line by trimming each value and joining with single spaces. For
                    // example, " Li " and "Wang " give "Li Wang". Spaces inside a value are kept
                    // as they are.
                    string content = values[0].ToString().Trim();
                    content = string.Concat(content, separator, values[1].ToString().Trim());
                    content = string.Concat(content, separator, values[2].ToString().Trim());
                    content = string.Concat(content, separator, values[3].ToString().Trim());
                    content = string.Concat(content, separator, values[4].ToString().Trim());
                    content = string.Concat(content, separator, values[5].ToString().Trim());
                    content = string.Concat(content, separator, values[6].ToString().Trim());
                    content = string.Concat(content, separator, values[7].ToString().Trim());
                    content = string.Concat(content, separator, values[8].ToString().Trim());
                    content = string.Concat(content, separator, values[9].ToString().Trim());
                    content = string.Concat(content, separator, values[10].ToString().Trim());
                    content = string.Concat(content, separator, values[11].ToString().Trim());
                    content = string.Concat(content, separator, values[12].ToString().Trim());
                    content = string.Concat(content, separator, values[13].ToString().Trim());
                    content = string.Concat(content, separator, values[14].ToString().Trim());
                    content = string.Concat(content, separator, values[15].ToString().Trim());
                    content = string.Concat(content, separator, values[16].ToString().Trim());
                    content = string.Concat(content, separator, values[17].ToString().Trim());
                    content = string.Concat(content, separator, values[18].ToString().Trim());
                    content = string.Concat(content, separator, values[19].ToString().Trim());
                    content = string.Concat(content, separator, values[20].ToString().Trim());
                    content = string.Concat(content, separator, values[21].ToString().Trim());
                    content = string.Concat(content, separator, values[22].ToString().Trim());
                    content = string.Concat(content, separator, values[23].ToString().Trim());
                    content = string.Concat(content, separator, values[24].ToString().Trim());
                    content = string.Concat(content, separator, values[25].ToString().Trim());

                    // Flush is needed so the text is actually in the memory stream before it is
                    // compressed; the writer's default encoding is UTF-8 without a byte order
                    // mark.
                    writer.Write(content);
                    writer.Flush();

                    MemoryStream packed = new MemoryStream();
                    // The compressed bytes are sent as the multipart field "file", with site and
                    // sn as form fields.
                    ZipHelper.Compress(source, packed);

                    wwHttp http = new wwHttp();
                    http.HttpMode = HttpMode.POST;
                    http.AddPostFileBytes("file", packed);
                    http.Data.Add("site", PublicData.siteid);
                    http.Data.Add("sn", ((PublicData)publicData).sn);
                    http.UrlEncoding = UrlEncoding.UTF8;
                    // A new GUID is added as the last path segment, so each request URL is unique.
                    http.Url = string.Format("{0}/LiveMMService/api/webM/{1}/{2}", ((PublicData)publicData).serverurl, "uploadlrampcpicxoexx", Guid.NewGuid());
                    // Cancellation is checked only once, after the request is built and before it
                    // is sent; once sending has started the job runs to the end.
                    if (sender is BackgroundWorker && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // A true return from SendWait is handled as failure, and the error text, a
                    // string, becomes the result.
                    if (http.SendWait())
                    {
                        e.Result = http.GetError();
                        return;
                    }

                    // Reads the reply fields at /upload/r and /upload/contactid; the contact id is
                    // used below as the key of the new local row.
                    result.r = http.Get("/upload/r");
                    result.contactid = http.Get("/upload/contactid");
                    result.otherdata = e.Argument;
                    // The result is set before the local database write. If that write throws, the
                    // catch replaces it with the exception message, even though the server has
                    // already accepted the change.
                    e.Result = result;
                    if (result.r == "true")
                    {
                        // Only on a reply of exactly "true". Items 17 and 20 and the returned
                        // contact id must parse as Int32, or a FormatException ends the job
                        // through the catch.
                        ContactsFrm.AddContactToLocalDB(Convert.ToInt32(result.contactid), values[0].ToString(), values[1].ToString(), values[2].ToString(), values[3].ToString(), values[4].ToString(), values[5].ToString(), values[6].ToString(), values[7].ToString(), values[8].ToString(), values[9].ToString(), values[10].ToString(), values[11].ToString(), values[12].ToString(), values[13].ToString(), values[14].ToString(), values[15].ToString(), values[16].ToString(), Convert.ToInt32(values[17].ToString()), values[18].ToString(), values[19].ToString(), Convert.ToInt32(values[20].ToString()), values[21].ToString(), values[22].ToString(), values[23].ToString(), values[24].ToString(), values[25].ToString());
                    }
                    return;
                }
                if (this.ISfSs9BECIH == "changecnamelr")
                {
                    // Expects at least 27 items: the same fields as the add job, plus items 25 and
                    // 26, with item 24 holding the existing contact id.
                    var values = (object[])e.Argument;

                    MemoryStream source = new MemoryStream();
                    StreamWriter writer = new StreamWriter(source);
                    string separator = " ";
                    string content = values[0].ToString().Trim();
                    content = string.Concat(content, separator, values[1].ToString().Trim());
                    content = string.Concat(content, separator, values[2].ToString().Trim());
                    content = string.Concat(content, separator, values[3].ToString().Trim());
                    content = string.Concat(content, separator, values[4].ToString().Trim());
                    content = string.Concat(content, separator, values[5].ToString().Trim());
                    content = string.Concat(content, separator, values[6].ToString().Trim());
                    content = string.Concat(content, separator, values[7].ToString().Trim());
                    content = string.Concat(content, separator, values[8].ToString().Trim());
                    content = string.Concat(content, separator, values[9].ToString().Trim());
                    content = string.Concat(content, separator, values[10].ToString().Trim());
                    content = string.Concat(content, separator, values[11].ToString().Trim());
                    content = string.Concat(content, separator, values[12].ToString().Trim());
                    content = string.Concat(content, separator, values[13].ToString().Trim());
                    content = string.Concat(content, separator, values[14].ToString().Trim());
                    content = string.Concat(content, separator, values[15].ToString().Trim());
                    content = string.Concat(content, separator, values[16].ToString().Trim());
                    content = string.Concat(content, separator, values[17].ToString().Trim());
                    content = string.Concat(content, separator, values[18].ToString().Trim());
                    content = string.Concat(content, separator, values[19].ToString().Trim());
                    content = string.Concat(content, separator, values[20].ToString().Trim());
                    content = string.Concat(content, separator, values[21].ToString().Trim());
                    content = string.Concat(content, separator, values[22].ToString().Trim());
                    content = string.Concat(content, separator, values[23].ToString().Trim());
                    content = string.Concat(content, separator, values[24].ToString().Trim());
                    content = string.Concat(content, separator, values[25].ToString().Trim());
                    // Unlike the add job, this line joins 27 values, so items 24, 25 and 26 are
                    // all sent to the server.
                    content = string.Concat(content, separator, values[26].ToString().Trim());

                    writer.Write(content);
                    writer.Flush();

                    MemoryStream packed = new MemoryStream();
                    ZipHelper.Compress(source, packed);

                    wwHttp http = new wwHttp();
                    http.HttpMode = HttpMode.POST;
                    http.AddPostFileBytes("file", packed);
                    http.Data.Add("site", PublicData.siteid);
                    http.Data.Add("sn", ((PublicData)publicData).sn);
                    http.UrlEncoding = UrlEncoding.UTF8;
                    // This endpoint name differs from the add job's only by the "lr" suffix.
                    http.Url = string.Format("{0}/LiveMMService/api/webM/{1}/{2}", ((PublicData)publicData).serverurl, "uploadlrampcpicxoexxlr", Guid.NewGuid());
                    if (sender is BackgroundWorker && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (http.SendWait())
                    {
                        e.Result = http.GetError();
                        return;
                    }

                    // No contact id is read here, because the row to update is already identified
                    // by item 24.
                    result.r = http.Get("/upload/r");
                    result.otherdata = e.Argument;
                    e.Result = result;
                    if (result.r == "true")
                    {
                        // Passes item 24 as the id and items 25 and 26 in the last two places. For
                        // the local update, the values go in the same order as for the add, with
                        // item 24 taken out of the list.
                        ContactsFrm.UpdteContactToLocalDB(Convert.ToInt32(values[24].ToString()), values[0].ToString(), values[1].ToString(), values[2].ToString(), values[3].ToString(), values[4].ToString(), values[5].ToString(), values[6].ToString(), values[7].ToString(), values[8].ToString(), values[9].ToString(), values[10].ToString(), values[11].ToString(), values[12].ToString(), values[13].ToString(), values[14].ToString(), values[15].ToString(), values[16].ToString(), Convert.ToInt32(values[17].ToString()), values[18].ToString(), values[19].ToString(), Convert.ToInt32(values[20].ToString()), values[21].ToString(), values[22].ToString(), values[25].ToString(), values[26].ToString());
                    }
                    return;
                }
                if (this.ISfSs9BECIH == "delexiaoxitemp")
                {
                    // The argument is the contact id, sent as the form field contactid; it must
                    // parse as Int32 for the local delete.
                    string exiaoxitempid = e.Argument.ToString();
                    wwHttp deleteHttp = new wwHttp();
                    deleteHttp.HttpMode = HttpMode.POST;
                    deleteHttp.Data.Add("contactid", exiaoxitempid);
                    deleteHttp.Data.Add("site", PublicData.siteid);
                    deleteHttp.Data.Add("sn", ((PublicData)publicData).sn);
                    deleteHttp.UrlEncoding = UrlEncoding.UTF8;
                    deleteHttp.Url = string.Format("{0}/LiveMMService/api/webM/{1}/{2}", ((PublicData)publicData).serverurl, "delexiaoxitemp", Guid.NewGuid());
                    if (sender is BackgroundWorker && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Same failure rule as above: a true return from SendWait makes the error text
                    // the result.
                    if (deleteHttp.SendWait())
                    {
                        e.Result = deleteHttp.GetError();
                        return;
                    }
                    else
                    {
                        // The raw reply text at /upload/r becomes the result, so the completion
                        // handler sees a string here.
                        e.Result = deleteHttp.Get("/upload/r");

                        // The local row is removed only when the reply is exactly "false"; any
                        // other reply leaves the local store as it is.
                        if (e.Result.ToString() == "false")
                        {
                            ContactsFrm.DeleteContactToLocalDB(Convert.ToInt32(exiaoxitempid));
                        }

                    }
                    return;
                    
                }

                if(this.ISfSs9BECIH == "outputbm")
                {
                    // Item 0 is sent as site, in place of PublicData.siteid, and item 1 is sent as
                    // relation.
                    object[] exportArgs = (object[])e.Argument;

                    wwHttp exportHttp = new wwHttp();
                    exportHttp.HttpMode = HttpMode.POST;
                    exportHttp.Data.Add("site", exportArgs[0].ToString());
                    exportHttp.Data.Add("relation", exportArgs[1].ToString());
                    exportHttp.Data.Add("sn", ((PublicData)publicData).sn);
                    exportHttp.UrlEncoding = UrlEncoding.UTF8;
                    exportHttp.Url = string.Format("{0}/LiveMMService/api/webM/{1}/{2}", ((PublicData)publicData).serverurl, "getlrrealnameerpdata", Guid.NewGuid());
                    // The response stream is kept in the outer reader, so it is disposed in
                    // finally on every path, including cancellation and errors.
                    reader = exportHttp.getStreamContent();
                    // This check comes after the request has already been made, so cancelling here
                    // only skips reading and saving the result.
                    if (sender is BackgroundWorker && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // The request is treated as failed whenever GetError returns text that is not
                    // empty.
                    if (!string.IsNullOrEmpty(exportHttp.GetError()))
                    {
                        e.Result = exportHttp.GetError();
                        return;
                    }
                    // The reply code becomes the result first. If it matches but the stream turns
                    // out empty, that code is what the completion handler receives.
                    e.Result = exportHttp.Get("/upload/r");
                    if (e.Result.ToString() == "SUCCESS_PLACEHOLDER")
                    {
                        // The path node is read before the stream is consumed, and GetExportPath
                        // uses it later to find the file to open.
                        string exportPath = exportHttp.Get("PATH_NODE_PLACEHOLDER");
                        MemoryStream exportData = exportHttp.ReadStream(reader, false);
                        if (exportData.Length > 0)
                        {
                            // The file is opened only when SaveExport reports the success string;
                            // otherwise the result is replaced with the failure string.
                            if (SaveExport(exportData) == "RESULT_OK_PLACEHOLDER")
                            {
                                OpenExportedFile(GetExportPath(exportPath));
                                e.Result = "EXPORTED_PLACEHOLDER";
                            }
                            else
                            {
                                e.Result = "EXPORT_FAILED_PLACEHOLDER";
                            }
                        }
                    }
                    else
                    {
                        // Any reply code other than the expected one gives the same fixed result,
                        // and the server's own code is dropped.
                        e.Result = "NO_DATA_PLACEHOLDER";
                    }
                    return;

                }

                if (this.ISfSs9BECIH == "MODE_PLACEHOLDER")
                {
                    // Expects a string array of at least two items, and both are sent back in the
                    // success result.
                    string[] registerArgs = (string[])e.Argument;
                    wwHttp registerHttp = new wwHttp();
                    // In this job cancellation is checked before anything is built or sent.
                    if (sender is BackgroundWorker && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    registerHttp.HttpMode = HttpMode.POST;
                    registerHttp.UrlEncoding = UrlEncoding.UTF8;
                    using (MemoryStream source = new MemoryStream())
                    {
                        using (StreamWriter writer = new StreamWriter(source))
                        {
                            // The five parts are written one after another with no separator: the
                            // encrypted site id, argument 0, sn, argument 1, and the encrypted
                            // machine code.
                            writer.Write(SecurityHelper.Encrypt(PublicData.siteid, SecurityHelper.KeyType.Default));
                            writer.Write(registerArgs[0]);
                            writer.Write(((PublicData)publicData).sn);
                            writer.Write(registerArgs[1]);
                            writer.Write(SecurityHelper.Encrypt(ClientInfo.Current.MachineCode, SecurityHelper.KeyType.Default));
                            writer.Flush();

                            MemoryStream packed = new MemoryStream();
                            ZipHelper.Compress(source, packed);
                            // The packed stream is attached while the writer and source are still
                            // open; leaving the using blocks then disposes them.
                            registerHttp.AddPostFileBytes("FILE_FIELD_PLACEHOLDER", packed);
                        }
                    }
                    registerHttp.Url = string.Format("{0}/LiveMMService/api/webM/{1}/{2}", ((PublicData)publicData).serverurl, "ENDPOINT_PLACEHOLDER", Guid.NewGuid());
                    // SendAndGet returns the reply body, and GetError is checked next, before the
                    // body is used.
                    string response = registerHttp.SendAndGet();
                    if (!string.IsNullOrEmpty(registerHttp.GetError()))
                    {
                        // Failure results are two-item arrays: the failure marker, then the error
                        // text or the empty-response text.
                        e.Result = new string[2] { "RESULT_FAIL_PLACEHOLDER", registerHttp.GetError() };
                        return;
                    }
                    if (string.IsNullOrEmpty(response))
                    {
                        e.Result = new string[2] { "RESULT_FAIL_PLACEHOLDER", "EMPTY_RESPONSE_PLACEHOLDER" };
                        return;
                    }
                    // A success result is a four-item array: the marker, the reply body, and the
                    // two input arguments, so the handler can use them without keeping its own
                    // copy.
                    e.Result = new string[4] { "RESULT_OK_PLACEHOLDER", response, registerArgs[0], registerArgs[1] };
                    return;
                }
            }
            catch (Exception ex)
            {
                // The full exception, with its stack, goes to the log, while only the message text
                // goes to the completion handler as a string result.
                WriteLog(string.Concat("ChangeCnamels 1277:", ex.ToString()));
                e.Result = ex.Message;
            }
            finally
            {
                // Only the export job sets reader; for every other job it stays null and this is
                // skipped.
                if (reader != null)
                {
                    reader.Dispose();
                }

            }
        }
                    
    }
}

/*
 * Runs as a BackgroundWorker's work handler and picks one of three jobs by the value of
 * GWg6IdP3eh6. "0" writes the rows of tE66IQwFF32.LogAction into a spreadsheet through NPOIHelper,
 * using the visible columns of WG26Iuv0FTQ. "1" loads a DSLog for a date range through
 * dataInLiverec. Any other value walks month by month from a start date to an end date and posts a
 * small text payload to the server for each month. The caller passes an object array in
 * b.Argument, and the outcome goes back through b.Result as an array whose first element is a
 * status string. The stream reader is declared outside the try so the finally block can dispose
 * the last response stream on every exit path.
 */
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using SolteTro.LR.DS.DSLogTableAdapters;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Zoos_Http;
using System.Diagnostics;
using Zoos_Uniq;
using Newtonsoft.Json;
using System.Data.SQLite;
namespace SolteTro.LR.Dialog
{
    public partial class frmConfigLog : Form
    {
        private void backgroundWorkerLog_DoWork(object a, DoWorkEventArgs b) {
            System.IO.StreamReader streamReader;
            object[] objs;
            {
                // The argument array carries two DateTime values at indexes 0 and 1 and a
                // string-like value at index 2; each branch below reads the parts it needs.
                objs = (object[]) b.Argument;
                BackgroundWorker worker = a as BackgroundWorker;
                streamReader = null;
                // The worker thread gets the culture named by the Locale enum member for
                // PublicData.Language, so the date strings written during export follow the user's
                // language rather than the thread default.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Enum.GetName(typeof(LiveRec.DataType.Locale), PublicData.Language));
            }
            try
            {
                try {
                    if (GWg6IdP3eh6 == "0") {
                        string SearchKey = objs[2].ToString();
                        bool bExcelLow2007 = false;
                        NPOIHelper exl = new NPOIHelper();
                        // The value at index 2 is handed to Create here and returned unchanged in
                        // the success result, so the caller gets back the same value it supplied.
                        exl.Create(SearchKey);
                        int iFirst = 0;
                        try
                        {
                            // Reads the in-memory LogAction table; the using block releases the
                            // reader even when a row throws part way through.
                            using (DataTableReader reader = (DataTableReader) ((DataTable) tE66IQwFF32.LogAction).CreateDataReader())
                            {
                                int nFindIdx = 0;
                                // HasRows decides both whether Done is called and which status is
                                // returned: "1" with the key when there were rows, "2" when the
                                // table was empty.
                                bExcelLow2007 = reader.HasRows;
                                while (reader.Read())
                                {
                                    // Starts a new sheet on the first row and whenever 59999 rows
                                    // have gone into the current one. For example, rows 0 to 59998
                                    // fill Sheet1 at spreadsheet rows 1 to 59999 under the header.
                                    // The counter then reaches 59999, is reset to 0, and Sheet2
                                    // begins with its own header row.
                                    if (nFindIdx == 59999 | nFindIdx == 0)
                                    {
                                        nFindIdx = 0;
                                        iFirst += 1;
                                        int iFirstRow = 0;
                                        // Writes the header row (row 0) of the new sheet. The
                                        // header text of each visible grid column goes into the
                                        // next free spreadsheet column, so hidden grid columns
                                        // leave no gaps.
                                        for (int iFirstCol = 0; !(iFirstCol >= (this.WG26Iuv0FTQ.Columns.Count)); iFirstCol++)
                                        {
                                            try
                                            {
                                                // The continue inside the try skips hidden columns
                                                // without touching the column counter.
                                                if ((this.WG26Iuv0FTQ.Columns[iFirstCol].Visible == false))
                                                    continue;
                                                exl.WriteCell(("Sheet" + iFirst), 0, iFirstRow, this.WG26Iuv0FTQ.Columns[iFirstCol].HeaderText);
                                                // The counter only moves on after a successful
                                                // write. A failed header cell is shown to the user
                                                // and logged, and the loop carries on with the next
                                                // column.
                                                iFirstRow += 1;
                                            } catch (System.Exception exp) {
                                                MessageBox.Show(exp.Message);
                                                WriteLog(exp);
                                            }
                                        }
                                        // The format call runs once per sheet, right after its
                                        // header row is complete.
                                        exl.cellFormat(("Sheet" + iFirst), 17);
                                    }
                                    // iColIndex advances once per visible column, including one
                                    // whose DataPropertyName matches no case below. That keeps
                                    // every data cell under the header written for the same grid
                                    // column; an unmatched column just leaves its cell empty.
                                    int iColIndex = 0;
                                    for (int iCol = 0; !(iCol >= (this.WG26Iuv0FTQ.Columns.Count)); iCol++)
                                    {
                                        string nFindValue = "";
                                        if (!((this.WG26Iuv0FTQ.Columns[iCol].Visible == false)))
                                        {
                                            string propName = this.WG26Iuv0FTQ.Columns[iCol].DataPropertyName;
                                            switch (propName)
                                            {
                                                case ("sn"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    // Data rows are offset by one so row 0 of each sheet
                                                    // stays the header.
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("fromu"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("touser"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("action"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("content"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("result"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("srcfile"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("srcfilemd5"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("destfile"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("destfilemd5"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("remark"):
                                                    nFindValue = reader[propName].ToString().Trim();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                                case ("lasttime"):
                                                    // lasttime is the only field converted rather than
                                                    // trimmed. Convert.ToDateTime followed by ToString
                                                    // formats it with the culture set above. A value
                                                    // that cannot convert throws into the catch below,
                                                    // which stops the export after the rows already
                                                    // written.
                                                    nFindValue = Convert.ToDateTime(reader[propName]).ToString();
                                                    exl.WriteCell(("Sheet" + iFirst), (nFindIdx + 1), iColIndex, nFindValue);
                                                    break;
                                            }
                                            iColIndex++;
                                        }
                                    }
                                    nFindIdx++;
                                }
                            }
                        } catch (System.Exception expRead) {
                            // A read or conversion failure is only written to debug output. The
                            // code after this still saves and reports based on whether rows
                            // existed.
                            Debug.WriteLine(expRead.ToString());
                        }
                        try
                        {
                            if (bExcelLow2007)
                            {
                                exl.Done();
                            }
                        } catch (System.Exception exp1) {
                            b.Result = "0";
                            WriteLog(exp1);
                        }
                        if (bExcelLow2007)
                        {
                            b.Result = new string[] {
                                "1",
                                objs[2].ToString()};
                        }
                        else
                        {
                            b.Result = new string[] {
                                "2"};
                        }
                    }
                    else if (string.Compare(GWg6IdP3eh6, "1") == 0)
                    {
                        // The date range and key are passed straight to dataInLiverec together
                        // with the fields kWH6IKteYdV and C0C6IYZTrHZ. The loaded DSLog goes back
                        // as the second element of a "2" result.
                        System.DateTime fx = (System.DateTime)objs[0];
                        System.DateTime f41 = (System.DateTime)objs[1];
                        string tagKey = objs[2].ToString();
                        SolteTro.LR.DS.DSLog dsResult = dataInLiverec(fx, f41, tagKey, kWH6IKteYdV, C0C6IYZTrHZ);
                        b.Result = new object[] {
                            "2",
                            dsResult};
                        // Returning here still runs the finally block.
                        return;
                    }
                    else
                    {
                        DateTime stUpload = (System.DateTime)objs[0];
                        DateTime endTime = (System.DateTime)objs[1];
                        // An unset start or end date marks the work as cancelled, so the
                        // completion handler sees a cancelled run instead of a result.
                        if (stUpload == System.DateTime.MinValue || endTime == System.DateTime.MinValue)
                        {
                            b.Cancel = true;
                            return;
                        }
                        string result = null;
                        // The loop covers every calendar month from the start month to the end
                        // month inclusive. The second clause keeps the end month even when endTime
                        // falls exactly on its first instant. For example, start 15 March and end
                        // 1 May give passes for 1 March, 1 April and 1 May. For 1 June, 1 June < 1
                        // May is false and 6 <= 5 is false, so the loop stops.
                        while (((stUpload < endTime) 
                                    || ((stUpload.Year == endTime.Year) 
                                    && (stUpload.Month <= endTime.Month))))
                        {
                            // The date is snapped to the first of the month. That makes the Ticks
                            // value sent to the server, and the AddMonths step at the end of the
                            // loop, always month-aligned.
                            stUpload = new System.DateTime(stUpload.Year, stUpload.Month, 1);
                            Zoos_Http.wwHttp httpHelper = null;
                            if ((httpHelper == null))
                            {
                                // A fresh client is built and configured on each pass before
                                // anything is posted.
                                httpHelper = new wwHttp();
                                httpHelper.Timeout = 180;
                                httpHelper.PostMode = 2;
                                httpHelper.UseCookies = true;
                            }
                            else
                            {
                                httpHelper.add_PostKeyValue("starttime", "");
                            }
                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                            {
                                using (System.IO.StreamWriter streamWrite = new System.IO.StreamWriter(stream))
                                {
                                    // The payload is the site id and the month's ticks on separate
                                    // lines, then the GWg6IdP3eh6 value. For "Admin" only,
                                    // elements 6 and 5 of the down ticks follow, and finally the
                                    // serial number. Nothing separates the last parts.
                                    streamWrite.Write((PublicData.siteid + "\n"));
                                    streamWrite.Write((stUpload.Ticks.ToString() + "\n"));
                                    streamWrite.Write(GWg6IdP3eh6);
                                    object[] downTicks = this.GetDownTicks(stUpload);
                                    // Without down ticks for this month the whole run stops with
                                    // status "0", the month, and a message; later months are not
                                    // attempted.
                                    if ((downTicks == null))
                                    {
                                        b.Result = new object[] {
                                            "0",
                                            stUpload,
                                            "Get ticks fail"};
                                        return;
                                    }
                                    if ((GWg6IdP3eh6 == "Admin"))
                                    {
                                        streamWrite.Write(downTicks[6]);
                                        streamWrite.Write(downTicks[5]);
                                    }
                                    streamWrite.Write(((PublicData)(PublicData.GetDataInstance())).sn);
                                    // Flush pushes the writer's buffered text into the memory
                                    // stream. Without it, WriteTo could copy an empty or partial
                                    // payload.
                                    streamWrite.Flush();
                                    System.IO.MemoryStream postData = new System.IO.MemoryStream();
                                    // The payload is copied into a separate stream because
                                    // disposing the writer at the end of these using blocks also
                                    // closes the original stream, before the post is sent.
                                    stream.WriteTo(postData);
                                    httpHelper.AddPostFile("logdata", postData);
                                }
                            }
                            string url = ((PublicData)(PublicData.GetDataInstance())).serverurl + "/Service/RemoteTask0019.ashx";
                            // The response reader is kept in the outer variable so the finally
                            // block can dispose it.
                            streamReader = httpHelper.GetUrlStream(url + PublicData.GetUrlParam());
                            if ((httpHelper.Error == true))
                            {
                                b.Result = new object[] {
                                    "0",
                                    stUpload,
                                    httpHelper.ErrorMessage};
                                return;
                            }
                            // The server reports its outcome in the "result" response header; the
                            // body is only inspected on the path below.
                            result = httpHelper.WebResponse.GetResponseHeader("result");
                            if (String.IsNullOrEmpty(result))
                            {
                                b.Result = new object[] {
                                    "0",
                                    stUpload,
                                    "Server end"};
                                return;
                            }
                            // A result starting with "fail" or "false" lets the loop move on to
                            // the next month. Any other non-empty value stops the run with status
                            // "0", the month, and that value as the message.
                            if (((result.StartsWith("fail") == true) 
                                        || (result.StartsWith("false") == true)))
                            {
                                System.IO.MemoryStream ms = (System.IO.MemoryStream)httpHelper.CheckZip(streamReader, false);
                                if ((ms.Length > 0))
                                {
                                    ms.Close();
                                    if (result == "nofile")
                                    {
                                        // srv_ticks is converted to UInt32 and logdata to Int64. A
                                        // header that is missing or does not parse throws into the
                                        // outer catch, ending the run with status "0".
                                        FormatTime(stUpload, new object[] {
                                            Convert.ToUInt32(httpHelper.WebResponse.GetResponseHeader("srv_ticks")),
                                            Convert.ToInt64(httpHelper.WebResponse.GetResponseHeader("logdata"))});
                                    }
                                }
                            }
                            else
                            {
                                b.Result = new object[] {
                                    "0",
                                    stUpload,
                                    result};
                                return;
                            }
                            // Because the date was snapped to day 1, this moves exactly one
                            // calendar month, for example from 1 April to 1 May.
                            stUpload = stUpload.AddMonths(1);
                        }
                        // Reached only after every month in the range has been posted without an
                        // early return.
                        b.Result = new object[] {
                            "2"};
                    }
                } catch (System.Exception e) {
                    // Any other exception also yields status "0". The current time is used in
                    // place of the month being processed, since that month is not known here.
                    b.Result = new object[] {
                        "0",
                        System.DateTime.Now,
                        e.Message};
                }
            }
            finally
            {
                // Disposes the response stream left by the last request, whichever way the method
                // exits.
                if ((streamReader != null))
                {
                    streamReader.Dispose();
                    streamReader = null;
                }
            }
        }
    }
}

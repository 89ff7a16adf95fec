/*
 * Runs the reserve form's background jobs, picking one by the form's act field and reporting back
 * only through e.Result or e.Cancel. TypeCode and Barcode query ReserveData directly.
 * TransToMachine posts a multipart payload to a web service. WorkMacTask exports the day's
 * Y_RESERVE rows from a temporary SQLite file into spreadsheet sheets. Any other act is posted as
 * form keys to the booking server with up to three attempts, its body is read into memory in
 * 1024-byte blocks, and the ret response header decides success before a per-act result array is
 * built.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Data.SQLite;
using System.Net;
using System.Data;

namespace SolteTro.LR.Reserve
{
    public partial class frmReserve
    {
        /// <summary>
        /// Result arrays start with a status: "OK", "ERR", "WORKING" when the form's Cancel flag
        /// stopped the work, or the server's own ret value. The other slots depend on act and echo
        /// parts of args, so the completion handler can tell which request an answer belongs to.
        /// </summary>
        private void bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker myBgw = sender as BackgroundWorker;

            // Declared outside the try so the outer finally can close it on any exit, including an
            // exception thrown during the download.
            StreamReader sr = null;      // 读取 HTTP 请求反馈流
            try
            {
                // GetPlan fills these with ReserveData.GetTicks before sending. The same values
                // that were posted are handed to SaveData along with the downloaded plan.
                long ticksr = 0, ticksl = 0;
                object[] args;

                args = (object[])e.Argument;

                // Local query with no network call: args holds two ints, two DateTimes and two
                // strings in that order. number is filled by reference and returned beside the
                // data set.
                if (act == "TypeCode")
                {
                    int number = 0;
                    DSReserve ds = ReserveData.SearchData((int)args[0], (int)args[1], ref number, (DateTime)args[2], (DateTime)args[3], args[4].ToString(), args[5].ToString());
                    e.Result = new object[] { "OK", ds, number };
                    return;
                }
                else if (act == "Barcode")
                {
                    string barcode = args[0].ToString();
                    DateTime d1 = (DateTime)args[1];
                    DateTime d2 = (DateTime)args[2];

                    string[] strRV = null;
                    // The barcode is echoed in the result next to the lookup answer, so the
                    // handler can match the answer to the scan.
                    strRV = ReserveData.GetBarcodeInfoNet(barcode, null, null, d1, d2, siteId);

                    e.Result = new object[] { "OK", barcode, strRV };
                    return;
                }
                else if (act == "TransToMachine")         // 转入工作机
                {
                    // Here the whole argument is a string array; array covariance let it pass the
                    // object[] cast above. Slots 0 and 1 go into the payload, and slots 0 and 2 to
                    // 4 are echoed in the result.
                    string[] strRV = (string[])e.Argument;

                    Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();

                    // Cancellation is checked only once, before the request is built; after this
                    // point the post runs to completion.
                    if (myBgw.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Multipart mode matches the payload being attached as a file part below.
                    http.PostMode = (int)Zoos_Http.HttpHandler.PostModes.MultiPart;
                    http.HandleCookies = true;

                    MemoryStream ms = new MemoryStream();
                    MemoryStream msOut = null;

                    try
                    {
                        StreamWriter swRequest = new StreamWriter(ms);
                        try
                        {
                            // Payload order: site id plus field separator, strRV[0], serial
                            // number, strRV[1], machine code plus separator. Only the site id and
                            // the machine code get a separator appended here, so any separation
                            // around strRV[0], the serial and strRV[1] has to come from those
                            // strings themselves.
                            swRequest.Write(PublicData.siteid + BaseExchange.DexSplit.SplitProtocols.SplitField);
                            swRequest.Write(strRV[0]);
                            swRequest.Write(((PublicData)PublicData.getInstance()).sn);
                            swRequest.Write(strRV[1]);
                            swRequest.Write(PublicData.MachineCode + BaseExchange.DexSplit.SplitProtocols.SplitField);
                            // Flush moves the writer's buffered text into ms before the copy;
                            // without it msOut could receive partial or no data.
                            swRequest.Flush();
                            // msOut is the stream handed to AddFile and is not disposed here. ms
                            // and its writer are disposed by the finally blocks before GetUrl
                            // sends the request.
                            msOut = new MemoryStream();
                            ms.WriteTo(msOut);
                            http.AddFile("NAME=GT110_08", msOut);
                        }
                        finally { if (swRequest != null) swRequest.Dispose(); }
                    }
                    finally { if (ms != null) ms.Dispose(); }

                    string s = http.GetUrl(((PublicData)PublicData.getInstance()).serverurl + "/SolteTro.LR/SolteTro.LR.YuYue/web_Reserve.asmx/transReserve2WorkMachine" + PublicData.UrlParam);
                    // Failures here surface through http.Error rather than exceptions. Both
                    // outcomes produce a string array.
                    if (http.Error)
                    {
                        e.Result = new string[] { "ERR", http.ErrorMessage };
                    }
                    else
                    {
                        e.Result = new string[] { "OK", s, strRV[0], strRV[2], strRV[3], strRV[4] };
                    }
                    return;
                }
                else if (act == "WorkMacTask")
                {
                    // args: two dates, a filter appended to the SQL text as is, and the output
                    // path for the spreadsheet.
                    DateTime date1 = Convert.ToDateTime(args[0]);
                    DateTime date2 = Convert.ToDateTime(args[1]);
                    string filter = args[2].ToString();
                    string INP = args[3].ToString();

                    NPOIHelper npoi = new NPOIHelper();
                    npoi.SaveFile = INP;

                    int sheetidx = 0;
                    bool havedata = false;
                    String ydb = PLFiles.createTempDBPath(true);
                    try
                    {
                        try
                        {
                            // Paired with the ThrowInstead_OfFeelException call in the outer
                            // finally, which still runs when the catch returns early.
                            ExceptionHelper.RaiseInstead_OfFeelException();
                            using (SQLiteConnection conn = new SQLiteConnection(PLFiles.GetConnectionString(ydb)))
                            {
                                conn.Open();
                                using (SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction())
                                {
                                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                    {
                                        SQLiteParameter para1 = new SQLiteParameter("@date", System.Data.DbType.DateTime);
                                        cmd.Parameters.Add(para1);
                                        SQLiteParameter para2 = new SQLiteParameter("@date2", System.Data.DbType.DateTime);
                                        cmd.Parameters.Add(para2);
                                        para1.Value = date1;
                                        para2.Value = date2;

                                        // filter is joined with "and", so it must be a complete
                                        // condition over Y_RESERVE columns. A null or empty filter
                                        // leaves only the date condition.
                                        String cmdstr = "select reserve,code,comeday,desc,ldefine,rdesc,sortid,typecode,name,checkday from Y_RESERVE where date(comeday)=@date";
                                        if (!String.IsNullOrEmpty(filter))
                                        {
                                            cmdstr = cmdstr + " and " + filter;
                                        }
                                        cmd.CommandText = cmdstr;

                                        using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                                        {
                                            int rownum = 0;
                                            // HasRows is captured before reading so the save step
                                            // can tell an empty result from one that produced
                                            // sheets.
                                            havedata = dr.HasRows;
                                            while (dr.Read())
                                            {
                                                // Starts a new sheet on the first row and again
                                                // whenever a sheet holds 59999 data rows. Trace:
                                                // rownum runs 0 to 59998 on sheet 1; at 59999 it
                                                // resets to 0 and sheet 2 starts, again writing at
                                                // row 3.
                                                if (rownum == 0 || rownum == 59999)
                                                {
                                                    rownum = 0;
                                                    sheetidx++;
                                                    // Rows 0 and 1 hold the title and the caption with
                                                    // the date range, and row 2 holds the grid headers.
                                                    // This is why data is written at rownum + 3.
                                                    npoi.WriteToCell("序号" + sheetidx.ToString(), 0, 0, ReserveData.GetReportTitle() + " " + ReserveData.GetReportUnit());
                                                    npoi.WriteToCell("序号" + sheetidx.ToString(), 1, 0, ReserveData.GetReportCaption() + (ReserveData.GetDateCaption() + " " + date1.ToString() + " - " + date2.ToString()));
                                                    // The exported columns follow dgvReserve's columns.
                                                    // Each column's DataPropertyName is used as the
                                                    // reader column name.
                                                    for (int col = 0; col < dgvReserve.Columns.Count; col++)
                                                    {
                                                        npoi.WriteToCell("序号" + sheetidx.ToString(), 2, col, dgvReserve.Columns[col].HeaderText);
                                                    }
                                                    npoi.SetDefaultColumnWidth("序号" + sheetidx.ToString(), 15);
                                                }

                                                for (int col = 0; col < dgvReserve.Columns.Count; col++)
                                                {
                                                    string value = "";
                                                    string colname = dgvReserve.Columns[col].DataPropertyName;
                                                    switch (colname)
                                                    {
                                                        case "state":
                                                            value = dr[colname].ToString();
                                                            // State codes 0 to 3 become display text, and any
                                                            // other number stays as its digits. A non-numeric
                                                            // value makes Convert.ToInt32 throw, which ends the
                                                            // export through the catch below.
                                                            if (Convert.ToInt32(value) == 0)
                                                                value = ReserveData.GetState0Text();
                                                            else if (Convert.ToInt32(value) == 1)
                                                                value = ReserveData.GetState1Text();
                                                            else if (Convert.ToInt32(value) == 2)
                                                                value = ReserveData.GetState2Text();
                                                            else if (Convert.ToInt32(value) == 3)
                                                                value = ReserveData.GetState3Text();
                                                            break;
                                                        default:
                                                            value = dr[colname].ToString();
                                                            break;
                                                    }
                                                    npoi.WriteToCell("序号" + sheetidx.ToString(), rownum + 3, col, value);
                                                }
                                                rownum++;
                                            }
                                        }
                                    }
                                    // Commits only after the reader and the command are disposed.
                                    trans.Commit();
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            // The failure result here is the bare string "ERR", not an array. The
                            // outer finally still runs after the return.
                            TraderCommon.AddLogInfo(err);
                            e.Result = "ERR";
                            return;
                        }
                    }
                    finally
                    {
                        ExceptionHelper.ThrowInstead_OfFeelException();
                    }

                    try
                    {
                        // When there are no rows, no file is saved and the result carries "NODATA"
                        // instead.
                        if (!havedata)
                        {
                            e.Result = new object[] { "OK", "NODATA" };
                        }
                        else
                        {
                            npoi.SaveAsFile();
                            e.Result = new object[] { "OK" };
                        }
                    }
                    catch (Exception err)
                    {
                        e.Result = "ERR";
                        TraderCommon.AddLogInfo(err);
                    }
                    return;
                }

                // Every act not handled above goes to the booking server. A null client ends the
                // job before any request is made.
                Zoos_Http.wwHttp httpPost = null;
                httpPost = setHttpPost();
                if (httpPost == null)
                {
                    e.Result = new object[] { "ERR", "HTTP_IS_NULL" };
                    return;
                }

                // Attempt counter: at most three attempts (the first plus two retries), with no
                // delay between them.
                int ccount = 0;
                while (true)
                {
                    if (ccount > 0)
                    {
                        // Only retries add an empty NAME key before the other keys.
                        httpPost.AddPostKey("NAME", "");
                    }

                    httpPost.AddPostKey("ACT", act);

                    httpPost.AddPostKey("SITEID", PublicData.siteid);
                    // SN and TYPE are URL-encoded here; ACT and SITEID are posted as they are.
                    httpPost.AddPostKey("SN", System.Web.HttpUtility.UrlEncode(((PublicData)PublicData.getInstance()).sn));
                    httpPost.AddPostKey("TYPE", System.Web.HttpUtility.UrlEncode(PublicData.MachineCode));

                    if (act == "GetPlan")	 // 获取计划表
                    {
                        ReserveData.GetTicks(ref ticksr, ref ticksl);
                        httpPost.AddPostKey("TICKS", ticksr.ToString());
                        httpPost.AddPostKey("TICKS2", ticksl.ToString());
                    }
                    else if (act == "GetPlanEx")
                    {
                        httpPost.AddPostKey("DATE1", args[0].ToString());
                        // TYPE was already added with the machine code above; this adds it again
                        // with args[1].
                        httpPost.AddPostKey("TYPE", System.Web.HttpUtility.UrlEncode(args[1].ToString()));
                        httpPost.AddPostKey("DATE2", System.Web.HttpUtility.UrlEncode(args[2].ToString()));
                    }
                    else if (act == "check")
                    {
                        httpPost.AddPostKey("CODE", args[0].ToString());
                        httpPost.AddPostKey("TYPE", System.Web.HttpUtility.UrlEncode(args[1].ToString()));
                        httpPost.AddPostKey("DATE2", System.Web.HttpUtility.UrlEncode(args[2].ToString()));
                    }
                    else if (act == "inspbarcode")
                    {
                        httpPost.AddPostKey("CODE", args[0].ToString());
                    }
                    else if (act == "Separate")
                    {
                        httpPost.AddPostKey("SEPARATEBARCODE", args[0].ToString());
                    }
                    else if (act == "Update" || act == "changeStatus")
                    {
                        // Update and changeStatus pass a Hashtable whose entries are posted as
                        // keys with URL-encoded values, in the Hashtable's enumeration order.
                        Hashtable keys = (Hashtable)args[0];
                        foreach (DictionaryEntry de in keys)
                        {
                            httpPost.AddPostKey(de.Key.ToString(), System.Web.HttpUtility.UrlEncode(de.Value.ToString()));
                        }
                    }

                    if (myBgw.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Cancel is the form's own flag, separate from CancellationPending. It ends
                    // the job with a normal "WORKING" result instead of setting e.Cancel, so the
                    // completion handler still gets a Result.
                    if (Cancel)
                    {
                        e.Result = new object[] { "WORKING" };
                        return;
                    }
                    // For site id "0" the shared yuyue_server setting is overwritten with a fixed
                    // address before the URL is built. The change stays in PublicData for later
                    // calls.
                    if (PublicData.siteid.Equals("0"))
                        ((PublicData)PublicData.getInstance()).yuyue_server = "http://booking-app.example:8333/MsgRWebSvr.Asmx";
                    string apicmd1 = ((PublicData)PublicData.getInstance()).yuyue_server + "/YYHomePage_LR.aspx";
                    sr = httpPost.GetUrlStream(apicmd1);
                    // On error the attempt count grows and the loop posts again. When the count
                    // reaches 3, the last error message is returned.
                    if (httpPost.Error)
                    {
                        ccount++;
                        if (ccount >= 3)
                        {
                            e.Result = new object[] { "ERR", httpPost.ErrorMessage };
                            return;
                        }
                        continue;
                    }
                    break;
                }

                // Status travels in the ret response header, not in the body. A missing or empty
                // header gives GET_EMP_STR, and any value other than OK is returned as the first
                // element with "ERR" second.
                string ret = httpPost.WebResponse.Headers["ret"];

                if (String.IsNullOrEmpty(ret))
                {
                    e.Result = new object[] { "ERR", "GET_EMP_STR" };
                    return;
                }

                if (!ret.Equals("OK"))
                {
                    e.Result = new object[] { ret, "ERR" };
                    return;
                }

                MemoryStream msR = null;
                // ContentLength sizes the buffer. When it is not positive (for example -1 when
                // unknown), no body is read, and msR stays null for the code below.
                Int64 dataLenth = httpPost.WebResponse.ContentLength;
                if (sr != null && dataLenth > 0)
                {
                    byte[] bResult = new byte[dataLenth];
                    long rDataLenth = 1024;
                    byte[] bRead = new byte[rDataLenth];
                    long readcount = 1;
                    long startPos = 0;

                    while (readcount > 0)
                    {
                        // Reads raw bytes from the reader's BaseStream and skips its text
                        // decoding. Example: a 2500-byte body is read as 1024, 1024 and 452 bytes,
                        // then 0 ends the loop with startPos at 2500.
                        readcount = sr.BaseStream.Read(bRead, 0, (int)rDataLenth);
                        if (readcount > 0)
                        {
                            Array.Copy(bRead, 0, bResult, startPos, readcount);
                            startPos += readcount;

                            // Cancellation is checked after every block so a long download can be
                            // abandoned. The reader is closed and nulled so the finally does not
                            // close it again.
                            if (Cancel)
                            {
                                sr.Close();
                                sr = null;

                                e.Result = new object[] { "WORKING" };
                                return;
                            }

                            if (myBgw.CancellationPending == true)
                            {
                                sr.Close();
                                sr = null;
                                e.Cancel = true;
                                return;
                            }
                        }
                    }

                    sr.Close();
                    sr = null;
                    // Cancel is checked once more after the last block, before the body is handed
                    // on.
                    if (Cancel)
                    {
                        e.Result = new object[] { "WORKING" };
                        return;
                    }

                    // The body is copied into a memory stream rewound to position 0 so the
                    // consumer reads it from the start.
                    msR = new MemoryStream();
                    BaseExchange.ConvertHelper.ByteArrayToStream(bResult, msR);
                    msR.Position = 0;
                    bResult = null;
                }

                if (act == "GetPlan")	 //  获取计划表
                {
                    int number = 0;
                    // SaveData gets the tick values that were sent, and msR is closed afterwards.
                    // The local search then runs again with a trailing true, so the result carries
                    // the refreshed data set plus the PLANINFO header.
                    ReserveData.SaveData(msR, ticksr, ticksl);
                    if (msR != null)
                        msR.Close();
                    string planinfo = httpPost.WebResponse.Headers["PLANINFO"];
                    DSReserve ds = ReserveData.SearchData((int)args[0], (int)args[1], ref number, (DateTime)args[2], (DateTime)args[3], args[4].ToString(), args[5].ToString(), true);
                    e.Result = new object[] { "OK", ds, number, planinfo };
                    return;
                }
                else if (act == "Reset")
                {
                    e.Result = new object[] { "OK", "" };
                    return;
                }
                else if (act == "GetPlanEx")
                {
                    string data = httpPost.WebResponse.Headers["data"].ToString();
                    // The data header holds two space-separated values. Example: "12 34" gives
                    // ss[0] "12" and ss[1] "34". A value without a space makes ss[1] throw, and
                    // the outer catch turns that into an ERR result.
                    string[] ss = data.Split(new char[] { ' ' });
                    e.Result = new object[] { "OK", ss[0], args[0], args[1], args[2], ss[1] };
                    return;
                }
                else if (act == "check")
                {
                    string data = httpPost.WebResponse.Headers["data"].ToString();
                    e.Result = new object[] { "OK", args[0], args[1], args[2], data };
                    return;
                }
                else if (act == "inspbarcode")
                {
                    string data = httpPost.WebResponse.Headers["data"].ToString();
                    e.Result = new object[] { "OK", args[0], data };
                    return;
                }
                else if (act == "Separate")
                {
                    string data = httpPost.WebResponse.Headers["data"].ToString();
                    e.Result = new object[] { "OK", args[0], data };
                    return;
                }
                else if (act == "Update")
                {
                    string data = httpPost.WebResponse.Headers["data"].ToString();
                    e.Result = new object[] { "OK", args[0], data };
                    return;
                }
                // Acts without a case of their own, changeStatus among them, end here with "OK"
                // and an empty string.
                e.Result = new object[] { "OK", "" };
            }
            catch (Exception err)
            {
                // Any exception in any act becomes "ERR" with text from barex.XmlRemote. It is
                // logged under the same fixed prefix whatever the act.
                e.Result = new object[] { "ERR", barex.XmlRemote(err) };
                TraderCommon.AddLogInfo("GetBarcodeInfo" + err.ToString());
            }
            finally
            {
                // Only the server path opens the reader. This closes it when that path exits early
                // or throws while it is still open.
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }
        }
    }
}

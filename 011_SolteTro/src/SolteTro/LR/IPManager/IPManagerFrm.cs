/*
 * Runs as a BackgroundWorker's work handler and picks its path from the form's `act` field.
 * "DownZF" and "DownMeasure" query local data. "BackupZF" writes every local record to an Excel
 * workbook. The other acts post a request to the server, retrying up to three times, then read the
 * reply. For Add, Modify and Delete the reply's "key|value" lines are parsed, the change is
 * applied to the local store, and the local IP list is reloaded. For Search the reply body is
 * saved through SaveIPDataToStream. Every outcome goes back through e.Result, mostly as an object
 * array tagged "DownZF", "0||" or "Cancel"; the form's `Cancel` flag and the worker's cancellation
 * are both honoured.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LiveReception;
using System.IO;
using System.Collections;
using SolteTro.LR.DS;
using System.ComponentModel;
using Zoos_Http;

namespace SolteTro.LR.IPManager
{
    public partial class IPManagerFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// e.Argument must be an object array whose layout depends on act. For the searches it is
        /// two ints and two values. For BackupZF it is the file path. For Add it is start IP, end
        /// IP and three text values. For Modify it is id, start IP, end IP, two text values, state
        /// and remark. For Delete it is id and implement.
        /// </summary>
        private void ProcessRequestInBackground(object sender, DoWorkEventArgs e)
        {
            // The worker is needed only to poll CancellationPending during the request and the
            // download.
            BackgroundWorker bw = sender as BackgroundWorker;
            // Declared outside the try so the finally block can close it on every early return or
            // exception.
            StreamReader reader = null;
            try
            {
                object[] os = (object[])e.Argument;
                if (act == "DownZF")
                {
                    int recordCount = 0;
                    // The record count comes back through the out parameter and travels as the
                    // third element of the result.
                    SolteTro.LR.DS.CustomIPDS ds = IPManageData.SearchData((int)os[0],(int)os[1], out recordCount, os[2].ToString(), os[3].ToString());
                    e.Result = new object[] { "DownZF", ds, recordCount };
                }
                else if (act == "DownMeasure")
                {
                    int recordCount = 0;
                    SolteTro.LR.DS.CustomIPDS ds = IPManageData.SearchData((int)os[0], (int)os[1], out recordCount, os[2].ToString(), os[3].ToString());
                    // Tagged "DownZF" like the plain search, so the completion side receives the
                    // same result shape for both acts.
                    e.Result = new object[] { "DownZF", ds, recordCount };
                    return;
                }
                else if (act == "BackupZF")
                {
                    string Path = os[0].ToString();
                    SolteTro.LR.DS.CustomIPDS ds = (CustomIPDS)LoadAllIPRecords();
                    // An empty table stops before any workbook is created, and the message travels
                    // as the second element.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        e.Result = new object[] { "DownZF", "记录数为0" };
                        return;
                    }

                    #region 数据备份
                    NPOIHelper excelhelper = new NPOIHelper(Path);
                    SetSaveFilePath(excelhelper, Path);
                    // count numbers the current sheet, x counts data rows written to it, and y is
                    // the column being written.
                    int count = 0;
                    int y = 0, x = 0;
                    string[] titles = new[] { "ip地址", "用户账户", "用户密码", "申报密码", "绑定电脑", "备注" };
                    string value;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A new sheet starts on the first record and whenever x reaches 59999,
                        // with the header in row 0 and data from row 1. For example, Sheet1 takes
                        // records 1 to 59999 in rows 1 to 59999, and record 60000 resets x and
                        // opens Sheet2.
                        if (x == 59999 || x == 0)
                        {
                            x = 0;
                            count++;
                            for (int i = 0; i < titles.Length; i++)
                            {
                                WriteExcelCell(excelhelper, "Sheet" + count, 0, i, titles[i].Replace("\t", " ").Replace("_", " "));
                            }
                            SetExcelColumnWidth(excelhelper, "Sheet" + count, 15);
                        }
                        y = 0;
                        for (int i = 0; i < titles.Length; i++)
                        {
                            // Cells are read by the same title strings, so the table must have
                            // columns with exactly those names; a missing one throws and the outer
                            // catch reports "0||".
                            value = dr[titles[i]].ToString();
                            WriteExcelCell(excelhelper, "Sheet" + count, x + 1, y, value);
                            y++;
                        }
                        x++;
                    }
                    // A save failure is caught here and sets e.Result to the plain string "0||",
                    // not an array as on the other paths.
                    try
                    {
                        SaveExcelFile(excelhelper);
                        e.Result = new object[] { "DownZF" };
                    }
                    catch (Exception ex)
                    {
                        e.Result = "0||";
                        LogException(ex);
                    }
                    #endregion

                    return;
                }

                HttpHandler http = null;
                http = new HttpHandler();
                SetHttpPostMode(http, 2);
                SetHttpKeepAlive(http, true);
                // resend counts failed attempts; the loop re-adds every field on each pass.
                int resend = 0;
                while (true)
                {
                    // On a retry an empty UserId field is added before the usual fields.
                    if (resend > 0) AddHttpPostField(http, "UserId", "");
                    AddHttpPostField(http, "SiteId", PublicData.siteid);
                    AddHttpPostField(http, "Address", GetSerialNumberInfo(PublicData.getPublicData()));
                    AddHttpPostField(http, "Act", act);
                    if (act == "Search")//查找
                    {
                        // Search sends the value from GetMaxTickCount as Count, and the server
                        // decides what to return.
                        long count = GetMaxTickCount();
                        AddHttpPostField(http, "Count", count.ToString());
                    }
                    else if (act == "Add")//添加
                    {
                        AddHttpPostField(http, "CurrentTime", GetLoginNameSetting(GetAppSettings()));
                        // Add sends one space-separated line: both IPs converted to integers, then
                        // three encoded text values. The line is written to memory, compressed
                        // into a second stream, and attached as "up_file".
                        MemoryStream msoutarray = new MemoryStream();
                        StreamWriter stmwrite = new StreamWriter(msoutarray);
                        char split = ' ';
                        string form = ConvertIpToInt(os[0].ToString()).ToString();
                        form = form + split + ConvertIpToInt(os[1].ToString()).ToString();
                        form = form + split + UrlEncodeText(os[2].ToString());
                        form = form + split + UrlEncodeText(os[3].ToString());
                        form = form + split + UrlEncodeText(os[4].ToString());
                        stmwrite.WriteLine(form);
                        // Flush pushes the buffered line into msoutarray before it is compressed;
                        // without it the stream could be empty.
                        stmwrite.Flush();
                        MemoryStream ms_out = new MemoryStream();
                        CompressStreams(msoutarray, ms_out);
                        AddHttpPostZipFile(http, "up_file", ms_out);
                    }
                    else if (act == "Modify")//修改
                    {
                        AddHttpPostField(http, "CurrentTime", GetLoginNameSetting(GetAppSettings()));
                        MemoryStream msoutarray = new MemoryStream();
                        StreamWriter stmwrite = new StreamWriter(msoutarray);
                        char split = ' ';
                        // Modify's line starts with the numeric id, then the two IPs as integers,
                        // two encoded texts, and state and remark unencoded.
                        string form = Convert.ToInt32(os[0].ToString()).ToString();
                        form = form + split + ConvertIpToInt(os[1].ToString()).ToString();
                        form = form + split + ConvertIpToInt(os[2].ToString()).ToString();
                        form = form + split + UrlEncodeText(os[3].ToString());
                        form = form + split + UrlEncodeText(os[4].ToString());
                        form = form + split + os[5].ToString();
                        form = form + split + os[6].ToString();
                        stmwrite.WriteLine(form);
                        stmwrite.Flush();
                        MemoryStream ms_out = new MemoryStream();
                        CompressStreams(msoutarray, ms_out);
                        AddHttpPostZipFile(http, "up_file", ms_out);
                    }
                    else if (act == "Delete")
                    {
                        // Delete sends the id under the same field name the backup uses as a
                        // column title, plus the implement value, with no file.
                        AddHttpPostField(http, "ip地址", os[0].ToString());
                        AddHttpPostField(http, "Implement", os[1].ToString());
                    }

                    // Cancellation is checked once the request is built and before it is sent.
                    // Worker cancellation sets e.Cancel, while the form flag reports a "Cancel"
                    // result.
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (Cancel)
                    {
                        e.Result = new object[] { "Cancel" };
                        return;
                    }

                    string url = ((PublicData)PublicData.getPublicData()).serverurl + "/";
                    // The target is the server URL, a slash, and the name from
                    // GetSharedDataProvider.
                    reader = (StreamReader)GetHttpUrlStream(http, url + GetSharedDataProvider());
                    // Each error bumps resend, so at most three requests go out. For example,
                    // after failures one and two the loop retries; after the third, resend is 3
                    // and the error text is returned with "0||".
                    if (HasHttpError(http))
                    {
                        resend++;
                        if (resend < 3) continue;
                        else
                        {
                            e.Result = new object[] { "0||", GetHttpErrorMessage(http) };
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // The "info" response header is the first status signal for every act.
                string download = (string)GetNameValue(GetHttpHeaders(http), "info");
                if (act != "Search")
                {
                    Hashtable ht = new Hashtable();
                    long len = GetResponseContentLength(GetHttpWebResponse(http));
                    // The body is parsed only when a reader exists and Content-Length is positive.
                    // Lines without a '|' are skipped, values are URL-decoded, and only the first
                    // occurrence of a key is kept.
                    if (reader != null && len > 0)
                    {
                        char split = '|'; //分隔符
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (bw.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            String[] keys = line.Split(split);
                            if (keys.Length < 2) continue;
                            if (!ht.ContainsKey(keys[0]))
                                ht.Add(keys[0], UrlDecodeText(keys[1]));
                        }
                    }

                    if (act == "Add")
                    {
                        // Failure is checked twice: the header containing "0||" anywhere, then the
                        // body's "info" equalling "0||".
                        if (!String.IsNullOrEmpty(download) && download.IndexOf("0||") > -1)
                        {
                            e.Result = new object[] { "0||" };
                            return;
                        }
                        download = ht["info"] as string;
                        if (download == "0||")
                        {
                            e.Result = new object[] { "0||" };
                            return;
                        }

                        // For Add the body's "info" is the new record number. If "info" or "MaxId"
                        // is missing, Convert returns 0 for the null value; non-numeric text
                        // throws into the outer catch.
                        int record = Convert.ToInt32(download);
                        long maxid = Convert.ToInt64(ht["MaxId"]);

                        // The local store changes only after the server accepted. The result
                        // echoes the five inputs, then maxid and the record number.
                        if (AddIPRecord(record, os[0].ToString(), os[1].ToString(), os[2].ToString(), os[3].ToString(), maxid, os[4].ToString(), GetLoginNameSetting(GetAppSettings())))
                        {
                            e.Result = new object[] { "DownZF", os[0], os[1], os[2], os[3], os[4], maxid, record };
                            LoadLocalIPAddress(GetIPManageDataInstance());
                        }
                        else
                        {
                            e.Result = new object[] { "0||" };
                        }
                        return;
                    }
                    else if (act == "Modify")
                    {
                        if (!String.IsNullOrEmpty(download) && download.IndexOf("0||") > -1)
                        {
                            e.Result = new object[] { "0||" };
                            return;
                        }
                        download = ht["info"] as string;
                        if (download == "0||")
                        {
                            e.Result = new object[] { "0||" };
                            return;
                        }

                        // Modify requires the body's "info" to be exactly "DownZF"; any other
                        // value yields "0||".
                        if (download == "DownZF")
                        {
                            long maxid = Convert.ToInt64(ht["MaxId"]);
                            int id = Convert.ToInt32(os[0]);
                            string startIp = os[1].ToString();
                            string endIp = os[2].ToString();
                            string userName = os[3].ToString();
                            string password = os[4].ToString();
                            int state = Convert.ToInt32(os[5]);
                            string remark = os[6].ToString();
                            if (EditIPRecord(id, startIp, endIp, userName, password, maxid, state, remark, GetLoginNameSetting(GetAppSettings())))
                            {
                                // Result order is tag, id, start IP, end IP, user name, password,
                                // state, maxid, remark.
                                e.Result = new object[] { "DownZF", os[0], os[1], os[2], os[3], os[4], state, maxid, remark };
                                LoadLocalIPAddress(GetIPManageDataInstance());
                            }
                            else
                            {
                                e.Result = new object[] { "0||" };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { "0||" };
                        }
                        return;
                    }
                    else if (act == "Delete")
                    {
                        if (!String.IsNullOrEmpty(download) && download.IndexOf("0||") > -1)
                        {
                            e.Result = new object[] { "0||" };
                            return;
                        }
                        download = ht["info"] as string;
                        if (download == "0||")
                        {
                            e.Result = new object[] { "0||" };
                            return;
                        }

                        // Delete follows the same rule as Modify, and its result carries only the
                        // tag and the id.
                        if (download == "DownZF")
                        {
                            long maxid = Convert.ToInt64(ht["MaxId"]);
                            int id = Convert.ToInt32(os[0]);
                            int implement = Convert.ToInt32(os[1]);
                            if (DeleteIPRecord(id, implement, maxid))
                            {
                                e.Result = new object[] { "DownZF", id };
                                LoadLocalIPAddress(GetIPManageDataInstance());
                            }
                            else
                            {
                                e.Result = new object[] { "0||" };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { "0||" };
                        }
                        return;
                    }
                    // Any other non-Search act returns here with e.Result left unset.
                    return;
                }

                // From here only Search remains; an empty or missing "info" header is reported as
                // a connection failure.
                if (String.IsNullOrEmpty(download))
                {
                    e.Result = new object[] { "0||", "无法连接认证系统" };
                    return;
                }
                else if (download.EndsWith("DownZF"))
                {
                    Stream stream = null;
                    long contentLength = GetResponseContentLength(GetHttpWebResponse(http));
                    if (reader != null && contentLength > 0)
                    {
                        byte[] data = new byte[contentLength];

                        long readLength = 1024;
                        byte[] buffer = new byte[readLength];
                        long readCount = 1;
                        long txcount = 0;
                        while (readCount > 0)
                        {
                            readCount = reader.BaseStream.Read(buffer, 0, (int)readLength);
                            if (readCount > 0)
                            {
                                Array.Copy(buffer, 0, data, txcount, readCount);
                                txcount += readCount;
                                // Both cancellation kinds are checked after every chunk, and each
                                // closes the reader before returning.
                                if (Cancel)
                                {
                                    reader.Close();
                                    reader = null;
                                    e.Result = new object[] { "Cancel" };
                                    return;
                                }
                                if (bw.CancellationPending)
                                {
                                    reader.Close();
                                    reader = null;
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                        reader.Close();
                        reader = null;
                        // The flag is checked once more after the final read, before anything is
                        // saved.
                        if (Cancel)
                        {
                            e.Result = new object[] { "Cancel" };
                            return;
                        }
                        // The buffer is wrapped and rewound so SaveIPDataToStream reads from the
                        // first byte.
                        stream = new MemoryStream(data);
                        stream.Seek(0, SeekOrigin.Begin);
                    }
                    if (stream != null)
                    {
                        SaveIPDataToStream(stream);
                        stream.Close();
                        LoadLocalIPAddress(GetIPManageDataInstance());
                    }
                    // "DownZF" is reported even when no body came back and nothing was saved.
                    e.Result = new object[] { "DownZF" };
                    return;
                }
                else
                {
                    // For any other header value, the header text comes first and "0||" second,
                    // the reverse of the error results.
                    e.Result = new object[] { download, "0||" };
                }
            }
            catch (Exception ex)
            {
                // Any exception, including from conversions or the local store, yields "0||" with
                // the full exception text and is written to the debug log.
                e.Result = new object[] { "0||", ex.ToString() };
                LogDebug(("下载数据出错：" + ex.ToString()));
                return;
            }
            finally
            {
                // Paths that closed the reader already set it to null, so it is closed only once
                // here.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }
    }
}

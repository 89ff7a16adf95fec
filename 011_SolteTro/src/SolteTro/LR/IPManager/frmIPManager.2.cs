/*
 * Runs the form's background work for IP management records, and the act field decides which
 * branch runs. "exp" and "impExc" query local data through IPManageData.SearchData, and "impXls"
 * writes a dataset into an Excel workbook through NPOIHelper. Other acts post a request to the
 * server's IPManagerUser.aspx page, making up to three attempts, and then parse the reply headers
 * and body. For "edt", "add" and "impCsv", a successful reply is applied to local data through
 * IPManageData before the method returns. Each outcome goes into e.Result as an object array whose
 * first element is a status such as "ok", "error" or "cancel", while the BackgroundWorker's own
 * cancellation sets e.Cancel instead. Both act and Cancel are read from form state, so act must be
 * set before the worker runs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using Briretro_Http;
using C1.Win.C1FlexGrid;
using System.Threading;
using System.Security.Principal;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using NPOI.HSSF.UserModel;

namespace SolteTro.LR.IPManager
{
    public partial class frmIPManager : Form
    {
        /// <summary>
        /// Parameters arrive as an object array in e.Argument, and the meaning of each position
        /// depends on act, as traced in each branch below.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker who = null;
            if (sender is BackgroundWorker)
                who = sender as BackgroundWorker;

            // The reader is declared outside the try block so that the finally block can close it
            // when a branch returns early or throws.
            StreamReader reader = null;
            try
            {
                object[] req = e.Argument as object[];
                // "exp" and "impExc" run the same query: req[0] and req[1] are cast to int, req[2]
                // and req[3] are passed as strings, and the result carries the dataset plus the
                // total that SearchData reports through its out parameter.
                if (act == "exp")
                {
                    int totalCount = 0;
                    LR.DS.DSCustomIP data = IPManageData.SearchData((int)req[0], (int)req[1], out totalCount, req[2].ToString(), req[3].ToString());
                    e.Result = new object[] { "ok", data, totalCount };
                    return;
                }
                else if (act == "impExc")
                {
                    int totalCount = 0;
                    LR.DS.DSCustomIP data = IPManageData.SearchData((int)req[0], (int)req[1], out totalCount, req[2].ToString(), req[3].ToString());
                    e.Result = new object[] { "ok", data, totalCount };
                    return;
                }
                else if (act == "impXls")
                {
                    // req[0] holds the target file name.
                    string fileName = req[0].ToString();

                    var data = (DS.DSCustomIP)e.Argument;
                    // A missing or empty dataset returns {"ok", "no data"} without creating a
                    // file.
                    if ((data == null || data.Tables[0].Rows.Count == 0))
                    {
                        e.Result = new object[] { "ok", "no data" };
                        return;
                    }
                    NPOIHelper excel = new NPOIHelper();
                    excel.CreateXls(fileName);
                    int sheetIndex = 0;
                    int rowidex = 0;
                    // headername serves both as the header text and as the column list: each name
                    // is written to row 0 and is also used to look up the same-named column in
                    // every DataRow, so a dataset without one of these columns throws and ends in
                    // the outer catch.
                    string[] headername = new string[] { "ID", "PartitionFrom", "PartitionTo", "Preamble Digits 1 Trans", "Preamble Digits 2 Trans", "2 wire comp SMI OFF->ON" };
                    foreach (DataRow r in data.Tables[0].Rows)
                    {
                        // A new sheet starts on the first row and whenever rowidex reaches 59999.
                        // Because data is written at rowidex+1, Sheet1 gets the header in row 0
                        // and data in rows 1 through 59999, and the 60000th data row resets
                        // rowidex to 0 and lands in row 1 of Sheet2.
                        if (rowidex == 59999 || rowidex == 0)
                        {
                            rowidex = 0;
                            sheetIndex++;
                            for (int s = 0; s < headername.Length; s++)
                            {
                                excel.WriteCell("Sheet" + sheetIndex.ToString(), 0, s, headername[s]);
                            }
                            excel.SetHeader("Sheet" + sheetIndex.ToString(), 15);
                        }
                        for (int i = 0; i < headername.Length; i++)
                        {
                            string item = headername[i];
                            excel.WriteCell("Sheet" + sheetIndex.ToString(), rowidex + 1, i, r[item].ToString());
                        }
                        rowidex++;
                    }
                    // Closing the workbook has its own try block, so a failure there is logged and
                    // reported as the plain string "error" rather than as an object array like the
                    // other results.
                    try
                    {
                        excel.CloseXls();
                        e.Result = new object[] { "ok" };

                    }
                    catch (Exception ex)
                    {
                        e.Result = "error";
                        LogHelper.WriteToLog(ex.ToString());
                    }
                    return;
                }

                Briretro_Http.wwHttp http = null;
                http = new Briretro_Http.wwHttp();
                http.Timeout = 2;
                http.AllowAutoRedirect = true;
                // reSendCount counts failed requests, and the loop below sends the request again
                // until it succeeds or three attempts have failed.
                int reSendCount = 0;

                while (true)
                {
                    // On a retry, an empty "cmd" key is added before the other keys are added
                    // again.
                    if (reSendCount > 0)
                        http.AddPostKey("cmd", "");
                    http.AddPostKey("siteid", PublicData.siteid);
                    http.AddPostKey("dl", ((PublicData)LiveGlobal.GlobalInstance).sn);
                    http.AddPostKey("act", act);
                    // "del" sends only the record id from req[1], which must be a boxed long or
                    // the cast throws.
                    if (act == "del")
                    {
                        long id = (long)req[1];
                        http.AddPostKey("id", id.ToString());
                    }
                    else if (act == "edt")
                    {
                        http.AddPostKey("webstatus", RSCheckUtility.webstatus);
                        // "edt" joins five values from req with the control character 1 as
                        // separator, so 3, 7, "a", "b", "c" becomes 3, char 1, 7, char 1, a and so
                        // on. It then compresses the text with ZipHelper and posts it as the
                        // multipart field "data".
                        MemoryStream ms = new MemoryStream();
                        StreamWriter tsw = new StreamWriter(ms);
                        char sp = (char)1;
                        string item = ((int)req[0]).ToString();
                        item += sp + ((int)req[1]).ToString();
                        item += sp + req[2].ToString();
                        item += sp + req[3].ToString();
                        item += sp + req[4].ToString();
                        tsw.Write(item);
                        tsw.Flush();
                        MemoryStream filems = new MemoryStream();
                        ZipHelper.CompressData(ms, filems);
                        http.PostMultipart("data", filems);
                    }
                    else if (act == "add")
                    {
                        // "add" builds the same kind of payload from seven values, and the first
                        // three are cast to int.
                        http.AddPostKey("webstatus", RSCheckUtility.webstatus);
                        MemoryStream ms = new MemoryStream();
                        StreamWriter tsw = new StreamWriter(ms);
                        char sp = (char)1;
                        string item = ((int)req[0]).ToString();
                        item += sp + ((int)req[1]).ToString();
                        item += sp + ((int)req[2]).ToString();
                        item += sp + req[3].ToString();
                        item += sp + req[4].ToString();
                        item += sp + req[5].ToString();
                        item += sp + req[6].ToString();
                        tsw.Write(item);
                        tsw.Flush();
                        MemoryStream filems = new MemoryStream();
                        ZipHelper.CompressData(ms, filems);
                        http.PostMultipart("data", filems);
                    }
                    else if (act == "impCsv")
                    {
                        // "impCsv" posts req[0] as a second siteid value, after the one added
                        // above, and req[1] as count.
                        http.AddPostKey("siteid", req[0].ToString());
                        http.AddPostKey("count", req[1].ToString());
                    }

                    // Both cancellation sources are checked before each send: the worker's
                    // CancellationPending sets e.Cancel, while the form's Cancel flag returns a
                    // "cancel" result.
                    if (who.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (Cancel)
                    {
                        e.Result = new object[] { "cancel" };
                        return;
                    }
                    string sUrl = ((PublicData)LiveGlobal.GlobalInstance).serverurl + "/LiveReception/IPManager/IPManagerUser.aspx";
                    // A new Guid as the sid query value gives every attempt a distinct URL.
                    reader = http.GetTextReader(new Uri(sUrl + "?sid=" + Guid.NewGuid().ToString()));
                    if (http.Error)
                    {
                        reSendCount++;
                        // Three failed attempts end the work with {"error", ErrorMessage}, and any
                        // success breaks out of the loop with reader holding the response.
                        if (reSendCount >= 3)
                        {
                            e.Result = new object[] { "error", http.ErrorMessage };
                            return;
                        }
                        continue;
                    }
                    else
                        break;
                }
                // The "msg" response header is the first status check for every act.
                string resultString = http.Headers["msg"];

                Hashtable ht = new Hashtable();

                long ret = 0;
                // For every act except "del", a positive "ret" header means the body is read as
                // lines of "key|value". Lines with fewer than two parts are skipped, and only the
                // first value for each key is kept.
                if (act != "del")
                {
                    ht = new Hashtable();
                    ret = Utils.ReadLong(http.Headers["ret"]);
                    if (reader != null && ret > 0)
                    {
                        char sp = '|';
                        string sLine;
                        while ((sLine = reader.ReadLine()) != null)
                        {
                            if (who.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            string[] item = sLine.Split(sp);
                            if (item.Length < 2)
                                continue;
                            if (!ht.ContainsKey(item[0]))
                            {
                                ht.Add(item[0], item[1]);
                            }
                        }
                    }

                    if (act == "edt")
                    {
                        // An "error" anywhere in the msg header fails at once; otherwise the
                        // status comes from the "msg" key in the body.
                        if (!string.IsNullOrEmpty(resultString) && resultString.IndexOf("error") > -1)
                        {
                            e.Result = new object[] { "error" };
                            return;
                        }
                        resultString = ht["msg"] as string;
                        if (resultString == "error")
                        {
                            e.Result = new object[] { "error" };
                            return;
                        }
                        // For "edt", the body's msg value becomes the type stored locally, and a
                        // non-numeric value throws and ends in the outer catch with an error
                        // result.
                        int type = Convert.ToInt32(resultString);
                        long id2 = Utils.ToLong(ht["id"]);
                        // The local record is updated with the id returned by the server, and on
                        // success the result echoes the five request values followed by that id
                        // and the type.
                        if (IPManageData.UpdateToData(type, req[0].ToString(), req[1].ToString(), req[2].ToString(), req[3].ToString(), id2, req[4].ToString(), RSCheckUtility.webstatus))
                        {
                            e.Result = new object[] { "ok", req[0], req[1], req[2], req[3], req[4], id2, type };
                        }
                        else
                        {
                            e.Result = new object[] { "error" };
                        }
                        return;
                    }
                    if (act == "add")
                    {
                        if (!string.IsNullOrEmpty(resultString) && resultString.IndexOf("error") > -1)
                        {
                            e.Result = new object[] { "error" };
                            return;
                        }
                        resultString = ht["msg"] as string;
                        if (resultString == "error")
                        {
                            e.Result = new object[] { "error" };
                            return;
                        }
                        // Only an explicit "ok" in the body leads to a local insert; any other
                        // value, including a missing key, returns "error".
                        if (resultString == "ok")
                        {
                            long id2 = Utils.ToLong(ht["id"]);
                            int type = Convert.ToInt32(req[0]);
                            int port = Convert.ToInt32(req[5]);
                            string remark = req[6].ToString();
                            // On success the result carries req[0] through req[4], then the port,
                            // the server id and the remark, in that order.
                            if (IPManageData.AddToData(type, req[1].ToString(), req[2].ToString(), req[3].ToString(), req[4].ToString(), id2, port, remark, RSCheckUtility.webstatus))
                            {
                                e.Result = new object[] { "ok", req[0], req[1], req[2], req[3], req[4], port, id2, remark };
                            }
                            else
                            {
                                e.Result = new object[] { "error" };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { "error" };
                        }
                        return;
                    }
                    if (act == "impCsv")
                    {
                        if (!string.IsNullOrEmpty(resultString) && resultString.IndexOf("error") > -1)
                        {
                            e.Result = new object[] { "error" };
                            return;
                        }
                        resultString = ht["msg"] as string;
                        if (resultString == "error")
                        {
                            e.Result = new object[] { "error" };
                            return;
                        }
                        if (resultString == "ok")
                        {
                            long id2 = Utils.ToLong(ht["id"]);
                            int type = Convert.ToInt32(req[0]);
                            int count = Convert.ToInt32(req[1]);
                            // For "impCsv", an "ok" reply calls DeleteToData with req[0] as type,
                            // req[1] as count and the server id, and the result carries only the
                            // type.
                            if (IPManageData.DeleteToData(type, count, id2))
                            {
                                e.Result = new object[] { "ok", type };
                            }
                            else
                            {
                                e.Result = new object[] { "error" };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { "error" };
                        }
                        return;
                    }
                    // Any act other than "del" that reaches this point returns without setting
                    // e.Result.
                    return;
                }

                // For "del", a missing msg header gives {"error", "nofind"}.
                if (string.IsNullOrEmpty(resultString))
                {
                    e.Result = new object[] { "error", "nofind" };
                    return;
                }
                if (resultString.StartsWith("ok"))
                {
                    MemoryStream dataStream = null;
                    // After an "ok" msg, ret gives the number of body bytes to read. Each pass
                    // reads at most 1024 bytes and never past ret, so a ret of 2500 reads 1024,
                    // then 1024, then 452.
                    ret = Utils.ReadLong(http.Headers["ret"]);
                    if (reader != null && ret > 0)
                    {
                        MemoryStream received = new MemoryStream();
                        long blockSize = 1024;
                        byte[] block = new byte[blockSize];
                        long readCount = 1;
                        long offset = 0;
                        while (readCount > 0 && offset < ret)
                        {
                            readCount = reader.BaseStream.Read(block, 0, (int)Math.Min(blockSize, ret - offset));
                            if (readCount > 0)
                            {
                                received.Write(block, 0, (int)readCount);
                                offset += readCount;
                                // Cancellation is checked after every block, and the reader is
                                // closed and set to null first so the finally block does not close
                                // it again.
                                if (Cancel)
                                {
                                    reader.Close();
                                    reader = null;
                                    e.Result = new object[] { "cancel" };
                                    return;
                                }
                                if (who.CancellationPending)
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
                        if (Cancel)
                        {
                            e.Result = new object[] { "cancel" };
                            return;
                        }
                        dataStream = received;
                        dataStream.Position = 0;
                    }
                    if (dataStream != null)
                    {
                        dataStream.Close();
                    }
                    // The "del" result is just {"ok"}, and the received bytes are not passed back.
                    e.Result = new object[] { "ok" };
                    return;
                }
                // A msg header that is present but does not start with "ok" is returned as the
                // first element, followed by "error".
                e.Result = new object[] { resultString, "error" };
            }
            catch (Exception ex)
            {
                // Any exception, including cast or format errors from the req values, becomes
                // {"error", message}, and the full exception text is passed to
                // LiveGlobal.ShowMessage.
                e.Result = new object[] { "error", ex.Message };
                LiveGlobal.ShowMessage(ex.ToString());
            }
            finally
            {
                // This closes the reader on any path that left it open.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }
    }
}

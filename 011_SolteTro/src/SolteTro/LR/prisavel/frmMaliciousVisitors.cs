/*
 * Runs the form's background jobs on a worker thread, picking one by comparing the mode field
 * dl5ScuVCVHU with strings returned by A7TxCFf7XbI0yLUMxVHW. Depending on the mode, it
 * deserializes a JSON argument, uploads a five-line payload with encrypted values, builds query
 * data through Program.XieYi, sends or fetches records over wwHttp using the serial number and
 * session key, or exports the visible columns of the grid HClSMpVIBWI to a spreadsheet through
 * NPOIHelper. Set the mode, and shape e.Argument to match it, before starting the worker, because
 * each branch casts the argument directly. Results go back only through e.Result or e.Cancel,
 * which BackgroundWorker passes to its RunWorkerCompleted event.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Zoos_Help;
using Zoos_Http;
using SolteTro.LR.selbeto3;
using SolteTro.LR.selbeto3.Query;
using SolteTro.LR.selbeto4;
using SolteTro.LR.sytania;
using Newtonsoft.Json;
using CapsinIR.Components;
using SolteTro.LR.selbeto4.Data;
using SolteTro.LR.prisavel.Dao;
using SolteTro.LR.prisavel.Entity;
using SolteTro.LR.ERP.Controls;

namespace SolteTro.LR.prisavel
{
    public partial class frmMaliciousVisitors : Form
    {
        #region 异步操作
        /// <summary>
        /// 异步操作
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // A worker thread does not take the form's culture, so the culture is set from
            // sql.Language here. Formatting and culture-dependent text on this thread then follow
            // the same language setting.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(sql.Language.ToString());
            BackgroundWorker helperBW = sender as BackgroundWorker;

            // Only one branch runs per call. The mode field decides which branch, and therefore
            // what type e.Argument must be and what e.Result will hold.
            if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114194))
            {
                object requestData = e.Argument;
                // The argument is turned into a string with ToString before it is deserialized, so
                // the caller must pass the JSON text itself. A null argument throws here.
                ds_gongji ds = JsonConvert.DeserializeObject<ds_gongji>(requestData.ToString());
                e.Result = ds;
            }
            else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(119346))
            {
                // The argument must be a string array with at least four elements: [0] and [1] go
                // into the payload, and [0], [2] and [3] are returned on success.
                string[] uploadDatas = (string[])e.Argument;
                wwHttp uploadHttp = new wwHttp();
                // Cancellation is checked only once, before anything is sent. After the post
                // starts, it runs to the end.
                if (helperBW.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                uploadHttp.PostMode = 2;
                uploadHttp.UseUtf8Encoding = true;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (StreamWriter w = new StreamWriter(ms))
                    {
                        // The payload is five lines in a fixed order: encrypted site id, first
                        // upload value, serial number, second upload value, encrypted check
                        // password. The receiver depends on this order.
                        w.WriteLine(EncryptHelper.Encrypt(PublicData.siteid, EncryptHelper.Keys.Default));
                        w.WriteLine(uploadDatas[0]);
                        w.WriteLine(PublicData.sn);
                        w.WriteLine(uploadDatas[1]);
                        w.WriteLine(EncryptHelper.Encrypt(sql.checkPass, EncryptHelper.Keys.Default));
                        w.Flush();
                        // The bytes are copied into a separate stream that neither using block
                        // disposes. The post data therefore stays open after ms and its writer are
                        // closed.
                        MemoryStream postStream = new MemoryStream();
                        ms.WriteTo(postStream);
                        uploadHttp.AddPostKey(A7TxCFf7XbI0yLUMxVHW(20028), postStream);
                    }
                }
                string resp = uploadHttp.PostStr(PublicData.serverurl + A7TxCFf7XbI0yLUMxVHW(252806) + PublicData.GetSessionKey());
                if (!uploadHttp.Error)
                {
                    // On success the first element is the A7TxCFf7XbI0yLUMxVHW(12220) marker and
                    // the second is the server response. The caller tells success from failure by
                    // the first element. A failure gives a two-element array with the error
                    // message.
                    e.Result = new string[] { A7TxCFf7XbI0yLUMxVHW(12220), resp, uploadDatas[0], uploadDatas[2], uploadDatas[3] };
                }
                else
                {
                    e.Result = new string[] { A7TxCFf7XbI0yLUMxVHW(19540), uploadHttp.ErrorMessage };
                }
            }
            else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114216))
            {
                // Expects an object array of file name, start date, end date and an int URL type.
                // A wrong type at any position throws InvalidCastException.
                object[] requestDatas = (object[])e.Argument;

                string fname = (string)requestDatas[0];
                DateTime startDt = (DateTime)requestDatas[1];
                DateTime endDt = (DateTime)requestDatas[2];
                int urlType = (int)requestDatas[3];
                string[] SQLINFO = null;
                // The URL type only picks which parameter of Program.XieYi receives the file name.
                // For example, 0 passes it as the first argument and any other value passes it as
                // the second.
                if (urlType == 0)
                {
                    SQLINFO = Program.XieYi(fname, null, null, startDt, endDt, qReSc5OTdYZ);
                }
                else
                {
                    SQLINFO = Program.XieYi(null, fname, null, startDt, endDt, qReSc5OTdYZ);
                }
                // The file name is returned together with the query array so the caller can match
                // the result to its request.
                e.Result = new object[] { fname, SQLINFO };
            }
            else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114238))
            {
                wwHttp http = null;
                StreamReader Reader = null;
                try
                {
                    http = new wwHttp();
                    http.PostMode = 2;
                    http.UseUtf8Encoding = true;
                    // The cursor is reset on each early exit so the form does not stay in a busy
                    // cursor after the job is cancelled.
                    if (helperBW.CancellationPending == true)
                    {
                        e.Cancel = true;
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // The serial number is added before the mode-specific keys, so every request
                    // in this branch carries it.
                    http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(18568), PublicData.sn);
                    if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114254))
                    {
                        // DateTime.Now.Ticks is added to the URL, making each request string
                        // different.
                        Reader = http.GetStreamResponse(PublicData.serverurl + A7TxCFf7XbI0yLUMxVHW(114274) + PublicData.GetSessionKey() + A7TxCFf7XbI0yLUMxVHW(24330) + PublicData.siteid+ A7TxCFf7XbI0yLUMxVHW(114312) + DateTime.Now.Ticks);
                    }
                    else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114322))
                    {
                        // This mode and the mode at 360678 post the same eight argument values
                        // under the same keys to the same address.
                        string[] obj = (string[])e.Argument;
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(19416), obj[0]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(19402), obj[1]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(33538), obj[2]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(33760), obj[3]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(25808), obj[4]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(113044), obj[5]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(24460), obj[6]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(25820), obj[7]);
                        http.PostStr(PublicData.serverurl + A7TxCFf7XbI0yLUMxVHW(114342) + PublicData.GetSessionKey() + A7TxCFf7XbI0yLUMxVHW(24330) + PublicData.siteid + A7TxCFf7XbI0yLUMxVHW(114312) + DateTime.Now.Ticks);
                    }
                    else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114372))
                    {
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(19416), PublicData.siteid);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(19402), sql.checkPass);
                        string[] obj = (string[])e.Argument;
                        // The length of the third element picks the key for the second element:
                        // empty uses the 33538 key, and anything else uses the 33760 key. A null
                        // third element throws and is handled by the catch below.
                        int len = obj[2].Length;
                        if (len == 0)
                        {
                            http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(33538), obj[1]);
                        }
                        else
                        {
                            http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(33760), obj[1]);
                        }
                        http.PostStr(PublicData.serverurl + A7TxCFf7XbI0yLUMxVHW(114396) + PublicData.GetSessionKey() + A7TxCFf7XbI0yLUMxVHW(24330) + PublicData.siteid + A7TxCFf7XbI0yLUMxVHW(114312) + DateTime.Now.Ticks);
                    }
                    else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(360678))
                    {
                        string[] obj = (string[])e.Argument;
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(19416), obj[0]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(19402), obj[1]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(33538), obj[2]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(33760), obj[3]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(25808), obj[4]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(113044), obj[5]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(24460), obj[6]);
                        http.AddPostKey(A7TxCFf7XbI0yLUMxVHW(25820), obj[7]);
                        http.PostStr(PublicData.serverurl + A7TxCFf7XbI0yLUMxVHW(114342) + PublicData.GetSessionKey() + A7TxCFf7XbI0yLUMxVHW(24330) + PublicData.siteid + A7TxCFf7XbI0yLUMxVHW(114312) + DateTime.Now.Ticks);
                    }


                    // Cancellation is checked a second time after the request. A cancelled job
                    // leaves e.Result unset even when the request succeeded.
                    if (helperBW.CancellationPending == true)
                    {
                        e.Cancel = true;
                        this.Cursor = Cursors.Default;
                        return;
                    }


                    // A transport error is returned as a bare string, not an array, so the caller
                    // has to check the result's type.
                    if (http.Error)
                    {
                        e.Result = http.ErrorMessage;
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Two url-encoded values are read from the response, and only the first one
                    // decides what is returned.
                    string resp = http.GetUrlEncodedKey(A7TxCFf7XbI0yLUMxVHW(18746));
                    string rc = http.GetUrlEncodedKey(A7TxCFf7XbI0yLUMxVHW(19540));
                    if (resp == A7TxCFf7XbI0yLUMxVHW(114428))
                    {
                        // The response stream is read into memory. An empty stream gives the
                        // 114454 string instead of an empty MemoryStream.
                        MemoryStream ms = http.GetStreamAsMemoryStream(Reader, false);
                        if (ms.Length > 0)
                        {
                            e.Result = ms;
                            return;
                        }
                        e.Result = A7TxCFf7XbI0yLUMxVHW(114454);
                    }
                    else if (resp == A7TxCFf7XbI0yLUMxVHW(12220))
                    {
                        if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114322))
                        {
                            string[] obj = (string[])e.Argument;
                            // An empty third element means the record is stored by the fourth
                            // element, and otherwise by the third. Elements [4] to [6] are always
                            // passed on.
                            if (obj[2] == "")
                                App.UploadRecord(null, obj[3], obj[4], obj[5], obj[6]);
                            else
                                App.UploadRecord(obj[2], null, obj[4], obj[5], obj[6]);
                            e.Result = obj;
                        }
                        else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(114372))
                        {
                            // The original argument array is returned so the caller knows which
                            // item the server accepted.
                            e.Result = e.Argument;
                        }
                        else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(360678))
                        {
                            string[] vin = (string[])e.Argument;
                            if (vin[2] == "")
                                App.UploadRecord(null, vin[3], vin[4], vin[5], vin[6]);
                            else
                                App.UploadRecord(vin[2], null, vin[4], vin[5], vin[6]);
                            e.Result = vin;
                        }
                        else
                            e.Result = resp;
                    }
                    else
                    {
                        e.Result = resp;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is only logged. e.Result then stays null, and that is what the
                    // caller receives.
                    DsSys.RunningInfo(A7TxCFf7XbI0yLUMxVHW(114498) + ex.ToString());
                }
                finally
                {
                    // Reader is only set by the stream-fetching request. In every other mode it is
                    // null and nothing is closed.
                    if (Reader != null)
                    {
                        Reader.Close();
                    }
                }
            }
            else if (dl5ScuVCVHU == A7TxCFf7XbI0yLUMxVHW(360706))
            {
                string[] exportDatas = (string[])e.Argument;
                try
                {
                    // The grid is read directly from the worker thread, so its rows must not
                    // change while the export runs.
                    int rowCount = HClSMpVIBWI.Rows.Count;
                    int colCount = HClSMpVIBWI.Columns.Count;
                    if (rowCount <= 0)
                    {
                        // An empty grid reports the same success value as a finished export, but
                        // no file is written.
                        e.Result = A7TxCFf7XbI0yLUMxVHW(12220);
                        return;
                    }
                    string fileName = exportDatas[0];
                    NPOIHelper npoi = new NPOIHelper();
                    npoi.FileName = fileName;

                    int sheetIndex = 0;
                    int sheetRow = 0;
                    for (int z = 0; z < rowCount; z++)
                    {
                        // A new sheet starts at the first row and after every 60000 data rows. For
                        // example, row z=60000 resets sheetRow to 0 and moves to sheet 2.
                        if (sheetRow == 0 || sheetRow == 60000)
                        {
                            sheetRow = 0;
                            sheetIndex++;
                        }
                        string sheetName = A7TxCFf7XbI0yLUMxVHW(164378) + sheetIndex.ToString();

                        #region tableHeader数据加工
                        // Each new sheet gets a header row at row 0. Data starts at row 1, which
                        // is why cells are written at sheetRow + 1.
                        if (sheetRow == 0)
                        {
                            int headCol = 0;
                            for (int k = 0; k < colCount; k++)
                            {
                                // Hidden columns are skipped both in the header and in the data
                                // loop below, so header and data positions line up.
                                if (HClSMpVIBWI.Columns[k].Visible == false)
                                {
                                    continue;
                                }
                                npoi.WriteMyCell(sheetName, 0, headCol, HClSMpVIBWI.Columns[k].HeaderText);
                                headCol++;
                            }
                            npoi.SetColumnWidth(sheetName, 15);
                        }
                        #endregion

                        int colIndex = 0;
                        for (int k = 0; k < colCount; k++)
                        {
                            DataGridViewColumn dgvC = HClSMpVIBWI.Columns[k];
                            if (dgvC.Visible == false)
                            {
                                continue;
                            }
                            // A visible column with an empty DataPropertyName still advances
                            // colIndex but writes no cell. Its column stays blank and the columns
                            // after it keep their place under the header.
                            if (dgvC.DataPropertyName != "")
                            {
                                String Value = null;
                                // A null cell value is written as an empty string instead of
                                // throwing on ToString.
                                if (HClSMpVIBWI.Rows[z].Cells[k].Value == null)
                                    Value = "";
                                else
                                    Value = HClSMpVIBWI.Rows[z].Cells[k].Value.ToString();
                                npoi.WriteMyCell(sheetName, sheetRow + 1, colIndex, Value);
                            }
                            colIndex++;
                        }
                        sheetRow++;
                    }
                    // The file is saved only after every row has been written. An exception before
                    // this point returns its message as the result, and no file is saved.
                    npoi.Save();
                    e.Result = A7TxCFf7XbI0yLUMxVHW(12220);
                }
                catch (Exception ex)
                {
                    e.Result = ex.Message;
                }
            }
        }
        #endregion
    }
}

/*
 * A Windows Forms keyword window that drives a background worker which, depending on the
 * `currentAction` field, either posts form fields or a CSV stream to the server's DataHandler
 * endpoint or writes keyword data to a spreadsheet locally. The caller passes request data through
 * `e.Argument`, and the worker turns the server's `responseResult` header into `e.Result` for the
 * completion handler. The worker also updates the shared fields `pageTotal` and `lastResponse`
 * from the `count` header. `RefreshControlStates` separately gates the next-page button against
 * the `maxCount` and `expectedCount` fields.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Zoos_Http;
namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : Form
    {
        /// <summary>
        /// Enables the next-page button only for a page number from 1 to `maxCount` that differs
        /// from `expectedCount`; for example, with `maxCount` 5 and `expectedCount` 2, "3" enables
        /// it and "2" or "9" disables it.
        /// </summary>
        void RefreshControlStates(object s, EventArgs a)
        {
            int pg;
            // On unparsable text `TryParse` leaves `pg` at 0, which fails the range check below,
            // so text such as "abc" disables the button.
            int.TryParse(minimumTextBox.Text, out pg);
            if (pg <= maxCount && pg >= 1)
            {
                btn_NextPage.Enabled = expectedCount != pg;
            }
            else
            {
                btn_NextPage.Enabled = false;
            }
        }
        /// <summary>
        /// 下载
        /// </summary>
        private void ProcessWorkerRequest(object sender, DoWorkEventArgs e)
        {
            // Stays empty unless action "7" sets it, and the "typekindcolumn" branch later reads
            // it.
            string keywordkind = "";
            StreamReader sr = null;
            MemoryStream ms = null;
            try
            {
                Zoos_Http.HttpHandler hh = new HttpHandler();
                // `siteguid` is added before the action is chosen, so every request built here
                // carries it.
                hh.Timeout = 2;
                hh.KeepAlive = true;
                hh.AddField("siteguid", ((PublicData)(PublicData.Instance)).SiteID());
                BackgroundWorker worker = sender as BackgroundWorker;
                // Checks cancellation before any request is built, so a cancelled worker returns
                // with `e.Cancel` set and `e.Result` left unset.
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                else if (currentAction == "1")
                {
                    // Action "1" expects an eight-item array in a fixed order: site id, password,
                    // user code, aspx uid, user name, top parent path, current page and page size.
                    object[] os = (object[])e.Argument;
                    hh.AddField("siteid", os[0].ToString());
                    hh.AddField("loginpass", os[1].ToString());
                    hh.AddField("usercode", os[2].ToString());
                    hh.AddField("aspxuid", os[3].ToString());
                    hh.AddField("username", os[4].ToString());
                    hh.AddField("topparentpath", os[5].ToString());
                    hh.AddField("currpage", os[6].ToString());
                    hh.AddField("pagesize", os[7].ToString());
                    // The reader is kept in `sr` so that the response switch below can read the
                    // body and the `finally` block can close it.
                    sr = (StreamReader)hh.HttpPost(((PublicData)(PublicData.Instance)).serverurl +
                        "/HttpResponse/WS/DataHandler.ashx?responseType=11" + PublicData.LRServiceURL);
                }
                else if (currentAction == "2")
                {
                    // Action "2" expects the argument to be a `MemoryStream`, which is uploaded as
                    // the "users" file part.
                    ms = (MemoryStream)e.Argument;
                    hh.AddPostFile("users", ms);
                    hh.AddField("siteid", PublicData.siteid);
                    hh.HttpPost(((PublicData)(PublicData.Instance)).serverurl + "/HttpResponse/WS/DataHandler.ashx?responseType=5" + PublicData.LRServiceURL);
                }
                else if (currentAction == "3")
                {
                    // Action "3" sends only the site id and password, and does not keep the
                    // returned reader.
                    object[] os = (object[])e.Argument;
                    hh.AddField("siteid", os[0].ToString());
                    hh.AddField("loginpass", os[1].ToString());
                    hh.HttpPost(((PublicData)(PublicData.Instance)).serverurl + "/HttpResponse/WS/DataHandler.ashx?responseType=11" + PublicData.LRServiceURL);
                }
                else if (currentAction == "4")
                {
                    // Action "4" expects eight items in an order that differs from action "1":
                    // after the password come type id, content type, urls, user name, current page
                    // and top parent path.
                    object[] os = (object[])e.Argument;
                    hh.AddField("siteid", os[0].ToString());
                    hh.AddField("loginpass", os[1].ToString());
                    hh.AddField("typeid", os[2].ToString());
                    hh.AddField("contype", os[3].ToString());
                    hh.AddField("urls", os[4].ToString());
                    hh.AddField("username", os[5].ToString());
                    hh.AddField("currpage", os[6].ToString());
                    hh.AddField("topparentpath", os[7].ToString());
                    sr = (StreamReader)hh.HttpPost(((PublicData)(PublicData.Instance)).serverurl + "/HttpResponse/WS/DataHandler.ashx?responseType=29" + PublicData.LRServiceURL);
                }
                else if (currentAction == "6")
                {
                    // Action "6" makes no HTTP call; it writes the dataset and the visible grid
                    // cells to a spreadsheet.
                    object[] os = (object[])e.Argument;
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        // The ninth argument item is used both as the helper's constructor
                        // argument and as the sheet name.
                        NPOIHelper helper = new NPOIHelper(os[8].ToString());
                        helper.CreateSheet(os[8].ToString());
                        if (dsKeyWordKind != null && dsKeyWordKind.Tables.Count != 0 && dsKeyWordKind.Tables[0].Rows.Count != 0)
                        {

                            // Row 0 of sheet 0 takes the column names, and each data row `i` goes
                            // to sheet row `i + 1`.
                            for (int i = 0; i < dsKeyWordKind.Tables[0].Columns.Count; i++)
                            {
                                try
                                {
                                    helper.SetStringCell(0, 0, i, dsKeyWordKind.Tables[0].Columns[i].ColumnName);
                                }
                                catch (Exception ex)
                                {
                                    AppLog.Write("exportKeyword" + ex.Message);
                                }
                            }

                            for (int i = 0; i < dsKeyWordKind.Tables[0].Rows.Count; i++)
                            {
                                for (int j = 0; j < dsKeyWordKind.Tables[0].Columns.Count; j++)
                                {
                                    try
                                    {
                                        helper.SetStringCell(0, i + 1, j, dsKeyWordKind.Tables[0].Rows[i][j].ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        AppLog.Write("exportKeyword" + ex.Message);
                                    }
                                }
                            }
                        }
                        // The grid is written to the same sheet with the same row and column
                        // indexes, so its values overwrite any dataset cells that share a
                        // position.
                        if (resultsGrid != null)
                        {
                            for (int i = 0; i < resultsGrid.ColumnCount; i++)
                            {
                                if (resultsGrid.Columns[i].Visible)
                                {
                                    try
                                    {
                                        helper.SetStringCell(0, 0, i, resultsGrid.Columns[i].HeaderText);
                                    }
                                    catch (Exception ex)
                                    {
                                        AppLog.Write("exportKeyword" + ex.Message);
                                    }
                                }
                            }

                            for (int i = 0; i < resultsGrid.Rows.Count; i++)
                            {
                                for (int j = 0; j < resultsGrid.ColumnCount; j++)
                                {
                                    // Hidden columns are skipped but keep their index, so the
                                    // sheet column for a hidden grid column gets no grid value.
                                    if (resultsGrid.Columns[j].Visible)
                                    {
                                        try
                                        {
                                            // A null cell value throws here; the exception is
                                            // logged and the loop moves on to the next cell.
                                            helper.SetStringCell(0, i + 1, j, resultsGrid.Rows[i].Cells[j].Value.ToString());
                                        }
                                        catch (Exception ex)
                                        {
                                            AppLog.Write("exportKeyword" + ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                        try
                        {
                            // A failed save is only logged, and the method still reports success
                            // below.
                            helper.Save();
                        }
                        catch (Exception ex)
                        {
                            AppLog.Write("exportKeyword" + ex.Message);
                        }
                        // The completion handler receives "success" together with the fifth
                        // argument item and never reaches the shared response handling below.
                        e.Result = new string[] { "success", os[4].ToString() };
                        return;
                    }
                    catch (Exception ex)
                    {
                        // After a logged export failure, control continues to the shared
                        // cancellation, error and header checks below, although no request was
                        // sent.
                        AppLog.Write("exportKeyword" + ex.Message);
                    }
                }
                else if (currentAction == "7")
                {
                    keywordkind = e.Argument.ToString();
                    // Action "7" builds the CSV upload from the keyword kind passed in as the
                    // argument; a null stream ends the work with an empty-string result.
                    ms = ExportRecordsCsv(keywordkind);
                    if (ms == null)
                    {
                        e.Result = "";
                        return;
                    }
                    hh.AddPostFile("words", ms);
                    hh.AddField("siteid", PublicData.siteid);
                    sr = (StreamReader)hh.HttpPost(((PublicData)(PublicData.Instance)).serverurl + "/HttpResponse/WS/DataHandler.ashx?responseType=31" + PublicData.LRServiceURL);
                }

                // A second cancellation check after the request lets a cancel that arrived during
                // the post win over the response.
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                // A transport error reported by the handler becomes the result text, and the
                // response headers are not read.
                if (hh.HasError)
                {
                    e.Result = hh.ErrorMsg;
                    return;
                }

                // The server's `responseResult` header decides how the body is turned into
                // `e.Result`.
                string result = (string)(hh.ResponseHeaders["responseResult"]);
                switch (result)
                {
                    case "column":
                        // `int.Parse` throws on a missing or non-numeric `count` header, and the
                        // outer catch then logs the exception with `e.Result` unset.
                        pageTotal = int.Parse(hh.ResponseHeaders["count"].ToString());
                        MemoryStream memoryStream = (MemoryStream)(hh.GetResponse(sr, false));
                        if (memoryStream.Length > 0)
                        {
                            e.Result = memoryStream;
                        }
                        else
                        {
                            // An empty body becomes the string "failure" rather than an empty
                            // stream.
                            e.Result = "failure";
                        }

                        break;
                    case "success":
                        if (currentAction == "7")
                        {
                            // `lastResponse` takes the server's `count` only for the keyword
                            // upload of action "7".
                            lastResponse = hh.ResponseHeaders["count"].ToString();
                        }
                        e.Result = result;
                        break;
                    // These three header values share one handling: a non-empty body is handed on
                    // as a stream, otherwise the result is "failure".
                    case "columnonly":
                    case "columninout":
                    case "columnspecial":
                        memoryStream = (MemoryStream)(hh.GetResponse(sr, false));
                        if (memoryStream.Length > 0)
                        {
                            e.Result = memoryStream;
                        }
                        else
                        {
                            e.Result = "failure";
                        }

                        break;
                    case "typekindcolumn":

                        // Chains a second upload: the returned text is converted by
                        // `ReadKeywordsCsv` and posted back with `responseType=5`, and the second
                        // response's headers become the result.
                        try
                        {
                            memoryStream = (MemoryStream)(hh.GetResponse(sr, false));
                            if (memoryStream.Length > 0)
                            {
                                StreamReader reader = new StreamReader(memoryStream);
                                string text = reader.ReadToEnd();
                                // `keywordkind` is non-empty only when this response follows
                                // action "7".
                                ms = ReadKeywordsCsv(keywordkind, text);
                                if (ms == null)
                                {
                                    e.Result = "";
                                    return;
                                }
                                hh.AddPostFile("users", ms);
                                hh.AddField("siteid", PublicData.siteid);
                                hh.AddField("siteguid", ((PublicData)(PublicData.Instance)).SiteID());
                                hh.HttpPost(((PublicData)(PublicData.Instance)).serverurl + "/HttpResponse/WS/DataHandler.ashx?responseType=5" + PublicData.LRServiceURL + "119");
                                lastResponse = hh.ResponseHeaders["count"].ToString();
                                e.Result = hh.ResponseHeaders["responseResult"];
                                return;
                            }
                            e.Result = "failure";
                        }
                        catch { }
                        break;
                    default:
                        // Any other header value, including one the switch does not name, is
                        // passed through unchanged as the result.
                        e.Result = result;
                        break;
                }
            }
            catch (Exception er)
            {
                // A failure anywhere above, including a failed cast of `e.Argument`, is only
                // logged, and `e.Result` keeps whatever was last assigned.
                AppLog.Write("bgDownTree_DoWork;" + er.ToString());
            }
            finally
            {
                // Runs on every exit path, including the early returns, so a reader opened for
                // actions "1", "4" or "7" is always closed.
                if (sr != null) sr.Close();
            }
        }
    }
}

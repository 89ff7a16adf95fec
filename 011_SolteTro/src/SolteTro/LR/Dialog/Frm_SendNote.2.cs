/*
 * Loads chat summary data for this dialog. A BackgroundWorker posts the site id and some
 * mode-specific arguments to a web service, then parses the returned lines of Base64 fields into
 * an OperatorNote dataset. The completion handler merges that dataset into eZS6yNrlmUX or shows a
 * message. Both the worker and the completion handler branch on the mode string E9A6YsdkFnC, so it
 * must keep one value from the start of a run until it completes. ReportProc advances the progress
 * bar in shrinking steps, and SetNoteContent trims and restyles HTML before writing it into the
 * H3p6y9J2rBa document.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Zoos_Http;
using mshtml;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 聊天摘要
    /// </summary>
    public partial class Frm_SendNote : Form
    {
        #region 成员函数
        /// <summary>
        /// Turns an HTML page or fragment into text for the note view and queues the write onto the
        /// UI thread. The try covers only the string work and the queuing, because the write itself
        /// runs later.
        /// </summary>
        private void SetNoteContent(String content)
        {
            try
            {
                // Content that contains a table is left with its page wrapper. Otherwise the
                // wrapper is stripped, so "<HTML><BODY class=x>hi</BODY></HTML>" becomes "hi</DIV>
                // ".
                if (content.IndexOf("<table") == -1)
                {
                    if (content.IndexOf("<BODY") != -1)
                    {
                        String key = "<BODY";
                        int index = content.IndexOf(key);
                        int length = content.Length;
                        content = content.Substring(index, length - index);
                        key = ">";
                        // The skip goes to just past the first '>' after "<BODY", which drops the
                        // whole opening body tag along with its attributes.
                        index = content.IndexOf(key) + key.Length;
                        content = content.Substring(index, content.Length - index);
                    }

                    // The "> 0" test skips a closing tag that sits at position 0. The match is
                    // case-sensitive, so lowercase "</body>" stays unchanged.
                    if (content.IndexOf("</BODY>") > 0)
                    {
                        content = content.Replace("</BODY>", "</DIV>");
                    }
                    if (content.IndexOf("</HTML>") > 0)
                    {
                        content = content.Replace("</HTML>", " ");
                    }
                }
                // Any content that contains this fixed marker text after its first character is
                // blanked, so the document is written empty.
                if (content.IndexOf("花月凌云-花满春") > 0)
                {
                    content = "";
                }

                // Every opening font and p tag, in any letter case, is replaced by one fixed 14px
                // black style, which discards its original attributes.
                content = Regex.Replace(content, "<font[^>]*>", "<font style='font-size:14px;color:#000000;'>", RegexOptions.IgnoreCase);
                content = Regex.Replace(content, "<p[^>]*>", "<p style='font-size:14px;color:#000000;'>", RegexOptions.IgnoreCase);

                // BeginInvoke marshals the write to the UI thread that owns the browser control,
                // so this method may be called from any thread.
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    IHTMLDocument2 htmdoc = (IHTMLDocument2)H3p6y9J2rBa.Document.DomDocument;

                    // When the control has no DOM yet, a new document is opened so that the write
                    // has a target.
                    if (htmdoc == null)
                    {
                        htmdoc = (IHTMLDocument2)H3p6y9J2rBa.Document.OpenNew(true);
                    }
                    htmdoc.write(content);

                });
                return;
            }
            catch (System.Exception xe)
            {
                System.Diagnostics.Trace.WriteLine(xe.ToString());
            }
        }
        #endregion

        #region 窗体事件

        /// <summary>
        /// Advances the progress bar by an amount that depends on the bar's current value: 5.2
        /// below 65, 1.6 up to 84, 0.2 up to 94 and 0.04 up to 99, with nothing added at 100. The
        /// running total is kept in the double Yyg6YbK9Xji so that fractional steps build up across
        /// calls.
        /// </summary>
        private void ReportProc()
        {
            if (mMw6YRk0yli.Value >= 65)
            {
                if (mMw6YRk0yli.Value >= 85)
                {
                    if (mMw6YRk0yli.Value >= 95)
                    {
                        if (mMw6YRk0yli.Value >= 100)
                        {
                            return;
                        }
                        Yyg6YbK9Xji += 0.04;
                    }
                    else
                    {
                        Yyg6YbK9Xji += 0.2;
                    }
                }
                else
                {
                    Yyg6YbK9Xji += 1.6;
                }
            }
            else
            {
                Yyg6YbK9Xji += 5.2;
            }
            // The bar is updated only while the total is at most 100. For example, a total of 60
            // becomes 65.2, and Convert.ToInt32 rounds that to a bar value of 65.
            if (Yyg6YbK9Xji <= 100)
            {
                mMw6YRk0yli.Value = Convert.ToInt32(Yyg6YbK9Xji);
            }
        }

        /// <summary>
        /// Runs on the worker thread. e.Argument must be a string array: for "msgdetail" it holds
        /// the date and the user id, and for "summary" it holds only the user id. The result is an
        /// OperatorNote, an error or status string, or null after an exception.
        /// </summary>
        private void BaseWork_DoWork(object sender, DoWorkEventArgs e)
        {
            StreamReader streamReaderObj = null;
            wwHttp httpReq = null;
            try
            {
                httpReq = new wwHttp();
                // With ThrowExceptions set, request failures surface as exceptions, which the
                // catch below traces, leaving e.Result null.
                httpReq.ConnectTimeout = 2;
                httpReq.ThrowExceptions = true;
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                httpReq.AddPostKey("siteid", PublicData.siteid);
                String[] parameters = (String[])e.Argument;
                // Any other mode sends no request, so streamReaderObj stays null.
                if (E9A6YsdkFnC == "msgdetail")
                {
                    httpReq.AddPostKey("date", parameters[0]);
                    httpReq.AddPostKey("userid", parameters[1]);

                    streamReaderObj = httpReq.PostThenGetStreamReader(PublicData.Instance.serverurl + "LiveService.asmx/GetMsgDetallExcel");
                }
                else if (E9A6YsdkFnC == "summary")
                {
                    httpReq.AddPostKey("userid", parameters[0]);

                    streamReaderObj = httpReq.PostThenGetStreamReader(PublicData.Instance.serverurl + "LiveService.asmx/GetOperatorNoteExcel");
                }

                // Cancellation is checked again after the request, which can block, so a cancel
                // issued during the call is honoured before any parsing starts.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }


                if (httpReq.IsError())
                {
                    e.Result = httpReq.GetErrorMessage();
                    return;
                }
                else
                {
                    // The response text is compared as a whole. Only exactly "OK" leads to parsing
                    // the stream, and any other text becomes the result unchanged.
                    String content = httpReq.GetHTMLResult("utf-8");

                    System.IO.MemoryStream stream;
                    switch (content)
                    {
                        case "OK":

                            stream = (MemoryStream)httpReq.GetToStream(streamReaderObj);
                            if (stream.Length > 0)
                            {
                                OperatorNote opNote = new OperatorNote();
                                using (StreamReader streamReader = new StreamReader(stream))
                                {
                                    // Fields are separated by the control character with code 1,
                                    // and each record takes one line.
                                    char splitChar = (char)1;
                                    String readline = "";
                                    while ((readline = streamReader.ReadLine()) != null)
                                    {
                                        if (worker.CancellationPending)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }

                                        String[] row = readline.Split(splitChar);
                                        // Lines with fewer than seven fields are skipped. Any
                                        // fields beyond the seventh are ignored.
                                        if (row.Length < 7)
                                            continue;

                                        DataRow dataRow = opNote.OperatorNoteAnswer.NewRow();
                                        // Each field is Base64-decoded before being stored. The
                                        // column order of the row follows the field order of the
                                        // line.
                                        dataRow["ANSWERCONTENT"] = Universal.DecodeBase64Str(row[0]);
                                        dataRow["ANSWERINDEX"] = Universal.DecodeBase64Str(row[1]);
                                        dataRow["ANSWERSTR"] = Universal.DecodeBase64Str(row[2]);
                                        dataRow["QUESTIONACTION"] = Universal.DecodeBase64Str(row[3]);
                                        dataRow["ANSWERTYPE"] = Universal.DecodeBase64Str(row[4]);
                                        // The sixth field holds a tick count as text, so a decoded
                                        // "0" gives DateTime.MinValue. Text that is not a number
                                        // throws, which ends the whole parse in the catch.
                                        dataRow["LASTUPDATETIME"] = new DateTime(Convert.ToInt64(Universal.DecodeBase64Str(row[5])));
                                        dataRow["USERID"] = Universal.DecodeBase64Str(row[6]);

                                        opNote.OperatorNoteAnswer.Rows.Add(dataRow);
                                    }
                                }

                                stream.Close();
                                // AcceptChanges marks the rows as unchanged before the set is
                                // handed to the UI thread.
                                opNote.AcceptChanges();
                                e.Result = opNote;
                                return;
                            }
                            else
                            {
                                // An "OK" reply with an empty stream yields this fixed text, which
                                // the completion handler checks for only outside the two named
                                // modes.
                                e.Result = "记录为空！";
                            }
                            break;
                        default:
                            e.Result = content;
                            break;
                    }
                }
            }
            catch (System.Exception xe)
            {
                // Exceptions are traced and not rethrown, so the completion handler sees a null
                // Result rather than Error.
                System.Diagnostics.Trace.WriteLine("<div style='color:red'>" + xe.ToString());
            }
            finally
            {
                // The response reader is closed on every exit path, including returns for
                // cancellation.
                if (streamReaderObj != null)
                {
                    streamReaderObj.Close();
                }
            }

        }

        /// <summary>
        /// Exceptions are swallowed, so a percentage that the progress bar rejects does not break
        /// the worker's reporting.
        /// </summary>
        private void BaseWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                mMw6YRk0yli.Value = e.ProgressPercentage;
            }
            catch (Exception xe)
            {

            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends and updates the controls from e.Result according
        /// to the current mode.
        /// </summary>
        private void BaseWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On cancellation, the controls keep their running state: the label, the buttons and
            // the grid are not reset.
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                Tx96YlecW2H.Text = "完成";
                if (this.rcl6Yzf8nHr.Enabled)
                {
                    this.rcl6Yzf8nHr.Enabled = false;
                }
                this.m8j6YrJuVGD.Enabled = true;
                this.mMw6YRk0yli.Visible = false;

                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                // A null result covers any exception that DoWork caught and traced.
                if (e.Result == null)
                {
                    MessageBox.Show("操作失败！");
                    return;
                }

                // A string result in this mode, such as an error text, changes nothing here.
                if (E9A6YsdkFnC == "msgdetail")
                {
                    if (e.Result.GetType() == typeof(OperatorNote))
                    {
                        eZS6yNrlmUX.Clear();
                        OperatorNote op = (OperatorNote)e.Result;
                        // Clearing first and then merging replaces the bound data rather than
                        // appending to it. The temporary set is disposed once its rows have been
                        // copied.
                        eZS6yNrlmUX.Merge(op);
                        op.Dispose();
                        eZS6yNrlmUX.AcceptChanges();
                        GC.Collect();
                    }
                }
                else if (E9A6YsdkFnC == "summary")
                {
                    // This branch treats any result other than the exact text "OK" as a failure.
                    if (e.Result.ToString() != "OK")
                    {
                        MessageBox.Show("获取摘要失败！");
                    }
                    else
                    {
                        MessageBox.Show("获取摘要成功！");
                    }

                    // q436YoLYAER is enabled only while bOL6Yfke8Xw has a current item.
                    if (this.bOL6Yfke8Xw.Current != null)
                    {
                        this.q436YoLYAER.Enabled = true;
                    }
                    else
                    {
                        this.q436YoLYAER.Enabled = false;
                    }
                }
                else
                {
                    // This branch handles modes other than the two named ones.
                    if (e.Result.ToString() == "记录为空！")
                    {
                        MessageBox.Show("没有记录！");
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine(e.Result);
                        MessageBox.Show("操作失败！");
                    }
                }
                // ynY6Yi5YCBd is re-enabled only on this path, not after the early returns for an
                // error or a null result.
                this.ynY6Yi5YCBd.Enabled = true;
            }
            catch (Exception xe)
            {
                System.Diagnostics.Trace.WriteLine("<div style='color:red;font-size:14px;'>" + xe.ToString());
            }
        }
        /// <summary>
        /// Formats grid cells by column name: update times go through x726YI4qY8V, and answer
        /// content goes through Universal.ReplaceHTML, using each cell's string form.
        /// </summary>
        private void mDgvAnswer_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (ynY6Yi5YCBd.Columns[e.ColumnIndex].Name == "LastUpdateTime")
            {
                e.Value = x726YI4qY8V(e.Value.ToString());
            }
            if (ynY6Yi5YCBd.Columns[e.ColumnIndex].Name == "AnswerContent")
            {
                e.Value = Universal.ReplaceHTML(e.Value.ToString());
            }
        }
        #endregion

        private void mDgvAnswer_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

    }
}

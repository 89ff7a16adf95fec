/*
 * Fetches note records for a date range from a server in the background, turns the reply into a
 * NotesDS table, and feeds HTML into a browser-style control. btn_Click disables the controls,
 * resets the progress bar, sets the request mode in yBGqDu6hWrk to "notelist" and starts
 * MxHqCDYCFtq with the two dates as tick strings. xsktb runs as that worker's DoWork handler. It
 * reads yBGqDu6hWrk to choose which server page to post to, then returns a NotesDS, a string array
 * or a status string through e.Result. toolprbarvalue steps the progress bar forward in ever
 * smaller amounts as it nears full.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Zoos_Http;
using System.Data;
using C1.C1Zip;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;
using System.Web;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : Form
    {
        /// <summary>
        /// Write-only property that cleans a string before showing it as HTML. It turns CRLF into
        /// LF, removes any tag containing "br" and any opening tag that begins "&lt;script" or
        /// "&lt;style", then trims. A null or empty value ends up as "" and blanks the page.
        /// </summary>
        private String sqltxt
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                value = value.Replace("\r\n", "\n");
                value = Regex.Replace(value, "<[^<]*br[^<]*>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<script[^<]*>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<style[^<]*>", "", RegexOptions.IgnoreCase);
                value = value.Trim();
                try
                {
                    // With no body yet, the whole document is loaded through DocumentText; once a
                    // body exists, only its inner HTML is swapped.
                    if (L4nqDNiV79a.Document.Body == null)
                    {
                        L4nqDNiV79a.DocumentText = value;
                    }
                    else
                    {
                        String current = L4nqDNiV79a.Document.Body.InnerHtml;
                        if (!String.IsNullOrEmpty(current) && !String.IsNullOrEmpty(value))
                        {
                            // The compare skips reassigning identical markup, so the page is not
                            // redrawn when the text is unchanged.
                            if (current.Trim() != value.Trim())
                            {
                                L4nqDNiV79a.Document.Body.InnerHtml = value;
                            }
                        }
                        else
                        {
                            // Reached when either the current body or the new value is empty, so
                            // clearing the page or filling a blank one always assigns.
                            L4nqDNiV79a.Document.Body.InnerHtml = value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while setting the document is shown to the user and not
                    // rethrown.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Advances the bar by adding to the double lFHqDBCNZ8e, with smaller steps as the bar
        /// fills: 5.2 below 65, 1.6 below 85, 0.2 below 95 and 0.04 below 100. Once the bar reads
        /// 100 it does nothing. For example, if the sum is 60 and the bar shows 60, it becomes 65.2
        /// and the bar shows 65; on the next call it becomes 66.8 and Convert.ToInt32 rounds the
        /// bar to 67.
        /// </summary>
        private void toolprbarvalue()
        {
            if (mYQqCwlBRr6.Value < 65)
            {
                lFHqDBCNZ8e += 5.2;
            }
            else if (mYQqCwlBRr6.Value < 85)
            {
                lFHqDBCNZ8e += 1.6;
            }
            else if (mYQqCwlBRr6.Value < 95)
            {
                lFHqDBCNZ8e += 0.2;
            }
            else if (mYQqCwlBRr6.Value < 100)
            {
                lFHqDBCNZ8e += 0.04;
            }
            else
            {
                return;
            }
            // The bound keeps the bar from being given a value past 100 once the sum has gone
            // over.
            if (lFHqDBCNZ8e <= 100d)
            {
                mYQqCwlBRr6.Value = Convert.ToInt32(lFHqDBCNZ8e);
            }
        }

        /// <summary>
        /// Starts a note-list load. The buttons and pcAqCRKYonQ stay disabled until the worker's
        /// completion code turns them back on, which stops a second RunWorkerAsync while one is
        /// still running.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            DateTime start;
            DateTime end;
            J0QqCOqMHVn.Text = "正在加载数据，请稍后......";
            TTAqDUZ1gmB.Enabled = iKvqCfI2SRe.Enabled = N9FqCzUpTuX.Enabled = TgYqCplC3Yy.Enabled = ijbqCovog16.Enabled = sU9qCrp2B89.Enabled = wwVqD9aNNp9.Enabled = VlrqDEGJkUH.Enabled = oU4qDMKTV0r.Enabled = false;
            pcAqCRKYonQ.Enabled = false;
            mYQqCwlBRr6.Value = 0;
            mYQqCwlBRr6.Visible = true;
            // Only the date part of each picker is used, so the range runs from midnight of the
            // start day to midnight of the end day.
            start = dtpValueDate(TpIqC2UAQeR);
            end = dtpValueDate(QtnqCCorB1a);
            // The mode must be set before RunWorkerAsync, because xsktb reads it on the worker
            // thread to choose the request.
            yBGqDu6hWrk = "notelist";
            MxHqCDYCFtq.RunWorkerAsync(new String[] { start.Ticks.ToString(), end.Ticks.ToString() });
        }

        private static DateTime dtpValueDate(DateTimePicker picker)
        {
            return picker.Value.Date;
        }

        /// <summary>
        /// DoWork handler. It sets the thread's culture from the user's numcode so parsing and
        /// formatting on this thread follow that culture. Worker cancellation is checked before the
        /// request, after it and on each data line.
        /// </summary>
        private void xsktb(Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(PublicData.GetCultureName(PublicData.CurrentUser.numcode));
            StreamReader sr = null;
            try
            {
                try
                {
                    // A fixed mode string skips the HTTP request. It calls getnotelist with the
                    // second argument and a range that runs from notemonths months ago to now.
                    if (yBGqDu6hWrk == "feddc1d109dc93ebb3bd556eaaa9f6bbb319151a")
                    {
                        e.Result = getnotelist(((String[])e.Argument)[1].ToString(), null, null, DateTime.Now.AddMonths(-PublicData.CurrentUser.notemonths), DateTime.Now);
                        return;
                    }
                    Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                    http.PostMode = 2;
                    http.HandleCookies = true;
                    http.AddPostKey("cmd", PublicData.Instance.sn);
                    System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    http.AddPostKey("site_id", PublicData.siteid);
                    String[] args = (String[])e.Argument;
                    if (yBGqDu6hWrk == "notelist")
                    {
                        SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
                        http.AddPostKey("memberid", PublicData.CurrentUser.memberid);
                        http.AddPostKey("userdate1", args[0]);
                        http.AddPostKey("userdate2", args[1]);
                        http.AddPostKey("usernumcode", PublicData.CurrentUser.numcode);
                        // Supervisors, and users whose rights value has the k33 flag set, also ask
                        // for notes from every site.
                        if (PublicData.Instance.issupervisor || (kind & SetOperatorFrm.operatorkind.k33) != 0)
                        {
                            http.AddPostKey("search_all_site", "1");
                        }
                        sr = http.GetUrlStream(PublicData.Instance.serverurl + "GetNoteList_mas.aspx" + PublicData.UrlParam);
                    }
                    else if (yBGqDu6hWrk == "syncard")
                    {
                        http.AddPostKey("date1", args[0]);
                        http.AddPostKey("date2", args[1]);
                        sr = http.GetUrlStream(PublicData.Instance.serverurl + "GetNoteList_syncard.aspx" + PublicData.UrlParam);
                    }
                    else if (yBGqDu6hWrk == "search_sitecode")
                    {
                        http.AddPostKey("date1", args[0]);
                        http.AddPostKey("date2", args[1]);
                        http.AddPostKey("search_doctorid", args[2]);
                        http.AddPostKey("search_sitecode", args[3]);
                        sr = http.GetUrlStream(PublicData.Instance.serverurl + "GetNoteList_local.aspx" + PublicData.UrlParam);
                    }
                    else if (yBGqDu6hWrk == "standtreatment")
                    {
                        http.AddPostKey("date1", args[0]);
                        http.AddPostKey("date2", args[1]);
                        http.AddPostKey("search_userid", args[2]);
                        http.AddPostKey("search_sitecode", args[3]);
                        sr = http.GetUrlStream(PublicData.Instance.serverurl + "GetStandTreatment.aspx" + PublicData.UrlParam);
                    }
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // On a transport error, the error message string becomes the result.
                    if (http.Error)
                    {
                        e.Result = http.ErrorMessage;
                        return;
                    }
                    // The server reports its state in a "result" response header, not in the body.
                    String state = http.WebResponse.GetResponseHeader("result");
                    switch (state)
                    {
                        case "nodata":
                        case "noright":
                            // For "nodata" or "noright", the result is an array of arguments 0, 2
                            // and 3, and for "relogin" it is just argument 0. This lets the
                            // completion code tell the cases apart by type and length.
                            e.Result = new String[] { args[0], args[2], args[3] };
                            break;
                        case "relogin":
                            e.Result = new String[] { args[0] };
                            break;
                        case "ok":
                            MemoryStream ms = http.ReadToMemoryStream(sr, false);
                            if (ms.Length > 0L)
                            {
                                NotesDS ds = new NotesDS();
                                StreamReader reader = new StreamReader(ms);
                                char split = ' ';
                                String line = reader.ReadLine();
                                // The first line of the body is handed to buildnotekindtb before
                                // any note rows are read.
                                buildnotekindtb(line, true);
                                while ((line = reader.ReadLine()) != null)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    // Fields are split on single spaces; their text is
                                    // URL-encoded, so spaces inside values do not break the split.
                                    String[] items = line.Split(new char[] { split });
                                    if (items.Length < 15)
                                    {
                                        // A line with fewer than 15 fields stops the reading loop,
                                        // and rows added so far are kept.
                                        break;
                                    }
                                    DataRow row = ds.Notes.NewRow();
                                    row["search_sitecode"] = HttpUtility.UrlDecode(items[0]);
                                    row["title"] = HttpUtility.UrlDecode(items[1]);
                                    row["content"] = HttpUtility.UrlDecode(items[2]);
                                    row["kind"] = HttpUtility.UrlDecode(items[3]);
                                    row["date1"] = items[4];
                                    // The patient text is field 6, then field 7, then field 5,
                                    // joined with spaces.
                                    row["patient"] = String.Concat(new String[] { HttpUtility.UrlDecode(items[6]), " ", HttpUtility.UrlDecode(items[7]), " ", HttpUtility.UrlDecode(items[5]) });
                                    row["phone"] = HttpUtility.UrlDecode(items[8]);
                                    // Each UrlDecode call removes one layer of encoding. Remark
                                    // and status are decoded twice and detail three times; for
                                    // example, "%2520" becomes "%20" and then " ".
                                    row["remark"] = HttpUtility.UrlDecode(HttpUtility.UrlDecode(items[9]));
                                    row["status"] = HttpUtility.UrlDecode(HttpUtility.UrlDecode(items[10]));
                                    row["detail"] = HttpUtility.UrlDecode(HttpUtility.UrlDecode(HttpUtility.UrlDecode(items[11])));
                                    row["search_doctorid"] = Convert.ToInt32(items[12]);
                                    // Field 13 holds DateTime ticks. The DateTime built from them
                                    // has Unspecified kind, which ToLocalTime treats as UTC when
                                    // turning it into local time.
                                    row["notetime"] = new DateTime(Convert.ToInt64(items[13]));
                                    if (!String.IsNullOrEmpty(String.Concat(row["notetime"], "")))
                                    {
                                        row["notetime"] = Convert.ToDateTime(row["notetime"]).ToLocalTime();
                                    }
                                    row["search_userid"] = Convert.ToInt32(items[14]);
                                    row["memberid"] = Convert.ToInt32(items[15]);
                                    bool show = true;
                                    if (items.Length > 16)
                                    {
                                        row["sitename"] = HttpUtility.UrlDecode(items[16]);
                                    }
                                    if (items.Length > 20)
                                    {
                                        if (!String.IsNullOrEmpty(items[20]))
                                        {
                                            // A row is hidden from the "show" test when ",code,"
                                            // appears in serverkinds. For example, with
                                            // serverkinds ",1,3," and code "3", IndexOf is at
                                            // least 0 and show becomes false.
                                            show = PublicData.Instance.serverkinds.IndexOf("," + items[20] + ",") < 0;
                                            // Code "0" marks the local site, so the site's own
                                            // name is used; other codes are put in front of the
                                            // site name, as in "3-name".
                                            if (items[20] == "0")
                                            {
                                                row["sitename"] = "local:" + PublicData.SiteName;
                                            }
                                            else
                                            {
                                                row["sitename"] = String.Concat(items[20], "-", row["sitename"]);
                                            }
                                        }
                                        else
                                        {
                                            // An empty code field is checked as code 0.
                                            show = PublicData.Instance.serverkinds.IndexOf(",0,") < 0;
                                        }
                                    }
                                    // A row is kept when V5CqDGEEBrs is false or when its server
                                    // code appears in serverkinds.
                                    if (!V5CqDGEEBrs || !show)
                                    {
                                        // A zero search_userid is derived from the status text:
                                        // "finished" gives 2, "waiting" gives 1 and anything else
                                        // gives 3. "finished" is tested first, so a status holding
                                        // both words gets 2.
                                        if (Convert.ToInt32(row["search_userid"]) == 0)
                                        {
                                            if (row["status"].ToString().Contains("finished"))
                                            {
                                                row["search_userid"] = 2;
                                            }
                                            else if (row["status"].ToString().Contains("waiting"))
                                            {
                                                row["search_userid"] = 1;
                                            }
                                            else
                                            {
                                                row["search_userid"] = 3;
                                            }
                                        }
                                        ds.Notes.Rows.Add(row);
                                    }
                                }
                                ms.Close();
                                // AcceptChanges marks every added row as unchanged, so the table
                                // starts with no pending changes.
                                ds.AcceptChanges();
                                e.Result = ds;
                                return;
                            }
                            // An "ok" reply with an empty body gives the string "empty" and not a
                            // table.
                            e.Result = "empty";
                            break;
                        default:
                            // Any other header value, including null when the header is missing,
                            // is passed back as the result.
                            e.Result = state;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported in a message box and e.Result is left unset.
                    MessageBox.Show("查询失败：" + ex.ToString());
                }
            }
            finally
            {
                // The finally block closes the response stream on every exit path, including the
                // early returns for cancellation and errors.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
    }
}

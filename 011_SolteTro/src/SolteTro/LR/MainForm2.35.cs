/*
 * Runs one queued command on a background worker and hands its outcome back through e.Result. The
 * HttpRequestPM argument supplies the command, a session id and a command-specific payload. Most
 * branches post keys to an endpoint under pd.serverurl with a cached wwHttp client and read a
 * return code from a response header. Some branches call Clw, read local tables, or build and
 * extract zip archives instead. Ten or more branches retry a failed request until four attempts
 * have been made, and most branches check for cancellation after the network call. The two cached
 * clients, PublicData.Instance, its DataSets and local files are shared with the rest of
 * MainForm2, and a single reader is closed in finally whichever branch opened it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;
using C1.C1Zip;
using Zoos_Http;
using SolteTro.LR.MultiSite;
namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        //获取需要的信息函数
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            // Both workers that use this handler pass themselves as sender, so the cast is only
            // valid when this method is wired to a BackgroundWorker; any other sender would make b
            // null and the next line throw outside the try block.
            BackgroundWorker b = sender as BackgroundWorker;
            // A cancellation that arrives before the work starts is honoured at once, so no
            // request is sent and no client is created for a job the caller has already abandoned.
            if (b.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // The payload in httppm.otherdata has a different shape per command (string, string[],
            // object[], NSendData, List<string>), and each case casts it itself; a payload of the
            // wrong type throws inside the try and ends in the generic error path.
            HttpRequestPM httppm = (HttpRequestPM)e.Argument;

            wwHttp http;
            // WorkerReportsProgress is the only thing that tells the two callers apart here. A
            // worker with progress reporting gets backgroundhttp1 and any other worker gets
            // wbhttp1, so each worker keeps its own client and cookie jar across calls.
            if (b.WorkerReportsProgress)
            {
                // The client is created lazily on first use and then reused, so cookies set by the
                // server in one command are sent with the next command run on the same worker.
                if (backgroundhttp1 == null)
                {
                    backgroundhttp1 = new wwHttp();
                    backgroundhttp1.PostMode = 2;
                    backgroundhttp1.HandleCookies = true;
                }
                http = backgroundhttp1;
            }
            else
            {
                // Same lazy, once-per-form setup as above, for the worker without progress
                // reporting; both clients get identical settings, so only their cookie state
                // differs.
                if (wbhttp1 == null)
                {
                    wbhttp1 = new wwHttp();
                    wbhttp1.PostMode = 2;
                    wbhttp1.HandleCookies = true;
                }
                http = wbhttp1;
            }

            // One HttpResult is filled as the branch runs and handed back as e.Result. Retry loops
            // write its fields on every attempt, so the values from the last attempt are the ones
            // the caller sees.
            HttpResult result = new HttpResult();
            // Only the download branches assign reader from GetUrlStream. Declaring it outside the
            // try lets the finally block close it even when parsing or file writing throws midway.
            StreamReader reader = null;
            // PublicData.Instance supplies the server URL, the serial value pd.sn, the current
            // session id and the ods and CannDS DataSets used by several branches.
            PublicData pd = PublicData.Instance;
            try
            {
                // Every request sent through the shared client starts with an empty pkey entry and
                // the sparm entry carrying pd.sn. Branches then add their own keys on top of these
                // two.
                http.AddPostKey(ConstData.pkey, "");
                http.AddPostKey(ConstData.sparm, pd.sn);

                // The convention used by most branches is that result.r holds ConstData.rOk on
                // success or ConstData.rerr on failure, with result.err carrying the reason. A few
                // branches instead put the raw return header or an error message in result.r, and
                // some put a bare error string straight into e.Result, so the completion handler
                // has to check by command.
                switch (httppm.cmd)
                {
                    case CommandList.c100://endprocwait
                        {
                            // ToString on the payload means a null otherdata throws here and
                            // reaches the catch block, which reports rerr.
                            string parm = httppm.otherdata.ToString();
                            http.AddPostKey(ConstData.sYminspCTWait, parm);
                            // The target URL is assembled from the server root, the exec path, the
                            // invoke code from ConstData.GetInvokeCode(), the site id as a query
                            // value and a fixed ending. Branches c106, c107, c108, c116 and c119
                            // reuse this same path and differ only in their post keys and ending.
                            http.GetUrl(pd.serverurl + ConstData.purlExeSql + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlEnd);
                            // On a transport error this branch stores the error text as a plain
                            // string in e.Result rather than an HttpResult, so the caller must
                            // test the type of e.Result before casting it.
                            if (http.Error)
                            {
                                e.Result = http.ErrorMessage;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            // The single return header is passed through untouched in otherdata,
                            // and result.r stays unset; the caller reads the outcome from
                            // otherdata.
                            result.otherdata = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c101://enginstancecode_by_desc
                        {
                            // The payload must be a string[] with at least two entries: index 0 is
                            // the row key and index 1 is sent as spid.
                            string[] otherdata = (string[])httppm.otherdata;
                            // Rows.Find needs a primary key on the first table of pd.ods. When no
                            // row matches otherdata[0], dr is null and the dr[...] read below
                            // throws into the catch block.
                            DataRow dr = pd.ods.Tables[0].Rows.Find(otherdata[0]);

                            // A fresh client replaces the shared one for this request only. It
                            // carries just the keys added below, which is why sparm is added again
                            // here, and it keeps no cookies from earlier calls.
                            http = new wwHttp();
                            http.PostMode = 2;
                            http.HandleCookies = true;
                            // The date key uses the "yyyyMMdd" pattern, which gives eight digits:
                            // four for the year, then two each for month and day. The same pattern
                            // is used for sdate throughout this method.
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.AddPostKey(ConstData.sid, otherdata[0]);
                            // The CIgnoreSFC column of the found row is forwarded as text; a
                            // DBNull value becomes an empty string through ToString.
                            http.AddPostKey(ConstData.sIgnoreSFC, dr[ConstData.CIgnoreSFC].ToString());
                            http.AddPostKey(ConstData.spid, otherdata[1]);
                            http.AddPostKey(ConstData.sparm, pd.sn);
                            // This URL has no site-id query value; the site is sent only as the
                            // spbcode post key above.
                            http.GetUrl(pd.serverurl + ConstData.purlEngWOByCode + ConstData.GetInvokeCode() + ConstData.urlEnd);
                            if (http.Error)
                            {
                                e.Result = http.ErrorMessage;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.otherdata = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c105:
                        {
                            // Unlike most branches this request goes to ConstData.purlCheckDate
                            // directly, not under pd.serverurl. The month and day stamps and the
                            // serial are placed in the query string, and the response body
                            // returned by GetUrl is the status code compared below.
                            string s = http.GetUrl(ConstData.purlCheckDate + DateTime.Now.ToString(ConstData.syyyyMM) + ConstData.urlParam1 + DateTime.Now.ToString("yyyyMMdd") + ConstData.urlParamSn + pd.sn);
                            // Only the sTrueValue answer yields an HttpResult carrying
                            // ConstData.rOk. Each recognised failure code shows its matching
                            // message box, and any other body leaves e.Result unassigned, so the
                            // caller receives null.
                            if (s == ConstData.sTrueValue)
                            {
                                if (http.Error)
                                {
                                    e.Result = http.ErrorMessage;
                                    return;
                                }
                                // The reported value is the constant rOk rather than anything read
                                // from the response, because the body has already been matched
                                // against sTrueValue.
                                result.cmd = httppm.cmd;
                                result.otherdata = ConstData.rOk;
                                e.Result = result;
                            }
                            else if (s == ConstData.rCheck1)
                            {
                                // The message boxes are raised from within this DoWork call,
                                // before the completion handler runs, and the result stays null
                                // for each of these codes.
                                MessageBox.Show(ConstData.msgCheck1);
                            }
                            else if (s == ConstData.rCheck2)
                            {
                                MessageBox.Show(ConstData.msgCheck2);
                            }
                            else if (s == ConstData.rCheck3)
                            {
                                MessageBox.Show(ConstData.msgCheck3);
                            }
                            else if (s == ConstData.rCheck4)
                            {
                                MessageBox.Show(ConstData.msgCheck4);
                            }
                            else if (s == ConstData.rCheck5)
                            {
                                MessageBox.Show(ConstData.msgCheck5);
                            }
                            else if (s == ConstData.rCheck6)
                            {
                                MessageBox.Show(ConstData.msgCheck6);
                            }
                            else if (s == ConstData.rCheck7)
                            {
                                MessageBox.Show(ConstData.msgCheck7);
                            }
                        }
                        break;
                    case CommandList.c106:
                        {
                            // c106, c107 and c108 differ only in the swaitflag value: the true
                            // string, the false string and an empty string. All three go to the
                            // same exec endpoint.
                            http.AddPostKey(ConstData.swaitflag, ConstData.sTrueValue);
                            http.GetUrl(pd.serverurl + ConstData.purlExeSql + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlEnd);
                            if (http.Error)
                            {
                                e.Result = http.ErrorMessage;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.otherdata = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c107:
                        {
                            http.AddPostKey(ConstData.swaitflag, ConstData.sFalseValue);
                            http.GetUrl(pd.serverurl + ConstData.purlExeSql + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlEnd);
                            if (http.Error)
                            {
                                e.Result = http.ErrorMessage;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.otherdata = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c108:
                        {
                            http.AddPostKey(ConstData.swaitflag, string.Empty);
                            // c108 ends the URL with urlEnd2 instead of urlEnd, like c116 and
                            // c119, which also read several response headers.
                            http.GetUrl(pd.serverurl + ConstData.purlExeSql + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlEnd2);
                            if (http.Error)
                            {
                                e.Result = http.ErrorMessage;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            // The caller's payload text is echoed in result.r so the completion
                            // handler can tell which request this answer belongs to.
                            result.r = httppm.otherdata.ToString();
                            // The whole header collection is returned rather than one value, so
                            // the caller can read any number of returned fields from it.
                            result.otherdata = http.ResponseHeaders;
                            e.Result = result;
                        }
                        break;
                    case CommandList.c102://getenginstancecode
                        {
                            // t counts failed attempts. Attempt 1 fails → t=1, retry; attempt 2 →
                            // t=2, retry; attempt 3 → t=3, retry; attempt 4 → t=4, so t<4 is false
                            // and the error is reported. That makes at most four requests in
                            // total.
                            int t = 0;
                            while (true)
                            {
                                // On a retry the empty pkey is added again before the branch's own
                                // keys, so each retried post begins with the same leading key that
                                // the first attempt received from the setup before the switch.
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                // The session id, today's date and the site id form the common key
                                // set for most branches in this method.
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                // The query key is sent only when the payload has visible text; a
                                // null payload or whitespace-only text omits the key entirely
                                // instead of sending it empty.
                                if (httppm.otherdata != null && !string.IsNullOrWhiteSpace(httppm.otherdata.ToString()))
                                {
                                    http.AddPostKey(ConstData.squery, httppm.otherdata.ToString());
                                }
                                // The command runs under purlmakestandwork with only the invoke
                                // code appended; the site travels in the spbcode key rather than
                                // in the URL.
                                http.GetUrl(pd.serverurl + ConstData.purlmakestandwork + ConstData.GetInvokeCode());
                                // The cancellation check comes after the request, so a job
                                // cancelled during a slow call still ends as cancelled, and its
                                // result is then discarded by the worker.
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                // A transport error re-enters the loop through continue until four
                                // attempts have been made. Only the last attempt's error message
                                // is kept in result.err, with result.r set to rerr.
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            // A reply that reached the server is judged by its return header
                            // alone; only an exact match with rOk counts as success.
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            // ConstData.rerr serves both as the header name that carries the
                            // server's error text and as the failure code placed in result.r.
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            // The sdate header is URL-decoded into otherdata, so text the server
                            // encoded for header transport arrives readable. If the header is
                            // absent, null is passed to UrlDecode.
                            result.otherdata = HttpUtility.UrlDecode(http.ResponseHeaders.Get(ConstData.sdate));
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c104://gethGEstandworkorder
                        {
                            // Same four-attempt pattern and result layout as c102, against
                            // purlgetstandworkorder and without the optional query key.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.GetUrl(pd.serverurl + ConstData.purlgetstandworkorder + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.otherdata = HttpUtility.UrlDecode(http.ResponseHeaders.Get(ConstData.sdate));
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c103://getendnprocbywo
                        {
                            // c103 makes a single attempt with no retry. On failure it reports the
                            // error header text but, unlike c102 and c104, returns no decoded
                            // sdate data.
                            http.AddPostKey(ConstData.sid, httppm.sid);
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlendprocbyemt + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c114://insertproce
                        {
                            // The payload length selects the endpoint: exactly four strings send
                            // model, model name, count and idle fields to purlinsertproc. Any
                            // other length sends only otherdata[0] as the model name to
                            // purlinsertproc2, so an empty array throws and ends in the catch
                            // block.
                            string[] otherdata = (string[])httppm.otherdata;
                            if (otherdata.Length == 4)
                            {
                                // The site id is sent in encrypted form through TDES.Encrypt with
                                // the configured AppConfig.Current.EncryptKey, in the sidx key,
                                // rather than as the plain spbcode used elsewhere.
                                http.AddPostKey(ConstData.sidx, TDES.Encrypt(PublicData.siteid, AppConfig.Current.EncryptKey));
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.smodel, otherdata[0]);
                                http.AddPostKey(ConstData.smodelname, otherdata[1]);
                                http.AddPostKey(ConstData.sgnum, otherdata[2]);
                                http.AddPostKey(ConstData.sidle, otherdata[3]);
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.GetUrl(pd.serverurl + ConstData.purlinsertproc + ConstData.GetInvokeCode());
                            }
                            else
                            {
                                http.AddPostKey(ConstData.sidx, TDES.Encrypt(PublicData.siteid, AppConfig.Current.EncryptKey));
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.smodelname, otherdata[0]);
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.GetUrl(pd.serverurl + ConstData.purlinsertproc2 + ConstData.GetInvokeCode());
                            }

                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            // The original payload is returned so the completion handler knows
                            // which model the reply refers to.
                            result.otherdata = httppm.otherdata;
                            if (http.Error)
                            {
                                // For this command a transport failure puts the error text itself
                                // into result.r instead of rerr, and result.err stays empty.
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            // The raw return header is passed on without being compared to rOk;
                            // interpretation is left to the completion handler.
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;//insertproc
                    case CommandList.c111://gettestitem_err
                        {
                            // The payload must hold at least three strings: line, station and
                            // serial, in that order. They are re-sent on each retry together with
                            // the common keys.
                            string[] otherdata = (string[])httppm.otherdata;
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.sline, otherdata[0]);
                                http.AddPostKey(ConstData.sse, otherdata[1]);
                                http.AddPostKey(ConstData.ssn, otherdata[2]);
                                http.GetUrl(pd.serverurl + ConstData.purlvalitem + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c109:
                        {
                            // c109 makes no HTTP call. The payload needs at least seven strings,
                            // and all seven are passed in order to Clw.MDVSend.
                            string[] otherdata = (string[])httppm.otherdata;
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            // The returned text doubles as status and error: an exact rOk means
                            // success and clears err, while anything else is kept in err and
                            // marked rerr.
                            result.err = Clw.MDVSend(otherdata[0], otherdata[1], otherdata[2], otherdata[3], otherdata[4], otherdata[5], otherdata[6]);
                            if (string.Compare(result.err, ConstData.rOk) == 0)
                            {
                                result.err = "";
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = ConstData.rerr;
                            }
                            e.Result = result;
                            return;
                        }
                    case CommandList.c113:
                        {
                            // The payload's first string is posted as the user key; otherwise this
                            // follows the four-attempt pattern used by c102.
                            string[] otherdata = (string[])httppm.otherdata;
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.suser, otherdata[0]);
                                http.GetUrl(pd.serverurl + ConstData.purlgetLoginTest + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c115:
                        {
                            // The payload supplies station, result and serial strings at indexes 0
                            // to 2, re-sent on every attempt to purlFindSNErr.
                            string[] otherdata = (string[])httppm.otherdata;
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.sstation, otherdata[0]);
                                http.AddPostKey(ConstData.sresult, otherdata[1]);
                                http.AddPostKey(ConstData.ssn, otherdata[2]);
                                http.GetUrl(pd.serverurl + ConstData.purlFindSNErr + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c118://repairnormalerroutstation
                        {
                            // A single attempt against purlrepairrespout, with the same success
                            // and error-header handling as c103.
                            http.AddPostKey(ConstData.sid, httppm.sid);
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlrepairrespout + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c112://logineng
                        {
                            // Four-attempt pattern against purlrepairrespoff, sending only the
                            // common session, date and site keys.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.GetUrl(pd.serverurl + ConstData.purlrepairrespoff + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c117://getrepaircode
                        {
                            // The payload text is posted as the code key, so a null payload throws
                            // here and ends in the catch block.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.scode, httppm.otherdata.ToString());
                                http.GetUrl(pd.serverurl + ConstData.purlrepaircode + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            // The comparison ignores case (the third argument is true). Only when
                            // the server's error equals rneedcode is the decoded sdate header
                            // attached as extra data for the caller.
                            if (string.Compare(result.err, ConstData.rneedcode, true) == 0)
                            {
                                result.otherdata = HttpUtility.UrlDecode(http.ResponseHeaders.Get(ConstData.sdate));
                            }
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c116:
                        {
                            // c116 and c119 post a single marker key with an empty value and
                            // expect rTrue rather than rOk. The answer they need comes back in a
                            // response header of the same name.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sfindsource, "");
                                http.GetUrl(pd.serverurl + ConstData.purlExeSql + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlEnd2);
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            // Only rTrue counts as success here. Any other return code, including
                            // rOk, is reported as rerr with no error text.
                            if (result.r == ConstData.rTrue)
                            {
                                // The header keys are scanned with a case-sensitive string.Compare
                                // and the first matching key wins. If no header has that name,
                                // otherdata stays null even though the return was rTrue.
                                foreach (string key in http.ResponseHeaders.AllKeys)
                                {
                                    if (string.Compare(key, ConstData.sfindsource) == 0)
                                    {
                                        result.otherdata = HttpUtility.UrlDecode(http.ResponseHeaders.Get(key));
                                        break;
                                    }
                                }
                                e.Result = result;
                                return;
                            }
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c119:
                        {
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                // Same as c116 but the marker and returned header are
                                // ConstData.sfile, so the decoded value names a file.
                                http.AddPostKey(ConstData.sfile, "");
                                http.GetUrl(pd.serverurl + ConstData.purlExeSql + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlEnd2);
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rTrue)
                            {
                                foreach (string key in http.ResponseHeaders.AllKeys)
                                {
                                    if (string.Compare(key, ConstData.sfile) == 0)
                                    {
                                        result.otherdata = HttpUtility.UrlDecode(http.ResponseHeaders.Get(key));
                                        break;
                                    }
                                }
                                e.Result = result;
                                return;
                            }
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c120:
                        {
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                // The payload text is posted under the data key to
                                // purlsendsetMDVLOG, using the four-attempt pattern with the
                                // payload echoed back in otherdata.
                                http.AddPostKey(ConstData.sdata, httppm.otherdata.ToString());
                                http.GetUrl(pd.serverurl + ConstData.purlsendsetMDVLOG + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c121:
                        {
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                // The current session id is sent instead of httppm.sid, so the
                                // server links this upload to the session that is active in
                                // PublicData.
                                http.AddPostKey(ConstData.ssessionid, pd.currentsessionid);
                                // The payload is an NSendData: its html content goes in the data
                                // key, and each smailpic entry maps a form field name (Key) to a
                                // file path (Value).
                                NSendData sendData = (NSendData)httppm.otherdata;
                                http.AddPostKey(ConstData.sdata, sendData.html.ToString());
                                bool filesAdded = true;
                                // All files are attached again on each attempt. The first file
                                // that AddPostFile rejects stops the branch at once with that
                                // error, and no retry is made for attachment failures.
                                foreach (DictionaryEntry entry in sendData.smailpic)
                                {
                                    if (!http.AddPostFile(entry.Key.ToString(), entry.Value.ToString()))
                                    {
                                        result.err = http.ErrorMessage;
                                        result.r = ConstData.rerr;
                                        e.Result = result;
                                        filesAdded = false;
                                        break;
                                    }
                                }
                                // The flag carries the attachment failure out of the foreach so
                                // the whole branch returns instead of sending a partial request.
                                if (!filesAdded)
                                {
                                    return;
                                }
                                http.GetUrl(pd.serverurl + ConstData.purlsendmail + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c110://singclosesetMDVLOG
                        {
                            // c110 calls Clw.MDVExit with the first two payload strings and sends
                            // no HTTP request.
                            string[] otherdata = (string[])httppm.otherdata;

                            string sret = Clw.MDVExit(otherdata[0], otherdata[1]);

                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;

                            // On success result.r is the rOk constant; otherwise the raw text
                            // returned by Clw is passed through as result.r, so callers compare
                            // against rOk rather than rerr.
                            if (string.Compare(sret, ConstData.rOk) == 0)
                            {
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = sret;
                            }

                            e.Result = result;
                            return;
                        }
                    case CommandList.c122:
                        {
                            // The object[] payload must hold at least four items. Item 2 goes
                            // through Convert.ToInt32, so a non-numeric value throws into the
                            // catch block.
                            object[] pars = (object[])httppm.otherdata;
                            string sret = Clw.MDVLogin(pars[0].ToString(), pars[1].ToString(), Convert.ToInt32(pars[2]), pars[3].ToString());
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            if (string.Compare(sret, ConstData.rOk) == 0)
                            {
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = sret;
                            }
                            e.Result = result;
                            return;
                        }
                    case CommandList.c123:
                        {
                            object[] pars = (object[])httppm.otherdata;
                            // The logout call reads items 0, 1 and 3 and skips item 2, so the same
                            // four-item array built for c122 can be reused as the payload.
                            string sret = Clw.MDVLogout(pars[0].ToString(), pars[1].ToString(), pars[3].ToString());
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            if (string.Compare(sret, ConstData.rOk) == 0)
                            {
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = sret;
                            }
                            e.Result = result;
                            return;
                        }
                    case CommandList.c204:
                        {
                            // The payload is a "first|second" string. For example "x|y" splits
                            // into ["x","y"] and calls MDVSetServer("x","y"), while "x" or "x|y|z"
                            // yields a different part count and leaves the server setting
                            // untouched.
                            string server = (string)httppm.otherdata;
                            string[] parts = server.Split(new char[] { '|' });
                            if (parts != null && parts.Length == 2)
                            {
                                Clw.MDVSetServer(parts[0], parts[1]);
                            }
                            // rOk is reported whether or not the payload had the two-part form.
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            result.r = ConstData.rOk;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c205:
                        {
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            // The payload type chooses the mode: a string[] uploads the file at
                            // files[1] and names it files[0] in the URL, while any other payload
                            // posts its text as a file name through the key set.
                            if (httppm.otherdata.GetType() == typeof(string[]))
                            {
                                string[] files = (string[])httppm.otherdata;
                                if (!http.AddPostFile(ConstData.sfilekey, files[1]))
                                {
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                // DateTime.Now.Ticks in the query makes each upload URL distinct
                                // from the previous ones. The file name and sid are appended as
                                // given, without URL encoding.
                                http.GetUrl(pd.serverurl + ConstData.purlupload + ConstData.GetInvokeCode() + ConstData.urlParamTicks + DateTime.Now.Ticks.ToString() + ConstData.urlParam1 + DateTime.Now.ToString("yyyyMMdd") + ConstData.urlParamSite + PublicData.siteid + ConstData.urlParamFile + files[0] + ConstData.urlParamSid + httppm.sid);
                            }
                            else
                            {
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.sfilename, httppm.otherdata.ToString());
                                http.GetUrl(pd.serverurl + ConstData.purlupload + ConstData.GetInvokeCode());
                            }
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c207:
                        {
                            // The payload text is posted as a remark to purlsubmitProc, following
                            // the four-attempt pattern with the payload echoed back.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.AddPostKey(ConstData.sremark, httppm.otherdata.ToString());
                                http.GetUrl(pd.serverurl + ConstData.purlsubmitProc + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c250:
                        {
                            // Four-attempt pattern against purldelemitprocen, sending only the
                            // common session, date and site keys.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.GetUrl(pd.serverurl + ConstData.purldelemitprocen + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c251:
                        {
                            // Same shape as c250, against purlgetfqtyadel.
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                http.AddPostKey(ConstData.sid, httppm.sid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                http.GetUrl(pd.serverurl + ConstData.purlgetfqtyadel + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                result.cmd = httppm.cmd;
                                result.sid = httppm.sid;
                                result.otherdata = httppm.otherdata;
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c252:
                        {
                            // c252, c303, c304 and c305 send only date and site keys, make a
                            // single attempt and return the raw return header in result.r without
                            // comparing it to rOk.
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purldelfqty + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.otherdata = httppm.otherdata;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c300:
                    case CommandList.c301:
                        {
                            // The payload must be a string[] with at least two entries: index 0 is
                            // sent as the key and index 1 is a name that is echoed back in every
                            // result.
                            string[] otherdata = (string[])httppm.otherdata;
                            // The request is only made when the command text starts with
                            // sDownloadCmd. Its first five characters are then placed in the URL,
                            // so a command string shorter than five characters would throw.
                            if (httppm.cmd.ToString().StartsWith(ConstData.sDownloadCmd))
                            {
                                // Zip transfer is requested through urlParamZip only when
                                // AppConfig.Current.IsZip is set. The response body is kept open
                                // as a stream for the parsing below.
                                reader = http.GetUrlStream(pd.serverurl + ConstData.purlDownloadList + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlParamCmd + httppm.cmd.ToString().Substring(0, 5) + ConstData.urlParamKey + otherdata[0] + ConstData.urlParam1 + httppm.sid + ConstData.urlParamName + otherdata[1] + (AppConfig.Current.IsZip ? ConstData.urlParamZip : ""));
                            }
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // The default payload pairs rnodata with the caller's name, so a reply
                            // other than rnew or rupdate reports "no data" for that name.
                            result.otherdata = new string[] { ConstData.rnodata, otherdata[1] };
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            string ret = http.ResponseHeaders.Get(ConstData.sReturn);
                            // Both rnew and rupdate lead to parsing, and the sversion header then
                            // replaces rnodata in the returned pair.
                            if (ret == ConstData.rnew || ret == ConstData.rupdate)
                            {
                                result.otherdata = new string[] { http.ResponseHeaders.Get(ConstData.sversion), otherdata[1] };
                                // The body is buffered into memory before parsing, so the network
                                // stream is fully read here, and a zero-length body adds nothing
                                // to the table.
                                MemoryStream ms = http.ReadToMemory(reader, false);
                                if (ms.Length > 0)
                                {
                                    // Each line is a space-separated record whose fields are
                                    // URL-encoded, which keeps spaces inside a field from being
                                    // read as separators.
                                    char separator = ' ';
                                    StreamReader lineReader = new StreamReader(ms);
                                    DataTable table = pd.CannDS.Tables[0];
                                    string line;
                                    while ((line = lineReader.ReadLine()) != null)
                                    {
                                        // The otherdata variable is reused for the fields of the
                                        // current line; the caller's name was already copied into
                                        // result.otherdata above.
                                        otherdata = line.Split(new char[] { separator });
                                        // A line needs at least eight fields (indexes 0 to 7).
                                        // Shorter lines, including blank ones, are skipped
                                        // silently.
                                        if (otherdata.Length <= 7)
                                        {
                                            continue;
                                        }
                                        int id = 0;
                                        // The first field is the row id; a line whose decoded id
                                        // is not an integer is skipped.
                                        if (!int.TryParse(HttpUtility.UrlDecode(otherdata[0]), out id))
                                        {
                                            continue;
                                        }
                                        int value = -1;
                                        // A type field that is not an integer is stored as -1
                                        // instead of rejecting the line.
                                        if (!int.TryParse(HttpUtility.UrlDecode(otherdata[2]), out value))
                                        {
                                            value = -1;
                                        }
                                        // Ids already present in the first table of pd.CannDS are
                                        // kept as they are. Only new ids are inserted, so a
                                        // repeated download adds nothing for ids it has seen
                                        // before.
                                        DataRow row = table.Rows.Find(id);
                                        if (row != null)
                                        {
                                            continue;
                                        }
                                        row = table.NewRow();
                                        row[ConstData.sidx] = id;
                                        row[ConstData.sname] = HttpUtility.UrlDecode(otherdata[1]);
                                        row[ConstData.stype] = value;
                                        // Limit and unit are optional: blank fields leave those
                                        // columns unset. A limit that is present but not numeric
                                        // drops the whole line, and the unadded new row is
                                        // abandoned.
                                        if (!string.IsNullOrWhiteSpace(otherdata[4]))
                                        {
                                            if (!int.TryParse(HttpUtility.UrlDecode(otherdata[4]), out value))
                                            {
                                                continue;
                                            }
                                            // Worked example: the line "12 Volt 3 - 50 V abc 2"
                                            // gives id 12, name "Volt", type 3, limit 50, unit
                                            // "V", data "abc" and order 2.
                                            row[ConstData.slimit] = value;
                                        }
                                        if (!string.IsNullOrWhiteSpace(otherdata[5]))
                                        {
                                            row[ConstData.sunit] = HttpUtility.UrlDecode(otherdata[5]);
                                        }
                                        row[ConstData.sdata] = HttpUtility.UrlDecode(otherdata[6]);
                                        // An empty order field leaves the column unset, while a
                                        // non-numeric one drops the line just as a bad limit does.
                                        if (otherdata[7] != "")
                                        {
                                            if (!int.TryParse(HttpUtility.UrlDecode(otherdata[7]), out value))
                                            {
                                                continue;
                                            }
                                            row[ConstData.sorder] = value;
                                        }
                                        // The row is added only after every field has passed, so a
                                        // rejected line never leaves a half-filled row in the
                                        // table.
                                        table.Rows.Add(row);
                                    }
                                    // Closing the line reader and the memory buffer ends the
                                    // parse; the network reader itself is closed later in finally.
                                    lineReader.Close();
                                    ms.Close();
                                }
                            }
                            result.r = ret;
                            e.Result = result;
                        }
                        break;
                    case CommandList.c302:
                        {
                            // The result identifiers are filled in before the loop, so the
                            // attachment-failure exit below still reports which command failed.
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            int t = 0;
                            while (true)
                            {
                                if (t > 0)
                                {
                                    http.AddPostKey(ConstData.pkey, "");
                                }
                                // The current session id, not httppm.sid, is posted, and the
                                // payload text is attached as a file path under sfilename.
                                http.AddPostKey(ConstData.ssessionid, pd.currentsessionid);
                                http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                                http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                                // The file is attached again on each attempt. If AddPostFile
                                // rejects it, the branch ends immediately with that error and no
                                // retry is made.
                                if (!http.AddPostFile(ConstData.sfilename, httppm.otherdata.ToString()))
                                {
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                http.GetUrl(pd.serverurl + ConstData.purluploadfile + ConstData.GetInvokeCode());
                                if (b.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                if (http.Error)
                                {
                                    t++;
                                    if (t < 4)
                                    {
                                        continue;
                                    }
                                    result.err = http.ErrorMessage;
                                    result.r = ConstData.rerr;
                                    e.Result = result;
                                    return;
                                }
                                break;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c303:
                        {
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            // Single attempt against purlfqtyoutstationempty; the raw return
                            // header becomes result.r.
                            http.GetUrl(pd.serverurl + ConstData.purlfqtyoutstationempty + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c304:
                        {
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            // Single attempt against purlphoenixNo with the same raw-header
                            // result.
                            http.GetUrl(pd.serverurl + ConstData.purlphoenixNo + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c305:
                        {
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            // Single attempt against purlbarcodes with the same raw-header result.
                            http.GetUrl(pd.serverurl + ConstData.purlbarcodes + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c306:
                        {
                            // Today's date goes in sdt, while sdate carries the caller's payload
                            // text, and the current time is sent in stime formatted with
                            // ConstData.sHHmmss.
                            http.AddPostKey(ConstData.sdt, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.sdate, httppm.otherdata.ToString());
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.AddPostKey(ConstData.stime, DateTime.Now.ToString(ConstData.sHHmmss));
                            http.GetUrl(pd.serverurl + ConstData.purlendproclogout + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c206://getsnstatus
                        {
                            // c206 queries repair status through G3RepairClient instead of HTTP.
                            // The object[] payload holds a start time and an end time at indexes 0
                            // and 1 (both parsed with DateTime.Parse) and a mode string at index
                            // 2.
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            object[] pars = (object[])httppm.otherdata;
                            // The row for the current session is looked up in the first table of
                            // pd.ods. A missing row makes return_row null, and the column reads
                            // below then throw into the catch block.
                            DataRow return_row = pd.ods.Tables[0].Rows.Find(pd.currentsessionid);
                            // Mode "snerrlog" queries by the session row's serial. Mode "txt"
                            // queries by station, and any other mode leaves otherdata null, which
                            // ends up as a null result.r.
                            if (pars[2].ToString() == "snerrlog")
                            {
                                result.otherdata = G3RepairClient.exec_data.getrepairstaus_snerrlog(return_row[G3RepairClient.CommandList.XNsn].ToString(), null, null, DateTime.Parse(pars[0].ToString()), DateTime.Parse(pars[1].ToString()), telnet_type);
                            }
                            else
                            {
                                if (pars[2].ToString() == "txt")
                                {
                                    // Only the text before the first space of the station column
                                    // is used. For example "ST01 extra" becomes "ST01".
                                    string tStation = return_row[ConstData.CStation].ToString().Split(new char[] { ' ' })[0];
                                    result.otherdata = G3RepairClient.exec_data.getrepairstaus_snerrlog(null, tStation, null, DateTime.Parse(pars[0].ToString()), DateTime.Parse(pars[1].ToString()), telnet_type);
                                }
                            }
                            // A reply counts as valid only when it is a string array of at least
                            // three entries; anything shorter or null sets result.r to null, not
                            // rerr.
                            string[] s_return = (string[])result.otherdata;
                            if (s_return != null && s_return.Length >= 3)
                            {
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = null;
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.c307:
                        {
                            // c307 posts a five-line text stream: the encrypted site id, payload
                            // item 0, pd.sn, payload item 1 and the encrypted date. The object[]
                            // payload therefore needs at least five items, because items 2 to 4
                            // are echoed back.
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            object[] pars = (object[])httppm.otherdata;
                            // Disposing the writer at the end of the using blocks also closes ms,
                            // so the bytes are first copied into postStream, which stays open for
                            // the request that is sent after these blocks.
                            using (MemoryStream ms = new MemoryStream())
                            {
                                using (StreamWriter writer = new StreamWriter(ms))
                                {
                                    writer.WriteLine(TDES.Encrypt(PublicData.siteid, AppConfig.Current.EncryptKey));
                                    writer.WriteLine(pars[0].ToString());
                                    writer.WriteLine(pd.sn);
                                    writer.WriteLine(pars[1].ToString());
                                    writer.WriteLine(TDES.Encrypt(DateTime.Now.ToString("yyyyMMdd"), AppConfig.Current.EncryptKey));
                                    writer.Flush();
                                    MemoryStream postStream = new MemoryStream();
                                    ms.WriteTo(postStream);
                                    http.AddPostStream(ConstData.sstream, postStream);
                                }
                            }
                            // The response body is kept as the answer. result.r is not set in this
                            // branch; the outcome is carried as the first element of otherdata
                            // instead.
                            string ret = http.GetUrl(pd.serverurl + ConstData.purlsendstream + ConstData.GetInvokeCode());
                            if (http.Error)
                            {
                                result.otherdata = new string[] { ConstData.rerr, http.ErrorMessage };
                            }
                            else
                            {
                                // On success otherdata is [rOk, response body, pars[0], pars[2],
                                // pars[3], pars[4]], and on failure it is [rerr, error message].
                                result.otherdata = new string[] { ConstData.rOk, ret, pars[0].ToString(), pars[2].ToString(), pars[3].ToString(), pars[4].ToString() };
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.c308:
                        {
                            result.cmd = httppm.cmd;
                            // ExportDayData for the current month runs first, so the export files
                            // exist before they are collected into the backup zip.
                            ExportDayData(DateTime.Now.ToString(ConstData.syyyyMM));
                            // The backup folder is the user's Personal folder, then the product
                            // name, then the backup subfolder, then a month stamp formatted with
                            // syyyyMM, with the path separator between parts and at the end.
                            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ConstData.sPathSep + Application.ProductName + ConstData.sBackupFolder + DateTime.Now.ToString(ConstData.syyyyMM) + ConstData.sPathSep;
                            string filePath = folder + ConstData.sLocalDbFile;
                            string zipPath = folder + ConstData.sBackupZip;
                            // An older archive at the same path is deleted so that Create starts a
                            // new file rather than meeting an existing one.
                            if (File.Exists(zipPath))
                            {
                                File.Delete(zipPath);
                            }
                            bool hasLog = false;
                            using (C1ZipFile zip = new C1ZipFile())
                            {
                                // Each of the four fixed files is added only if it exists, so the
                                // archive can be empty when none of them is present.
                                zip.Create(zipPath);
                                if (File.Exists(filePath))
                                {
                                    zip.Entries.Add(filePath, 0);
                                }
                                filePath = folder + ConstData.sLogFile;
                                if (File.Exists(filePath))
                                {
                                    zip.Entries.Add(filePath, 0);
                                }
                                filePath = folder + ConstData.sConfigFile;
                                if (File.Exists(filePath))
                                {
                                    zip.Entries.Add(filePath, 0);
                                }
                                filePath = folder + ConstData.sSettingFile;
                                if (File.Exists(filePath))
                                {
                                    zip.Entries.Add(filePath, 0);
                                }
                                // The log file name embeds the current month, day and time to the
                                // second, so it is found only if a log with exactly that stamp
                                // exists. hasLog records whether it was added.
                                filePath = folder + ConstData.sLogPrefix + DateTime.Now.ToString(ConstData.syyyyMM) + ConstData.sUnderline + DateTime.Now.ToString("yyyyMMdd") + ConstData.sUnderline + DateTime.Now.ToString(ConstData.sHHmmss).Trim() + ConstData.sLogExt;
                                if (File.Exists(filePath))
                                {
                                    zip.Entries.Add(filePath, 0);
                                    hasLog = true;
                                }
                                zip.Close();
                            }
                            // The archive is attached under sfilekey. Failure to attach ends the
                            // branch with the client's error message.
                            if (!http.AddPostFile(ConstData.sfilekey, zipPath))
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            // The time parameter is added to the upload URL only when the timed
                            // log went into the archive, which tells the server to expect it. The
                            // Ticks value keeps each upload URL distinct.
                            http.GetUrl(pd.serverurl + ConstData.purlupload + ConstData.GetInvokeCode() + ConstData.urlParamTicks + DateTime.Now.Ticks.ToString() + ConstData.urlParam1 + DateTime.Now.ToString("yyyyMMdd") + ConstData.urlParamSite + PublicData.siteid + (hasLog ? ConstData.urlParamTime + DateTime.Now.ToString(ConstData.sHHmmss).Trim() : ""));
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (http.Error)
                            {
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c304_2ex:
                        {
                            // c304_2ex downloads an archive and restores local files from it. The
                            // command constant itself is posted as the sbaritem value.
                            result.cmd = httppm.cmd;
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.AddPostKey(ConstData.sbaritem, CommandList.c304_2ex);
                            reader = http.GetUrlStream(pd.serverurl + ConstData.purlgetzip + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (http.Error)
                            {
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            // Extraction happens only when the server says rOk and a stream was
                            // returned; any other return code is passed back with nothing written
                            // to disk.
                            if (result.r == ConstData.rOk && reader != null)
                            {
                                string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ConstData.sPathSep + Application.ProductName + ConstData.sBackupFolder + DateTime.Now.ToString(ConstData.syyyyMM) + ConstData.sPathSep;
                                string zipPath = folder + ConstData.sBackupZip;
                                byte[] buffer = new byte[1024];
                                // The body is copied into the backup zip path in chunks of up to
                                // 1024 bytes. For example a 2500-byte body is read as 1024, 1024
                                // and 452 bytes, and the next read returns 0, which ends the loop.
                                // An existing backup zip is overwritten.
                                using (FileStream fs = File.Create(zipPath, 1024))
                                {
                                    int count;
                                    while ((count = reader.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
                                    {
                                        fs.Write(buffer, 0, count);
                                    }
                                }
                                using (C1ZipFile zip = new C1ZipFile())
                                {
                                    // Only the four known file names are extracted from the
                                    // archive; any other entries are left in place.
                                    zip.Open(zipPath);
                                    for (int index = 0; index < zip.Entries.Count; index++)
                                    {
                                        C1ZipEntry entry = zip.Entries[index];
                                        if (entry.FileName == ConstData.sLocalDbFile
                                            || entry.FileName == ConstData.sLogFile
                                            || entry.FileName == ConstData.sConfigFile
                                            || entry.FileName == ConstData.sSettingFile)
                                        {
                                            // An existing file is deleted before extraction so the
                                            // extracted copy fully replaces it.
                                            string filePath = folder + entry.FileName;
                                            if (File.Exists(filePath))
                                            {
                                                File.Delete(filePath);
                                            }
                                            zip.Entries.Extract(index, filePath);
                                            if (entry.FileName == ConstData.sLocalDbFile)
                                            {
                                                // After the local database file is extracted,
                                                // RestoreLocalData loads it so the in-memory data
                                                // reflects the restored copy.
                                                RestoreLocalData(filePath);
                                            }
                                        }
                                    }
                                    zip.Close();
                                }
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.c305_2ex:
                        {
                            // Single attempt against purlendproc with the session id. A transport
                            // failure places the error text in result.r.
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.AddPostKey(ConstData.sid, httppm.sid);
                            http.GetUrl(pd.serverurl + ConstData.purlendproc + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.c306_2ex:
                        {
                            // The payload must hold at least 26 strings (indexes 0 to 25). Each is
                            // URL-encoded and joined by single spaces into one line, which is
                            // posted as the filedata stream.
                            string[] otherdata = (string[])httppm.otherdata;
                            MemoryStream ms = new MemoryStream();
                            StreamWriter writer = new StreamWriter(ms);
                            char separator = ' ';
                            string line = HttpUtility.UrlEncode(otherdata[0]);
                            // Encoding makes spaces inside values safe. For example fields "a b"
                            // and "c" become "a+b c", so the server can split the line on spaces.
                            for (int n = 1; n <= 25; n++)
                            {
                                line = line + separator + HttpUtility.UrlEncode(otherdata[n]);
                            }
                            writer.WriteLine(line);
                            writer.Flush();
                            // The line is copied into a separate stream before posting; the
                            // original writer and buffer are left open, not disposed.
                            MemoryStream postStream = new MemoryStream();
                            ms.WriteTo(postStream);
                            http.AddPostStream(ConstData.sfiledata, postStream);
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlSaveTest + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            // The server returns the id of the saved record in the sidx header,
                            // and it replaces httppm.sid in the result.
                            string id = http.ResponseHeaders.Get(ConstData.sidx);
                            result.sid = id;
                            result.otherdata = httppm.otherdata;
                            e.Result = result;
                            // Only an rsaved answer writes the record locally through
                            // InsertTestResult with the server id. Fields 17 and 20 are converted
                            // to integers, so non-numeric values there throw into the catch block.
                            if (result.r == ConstData.rsaved)
                            {
                                InsertTestResult(Convert.ToInt32(id), otherdata[0], otherdata[1], otherdata[2], otherdata[3], otherdata[4], otherdata[5], otherdata[6], otherdata[7], otherdata[8], otherdata[9], otherdata[10], otherdata[11], otherdata[12], otherdata[13], otherdata[14], otherdata[15], otherdata[16], Convert.ToInt32(otherdata[17]), otherdata[18], otherdata[19], Convert.ToInt32(otherdata[20]), otherdata[21], otherdata[22], otherdata[23], otherdata[24], otherdata[25]);
                            }
                        }
                        break;
                    case CommandList.c307_2ex:
                        {
                            string[] otherdata = (string[])httppm.otherdata;
                            MemoryStream ms = new MemoryStream();
                            StreamWriter writer = new StreamWriter(ms);
                            char separator = ' ';
                            string line = HttpUtility.UrlEncode(otherdata[0]);
                            // The repair payload needs at least 27 strings (indexes 0 to 26),
                            // joined in the same URL-encoded, space-separated form as c306_2ex.
                            for (int n = 1; n <= 26; n++)
                            {
                                line = line + separator + HttpUtility.UrlEncode(otherdata[n]);
                            }
                            writer.WriteLine(line);
                            writer.Flush();
                            MemoryStream postStream = new MemoryStream();
                            ms.WriteTo(postStream);
                            http.AddPostStream(ConstData.sfiledata, postStream);
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlSaveRepair + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            result.otherdata = httppm.otherdata;
                            e.Result = result;
                            // On rsaved2 the local record is written with otherdata[24] as its id,
                            // and fields 25 and 26 are passed in the slots that follow field 22.
                            if (result.r == ConstData.rsaved2)
                            {
                                InsertRepairResult(Convert.ToInt32(otherdata[24]), otherdata[0], otherdata[1], otherdata[2], otherdata[3], otherdata[4], otherdata[5], otherdata[6], otherdata[7], otherdata[8], otherdata[9], otherdata[10], otherdata[11], otherdata[12], otherdata[13], otherdata[14], otherdata[15], otherdata[16], Convert.ToInt32(otherdata[17]), otherdata[18], otherdata[19], Convert.ToInt32(otherdata[20]), otherdata[21], otherdata[22], otherdata[25], otherdata[26]);
                            }
                        }
                        break;
                    case CommandList.SNRunCard:
                        {
                            // The payload text is the record id. It is sent to purlDeleteTest and,
                            // on an rdeleted answer, removed locally by DeleteTestResult.
                            string id = httppm.otherdata.ToString();
                            http.AddPostKey(ConstData.sidx, id);
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlDeleteTest + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                            if (result.r == ConstData.rdeleted)
                            {
                                // Convert.ToInt32 runs after e.Result has been set, so a
                                // non-numeric id throws into the catch block, which then replaces
                                // the result with rerr.
                                DeleteTestResult(Convert.ToInt32(id));
                            }
                        }
                        break;
                    case CommandList.GetNetWork:
                        {
                            // No network call is made here. The serial data comes from the local
                            // database or from a test file, depending on the current session row.
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            DataRow row = pd.ods.Tables[0].Rows.Find(pd.currentsessionid);
                            // A blank CTestFile column in the session row selects GetSnInfoFromDb,
                            // and any text there selects GetSnInfoFromFile.
                            if (string.IsNullOrWhiteSpace(row[ConstData.CTestFile].ToString().Trim()))
                            {
                                result.otherdata = GetSnInfoFromDb(httppm.otherdata.ToString());
                            }
                            else
                            {
                                result.otherdata = GetSnInfoFromFile(httppm.otherdata.ToString());
                            }
                            string[] info = (string[])result.otherdata;
                            // A reply counts as complete only with at least 31 entries; a shorter
                            // or null array sets result.r to null.
                            if (info != null && info.Length >= 31)
                            {
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = null;
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.MultiSiteSnDataCheck:
                        {
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            object[] pars = (object[])httppm.otherdata;
                            // The object[] payload supplies the site code (item 0) and version
                            // (item 1) posted to purlGetStationSetting. These replace
                            // PublicData.siteid for this request.
                            http.AddPostKey(ConstData.spbcode, pars[0].ToString());
                            http.AddPostKey(ConstData.sversion, pars[1].ToString());
                            reader = http.GetUrlStream(pd.serverurl + ConstData.purlGetStationSetting + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (http.Error)
                            {
                                // A transport failure hands back the bare error message as
                                // e.Result instead of an HttpResult.
                                e.Result = http.ErrorMessage;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            // Only an rTrue answer is acted on. The settings text comes from the
                            // ssetting header, while the body stream must read back as rOk for the
                            // settings to be saved.
                            if (result.r == ConstData.rTrue)
                            {
                                string setting = http.ResponseHeaders.Get(ConstData.ssetting);
                                MemoryStream ms = http.ReadToMemory(reader, false);
                                if (ms.Length > 0)
                                {
                                    // Outcomes: body equals rOk → settings parsed and saved, r =
                                    // rsetok; other non-empty body → r = rsetfail; empty body → r
                                    // stays rTrue.
                                    if (ReadStreamText(ms) == ConstData.rOk)
                                    {
                                        SaveSettings(ParseSettings(setting));
                                        result.r = ConstData.rsetok;
                                    }
                                    else
                                    {
                                        result.r = ConstData.rsetfail;
                                    }
                                }
                            }
                            else
                            {
                                e.Result = ConstData.rnoset;
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.MultiSiteCheckSn:
                        {
                            // The Ticks query value makes each request URL distinct. The stream is
                            // opened without checking http.Error, so the header reads below rely
                            // on a reply having arrived.
                            reader = http.GetUrlStream(pd.serverurl + ConstData.purlDownloadFile + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlParamTicks2 + DateTime.Now.Ticks.ToString());
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            // Only rhasfile with a non-empty body returns data. Every other
                            // outcome is normalised to rnofile, while the server's error header
                            // stays in result.err.
                            if (result.r == ConstData.rhasfile)
                            {
                                MemoryStream ms = http.ReadToMemory(reader, false);
                                if (ms.Length > 0)
                                {
                                    // The MemoryStream itself is handed to the caller, who is
                                    // responsible for reading and closing it.
                                    result.otherdata = ms;
                                }
                                else
                                {
                                    result.r = ConstData.rnofile;
                                }
                            }
                            else
                            {
                                result.r = ConstData.rnofile;
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.SNRepairLogInfo:
                        {
                            // Same flow as c206, but with the modes swapped: here "txt" queries by
                            // the session row's serial and "snerrlog" queries by the station.
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            object[] pars = (object[])httppm.otherdata;
                            DataRow return_row = pd.ods.Tables[0].Rows.Find(pd.currentsessionid);
                            if (pars[2].ToString() == "txt")
                            {
                                result.otherdata = G3RepairClient.exec_data.getrepairstaus_snerrlog(return_row[G3RepairClient.CommandList.XNsn].ToString(), null, null, DateTime.Parse(pars[0].ToString()), DateTime.Parse(pars[1].ToString()), telnet_type);
                            }
                            else
                            {
                                if (pars[2].ToString() == "snerrlog")
                                {
                                    string tStation = return_row[ConstData.CStation].ToString().Split(new char[] { ' ' })[0];
                                    result.otherdata = G3RepairClient.exec_data.getrepairstaus_snerrlog(null, tStation, null, DateTime.Parse(pars[0].ToString()), DateTime.Parse(pars[1].ToString()), telnet_type);
                                }
                            }
                            string[] s_return = (string[])result.otherdata;
                            if (s_return != null && s_return.Length >= 3)
                            {
                                result.r = ConstData.rOk;
                            }
                            else
                            {
                                result.r = null;
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.SNSetAgentConfig:
                    case CommandList.EmpNoLoginInfo:
                        {
                            string[] otherdata = (string[])httppm.otherdata;
                            // The request is sent only when the payload has more than seven
                            // strings (indexes 0 to 7 are posted). Otherwise no request is made in
                            // this branch.
                            if (otherdata.Length > 7)
                            {
                                http.AddPostKey(ConstData.spbcode, otherdata[0]);
                                http.AddPostKey(ConstData.sdate, otherdata[1]);
                                http.AddPostKey(ConstData.ssn, otherdata[2]);
                                http.AddPostKey(ConstData.sempno, otherdata[3]);
                                http.AddPostKey(ConstData.suser, otherdata[4]);
                                http.AddPostKey(ConstData.swo, otherdata[5]);
                                http.AddPostKey(ConstData.sremark, otherdata[6]);
                                http.AddPostKey(ConstData.stime, otherdata[7]);
                                http.GetUrl(pd.serverurl + ConstData.purlLoginInfo + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlParamTicks2 + DateTime.Now.Ticks.ToString());
                            }
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                            // On rOk the local login record is updated by serial when otherdata[2]
                            // holds a serial, and by employee number otherdata[3] when it is
                            // empty.
                            if (result.r == ConstData.rOk)
                            {
                                if (otherdata[2] == "")
                                {
                                    UpdateLocalLogin(null, otherdata[3], otherdata[4], otherdata[5], otherdata[6]);
                                }
                                else
                                {
                                    UpdateLocalLogin(otherdata[2], null, otherdata[4], otherdata[5], otherdata[6]);
                                }
                            }
                        }
                        break;
                    case CommandList.SNGetAgentConfig:
                        {
                            string[] otherdata = (string[])httppm.otherdata;
                            if (otherdata.Length > 7)
                            {
                                http.AddPostKey(ConstData.spbcode, otherdata[0]);
                                http.AddPostKey(ConstData.sdate, otherdata[1]);
                                // Entries 8 to 11 are two key-and-value pairs chosen by the
                                // caller, so the payload needs at least 12 strings for this
                                // branch.
                                http.AddPostKey(otherdata[8], otherdata[9]);
                                http.AddPostKey(otherdata[10], otherdata[11]);
                                http.GetUrl(pd.serverurl + ConstData.purlSetLogin + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlParamTicks2 + DateTime.Now.Ticks.ToString());
                            }
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            result.otherdata = httppm.otherdata;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                            // On rOk or rexist, local login records are cleared for each pair
                            // whose key is ssn or sempno and whose value is non-empty. For example
                            // ["ssn","SN1","sempno",""] clears only the serial SN1.
                            if (result.r == ConstData.rOk || result.r == ConstData.rexist)
                            {
                                if (otherdata[8] == ConstData.ssn && otherdata[9] != "")
                                {
                                    ClearSnLogin(otherdata[9]);
                                }
                                if (otherdata[10] == ConstData.sempno && otherdata[11] != "")
                                {
                                    ClearEmpLogin(otherdata[11]);
                                }
                            }
                        }
                        break;
                    case CommandList.EmpNoSetAgentConfig:
                        {
                            // Same as SNGetAgentConfig, except that the site and date are taken
                            // from this client rather than the payload, and the two key-and-value
                            // pairs sit at indexes 0 to 3.
                            string[] otherdata = (string[])httppm.otherdata;
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(otherdata[0], otherdata[1]);
                            http.AddPostKey(otherdata[2], otherdata[3]);
                            http.GetUrl(pd.serverurl + ConstData.purlSetLogin + ConstData.GetInvokeCode() + ConstData.urlParamPbcode + PublicData.siteid + ConstData.urlParamTicks2 + DateTime.Now.Ticks.ToString());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                            if (result.r == ConstData.rOk || result.r == ConstData.rexist)
                            {
                                if (otherdata[0] == ConstData.ssn && otherdata[1] != "")
                                {
                                    ClearSnLogin(otherdata[1]);
                                }
                                if (otherdata[2] == ConstData.sempno && otherdata[3] != "")
                                {
                                    ClearEmpLogin(otherdata[3]);
                                }
                            }
                        }
                        break;
                    case CommandList.EmpNoGetAgentConfig:
                        {
                            // Posts one caller-chosen key-and-value pair to purlSetValue and
                            // returns the raw return header with no local changes.
                            string[] otherdata = (string[])httppm.otherdata;
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(otherdata[0], otherdata[1]);
                            http.GetUrl(pd.serverurl + ConstData.purlSetValue + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.r = http.ErrorMessage;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            e.Result = result;
                        }
                        break;
                    case CommandList.WoProceRunCardInfo:
                        {
                            string[] otherdata = (string[])httppm.otherdata;
                            // Exactly five strings are required. Any other count is rejected with
                            // errParamCount before any request is made.
                            if (otherdata.Length != 5)
                            {
                                result.cmd = httppm.cmd;
                                result.err = ConstData.errParamCount;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            http.AddPostKey(ConstData.ssessionid, otherdata[0]);
                            http.AddPostKey(ConstData.smailto, otherdata[1]);
                            // Subject and body are Base64-encoded through EncodeBase64 before
                            // posting, while the recipient and attachment strings go as given.
                            http.AddPostKey(ConstData.ssubject, EncodeBase64(otherdata[2]));
                            http.AddPostKey(ConstData.sbody, EncodeBase64(otherdata[3]));
                            http.AddPostKey(ConstData.sattach, otherdata[4]);
                            // This request goes to the fixed purlMailService address, not under
                            // pd.serverurl, and the response body itself becomes result.r on
                            // success.
                            result.r = http.GetUrl(ConstData.purlMailService);
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            e.Result = result;
                        }
                        break;
                    case CommandList.WoProceSetAgentConfig:
                        {
                            // The payload text is posted as the day key to purlQueryDay. A single
                            // attempt is made, with the rOk and error-header handling used by
                            // c103.
                            http.AddPostKey(ConstData.sday, httppm.otherdata.ToString());
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlQueryDay + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.WoProceGetAgentConfig:
                        {
                            // The payload text, not httppm.sid, is posted as the sid key to
                            // purlQuerySid.
                            http.AddPostKey(ConstData.sid, httppm.otherdata.ToString());
                            http.AddPostKey(ConstData.sdate, DateTime.Now.ToString("yyyyMMdd"));
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            http.GetUrl(pd.serverurl + ConstData.purlQuerySid + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            result.sid = httppm.sid;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.err = http.ResponseHeaders.Get(ConstData.rerr);
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c209:
                        {
                            http.AddPostKey(ConstData.spbcode, PublicData.siteid);
                            // Only the site code is posted. A non-rOk answer is reported as rerr
                            // without reading the server's error header.
                            http.GetUrl(pd.serverurl + ConstData.purlQuerySite + ConstData.GetInvokeCode());
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            result.cmd = httppm.cmd;
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = http.ResponseHeaders.Get(ConstData.sReturn);
                            if (result.r == ConstData.rOk)
                            {
                                e.Result = result;
                                return;
                            }
                            result.r = ConstData.rerr;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c210:
                        {
                            // c210 checks the listed sites through SiteMangeData.CheckOffLineSite
                            // without using this client. A null or empty list leaves otherdata
                            // null, and rOk is still returned.
                            List<string> sites = httppm.otherdata as List<string>;
                            if (sites != null && sites.Count > 0)
                            {
                                result.otherdata = SiteMangeData.CheckOffLineSite(sites);
                            }
                            result.r = ConstData.rOk;
                            e.Result = result;
                            return;
                        }
                    case CommandList.c211:
                        {
                            // The report URL is built from pd.GetReportHost(), the line name, a
                            // month stamp formatted with syyyyMM, a URL-encoded day stamp, the
                            // payload text, the session id and the station name. Only the day
                            // stamp is encoded.
                            string url = pd.GetReportHost() + ConstData.purlReport + pd.GetLineName() + ConstData.urlParamSite + DateTime.Now.ToString(ConstData.syyyyMM) + ConstData.urlParamDate + HttpUtility.UrlEncode(DateTime.Now.ToString("yyyyMMdd")) + ConstData.urlParamData + httppm.otherdata.ToString() + ConstData.urlParamId + httppm.sid + ConstData.urlParamStation + pd.GetStationName();
                            // The body returned by GetUrl replaces the url variable and becomes
                            // result.r on success.
                            url = http.GetUrl(url);
                            result.otherdata = httppm.otherdata;
                            result.cmd = httppm.cmd;
                            if (b.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (http.Error)
                            {
                                result.err = http.ErrorMessage;
                                result.r = ConstData.rerr;
                                e.Result = result;
                                return;
                            }
                            result.r = url;
                            e.Result = result;
                            return;
                        }
                    // An unrecognised command leaves e.Result null.
                    default: break;
                }

            }
            catch (Exception ex)
            {
                // Any exception in a branch, such as a bad cast, a missing row or a failed parse,
                // returns the partly filled result marked rerr and shows the exception text in a
                // message box.
                result.r = ConstData.rerr;
                e.Result = result;
                MessageBox.Show(ConstData.sErrPrefix + ex.ToString());
            }
            finally
            {
                // Closing here covers every exit path, including cancellation and exceptions, for
                // the branches that opened a response stream through GetUrlStream.
                if (reader != null)
                {
                    reader.Close();
                }
            }

        }
    }
}

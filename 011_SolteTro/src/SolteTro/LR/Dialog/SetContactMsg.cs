/*
 * Runs on a BackgroundWorker thread. It picks one request to the server's DataExchange endpoint by
 * the mode string in lwo6HFBiQPY, sends it, and turns the reply's "result" node into e.Result for
 * the completion handler. The view and print modes copy contact fields from the reply into the
 * form's shared fields. The edit modes first call summaryReportSetup and then post those same
 * fields. Cancellation is checked once before the request and once after it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetContact : Form
    {
        /// <summary>
        /// e.Argument is expected to be a string array: args[0] feeds the "edit" permission check
        /// and args[1] is the mid for "edit" and is echoed back on an "error" result. e.Result ends
        /// as an error message, a MemoryStream, "ok", a two-string array, "dupmail", "dupregname"
        /// or the raw result text.
        /// </summary>
        void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Declared outside the try so the finally block can dispose it; only the "new" case
            // assigns it.
            StreamReader sr = null;
            try
            {
                Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                http.PostMode = 2;
                http.JsonData = true;
                // Added before the switch, so the session key is registered for every mode ahead
                // of any mode-specific keys.
                http.AddPostKey("ft_sessionid", ls.PublicData.sn);

                // An argument that is not a string array throws here, and the exception ends in
                // the catch block's alert.
                string[] args = (string[])e.Argument;
                BackgroundWorker bw = sender as BackgroundWorker;

                // Checked before any network call so a worker cancelled early sends nothing.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A mode matching no case sends no request but still goes on to read http's error
                // flag and result node below.
                switch (lwo6HFBiQPY)
                {
                    case "new":
                        // The only mode that uses Get and keeps the returned StreamReader, which
                        // is copied into a MemoryStream when the result is "ok".
                        sr = http.Get(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatient&mid=" + lwo6HFBiQPY);
                        break;
                    case "edit":
                        // When the check on args[0] fails, its message becomes the result and no
                        // request is sent; the finally block still runs.
                        if (!http.IsAuth("V110|LRSCR.SC|LRSCR.SCEDIT", args[0])) { e.Result = http.ErrorMessage; return; }

                        // The Ticks timestamp makes each URL distinct, and the mid comes from
                        // args[1] rather than from lwo6HFBiQPY.
                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&method=setRegPatientDetail&timestamp=" + DateTime.Now.Ticks.ToString() + "&siteid=" + PublicData.siteid + "&act=CREATE&mid=" + args[1]);
                        break;
                    case "view":
                        // Posts empty values under keys suffixed with RWI6HAPaaSB; the same keys
                        // are read back from the reply after an "ok" result.
                        http.AddPostKey("type." + RWI6HAPaaSB, "");
                        http.AddPostKey("oid." + RWI6HAPaaSB, "");
                        http.AddPostKey("nicename." + RWI6HAPaaSB, "");
                        http.AddPostKey("cons." + RWI6HAPaaSB, "");
                        http.AddPostKey("mail." + RWI6HAPaaSB, "");
                        http.AddPostKey("fax." + RWI6HAPaaSB, "");

                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatier&mid=" + lwo6HFBiQPY);
                        break;
                    case "print":
                        // Like "view", but each key is prefixed with "sub." plus lDV6Hbn7cAt and a
                        // tel key is added. For example, lDV6Hbn7cAt "2" and RWI6HAPaaSB "5" give
                        // "sub.2.type.5".
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".type." + RWI6HAPaaSB, "");
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".oid." + RWI6HAPaaSB, "");
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".nicename." + RWI6HAPaaSB, "");
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".cons." + RWI6HAPaaSB, "");
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".mail." + RWI6HAPaaSB, "");
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".fax." + RWI6HAPaaSB, "");
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".tel." + RWI6HAPaaSB, "");

                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatier&mid=" + lwo6HFBiQPY);
                        break;
                    case "edit-SubSys":
                        // Runs before the keys are built, so any field it changes is posted with
                        // its new value.
                        summaryReportSetup();

                        // Suffixed with Ggr6HClZfp8 rather than RWI6HAPaaSB, so these keys differ
                        // from the ones "view" reads.
                        http.AddPostKey("type." + Ggr6HClZfp8, kVx6HWKEc7E);
                        http.AddPostKey("oid." + Ggr6HClZfp8, Moq6Hlj4P1y);
                        http.AddPostKey("nicename." + Ggr6HClZfp8, orY6HRXCUiR);
                        http.AddPostKey("cons." + Ggr6HClZfp8, Bkx6HwppoTv);
                        http.AddPostKey("mail." + Ggr6HClZfp8, Ypj6HDYoIWy);
                        http.AddPostKey("fax." + Ggr6HClZfp8, efD6HOfSWlx);

                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatier&mid=" + lwo6HFBiQPY);
                        break;
                    case "edit-SubSysDetail":
                        summaryReportSetup();

                        // Uses mZy6H2xrfko as the sub index with the Ggr6HClZfp8 suffix, and also
                        // sends tel.
                        http.AddPostKey("sub." + mZy6H2xrfko + ".type." + Ggr6HClZfp8, kVx6HWKEc7E);
                        http.AddPostKey("sub." + mZy6H2xrfko + ".oid." + Ggr6HClZfp8, Moq6Hlj4P1y);
                        http.AddPostKey("sub." + mZy6H2xrfko + ".nicename." + Ggr6HClZfp8, orY6HRXCUiR);
                        http.AddPostKey("sub." + mZy6H2xrfko + ".cons." + Ggr6HClZfp8, Bkx6HwppoTv);
                        http.AddPostKey("sub." + mZy6H2xrfko + ".mail." + Ggr6HClZfp8, Ypj6HDYoIWy);
                        http.AddPostKey("sub." + mZy6H2xrfko + ".fax." + Ggr6HClZfp8, efD6HOfSWlx);
                        http.AddPostKey("sub." + mZy6H2xrfko + ".tel." + Ggr6HClZfp8, UwY6H3Xm9Hc);

                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatier&mid=" + lwo6HFBiQPY);
                        break;
                    case "edit-Contact":
                        summaryReportSetup();

                        // Uses the same keys that "view" fills, so after a "view" this posts the
                        // fetched values back under their original keys.
                        http.AddPostKey("type." + RWI6HAPaaSB, kVx6HWKEc7E);
                        http.AddPostKey("oid." + RWI6HAPaaSB, Moq6Hlj4P1y);
                        http.AddPostKey("nicename." + RWI6HAPaaSB, orY6HRXCUiR);
                        http.AddPostKey("cons." + RWI6HAPaaSB, Bkx6HwppoTv);
                        http.AddPostKey("mail." + RWI6HAPaaSB, Ypj6HDYoIWy);
                        http.AddPostKey("fax." + RWI6HAPaaSB, efD6HOfSWlx);

                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatier&mid=" + lwo6HFBiQPY);
                        break;
                    case "edit-ContactDetail":
                        summaryReportSetup();

                        // Mirrors the "print" key set, including tel, but with the current field
                        // values instead of empty strings.
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".type." + RWI6HAPaaSB, kVx6HWKEc7E);
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".oid." + RWI6HAPaaSB, Moq6Hlj4P1y);
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".nicename." + RWI6HAPaaSB, orY6HRXCUiR);
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".cons." + RWI6HAPaaSB, Bkx6HwppoTv);
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".mail." + RWI6HAPaaSB, Ypj6HDYoIWy);
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".fax." + RWI6HAPaaSB, efD6HOfSWlx);
                        http.AddPostKey("sub." + lDV6Hbn7cAt + ".tel." + RWI6HAPaaSB, UwY6H3Xm9Hc);

                        http.Post(ls.PublicData.serverurl + "?m=pisLR&func=DataExchange&FPID=" + sn_fpdata.Text + "&siteid=" + PublicData.siteid + "&method=setRegPatier&mid=" + lwo6HFBiQPY);
                        break;
                }

                // A cancel that arrives during the request discards the reply before it is
                // inspected.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // When http reports an error, its message is returned instead of a result code.
                if (http.Error)
                {
                    e.Result = http.ErrorMessage;
                    return;
                }
                else
                {
                    // The server's "result" node decides the outcome; the switch matches only the
                    // exact strings "ok", "error" and "confirm".
                    string str = (string)http.utility.GetSelectNode("result");
                    switch (str)
                    {
                        case "ok":
                            if (lwo6HFBiQPY == "new")
                            {
                                // When the copied stream is empty, control falls through to
                                // e.Result = "ok" instead of returning the stream.
                                MemoryStream ms = http.GetMemoryStream(sr, false);
                                if (ms.Length > 0)
                                {
                                    e.Result = ms;
                                    return;
                                }
                            }
                            else if (lwo6HFBiQPY == "view")
                            {
                                // Overwrites the form's shared fields, the same ones the edit
                                // modes post.
                                kVx6HWKEc7E = Convert.ToString(http.utility.GetSelectNode("type." + RWI6HAPaaSB));
                                Ypj6HDYoIWy = Convert.ToString(http.utility.GetSelectNode("mail." + RWI6HAPaaSB));
                                efD6HOfSWlx = Convert.ToString(http.utility.GetSelectNode("fax." + RWI6HAPaaSB));
                                Bkx6HwppoTv = Convert.ToString(http.utility.GetSelectNode("cons." + RWI6HAPaaSB));
                                Moq6Hlj4P1y = Convert.ToString(http.utility.GetSelectNode("oid." + RWI6HAPaaSB));
                                orY6HRXCUiR = Convert.ToString(http.utility.GetSelectNode("nicename." + RWI6HAPaaSB));
                            }
                            else if (lwo6HFBiQPY == "print")
                            {
                                // Same as the view read, with the "sub." prefix and the extra tel
                                // field.
                                kVx6HWKEc7E = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".type." + RWI6HAPaaSB));
                                Ypj6HDYoIWy = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".mail." + RWI6HAPaaSB));
                                efD6HOfSWlx = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".fax." + RWI6HAPaaSB));
                                Bkx6HwppoTv = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".cons." + RWI6HAPaaSB));
                                Moq6Hlj4P1y = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".oid." + RWI6HAPaaSB));
                                orY6HRXCUiR = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".nicename." + RWI6HAPaaSB));
                                UwY6H3Xm9Hc = Convert.ToString(http.utility.GetSelectNode("sub." + lDV6Hbn7cAt + ".tel." + RWI6HAPaaSB));
                            }
                            // Reached for every "ok" mode except a "new" reply whose stream is not
                            // empty.
                            e.Result = "ok";
                            break;
                        case "error":
                            // Returns the mode and args[1] together so the handler can tell which
                            // request failed.
                            e.Result = new string[] { lwo6HFBiQPY, args[1] };
                            break;
                        case "confirm":
                            // Returns "dupmail" only when the mode equals "usr"; every other mode
                            // gets "dupregname".
                            if (string.Equals(lwo6HFBiQPY, "usr")) e.Result = "dupmail";
                            else e.Result = "dupregname";
                            break;
                        default:
                            // Any other result text is passed through unchanged.
                            e.Result = str;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reported through alert and not rethrown, so the worker
                // completes with no Error set.
                alert("Error: " + ex.ToString());
            }
            finally
            {
                // Disposes the reader from "new" on every path, including the early returns.
                if (sr != null) sr.Dispose();
            }
        }
    }
}

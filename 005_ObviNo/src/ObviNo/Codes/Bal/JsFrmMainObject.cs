/*
 * Exposes a set of native functions to JavaScript running in a Chromium-hosted page, so the page
 * can call into the desktop host. The constructor registers each function by name on the JS object
 * and wires it to a handler that reads the V8 arguments and writes a V8 return value. Handlers
 * fall into three groups: text conversion of face markup, reads of shared session flags in
 * PublicData, and control of the owning form's window state. Most handlers catch exceptions, log
 * them through ErrorLog and return a neutral value instead of letting the error reach the page.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNo.Codes.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ObviNo.Codes.Bal
{
    /// <summary>
    /// JS-callable object bound to one main form; each AddFunction name below is the identifier the
    /// page script uses.
    /// </summary>
    class JsFrmMainObject : JSObject
    {
        /// <summary>
        /// The owning form, stored as object and cast to frmMain or Form inside each handler that
        /// needs it.
        /// </summary>
        object pForm = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal JsFrmMainObject(frmMain parentForm)
        {


            // Handlers are attached to the Execute event of each registered function, so the JS
            // name and the C# method name can differ.
            this.AddFunction("GetDateTimeString").Execute += new CfrV8HandlerExecuteEventHandler(GetDateTimeString);
            this.AddFunction("ImageToWxFace").Execute += new CfrV8HandlerExecuteEventHandler(ImageToWxFace);
            this.AddFunction("WxFaceToImage").Execute += new CfrV8HandlerExecuteEventHandler(WxFaceToImage);
            // Both "openBroser" and "OpenBrowser" are registered; the two handlers URL-decode
            // their first argument and pass it to NetUtil.OpenBrowser.
            this.AddFunction("openBroser").Execute += new CfrV8HandlerExecuteEventHandler(OpenBroser_Execute);
            this.AddFunction("CompareTag").Execute += new CfrV8HandlerExecuteEventHandler(CompareTag);
            this.AddFunction("GetTagInfo").Execute += new CfrV8HandlerExecuteEventHandler(GetTagInfo);
            this.AddFunction("IsAuth").Execute += new CfrV8HandlerExecuteEventHandler(IsAuth);
            this.AddFunction("isSeeHistory").Execute += new CfrV8HandlerExecuteEventHandler(IsSeeHistory);
            this.AddFunction("SelectLocalImageFile").Execute += new CfrV8HandlerExecuteEventHandler(SelectLocalImageFile);
            this.AddFunction("OpenBrowser").Execute += new CfrV8HandlerExecuteEventHandler(OpenBrowser);

            this.AddFunction("maxWindow").Execute += new CfrV8HandlerExecuteEventHandler(maxWindow);
            this.AddFunction("closeWindow").Execute += new CfrV8HandlerExecuteEventHandler(closeWindow);
            this.AddFunction("minWindow").Execute += new CfrV8HandlerExecuteEventHandler(minWindow);
            pForm = parentForm;
            this.AddFunction("SendOpenFunction").Execute += new CfrV8HandlerExecuteEventHandler(SendOpenFunction);





        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetDateTimeString(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the current local time formatted by the ToDateTimeFormat_YMDHMS_String
            // extension.
            e.SetReturnValue(CfrV8Value.CreateString(DateTime.Now.ToDateTimeFormat_YMDHMS_String()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ImageToWxFace(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no arguments no return value is set and the call ends here.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }

            try
            {
                string RtfOrText = e.Arguments[0].ToString();
                // Converts the first argument from HTML image markup into face codes; on any
                // exception the page receives an empty string.
                e.SetReturnValue(CfrV8Value.CreateString(WXFaceHelper.ReplaceHtmlToWXFace(RtfOrText)));

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ImageToWxFace");
                e.SetReturnValue(CfrV8Value.CreateString(""));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WxFaceToImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            try
            {
                string RtfOrText = e.Arguments[0].ToString();
                // Reverse conversion from face codes back to HTML, passing 22 as the second
                // argument to the helper.
                e.SetReturnValue(CfrV8Value.CreateString(WXFaceHelper.ReplaceWXFaceToHtml(RtfOrText, 22)));

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ImageToWxFace");
                e.SetReturnValue(CfrV8Value.CreateString(""));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OpenBroser_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A missing argument or a null string value ends the call with no return value.
            if (e.Arguments == null || e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            try
            {
                // The argument is URL-decoded before use, so the page may pass an encoded link.
                NetUtil.OpenBrowser(HttpUtility.UrlDecode((string)e.Arguments[0].StringValue));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "OpenBroser_Execute");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CompareTag(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool result = false;
            // Reports "no difference" (false) when nothing is passed.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                e.SetReturnValue(CfrV8Value.CreateBool(result));
                return;
            }
            try
            {
                String tag1 = (String)e.Arguments[0].StringValue;

                // Each tag list is split on commas and sorted, making the comparison independent
                // of order; for example "b,a" and "a,b" both become "a,b". Only one argument makes
                // the index on the next lines throw, which the catch turns into false.
                List<string> listTag1 = tag1.Split(',').ToList().OrderBy(o => o).ToList();
                String tag2 = (string)e.Arguments[1].StringValue;

                List<string> listTag2 = tag2.Split(',').ToList().OrderBy(o => o).ToList();

                // Empty-string checks use the raw inputs: both empty means no change, exactly one
                // empty means a change.
                if (tag1 == "" && tag2 == "")
                {
                    result = false;
                }
                else if (tag1 == "" && tag2 != "")
                {
                    result = true;
                }
                else if (tag1 != "" && tag2 == "")
                {
                    result = true;
                }
                else
                {
                    string t1 = string.Join(",", listTag1);
                    string t2 = string.Join(",", listTag2);

                    // True when the sorted lists differ; "a,b" against "a,c" yields true, "b,a"
                    // against "a,b" yields false.
                    result = t1 != t2;
                }


                e.SetReturnValue(CfrV8Value.CreateBool(result));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "CompareTag");
                // Any failure, including a null argument value, is reported as no difference.
                e.SetReturnValue(CfrV8Value.CreateBool(false));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetTagInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The page always receives a JSON object string, "{}" when no tag data is loaded
                // or serialization fails.
                if (PublicData.TagInfo == null)
                {
                    e.SetReturnValue(CfrV8Value.CreateString("{}"));
                    return;
                }
                e.SetReturnValue(CfrV8Value.CreateString(PublicData.TagInfo.ToString(Formatting.None)));
                return;
            }
            catch
            {
                e.SetReturnValue(CfrV8Value.CreateString("{}"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IsAuth(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject json = new JObject();
            try
            {
                // Status codes: 1 when the site is past due, which is checked first and wins over
                // admin status; 2 for a non-admin; 0 for an admin.
                if (ObviNo.Codes.Common.PublicData.isSitePastDue)
                {
                    json.Add("isauth", new JValue(1));
                }
                else
                {
                    bool isadmin = ObviNo.Codes.Common.PublicData.IsAdmin;

                    if (!isadmin)
                    {
                        json.Add("isauth", new JValue(2));
                    }
                    else
                    {
                        json.Add("isauth", new JValue(0));
                    }
                }
                json.Add("issuccessopenfunction", new JValue(ObviNo.Codes.Common.PublicData.IsSuccessOpenFunction));
            }
            catch
            {
                // On an exception the page gets isauth 1 and issuccessopenfunction 0.
                json.Add("isauth", new JValue(1));
                json.Add("issuccessopenfunction", new JValue(0));
            }
            // The result is returned as a JSON string, so the page must parse it.
            e.SetReturnValue(CfrV8Value.CreateString(json.ToString()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IsSeeHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the shared flag as a JS boolean with no argument handling.
            e.SetReturnValue(CfrV8Value.CreateBool(PublicData.IsSeeHistory));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SelectLocalImageFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Delegates the file dialog to the form and returns the string form of its result;
            // this relies on pForm being a frmMain.
            e.SetReturnValue(CfrV8Value.CreateString((pForm as frmMain).SelectLocalImage().ToString()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OpenBrowser(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            try
            {
                // Same decoding as OpenBroser_Execute, but the error log entry carries an empty
                // name.
                string url = (string)HttpUtility.UrlDecode((string)e.Arguments[0].StringValue);
                NetUtil.OpenBrowser(url);

            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void maxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Toggles between maximized and normal; any other state, including minimized, becomes
            // maximized.
            if (pForm != null)
                if ((pForm as Form).WindowState == FormWindowState.Maximized)
                {
                    (pForm as Form).WindowState = FormWindowState.Normal;
                }
                else
                {
                    (pForm as Form).WindowState = FormWindowState.Maximized;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void closeWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Ends the whole application rather than closing only this form.
            Application.Exit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void minWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Does nothing when no form is held.
            if (pForm != null)
                (pForm as Form).WindowState = FormWindowState.Minimized;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SendOpenFunction(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments are required, contact name then phone; otherwise a fixed
            // message string is returned and nothing is sent.
            if (e.Arguments == null || e.Arguments.Length != 2)
            {
                e.SetReturnValue(CfrV8Value.CreateString("参数不齐全"));
                return;
            }

            // The payload combines the session's site and user IDs with a fixed app type and the
            // two page-supplied values.
            JObject json = new JObject();
            json.Add("siteid", (JToken)PublicData.SiteID);
            json.Add("userid", (JToken)PublicData.UserID);
            json.Add("apptype", (JToken)"10016");
            json.Add("linkman", (JToken)(String)e.Arguments[0].StringValue);
            json.Add("linkmanphone", (JToken)(String)e.Arguments[1].StringValue);
            // Sends the compact JSON under the "sendopenfunctionmsg" message name to the app
            // identified by PublicData.SendAppid, naming "sendopenfunctionmsg_callback" as the
            // callback.
            AppSendParaUtil.SendToLRAppPara(PublicData.SendAppid, "sendopenfunctionmsg", json.ToString(Formatting.None), "sendopenfunctionmsg_callback");
            // An empty string is returned right after the send call; no result from the send is
            // passed back through this return value.
            e.SetReturnValue(CfrV8Value.CreateString(""));

        }
    }
}

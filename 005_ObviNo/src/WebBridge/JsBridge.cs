/*
 * Exposes C# handlers to JavaScript running in the embedded Chromium page. The constructor
 * registers each function name on this JSObject and wires its Execute event to a private handler.
 * Each handler reads its V8 arguments; consults the owning main form, the static state in
 * PublicData or helper classes; and passes a result back through SetReturnValue. Some function
 * names and JSON keys are looked up by numeric id through GetResourceString instead of being
 * written as literals. Most handlers catch their own exceptions, log them with ErrorLog and return
 * a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using ObviNo.Codes.Common;
using WeChatBridge;

namespace WebBridge
{
    /// <summary>
    /// JSC#调用C#关键代码
    /// </summary>
    internal class JsBridge : JSObject
    {
        /// <summary>
        /// Main form passed to the constructor; the image-selection and window-state handlers act
        /// on it.
        /// </summary>
        ObviNo.frmMain m_WeChatForm;

        /// <summary>
        /// 构造函数
        /// </summary>
        internal JsBridge(ObviNo.frmMain e)
        {
            m_WeChatForm = e;
            ////JSC#调用获取一个时间值func
            this.AddFunction("getTimezG2uCbxglKB9vCnVZYC0").Execute += new CfrV8HandlerExecuteEventHandler(this._GetTime);
            ////JSC#调用C#获取一个值func
            //////获取Message Record
            this.AddFunction("getRecord").Execute += new CfrV8HandlerExecuteEventHandler(this._GetMessageRecord);
            //////QuoteMessage 
            this.AddFunction("getBookQuote").Execute += new CfrV8HandlerExecuteEventHandler(this._GetBookQuote);
            this.AddFunction("getJSON").Execute += new CfrV8HandlerExecuteEventHandler(this._GetJson);
            this.AddFunction("GetPreviewMessage").Execute += new CfrV8HandlerExecuteEventHandler(this._GetPreviewMessage);
            this.AddFunction("GetTagInfo").Execute += new CfrV8HandlerExecuteEventHandler(this._GetTagInfo);
            // These three names are resolved once, at construction, so the name visible to script
            // is whatever string each id maps to at that moment.
            this.AddFunction(GetResourceString(31368)).Execute += new CfrV8HandlerExecuteEventHandler(this._SendWindowMessage);
            this.AddFunction(GetResourceString(31444)).Execute += new CfrV8HandlerExecuteEventHandler(this._CompareItemLists);
            this.AddFunction(GetResourceString(3762)).Execute += new CfrV8HandlerExecuteEventHandler(this._IsSeeHistory);
            ////JSC调用C#调用C#内部调用FormMain的Function
            this.AddFunction("LocalImageSelect").Execute += new CfrV8HandlerExecuteEventHandler(this._SelectLocalImage);
            //////打开网址
            this.AddFunction("openUrl").Execute += new CfrV8HandlerExecuteEventHandler(this._OpenUrl);
            ////JSC调用C#调用C#内部
            //////最小化窗口
            this.AddFunction("minisizeWindow").Execute += new CfrV8HandlerExecuteEventHandler(this._MinisizeWindow);
            //////最大化窗口
            this.AddFunction("maximizeWindow").Execute += new CfrV8HandlerExecuteEventHandler(this._MaximizeWindow);
            //////关闭窗口
            this.AddFunction("closeWindow").Execute += new CfrV8HandlerExecuteEventHandler(this._CloseWindow);
        }

        internal static string GetResourceString(int id)
        {
            // Returns the object looked up for the id, cast to string; the cast throws
            // InvalidCastException if the lookup yields a non-string object.
            return (string)fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(id);
        }

        private static bool IsWebUrl(string url)
        {
            // Accepts only absolute URIs with an http or https scheme; a relative path or a
            // file-scheme URI returns false.
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// 打开浏览器
        /// </summary>
        private void _OpenUrl(object sender, CfrV8HandlerExecuteEventArgs ex)
        {

            // With no argument the handler does nothing and sets no return value.
            if (ex.Arguments != null && ex.Arguments.Length > 0)
            {
                try
                {
                    // The argument is URL-decoded first, so the page may pass an encoded URL; the
                    // decoded string is both the one validated and the one opened.
                    string url = HttpUtility.UrlDecode(ex.Arguments[0].StringValue);
                    if (IsWebUrl(url))
                    {
                        NetUtil.OpenBrowser(url);
                    }
                }
                catch (Exception ec)
                {
                    ErrorLog.AddErrorLog(ec, "Error_JsBridge.cs(192-201)");
                }
            }
        }

        private void _GetBookQuote(object sender, CfrV8HandlerExecuteEventArgs ex)
        {

            // With no argument no return value is set, so the script call gets no string back.
            if (ex.Arguments == null || ex.Arguments.Length <= 0)
            {
                return;
            }

            try
            {
                // Uses the V8 value's ToString rather than StringValue, then converts face codes
                // in the text to HTML, passing 22 through to the helper unchanged.
                string resStr = ex.Arguments[0].ToString();

                ex.SetReturnValue(CfrV8Value.CreateString(ObviNo.Codes.Common.WXFaceHelper.ReplaceWXFaceToHtml(resStr, 22)));
            }
            catch (Exception ec)
            {
                ErrorLog.AddErrorLog(ec, "getRecord");
                ex.SetReturnValue(CfrV8Value.CreateString(""));
            }


        }



        /// <summary>
        /// The reverse of _GetBookQuote: HTML from the page is converted back to face codes; on
        /// error an empty string is returned.
        /// </summary>
        private void _GetMessageRecord(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            if (ex.Arguments == null || ex.Arguments.Length <= 0)
            {
                return;
            }

            try
            {
                ex.SetReturnValue(CfrV8Value.CreateString(ObviNo.Codes.Common.WXFaceHelper.ReplaceHtmlToWXFace(ex.Arguments[0].ToString())));
            }
            catch (Exception ec)
            {
                ErrorLog.AddErrorLog(ec, "getRecord");
                ex.SetReturnValue(CfrV8Value.CreateString(""));
            }
        }

        private void _GetPreviewMessage(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            // Same URL check and open as _OpenUrl, except that a null StringValue is also rejected
            // before decoding.
            if (ex.Arguments == null || ex.Arguments.Length <= 0 || ex.Arguments[0].StringValue == null)
            {
                return;
            }

            try
            {
                string url = HttpUtility.UrlDecode(ex.Arguments[0].StringValue);
                if (IsWebUrl(url))
                {
                    NetUtil.OpenBrowser(url);
                }
            }
            catch (Exception ec)
            {
                ErrorLog.AddErrorLog(ec, "Error_JsBridge.cs(287-293)");
            }


        }

        private void _SendWindowMessage(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            // Requires exactly two arguments; otherwise it returns a resource string and sends
            // nothing.
            if (ex.Arguments == null || ex.Arguments.Length != 2)
            {
                ex.SetReturnValue(CfrV8Value.CreateString(GetResourceString(31594)));
                return;
            }

            // Builds a message carrying site id, user id, a fixed value and the two script
            // arguments, all under resource-string keys.
            Newtonsoft.Json.Linq.JObject obj = new Newtonsoft.Json.Linq.JObject();
            obj.Add(GetResourceString(916), PublicData.SiteID);
            obj.Add(GetResourceString(1646), PublicData.UserID);
            obj.Add(GetResourceString(21300), GetResourceString(31608));
            obj.Add(GetResourceString(31622), ex.Arguments[0].StringValue);
            obj.Add(GetResourceString(31640), ex.Arguments[1].StringValue);

            // Serialized with Formatting.None so the message is one compact line; this handler has
            // no try block, so send errors propagate to the caller.
            WeChatMessenger.SendWindowMessageWithText(PublicData.SendAppid, GetResourceString(31668), obj.ToString(Newtonsoft.Json.Formatting.None), GetResourceString(1190));
            ex.SetReturnValue(CfrV8Value.CreateString(""));
        }

        private void _CompareItemLists(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            if (ex.Arguments == null || ex.Arguments.Length <= 0)
            {
                ex.SetReturnValue(CfrV8Value.CreateBool(false));
                return;
            }

            try
            {
                // Reads the second argument even though only one is checked for; any exception
                // inside the try is logged and yields false.
                string first = ex.Arguments[0].StringValue;
                string second = ex.Arguments[1].StringValue;

                // If either list is empty the lists are reported as different.
                if (first == "" || second == "")
                {
                    ex.SetReturnValue(CfrV8Value.CreateBool(true));
                    return;
                }

                // Both lists are split on commas and sorted, so order is ignored: "b,a" and "a,b"
                // both become [a,b] and compare equal. Duplicates still count, so "a,a" versus "a"
                // differ.
                List<string> firstItems = first.Split(',').ToList().OrderBy(o => o).ToList();
                List<string> secondItems = second.Split(',').ToList().OrderBy(o => o).ToList();

                // Returns true when the sorted, joined lists differ, false when they match.
                ex.SetReturnValue(CfrV8Value.CreateBool(string.Join(GetResourceString(17644), firstItems) != string.Join(GetResourceString(17644), secondItems)));
            }
            catch (Exception ec)
            {
                ErrorLog.AddErrorLog(ec, GetResourceString(31444));
                ex.SetReturnValue(CfrV8Value.CreateBool(false));
            }
        }

        private void _GetJson(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            Newtonsoft.Json.Linq.JObject obj = new Newtonsoft.Json.Linq.JObject();

            try
            {
                // isSitePastDue encodes three states: 1 means the site is past due, 0 means not
                // past due and admin, 2 means not past due and not admin.
                if (ObviNo.Codes.Common.PublicData.isSitePastDue)
                {
                    obj.Add("isSitePastDue", 1);
                }
                else
                {
                    obj.Add("isSitePastDue", ObviNo.Codes.Common.PublicData.IsAdmin ? 0 : 2);
                }
                obj.Add("isSuccessOpenFunction", ObviNo.Codes.Common.PublicData.IsSuccessOpenFunction);
            }
            catch
            {
                obj.Add("isSitePastDue", 1);
                obj.Add("isSuccessOpenFunction", 0);
            }

            // Uses JObject's default ToString, which is indented, unlike the compact output of the
            // other handlers.
            ex.SetReturnValue(CfrV8Value.CreateString(obj.ToString()));
        }

        private void _IsSeeHistory(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            ex.SetReturnValue(CfrV8Value.CreateBool(PublicData.IsSeeHistory));
        }

        private void _GetTime(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            // Current local time as formatted by the LrExtend helper.
            ex.SetReturnValue(CfrV8Value.CreateString(LrExtend.ToDateTimeFormat_YMDHMS_String(DateTime.Now)));

        }

        private void _SelectLocalImage(object sender, CfrV8HandlerExecuteEventArgs ex)
        {

            // Opens the form's local image selection and returns its result converted with
            // ToString.
            ex.SetReturnValue(CfrV8Value.CreateString(m_WeChatForm.SelectLocalImage().ToString()));
        }

        //最小化窗口
        private void _MinisizeWindow(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            if (m_WeChatForm != null)
            {
                (m_WeChatForm).WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }
        }

        //最大化窗口
        private void _MaximizeWindow(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            if (m_WeChatForm != null)
            {
                // Toggles the state: a maximized window is restored to normal, and a normal or
                // minimized one is maximized.
                if ((m_WeChatForm).WindowState == System.Windows.Forms.FormWindowState.Maximized)
                {
                    (m_WeChatForm).WindowState = System.Windows.Forms.FormWindowState.Normal;
                }

                else
                {
                    (m_WeChatForm).WindowState = System.Windows.Forms.FormWindowState.Maximized;
                }
            }
        }

        //关闭窗口
        private void _CloseWindow(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            // Exits the whole application, not just this form.
            System.Windows.Forms.Application.Exit();
        }

        private void _GetTagInfo(object sender, CfrV8HandlerExecuteEventArgs ex)
        {
            try
            {
                // Both a missing TagInfo and any error return the sentinel string
                // "E_GetDefaultData", which the page has to check for instead of JSON.
                if (PublicData.TagInfo == null)
                {
                    ex.SetReturnValue(CfrV8Value.CreateString("E_GetDefaultData"));
                    return;
                }
                // Returns the tag data as compact single-line JSON.
                ex.SetReturnValue(CfrV8Value.CreateString(PublicData.TagInfo.ToString(Newtonsoft.Json.Formatting.None)));
            }
            catch
            {
                ex.SetReturnValue(CfrV8Value.CreateString("E_GetDefaultData"));
            }         
        }
    }
}

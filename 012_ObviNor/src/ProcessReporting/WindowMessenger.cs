/*
 * Packages status data as JSON and hands it to other processes by two routes. ReportProcessStatus
 * wraps a caller value and a header (site id, user name, the current process's main window handle)
 * into a ProcessMessage for the shared sender. SendDataToWindow builds a JSON envelope,
 * URL-encodes it and delivers it to another window through a Win32 WM_COPYDATA message. Both
 * routes build their JSON through the small wrapper methods at the end of the class, and any
 * exception is caught and written to the debug log instead of reaching the caller.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using static ObviNor.Common.ImportFromDLL;
using ObviNor.Common;
using Newtonsoft.Json;
using System.Web;
using System.Text;

#pragma warning disable
namespace ProcessReporting
{
    internal class WindowMessenger
    {
        /// <summary>
        /// Win32 message id for WM_COPYDATA, which passes a block of data to another window through
        /// a COPYDATASTRUCT.
        /// </summary>
        private const int WM_COPYDATA = 74;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReportProcessStatus(object e)
        {
            JObject message = default;
            JObject header = default;
            ProcessMessage processMessage = default;
            try
            {
                LogDebug(ConcatObjects(GetResourceText(7554), ToInt32(GetMainWindowHandle(GetCurrentProcess()))));
                message = new JObject();
                // AsJsonString casts to string first, so a non-string e throws
                // InvalidCastException, which the catch below logs.
                SetJsonProperty(message, GetResourceText(7572), AsJsonString(e));
                header = new JObject();
                AddJsonProperty(header, GetResourceText(622), AsJsonString(SystemPara.Siteid));
                AddJsonProperty(header, GetResourceText(638), AsJsonString(SystemPara.UserName));
                // The handle is narrowed to int, and this explicit IntPtr-to-int conversion throws
                // OverflowException if the handle does not fit in 32 bits.
                AddJsonProperty(header, GetResourceText(2910), IntToJToken(ToInt32(GetMainWindowHandle(GetCurrentProcess()))));
                AddJsonProperty(header, GetResourceText(7588), AsJsonString(GetResourceText(7606)));
                // The header is stored as a compact JSON string rather than as a nested object, so
                // the receiver must parse this property a second time.
                SetJsonProperty(message, GetResourceText(7646), AsJsonString(JTokenToString(header, Formatting.None, new JsonConverter[0])));
                processMessage = new ProcessMessage();
                // The same resource text fills both the header's type field and msgtype.
                processMessage.msgtype = (string)GetResourceText(7606);
                processMessage.msgtext = (string)SerializeToJson(message);
                // sendid carries the same main window handle as the header, but as IntPtr text
                // rather than a JSON number.
                processMessage.sendid = GetMainWindowHandle(GetCurrentProcess()).ToString();
                SendProcessMessage(processMessage);
            }
            catch (Exception obj)
            {
                LogDebug(GetExceptionMessage(obj));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendDataToWindow(object e, object l, object m, string o = "")
        {
            int ownWindowId = default;
            JObject content = default;
            JObject envelope = default;
            string encodedText = default;
            COPYDATASTRUCT copyDataStruct = default;
            IntPtr ownWindow = default;
            try
            {
                // e must be a string holding a decimal window handle, for example "131072";
                // int.Parse throws on anything else.
                IntPtr targetWindow = ToIntPtr(ParseInt(e));
                // Looks up this application's own window by its title, the site id followed by a
                // fixed suffix; if no window matches, the handle is zero, and that zero is sent as
                // both the sender id and wParam.
                ownWindow = FindWindow(null, (string)ConcatStrings(SystemPara.Siteid, GetResourceText(7658)));
                ownWindowId = ParseInt(ownWindow.ToString());
                content = new JObject();
                SetJsonProperty(content, GetResourceText(7572), AsJsonString(l));
                SetJsonProperty(content, GetResourceText(7646), AsJsonString(m));
                envelope = new JObject();
                AddJsonProperty(envelope, GetResourceText(7670), AsJsonString(GetResourceText(7606)));
                // Unlike the header in ReportProcessStatus, content is added as a nested JSON
                // object.
                AddJsonProperty(envelope, GetResourceText(7688), content);
                AddJsonProperty(envelope, GetResourceText(7706), AsJsonString(ownWindowId.ToString()));
                AddJsonProperty(envelope, GetResourceText(7722), AsJsonString(o));
                // URL-encoding leaves only ASCII characters in the text.
                encodedText = (string)UrlEncodeText(JTokenToString(envelope, Formatting.None, new JsonConverter[0]));
                copyDataStruct = default(COPYDATASTRUCT);
                // cbData is the UTF-16 byte count of the encoded text, two bytes per character, so
                // a 50-character string gives 100.
                copyDataStruct.cbData = ((Array)GetBytes2(GetUnicodeEncoding(), encodedText)).Length;
                copyDataStruct.lpData = TorvoNo.EnString(encodedText, (string)GetResourceText(7758), false);
                // SendMessage blocks until the target window has processed the message; wParam
                // carries this sender's own window id.
                SendMessage(targetWindow, WM_COPYDATA, ToIntPtr(ownWindowId), ref copyDataStruct);
            }
            catch (Exception obj)
            {
                LogDebug(ConcatStrings(GetResourceText(7774), GetExceptionMessage(obj)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText(int id) => ResourceLookup.StringTable.DPSMuvOn1G(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess() => Process.GetCurrentProcess();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetMainWindowHandle(object process) => ((Process)process).MainWindowHandle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(IntPtr value) => (int)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second) => string.Concat(first, second);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebug(object text) => MyDebug.debug((string)text);
        /// <summary>
        /// The cast to string runs before the conversion to JToken, so only string or null values
        /// are accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AsJsonString(object value) => (JToken)(string)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetJsonProperty(object target, object name, object value) => ((JObject)target)[(string)name] = (JToken)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddJsonProperty(object target, object name, object value) => ((JObject)target).Add((string)name, (JToken)value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IntToJToken(int value) => (JToken)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JTokenToString(object token, Formatting formatting, object converters) => ((JToken)token).ToString(formatting, (JsonConverter[])converters);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeToJson(object value) => JsonConvert.SerializeObject(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendProcessMessage(object message) => ObviNor.Common.SendProcessMessage.Send((ProcessMessage)message);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text) => int.Parse((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr ToIntPtr(int value) => (IntPtr)value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) => string.Concat((string)first, (string)second);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlEncodeText(object text) => HttpUtility.UrlEncode((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding() => Encoding.Unicode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBytes2(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);
    }
}

/*
 * Builds a JSON envelope from a message type and content, turns it into a string through TorvoNo,
 * and delivers it to another window with SendMessage and a COPYDATASTRUCT, using message 74
 * (WM_COPYDATA). Both senders nest type and content in an inner object, add that with a sender
 * value and a handle string to an outer object, and serialise it without indentation.
 * SendWindowMessage passes the current process handle and logs failures; SendWindowMessageWithText
 * passes PublicData.CurrentAppid, adds the extra text, URL-encodes before TorvoNo, and shows
 * failures in a message box. The static helpers below wrap the single casts and library calls the
 * senders chain.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Windows.Forms;
using ObviNo.Codes.Common;
using System.Diagnostics;
using System.Text;

namespace WeChatBridge
{
    internal partial class WeChatMessenger
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendWindowMessage(object targetHandle, object messageType, object content)
        {
            try
            {
                // A null or empty handle string ends the call silently; a non-string value makes
                // the cast in IsEmptyString throw, which the catch logs.
                if (IsEmptyString(targetHandle))
                {
                    return;
                }

                // int.Parse accepts only decimal text, so "66330" becomes IntPtr 66330 while
                // "0x1A2B" throws and is logged.
                IntPtr h = ToIntPtr(ParseInt(targetHandle));
                // The same current-process handle goes out twice: as wParam of SendMessage and, as
                // a decimal string, inside the envelope.
                IntPtr handle = GetProcessHandle(GetCurrentProcessObject());
                JObject data = new JObject();
                // SetJsonProperty uses the indexer, so a repeated name overwrites the earlier
                // value instead of throwing.
                SetJsonProperty(data, GetResourceText(1064), ToJToken(messageType));
                SetJsonProperty(data, GetResourceText(1080), ToJToken(content));
                JObject jObject = new JObject();
                // Add throws ArgumentException if the name is already present, and the catch would
                // then log it instead of sending.
                AddJsonProperty(jObject, GetResourceText(1028), ToJToken(GetResourceText(1012)));
                AddJsonProperty(jObject, GetResourceText(1046), data);
                AddJsonProperty(jObject, GetResourceText(1092), ToJToken(handle.ToString()));
                // Resource text 1012 serves both as the sender value above and as the second
                // argument to EnStringNew.
                string text = TorvoNo.EnStringNew((string)ToJsonString(jObject, Formatting.None, new JsonConverter[0]), (string)GetResourceText(1012), EnumTorvoNoKey.CurrentSystemKey);
                ImportFromDLL.COPYDATASTRUCT copyDataStruct = default(ImportFromDLL.COPYDATASTRUCT);
                copyDataStruct.lpData = text;
                // cbData counts UTF-16 bytes of the string placed in lpData, two per character, so
                // 40 characters give 80.
                copyDataStruct.cbData = ((byte[])GetEncodedBytes(GetUnicodeEncoding(), text)).Length;
                // SendMessage waits until the target window has handled the message, so this call
                // blocks for that time.
                ImportFromDLL.SendMessage(h, 74, handle, ref copyDataStruct);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers cannot tell whether the message
                // was sent.
                LogError(ex, GetResourceText(16762));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendWindowMessageWithText(object targetHandle, object messageType, object content, string extra = "")
        {
            try
            {
                // Unlike SendWindowMessage there is no empty check, so an empty handle makes
                // int.Parse throw and ends in the message box.
                IntPtr h = ToIntPtr(ParseInt(targetHandle));
                // CurrentAppid must hold a decimal integer string; it becomes both wParam and the
                // handle string in the envelope.
                IntPtr intPtr = ToIntPtr(ParseInt(PublicData.CurrentAppid));
                JObject data = new JObject();
                SetJsonProperty(data, GetResourceText(1064), ToJToken(messageType));
                SetJsonProperty(data, GetResourceText(1080), ToJToken(content));
                JObject jObject = new JObject();
                AddJsonProperty(jObject, GetResourceText(1028), ToJToken(GetProductName()));
                AddJsonProperty(jObject, GetResourceText(1046), data);
                AddJsonProperty(jObject, GetResourceText(1092), ToJToken(intPtr.ToString()));
                // Because extra defaults to an empty string, this property is present in every
                // envelope.
                AddJsonProperty(jObject, GetResourceText(1108), ToJToken(extra));
                // HttpUtility.UrlEncode uses UTF-8, lowercase hex and '+' for spaces, so {"a"
                // becomes %7b%22a%22.
                string text = (string)UrlEncodeString(ToJsonString(jObject, Formatting.None, new JsonConverter[0]));
                ImportFromDLL.COPYDATASTRUCT copyDataStruct = default(ImportFromDLL.COPYDATASTRUCT);
                // cbData is measured on the URL-encoded text before TorvoNo.EnString runs, so it
                // matches lpData only when encryption keeps the length unchanged.
                copyDataStruct.cbData = ((byte[])GetEncodedBytes(GetUnicodeEncoding(), text)).Length;
                copyDataStruct.lpData = TorvoNo.EnString(text, (string)GetResourceText(1012), 0);
                ImportFromDLL.SendMessage(h, 74, intPtr, ref copyDataStruct);
            }
            catch (Exception ex)
            {
                // Failures are shown in a modal box rather than logged, which blocks the calling
                // thread until dismissed.
                ShowMessage(GetExceptionMessage(ex));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WeChatMessenger()
        {
            // Dependencies are initialised before sPtGGnF1Yff1h1vyby0 receives the new instance.
            InitializeDependencies();
            sPtGGnF1Yff1h1vyby0(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEmptyString(object value)
        {
            // Only strings or null are accepted; any other type throws InvalidCastException at the
            // cast.
            return string.IsNullOrEmpty((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt(object value)
        {
            return int.Parse((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static IntPtr ToIntPtr(int value)
        {
            // In a 64-bit process a negative int is sign-extended, so -1 becomes IntPtr -1.
            return (IntPtr)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcessObject()
        {
            return Process.GetCurrentProcess();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static IntPtr GetProcessHandle(object process)
        {
            return ((Process)process).Handle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceText(int id)
        {
            return fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToJToken(object value)
        {
            // The string-to-JToken conversion wraps the text in a JValue; non-string input throws
            // at the cast.
            return (JToken)(string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetJsonProperty(object target, object name, object value)
        {
            ((JObject)target)[(string)name] = (JToken)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddJsonProperty(object target, object name, object value)
        {
            ((JObject)target).Add((string)name, (JToken)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToJsonString(object token, Formatting formatting, object converters)
        {
            // The senders pass an empty converter array, so only default serialisation applies.
            return ((JToken)token).ToString(formatting, (JsonConverter[])converters);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UrlEncodeString(object value)
        {
            return HttpUtility.UrlEncode((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            return Encoding.Unicode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(object encoding, object value)
        {
            // Used with Encoding.Unicode, this yields two bytes per UTF-16 code unit.
            return ((Encoding)encoding).GetBytes((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LogError(object exception, object message)
        {
            // Adds the exception and its message text to ErrorLog.
            ErrorLog.AddErrorLog((Exception)exception, (string)message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProductName()
        {
            return Application.ProductName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text)
        {
            // MessageBox.Show is modal and returns the button the user pressed, which the senders
            // ignore.
            return MessageBox.Show((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            // Runs first in the constructor, before any other setup.
            HostInitializer.FZ6JdDM60j6NuZvNGR.R3RtpPHzjPlFF();
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Web;
using Newtonsoft.Json.Linq;

// Small helpers the TalleRel files call and the repo lacks; each written from its callers.
namespace TalleRel.Common
{
    /// <summary>The frame whose page made the running JS call: the page functions answer it there.</summary>
    public static class JSEnvironment
    {
        public static string CurrentFrameName = "frameright";
    }

    public static class TaskDataBLL
    {
        /// <summary>A page argument as a JSON token for a task request (empty for none).</summary>
        public static JToken TransformToJSToken_New(object value) => value == null ? JValue.CreateString("") : JToken.FromObject(value);
    }

    public static class HttpConfigUrl
    {
        public static string image_url = "http://img.example/images/";
    }

    public static class LocalCommon
    {
        public static class JsonCommonType
        {
            public const string siteid = "siteid";
        }
    }

    public class TextConverter
    {
        public static readonly TextConverter Converter = new TextConverter();

        /// <summary>Stored text back to plain text (HTML entities decoded).</summary>
        public string Convert(string text) => HttpUtility.HtmlDecode(text);
    }

    public class LogFile
    {
        public static readonly LogFile Instance = new LogFile();

        public void Info(string message, Exception ex) { MyDebug.debug(message); MyDebug.debug(ex); }
    }

    /// <summary>Plays an mp3 file through the MCI of winmm.</summary>
    public class Mp3Util
    {
        public string FileName;

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern int mciSendString(string command, string buffer, int bufferSize, IntPtr callback);

        public void play()
        {
            mciSendString("close media", null, 0, IntPtr.Zero);
            mciSendString("open \"" + FileName + "\" type mpegvideo alias media", null, 0, IntPtr.Zero);
            mciSendString("play media", null, 0, IntPtr.Zero);
        }
    }
}

namespace TalleRel.Common
{
    /// <summary>Keys of the home-page data JSON.</summary>
    public static class HomeDataType
    {
        public const string ifshowRedFDot = "ifshowRedFDot";
    }

    // The constructors call these start-up hooks; they have nothing to set up here.
    public partial class DESCodex { private static void InitializeInstance(object instance) { } }
    public partial class TorvoNo { private static void InitializeInstance(object instance) { } }
}

namespace TalleRel.BusinessLogic
{
    public partial class AsycDataBLL { private static void InitializeBase(object instance) { } }
    public partial class HistoricalRecordBLL { private static void CreateInstance(object instance) { } }
}

namespace BrowserBridge
{
    partial class JsBridge { private static void InitializeObject(object instance) { } }
}

namespace ChromiumHostBridge
{
    partial class JsBridge { private static void InitializeJsObject(object instance) { } }
}

namespace HtmlBridge
{
    internal partial class TaskBridge { private static void InitializeBridge(object instance) { } }
}

namespace TalleRel.BusinessLogic
{
    partial class AnalysisDataBLL { private static void Init() { } }
}

namespace FastAppBridge
{
    internal partial class JsBridgeObject { private static void JuZdBR2joDj1QgXZmkf(object instance) { } }
}

namespace KB0JESJ0AuOV7XrlRj
{
    internal partial class RecordSyncHelper { private static void InitializeInstance(object instance) { } }
}

namespace WebBridge
{
    partial class TaskScheduleBridge { private static void ySeFt99crkAZlwsNuK(object instance) { } }
}

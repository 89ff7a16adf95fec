// State of FrmJSAPI_Sys and of its nested helpers that their methods use but no version declares (written
// from the callers).
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    partial class FrmJSAPI_Sys
    {
        /// <summary>Depth reached while rebuilding the quick-reply tree (getChildArrynews) and the nodes placed so far.</summary>
        private int ssss = 1;
        private JArray jss = new JArray();

        private sealed partial class r
        {
            public bool resStr;
            public int nase;
            public JArray ja = new JArray();
            public object obj = new JObject();
        }

        private sealed partial class ai { public int bigid; }

        private sealed class ExcelOutRES
        {
            public JArray ja;
            public NPOIHelper poiHelper;
            public int code;
        }
    }

    class LoggingHelper { public static void WriteKFLog(string text) => MyDeBug.debug(text); }
}

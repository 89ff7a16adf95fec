/*
 * Defines plain records nested in ChatData that hold the same set of integer chat tallies, keyed
 * by talk page, area or department, or by date alone. The classes with sdate carry a date beside
 * the key, while the classes without it hold only the key and tallies. On the undated keyed
 * classes the key field has ScriptIgnore, so JavaScriptSerializer leaves it out of the JSON it
 * writes.
 */
using System;
using System.Web.Script.Serialization;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        public class TalkPageChatDay
        {
            public DateTime sdate;
            public string talkpage;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
            public int kfnocount;
            public int kfnotaccepted;
        }

        public class TalkPageChat
        {
            [ScriptIgnore()]
            public string talkpage;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
            public int kfnocount;
            public int kfnotaccepted;
            /// <summary>
            /// Computed on each read by passing talkpage to GetTalkPageURL; as a public getter it
            /// is still serialized, so the JSON carries this value while the raw talkpage field is
            /// dropped.
            /// </summary>
            public string TalkPageURL { get { return GetTalkPageURL(this.talkpage); } }
        }

        public class AreaChatDay
        {
            public DateTime sdate;
            public string area;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
            public int kfnocount;
            public int kfnotaccepted;
        }

        public class AreaChat
        {
            [ScriptIgnore()]
            public string area;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
            public int kfnocount;
            public int kfnotaccepted;
        }

        public class DepartmentChatDay
        {
            public DateTime sdate;
            public int department;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
            public int kfnocount;
            public int kfnotaccepted;
        }

        public class DepartmentChat
        {
            /// <summary>
            /// Hidden from JSON like the area and talk page keys, so a serialized list of these
            /// rows does not say which department each row belongs to.
            /// </summary>
            [ScriptIgnore()]
            public int department;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
            public int kfnocount;
            public int kfnotaccepted;
        }

        /// <summary>
        /// Has a date but no key, and lacks the kfnocount and kfnotaccepted fields that every other
        /// record here carries.
        /// </summary>
        public class ChatDayTime
        {
            public DateTime sdate;
            public int visitorcount;
            public int talkcount;
            public int pcount;
            public int hcount;
            public int jcount;
            public int fknocount;
        }
    }
}

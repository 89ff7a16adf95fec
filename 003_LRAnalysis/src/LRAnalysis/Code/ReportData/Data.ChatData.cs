/*
 * Declares four private row types nested in ChatData, each holding one set of chat statistics: per
 * talk page, per area per day, per area overall, and per department per day. Each pairs a key (a
 * page string, an area string with or without a DateTime, or an int department with a DateTime)
 * with the same int counters and an int-to-int turneffect map. They carry no logic, and being
 * private they can only be created and read from within ChatData.
 */
using System;
using System.Collections.Generic;
using LRAnalysis.Code.Setting;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.DataBaseTool;
using LRAnalysis.Code.Animation;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// 整个对话的概况（第二个对话表）
        /// </summary>
        private class TalkPageChat
        {
            /// <summary>
            /// The only key on this row; the counters below carry no page reference of their own,
            /// so this string is what ties a row to its page.
            /// </summary>
            public string talkpage
            {
                get;
                set;
            }
            public int visitorcount
            {
                get;
                set;
            }
            public int talkcount
            {
                get;
                set;
            }
            public int pcount
            {
                get;
                set;
            }
            public int hcount
            {
                get;
                set;
            }
            public int jcount
            {
                get;
                set;
            }
            public int fknocount
            {
                get;
                set;
            }
            public int kfnocount
            {
                get;
                set;
            }
            public int kfnotaccepted
            {
                get;
                set;
            }
            /// <summary>
            /// No constructor creates this map, so it stays null until assigned; calling Add or the
            /// indexer on a fresh instance throws NullReferenceException. Once created, Add with a
            /// key already present throws ArgumentException, while assigning through the indexer
            /// overwrites the earlier count.
            /// </summary>
            public Dictionary<int, int> turneffect
            {
                get;
                set;
            }
            /// <summary>
            /// Sets nothing, so every int counter starts at 0 and talkpage and turneffect start as
            /// null; rows are expected to be filled through object initializers or property
            /// setters.
            /// </summary>
            public TalkPageChat()
            {
            }
        }

        /// <summary>
        /// 区域每天的情况（第三个对话表）
        /// </summary>
        private class AreaChatDay
        {
            /// <summary>
            /// DateTime keeps the time of day, so two values on the same calendar day but at
            /// different times compare as different unless the time part is dropped before
            /// grouping.
            /// </summary>
            public DateTime sdate
            {
                get;
                set;
            }
            public string area
            {
                get;
                set;
            }
            public int visitorcount
            {
                get;
                set;
            }
            public int talkcount
            {
                get;
                set;
            }
            public int pcount
            {
                get;
                set;
            }
            public int hcount
            {
                get;
                set;
            }
            public int jcount
            {
                get;
                set;
            }
            public int fknocount
            {
                get;
                set;
            }
            public int kfnocount
            {
                get;
                set;
            }
            public int kfnotaccepted
            {
                get;
                set;
            }
            /// <summary>
            /// Null on a new instance, as in TalkPageChat; assign a dictionary before adding
            /// entries.
            /// </summary>
            public Dictionary<int, int> turneffect
            {
                get;
                set;
            }
            /// <summary>
            /// Leaves sdate at DateTime.MinValue, area null and all counters 0.
            /// </summary>
            public AreaChatDay()
            {
            }
        }

        /// <summary>
        /// 整个区域的情况（第三个对话表）
        /// </summary>
        private class AreaChat
        {
            /// <summary>
            /// Same fields as AreaChatDay minus sdate, so a row is keyed by area alone.
            /// </summary>
            public string area
            {
                get;
                set;
            }
            public int visitorcount
            {
                get;
                set;
            }
            public int talkcount
            {
                get;
                set;
            }
            public int pcount
            {
                get;
                set;
            }
            public int hcount
            {
                get;
                set;
            }
            public int jcount
            {
                get;
                set;
            }
            public int fknocount
            {
                get;
                set;
            }
            public int kfnocount
            {
                get;
                set;
            }
            public int kfnotaccepted
            {
                get;
                set;
            }
            /// <summary>
            /// Null until assigned; rows need their own dictionary instance, because sharing one
            /// between rows would merge their counts.
            /// </summary>
            public Dictionary<int, int> turneffect
            {
                get;
                set;
            }
            public AreaChat()
            {
            }
        }

        /// <summary>
        /// 部门每天的情况
        /// </summary>
        private partial class DepartmentChatDay
        {
            /// <summary>
            /// Leaves department at 0 and sdate at DateTime.MinValue, so an unfilled row looks like
            /// department 0 on the minimum date.
            /// </summary>
            public DepartmentChatDay()
            {
            }
            public DateTime sdate
            {
                get;
                set;
            }
            /// <summary>
            /// An int, unlike the string area key of the area tables; 0 is also its default, so a
            /// row with department 0 cannot be told apart from one never set.
            /// </summary>
            public int department
            {
                get;
                set;
            }
            public int visitorcount
            {
                get;
                set;
            }
            public int talkcount
            {
                get;
                set;
            }
            public int pcount
            {
                get;
                set;
            }
            public int hcount
            {
                get;
                set;
            }
            public int jcount
            {
                get;
                set;
            }
            public int fknocount
            {
                get;
                set;
            }
            public int kfnocount
            {
                get;
                set;
            }
            public int kfnotaccepted
            {
                get;
                set;
            }
            /// <summary>
            /// Null on a new instance; assign a dictionary before adding entries.
            /// </summary>
            public Dictionary<int, int> turneffect
            {
                get;
                set;
            }
        }
    }
}

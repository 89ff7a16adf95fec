/*
 * Declares two private data types nested in KeywordData that hold per-keyword tallies: a keyword
 * string, a set of integer counters and an int-to-int dictionary. KeywordAnalysis also carries a
 * source string, while KeywordAnalysisOrder has the same members without it. The only logic in
 * either type is in the constructors, which create an empty dictionary. The integer counters start
 * at zero by C# default.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CymeRia.Code;
using CymeRia.Code.ReportModel;
using CymeRia.Code.GeneralTable;

namespace CymeRia.Code.ReportData
{
    public partial class KeywordData
    {



        private partial class KeywordAnalysis
        {
            public string keyword
            {
                get;
                set;
            }
            /// <summary>
            /// Source is the one member KeywordAnalysis has that KeywordAnalysisOrder lacks.
            /// </summary>
            public string source
            {
                get;
                set;
            }

            /// <summary>
            /// Every counter is an auto-property defaulting to zero, so a fresh instance reads
            /// zero, not a missing value, until a caller sets it.
            /// </summary>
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
            public int cpv
            {
                get;
                set;
            }
            public int requestcount
            {
                get;
                set;
            }
            public int invitecount
            {
                get;
                set;
            }
            public int successcount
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
            /// The public setter lets callers replace the constructor's dictionary, null included,
            /// so only the constructor's own instance is guaranteed non-null.
            /// </summary>
            public Dictionary<int, int> turneffect
            {
                get;
                set;
            }
            /// <summary>
            /// The empty dictionary lets callers write entries at once without a null check;
            /// turneffect[3] = 1 works on a new object, but reading turneffect[3] first throws
            /// KeyNotFoundException.
            /// </summary>
            public KeywordAnalysis()
            {
                this.turneffect = new Dictionary<int, int>();
            }
        }
        /// <summary>
        /// This type is not partial, so all its members are here, and a member added to
        /// KeywordAnalysis is not added to it.
        /// </summary>
        private class KeywordAnalysisOrder
        {
            public string keyword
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
            public int cpv
            {
                get;
                set;
            }
            public int requestcount
            {
                get;
                set;
            }
            public int invitecount
            {
                get;
                set;
            }
            public int successcount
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
            public Dictionary<int, int> turneffect
            {
                get;
                set;
            }
            /// <summary>
            /// Each instance gets its own dictionary, so two instances never share turneffect
            /// entries unless a caller assigns the same one to both.
            /// </summary>
            public KeywordAnalysisOrder()
            {
                this.turneffect = new Dictionary<int, int>();
            }
        }
    }
}

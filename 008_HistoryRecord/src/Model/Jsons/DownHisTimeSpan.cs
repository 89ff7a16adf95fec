/*
 * Holds a time-of-day window as four text values: a start hour and minute and an end hour and
 * minute. Each value sits in a private field behind a public property whose getter and setter read
 * and write that field directly.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Model.Jsons
{
    /// <summary>
    /// Nothing runs on assignment, so each value is null until set, and any text, whether in range
    /// or not, is stored unchanged. Callers must parse and check the numbers themselves.
    /// </summary>
    public class DownHisTimeSpan
    {
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string startHour;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string startMinute;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string endHour;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string endMinute;

        public string sHour
        {
            [CompilerGenerated]
            get { return this.startHour; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.startHour = value; }
        }

        public string sMinute
        {
            [CompilerGenerated]
            get { return this.startMinute; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.startMinute = value; }
        }

        /// <summary>
        /// The end pair is independent of the start pair, and nothing here requires the end time to
        /// fall after the start time.
        /// </summary>
        public string eHour
        {
            [CompilerGenerated]
            get { return this.endHour; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.endHour = value; }
        }

        public string eMinute
        {
            [CompilerGenerated]
            get { return this.endMinute; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.endMinute = value; }
        }
    }
}

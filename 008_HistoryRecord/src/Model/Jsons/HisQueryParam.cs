/*
 * Carries the parameters of one history query: two text values and a start and end DateTime. Each
 * value is stored in a private field behind a public property with a plain getter and setter, and
 * no logic links them.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Model.Jsons
{
    /// <summary>
    /// Being internal, the class is usable only within its own assembly.
    /// </summary>
    internal class HisQueryParam
    {
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string sessionId;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string tickValue;

        /// <summary>
        /// DateTime fields default to DateTime.MinValue, so a query whose times were never assigned
        /// still has both start and end at that minimum, not null.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime startTimeValue;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime endTimeValue;

        /// <summary>
        /// sid and tick start as null and are stored unchanged with no format check.
        /// </summary>
        public string sid
        {
            [CompilerGenerated]
            get { return this.sessionId; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.sessionId = value; }
        }

        public string tick
        {
            [CompilerGenerated]
            get { return this.tickValue; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.tickValue = value; }
        }

        public DateTime startTime
        {
            [CompilerGenerated]
            get { return this.startTimeValue; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.startTimeValue = value; }
        }

        /// <summary>
        /// Nothing compares endTime with startTime, so a reversed or zero-length range is kept
        /// exactly as given.
        /// </summary>
        public DateTime endTime
        {
            [CompilerGenerated]
            get { return this.endTimeValue; }
            [MethodImpl(MethodImplOptions.NoInlining)] [CompilerGenerated]
            set { this.endTimeValue = value; }
        }
    }
}

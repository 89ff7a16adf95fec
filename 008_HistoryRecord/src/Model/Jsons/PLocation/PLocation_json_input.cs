/*
 * Holds location values as strings: five auto-properties and five properties over debugger-hidden
 * backing fields. Nothing is parsed or validated, so the IP properties accept any text, including
 * values that are not addresses. Every property reads null until assigned.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Model.Jsons.PLocation
{
	public class PLocation_json_input
	{
		public string cl { get; set; }
		public string city { get; set; }
		public string pro { get; set; }
		public string dir { get; set; }
		public string cover { get; set; }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ipFrom1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ipFrom2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ip3;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ip4;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _id;

		/// <summary>
		/// IPFrom1 through ID behave like the auto-properties above apart from their NoInlining
		/// accessors, which keep each get and set a separate call.
		/// </summary>
		public string IPFrom1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ipFrom1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ipFrom1 = value;
			}
		}

		public string IPFrom2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ipFrom2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ipFrom2 = value;
			}
		}

		public string IP3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ip3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ip3 = value;
			}
		}

		public string IP4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ip4;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ip4 = value;
			}
		}

		public string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_id = value;
			}
		}
	}
}

/*
 * Holds one record of chat text: an id, an integer kind, an amend time, the text, an operator
 * name, ten spare string fields and a cited message id. Every value lives in a private field
 * behind a property that only reads or writes it, with no checks. The constructor first calls
 * RegisterDiagnostics and then sets every property to a starting value. Those starting values are
 * the only logic in the class, so code that reads a new record should expect them rather than C#
 * defaults.
 */
using System;
using System.Runtime.CompilerServices;

namespace SolteTro.LR
{
	public class ChatWordsRecord
	{
		private long pid;

		/// <summary>
		/// Read and written through pm4_kind; the constructor sets it to -9999 rather than the int
		/// default of 0.
		/// </summary>
		private int kind;

		private DateTime amendTime;

		private string text;

		/// <summary>
		/// Read and written through pm4_operator; the constructor leaves it null, unlike the other
		/// string fields, which start as empty strings.
		/// </summary>
		private string operatorName;

		/// <summary>
		/// The ten extendField fields each back the matching pm4_extendfieldN property, and the
		/// constructor starts all of them as empty strings.
		/// </summary>
		private string extendField1;

		private string extendField2;

		private string extendField3;

		private string extendField4;

		private string extendField5;

		private string extendField6;

		private string extendField7;

		private string extendField8;

		private string extendField9;

		private string extendField10;

		private string visitorMsgCiteMsgId;

		public long pm4_pid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pid = value;
			}
		}

		public int pm4_kind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return kind;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				kind = value;
			}
		}

		public DateTime pm4_amendtime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return amendTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				amendTime = value;
			}
		}

		public string pm4_text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text = value;
			}
		}

		public string pm4_operator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return operatorName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				operatorName = value;
			}
		}

		public string pm4_extendfield1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField1 = value;
			}
		}

		public string pm4_extendfield2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField2 = value;
			}
		}

		public string pm4_extendfield3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField3 = value;
			}
		}

		public string pm4_extendfield4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField4;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField4 = value;
			}
		}

		public string pm4_extendfield5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField5;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField5 = value;
			}
		}

		public string pm4_extendfield6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField6;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField6 = value;
			}
		}

		public string pm4_extendfield7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField7;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField7 = value;
			}
		}

		public string pm4_extendfield8
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField8;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField8 = value;
			}
		}

		public string pm4_extendfield9
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField9;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField9 = value;
			}
		}

		public string pm4_extendfield10
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extendField10;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extendField10 = value;
			}
		}

		public string VisitorMsgCiteMsgID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visitorMsgCiteMsgId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				visitorMsgCiteMsgId = value;
			}
		}

		/// <summary>
		/// Same one-call forwarder as in CardItem; it returns nothing, so it affects the program
		/// only through state held elsewhere.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterDiagnostics() {
			Bootstrap.Bootstrapper.TQsyR6iz6waTR();
		}
		/// <summary>
		/// Runs RegisterDiagnostics before any field is set, then assigns every property through
		/// its setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChatWordsRecord()
		{
			RegisterDiagnostics();
			// pm4_pid set to 0L and pm4_amendtime set to DateTime.MinValue give the same values a
			// new long and DateTime already have, so these two lines change nothing.
			pm4_pid = 0L;
			// A new record therefore reports kind -9999 until a caller assigns one, so a test for
			// kind 0 does not find a new record.
			pm4_kind = -9999;
			pm4_amendtime = DateTime.MinValue;
			pm4_text = string.Empty;
			// Callers that read pm4_operator must handle null, while pm4_text, every extend field
			// and VisitorMsgCiteMsgID start as empty strings.
			pm4_operator = null;
			pm4_extendfield1 = string.Empty;
			pm4_extendfield2 = string.Empty;
			pm4_extendfield3 = string.Empty;
			pm4_extendfield4 = string.Empty;
			pm4_extendfield5 = string.Empty;
			pm4_extendfield6 = string.Empty;
			pm4_extendfield7 = string.Empty;
			pm4_extendfield8 = string.Empty;
			pm4_extendfield9 = string.Empty;
			pm4_extendfield10 = string.Empty;
			// VisitorMsgCiteMsgID is set last; the order of these assignments has no effect, since
			// each setter only stores its value.
			VisitorMsgCiteMsgID = string.Empty;
		}
	}
}

/*
 * Holds one chat message record as a set of mutable properties, with no behavior beyond storing
 * and returning values. Most properties wrap their own private backing field. LastTime and
 * YearMonth read and write through ticks and datamonth, so each pair shares one stored value. A
 * new instance starts with empty strings, 0 or 1 for the numbers, and the current local time for
 * both dates.
 */
using System;

namespace ObdaRa.Code
{
	public class tbchatmessageModel
	{
		/// <summary>
		/// String fields start as empty rather than null, so a newly built instance can be read
		/// without null checks. The setters still let a caller assign null later.
		/// </summary>
		private string idValue = "";

		private string chatidValue = "";

		/// <summary>
		/// DateTime.Now is read when the instance is constructed, so datamonth and sendtime hold
		/// the local creation time until set. Two instances built moments apart get slightly
		/// different values.
		/// </summary>
		private DateTime datamonthValue = DateTime.Now;

		/// <summary>
		/// msgtype starts at 1, unlike msgsource and ticks, which start at 0.
		/// </summary>
		private long msgtypeValue = 1L;

		private DateTime sendtimeValue = DateTime.Now;

		private string contentValue = "";

		private string nameValue = "";

		private long msgsourceValue = 0L;

		/// <summary>
		/// ticks is a separate long with no link to sendtime, so setting one leaves the other
		/// unchanged.
		/// </summary>
		private long ticksValue = 0L;

		/// <summary>
		/// The fifteen param fields are string slots that this class gives no meaning to.
		/// </summary>
		private string param1Value = "";

		private string param2Value = "";

		private string param3Value = "";

		private string param4Value = "";

		private string param5Value = "";

		private string param6Value = "";

		private string param7Value = "";

		private string param8Value = "";

		private string param9Value = "";

		private string param10Value = "";

		private string param11Value = "";

		private string param12Value = "";

		private string param13Value = "";

		private string param14Value = "";

		private string param15Value = "";

		/// <summary>
		/// The getters and setters here and below do no validation or conversion, so any value,
		/// including null for strings, is stored as given.
		/// </summary>
		public string id
		{
			get
			{
				return this.idValue;
			}
			set
			{
				this.idValue = value;
			}
		}

		public string chatid
		{
			get
			{
				return this.chatidValue;
			}
			set
			{
				this.chatidValue = value;
			}
		}

		public DateTime datamonth
		{
			get
			{
				return this.datamonthValue;
			}
			set
			{
				this.datamonthValue = value;
			}
		}

		public long msgtype
		{
			get
			{
				return this.msgtypeValue;
			}
			set
			{
				this.msgtypeValue = value;
			}
		}

		public DateTime sendtime
		{
			get
			{
				return this.sendtimeValue;
			}
			set
			{
				this.sendtimeValue = value;
			}
		}

		public string content
		{
			get
			{
				return this.contentValue;
			}
			set
			{
				this.contentValue = value;
			}
		}

		public string name
		{
			get
			{
				return this.nameValue;
			}
			set
			{
				this.nameValue = value;
			}
		}

		public long msgsource
		{
			get
			{
				return this.msgsourceValue;
			}
			set
			{
				this.msgsourceValue = value;
			}
		}

		/// <summary>
		/// LastTime is an alias of ticks: both read and write ticksValue, so a value set through
		/// one shows through the other.
		/// </summary>
		public long LastTime { get => ticks; set => ticks = value; }

		/// <summary>
		/// YearMonth is an alias of datamonth. Writing it stores the full DateTime, with no
		/// trimming of the day or time part.
		/// </summary>
		public DateTime YearMonth { get => datamonth; set => datamonth = value; }

		public long ticks
		{
			get
			{
				return this.ticksValue;
			}
			set
			{
				this.ticksValue = value;
			}
		}

		public string param1
		{
			get
			{
				return this.param1Value;
			}
			set
			{
				this.param1Value = value;
			}
		}

		public string param2
		{
			get
			{
				return this.param2Value;
			}
			set
			{
				this.param2Value = value;
			}
		}

		public string param3
		{
			get
			{
				return this.param3Value;
			}
			set
			{
				this.param3Value = value;
			}
		}

		public string param4
		{
			get
			{
				return this.param4Value;
			}
			set
			{
				this.param4Value = value;
			}
		}

		public string param5
		{
			get
			{
				return this.param5Value;
			}
			set
			{
				this.param5Value = value;
			}
		}

		public string param6
		{
			get
			{
				return this.param6Value;
			}
			set
			{
				this.param6Value = value;
			}
		}

		public string param7
		{
			get
			{
				return this.param7Value;
			}
			set
			{
				this.param7Value = value;
			}
		}

		public string param8
		{
			get
			{
				return this.param8Value;
			}
			set
			{
				this.param8Value = value;
			}
		}

		public string param9
		{
			get
			{
				return this.param9Value;
			}
			set
			{
				this.param9Value = value;
			}
		}

		public string param10
		{
			get
			{
				return this.param10Value;
			}
			set
			{
				this.param10Value = value;
			}
		}

		public string param11
		{
			get
			{
				return this.param11Value;
			}
			set
			{
				this.param11Value = value;
			}
		}

		public string param12
		{
			get
			{
				return this.param12Value;
			}
			set
			{
				this.param12Value = value;
			}
		}

		public string param13
		{
			get
			{
				return this.param13Value;
			}
			set
			{
				this.param13Value = value;
			}
		}

		public string param14
		{
			get
			{
				return this.param14Value;
			}
			set
			{
				this.param14Value = value;
			}
		}

		public string param15
		{
			get
			{
				return this.param15Value;
			}
			set
			{
				this.param15Value = value;
			}
		}
	}
}

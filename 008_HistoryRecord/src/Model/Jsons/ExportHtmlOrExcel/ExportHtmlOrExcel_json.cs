/*
 * Plain data holders for export paging, a visitor search and an id-time pair. Every property only
 * stores and returns its backing field, with no validation and no derived values. The fields are
 * hidden from the debugger, so their values are seen through the properties. Each accessor is
 * marked NoInlining, so every get or set stays a separate method call, though the result matches a
 * plain field read or write. Unset ints read 0, unset strings read null and unset DateTimes read
 * DateTime.MinValue.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Model.Jsons.ExportHtmlOrExcel
{
	/// <summary>
	/// Paging and time-range settings for an export. PageCount is not computed from RowsCount and
	/// PageSize. For example, RowsCount 45 and PageSize 20 leave PageCount at 0 until a caller sets
	/// it, so whoever fills this object must keep the three values consistent.
	/// </summary>
	public class ExportHtmlOrExcelInitCondition_input
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _pageSize;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _rowsCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _startTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _endTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _pageCount;

		public int PageSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pageSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pageSize = value;
			}
		}

		public int RowsCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rowsCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_rowsCount = value;
			}
		}

		/// <summary>
		/// StartTime and EndTime are not compared, so a range where StartTime is later than EndTime
		/// is stored as given.
		/// </summary>
		public DateTime StartTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _startTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_startTime = value;
			}
		}

		public DateTime EndTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _endTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_endTime = value;
			}
		}

		public int PageCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pageCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pageCount = value;
			}
		}
	}

	/// <summary>
	/// Search filters. SearchEngines and SearchKey stay null unless assigned. Type is a raw int
	/// with no range check.
	/// </summary>
	public class SearchMaliceVisitor_json_input
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _searchEngines;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _clickCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _searchKey;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _type;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _startTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _endTime;

		public string SearchEngines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _searchEngines;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_searchEngines = value;
			}
		}

		public int ClickCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _clickCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_clickCount = value;
			}
		}

		public string SearchKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _searchKey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_searchKey = value;
			}
		}

		public int Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_type = value;
			}
		}

		public DateTime StartTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _startTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_startTime = value;
			}
		}

		public DateTime EndTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _endTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_endTime = value;
			}
		}
	}

	/// <summary>
	/// Pairs an int id with a DateTime vtime. Unlike the other classes here, its property names are
	/// lowercase.
	/// </summary>
	public class VisItorIdAndVtime
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _vtime;

		public int id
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

		public DateTime vtime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _vtime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_vtime = value;
			}
		}
	}
}

/*
 * Output and filter shapes for left messages. GetAllLeaveMsg_json_output copies site and
 * permission values from the shared PublicData instance when it is constructed, so later changes
 * to that data do not reach existing objects. LeaveMsgFiltersModel starts its text filters as
 * empty strings. It takes the kind default from DecodeString. Dates and paging values keep their
 * type defaults until a caller sets them.
 */
using System.Runtime.CompilerServices;
using HistoryRecord.Common;
using HistoryRecord.Model.SqliteModel.LeaveMsg;
using System.Collections.Generic;
using System;
using System.Diagnostics;

namespace HistoryRecord.Model.Jsons.LeaveMsg
{
	/// <summary>
	/// leaveMsgList is null until assigned. totalcount is stored separately and is not taken from
	/// leaveMsgList.Count, so the two can differ.
	/// </summary>
	public class GetAllLeaveMsg_json_output
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<LeaveMsgs> _leaveMsgList;

		/// <summary>
		/// This field initializer runs on every construction and reads
		/// PublicData.Instance.HistoryInitData at that moment. If HistoryInitData is null,
		/// constructing this class throws NullReferenceException.
		/// </summary>
		public string site_id = PublicData.Instance.HistoryInitData.websiteid;

		/// <summary>
		/// This is taken from the same snapshot as site_id, so both reflect the shared data as it
		/// was at construction.
		/// </summary>
		public bool canDelLeaveMsg = PublicData.Instance.HistoryInitData.canDelLeaveMsg;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _totalcount;

		public List<LeaveMsgs> leaveMsgList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _leaveMsgList;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_leaveMsgList = value;
			}
		}

		public int totalcount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _totalcount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_totalcount = value;
			}
		}
	}

	public class LeaveMsgFiltersModel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _shuoming;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _kind;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _state;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ip;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _frompage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _actnote;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _startTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _endTime;

		/// <summary>
		/// startTime and endTime are not set here and remain DateTime.MinValue. pageIndex and
		/// pageSize remain 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LeaveMsgFiltersModel()
		{
			// Text filters start as empty strings rather than null, so reading one before
			// assignment yields "".
			shuoming = "";
			// The object returned by DecodeString is cast to string. A non-string result throws
			// InvalidCastException here, while a null result passes the cast and leaves kind null.
			kind = (string)DecodeString(2790);
			state = "";
			ip = "";
			frompage = "";
			actnote = "";
		}

		public string shuoming
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _shuoming;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_shuoming = value;
			}
		}

		public string kind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _kind;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_kind = value;
			}
		}

		public string state
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _state;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_state = value;
			}
		}

		public string ip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ip = value;
			}
		}

		public string frompage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _frompage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_frompage = value;
			}
		}

		public string actnote
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _actnote;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_actnote = value;
			}
		}

		public DateTime startTime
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

		public DateTime endTime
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

		/// <summary>
		/// pageIndex and pageSize are auto-properties without NoInlining accessors. Nothing here
		/// checks them against zero or negative values.
		/// </summary>
		public int pageIndex { get; set; }

		public int pageSize { get; set; }

		/// <summary>
		/// Passes id unchanged to btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA and returns that
		/// result typed as object, so callers must cast it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeString(int id)
		{
			return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.XSSF.Util;
using NPOI.XSSF.UserModel;
using EnumType = LRAnalysis.Code.ReportModel.ReportType;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using System.ComponentModel;
namespace LRAnalysis
{
	public partial class frmPriteTra : HtmlUIForm
	{
		private void Js_CancelLoadData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
		{
			// A cancel has already been requested, so a repeated click does nothing more.
			if (bgw_analysis.CancellationPending)
			{
				return;
			}
			// CancelAsync only sets a flag; the load loops see it at the start of the next month.
			if (bgw_analysis.IsBusy)
			{
				bgw_analysis.CancelAsync();
			}
		}
#if LRA_ENGINE // the per-month worker these call stands nowhere (README)
		/// <summary>
		/// Sums every row that shares an hourtime into one ColligateHour. Example: two rows at the
		/// same hour with pv 3 and pv 5 give one entry with pv 8. Null or empty rows leave dateList
		/// untouched and produce the merged JSON of an empty list.
		/// </summary>
		private void CreateColligateDatas(List<ColligateHour> rows, ref List<string> dateList, ref string data)
		{
			List<ColligateHour> dataInfo = new List<ColligateHour>();
			if (rows != null && rows.Count > 0)
			{
				var groupInfo = rows.GroupBy(h => h.hourtime);
				foreach (var info in groupInfo)
				{
					var _Info = new ColligateHour();
					_Info.vc = 0;
					_Info.uv = 0;
					_Info.pv = 0;
					_Info.rc = 0;
					_Info.ic = 0;
					_Info.ec = 0;
					foreach (ColligateHour i in info)
					{
						// Every row in the group has the same hourtime, so the label is the same
						// on each pass. The label is added once per row, and the Distinct below
						// removes the repeats.
						_Info.hour = PublicClass.ToHourSpan_Str(i.hourtime);
						if (dateList != null)
						{
							dateList.Add(_Info.hour);
						}
						else
						{
							dateList = new List<string>();
						}
						_Info.vc += i.vc;
						_Info.uv += i.uv;
						_Info.pv += i.pv;
						_Info.rc += i.rc;
						_Info.ic += i.ic;
						_Info.ec += i.ec;
						// sidkind is not summed; the value from the last row in the group is kept.
						_Info.sidkind = i.sidkind;
					}
					dataInfo.Add(_Info);
				}
				// Reduces the labels to one per hour, in the order the groups appear.
				if (dateList != null) dateList = dateList.Distinct().ToList();
			}
			data = MergeJson<ColligateHour>(TimeType.Hour, dataInfo);
		}
		/// <summary>
		/// Same hourly grouping as the combined report, but the result is serialized directly and
		/// is not merged. When dateList is null, no labels are collected.
		/// </summary>
		private void CreateFluxDatas(List<FluxHour> rows, ref List<string> dateList, ref string data)
		{
			List<Flux> dataInfo = new List<Flux>();
			if (rows != null && rows.Count > 0)
			{
				var groupInfo = rows.GroupBy(h => h.hourtime);
				foreach (var info in groupInfo)
				{
					var _Info = new Flux();
					_Info.vc = 0;
					_Info.uv = 0;
					_Info.ip = 0;
					_Info.pv = 0;
					_Info.br = 0;
					_Info.stay = 0;
					foreach (FluxHour i in info)
					{
						_Info.hour = PublicClass.ToHourSpan_Str(i.hourtime);
						if (dateList != null) dateList.Add(_Info.hour);
						_Info.vc += i.vc;
						_Info.uv += i.uv;
						_Info.ip += i.ip;
						_Info.pv += i.pv;
						_Info.br += i.br;
						_Info.stay += i.stay;
					}
					dataInfo.Add(_Info);
				}
				if (dateList != null) dateList = dateList.Distinct().ToList();
			}
			data = PublicClass.JsonSerializer(dataInfo);
		}
		/// <summary>
		/// Hourly grouping for chat counts. The rules are the same as for the traffic version.
		/// </summary>
		private void CreateChatDatas(List<ChatHour> rows, ref List<string> dateList, ref string data)
		{
			List<Chat> dataInfo = new List<Chat>();
			if (rows != null && rows.Count > 0)
			{
				var groupInfo = rows.GroupBy(h => h.hourtime);
				foreach (var info in groupInfo)
				{
					var _Info = new Chat();
					_Info.vc = 0;
					_Info.cc = 0;
					_Info.gcc = 0;
					_Info.bcc = 0;
					_Info.ecc = 0;
					_Info.vnm = 0;
					_Info.snm = 0;
					_Info.sna = 0;
					foreach (ChatHour i in info)
					{
						_Info.hour = PublicClass.ToHourSpan_Str(i.hourtime);
						if (dateList != null) dateList.Add(_Info.hour);
						_Info.vc += i.vc;
						_Info.cc += i.cc;
						_Info.gcc += i.gcc;
						_Info.bcc += i.bcc;
						_Info.ecc += i.ecc;
						_Info.vnm += i.vnm;
						_Info.snm += i.snm;
						_Info.sna += i.sna;
					}
					dataInfo.Add(_Info);
				}
				if (dateList != null) dateList = dateList.Distinct().ToList();
			}
			data = PublicClass.JsonSerializer(dataInfo);
		}
		/// <summary>
		/// Loads missing combined data month by month. Returns null if cancelled, otherwise the
		/// elapsed time as text.
		/// </summary>
		private string GetReportDataByDate_Colligate(TimeType timeType, DateTime start, DateTime end, BackgroundWorker worker)
		{
			DateTime _start = DateTime.Now;
			if (PublicClass.CheckCompareDateIsSame(start, end))
			{
				List<string> timeGroup = PublicClass.GetMonthSpan(start, end);
				foreach (string t in timeGroup)
				{
					if (worker.CancellationPending)
					{
						return null;
					}
					// The last time already stored for this month. When it is null, the month has
					// not been loaded yet.
					object lastTime = ReportModelHelper.GetPriteTra(DateTimeHelper.Convert(t), ReportType.Colligate, timeType);
					DateTime s;
					if (lastTime == null)
					{
						// A month that has not been loaded starts from its first day, as adjusted
						// by x_GetReportCompareDateTime.
						s = DateTimeHelper.Convert(x_GetReportCompareDateTime(DateTimeHelper.Convert(t + "-01 00:00:00")).ToString());
					}
					else
					{
						// Resumes one second after the stored time so that the last loaded second
						// is not read twice.
						s = DateTimeHelper.Convert(lastTime.ToString()).AddSeconds(1);
					}
					DateTime e = DateTimeHelper.Convert(End_GetReportCompareDateTime(s.ToString()));
					DateTime loaded = lastTime != null ? DateTimeHelper.Convert(lastTime.ToString()) : s;
					// When this check fails, the month has nothing new to load and is skipped.
					if (!PublicClass.CheckCompareDateIsSame(loaded, e))
					{
						continue;
					}
					// Any other TimeType loads nothing, but the month still counts as processed.
					if (timeType == TimeType.Date)
					{
						LoadColligateDateData(t, s, e, worker);
					}
					else if (timeType == TimeType.Hour)
					{
						LoadColligateHourData(t, s, e, worker);
					}
				}
			}
			string result = (DateTime.Now - _start).ToString();
			return result;
		}
		/// <summary>
		/// Same per-month resume logic as the combined report, applied to traffic data.
		/// </summary>
		private string GetReportDataByDate_Flux(TimeType timeType, DateTime start, DateTime end, BackgroundWorker worker)
		{
			DateTime _start = DateTime.Now;
			if (PublicClass.CheckCompareDateIsSame(start, end))
			{
				List<string> timeGroup = PublicClass.GetMonthSpan(start, end);
				foreach (string t in timeGroup)
				{
					if (worker.CancellationPending)
					{
						return null;
					}
					object lastTime = ReportModelHelper.GetPriteTra(DateTimeHelper.Convert(t), ReportType.Flux, timeType);
					DateTime s;
					if (lastTime == null)
					{
						s = DateTimeHelper.Convert(x_GetReportCompareDateTime(DateTimeHelper.Convert(t + "-01 00:00:00")).ToString());
					}
					else
					{
						s = DateTimeHelper.Convert(lastTime.ToString()).AddSeconds(1);
					}
					DateTime e = DateTimeHelper.Convert(End_GetReportCompareDateTime(s.ToString()));
					DateTime loaded = lastTime != null ? DateTimeHelper.Convert(lastTime.ToString()) : s;
					if (!PublicClass.CheckCompareDateIsSame(loaded, e))
					{
						continue;
					}
					if (timeType == TimeType.Date)
					{
						LoadFluxDateData(t, s, e, worker);
					}
					else if (timeType == TimeType.Hour)
					{
						LoadFluxHourData(t, s, e, worker);
					}
				}
			}
			string result = (DateTime.Now - _start).ToString();
			Console.WriteLine(" *** 数据初始化 " + result);
			return result;
		}
		/// <summary>
		/// Same per-month resume logic, applied to chat data.
		/// </summary>
		private string GetReportDataByDate_Chat(TimeType CbxTime, DateTime httpStartDateTime, DateTime httpEndDateTime, BackgroundWorker worker)
		{
			DateTime _start = DateTime.Now;
			if (PublicClass.CheckCompareDateIsSame(httpStartDateTime, httpEndDateTime))
			{
				List<string> timeGroup = PublicClass.GetMonthSpan(httpStartDateTime, httpEndDateTime);
				foreach (string t in timeGroup)
				{
					if (worker.CancellationPending)
					{
						return null;
					}
					object lastTime = ReportModelHelper.GetPriteTra(DateTimeHelper.Convert(t), ReportType.Chat, CbxTime);
					DateTime s;
					if (lastTime == null)
					{
						s = DateTimeHelper.Convert(x_GetReportCompareDateTime(DateTimeHelper.Convert(t + "-01 00:00:00")).ToString());
					}
					else
					{
						s = DateTimeHelper.Convert(lastTime.ToString()).AddSeconds(1);
					}
					DateTime e = DateTimeHelper.Convert(End_GetReportCompareDateTime(s.ToString()));
					DateTime loaded = lastTime != null ? DateTimeHelper.Convert(lastTime.ToString()) : s;
					if (!PublicClass.CheckCompareDateIsSame(loaded, e))
					{
						continue;
					}
					if (CbxTime == TimeType.Date)
					{
						LoadChatDateData(t, s, e, worker);
					}
					else if (CbxTime == TimeType.Hour)
					{
						LoadChatHourData(t, s, e, worker);
					}
				}
			}
			string result = (DateTime.Now - _start).ToString();
			return result;
		}
		/// <summary>
		/// dateList must not be null. Labels are added in row order, so they line up one to one
		/// with the entries in the JSON.
		/// </summary>
		private void GetTrendDataList(List<FluxDate> rows, ref List<string> dateList, ref string data)
		{
			data = PublicClass.JsonSerializer(rows);
			foreach (FluxDate i in rows)
			{
				dateList.Add(PublicClass.ToDate_Str(i.daytime));
			}
		}
		/// <summary>
		/// For source rows the label is the source name rather than a date.
		/// </summary>
		private void GetTrendDataList(List<FluxSource> rows, ref List<string> dateList, ref string data)
		{
			data = PublicClass.JsonSerializer(rows);
			foreach (FluxSource i in rows)
			{
				dateList.Add(i.source);
			}
		}
		private void GetTrendDataList(List<ChatDate> rows, ref List<string> dateList, ref string data)
		{
			data = PublicClass.JsonSerializer(rows);
			foreach (ChatDate i in rows)
			{
				dateList.Add(PublicClass.ToDate_Str(i.daytime));
			}
		}
		private void GetTrendDataList(List<ColligateDate> rows, ref List<string> dateList, ref string data)
		{
			// Combined rows go through MergeJson instead of plain serialization, which matches the
			// hourly combined path.
			data = MergeJson<ColligateDate>(TimeType.Date, rows);
			foreach (ColligateDate i in rows)
			{
				dateList.Add(PublicClass.ToDate_Str(i.daytime));
			}
		}
#endif
	}
}

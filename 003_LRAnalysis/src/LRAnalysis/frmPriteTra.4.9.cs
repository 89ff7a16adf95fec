/*
 * Helpers for a Chromium-hosted form that prepare report data and answer calls from the page. Date
 * lists for two periods are padded to equal length, and report rows are then serialised by hand
 * into a JSON "columns" array. A report type is looked up by its numeric string, and dynamic
 * columns are read from a pipe- and comma-separated setting and marked visible. The V8 handlers
 * open a file dialog, list template types or start background work, and reply through the page's
 * global callBack object when it exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.Template;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.Record;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace LRAnalysis
{
	public partial class frmPriteTra : HtmlUIForm
	{
		/// <summary>
		/// Pads the shorter list with zero-valued days so both lists end up with equal counts. For
		/// example, if first has 7 items and second has 5, two items are appended to second, dated
		/// one and two days after second's last day. An empty shorter list is padded from its start
		/// date, so its first day is start+1. Equal counts leave both lists untouched.
		/// </summary>
		private void AlignDateLists(ref List<ColligateDate> first, ref List<ColligateDate> second, DateTime firstStart, DateTime secondStart)
		{
			if ((first.Count > second.Count))
			{
				int missing = first.Count - second.Count;
				DateTime lastDay = (second.Count > 0) ? Enumerable.Last(second).daytime : secondStart;
				for (int day = 1; day <= missing; day++)
				{
					ColligateDate item = new ColligateDate();
					item.daytime = lastDay.AddDays((double)day);
					item.vc = 0;
					item.uv = 0;
					item.pv = 0;
					item.rc = 0;
					item.ic = 0;
					item.ec = 0;
					second.Add(item);
				}
			}
			else if ((first.Count < second.Count))
			{
				int missing = second.Count - first.Count;
				DateTime lastDay = (first.Count > 0) ? Enumerable.Last(first).daytime : firstStart;
				for (int day = 1; day <= missing; day++)
				{
					ColligateDate item = new ColligateDate();
					item.daytime = lastDay.AddDays((double)day);
					item.vc = 0;
					item.uv = 0;
					item.pv = 0;
					item.rc = 0;
					item.ic = 0;
					item.ec = 0;
					first.Add(item);
				}
			}
		}

		/// <summary>
		/// Handles only the Date and Hour types; any other TimeType returns an empty string. The
		/// list is cast with as, so T must match the time type. Each row carries the six counters
		/// plus one entry per sidkind pair, and those keys and values are written unquoted.
		/// </summary>
		private string BuildColumnsJson<T>(TimeType timeType, List<T> list) where T : Colligate, new()
		{
			string json = string.Empty;
			if ((timeType == TimeType.Date))
			{
				List<ColligateDate> dates = list as List<ColligateDate>;
				json = ("{\"columns\":[");
				foreach (ColligateDate item in dates)
				{
					// DateTime is written with its default ToString, so the format follows the
					// current culture.
					json += (" {\"datetime\":\"" + item.daytime + "\"");
					json += ((",\"vc\":" + item.vc) + ", \"uv\":" + item.uv + ", \"pv\":" + item.pv + ", \"rc\":" + item.rc + ", \"ic\":" + item.ic + ", \"ec\":" + item.ec);
					if (item.sidkind != null)
					{
						foreach (var kind in item.sidkind)
						{
							json += ("," + kind.Key + ":" + kind.Value + "");
						}
					}
					json = json.TrimEnd(',');
					json += "},";
				}
				// Removes the comma after the last row; an empty list yields {"columns":[]}.
				json = json.TrimEnd(',');
				json += "]}";
			}
			else if ((timeType == TimeType.Hour))
			{
				List<ColligateHour> hours = list as List<ColligateHour>;
				json = ("{\"columns\":[");
				foreach (ColligateHour item in hours)
				{
					json += (" {\"hour\":\"" + item.hour + "\"");
					json += ((",\"vc\":" + item.vc) + ", \"uv\":" + item.uv + ", \"pv\":" + item.pv + ", \"rc\":" + item.rc + ", \"ic\":" + item.ic + ", \"ec\":" + item.ec);
					if (item.sidkind != null)
					{
						foreach (var kind in item.sidkind)
						{
							json += ("," + kind.Key + ":" + kind.Value + "");
						}
					}
					json = json.TrimEnd(',');
					json += "},";
				}
				json = json.TrimEnd(',');
				json += "]}";
			}
			return json;
		}

		/// <summary>
		/// Compares value with each member's integer written as a string, so "2" matches the member
		/// whose value is 2. Input with no match falls back to Flux, and a later member with the
		/// same value overrides an earlier one.
		/// </summary>
		private ReportType GetReportType(string value)
		{
			ReportType result = ReportType.Flux;
			foreach (ReportType type in Enum.GetValues(typeof(ReportType)))
			{
				if (((int)type).ToString().Equals(value))
				{
					result = type;
				}
			}
			return result;
		}

		/// <summary>
		/// Fills dynamicColumns only while it is empty. Each non-empty chatkinds entry is read as
		/// "kind,name". A parse error is logged and stops further additions, but the finally block
		/// still sets visibility.
		/// </summary>
		private void InitDynamicColumns()
		{
			try
			{
				if ((this.dynamicColumns.Count == 0))
				{
					string[] kinds = PublicClass.chatkinds.Split('|');
					if ((!string.IsNullOrEmpty(PublicClass.chatkinds) && kinds.Length > 0))
					{
						foreach (string kind in kinds)
						{
							if ((!string.IsNullOrEmpty(kind)))
							{
								string[] parts = kind.Split(',');
								DynamicCol column = new DynamicCol();
								column.kind = parts[0].ToInt32();
								column.name = parts[1];
								this.dynamicColumns.Add(column);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WriteErrorLog(("获取自定义咨询类型异常：" + ex.Message));
			}
			finally
			{
				if ((string.IsNullOrEmpty(PublicClass.GetSaveCustomCol())))
				{
					// When no selection is saved, the first three columns are shown.
					this.dynamicColumns.Take(3).ToList().ForEach((DynamicCol column) => column.isShow = true);
				} else {
					frmPriteTra.ColumnSelector selector = new frmPriteTra.ColumnSelector();
					selector.cols = PublicClass.GetSaveCustomCol().Split(',');
					// Runs ColumnSelector.Apply on every column, with the saved comma-separated
					// list held in cols.
					this.dynamicColumns.ForEach(new Action<DynamicCol>(selector.Apply));
				}
			}
		}

		private void OnSelectZipFile(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "压缩文件(*.zip)|*.zip";
			bool selected = (dialog.ShowDialog() == DialogResult.OK);
			if (!selected)
			{
				return;
			}
			// The names are JavaScript-string-encoded so quotes and backslashes cannot break the
			// script text sent to the page.
			string filePath = HttpUtility.JavaScriptStringEncode(dialog.FileName);
			string fileName = HttpUtility.JavaScriptStringEncode(dialog.SafeFileName);
			var callBack = this.Chromium.GlobalObject["callBack"];
			if (callBack != null)
			{
				callBack.ExecuteJavascript("相对路径格式错误：" + filePath + "|错误路径：" + fileName);
			}
			dialog.Dispose();
		}

		private void OnGetTemplateTypes(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			StringBuilder builder = new StringBuilder();
			// Adds one entry per TempType member, built from its attribute's destoryPattern
			// encoded for JavaScript.
			foreach (SeniorKeywordData.TempType type in Enum.GetValues(typeof(SeniorKeywordData.TempType)))
			{
				string pattern = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>((Enum)type).destoryPattern;
				builder.Append(string.Concat(new object[]{"<U+0001f4b0>{", (int)type, ":", HttpUtility.JavaScriptStringEncode(pattern), "}}<U+0001f4b0><U+0001f4b0>"}));
			}
			if (builder.Length > 0)
			{
				// Drops the last character of the built text before it is wrapped in brackets.
				builder.Remove(builder.Length - 1, 1);
			}
			string types = "[" + builder.ToString() + "]";
			var callBack = this.Chromium.GlobalObject["callBack"];
			if (callBack != null)
			{
				callBack.ExecuteJavascript("动态列: {type: " + types + "}");
			}
		}

		private void OnRunBackgroundTask(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// BeginInvoke runs the task on a thread-pool thread, so the V8 handler returns at once
			// without waiting for the result.
			new Action(this.RunBackgroundTask).BeginInvoke(null, null);
		}

		private void OnRunSecondBackgroundTask(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Runs the second task the same way, without waiting for it to finish.
			new Action(this.RunSecondBackgroundTask).BeginInvoke(null, null);
		}
	}
}

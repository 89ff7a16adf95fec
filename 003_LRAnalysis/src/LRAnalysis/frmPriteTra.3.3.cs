/*
 * Aligns a current statistics series with a comparison series so both can be plotted against one
 * shared axis, and writes combined statistics as JSON. Hourly series arrive as JSON strings:
 * ValidateHourList deserializes both, pads the shorter one with zero-valued rows for the hours it
 * lacks, rebuilds the x-axis labels from the longer one, and serializes both back. Daily series
 * are padded in place by appending consecutive zero-valued days until the two lists have the same
 * count. ColligateToJson builds a JSON array by hand and flattens each row's sidkind dictionary
 * into extra top-level properties.
 */
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
	public class frmPriteTra : HtmlUIForm
	{
		/// <summary>
		/// T selects the row type (Flux, Chat or Colligate). Any other T leaves hl, chl and xAxis
		/// unchanged. hl and chl are JSON arrays of rows, and both are replaced with re-serialized
		/// JSON.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateHourList<T>(ref string hl, ref string chl, ref List<string> xAxis) where T : class
		{
			if (typeof(T) == typeof(Flux))
			{
				List<Flux> list = PublicClass.JsonDeserialize<List<Flux>>(hl);
				List<Flux> list2 = PublicClass.JsonDeserialize<List<Flux>>(chl);
				// The longer list drives the axis. When the counts are equal, neither list is
				// padded and xAxis is left as the caller passed it, but both strings are still
				// re-serialized.
				if (list.Count > list2.Count)
				{
					xAxis.Clear();
					foreach (Flux li in list)
					{
						xAxis.Add(li.hour);
						// Matching is by hour string only. A missing hour is appended at the end
						// of the shorter list, not inserted in hour order, so padded rows may come
						// after later hours.
						if (list2.Find((Flux cli) => cli.hour == li.hour) == null)
						{
							Flux item = new Flux
							{
								hour = li.hour,
								vc = 0,
								uv = 0,
								ip = 0,
								pv = 0,
								br = 0,
								stay = 0
							};
							list2.Add(item);
						}
					}
				}
				else if (list.Count < list2.Count)
				{
					xAxis.Clear();
					// This mirrors the branch above with the roles swapped: the comparison list is
					// longer, so it supplies the labels and the current list gets the zero rows.
					foreach (Flux cli2 in list2)
					{
						xAxis.Add(cli2.hour);
						if (list.Find((Flux li) => li.hour == cli2.hour) == null)
						{
							Flux item2 = new Flux
							{
								hour = cli2.hour,
								vc = 0,
								uv = 0,
								ip = 0,
								pv = 0,
								br = 0,
								stay = 0
							};
							list.Add(item2);
						}
					}
				}
				// Both strings are written back, so the caller sees the padded JSON through the
				// ref parameters.
				hl = PublicClass.JsonSerializer(list);
				chl = PublicClass.JsonSerializer(list2);
			}
			else if (typeof(T) == typeof(Chat))
			{
				List<Chat> list3 = PublicClass.JsonDeserialize<List<Chat>>(hl);
				List<Chat> list4 = PublicClass.JsonDeserialize<List<Chat>>(chl);
				// Chat rows follow the same padding rule as Flux rows. Only the zeroed counter
				// fields differ.
				if (list3.Count > list4.Count)
				{
					xAxis.Clear();
					foreach (Chat li2 in list3)
					{
						xAxis.Add(li2.hour);
						if (list4.Find((Chat cli) => cli.hour == li2.hour) == null)
						{
							Chat item3 = new Chat
							{
								hour = li2.hour,
								vc = 0,
								cc = 0,
								gcc = 0,
								bcc = 0,
								ecc = 0,
								vnm = 0,
								snm = 0,
								sna = 0
							};
							list4.Add(item3);
						}
					}
				}
				else if (list3.Count < list4.Count)
				{
					xAxis.Clear();
					foreach (Chat cli3 in list4)
					{
						xAxis.Add(cli3.hour);
						if (list3.Find((Chat li) => li.hour == cli3.hour) == null)
						{
							Chat item4 = new Chat
							{
								hour = cli3.hour,
								vc = 0,
								cc = 0,
								gcc = 0,
								bcc = 0,
								ecc = 0,
								vnm = 0,
								snm = 0,
								sna = 0
							};
							list3.Add(item4);
						}
					}
				}
				hl = PublicClass.JsonSerializer(list3);
				chl = PublicClass.JsonSerializer(list4);
			}
			else if (typeof(T) == typeof(Colligate))
			{
				List<Colligate> coll = PublicClass.JsonDeserialize<List<Colligate>>(hl);
				List<Colligate> coll2 = PublicClass.JsonDeserialize<List<Colligate>>(chl);
				// Colligate rows follow the same rule. Any sidkind on a padded row is left at
				// whatever a new Colligate has.
				if (coll.Count > coll2.Count)
				{
					xAxis.Clear();
					foreach (Colligate li3 in coll)
					{
						xAxis.Add(li3.hour);
						if (coll2.Find((Colligate cli) => cli.hour == li3.hour) == null)
						{
							Colligate item5 = new Colligate
							{
								hour = li3.hour,
								vc = 0,
								uv = 0,
								pv = 0,
								rc = 0,
								ic = 0,
								ec = 0
							};
							coll2.Add(item5);
						}
					}
				}
				else if (coll.Count < coll2.Count)
				{
					xAxis.Clear();
					foreach (Colligate cli4 in coll2)
					{
						xAxis.Add(cli4.hour);
						if (coll.Find((Colligate li) => li.hour == cli4.hour) == null)
						{
							Colligate item6 = new Colligate
							{
								hour = cli4.hour,
								vc = 0,
								uv = 0,
								pv = 0,
								rc = 0,
								ic = 0,
								ec = 0
							};
							coll.Add(item6);
						}
					}
				}
				hl = PublicClass.JsonSerializer(coll);
				chl = PublicClass.JsonSerializer(coll2);
			}
		}

		/// <summary>
		/// This pads whichever traffic list is shorter until the two counts match. Only the count
		/// is compared. Gaps or duplicate days inside a list are not detected, and no existing
		/// entries are changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateTrafficDateList(ref List<FluxDate> tdl, ref List<FluxDate> ctdl, DateTime from, DateTime cfrom)
		{
			if (tdl.Count > ctdl.Count)
			{
				int num = tdl.Count - ctdl.Count;
				// New days continue from the shorter list's last daytime. If that list is empty,
				// they start from its range start instead, and the first added day is one day
				// after cfrom. Example: ctdl has 3 entries ending on day D and tdl has 5, so num
				// is 2 and day D+1 and day D+2 are appended.
				DateTime dateTime = ((ctdl.Count > 0) ? Enumerable.Last<FluxDate>(ctdl).daytime : cfrom);
				int day = 1;
				while (day <= num)
				{
					FluxDate item = new FluxDate
					{
						daytime = dateTime.AddDays(day),
						vc = 0,
						uv = 0,
						ip = 0,
						pv = 0,
						br = 0,
						stay = 0
					};
					ctdl.Add(item);
					int num2 = day;
					day = num2 + 1;
				}
			}
			else
			{
				// When the counts are equal, nothing is done.
				if (!(tdl.Count < ctdl.Count))
				{
					return;
				}
				int num3 = ctdl.Count - tdl.Count;
				// In this direction the current list is the shorter one, so it extends from its
				// own last day, or from `from` if it is empty.
				DateTime dateTime2 = ((tdl.Count > 0) ? Enumerable.Last<FluxDate>(tdl).daytime : from);
				int day2 = 1;
				while (day2 <= num3)
				{
					FluxDate item2 = new FluxDate
					{
						daytime = dateTime2.AddDays(day2),
						vc = 0,
						uv = 0,
						ip = 0,
						pv = 0,
						br = 0,
						stay = 0
					};
					tdl.Add(item2);
					int num2 = day2;
					day2 = num2 + 1;
				}
			}
		}

		/// <summary>
		/// This uses the same count-matching rule as ValidateTrafficDateList, applied to chat rows.
		/// Padded days are zero in every chat counter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateChatDateList(ref List<ChatDate> tdl, ref List<ChatDate> ctdl, DateTime from, DateTime cfrom)
		{
			if (tdl.Count > ctdl.Count)
			{
				int num = tdl.Count - ctdl.Count;
				DateTime dateTime = ((ctdl.Count > 0) ? Enumerable.Last<ChatDate>(ctdl).daytime : cfrom);
				int day = 1;
				while (day <= num)
				{
					ChatDate item = new ChatDate
					{
						daytime = dateTime.AddDays(day),
						vc = 0,
						cc = 0,
						gcc = 0,
						bcc = 0,
						ecc = 0,
						vnm = 0,
						snm = 0,
						sna = 0
					};
					ctdl.Add(item);
					int num2 = day;
					day = num2 + 1;
				}
			}
			else
			{
				if (!(tdl.Count < ctdl.Count))
				{
					return;
				}
				int num3 = ctdl.Count - tdl.Count;
				DateTime dateTime2 = ((tdl.Count > 0) ? Enumerable.Last<ChatDate>(tdl).daytime : from);
				int day2 = 1;
				while (day2 <= num3)
				{
					ChatDate item2 = new ChatDate
					{
						daytime = dateTime2.AddDays(day2),
						vc = 0,
						cc = 0,
						gcc = 0,
						bcc = 0,
						ecc = 0,
						vnm = 0,
						snm = 0,
						sna = 0
					};
					tdl.Add(item2);
					int num2 = day2;
					day2 = num2 + 1;
				}
			}
		}

		/// <summary>
		/// This uses the same count-matching rule as ValidateTrafficDateList, applied to combined
		/// rows. Padded days have zero vc, uv, pv, rc, ic and ec.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateColligateDateList(ref List<ColligateDate> tdl, ref List<ColligateDate> ctdl, DateTime from, DateTime cfrom)
		{
			if (tdl.Count > ctdl.Count)
			{
				int num = tdl.Count - ctdl.Count;
				DateTime dateTime = ((ctdl.Count > 0) ? Enumerable.Last<ColligateDate>(ctdl).daytime : cfrom);
				int day = 1;
				while (day <= num)
				{
					ColligateDate item = new ColligateDate
					{
						daytime = dateTime.AddDays(day),
						vc = 0,
						uv = 0,
						pv = 0,
						rc = 0,
						ic = 0,
						ec = 0
					};
					ctdl.Add(item);
					int num2 = day;
					day = num2 + 1;
				}
			}
			else
			{
				if (!(tdl.Count < ctdl.Count))
				{
					return;
				}
				int num3 = ctdl.Count - tdl.Count;
				DateTime dateTime2 = ((tdl.Count > 0) ? Enumerable.Last<ColligateDate>(tdl).daytime : from);
				int day2 = 1;
				while (day2 <= num3)
				{
					ColligateDate item2 = new ColligateDate
					{
						daytime = dateTime2.AddDays(day2),
						vc = 0,
						uv = 0,
						pv = 0,
						rc = 0,
						ic = 0,
						ec = 0
					};
					tdl.Add(item2);
					int num2 = day2;
					day2 = num2 + 1;
				}
			}
		}

		/// <summary>
		/// t must match the element type of coll. With TimeType.Date, coll must be a
		/// List&lt;ColligateDate&gt;; with TimeType.Hour, it must be a List&lt;ColligateHour&gt;.
		/// Otherwise the as-cast yields null and the foreach throws. Any other t returns an empty
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ColligateToJson<T>(TimeType t, List<T> coll) where T : Colligate, new()
		{
			string str = string.Empty;
			if (t == TimeType.Date)
			{
				List<ColligateDate> obj = (object)coll as List<ColligateDate>;
				str = "[";
				foreach (ColligateDate item in obj)
				{
					str += "{";
					// daytime is written with DateTime.ToString(), so its text follows the current
					// culture's default format.
					str = str + "\"daytime\":\"" + item.daytime.ToString() + "\",";
					str = str + "\"vc\":" + item.vc + ",";
					str = str + "\"uv\":" + item.uv + ",";
					str = str + "\"pv\":" + item.pv + ",";
					str = str + "\"rc\":" + item.rc + ",";
					str = str + "\"ic\":" + item.ic + ",";
					str = str + "\"ec\":" + item.ec + ",";
					// Each sidkind entry becomes its own property beside the fixed counters.
					// Example: {"x":4} adds "x":4 to that row's object.
					if (item.sidkind != null)
					{
						foreach (KeyValuePair<string, int> item2 in item.sidkind)
						{
							str = str + "\"" + item2.Key + "\":" + item2.Value + ",";
						}
					}
					// Every property is written with a trailing comma. Trimming here removes the
					// comma after the row's last property before the object is closed.
					str = str.TrimEnd(new char[]
					{
						','
					});
					str += "},";
				}
				// This drops the comma after the final row object. For an empty list, nothing is
				// trimmed and the result is "[]".
				str = str.TrimEnd(new char[]
				{
					','
				});
				str += "]";
			}
			else if (t == TimeType.Hour)
			{
				// The hourly branch repeats the daily layout but keys each row by the hour string
				// instead of daytime.
				List<ColligateHour> obj2 = (object)coll as List<ColligateHour>;
				str = "[";
				foreach (ColligateHour item3 in obj2)
				{
					str += "{";
					str = str + "\"hour\":\"" + item3.hour + "\",";
					str = str + "\"vc\":" + item3.vc + ",";
					str = str + "\"uv\":" + item3.uv + ",";
					str = str + "\"pv\":" + item3.pv + ",";
					str = str + "\"rc\":" + item3.rc + ",";
					str = str + "\"ic\":" + item3.ic + ",";
					str = str + "\"ec\":" + item3.ec + ",";
					if (item3.sidkind != null)
					{
						foreach (KeyValuePair<string, int> item4 in item3.sidkind)
						{
							str = str + "\"" + item4.Key + "\":" + item4.Value + ",";
						}
					}
					str = str.TrimEnd(new char[]
					{
						','
					});
					str += "},";
				}
				str = str.TrimEnd(new char[]
				{
					','
				});
				str += "]";
			}
			return str;
		}
	}
}

/*
 * These methods make a current-period series and a comparison-period series the same length,
 * padding the shorter one with zero-valued rows. Hourly series arrive as JSON strings: they are
 * deserialized, padded per missing hour, then serialized back into the same ref strings, and the
 * x-axis labels are rebuilt from the longer list. Daily series are padded in place by appending
 * rows on the days after the shorter list's last day. ToColligateDateData then turns a daily list
 * into chart JSON plus one date label per row.
 */
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
	public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void ToColligateDateData(List<ColligateDate> dayList, ref List<string> xAxis, ref string allData)
		{
			// allData is replaced, but xAxis is only appended to, so labels from an earlier call
			// remain unless the caller passes an empty list.
			allData = ColligateToJson<ColligateDate>(TimeType.Date, dayList);
			foreach (ColligateDate day in dayList)
			{
				xAxis.Add(PublicClass.ToDate_Str(day.daytime));
			}

		}

		/// <summary>
		/// T picks which row type the JSON is read as; any T other than Flux, Chat or Colligate
		/// leaves all three arguments unchanged. Example: hl holds hours 08, 09, 10 and chl holds
		/// 09, so xAxis becomes 08, 09, 10 and chl gains zero rows for 08 and 10, appended after 09
		/// rather than sorted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateHourList<T>(ref string hl, ref string chl, ref List<string> xAxis) where T: class
		{
			if (typeof(T) == typeof(Flux))
			{
				List<Flux> list1 = PublicClass.JsonDeserialize<List<Flux>>(hl);
				List<Flux> list2 = PublicClass.JsonDeserialize<List<Flux>>(chl);
				// The longer list is chosen by count alone; hours that exist only in the shorter
				// list are not added to xAxis. With equal counts, nothing is padded and xAxis is
				// left as the caller supplied it.
				if (list1.Count > list2.Count)
				{
					xAxis.Clear();
					foreach (Flux li in list1)
					{
						xAxis.Add(li.hour);
						// Rows are matched on exact string equality of hour, with a linear search
						// for each row of the longer list.
						if (list2.Find(((Flux x) => x.hour == li.hour)) == null)
						{
							Flux n = new Flux {
								hour = li.hour,
								vc = 0,
								uv = 0,
								ip = 0,
								pv = 0,
								br = 0,
								stay = 0
							};
							list2.Add(n);
						}
					}
				}
				else if (list1.Count < list2.Count)
				{
					xAxis.Clear();
					foreach (Flux cli in list2)
					{
						xAxis.Add(cli.hour);
						if (list1.Find(((Flux x) => x.hour == cli.hour)) == null)
						{
							Flux ad = new Flux {
								hour = cli.hour,
								vc = 0,
								uv = 0,
								ip = 0,
								pv = 0,
								br = 0,
								stay = 0
							};
							list1.Add(ad);
						}
					}
				}
				// Both strings are written back on every call for this type, even when no row was
				// added.
				hl = PublicClass.JsonSerializer<List<Flux>>(list1);
				chl = PublicClass.JsonSerializer<List<Flux>>(list2);
			}
			else if (typeof(T) == typeof(Chat))
			{
				// The Chat branch follows the same count-then-pad-by-hour steps, with every Chat
				// counter set to zero.
				List<Chat> by = PublicClass.JsonDeserialize<List<Chat>>(hl);
				List<Chat> cc = PublicClass.JsonDeserialize<List<Chat>>(chl);
				if (by.Count > cc.Count)
				{
					xAxis.Clear();
					foreach (Chat li in by)
					{
						xAxis.Add(li.hour);
						if (cc.Find(((Chat x) => x.hour == li.hour)) == null)
						{
							Chat gc = new Chat {
								hour = li.hour,
								vc = 0,
								cc = 0,
								gcc = 0,
								bcc = 0,
								ecc = 0,
								vnm = 0,
								snm = 0,
								sna = 0
							};
							cc.Add(gc);
						}
					}
				}
				else if (by.Count < cc.Count)
				{
					xAxis.Clear();
					foreach (Chat cli in cc)
					{
						xAxis.Add(cli.hour);
						if (by.Find(((Chat x) => x.hour == cli.hour)) == null)
						{
							Chat gc = new Chat {
								hour = cli.hour,
								vc = 0,
								cc = 0,
								gcc = 0,
								bcc = 0,
								ecc = 0,
								vnm = 0,
								snm = 0,
								sna = 0
							};
							by.Add(gc);
						}
					}
				}
				hl = PublicClass.JsonSerializer<List<Chat>>(by);
				chl = PublicClass.JsonSerializer<List<Chat>>(cc);
			}
			else if (typeof(T) == typeof(Colligate))
			{
				// The Colligate branch repeats the same steps over Colligate rows.
				List<Colligate> li = PublicClass.JsonDeserialize<List<Colligate>>(hl);
				List<Colligate> ms = PublicClass.JsonDeserialize<List<Colligate>>(chl);
				if (li.Count > ms.Count)
				{
					xAxis.Clear();
					foreach (Colligate row in li)
					{
						xAxis.Add(row.hour);
						if (ms.Find(((Colligate x) => x.hour == row.hour)) == null)
						{
							Colligate cc = new Colligate {
								hour = row.hour,
								vc = 0,
								uv = 0,
								pv = 0,
								rc = 0,
								ic = 0,
								ec = 0
							};
							ms.Add(cc);
						}
					}
				}
				else if (li.Count < ms.Count)
				{
					xAxis.Clear();
					foreach (Colligate cli in ms)
					{
						xAxis.Add(cli.hour);
						if (li.Find(((Colligate x) => x.hour == cli.hour)) == null)
						{
							Colligate gc = new Colligate {
								hour = cli.hour,
								vc = 0,
								uv = 0,
								pv = 0,
								rc = 0,
								ic = 0,
								ec = 0
							};
							li.Add(gc);
						}
					}
				}
				hl = PublicClass.JsonSerializer<List<Colligate>>(li);
				chl = PublicClass.JsonSerializer<List<Colligate>>(ms);
			}
		}

		/// <summary>
		/// Padding goes by count, not by matching dates. Example: tdl has 5 days and ctdl has 3
		/// ending on the 3rd, so rows for the 4th and 5th are appended to ctdl.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateTrafficDateList(ref List<FluxDate> tdl, ref List<FluxDate> ctdl, DateTime from, DateTime cfrom)
		{
			if (tdl.Count > ctdl.Count)
			{
				int diff = tdl.Count - ctdl.Count;
				// When the shorter list is empty, the first added day is its start date plus one,
				// so the start date itself gets no row.
				DateTime start = ctdl.Count > 0 ? ctdl.Last().day : cfrom;
				for (int i = 1; i <= diff; i++)
				{
					FluxDate fluxDate = new FluxDate
					{
						day = start.AddDays(i),
						vc = 0,
						uv = 0,
						ip = 0,
						pv = 0,
						br = 0,
						stay = 0
					};
					ctdl.Add(fluxDate);
				}
			}
			else if (tdl.Count < ctdl.Count)
			{
				int diff = ctdl.Count - tdl.Count;
				DateTime start = tdl.Count > 0 ? tdl.Last().day : from;
				for (int i = 1; i <= diff; i++)
				{
					FluxDate fluxDate = new FluxDate
					{
						day = start.AddDays(i),
						vc = 0,
						uv = 0,
						ip = 0,
						pv = 0,
						br = 0,
						stay = 0
					};
					tdl.Add(fluxDate);
				}
			}
		}

		/// <summary>
		/// Same count-based daily padding as the traffic version, for ChatDate rows keyed on day.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateChatDateList(ref List<ChatDate> tdl, ref List<ChatDate> ctdl, DateTime from, DateTime cfrom)
		{
			if (tdl.Count > ctdl.Count)
			{
				int diff = tdl.Count - ctdl.Count;
				// From an empty comparison list, padding begins the day after cfrom.
				DateTime start = ctdl.Count > 0 ? ctdl.Last().day : cfrom;
				for (int i = 1; i <= diff; i++)
				{
					ChatDate chatDate = new ChatDate
					{
						day = start.AddDays(i),
						vc = 0,
						cc = 0,
						gcc = 0,
						bcc = 0,
						ecc = 0,
						vnm = 0,
						snm = 0,
						sna = 0
					};
					ctdl.Add(chatDate);
				}
			}
			else if (tdl.Count < ctdl.Count)
			{
				int diff = ctdl.Count - tdl.Count;
				DateTime start = tdl.Count > 0 ? tdl.Last().day : from;
				for (int i = 1; i <= diff; i++)
				{
					ChatDate chatDate = new ChatDate
					{
						day = start.AddDays(i),
						vc = 0,
						cc = 0,
						gcc = 0,
						bcc = 0,
						ecc = 0,
						vnm = 0,
						snm = 0,
						sna = 0
					};
					tdl.Add(chatDate);
				}
			}
		}

		/// <summary>
		/// Same daily padding for ColligateDate rows, which keep their date in daytime rather than
		/// day.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateColligateDateList(ref List<ColligateDate> tdl, ref List<ColligateDate> ctdl, DateTime from, DateTime cfrom)
		{
			if (tdl.Count > ctdl.Count)
			{
				int diff = tdl.Count - ctdl.Count;
				DateTime start = ctdl.Count > 0 ? ctdl.Last().daytime : cfrom;
				for (int i = 1; i <= diff; i++)
				{
					ColligateDate colligateDate = new ColligateDate
					{
						daytime = start.AddDays(i),
						vc = 0,
						uv = 0,
						pv = 0,
						rc = 0,
						ic = 0,
						ec = 0
					};
					ctdl.Add(colligateDate);
				}
			}
			else if (tdl.Count < ctdl.Count)
			{
				int diff = ctdl.Count - tdl.Count;
				// From an empty current list, padding begins the day after from.
				DateTime start = tdl.Count > 0 ? tdl.Last().daytime : from;
				for (int i = 1; i <= diff; i++)
				{
					ColligateDate colligateDate = new ColligateDate
					{
						daytime = start.AddDays(i),
						vc = 0,
						uv = 0,
						pv = 0,
						rc = 0,
						ic = 0,
						ec = 0
					};
					tdl.Add(colligateDate);
				}
			}
		}

	}
}

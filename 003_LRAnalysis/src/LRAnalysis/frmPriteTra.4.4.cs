/*
 * Helpers on the form that prepare two data series for comparison charts. The Build methods turn a
 * per-day list into a JSON string and add one date label per item. AlignHourlySeries works on two
 * JSON strings of hourly records: it deserializes them, adds zero records for missing hours and
 * serializes them back. The Pad methods lengthen the shorter of two per-day lists with zero
 * records on the days that follow. Each method writes its results back through ref parameters.
 * Lists are changed in place, so callers see the added records.
 */
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace LRAnalysis
{
	public partial class frmPriteTra : HtmlUIForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildChatDateSeries(List<ChatDate> chatDates, ref List<string> labels, ref string json)
		{
			json = PublicClass.JsonSerializer<List<ChatDate>>(chatDates);
			foreach (ChatDate chatDate in chatDates)
			{
				labels.Add(PublicClass.ToDate_Str(chatDate.daytime));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildColligateDateSeries(List<ColligateDate> colligateDates, ref List<string> labels, ref string json)
		{
			json = this.cKOJKn66f<ColligateDate>(TimeType.Date, colligateDates);
			foreach (ColligateDate colligateDate in colligateDates)
			{
				labels.Add(PublicClass.ToDate_Str(colligateDate.daytime));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AlignHourlySeries<TItem>(ref string firstJson, ref string secondJson, ref List<string> labels) where TItem : class
		{
			if (typeof(TItem) == typeof(Flux))
			{
				List<Flux> list = PublicClass.JsonDeserialize<List<Flux>>(firstJson);
				List<Flux> list2 = PublicClass.JsonDeserialize<List<Flux>>(secondJson);
				// The longer list sets the axis: labels are cleared and rebuilt from its hours in
				// order. For example, first hours 08,09,10 and second hour 09 give labels
				// 08,09,10, and second becomes 09,08,10, with zero records for 08 and 10.
				if (list.Count > list2.Count)
				{
					labels.Clear();
					using (List<Flux>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Flux li = enumerator.Current;
							labels.Add(li.hour);
							// The match is by exact hour string. A hour that appears only in the
							// shorter list gets no label and no partner record.
							bool flag = list2.Find((Flux u) => u.hour == li.hour) == null;
							if (flag)
							{
								Flux item = new Flux
								{
									hour = li.hour,
									vc = 0,
									uv = 0,
									ip = 0,
									pv = 0,
									br = 0.0,
									stay = 0.0
								};
								// Padding records go at the end, not at their hour's position, so
								// the shorter series is not in label order after this step.
								list2.Add(item);
							}
						}
					}
				}
				else if (list.Count < list2.Count)
				{
					labels.Clear();
					using (List<Flux>.Enumerator enumerator = list2.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Flux cli = enumerator.Current;
							labels.Add(cli.hour);
							bool flag2 = list.Find((Flux g) => g.hour == cli.hour) == null;
							if (flag2)
							{
								Flux item2 = new Flux
								{
									hour = cli.hour,
									vc = 0,
									uv = 0,
									ip = 0,
									pv = 0,
									br = 0.0,
									stay = 0.0
								};
								list.Add(item2);
							}
						}
					}
				}
				// Both strings are reassigned even when no padding happened, so the caller always
				// gets freshly serialized JSON.
				firstJson = PublicClass.JsonSerializer<List<Flux>>(list);
				secondJson = PublicClass.JsonSerializer<List<Flux>>(list2);
				return;
			}
			// Same alignment as the Flux branch, with all Chat counters set to zero for the added
			// hours.
			if (typeof(TItem) == typeof(Chat))
			{
				List<Chat> list3 = PublicClass.JsonDeserialize<List<Chat>>(firstJson);
				List<Chat> list4 = PublicClass.JsonDeserialize<List<Chat>>(secondJson);
				if (list3.Count > list4.Count)
				{
					labels.Clear();
					using (List<Chat>.Enumerator enumerator = list3.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Chat li2 = enumerator.Current;
							labels.Add(li2.hour);
							bool flag3 = list4.Find((Chat u) => u.hour == li2.hour) == null;
							if (flag3)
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
									sna = 0.0
								};
								list4.Add(item3);
							}
						}
					}
				}
				else if (list3.Count < list4.Count)
				{
					labels.Clear();
					using (List<Chat>.Enumerator enumerator = list4.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Chat cli2 = enumerator.Current;
							labels.Add(cli2.hour);
							bool flag4 = list3.Find((Chat g) => g.hour == cli2.hour) == null;
							if (flag4)
							{
								Chat item4 = new Chat
								{
									hour = cli2.hour,
									vc = 0,
									cc = 0,
									gcc = 0,
									bcc = 0,
									ecc = 0,
									vnm = 0,
									snm = 0,
									sna = 0.0
								};
								list3.Add(item4);
							}
						}
					}
				}
				firstJson = PublicClass.JsonSerializer<List<Chat>>(list3);
				secondJson = PublicClass.JsonSerializer<List<Chat>>(list4);
				return;
			}
			// Same alignment again for Colligate records. As the last branch it falls through with
			// no return.
			if (typeof(TItem) == typeof(Colligate))
			{
				List<Colligate> list5 = PublicClass.JsonDeserialize<List<Colligate>>(firstJson);
				List<Colligate> list6 = PublicClass.JsonDeserialize<List<Colligate>>(secondJson);
				if (list5.Count > list6.Count)
				{
					labels.Clear();
					using (List<Colligate>.Enumerator enumerator = list5.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Colligate li3 = enumerator.Current;
							labels.Add(li3.hour);
							bool flag5 = list6.Find((Colligate u) => u.hour == li3.hour) == null;
							if (flag5)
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
								list6.Add(item5);
							}
						}
					}
				}
				else if (list5.Count < list6.Count)
				{
					labels.Clear();
					using (List<Colligate>.Enumerator enumerator = list6.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Colligate cli3 = enumerator.Current;
							labels.Add(cli3.hour);
							bool flag6 = list5.Find((Colligate g) => g.hour == cli3.hour) == null;
							if (flag6)
							{
								Colligate item6 = new Colligate
								{
									hour = cli3.hour,
									vc = 0,
									uv = 0,
									pv = 0,
									rc = 0,
									ic = 0,
									ec = 0
								};
								list5.Add(item6);
							}
						}
					}
				}
				firstJson = PublicClass.JsonSerializer<List<Colligate>>(list5);
				secondJson = PublicClass.JsonSerializer<List<Colligate>>(list6);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PadFluxDates(ref List<FluxDate> firstList, ref List<FluxDate> secondList, DateTime firstStart, DateTime secondStart)
		{
			if (firstList.Count > secondList.Count)
			{
				// Padding continues from the shorter list's last daytime. If that list is empty it
				// starts from the start date passed in, and the first added day is start plus one,
				// not start itself. For example, if first has 5 items and second has 3 ending on
				// day D, then D+1 and D+2 are added to second.
				DateTime dateTime = secondList.Count > 0 ? secondList.Last<FluxDate>().daytime : secondStart;
				int num = firstList.Count - secondList.Count;
				// The loop starts at 1 so the first record falls on the day after the base date,
				// never on it.
				for (int num2 = 1; num2 <= num; num2++)
				{
					FluxDate item = new FluxDate
					{
						daytime = dateTime.AddDays((double)num2),
						vc = 0,
						uv = 0,
						ip = 0,
						pv = 0,
						br = 0.0,
						stay = 0.0
					};
					secondList.Add(item);
				}
			}
			else if (firstList.Count < secondList.Count)
			{
				// Mirror case: the first list is shorter and is extended from its own last day, or
				// from the first start date.
				DateTime dateTime2 = firstList.Count > 0 ? firstList.Last<FluxDate>().daytime : firstStart;
				int num3 = secondList.Count - firstList.Count;
				for (int num4 = 1; num4 <= num3; num4++)
				{
					FluxDate item2 = new FluxDate
					{
						daytime = dateTime2.AddDays((double)num4),
						vc = 0,
						uv = 0,
						ip = 0,
						pv = 0,
						br = 0.0,
						stay = 0.0
					};
					firstList.Add(item2);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PadChatDates(ref List<ChatDate> firstList, ref List<ChatDate> secondList, DateTime firstStart, DateTime secondStart)
		{
			if (firstList.Count > secondList.Count)
			{
				DateTime dateTime = secondList.Count > 0 ? secondList.Last<ChatDate>().daytime : secondStart;
				int num = firstList.Count - secondList.Count;
				for (int num2 = 1; num2 <= num; num2++)
				{
					ChatDate item = new ChatDate
					{
						daytime = dateTime.AddDays((double)num2),
						vc = 0,
						cc = 0,
						gcc = 0,
						bcc = 0,
						ecc = 0,
						vnm = 0,
						snm = 0,
						sna = 0.0
					};
					secondList.Add(item);
				}
			}
			else if (firstList.Count < secondList.Count)
			{
				// If the first list is empty, the padded days start one day after the first start
				// date.
				DateTime dateTime2 = firstList.Count > 0 ? firstList.Last<ChatDate>().daytime : firstStart;
				int num3 = secondList.Count - firstList.Count;
				for (int num4 = 1; num4 <= num3; num4++)
				{
					ChatDate item2 = new ChatDate
					{
						daytime = dateTime2.AddDays((double)num4),
						vc = 0,
						cc = 0,
						gcc = 0,
						bcc = 0,
						ecc = 0,
						vnm = 0,
						snm = 0,
						sna = 0.0
					};
					firstList.Add(item2);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PadColligateDates(ref List<ColligateDate> firstList, ref List<ColligateDate> secondList, DateTime firstStart, DateTime secondStart)
		{
			if (firstList.Count > secondList.Count)
			{
				DateTime dateTime = secondList.Count > 0 ? secondList.Last<ColligateDate>().daytime : secondStart;
				int num = firstList.Count - secondList.Count;
				for (int num2 = 1; num2 <= num; num2++)
				{
					ColligateDate item = new ColligateDate
					{
						daytime = dateTime.AddDays((double)num2),
						vc = 0,
						uv = 0,
						pv = 0,
						rc = 0,
						ic = 0,
						ec = 0
					};
					secondList.Add(item);
				}
			}
			else if (firstList.Count < secondList.Count)
			{
				// Base date is the last record of the shorter first list, or the first start date
				// if that list is empty. Each added record moves one more day forward.
				DateTime dateTime2 = firstList.Count > 0 ? firstList.Last<ColligateDate>().daytime : firstStart;
				int num3 = secondList.Count - firstList.Count;
				for (int num4 = 1; num4 <= num3; num4++)
				{
					ColligateDate item2 = new ColligateDate
					{
						daytime = dateTime2.AddDays((double)num4),
						vc = 0,
						uv = 0,
						pv = 0,
						rc = 0,
						ic = 0,
						ec = 0
					};
					firstList.Add(item2);
				}
			}
		}
	}
}

/*
 * Pads pairs of report series so that two periods can be compared on one chart with equal length
 * and a shared set of axis labels. GetDay turns a daily series into JSON and collects one date
 * label per row. CompleteTime works on hourly data held as JSON strings: it deserializes both
 * sides, pads the shorter side with zero rows for hours only the longer side has, rebuilds the
 * labels from the longer side, and writes both strings back. The three GetDateSameArea methods do
 * the daily version on typed lists, adding zero rows on the days after the shorter list's last
 * date. Every method hands its results back through ref parameters and keeps no state between
 * calls.
 */
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.SQLiteDatabase;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LRAnalysis
{
	/// <summary>
	/// 报表分析
	/// </summary>
    public partial class frmPriteTra : HtmlUIForm
    {
		/// <summary>
		/// 计算补全天数据
		/// </summary>
		private void GetDay(List<ColligateDate> datas, ref List<string> samelabel, ref string jsonstr)
		{
			// The JSON is built from the whole list before any label is taken. Labels are appended
			// without clearing samelabel, so the caller decides what the list already holds; the
			// labels come out one per row, in row order.
			jsonstr = GetJsonStr(TimeType.Date, datas);
			foreach (var d in datas)
			{
				samelabel.Add(d.daytime.ToDate_Str());
			}
		}

		/// <summary>
		/// 获取同场景比较，补全时间数据
		/// </summary>
		private void CompleteTime<T>(ref string prevData, ref string backData, ref List<string> samelabel) where T : class
		{
			//将时间数据列转化为json格式
			if (typeof(T) == typeof(Flux))
			{
				// Only Flux, Chat and Colligate are handled; for any other T all three arguments
				// stay as passed. When both lists have the same count, nothing is padded and
				// samelabel is left alone, but both strings are still re-serialized.
				var prevDatajson = prevData.JsonDeserialize<List<Flux>>();
				var backDatajson = backData.JsonDeserialize<List<Flux>>();
				if (prevDatajson.Count > backDatajson.Count)
				{
					//拼接图标横坐标时间序列
					samelabel.Clear();
					// The longer list drives the labels. Example: prev has hours 8, 9 and 10 and
					// back has only 9, so the labels become 8, 9, 10. Back gets zero rows for 8
					// and 10 added after its own row, giving the order 9, 8, 10; nothing is
					// re-sorted.
					foreach (var item in prevDatajson)
					{
						samelabel.Add(item.hour);
						// A row counts as missing when no row in the other list has an equal hour
						// value. Hours found only in the shorter list are kept but get no label.
						if (backDatajson.Find(f => f.hour == item.hour) == null)
						{
							Flux flux = new Flux();
							flux.hour = item.hour;
							flux.vc = 0;
							flux.uv = 0;
							flux.ip = 0;
							flux.pv = 0;
							flux.br = 0;
							flux.stay = 0;
							backDatajson.Add(flux);
						}
					}
				}
				else if (prevDatajson.Count < backDatajson.Count)
				{
					//拼接图标横坐标时间序列
					samelabel.Clear();
					// Same as the branch above with the roles swapped: back supplies the labels
					// and prev receives the zero rows.
					foreach (var item in backDatajson)
					{
						samelabel.Add(item.hour);
						if (prevDatajson.Find(f => f.hour == item.hour) == null)
						{
							Flux flux = new Flux();
							flux.hour = item.hour;
							flux.vc = 0;
							flux.uv = 0;
							flux.ip = 0;
							flux.pv = 0;
							flux.br = 0;
							flux.stay = 0;
							prevDatajson.Add(flux);
						}
					}
				}
				// Writing back through the ref strings is how the caller sees the padded lists.
				prevData = prevDatajson.JsonSerializer();
				backData = backDatajson.JsonSerializer();
			}
			else if (typeof(T) == typeof(Chat))
			{
				// The same padding as for Flux, with the Chat counters set to zero.
				var prevDatajson = prevData.JsonDeserialize<List<Chat>>();
				var backDatajson = backData.JsonDeserialize<List<Chat>>();
				if (prevDatajson.Count > backDatajson.Count)
				{
					//拼接图标横坐标时间序列
					samelabel.Clear();
					foreach (var item in prevDatajson)
					{
						samelabel.Add(item.hour);
						if (backDatajson.Find(f => f.hour == item.hour) == null)
						{
							Chat chat = new Chat();
							chat.hour = item.hour;
							chat.vc = 0;
							chat.cc = 0;
							chat.gcc = 0;
							chat.bcc = 0;
							chat.ecc = 0;
							chat.vnm = 0;
							chat.snm = 0;
							chat.sna = 0;
							backDatajson.Add(chat);
						}
					}
				}
				else if (prevDatajson.Count < backDatajson.Count)
				{
					//拼接图标横坐标时间序列
					samelabel.Clear();
					foreach (var item in backDatajson)
					{
						samelabel.Add(item.hour);
						if (prevDatajson.Find(f => f.hour == item.hour) == null)
						{
							Chat chat = new Chat();
							chat.hour = item.hour;
							chat.vc = 0;
							chat.cc = 0;
							chat.gcc = 0;
							chat.bcc = 0;
							chat.ecc = 0;
							chat.vnm = 0;
							chat.snm = 0;
							chat.sna = 0;
							prevDatajson.Add(chat);
						}
					}
				}
				prevData = prevDatajson.JsonSerializer();
				backData = backDatajson.JsonSerializer();
			}
			else if (typeof(T) == typeof(Colligate))
			{
				// The same padding as for Flux, with the Colligate counters set to zero.
				var prevDatajson = prevData.JsonDeserialize<List<Colligate>>();
				var backDatajson = backData.JsonDeserialize<List<Colligate>>();
				if (prevDatajson.Count > backDatajson.Count)
				{
					//拼接图标横坐标时间序列
					samelabel.Clear();
					foreach (var item in prevDatajson)
					{
						samelabel.Add(item.hour);
						if (backDatajson.Find(f => f.hour == item.hour) == null)
						{
							Colligate colligate = new Colligate();
							colligate.hour = item.hour;
							colligate.vc = 0;
							colligate.uv = 0;
							colligate.pv = 0;
							colligate.rc = 0;
							colligate.ic = 0;
							colligate.ec = 0;
							backDatajson.Add(colligate);
						}
					}
				}
				else if (prevDatajson.Count < backDatajson.Count)
				{
					//拼接图标横坐标时间序列
					samelabel.Clear();
					foreach (var item in backDatajson)
					{
						samelabel.Add(item.hour);
						if (prevDatajson.Find(f => f.hour == item.hour) == null)
						{
							Colligate colligate = new Colligate();
							colligate.hour = item.hour;
							colligate.vc = 0;
							colligate.uv = 0;
							colligate.pv = 0;
							colligate.rc = 0;
							colligate.ic = 0;
							colligate.ec = 0;
							prevDatajson.Add(colligate);
						}
					}
				}
				prevData = prevDatajson.JsonSerializer();
				backData = backDatajson.JsonSerializer();
			}
		}

		/// <summary>
		/// 计算补全同场景流量日期
		/// </summary>
		private void GetDateSameAreaFlux(ref List<FluxDate> prevdata, ref List<FluxDate> backdata, DateTime prevmin, DateTime prevmax)
		{
			// Only the difference in count is padded; dates are not matched between the two lists.
			// Example: prev has 5 rows and back has 3 ending on day D, so back gets rows for D+1
			// and D+2.
			if (prevdata.Count > backdata.Count)
			{
				int count = prevdata.Count - backdata.Count;
				DateTime startDate;
				//后数据集
				if (backdata.Count > 0)
				{
					// The date of the last row, converted with ToDate, is the anchor the new days
					// follow.
					startDate = backdata.Last().daytime.ToDate();
				}
				else
				{
					// With back empty, the new rows start the day after prevmax.
					startDate = prevmax;
				}
				// The loop starts at 1, so the first added day comes after the anchor rather than
				// repeating it.
				for (int i = 1; i <= count; i++)
				{
					FluxDate data = new FluxDate();
					//补全其它字段
					data.vc = 0;
					data.uv = 0;
					data.ip = 0;
					data.pv = 0;
					data.br = 0;
					data.stay = 0;
					//补全时间
					data.daytime = startDate.AddDays(i);
					backdata.Add(data);
				}
			}
			else if (prevdata.Count < backdata.Count)
			{
				int count = backdata.Count - prevdata.Count;
				DateTime startDate;
				//前数据集
				if (prevdata.Count > 0)
				{
					startDate = prevdata.Last().daytime.ToDate();
				}
				else
				{
					// With prev empty, the new rows start the day after prevmin.
					startDate = prevmin;
				}
				for (int i = 1; i <= count; i++)
				{
					FluxDate data = new FluxDate();
					//补全其它字段
					data.vc = 0;
					data.uv = 0;
					data.ip = 0;
					data.pv = 0;
					data.br = 0;
					data.stay = 0;
					//补全时间
					data.daytime = startDate.AddDays(i);
					prevdata.Add(data);
				}
			}
		}

		/// <summary>
		/// 计算补全同场景对话日期
		/// </summary>
		private void GetDateSameAreaChat(ref List<ChatDate> prevdata, ref List<ChatDate> backdata, DateTime prevmin, DateTime prevmax)
		{
			// Same date padding as the flux version, with the chat counters set to zero.
			if (prevdata.Count > backdata.Count)
			{
				int count = prevdata.Count - backdata.Count;
				DateTime startDate;
				//后数据集
				if (backdata.Count > 0)
				{
					startDate = backdata.Last().daytime.ToDate();
				}
				else
				{
					startDate = prevmax;
				}
				for (int i = 1; i <= count; i++)
				{
					ChatDate data = new ChatDate();
					//补全其它字段
					data.vc = 0;
					data.cc = 0;
					data.gcc = 0;
					data.bcc = 0;
					data.ecc = 0;
					data.vnm = 0;
					data.snm = 0;
					data.sna = 0;
					//补全时间
					data.daytime = startDate.AddDays(i);
					backdata.Add(data);
				}
			}
			else if (prevdata.Count < backdata.Count)
			{
				int count = backdata.Count - prevdata.Count;
				DateTime startDate;
				//前数据集
				if (prevdata.Count > 0)
				{
					startDate = prevdata.Last().daytime.ToDate();
				}
				else
				{
					startDate = prevmin;
				}
				for (int i = 1; i <= count; i++)
				{
					ChatDate data = new ChatDate();
					//补全其它字段
					data.vc = 0;
					data.cc = 0;
					data.gcc = 0;
					data.bcc = 0;
					data.ecc = 0;
					data.vnm = 0;
					data.snm = 0;
					data.sna = 0;
					//补全时间
					data.daytime = startDate.AddDays(i);
					prevdata.Add(data);
				}
			}

		}

		/// <summary>
		/// 计算补全同场景综合日期
		/// </summary>
		private void GetDateSameAreaColligate(ref List<ColligateDate> prevdata, ref List<ColligateDate> backdata, DateTime prevmin, DateTime prevmax)
		{
			// Same date padding as the flux version, with the colligate counters set to zero.
			if (prevdata.Count > backdata.Count)
			{
				int count = prevdata.Count - backdata.Count;
				DateTime startDate;
				//后数据集
				if (backdata.Count > 0)
				{
					startDate = backdata.Last().daytime.ToDate();
				}
				else
				{
					startDate = prevmax;
				}
				for (int i = 1; i <= count; i++)
				{
					ColligateDate data = new ColligateDate();
					//补全其它字段
					data.vc = 0;
					data.uv = 0;
					data.pv = 0;
					data.rc = 0;
					data.ic = 0;
					data.ec = 0;
					//补全时间
					data.daytime = startDate.AddDays(i);
					backdata.Add(data);
				}
			}
			else if (prevdata.Count < backdata.Count)
			{
				int count = backdata.Count - prevdata.Count;
				DateTime startDate;
				//前数据集
				if (prevdata.Count > 0)
				{
					startDate = prevdata.Last().daytime.ToDate();
				}
				else
				{
					startDate = prevmin;
				}
				for (int i = 1; i <= count; i++)
				{
					ColligateDate data = new ColligateDate();
					//补全其它字段
					data.vc = 0;
					data.uv = 0;
					data.pv = 0;
					data.rc = 0;
					data.ic = 0;
					data.ec = 0;
					//补全时间
					data.daytime = startDate.AddDays(i);
					prevdata.Add(data);
				}
			}

		}
	}
}

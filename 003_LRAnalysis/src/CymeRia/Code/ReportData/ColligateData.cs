/*
 * Builds a per-day summary for a date range. It first pre-fills one zeroed entry per calendar day,
 * then reads rows from a SQLite query bound to the start and end dates. Each row's six integer
 * counts, pipe-separated id list and turn-effect map are folded into the entry for that row's day.
 * The entries are then ordered, each is turned into text, and the pieces are joined into one
 * returned string. The rest of the class is thin static wrappers that cast object arguments to
 * concrete data, threading and report-model types, plus a static constructor that sets up shared
 * lists and counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CymeRia.Code.ReportModel;
using Newtonsoft.Json;
using C1.C1Zip;

namespace CymeRia.Code.ReportData;

public partial class ColligateData
{
	/// <summary>
	/// A string is returned even when the query fails. The exception is only logged, and whatever
	/// days were gathered up to that point are still emitted, including the zeroed pre-filled ones.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetIntegratedDayJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
	{
		StringBuilder sql = new StringBuilder();
		// The query text is fetched by number; its two parameters are bound below with the date
		// type, start first and end second.
		sql.Append((string)GetString(91000));
		SQLiteParameter[] parameters = new SQLiteParameter[]
		{
			new SQLiteParameter((string)GetString(18468), DbType.Date),
			new SQLiteParameter((string)GetString(16584), DbType.Date)
		};
		parameters[0].Value = dtStart;
		parameters[1].Value = dtEnd;
		Dictionary<DateTime, IntegratedDayTime> dicDay = new Dictionary<DateTime, IntegratedDayTime>();
		int i = 0;
		// Being a do-while, the body runs before the range check, so dtStart always gets an entry.
		// The keys are dtStart plus whole days, so they only coincide with the midnight keys built
		// from rows when dtStart has no time of day.
		do
		{
			IntegratedDayTime emptyDay = new IntegratedDayTime();
			O6SQKA1o6RSQuuS37jI(emptyDay, dtStart.AddDays(i));
			z2wBWI1uSpvTtN6s3WG(emptyDay, 0);
			TwZU0Z1yi550Vl7DyhV(emptyDay, 0);
			W5ujby1XF6IjMwaNb83(emptyDay, 0);
			lsMaqT16kdssVSvDfkD(emptyDay, 0);
			ABTv9r1w9xIHFArcT5s(emptyDay, 0);
			q0Hkbn1AgnBt01vbUVu(emptyDay, 0);
			// The list and dictionary are created here so that the later AddRange, ContainsKey and
			// indexer calls on a pre-filled day never meet null.
			emptyDay.listCid = new List<string>();
			emptyDay.turneffect = new Dictionary<int, int>();
			dicDay.Add(dtStart.AddDays(i), emptyDay);
			i++;
		}
		while (dtiDH01Y3cu18NQSKEO(dtStart.AddDays(i), dtEnd));
		try
		{
			string dbPath = (string)ySg9UD7vNCLlhu6MnSK();
			// The using blocks dispose the connection, command and reader even when an exception
			// leaves the read loop early.
			using (SQLiteConnection conn = new SQLiteConnection((string)KFuPxQ75noKV7qSdJsW(dbPath)))
			{
				conn.Open();
				using (SQLiteCommand cmd = new SQLiteCommand(conn))
				{
					cmd.CommandText = sql.ToString();
					cmd.CommandType = CommandType.Text;
					foreach (SQLiteParameter parameter in parameters)
					{
						cmd.Parameters.Add(parameter);
					}
					using (SQLiteDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// Each count starts at 0, and int.TryParse also writes 0 when the cell
							// text is not a whole number. For example, "" or "3.5" yields 0, so
							// such cells add nothing to the day.
							int value1 = 0;
							int value2 = 0;
							int value3 = 0;
							int value4 = 0;
							int value5 = 0;
							int value6 = 0;
							int.TryParse(sir8JR7QBC0V474JDn7(reader, GetString(22448)).ToString(), out value1);
							int.TryParse(sir8JR7QBC0V474JDn7(reader, GetString(17638)).ToString(), out value2);
							int.TryParse(sir8JR7QBC0V474JDn7(reader, GetString(12418)).ToString(), out value3);
							int.TryParse(sir8JR7QBC0V474JDn7(reader, GetString(26162)).ToString(), out value4);
							int.TryParse(sir8JR7QBC0V474JDn7(reader, GetString(26084)).ToString(), out value5);
							int.TryParse(sir8JR7QBC0V474JDn7(reader, GetString(84028)).ToString(), out value6);
							string cidText = sir8JR7QBC0V474JDn7(reader, GetString(12408)).ToString();
							string turnEffectText = sir8JR7QBC0V474JDn7(reader, GetString(22590)).ToString();
							Dictionary<int, int> turnEffect = GetTurnEffecatValue(turnEffectText);
							string dateText = sir8JR7QBC0V474JDn7(reader, GetString(23428)).ToString();
							// date stays DateTime.MinValue when the text is empty, and also when
							// it fails to parse, because TryParse writes MinValue on failure.
							DateTime date = DateTime.MinValue;
							if (dateText.Length > 0)
							{
								DateTime.TryParse(dateText, out date);
							}
							if (mPNdxW77iAjhcOEJIu8(date, DateTime.MinValue))
							{
								continue;
							}
							// The time of day is dropped, so a row stamped 14:35 lands on the
							// midnight key of its day.
							DateTime day = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
							if (dicDay.ContainsKey(day))
							{
								IntegratedDayTime item = dicDay[day];
								// Each call receives the item and the sum of a value read back
								// from that item plus this row's count. Several rows for the same
								// day therefore accumulate instead of overwriting one another.
								z2wBWI1uSpvTtN6s3WG(item, nhwTYEtjQaFxymu6Q6d(item) + value1);
								TwZU0Z1yi550Vl7DyhV(item, Glm1aOtIGirTFJ2R3LE(item) + value2);
								W5ujby1XF6IjMwaNb83(item, BupYZmtzZ5WWd9okQJp(item) + value3);
								lsMaqT16kdssVSvDfkD(item, bpKGR31xEN1tCju9Q0A(item) + value4);
								ABTv9r1w9xIHFArcT5s(item, HAqVfS1r1MvyHMLlNaq(item) + value5);
								q0Hkbn1AgnBt01vbUVu(item, StcdTK1gvZ8ka1VwdA5(item) + value6);
								// Blank id text is skipped, and RemoveEmptyEntries drops the empty
								// pieces, so "a||b" adds only a and b.
								if (cidText != null && ((string)aGWUCJ7KvvaP9sITBSq(cidText)).Length > 0)
								{
									item.listCid.AddRange((IEnumerable<string>)pIMZs61VhZT3KQhOnEe(cidText, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
								}
								// Running Distinct after every row keeps the list free of repeats.
								// For example, rows with "a|b" and then "b|c" leave a, b, c.
								item.listCid = item.listCid.Distinct().ToList();
								// Turn effects are merged by summing per key. For example, {1:2}
								// followed by {1:3, 4:1} gives {1:5, 4:1}.
								if (hKOtti7qNFNWWO7BHXx(turnEffect) > 0)
								{
									foreach (KeyValuePair<int, int> effect in turnEffect)
									{
										if (item.turneffect.ContainsKey(effect.Key))
										{
											item.turneffect[effect.Key] = item.turneffect[effect.Key] + effect.Value;
										}
										else
										{
											item.turneffect.Add(effect.Key, effect.Value);
										}
									}
								}
							}
							else
							{
								// A row whose day was not pre-filled still gets its own entry,
								// started from this row's values alone.
								IntegratedDayTime item = new IntegratedDayTime();
								O6SQKA1o6RSQuuS37jI(item, day);
								z2wBWI1uSpvTtN6s3WG(item, value1);
								TwZU0Z1yi550Vl7DyhV(item, value2);
								W5ujby1XF6IjMwaNb83(item, value3);
								lsMaqT16kdssVSvDfkD(item, value4);
								ABTv9r1w9xIHFArcT5s(item, value5);
								q0Hkbn1AgnBt01vbUVu(item, value6);
								item.listCid = new List<string>();
								if (cidText != null && ((string)aGWUCJ7KvvaP9sITBSq(cidText)).Length > 0)
								{
									item.listCid.AddRange((IEnumerable<string>)pIMZs61VhZT3KQhOnEe(cidText, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
								}
								item.listCid = item.listCid.Distinct().ToList();
								// The parsed dictionary itself is stored, not a copy, so later
								// rows for this day add into that same object.
								item.turneffect = turnEffect;
								dicDay.Add(day, item);
							}
						}
						// The reader is closed explicitly before the using block disposes it; the
						// connection is handled the same way below.
						reader.Close();
					}
				}
				conn.Close();
			}
		}
		catch (Exception ex)
		{
			// The error is logged with a looked-up prefix and not rethrown, so the caller cannot
			// tell a failed query from an empty one.
			MyDeBug.debug((string)GetString(91214) + ex.ToString());
		}
		// Entries are ordered by the value cm.mkaA4VrxUBqJmTki1tsy returns for each one. The
		// pre-fill loop guarantees at least one entry.
		List<IntegratedDayTime> listDay = dicDay.Values.ToList().OrderBy((IntegratedDayTime p) => cm.mkaA4VrxUBqJmTki1tsy(p)).ToList();
		// Each entry is converted to text by cm.anv.atq, and the pieces are joined with a
		// separator looked up by number.
		string items = string.Join((string)GetString(3692), listDay.Select(new Func<IntegratedDayTime, string>(cm.anv.atq)));
		// The joined items are wrapped between a looked-up prefix and suffix.
		return (string)GetString(6208) + items + (string)GetString(2604);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ColligateData()
	{
		Cc1Ph71LinT2v7tehYS();
		OS2rjX1eWeQd82GudxA(this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ColligateData()
	{
		// This runs once, before first use of the type. It makes the counters, the lock object and
		// the empty lists shared by every instance and thread.
		Cc1Ph71LinT2v7tehYS();
		_useThreadLine = 20;
		_eachThreadTimes = 3;
		o_SourceVisitors = new object();
		m_listIntegratedSourceDay = new List<IntegratedSourceDay>();
		m_listIntegratedDomainDay = new List<IntegratedDomainDay>();
		m_listIntegratedDepartmentDay = new List<IntegratedDepartmentDay>();
		m_listIntegratedAreaDay = new List<IntegratedAreaDay>();
		m_listIntegratedDayTime = new List<IntegratedDayTime>();
	}

	/// <summary>
	/// This call must be matched by ExitMonitor on the same object from the same thread.
	/// Monitor.Exit throws SynchronizationLockException when the lock is not held.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void EnterMonitor(object e)
	{
		Monitor.Enter(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ExitMonitor(object e)
	{
		Monitor.Exit(e);
	}

	/// <summary>
	/// These accessors throw InvalidCastException when the argument is not a ThreadDayParam; the
	/// hour accessors below behave the same way with ThreadHourParam.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime GetDayParamFrom(object e)
	{
		return ((ThreadDayParam)e).From;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime GetDayParamTo(object e)
	{
		return ((ThreadDayParam)e).To;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDayParamParam(object e)
	{
		return ((ThreadDayParam)e).Param;
	}

	/// <summary>
	/// Text is looked up by a numeric key and returned as object, so callers cast it to string.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetString(int e)
	{
		return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object AppendText(object e, object f)
	{
		return ((StringBuilder)e).Append((string)f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetLength(object e)
	{
		return ((string)e).Length;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetParameterValue(object e, object f)
	{
		((DbParameter)e).Value = f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object Concat3(object e, object f, object g)
	{
		return string.Concat((string)e, (string)f, (string)g);
	}

	/// <summary>
	/// The two arguments are passed in order to PublicClass.GetSQLiteConnectionString.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetConnectionString(object e, object f)
	{
		return PublicClass.GetSQLiteConnectionString((string)e, (string)f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void OpenConnection(object e)
	{
		((DbConnection)e).Open();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCommandText(object e, object f)
	{
		((DbCommand)e).CommandText = (string)f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ExecuteScalar(object e)
	{
		return ((DbCommand)e).ExecuteScalar();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetCommandType(object e, CommandType f)
	{
		((DbCommand)e).CommandType = f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetParameters(object e)
	{
		return ((SQLiteCommand)e).Parameters;
	}

	/// <summary>
	/// This returns the index at which the parameter was added to the collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int AddParameter(object e, object f)
	{
		return ((SQLiteParameterCollection)e).Add((SQLiteParameter)f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ExecuteReader(object e)
	{
		// The caller owns the returned reader and must close or dispose it.
		return ((SQLiteCommand)e).ExecuteReader();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDayParamWorker(object e)
	{
		return ((ThreadDayParam)e).Worker;
	}

	/// <summary>
	/// This only reads the flag; work stops only where a caller checks it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsCancellationPending(object e)
	{
		return ((BackgroundWorker)e).CancellationPending;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void CloseReader(object e)
	{
		((DbDataReader)e).Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void CloseConnection(object e)
	{
		((DbConnection)e).Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDayParamHandle(object e)
	{
		return ((ThreadDayParam)e).Handle;
	}

	/// <summary>
	/// Setting the handle releases any waiting thread, and the result is true on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool SetHandle(object e)
	{
		return ((EventWaitHandle)e).Set();
	}

	/// <summary>
	/// This returns false once the rows are exhausted, which ends a read loop.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool ReadReader(object e)
	{
		return ((DbDataReader)e).Read();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void DisposeObject(object e)
	{
		((IDisposable)e).Dispose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDayParamLockObject(object e)
	{
		return ((ThreadDayParam)e).LockObject;
	}

	/// <summary>
	/// This must be paired with CallUnlockObject on the same object so that LockObject and
	/// UnlockObject stay balanced.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void CallLockObject(object e)
	{
		LockObject(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime ToDateTime(object e)
	{
		return PublicClass.ToDateTime(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime ToDate(DateTime dt)
	{
		return PublicClass.ToDate_DT(dt);
	}

	/// <summary>
	/// This setter throws InvalidCastException unless the object is a ColligateDate; the count
	/// setters below require a Colligate.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDayTime(object e, DateTime value)
	{
		((ColligateDate)e).daytime = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetVc(object e, int value)
	{
		((Colligate)e).vc = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetUv(object e, int value)
	{
		((Colligate)e).uv = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetPv(object e, int value)
	{
		((Colligate)e).pv = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetRc(object e, int value)
	{
		((Colligate)e).rc = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetIc(object e, int value)
	{
		((Colligate)e).ic = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetEc(object e, int value)
	{
		((Colligate)e).ec = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool MoveNext(object e)
	{
		return ((IEnumerator)e).MoveNext();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void CallUnlockObject(object e)
	{
		UnlockObject(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object Concat2(object e, object f)
	{
		return string.Concat((string)e, (string)f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void WriteDebug(object e)
	{
		MyDeBug.debug((string)e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime GetHourParamFrom(object e)
	{
		return ((ThreadHourParam)e).From;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static DateTime GetHourParamTo(object e)
	{
		return ((ThreadHourParam)e).To;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetHourParamParam(object e)
	{
		return ((ThreadHourParam)e).Param;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetHourParamHourArray(object e)
	{
		return ((ThreadHourParam)e).HourArray;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ToDBArray(object e)
	{
		return PublicClass.ToDBArray((string[])e);
	}

	/// <summary>
	/// This returns the number of rows added to the DataSet.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int FillDataSet(object e, object f)
	{
		return ((DataAdapter)e).Fill((DataSet)f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void DisposeComponent(object e)
	{
		((Component)e).Dispose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetTables(object e)
	{
		return ((DataSet)e).Tables;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int GetCollectionCount(object e)
	{
		return ((InternalDataCollectionBase)e).Count;
	}

	/// <summary>
	/// The table is chosen by position; an index at or beyond the collection count throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetTable(object e, int f)
	{
		return ((DataTableCollection)e)[f];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetHourTime(object e, DateTime value)
	{
		((ColligateHour)e).hourtime = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ToDateTimeString(DateTime dt)
	{
		return PublicClass.ToDateTime_Str(dt);
	}

	/// <summary>
	/// The string argument is cast and stored as the hour text on a Colligate.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetHour(object e, object f)
	{
		((Colligate)e).hour = (string)f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetHourParamHandle(object e)
	{
		return ((ThreadHourParam)e).Handle;
	}
}

/*
 * Brings one month of Baidu quality-by-area report rows up to date. It reads a lock time for the
 * month, reads a TimeTaken value from the password-protected history database, and stops early
 * when that value already matches the start point. Otherwise it fetches the remaining days on
 * worker threads in slices of about six calendar days, handing each thread its bounds, the
 * BackgroundWorker and a ManualResetEvent. After every event is set, it reads the shared
 * m_listBaiduQualityArea list and writes it to the report database in one transaction under
 * SqliteHelper's write section. Last, it saves the TimeTaken value as the month's lock; worker
 * cancellation is polled between stages and per row.
 */
using LRAnalysis.Code.DataModel;
using LRAnalysis.Code.ReportModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using LRAnalysis.Code.Config;
using LRAnalysis.Code.DbHelper;
using System.ComponentModel;
using LRAnalysis.Code.Helpers;
using LRAnalysis.Code.ReportModel.Common;

namespace LRAnalysis.Code.ReportData
{
	public partial class BaiduQuality
	{
		/// <summary>
		/// Returns true when the month needs no work, or when every row was written and the lock
		/// saved. Returns false on cancellation, on a logged exception, or when an insert or update
		/// affects zero rows; in that last case the transaction is rolled back and nothing from
		/// this run is kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SyncBaiduQualityAreaData(DateTime dtMonth, BackgroundWorker worker)
		{
			DateTime dtStart = dtMonth;
			DateTime dtLock = DateTime.MinValue;

			// A stored lock later than DateTime.MinValue moves the fetch start forward to it and
			// switches rows near that time into merge mode below. A null or MinValue lock leaves
			// dtStart at dtMonth and dtLock at MinValue, which means plain inserts for every row.
			object lockValue = GetReportLock(dtMonth, ReportType.BaiduQualityArea, TimeType.Date);
			if (lockValue != null && (DateTime)lockValue > DateTime.MinValue)
			{
				dtStart = (DateTime)lockValue;
				dtLock = (DateTime)lockValue;
			}

			// Month bounds depend only on dtMonth's year and month, so a dtMonth on the 17th at
			// 14:30 still gives 00:00 on the 1st and 00:00 on the 1st of the following month.
			DateTime dtMonthStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
			DateTime dtMonthEnd = dtMonthStart.AddMonths(1);
			DateTime timeTaken = DateTime.MinValue;

			string querySql = BaiduQualitySql.CountBaiduQualityExecTimeSql;
			// Both parameter names are the first two entries GetDbFieldList returns for the date
			// field, bound to the month start and end for the exec-time query.
			SQLiteParameter[] queryParameters = new SQLiteParameter[]
			{
				new SQLiteParameter(ReportTp.GetDbFieldList(ReportTp.DateField.ToString())[0], DbType.Date),
				new SQLiteParameter(ReportTp.GetDbFieldList(ReportTp.DateField.ToString())[1], DbType.Date)
			};
			queryParameters[0].Value = dtMonthStart;
			queryParameters[1].Value = dtMonthEnd;

			#region 查询已同步时间
			try
			{
				// The timing record is kept in the history database, opened with its password, not
				// in the report database written later.
				using (SQLiteConnection pConnection = new SQLiteConnection(SqliteHelper.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
				{
					pConnection.ReadyOption();
					if (worker.CancellationPending)
					{
						pConnection.Close();
						return false;
					}
					using (SQLiteCommand pCommand1 = new SQLiteCommand(pConnection))
					{
						pCommand1.CommandText = BaiduQualitySql.CreateExecTimeTableSql;
						pCommand1.ExecuteNonQuery();
						pCommand1.CommandText = querySql;
						pCommand1.CommandType = CommandType.Text;
						foreach (SQLiteParameter parameter in queryParameters)
						{
							pCommand1.Parameters.Add(parameter);
						}
						using (SQLiteDataReader pReader1 = pCommand1.ExecuteReader())
						{
							// With no row, or an empty TimeTaken column, timeTaken stays
							// DateTime.MinValue; a NULL column reads as DBNull, whose ToString()
							// is empty, so the length test catches it too.
							if (pReader1.Read())
							{
								if (pReader1[ReportTp.TimeTakenField.ToString()] != null && pReader1[ReportTp.TimeTakenField.ToString()].ToString().Length > 0)
								{
									timeTaken = Convert.ToDateTime(pReader1[ReportTp.TimeTakenField.ToString()].ToString());
								}
							}
							pReader1.Close();
						}
					}

					// Equality means the month was already synced from this same start point, so
					// the method returns true without fetching. With no lock, dtStart is dtMonth
					// itself, so a TimeTaken equal to dtMonth also skips the work.
					if (timeTaken == dtStart)
					{
						pConnection.Close();
						return true;
					}

					if (worker.CancellationPending)
					{
						pConnection.Close();
						return false;
					}

					pConnection.Close();
				}
			}
			catch (Exception ex)
			{
				// A failure while reading the history database aborts before any thread is started
				// or row written.
				LogHelper.WriteLog(String.Format(LogHelper.ERRORMSG_SYNPACKAGE, ex.ToString()));
				return false;
			}
			#endregion

			#region 执行同步任务
			// Each slice ends at 23:59:59 on the day nDays after its start. From 00:00 on the 1st
			// this gives slices 1–6, 7–12, 13–18, 19–24 and 25–30. In a 31-day month the last
			// slice starts on the 31st; its end on the 5th of the next month is clamped to
			// dtMonthEnd, and the next start, one second later, ends the loop.
			int nDays = 5;
			// The shared result list is replaced before any thread starts, and the write stage
			// reads it only after WaitAll returns.
			m_listBaiduQualityArea = new List<BaiduQualityArea>();
			List<EventWaitHandle> waitHandles = new List<EventWaitHandle>();

			while (dtStart < dtMonthEnd)
			{
				DateTime dtNext = dtStart.AddDays(nDays);
				// Truncating to midnight, adding a day and subtracting a second gives the last
				// second of dtNext's calendar day. A start taken from a lock at 09:15 therefore
				// still ends on a day boundary, and the following slice starts at 00:00.
				DateTime dtDay = new DateTime(dtNext.Year, dtNext.Month, dtNext.Day, 0, 0, 0);
				dtDay = dtDay.AddDays(1);
				DateTime dtFinal = dtDay.AddSeconds(-1);
				// The clamped end equals dtMonthEnd itself, midnight on the next month's 1st,
				// keeping the final slice within the month.
				if (dtFinal > dtMonthEnd)
				{
					dtFinal = dtMonthEnd;
				}

				// Each thread gets its own unsignaled ManualResetEvent. The start, end, worker and
				// event travel as one Tuple because ParameterizedThreadStart takes a single
				// object.
				EventWaitHandle waitHandle = new ManualResetEvent(false);
				waitHandles.Add(waitHandle);

				Thread thread = new Thread(new ParameterizedThreadStart(ThreadGetBaiduQualityArea));
				thread.Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtStart, dtFinal, worker, waitHandle));

				dtStart = dtFinal.AddSeconds(1);
			}

			// WaitAll blocks until every event is set. It accepts at most 64 handles, and a month
			// fetched from its 1st produces at most six.
			WaitHandle[] waitAll = waitHandles.ToArray();
			WaitHandle.WaitAll(waitAll);

			// Cancellation is checked only after all threads finish, so a cancel during fetching
			// still waits for every slice before returning false.
			if (worker.CancellationPending)
			{
				return false;
			}
			#endregion

			#region 插入或更新数据
			try
			{
				// EnterWrite sits inside the try so the finally's ExitWrite runs on every later
				// exit, including the early returns after a rollback.
				SqliteHelper.EnterWrite();
				string dbFile = PublicClass.GetReportDbFile();

				StringBuilder selectSql = new StringBuilder();
				StringBuilder insertSql = new StringBuilder();
				StringBuilder updateSql = new StringBuilder();
				selectSql.Append(BaiduQualitySql.SelectBaiduQualityAreaSql);
				insertSql.Append(BaiduQualitySql.InsertBaiduQualityAreaSql);
				updateSql.Append(BaiduQualitySql.UpdateBaiduQualityAreaSql);

				using (SQLiteConnection pConnection = new SQLiteConnection(SqliteHelper.GetConnectionString(dbFile)))
				{
					pConnection.ReadyOption();

					SQLiteTransaction pTransaction;
					using (SQLiteCommand pCommand = new SQLiteCommand(pConnection))
					{
						pCommand.CommandText = BaiduQualitySql.CreateBaiduQualityAreaTableSql;
						pCommand.ExecuteNonQuery();
					}

					pTransaction = pConnection.BeginTransaction();
					// Every row goes through this one transaction, so any rollback below discards
					// all inserts and updates made in this run.
					foreach (var item in m_listBaiduQualityArea)
					{
						bool isNew = true;
						if (worker.CancellationPending)
						{
							pTransaction.Rollback();
							pConnection.Close();
							return false;
						}

						// Rows dated more than one day after the lock are inserted directly, while
						// rows up to one day after it may already be stored and are merged. With a
						// lock at 00:00 on the 10th, a row for the 11th at 00:00 is not later than
						// dtLock.AddDays(1) and is merged, while a row for the 12th is inserted.
						if (dtLock == DateTime.MinValue || dtLock.AddDays(1) < item.Date)
						{
							using (SQLiteCommand pCommandInsert = new SQLiteCommand(pConnection))
							{
								pCommandInsert.Transaction = pTransaction;
								pCommandInsert.CommandText = insertSql.ToString();
								pCommandInsert.CommandType = CommandType.Text;
								pCommandInsert.Parameters.AddWithValue(ReportTp.DateField.ToString(), item.Date);
								pCommandInsert.Parameters.AddWithValue(ReportTp.ImpressionsField.ToString(), item.Impressions);
								pCommandInsert.Parameters.AddWithValue(ReportTp.ClickField.ToString(), item.Click);
								pCommandInsert.Parameters.AddWithValue(ReportTp.CostField.ToString(), item.Cost);
								pCommandInsert.Parameters.AddWithValue(ReportTp.CvField.ToString(), item.Cv);
								pCommandInsert.Parameters.AddWithValue(ReportTp.PvField.ToString(), item.Pv);
								pCommandInsert.Parameters.AddWithValue(ReportTp.UvField.ToString(), item.Uv);
								pCommandInsert.Parameters.AddWithValue(ReportTp.IpField.ToString(), item.Ip);
								pCommandInsert.Parameters.AddWithValue(ReportTp.BounceField.ToString(), item.Bounce);
								pCommandInsert.Parameters.AddWithValue(ReportTp.DirectCvField.ToString(), item.DirectCv);
								pCommandInsert.Parameters.AddWithValue(ReportTp.IndirectCvField.ToString(), item.IndirectCv);
								pCommandInsert.Parameters.AddWithValue(ReportTp.VisitsField.ToString(), item.Visits);
								pCommandInsert.Parameters.AddWithValue(ReportTp.AvgPagesField.ToString(), item.AvgPages);
								pCommandInsert.Parameters.AddWithValue(ReportTp.AvgStayTimeField.ToString(), item.AvgStayTime);
								pCommandInsert.Parameters.AddWithValue(ReportTp.OrderCountField.ToString(), item.OrderCount);
								pCommandInsert.Parameters.AddWithValue(ReportTp.CityNameField.ToString(), item.CityName);

								int okNumber = pCommandInsert.ExecuteNonQuery();
								pCommandInsert.Parameters.Clear();

								// Zero affected rows rolls back the whole batch and reports
								// failure.
								if (okNumber == 0)
								{
									pTransaction.Rollback();
									pConnection.Close();
									return false;
								}
							}
						}
						else
						{
							// An existing row is matched on the item's date together with its city
							// name.
							SQLiteParameter[] selectParameters = new SQLiteParameter[]
							{
								new SQLiteParameter(ReportTp.DateField.ToString(), DbType.Date),
								new SQLiteParameter(ReportTp.CityNameField.ToString(), DbType.String)
							};
							selectParameters[0].Value = item.Date;
							selectParameters[1].Value = item.CityName;

							using (SQLiteCommand pCommandSelect = new SQLiteCommand(pConnection))
							{
								pCommandSelect.Transaction = pTransaction;
								pCommandSelect.CommandText = selectSql.ToString();
								pCommandSelect.CommandType = CommandType.Text;
								foreach (SQLiteParameter parameter in selectParameters)
								{
									pCommandSelect.Parameters.Add(parameter);
								}
								using (SQLiteDataReader pReader = pCommandSelect.ExecuteReader())
								{
									if (pReader.Read())
									{
										isNew = false;

										// TryParse leaves 0 in its out value when parsing fails,
										// so an empty or unparsable stored value adds nothing.
										decimal impressions, click, cost, cv, pv, uv, ip, bounce, directCv, indirectCv, visits, avgPages, avgStayTime;
										int orderCount;
										decimal.TryParse(pReader[ReportTp.ImpressionsField.ToString()].ToString(), out impressions);
										decimal.TryParse(pReader[ReportTp.ClickField.ToString()].ToString(), out click);
										decimal.TryParse(pReader[ReportTp.CostField.ToString()].ToString(), out cost);
										decimal.TryParse(pReader[ReportTp.CvField.ToString()].ToString(), out cv);
										decimal.TryParse(pReader[ReportTp.PvField.ToString()].ToString(), out pv);
										decimal.TryParse(pReader[ReportTp.UvField.ToString()].ToString(), out uv);
										decimal.TryParse(pReader[ReportTp.IpField.ToString()].ToString(), out ip);
										decimal.TryParse(pReader[ReportTp.BounceField.ToString()].ToString(), out bounce);
										decimal.TryParse(pReader[ReportTp.DirectCvField.ToString()].ToString(), out directCv);
										decimal.TryParse(pReader[ReportTp.IndirectCvField.ToString()].ToString(), out indirectCv);
										decimal.TryParse(pReader[ReportTp.VisitsField.ToString()].ToString(), out visits);
										decimal.TryParse(pReader[ReportTp.AvgPagesField.ToString()].ToString(), out avgPages);
										decimal.TryParse(pReader[ReportTp.AvgStayTimeField.ToString()].ToString(), out avgStayTime);
										int.TryParse(pReader[ReportTp.OrderCountField.ToString()].ToString(), out orderCount);

										// Stored values are added onto the fetched item, so the
										// update writes the sum of both. The two average fields
										// are summed the same way as the counters.
										item.Impressions += impressions;
										item.Click += click;
										item.Cost += cost;
										item.Cv += cv;
										item.Pv += pv;
										item.Uv += uv;
										item.Ip += ip;
										item.Bounce += bounce;
										item.DirectCv += directCv;
										item.IndirectCv += indirectCv;
										item.Visits += visits;
										item.AvgPages += avgPages;
										item.AvgStayTime += avgStayTime;
										item.OrderCount += orderCount;
									}
									pReader.Close();
								}
							}

							// No stored row for this date and city means the item is inserted
							// unchanged.
							if (isNew)
							{
								using (SQLiteCommand pCommandInsert = new SQLiteCommand(pConnection))
								{
									pCommandInsert.Transaction = pTransaction;
									pCommandInsert.CommandText = insertSql.ToString();
									pCommandInsert.CommandType = CommandType.Text;
									pCommandInsert.Parameters.AddWithValue(ReportTp.DateField.ToString(), item.Date);
									pCommandInsert.Parameters.AddWithValue(ReportTp.ImpressionsField.ToString(), item.Impressions);
									pCommandInsert.Parameters.AddWithValue(ReportTp.ClickField.ToString(), item.Click);
									pCommandInsert.Parameters.AddWithValue(ReportTp.CostField.ToString(), item.Cost);
									pCommandInsert.Parameters.AddWithValue(ReportTp.CvField.ToString(), item.Cv);
									pCommandInsert.Parameters.AddWithValue(ReportTp.PvField.ToString(), item.Pv);
									pCommandInsert.Parameters.AddWithValue(ReportTp.UvField.ToString(), item.Uv);
									pCommandInsert.Parameters.AddWithValue(ReportTp.IpField.ToString(), item.Ip);
									pCommandInsert.Parameters.AddWithValue(ReportTp.BounceField.ToString(), item.Bounce);
									pCommandInsert.Parameters.AddWithValue(ReportTp.DirectCvField.ToString(), item.DirectCv);
									pCommandInsert.Parameters.AddWithValue(ReportTp.IndirectCvField.ToString(), item.IndirectCv);
									pCommandInsert.Parameters.AddWithValue(ReportTp.VisitsField.ToString(), item.Visits);
									pCommandInsert.Parameters.AddWithValue(ReportTp.AvgPagesField.ToString(), item.AvgPages);
									pCommandInsert.Parameters.AddWithValue(ReportTp.AvgStayTimeField.ToString(), item.AvgStayTime);
									pCommandInsert.Parameters.AddWithValue(ReportTp.OrderCountField.ToString(), item.OrderCount);
									pCommandInsert.Parameters.AddWithValue(ReportTp.CityNameField.ToString(), item.CityName);

									int okNumber = pCommandInsert.ExecuteNonQuery();
									pCommandInsert.Parameters.Clear();

									if (okNumber == 0)
									{
										pTransaction.Rollback();
										pConnection.Close();
										return false;
									}
								}
							}
							else
							{
								// The update writes the merged totals; if it matches no row, the
								// batch is rolled back and false is returned.
								using (SQLiteCommand pCommandUpdate = new SQLiteCommand(pConnection))
								{
									pCommandUpdate.Transaction = pTransaction;
									pCommandUpdate.CommandText = updateSql.ToString();
									pCommandUpdate.CommandType = CommandType.Text;
									pCommandUpdate.Parameters.AddWithValue(ReportTp.DateField.ToString(), item.Date);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.ImpressionsField.ToString(), item.Impressions);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.ClickField.ToString(), item.Click);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.CostField.ToString(), item.Cost);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.CvField.ToString(), item.Cv);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.PvField.ToString(), item.Pv);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.UvField.ToString(), item.Uv);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.IpField.ToString(), item.Ip);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.BounceField.ToString(), item.Bounce);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.DirectCvField.ToString(), item.DirectCv);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.IndirectCvField.ToString(), item.IndirectCv);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.VisitsField.ToString(), item.Visits);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.AvgPagesField.ToString(), item.AvgPages);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.AvgStayTimeField.ToString(), item.AvgStayTime);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.OrderCountField.ToString(), item.OrderCount);
									pCommandUpdate.Parameters.AddWithValue(ReportTp.CityNameField.ToString(), item.CityName);

									int okNumber = pCommandUpdate.ExecuteNonQuery();
									pCommandUpdate.Parameters.Clear();

									if (okNumber == 0)
									{
										pTransaction.Rollback();
										pConnection.Close();
										return false;
									}
								}
							}
						}
					}
					// Commit is reached only after every item succeeded. An exception before it is
					// logged and returns false without committing.
					pTransaction.Commit();

					pConnection.Close();
				}
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog(String.Format(LogHelper.ERRORMSG_SYNPACKAGE, ex.ToString()));
				return false;
			}
			finally
			{
				// Releases the write section taken by EnterWrite, whichever path left the try.
				SqliteHelper.ExitWrite();
			}
			#endregion

			#region 更新锁定耗时
			// The lock is saved with the timeTaken read from the history database at the start,
			// and only after a successful commit. Every earlier return leaves the lock unchanged.
			SaveReportLockSql(dtMonth, SqliteConfig.ReportType.BaiduQualityArea.ToString(), timeTaken);
			#endregion
			return true;
		}
	}
}

/*
 * Brings one month's per-day operator chat quality report up to date. It reads the last sync point
 * and the newest chat time from the history database. If there is anything newer, it splits the
 * rest of the month into ranges of about ten days, each handed to its own thread. Once every
 * thread has signalled, the OperatorChatDay items in m_listOperatorChatDay are written to the
 * report database in one transaction under the report lock. New days are inserted, and days that
 * already have a row are added to it; the newest chat time is then saved as the month's sync time.
 * A false result means cancellation, an exception or a write that changed no row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis.Code.ReportData
{
	/// <summary>
	/// all operators isangage quality.硬指标 display
	/// </summary>
	public partial class AllOperatorData
	{
		/// <summary>
		/// update dtMonth month operator conversation DataTable.
		/// </summary>
		/// <param name="dtMonth"></param>
		/// <param name="worker"></param>
		/// <returns></returns>
		public Boolean SyncOperatorChatData(DateTime dtMonth, System.ComponentModel.BackgroundWorker worker)
		{
			// Collection starts at dtMonth by default; lastDayTime staying at MinValue marks that
			// no earlier sync exists, which later sends every day down the plain insert path.
			DateTime beginTime = dtMonth;
			DateTime lastDayTime = DateTime.MinValue;

			//last synchronized time of this month.
			Object obj = PublicClass.GetLastSyncTime(dtMonth, ReportType.OperatorQuality, TimeType.Date);
			// A stored sync time moves the collection start forward and is also kept in
			// lastDayTime, which later decides whether a day must be merged with a row already in
			// the report.
			if (obj != null && (DateTime)obj != DateTime.MinValue)
			{
				beginTime = (DateTime)obj;
				lastDayTime = (DateTime)obj;
			}

			// The month runs from midnight of its first day up to midnight of the next month's
			// first day; any dtMonth in March gives Mar 1 00:00 and Apr 1 00:00.
			DateTime monthBegin = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
			DateTime monthEnd = monthBegin.AddMonths(1);
			DateTime lastChatTime = DateTime.MinValue;
			String strSql1 = "select max(timebeg) as dt from chat where site = @Site";
			SQLiteParameter[] paras = new SQLiteParameter[] {
				new SQLiteParameter("@DateBegin", System.Data.DbType.Date),
				new SQLiteParameter("@DateEnd", System.Data.DbType.Date)
			};
			paras[0].Value = monthBegin;
			paras[1].Value = monthEnd;

			try
			{
				// The history database is opened with the file and password from PublicClass; this
				// connection is used only for the newest-chat check and is closed before any
				// worker thread starts.
				using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
				{
					// open the connection
					conn.Open();

					// Cancellation is checked before the query so a cancelled run returns false
					// without reading anything.
					if (worker.CancellationPending)
					{
						conn.Close();
						return false;
					}
					using (SQLiteCommand cmd = new SQLiteCommand(conn))
					{
						cmd.CommandText = "";
						cmd.ExecuteNonQuery();
						cmd.CommandText = strSql1;
						cmd.CommandType = System.Data.CommandType.Text;
						foreach (SQLiteParameter p in paras)
						{
							cmd.Parameters.Add(p);
						}
						using (SQLiteDataReader reader = cmd.ExecuteReader())
						{
							//found then get it's date.
							if (reader.Read())
							{
								// Only a positive value is converted; otherwise lastChatTime stays
								// at MinValue.
								if (reader["dt"] != null && int.Parse(reader["dt"].ToString()) > 0)
								{
									lastChatTime = PublicClass.GetDateTimeFromUnixTimeStamp(reader["dt"].ToString());
								}
							}
							reader.Close();
						}
					}

					//nothing new since last synchronization.
					if (lastChatTime == beginTime)
					{
						// Returning true here reports success without starting threads, touching
						// the report database or changing the stored sync time.
						conn.Close();
						return true;
					}

					if (worker.CancellationPending)
					{
						conn.Close();
						return false;
					}
					// close the connection
					conn.Close();
				}
			}
			catch (Exception e)
			{
				// Any error during the check is logged and reported as false before any thread
				// starts, so the report database is left as it was.
				PublicClass.ShowMsgAndLog("SyncOperatorChatData:" + e.ToString());
				return false;
			}

			//how many days one thread collects.
			int daysPerThread = 10;

			//collected data is stored temp on memory, then output.
			m_listOperatorChatDay = new List<OperatorChatDay>();

			//one thread collects some days and signals its event when done.
			List<EventWaitHandle> eventList = new List<EventWaitHandle>();
			// Each pass covers one range and starts one thread; from Mar 1 00:00 the ranges are
			// Mar 1 to Mar 11 23:59:59, Mar 12 to Mar 22 23:59:59, and Mar 23 to Apr 1 00:00,
			// after which beginTime passes monthEnd.
			while (beginTime < monthEnd)
			{
				DateTime endTime = beginTime.AddDays(daysPerThread);
				// The end is cut to midnight and moved to the last second of that day, so a range
				// always ends at a day boundary; a start of Mar 5 10:30 gives Mar 15 10:30, then
				// Mar 15 00:00, then Mar 15 23:59:59.
				endTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, 0, 0, 0);
				endTime = endTime.AddDays(1);
				endTime = endTime.AddSeconds(-1);
				// The last range is clipped so no thread reads past the month.
				if (endTime > monthEnd)
				{
					endTime = monthEnd;
				}

				// Each thread gets its own unsignalled event, and the list of these events is what
				// the wait below blocks on.
				ManualResetEvent doneCurEvent = new ManualResetEvent(false);
				eventList.Add(doneCurEvent);
				Thread t12 = new Thread(new ParameterizedThreadStart(
					ThreadGetOperatorDataDay));
				// The tuple carries the range start, range end, the worker for cancellation checks
				// and the event for that thread.
				t12.Start(new System.Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, EventWaitHandle>(beginTime, endTime, worker, doneCurEvent));

				//after thread start, then jump forward.
				beginTime = endTime.AddSeconds(1);
			}

			// Wait for all threads to signal.
			WaitHandle[] waitHandle = eventList.ToArray();
			// The calling thread blocks until every event is set, so m_listOperatorChatDay is only
			// read after every range's thread has finished; a month started on its first day
			// yields three events.
			WaitHandle.WaitAll(waitHandle);

			// A cancellation seen after collection discards the collected days: nothing is written
			// and the sync time is not moved.
			if (worker.CancellationPending)
			{
				return false;
			}

			try
			{
				try
				{
					// The report lock is held for the whole write; the finally below releases it
					// on every exit from this block, including the rollback returns.
					PublicClass.EnterReportLock();
					String reportFile = PublicClass.GetReportDataFile();
					StringBuilder sbSelect = new StringBuilder();
					StringBuilder sbInsert = new StringBuilder();
					StringBuilder sbUpdate = new StringBuilder();
					sbSelect.Append("");
					sbInsert.Append("");
					sbUpdate.Append("");
					using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(reportFile)))
					{
						// open the connection
						conn.Open();

						SQLiteTransaction tran;
						using (SQLiteCommand cmd1 = new SQLiteCommand(conn))
						{
							cmd1.CommandText = "";
							cmd1.ExecuteNonQuery();
						}

						// All days are written in one transaction, so any failure or cancellation
						// undoes every row this run has written.
						tran = conn.BeginTransaction();
						foreach (OperatorChatDay chatDay in m_listOperatorChatDay)
						{
							// bNoRecord stays true unless the select below finds a row, and is
							// only consulted on the merge path.
							Boolean bNoRecord = true;
							if (worker.CancellationPending)
							{
								tran.Rollback();
								conn.Close();
								return false;
							}

							//in new day, just need insert new day's rec.
							if (lastDayTime == DateTime.MinValue ||
								lastDayTime.AddDays(1) < chatDay.DateDay)
							{
								// A day goes straight to insert when there was no earlier sync or
								// it lies more than one day after the last sync time; with
								// lastDayTime Mar 5 10:30, Mar 6 is merged (Mar 6 00:00 is not
								// after Mar 6 10:30) while Mar 7 is inserted.
								SQLiteParameter[] paras2b = new SQLiteParameter[] {
									new SQLiteParameter("@DateDay", System.Data.DbType.Date),
									new SQLiteParameter("@Site", System.Data.DbType.String),
									new SQLiteParameter("@OperatorChatDay_InGood", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_OutGood", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_InNormal", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_OutNormal", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_TaskF", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_TaskA", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_SF0", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_SSA", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_OutBad", System.Data.DbType.Int32),
									new SQLiteParameter("@OperatorChatDay_InBad", System.Data.DbType.Int32),
									new SQLiteParameter("@TaskTE", System.Data.DbType.String),
									new SQLiteParameter("@TaskEval", System.Data.DbType.String)
								};
								paras2b[0].Value = chatDay.DateDay;
								paras2b[1].Value = chatDay.Site;
								paras2b[2].Value = chatDay.InGood;
								paras2b[3].Value = chatDay.OutGood;
								paras2b[4].Value = chatDay.InNormal;
								paras2b[5].Value = chatDay.OutNormal;
								paras2b[6].Value = chatDay.TaskF;
								paras2b[7].Value = chatDay.TaskA;
								paras2b[8].Value = chatDay.SF0;
								paras2b[9].Value = chatDay.SSA;
								paras2b[10].Value = chatDay.OutBad;
								paras2b[11].Value = chatDay.InBad;
								// The turneffect and evaluation dictionaries are stored as TaskTE
								// and TaskEval text through these helpers and are read back with
								// GetTurnEffecatValue and GetEvaluationValue on the merge path.
								paras2b[12].Value = GetTurnEffectResult(chatDay.turneffect);
								paras2b[13].Value = GetEvaluationResult(chatDay.evaluation);

								using (SQLiteCommand cmd2b = new SQLiteCommand(conn))
								{
									cmd2b.Transaction = tran;
									cmd2b.CommandText = sbInsert.ToString();
									cmd2b.CommandType = System.Data.CommandType.Text;
									foreach (SQLiteParameter p in paras2b)
									{
										cmd2b.Parameters.Add(p);
									}

									// An insert that changes no row rolls back the whole month and
									// reports false.
									int ret2 = cmd2b.ExecuteNonQuery();
									cmd2b.Parameters.Clear();

									//nothing inserted, give up.
									if (ret2 == 0)
									{
										tran.Rollback();
										conn.Close();
										return false;
									}
								}
							}
							else
							{
								//we need sum with exists record
								SQLiteParameter[] paras2b = new SQLiteParameter[] {
									new SQLiteParameter("@DateDay", System.Data.DbType.Date),
									new SQLiteParameter("@Site", System.Data.DbType.String)
								};

								//get original data.
								paras2b[0].Value = chatDay.DateDay;
								paras2b[1].Value = chatDay.Site;

								using (SQLiteCommand cmd2b = new SQLiteCommand(conn))
								{
									cmd2b.Transaction = tran;

									// The select looks up the stored row for the same DateDay and
									// Site so its counts can be added to the new ones.
									cmd2b.CommandText = sbSelect.ToString();
									cmd2b.CommandType = System.Data.CommandType.Text;
									foreach (SQLiteParameter p in paras2b)
									{
										cmd2b.Parameters.Add(p);
									}

									using (SQLiteDataReader reader = cmd2b.ExecuteReader())
									{
										if (reader.Read())
										{
											bNoRecord = false;
											// TryParse sets its output to 0 when parsing fails, so
											// an empty or unreadable column adds nothing to the
											// totals.
											int OperatorChatDay_InGood = 0;
											int OperatorChatDay_OutGood = 0;
											int OperatorChatDay_InNormal = 0;
											int OperatorChatDay_OutNormal = 0;
											int OperatorChatDay_TaskF = 0;
											int OperatorChatDay_TaskA = 0;
											int OperatorChatDay_SF0 = 0;
											int OperatorChatDay_SSA = 0;
											int OperatorChatDay_OutBad = 0;
											int OperatorChatDay_InBad = 0;
											Int32.TryParse(reader["OperatorChatDay_InGood"].ToString(), out OperatorChatDay_InGood);
											Int32.TryParse(reader["OperatorChatDay_OutGood"].ToString(), out OperatorChatDay_OutGood);
											Int32.TryParse(reader["OperatorChatDay_InNormal"].ToString(), out OperatorChatDay_InNormal);
											Int32.TryParse(reader["OperatorChatDay_OutNormal"].ToString(), out OperatorChatDay_OutNormal);
											Int32.TryParse(reader["OperatorChatDay_TaskF"].ToString(), out OperatorChatDay_TaskF);
											Int32.TryParse(reader["OperatorChatDay_TaskA"].ToString(), out OperatorChatDay_TaskA);
											Int32.TryParse(reader["OperatorChatDay_SF0"].ToString(), out OperatorChatDay_SF0);
											Int32.TryParse(reader["OperatorChatDay_SSA"].ToString(), out OperatorChatDay_SSA);
											Int32.TryParse(reader["OperatorChatDay_OutBad"].ToString(), out OperatorChatDay_OutBad);
											Int32.TryParse(reader["OperatorChatDay_InBad"].ToString(), out OperatorChatDay_InBad);

											string temp = reader["TaskTE"].ToString();
											// Stored turn-effect counts are merged by key: a
											// matching key is summed and a new key is added, so
											// chatDay {1:2} with stored {1:3, 2:1} becomes {1:5,
											// 2:1}.
											Dictionary<int, int> dic_aty = GetTurnEffecatValue(temp);
											if (dic_aty.Count > 0)
											{
												foreach (KeyValuePair<int, int> kvp in dic_aty)
												{
													Boolean bContainKey = chatDay.turneffect.ContainsKey(kvp.Key);
													if (!bContainKey)
													{
														chatDay.turneffect.Add(kvp.Key, kvp.Value);
														continue;
													}
													chatDay.turneffect[kvp.Key] = chatDay.turneffect[kvp.Key] + kvp.Value;
												}
											}

											string temp2 = reader["TaskEval"].ToString();
											// Evaluation counts are merged the same way, keyed by
											// string.
											System.Collections.Generic.Dictionary<string, int> dic_eval = GetEvaluationValue(temp2);
											if (dic_eval.Count > 0)
											{
												foreach (KeyValuePair<string, int> kvp3 in dic_eval)
												{
													Boolean bContainKey = chatDay.evaluation.ContainsKey(kvp3.Key);
													if (!bContainKey)
													{
														chatDay.evaluation.Add(kvp3.Key, kvp3.Value);
														continue;
													}
													chatDay.evaluation[kvp3.Key] = chatDay.evaluation[kvp3.Key] + kvp3.Value;
												}
											}

											// After these sums chatDay holds the combined totals,
											// which the update below writes back over the stored
											// row.
											chatDay.InGood = chatDay.InGood + OperatorChatDay_InGood;
											chatDay.OutGood = chatDay.OutGood + OperatorChatDay_OutGood;
											chatDay.InNormal = chatDay.InNormal + OperatorChatDay_InNormal;
											chatDay.OutNormal = chatDay.OutNormal + OperatorChatDay_OutNormal;
											chatDay.TaskF = chatDay.TaskF + OperatorChatDay_TaskF;
											chatDay.TaskA = chatDay.TaskA + OperatorChatDay_TaskA;
											chatDay.SF0 = chatDay.SF0 + OperatorChatDay_SF0;
											chatDay.SSA = chatDay.SSA + OperatorChatDay_SSA;
											chatDay.OutBad = chatDay.OutBad + OperatorChatDay_OutBad;
											chatDay.InBad = chatDay.InBad + OperatorChatDay_InBad;
										}
										reader.Close();
									}
								}

								//if no data, insert it.
								if (bNoRecord)
								{
									// When the select finds no row, the day is inserted exactly as
									// on the new-day path, with its own counts only.
									SQLiteParameter[] paras2a = new SQLiteParameter[] {
										new SQLiteParameter("@DateDay", System.Data.DbType.Date),
										new SQLiteParameter("@Site", System.Data.DbType.String),
										new SQLiteParameter("@OperatorChatDay_InGood", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_OutGood", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_InNormal", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_OutNormal", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_TaskF", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_TaskA", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_SF0", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_SSA", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_OutBad", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_InBad", System.Data.DbType.Int32),
										new SQLiteParameter("@TaskTE", System.Data.DbType.String),
										new SQLiteParameter("@TaskEval", System.Data.DbType.String)
									};

									paras2a[0].Value = chatDay.DateDay;
									paras2a[1].Value = chatDay.Site;
									paras2a[2].Value = chatDay.InGood;
									paras2a[3].Value = chatDay.OutGood;
									paras2a[4].Value = chatDay.InNormal;
									paras2a[5].Value = chatDay.OutNormal;
									paras2a[6].Value = chatDay.TaskF;
									paras2a[7].Value = chatDay.TaskA;
									paras2a[8].Value = chatDay.SF0;
									paras2a[9].Value = chatDay.SSA;
									paras2a[10].Value = chatDay.OutBad;
									paras2a[11].Value = chatDay.InBad;
									paras2a[12].Value = GetTurnEffectResult(chatDay.turneffect);
									paras2a[13].Value = GetEvaluationResult(chatDay.evaluation);

									using (SQLiteCommand cmd2a = new SQLiteCommand(conn))
									{
										cmd2a.Transaction = tran;
										cmd2a.CommandText = sbInsert.ToString();
										cmd2a.CommandType = System.Data.CommandType.Text;
										foreach (SQLiteParameter p in paras2a)
										{
											cmd2a.Parameters.Add(p);
										}
										int ret2 = cmd2a.ExecuteNonQuery();
										cmd2a.Parameters.Clear();

										if (ret2 == 0)
										{
											tran.Rollback();
											conn.Close();
											return false;
										}
									}
								}
								else
								{
									//record exists, update it with the summed values.
									SQLiteParameter[] paras2c = new SQLiteParameter[] {
										new SQLiteParameter("@DateDay", System.Data.DbType.Date),
										new SQLiteParameter("@Site", System.Data.DbType.String),
										new SQLiteParameter("@OperatorChatDay_InGood", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_OutGood", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_InNormal", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_OutNormal", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_TaskF", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_TaskA", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_SF0", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_SSA", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_OutBad", System.Data.DbType.Int32),
										new SQLiteParameter("@OperatorChatDay_InBad", System.Data.DbType.Int32),
										new SQLiteParameter("@TaskTE", System.Data.DbType.String),
										new SQLiteParameter("@TaskEval", System.Data.DbType.String)
									};

									// The update carries the summed counts and the merged
									// dictionaries, and uses DateDay and Site to match the row.
									paras2c[0].Value = chatDay.DateDay;
									paras2c[1].Value = chatDay.Site;
									paras2c[2].Value = chatDay.InGood;
									paras2c[3].Value = chatDay.OutGood;
									paras2c[4].Value = chatDay.InNormal;
									paras2c[5].Value = chatDay.OutNormal;
									paras2c[6].Value = chatDay.TaskF;
									paras2c[7].Value = chatDay.TaskA;
									paras2c[8].Value = chatDay.SF0;
									paras2c[9].Value = chatDay.SSA;
									paras2c[10].Value = chatDay.OutBad;
									paras2c[11].Value = chatDay.InBad;
									paras2c[12].Value = GetTurnEffectResult(chatDay.turneffect);
									paras2c[13].Value = GetEvaluationResult(chatDay.evaluation);

									using (SQLiteCommand cmd2c = new SQLiteCommand(conn))
									{
										cmd2c.Transaction = tran;
										cmd2c.CommandText = sbUpdate.ToString();
										cmd2c.CommandType = System.Data.CommandType.Text;
										foreach (SQLiteParameter p in paras2c)
										{
											cmd2c.Parameters.Add(p);
										}
										int ret3 = cmd2c.ExecuteNonQuery();
										cmd2c.Parameters.Clear();

										// An update that matches no row rolls back the whole month
										// and reports false.
										if (ret3 == 0)
										{
											tran.Rollback();
											conn.Close();
											return false;
										}
									}
								}
							}
						}
						// The commit runs only after every day has been written without a zero-row
						// result or a cancellation.
						tran.Commit();
						conn.Close();
					}
				}
				catch (Exception ex)
				{
					// An exception while writing is logged and reported as false; the sync time is
					// not saved, so the next run does not start from this point.
					PublicClass.ShowMsgAndLog("SyncOperatorChatData:" + ex.ToString());
					return false;
				}
			}
			finally
			{
				// Releasing here pairs with EnterReportLock on every path out of the write block.
				PublicClass.ExitReportLock();
			}

			// This line runs only after a successful commit, so the saved time is the newest chat
			// time found before collection began.
			PublicClass.SetLastSyncTime(dtMonth, "m_lastOperatorChatDayMonthTime", lastChatTime);

			return true;
		}

	}
}

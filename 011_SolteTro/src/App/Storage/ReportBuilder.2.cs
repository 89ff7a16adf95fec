/*
 * Reads visit records from the SQLite records database for a day range and returns them either as
 * filter-option lists or as a filled typed dataset. Both methods follow the same steps: truncate
 * the bounds to midnight, call qkPpMinwlxSrhu4CyrnQ, open a connection from
 * Conn.ConnDZWeiTools_SQLITE_Records, run one parameterized query inside a transaction, and
 * dispose the reader, command, transaction and connection in reverse order. Any exception goes to
 * FileDbHelpr.ExpTextLogjia, and whatever result was built so far is still returned. Each finally
 * block calls DataDispose.monitorsuipianClassName.
 */
using System;
using System.Collections;
using System.Data;
using LR_ClassLibrary;
using SolteTro.LR.CustomMade;
using SolteTro.LR;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace App.Storage {
	internal partial class ReportBuilder
	{
		/// <summary>
		/// Builds six deduplicated, capped and sorted ArrayLists from sk_zk_for_SYstatistics rows
		/// between a and b; the lists are created before the try, so the caller gets non-null lists
		/// even when the query fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SolteTro.LR.Dialog.RecordsFilters BuildRecordsFilters(DateTime a, DateTime b)
		{
			#region 预算日期
			// Both bounds lose their time of day, and b is used as an exclusive upper bound, so
			// equal a and b select no rows.
			a = a.Date;
			b = b.Date;
			#endregion
            SolteTro.LR.Dialog.RecordsFilters list=new SolteTro.LR.Dialog.RecordsFilters();
            list.searchkey = new ArrayList();
            list.pingjias = new ArrayList();
            list.searchlink= new ArrayList();
            list.pageurl= new ArrayList();
            list.friendlink = new ArrayList();
            list.ipfrom = new ArrayList();
            try
            {
				qkPpMinwlxSrhu4CyrnQ();
                System.Data.SQLite.SQLiteConnection SQLiteConn = new System.Data.SQLite.SQLiteConnection(Conn.ConnDZWeiTools_SQLITE_Records());
				try
				{
					SQLiteConn.Open();
					System.Data.SQLite.SQLiteTransaction SQLiteTran = SQLiteConn.BeginTransaction();
					try
					{
						string Sql = "SELECT * From sk_zk_for_SYstatistics";
						SolteTro.LR.Dialog.SetOperatorFrm.operatorkind operatorkind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)AddFromLrFrm.gonggong.quanxianint;
						bool istrue = AddFromLrFrm.gonggong.IsLRTable_or_IsDevOk() || (operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0;
						// Unless the IsLRTable_or_IsDevOk check passes or quanxianint carries the
						// k33 flag, rows must have non-empty Friendlink, search and IpFrom.
						if (!istrue)
						{
							Sql = Sql + "  where   Friendlink<>''   and search<>''   and IpFrom<>''  ";
						}
						Sql = Sql + "  and httptime>=? and httptime<? ";
						System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(SQLiteConn);
						try
						{
							// The positional ? placeholders are filled in the order the parameters
							// are added, so prm0 binds the lower bound and prm1 the upper bound.
							SQLiteParameter prm0 = new System.Data.SQLite.SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(47524), System.Data.DbType.DateTime); SQLiteParameter prm1 = new System.Data.SQLite.SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(47548), System.Data.DbType.DateTime);
							cmd.Parameters.Add(prm0);
							cmd.Parameters.Add(prm1);
							prm0.Value = a;
							prm1.Value = b;
							cmd.CommandText = Sql;
							System.Data.SQLite.SQLiteDataReader dr = cmd.ExecuteReader();
							try
							{
								while (dr.Read())
								{
									string Userkues, Linkstr; int ioindex, endindex;
									// DBNull values become "" through ToString, so the
									// IsNullOrEmpty checks below also skip NULL columns.
									Userkues = dr["Search"].ToString();
									Linkstr = dr["Friendlink"].ToString();
									if (!string.IsNullOrEmpty(Userkues))
									{
										// The cap is checked in reader order, before any sorting,
										// so a full list keeps the first 500 distinct keywords
										// read rather than the alphabetically first ones.
										if (list.searchkey.Count < 500)
										{
											// Contains is a linear scan, and keywords containing
											// "?&page=" or rejected by QlWX88nwqIJG40kcwpjB are
											// dropped.
											if (!list.searchkey.Contains(Userkues) && !Userkues.Contains("?&page=") && !QlWX88nwqIJG40kcwpjB(Userkues))
											{
												list.searchkey.Add(Userkues);
											}
										}
										// A referrer goes to searchlink only when the row has a
										// keyword; rows with an empty keyword send it to
										// friendlink instead.
										if (!string.IsNullOrEmpty(Linkstr) && list.searchlink.Count < 300)
										{
											// Trimming starts two characters past the marker
											// string if it is found, otherwise at 0, and cuts at
											// the next '/' or '?'. With no marker, "abc/def?x"
											// gives start 0 and end 3, so the result is "abc". If
											// no cut character follows, endindex is -1 and the
											// whole string is kept.
											ioindex = Linkstr.IndexOf((string)alZNT2nwXr9OhLI7H8OZ(209746));
											if (ioindex != -1)
											{
												ioindex += 2;
											}
											else
											{
												ioindex = 0;
											}
											endindex = Linkstr.IndexOfAny(new char[] { '/', '?' }, ioindex);
											if (endindex > 0)
											{
												Linkstr = Linkstr.Substring(ioindex, endindex - ioindex);
											}
											if (!list.searchlink.Contains(Linkstr) && !QlWX88nwqIJG40kcwpjB(Linkstr))
											{
												list.searchlink.Add(Linkstr);
											}
										}
									}
									else if (!string.IsNullOrEmpty(Linkstr) && list.friendlink.Count < 300)
									{
										// This is the same host trimming as on the searchlink
										// path, applied to referrers of rows without a keyword.
										ioindex = Linkstr.IndexOf((string)alZNT2nwXr9OhLI7H8OZ(209746));
										if (ioindex != -1)
										{
											ioindex += 2;
										}
										else
										{
											ioindex = 0;
										}
										endindex = Linkstr.IndexOfAny(new char[] { '/', '?' }, ioindex);
										if (endindex > 0)
										{
											Linkstr = Linkstr.Substring(ioindex, endindex - ioindex);
										}
										if (!list.friendlink.Contains(Linkstr) && !QlWX88nwqIJG40kcwpjB(Linkstr))
										{
											list.friendlink.Add(Linkstr);
										}
									}

									Userkues = dr["IpFrom"].ToString();
									if (!string.IsNullOrEmpty(Userkues) && list.ipfrom.Count < 500)
									{
										// Values containing the first marker are skipped.
										// Otherwise the value is cut after the first character of
										// the second marker or, failing that, the third, and that
										// character is kept. A marker at position 0 causes no cut
										// because the test is ioindex > 0.
										if (Userkues.IndexOf((string)alZNT2nwXr9OhLI7H8OZ(209754)) == -1)
										{
											ioindex = Userkues.IndexOf((string)alZNT2nwXr9OhLI7H8OZ(209762));
											if (ioindex > 0)
											{
												Userkues = Userkues.Substring(0, ioindex + 1);
											}
											else
											{
												ioindex = Userkues.IndexOf((string)alZNT2nwXr9OhLI7H8OZ(209768));
												if (ioindex > 0)
												{
													Userkues = Userkues.Substring(0, ioindex + 1);
												}
											}
											if (!list.ipfrom.Contains(Userkues) && !QlWX88nwqIJG40kcwpjB(Userkues))
											{
												list.ipfrom.Add(Userkues);
											}
										}
									}

									Userkues = dr["PageUrl"].ToString();
									if (!string.IsNullOrEmpty(Userkues) && list.pageurl.Count < 100)
									{
										if (!QlWX88nwqIJG40kcwpjB(Userkues) && !list.pageurl.Contains(Userkues))
										{
											list.pageurl.Add(Userkues);
										}
									}

									// Pingjia values skip the QlWX88nwqIJG40kcwpjB filter; only
									// empty strings and duplicates are left out.
									Userkues = dr["Pingjia"].ToString();
									if (Userkues != "")
									{
										if (list.pingjias.Count < 100)
										{
											if (!list.pingjias.Contains(Userkues))
											{
												list.pingjias.Add(Userkues);
											}
										}
									}
								}
								// Sorting uses ArrayList's default comparer and runs once, after
								// all rows are read.
								list.friendlink.Sort();
								list.searchkey.Sort();
								list.searchlink.Sort();
								list.ipfrom.Sort();
								list.pageurl.Sort();
								list.pingjias.Sort();
							}
							finally
							{
								if (dr != null) dr.Dispose();
							}
						}
						finally
						{
							if (cmd != null) cmd.Dispose();
						}
						// Commit is reached only when reading succeeds; after an exception the
						// transaction is disposed without a commit.
						SQLiteTran.Commit();
					}
					finally
					{
						if (SQLiteTran != null) SQLiteTran.Dispose();
					}
				}
				finally
				{
					if (SQLiteConn != null) SQLiteConn.Dispose();
				}
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the lists are returned as filled so
                // far.
                SolteTro.LR.FileDbHelpr.ExpTextLogjia(ex.ToString());
            }
			finally
			{
				LR_ClassLibrary.DataDispose.monitorsuipianClassName();
			}

			return list;
		}


		/// <summary>
		/// Loads the rows of a stored query for a..b and indexs into Tables[0] of a new
		/// RENTEVAN_ViewDSSqlite, copying columns by name; the dataset is passed to
		/// x1UpkHnwdDNTX2MsRJjL and returned on every path, empty or partial after a failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite LoadViewDataSet(DateTime a,DateTime b,Object indexs)
		{
			#region 预算日期
			a = a.Date;
			b = b.Date;
			#endregion
			SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite dt=new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
			try
			{
				qkPpMinwlxSrhu4CyrnQ();
				System.Data.SQLite.SQLiteConnection SQLiteConn = new SQLiteConnection(Conn.ConnDZWeiTools_SQLITE_Records());
				try
				{
					SQLiteConn.Open();
					System.Data.SQLite.SQLiteTransaction SQLiteTran = SQLiteConn.BeginTransaction();
					try
					{
						string Sql = (string)alZNT2nwXr9OhLI7H8OZ(209774);
						System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(SQLiteConn);
						try
						{
							SQLiteParameter prm0 = new System.Data.SQLite.SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(47524), System.Data.DbType.DateTime);
							SQLiteParameter prm1 = new System.Data.SQLite.SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(47548), System.Data.DbType.DateTime);
							// The third parameter is typed as String while indexs is an object,
							// and the value is assigned as given.
							SQLiteParameter prm2 = new System.Data.SQLite.SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(41278), System.Data.DbType.String);
							cmd.Parameters.Add(prm0);
							cmd.Parameters.Add(prm1);
							cmd.Parameters.Add(prm2);
							prm0.Value = a;
							prm1.Value = b;
							prm2.Value = indexs;
							cmd.CommandText = Sql;
							SQLiteDataReader dr = cmd.ExecuteReader();
							try
							{
								while (dr.Read())
								{
									DataRow row = dt.Tables[0].NewRow();
									int i = 0;
									while (i < dr.FieldCount)
									{
										// A reader column with no same-named table column makes
										// the DataRow indexer throw. The empty catch skips that
										// column, or a value the column cannot hold, and keeps the
										// rest of the row.
										try
										{
											string name = dr.GetName(i);
											if (row[name] != null && dr.GetValue(i) != null)
											{
												row[name] = dr.GetValue(i);
											}
										}
										catch
										{
										}
										i++;
									}
									// The row is added even when every column was skipped.
									dt.Tables[0].Rows.Add(row);
								}
							}
							finally
							{
								if (dr != null) dr.Dispose();
							}
						}
						finally
						{
							if (cmd != null) cmd.Dispose();
						}
						SQLiteTran.Commit();
					}
					finally
					{
						if (SQLiteTran != null) SQLiteTran.Dispose();
					}
				}
				finally
				{
					if (SQLiteConn != null) SQLiteConn.Dispose();
				}
			}
			catch (Exception ex)
			{
				SolteTro.LR.FileDbHelpr.ExpTextLogjia(ex.ToString());
			}
			finally
			{
				LR_ClassLibrary.DataDispose.monitorsuipianClassName();
				x1UpkHnwdDNTX2MsRJjL(dt);
			}
			return dt;
		}
	}
}

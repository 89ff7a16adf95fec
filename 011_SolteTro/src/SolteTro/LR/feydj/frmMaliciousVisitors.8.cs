/*
 * Shows detail for the entry selected in the form's list, and reads guest records from a local
 * SQLite database by cid or by ip. dNMSMunEFIQ looks the selected key up through
 * AigqBYfN8LW47jAR1h1t. If a row comes back, one of its columns goes into Html. If none does, it
 * locks the controls and starts the NCYSccpugSs worker to fetch data over a window of months. The
 * four static lookups share one pattern: TvgPFUfnESswGX8VlT0F runs before the query and
 * SsSHA6fn3yjMX9drMXgT runs in finally. Each lookup opens its own connection and transaction. Any
 * exception is logged through XU2Kr1fNx6iNkhntsHxw and turns into null, as does a missing match.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
	public partial class frmMaliciousVisitors : Form
	{
		/// <summary>
		/// HClSMpVIBWI works as a gate. The fetch branch below disables it, and from then on every
		/// call returns at once until other code enables it again.
		/// </summary>
		private void dNMSMunEFIQ()
		{
			if (!this.HClSMpVIBWI.Enabled)
			{
				return;
			}
			object current = this.caqSc84gO59.Current;
			if (current == null)
			{
				return;
			}
			DataRowView rowView = (DataRowView)current;
			string key = "";
			// Selector index 0 reads the key from one column, and any other index reads it from a
			// second column. The mode passed to the worker follows the same split, 0 or 1.
			if (this.qhwScy7GXyX.SelectedIndex == 0)
			{
				key = rowView.Row[(string)A7TxCFf7XbI0yLUMxVHW(33538)].ToString();
			}
			else
			{
				key = rowView.Row[(string)A7TxCFf7XbI0yLUMxVHW(33760)].ToString();
			}
			// An empty key clears the display instead of searching for it.
			if (string.IsNullOrEmpty(key))
			{
				this.Html = "";
				return;
			}
			DataRow row = (DataRow)AigqBYfN8LW47jAR1h1t(jQgWiUfNdxAvgOtBPiug(this.JO0Sc7m0IeW), key);
			if (row == null)
			{
				// BackgroundWorker.RunWorkerAsync throws InvalidOperationException while the
				// worker is already running, so a busy worker leaves this call with nothing done.
				if (this.NCYSccpugSs.IsBusy)
				{
					return;
				}
				this.HClSMpVIBWI.Enabled = false;
				// Disabling these controls keeps the user from changing the selection or view
				// while the worker runs. The progress bar is reset to 0 and shown.
				this.mP5ScYbn5ul.Enabled = this.a4uSMzfIH1v.Enabled = this.bxJSc0S6lcW.Enabled = this.edWSckLrFJq.Enabled = this.CgsScmYuMCq.Enabled = false;
				this.xE6ScBQMQK9 = 0.0;
				this.MSfSMvqm8Mb.Value = 0;
				this.MSfSMvqm8Mb.Visible = true;
				this.gvPScgleAUx.Enabled = true;
				this.UpFSMfy6wVY.Text = ngLS7sf44VGea6yuOfCP();
				this.dl5ScuVCVHU = (string)A7TxCFf7XbI0yLUMxVHW(114216);
				vTsKAgfNo6Pt9AmlJfvB(this, true);
				CvoS0JfcUkVTLEM6clv0(this, KRQiGUf4Egv5MNT0PNN6());
				int mode = (this.qhwScy7GXyX.SelectedIndex == 0) ? 0 : 1;
				// The worker has to unpack the arguments in this order: key, start date, end date,
				// mode. The start date is the end date moved back by the month count from
				// yBs3agfcbUyaMFmdQVIc. If that count is 3, the window covers the three months
				// before the end date.
				this.NCYSccpugSs.RunWorkerAsync(new object[]
				{
					key,
					XQKNhjfcK2B1CQaRi7YC(m4dScaEL70o).AddMonths(-yBs3agfcbUyaMFmdQVIc(TUZ1PBfcLkdSg6fWRstD())),
					XQKNhjfcK2B1CQaRi7YC(m4dScaEL70o),
					mode
				});
				CvoS0JfcUkVTLEM6clv0(this, Ss0TGUfcWi0L1CVV5MVF());
				return;
			}
			// The view selector chooses which column of the found row becomes Html. Only index 0
			// passes the value through RlJNEFfj1sIMrImYhxV2. An index outside 0–4 leaves Html as
			// it was.
			switch (this.a4uSMzfIH1v.SelectedIndex)
			{
			case 0:
				this.Html = (string)RlJNEFfj1sIMrImYhxV2(row[(string)A7TxCFf7XbI0yLUMxVHW(114624)].ToString(), A7TxCFf7XbI0yLUMxVHW(117446), O785k8f4wO87rEUJTdAD());
				break;
			case 1:
				this.Html = row[(string)A7TxCFf7XbI0yLUMxVHW(114650)].ToString();
				break;
			case 2:
				this.Html = row[(string)A7TxCFf7XbI0yLUMxVHW(114638)].ToString();
				break;
			case 3:
				this.Html = row[(string)A7TxCFf7XbI0yLUMxVHW(41004)].ToString();
				break;
			case 4:
				this.Html = row[(string)A7TxCFf7XbI0yLUMxVHW(41016)].ToString();
				break;
			}
		}

		/// <summary>
		/// Returns null for an empty cid, for no matching row, or for any exception, so callers
		/// cannot tell a failure from a miss. Otherwise it returns the first eight columns of the
		/// first row as strings.
		/// </summary>
		public static string[] GuestIsExistcid(string cid)
		{
			if (string.IsNullOrEmpty(cid))
			{
				return null;
			}
			string[] array = null;
			string databasePath = (string)nWdu61fn40FgNi1wCQW3(true);
			try
			{
				TvgPFUfnESswGX8VlT0F();
				using (SQLiteConnection sqliteConnection = new SQLiteConnection((string)AUNAwBfnY8j9Amly7xBi(databasePath)))
				{
					sqliteConnection.Open();
					using (SQLiteTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
					{
						using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
						{
							string commandText = (string)A7TxCFf7XbI0yLUMxVHW(118318);
							SQLiteParameter sqliteParameter = new SQLiteParameter((string)A7TxCFf7XbI0yLUMxVHW(50840), DbType.String);
							sqliteCommand.Parameters.Add(sqliteParameter);
							sqliteParameter.Value = cid;
							sqliteCommand.CommandText = commandText;
							sqliteCommand.Connection = sqliteConnection;
							using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
							{
								if (sqliteDataReader.Read())
								{
									// Only the first row is read. If the query yields fewer than
									// eight columns, GetValue throws, and the catch turns that
									// into null. A DBNull value becomes an empty string through
									// ToString.
									array = new string[8];
									for (int i = 0; i < 8; i++)
									{
										array[i] = sqliteDataReader.GetValue(i).ToString();
									}
								}
							}
						}
						// The commit runs only after the reader has been disposed. An exception
						// before this point skips it, and disposing the transaction then rolls it
						// back.
						sqliteTransaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				XU2Kr1fNx6iNkhntsHxw(string.Concat(A7TxCFf7XbI0yLUMxVHW(118500), ex.ToString()));
				return null;
			}
			finally
			{
				// The finally block runs on success and also after the early return in the catch,
				// so this call always pairs with the call before the query.
				SsSHA6fn3yjMX9drMXgT();
			}
			return array;
		}

		/// <summary>
		/// Returns the whole first row rather than eight strings. The adapter fills a fresh table,
		/// so the returned DataRow stays readable through its Table after the connection closes.
		/// </summary>
		public static DataRow GetRowBycid(string cid)
		{
			if (string.IsNullOrEmpty(cid))
			{
				return null;
			}
			string databasePath = (string)nWdu61fn40FgNi1wCQW3(true);
			DataTable dataTable = new DataTable();
			try
			{
				TvgPFUfnESswGX8VlT0F();
				using (SQLiteConnection sqliteConnection = new SQLiteConnection((string)AUNAwBfnY8j9Amly7xBi(databasePath)))
				{
					sqliteConnection.Open();
					using (SQLiteTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
					{
						using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
						{
							string commandText = (string)A7TxCFf7XbI0yLUMxVHW(360730);
							SQLiteParameter sqliteParameter = new SQLiteParameter((string)A7TxCFf7XbI0yLUMxVHW(50840), DbType.String);
							sqliteCommand.Parameters.Add(sqliteParameter);
							sqliteParameter.Value = cid;
							sqliteCommand.CommandText = commandText;
							using (SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter())
							{
								sqliteDataAdapter.SelectCommand = sqliteCommand;
								sqliteDataAdapter.Fill(dataTable);
							}
						}
						sqliteTransaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				XU2Kr1fNx6iNkhntsHxw(string.Concat(A7TxCFf7XbI0yLUMxVHW(118500), ex.ToString()));
				return null;
			}
			finally
			{
				SsSHA6fn3yjMX9drMXgT();
			}
			// An empty result and a failure both end as null here or in the catch.
			return (dataTable.Rows.Count > 0) ? dataTable.Rows[0] : null;
		}

		/// <summary>
		/// Same flow as GetRowBycid, but it binds the ip to its own parameter name and uses a
		/// different query.
		/// </summary>
		public static DataRow GetRowByip(string ip)
		{
			if (string.IsNullOrEmpty(ip))
			{
				return null;
			}
			DataTable dataTable = new DataTable();
			string databasePath = (string)nWdu61fn40FgNi1wCQW3(true);
			try
			{
				TvgPFUfnESswGX8VlT0F();
				using (SQLiteConnection sqliteConnection = new SQLiteConnection((string)AUNAwBfnY8j9Amly7xBi(databasePath)))
				{
					sqliteConnection.Open();
					using (SQLiteTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
					{
						using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
						{
							string commandText = (string)A7TxCFf7XbI0yLUMxVHW(360918);
							SQLiteParameter sqliteParameter = new SQLiteParameter((string)A7TxCFf7XbI0yLUMxVHW(114910), DbType.String);
							sqliteCommand.Parameters.Add(sqliteParameter);
							sqliteParameter.Value = ip;
							sqliteCommand.CommandText = commandText;
							using (SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter())
							{
								sqliteDataAdapter.SelectCommand = sqliteCommand;
								sqliteDataAdapter.Fill(dataTable);
							}
						}
						sqliteTransaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				XU2Kr1fNx6iNkhntsHxw(string.Concat(A7TxCFf7XbI0yLUMxVHW(118500), ex.ToString()));
				return null;
			}
			finally
			{
				SsSHA6fn3yjMX9drMXgT();
			}
			return (dataTable.Rows.Count > 0) ? dataTable.Rows[0] : null;
		}

		/// <summary>
		/// Same flow as GuestIsExistcid, with the ip parameter. It also fixes the result at eight
		/// columns and treats a miss and an error alike as null.
		/// </summary>
		public static string[] GuestIsExistip(string ip)
		{
			if (string.IsNullOrEmpty(ip))
			{
				return null;
			}
			string[] array = null;
			string databasePath = (string)nWdu61fn40FgNi1wCQW3(true);
			try
			{
				TvgPFUfnESswGX8VlT0F();
				using (SQLiteConnection sqliteConnection = new SQLiteConnection((string)AUNAwBfnY8j9Amly7xBi(databasePath)))
				{
					sqliteConnection.Open();
					using (SQLiteTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
					{
						using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
						{
							string commandText = (string)A7TxCFf7XbI0yLUMxVHW(118570);
							SQLiteParameter sqliteParameter = new SQLiteParameter((string)A7TxCFf7XbI0yLUMxVHW(114910), DbType.String);
							sqliteCommand.Parameters.Add(sqliteParameter);
							sqliteParameter.Value = ip;
							sqliteCommand.CommandText = commandText;
							sqliteCommand.Connection = sqliteConnection;
							using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
							{
								if (sqliteDataReader.Read())
								{
									array = new string[8];
									for (int i = 0; i < 8; i++)
									{
										array[i] = sqliteDataReader.GetValue(i).ToString();
									}
								}
							}
						}
						sqliteTransaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				XU2Kr1fNx6iNkhntsHxw(string.Concat(A7TxCFf7XbI0yLUMxVHW(118500), ex.ToString()));
				return null;
			}
			finally
			{
				SsSHA6fn3yjMX9drMXgT();
			}
			return array;
		}
	}
}

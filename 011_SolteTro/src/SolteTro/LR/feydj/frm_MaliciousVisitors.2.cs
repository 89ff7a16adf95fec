/*
 * Starts a background job from the form, and loads member booking records from a UTF-8 text stream
 * into the local SQLite table MartAlertEnterKiosksBookingId. StartCheck sets which grid row can be
 * edited. If the worker is idle, it then locks the action controls, resets the progress state and
 * starts WhdAy5g6pd. SaveDatesToLocalDB first removes old rows. It then reads the highest
 * BookingId so it can number new rows, and writes every parsed line inside one transaction. Lines
 * holding only "#" switch between two record layouts. It returns "OK", "Failed", or null when
 * share.DBFileName gives no file name.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web.Services;
using System.Management;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Linq;


namespace SolteTro.LR.feydj
{
	public partial class Frm_MaliciousVisitors : Form
	{
		/// <summary>
		/// The row read-only toggling runs before the busy check, so the grid follows the checkbox
		/// even while a run is already in progress.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void StartCheck()	//method
		{
			if(SWvAcsTBTT.Checked)
			{
				G26Axl9UXX.Rows[1].ReadOnly= false;
				G26Axl9UXX.Rows[2].ReadOnly= true;
			}
			else
			{
				G26Axl9UXX.Rows[1].ReadOnly= true;
				G26Axl9UXX.Rows[2].ReadOnly= false;
			}
			
			// RunWorkerAsync throws InvalidOperationException on a busy worker, so a repeated call
			// leaves here without touching the other controls.
			if(WhdAy5g6pd.IsBusy)
			{
				return;
			}
			
			// The chained assignment disables all five controls at once, and nothing in this
			// method enables them again.
			X6YA5iGeZw.Enabled= 
				v2ZAkVTJbW.Enabled= 
					iUAAjArqxG.Enabled= 
						qLXATLnWnK.Enabled= 
							HWWAPamNvx.Enabled= false;
			// The counter and progress bar are reset to zero so that values from an earlier run do
			// not carry over.
			VdqALTj9uZ= 0;
			TCQAEECr0j.Value= 0;
			TCQAEECr0j.Visible= true;
			KrCAXsY7eF.Enabled= true;
			vZ8ASwWDaM.Text= share.GetTextsValue("Text24");
			// The field is set before RunWorkerAsync, so the worker already sees the value when it
			// starts.
			qg2ABqsHki="8009ABT_Logs";
			UseWaitCursor= true;
			WhdAy5g6pd.RunWorkerAsync();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void HandleRefresh(Object sender, EventArgs e)	//method
		{
			Tdm2D6fvqD();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string SaveDatesToLocalDB(Stream ms)	//method
		{
			string cs;
			
			if((cs=share.DBFileName(true))!=null)
			{
				try
				{
					// Clearing the pools closes cached connections, so the connection below is
					// opened fresh against the file.
					SQLiteConnection.ClearAllPools();
					using(SQLiteConnection con= new SQLiteConnection(share.GetSQLiteConnectionString(cs)))
					{
						con.Open();
						long itemIdFromAutoIdCol= 0;
						using(SQLiteCommand cmd= new SQLiteCommand(con))
						{
							// MemAdd_DateTime is text with the day at characters 1-2, the month at
							// 4-5 and the year at 7-10. The substr calls rebuild it as
							// year-month-day so DATE() can compare it with eight days before now.
							cmd.CommandText= "delete from MartAlertEnterKiosksBookingId  where (DATE(substr(MemAdd_DateTime,7,4) || '-' || substr(MemAdd_DateTime,4,2) || '-' || substr(MemAdd_DateTime,1,2)) ) <= (DATE('now','-8 day'))";
							cmd.ExecuteNonQuery();
						}
						using(SQLiteCommand cmd= new SQLiteCommand(con))
						{
							// On an empty table max() yields NULL, which arrives as DBNull. The
							// counter then stays 0 and the first new row gets BookingId 1.
							cmd.CommandText= "select max(BookingId) from MartAlertEnterKiosksBookingId";
							object maxId= cmd.ExecuteScalar();
							
							if(maxId!=null && maxId!=DBNull.Value)
							{
								itemIdFromAutoIdCol= Convert.ToInt64(maxId);
							}
						}
						// Every write shares this transaction. If an exception escapes before
						// Commit, disposing the transaction rolls it back.
						using(SQLiteTransaction trn= con.BeginTransaction())
						{
							using(SQLiteCommand cmd0= new SQLiteCommand(con))
							{
								// The nine parameters are created once and reused. Each line
								// overwrites their values, and CommandText is switched between
								// statements.
								SQLiteParameter par1= new SQLiteParameter("BookingId", DbType.Int64);
								cmd0.Parameters.Add(par1);
								SQLiteParameter par2= new SQLiteParameter("MemberCode", DbType.String);
								cmd0.Parameters.Add(par2);
								SQLiteParameter par3= new SQLiteParameter("MemberCardNumber", DbType.String);
								cmd0.Parameters.Add(par3);
								SQLiteParameter par4= new SQLiteParameter("MemberName", DbType.String);
								cmd0.Parameters.Add(par4);
								SQLiteParameter par5= new SQLiteParameter("Company", DbType.String);
								cmd0.Parameters.Add(par5);
								SQLiteParameter par6= new SQLiteParameter("kioskid", DbType.Int64);
								cmd0.Parameters.Add(par6);
								SQLiteParameter par7= new SQLiteParameter("MemAdd_DateTime", DbType.DateTime);
								cmd0.Parameters.Add(par7);
								SQLiteParameter par8= new SQLiteParameter("is_pretest", DbType.String);
								cmd0.Parameters.Add(par8);
								SQLiteParameter par9= new SQLiteParameter("QueueId", DbType.Int64);
								cmd0.Parameters.Add(par9);
								string insertCommandText= "InSert into MartAlertEnterKiosksBookingId(BookingId,MemberCode,MemberCardNumber,MemberName,Company,kioskid,MemAdd_DateTime,is_pretest,QueueId)values(@BookingId,@MemberCode,@MemberCardNumber,@MemberName,@Company,@kioskid,@MemAdd_DateTime,@is_pretest,@QueueId)";
								cmd0.CommandText= insertCommandText;
								// Disposing the StreamReader also disposes ms, so the caller
								// cannot reuse the stream afterwards.
								using(StreamReader sr= new StreamReader(ms, Encoding.UTF8))
								{
									string read;
									int section= 0;
									
									while((read= sr.ReadLine())!=null)
									{
										// Lines after a second "#" fall into no branch and are
										// skipped.
										if(read=="#")
										{
											section++;
											continue;
										}
										if(section==0)
										{
											// Fields are separated by single spaces, so doubled
											// spaces create empty fields and shift the later
											// positions. Lines with fewer than six fields are
											// skipped.
											string[] temp= read.Split(new char[]{' ' });
											
											if(temp.Length < 6)
											{
												continue;
											}
											
											// Because of the per-line try, a bad line is logged
											// and skipped while the remaining lines still go into
											// the same transaction.
											try
											{
												cmd0.CommandText= "Delete  from MartAlertEnterKiosksBookingId where BookingId = @BookingId";
												par3.Value= temp[0].Trim();
												int count= Convert.ToInt32(cmd0.ExecuteScalar());
												
												if(count!=1)
												{
													cmd0.CommandText= insertCommandText;
													// A new row takes the next number after the current
													// maximum. For example, with a maximum of 41 the
													// next two new rows get 42 and 43.
													itemIdFromAutoIdCol++;
													par1.Value= itemIdFromAutoIdCol;
												}
												else
												{
													cmd0.CommandText= "Delete  from MartAlertEnterKiosksBookingId where BookingId = @BookingId;insert into MartAlertEnterKiosksBookingId(BookingId,QueueId)values(@BookingId,@QueueId)";
												}
												par2.Value= null;
												par3.Value= temp[0].Trim();
												par4.Value= temp[1].Trim();
												par5.Value= temp[2].Trim();
												par6.Value= temp[3].Trim();
												// The fifth field is read as a tick count for the
												// DateTime(long) constructor. A non-numeric value
												// throws and is logged.
												par7.Value= new DateTime(Convert.ToInt64(temp[4]));
												par8.Value= temp[5].Trim();
												par9.Value= temp[6].Trim();
												int res= cmd0.ExecuteNonQuery();
											}
											catch(Exception innerEx)
											{
												share.WriteErrorLog(innerEx.ToString ());
											}
										}
										else if(section==1)
										{
											string[] temp= read.Split(new char[]{' ' });
											
											if(temp.Length < 6)
											{
												continue;
											}
											
											try
											{
												cmd0.CommandText= "Delete  from MartAlertEnterKiosksBookingId where BookingId = @BookingId";
												// The second layout mirrors the first, but field one
												// goes to MemberCode and MemberCardNumber is left
												// null.
												par2.Value= temp[0].Trim();
												int count= Convert.ToInt32(cmd0.ExecuteScalar());
												
												if(count!=1)
												{
													cmd0.CommandText= insertCommandText;
													itemIdFromAutoIdCol++;
													par1.Value= itemIdFromAutoIdCol;
												}
												else
												{
													cmd0.CommandText= "Delete  from MartAlertEnterKiosksBookingId where BookingId = @BookingId;insert into MartAlertEnterKiosksBookingId(BookingId,MemberName,MemberCode,MemberCardNumber,QueueId,Is_pretest)values(@BookingId,@MemberName,@MemberCode,@MemberCardNumber,@QueueId,@Is_pretest)";
												}
												par2.Value= temp[0].Trim();
												par3.Value= null;
												par4.Value= temp[1].Trim();
												par5.Value= temp[2].Trim();
												par6.Value= temp[3].Trim();
												par7.Value= new DateTime(Convert.ToInt64(temp[4]));
												par8.Value= temp[5].Trim();
												par9.Value= temp[6].Trim();
												int res= cmd0.ExecuteNonQuery();
											}
											catch(Exception innerEx)
											{
												share.WriteErrorLog(innerEx.ToString ());
											}
										}
									}
								}
							}
							trn.Commit();
						}
					}
					return "OK";
				}
				catch(Exception exc)
				{
					// An outer failure is logged and execution falls through to return "Failed".
					// The finally block runs GC.Collect on both the success and failure paths.
					share.WriteLog("Error:" + exc.ToString ());
				}
				finally
				{
					GC.Collect();
				}
				return "Failed";
			}
			
			return null;
		}
	}
}

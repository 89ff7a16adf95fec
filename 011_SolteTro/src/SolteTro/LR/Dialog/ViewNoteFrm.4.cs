/*
 * Does a BackgroundWorker's job on a background thread. The request kind held in statusText
 * selects either a local visit query or an HTTP request built from the worker argument, and the
 * outcome goes into DoWorkEventArgs.Result for the completion handler. That result can be an error
 * or status string, a MemoryStream, a string array echoing argument items, or a NotesDS table
 * parsed from a space-separated text body. statusText, filterTable and hasNoteFilter are read on
 * the worker thread with no locking, so they must be set before the worker starts. A second
 * handler copies reported progress into the progress bar.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Collections;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNoteFrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Receives the percentage passed to ReportProgress through UpdateProgressBar.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        /// <summary>
        /// Compared against looked-up strings to choose which request RunNoteDownload sends; change
        /// it only while no download is running.
        /// </summary>
        private string statusText = "";
        /// <summary>
        /// When true, parsed rows are kept only if their server kind was found in serverkinds
        /// (isMathable false); rows with 20 or fewer fields are then dropped, because isMathable
        /// stays true for them.
        /// </summary>
        private bool hasNoteFilter = false;
        /// <summary>
        /// Only the keys are used: each becomes an empty-valued parameter of the filter-list
        /// request, so it must be non-null before that request kind runs.
        /// </summary>
        private Hashtable filterTable = null;
		/// <summary>
		/// 设置后台任务
		/// </summary>
		private void RunNoteDownload(object a, DoWorkEventArgs b)
		{
		    System.IO.StreamReader sr = null;
            // Background threads do not take the UI thread's culture, so the configured language
            // is applied here for localized resources loaded on this thread.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(SolteTro.LR.Properties.Settings.Default.lng);
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
			try
			{
                if (statusText == (string)LookupString(242306))
                {
                    // Only the one request type named by this lookup queries locally (its result is
                    // the history pages OnNotesLoadCompleted exports); every other type goes over
                    // HTTP below. The window is GetHistoryDataMonth months back up to now. With 3
                    // months on the 10th, the query runs from the 10th three months earlier.
                    b.Result = VisitDataAccess.VisitDataHelper.QueryVisits(CheckStringValue(((string[])b.Argument)[1]), null, null, DateTime.Now.AddMonths(-GetHistoryDataMonth(SolteTro.LR.Properties.Settings.Default)), DateTime.Now, null);
                    return;
                }
				Zoos_Http.HttpHandler http = new Zoos_Http.HttpHandler();
				http.Timeout = 2;
				http.HandleCookies=true;
				// Added before any branch, so every HTTP request kind carries this serial
				// parameter.
				http.AddPara((string)LookupString(36762), (string)GetSerialInfo(GetPublicData()));
				BackgroundWorker headagent=a as BackgroundWorker;
				// Cancellation is checked before sending, again after the response arrives, and
				// once per parsed line, so a cancel stops work at the next of these points.
				if(headagent.CancellationPending)
				{
					b.Cancel=true;
					return;
				}
				if(statusText == (string)LookupString(460006))
				{
					IDictionaryEnumerator ide=filterTable.GetEnumerator();
					while(ide.MoveNext())
					{
						DictionaryEntry de=(DictionaryEntry)ide.Current;
						http.AddPara(de.Key.ToString(), "");
					}
					sr = http.GetResponseReader(PublicData.Instance.serverurl + (string)LookupString(272432) + (string)GetSharedState() + (string)LookupString(58742) + PublicData.siteid + (string)LookupString(272476));
					if(http.HasError)
					{
						b.Result=http.ErrorMessage;
						return ;
					}
					// The body is read into memory only when the status header equals the success
					// value; any other header gives a looked-up message, and a success with an
					// empty body leaves Result null.
					string responds = (string)GetNameValue(GetHttpHeaders(http), LookupString(14742));
					if(responds == (string)LookupString(58774))
					{
						MemoryStream memo=(MemoryStream)http.ReadToMemory(sr, false );
						if( memo.Length > 0 )
						{
							b.Result = memo;
							return ;
						}
					}
					else
					{
						b.Result=LookupString(101930); 
					}
					return ;
				}
				// From here on the site id goes with every remaining kind. s_arr use differs by
				// kind: the first two kinds read items 0 and 1, and the other two read items 0 to
				// 3, so those callers must pass at least four items.
				http.AddPara((string)LookupString(14682), PublicData.siteid);
				string[] s_arr = (string[])b.Argument;
				if (statusText == (string)LookupString(36770))
				{
					SetOperatorFrm.operatorkind operatorint = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
					http.AddPara((string)LookupString(15234), (string)GetLoginName(SolteTro.LR.Properties.Settings.Default)); 
					http.AddPara((string)LookupString(452840),s_arr[0]); 
					http.AddPara((string)LookupString(460046),s_arr[1]);
					http.AddPara((string)LookupString(16132),SolteTro.LR.Properties.Settings.Default.lng); 
					// The extra flag is sent when results may be submitted from the viewer or when
					// the operator's rights include the k33 bit.
					if(PublicData.IsSubmitOnResultViwer || ((operatorint & SetOperatorFrm.operatorkind.k33) != 0) ) 
						http.AddPara((string)LookupString(460054),(string)LookupString(10860)); 
					sr = http.GetResponseReader(PublicData.Instance.serverurl + (string)LookupString(460060) + (string)GetSharedState());
				}
				else if (statusText == (string)LookupString(460102))
				{
					http.AddPara((string)LookupString(14698),s_arr[0]);
					http.AddPara((string)LookupString(36844),s_arr[1]); 
					sr = http.GetResponseReader(PublicData.Instance.serverurl + (string)LookupString(460120) + (string)GetSharedState());
				}
				else if (statusText == (string)LookupString(455396))
                {
					http.AddPara((string)LookupString(14698),s_arr[0]);
					http.AddPara((string)LookupString(36844),s_arr[1]);
					http.AddPara((string)LookupString(20290),s_arr[2]); 
					http.AddPara((string)LookupString(455396),s_arr[3]); 
					sr = http.GetResponseReader(PublicData.Instance.serverurl + (string)LookupString(460154) + (string)GetSharedState());
				}
                else if (statusText == (string)LookupString(15286))
                {
                    http.AddPara((string)LookupString(14698), s_arr[0]);
                    http.AddPara((string)LookupString(36844), s_arr[1]);
                    http.AddPara((string)LookupString(101948), s_arr[2]);
                    http.AddPara((string)LookupString(455396), s_arr[3]);
                    sr = http.GetResponseReader(PublicData.Instance.serverurl + (string)LookupString(460188) + (string)GetSharedState());
                }
				if(headagent.CancellationPending)
				{
					b.Cancel=true;
					return;
				}
				if( http.HasError )
				{
					b.Result=http.ErrorMessage;
					return ;
				}
				// The status header picks the result shape. Null passes through, two values echo
				// items 0, 2 and 3 of the argument, one echoes item 0, the success value parses
				// the body, and anything else is returned as the header string itself.
				string sreader=(string)GetNameValue(GetHttpHeaders(http), LookupString(14742));
				if (sreader == null)
				{
					b.Result = sreader;
				}
				else if (sreader == (string)LookupString(460230))
				{
					b.Result = new string[] { s_arr[0] , s_arr[2] ,s_arr[3]};
				}
				else if (sreader == (string)LookupString(460262))
				{
					b.Result = new string[] { s_arr[0] , s_arr[2] ,s_arr[3]};
				}
				else if (sreader == (string)LookupString(460286))
				{
					b.Result = new string[] { s_arr[0] };
				}
				else if (sreader == (string)LookupString(58774))
				{
						MemoryStream memo=(MemoryStream)http.ReadToMemory(sr,false);
						if (memo.Length > 0)
						{
							SolteTro.LR.DS.NotesDS ds = new NotesDS();
							StreamReader fileinfo = new StreamReader(memo);
							char separator = ' ';
							string line = fileinfo.ReadLine();
							// The first line is a header handed to buildnotekindtb, so data rows
							// begin with the second line.
							buildnotekindtb(line, true);
							line = fileinfo.ReadLine();
						    while (line != null)
						    {
                                if (headagent.CancellationPending)
                                {
                                    b.Cancel = true;
                                    return;
                                }
                                string[] arr = line.Split(separator);
								// A line with fewer than 15 fields ends the loop, so no rows after
								// it are read, even well-formed ones.
								if (arr.Length < 15)
								{
									break;
								}
								DataRow dr = ds.Tables[0].NewRow();
								dr[(string)LookupString(455396)] = PublicUtil.TrimID(arr[0]);
								dr[(string)LookupString(16222)] = PublicUtil.TrimID(arr[1]);
								dr[(string)LookupString(455076)] = PublicUtil.TrimID(arr[2]);
								dr[(string)LookupString(455244)] = PublicUtil.TrimID(arr[3]); 
								dr[(string)LookupString(14698)] = arr[4];
								// Joins fields 6, 7 and 5, in that order, with the same looked-up
								// separator between them.
								dr[(string)LookupString(15248)] = PublicUtil.TrimID(arr[6]) + (string)LookupString(62676) + PublicUtil.TrimID(arr[7]) + (string)LookupString(62676) + PublicUtil.TrimID(arr[5]);
								string jclsts = PublicUtil.TrimID(PublicUtil.TrimID(arr[8])),
									namests = PublicUtil.TrimID(PublicUtil.TrimID(arr[10]));
                                // Both free-text fields arrive Base64-encoded when the server uses
                                // that mode, so they are decoded before any further handling.
                                if (PublicData.IsUrlBase64)
                                {
                                    jclsts = PublicUtil.FromBase64(jclsts);
                                    namests = PublicUtil.FromBase64(namests);
                                }
                                // When IsMrgSite is true and the operator lacks right k2, both
                                // texts pass through SubSpcStr before they are stored.
                                if (IsMrgSite())
                                {
                                    if (GetOperatorRight(SetOperatorFrm.operatorkind.k2) == 0L)
                                    {
                                        jclsts = PublicUtil.SubSpcStr(jclsts);
                                        namests = PublicUtil.SubSpcStr(namests); 
                                    } 
                                }
								dr[(string)LookupString(454994)] = jclsts;
								dr[(string)LookupString(29158)] = PublicUtil.TrimID(PublicUtil.TrimID(arr[9]));
								dr[(string)LookupString(272038)] = namests;
								dr[(string)LookupString(455090)] = PublicUtil.TrimID(PublicUtil.TrimID(PublicUtil.TrimID(arr[11])));
								dr[(string)LookupString(20290)] = Convert.ToInt32(arr[12]);
								// Field 13 is a tick count for DateTime(long), in 100-nanosecond
								// units from 0001-01-01; "0" gives DateTime.MinValue. It is
								// converted to local time only if it formats to a non-empty
								// string.
								dr[(string)LookupString(454920)] = new DateTime(ToCheckedLong(arr[13]));
								if (!string.IsNullOrEmpty((string)FormatDateTime(dr[(string)LookupString(454920)], LookupString(46356))))
								{
								    dr[(string)LookupString(454920)] = ToLocalDateTime(ParseDateValue(dr[(string)LookupString(454920)]));
								}
								dr[(string)LookupString(101948)] = Convert.ToInt32(arr[14]);
								dr[(string)LookupString(15234)] = Convert.ToInt32(arr[15]);
								bool isMathable = true ;
                                // Fields beyond 15 are optional: field 16 gives a base value for
                                // that column, and field 20 holds a server kind that can rewrite
                                // it.
                                if (arr.Length > 16)
                                {
                                    dr[(string)LookupString(454810)] = PublicUtil.TrimID(arr[16]);
                                }
                                if (arr.Length > 20)
                                {
                                    if (!string.IsNullOrEmpty(arr[20]))
                                    {
                                        // The kind is wrapped in the delimiter on both sides
                                        // before searching, so one kind cannot match inside a
                                        // longer one, such as 1 inside 12.
                                        isMathable = PublicData.Instance.serverkinds.IndexOf((string)LookupString(40784) + arr[20] + (string)LookupString(40784)) < 0;
                                        // One special kind replaces the column with a looked-up
                                        // prefix plus LoadAppState(). Any other kind is put, with
                                        // a separator, in front of the value from field 16.
                                        if (arr[20] == (string)LookupString(6962))
                                        {
                                            dr[(string)LookupString(454810)] = string.Concat(LookupString(179532), LoadAppState());
                                        }
                                        else
                                        {
                                            dr[(string)LookupString(454810)] = string.Concat(arr[20], LookupString(37796), dr[(string)LookupString(454810)]);
                                        }
                                    }
                                    else
                                    {
                                        // An empty kind is looked up as a fixed token instead, so
                                        // rows without a kind can still be filtered.
                                        isMathable = PublicData.Instance.serverkinds.IndexOf((string)LookupString(179540)) < 0;
                                    }
                                }
                                if (!this.hasNoteFilter || !isMathable)
                                {
                                    // A kind of 0 is inferred from the name prefix: the first
                                    // prefix gives 2, the second gives 1, and any other name gives
                                    // 3. The tests run in that order, so the first prefix that
                                    // matches wins.
                                    if (Convert.ToInt32(dr[(string)LookupString(101948)]) == 0)
                                    {
                                        if (dr[(string)LookupString(272038)].ToString().StartsWith((string)LookupString(460310)))
                                        {
                                            dr[(string)LookupString(101948)] = 2;
                                        }
                                        else if (dr[(string)LookupString(272038)].ToString().StartsWith((string)LookupString(460322)))
                                        {
                                            dr[(string)LookupString(101948)] = 1;
                                        }
                                        else
                                        {
                                            dr[(string)LookupString(101948)] = 3;
                                        }
                                    }
									ds.Tables[0].Rows.Add(dr);
                                }
								line = fileinfo.ReadLine();
							}
							memo.Close();
							// Marks all added rows unchanged, so the table reaches the caller with
							// no pending changes.
							ds.AcceptChanges();
							b.Result = ds;
							return;
						}
						else b.Result = LookupString(180764);
				}
				else
				{
					b.Result = sreader;
				}
			}
			catch (Exception e)
            {
                // The exception is shown to the user and Result is not set here, so the completion
                // handler sees whatever was assigned before the failure, usually null.
                ShowMessage(string.Concat(LookupString(460338), e.ToString()));
			}
			finally
			{
				// Runs on every exit, including early returns and cancellation, so the response
				// reader is always released once it has been opened.
				if (sr != null) sr.Close();
			}
		}
		/// <summary>
		/// 进度
		/// </summary>
		private void UpdateProgressBar(object a, ProgressChangedEventArgs b)
		{
			try
			{
				// ProgressBar.Value throws for values outside Minimum to Maximum; the empty catch
				// swallows that, so an out-of-range percentage leaves the bar unchanged.
				progressBar.Value=b.ProgressPercentage;
			}
			catch
			{
			}
        }
    }
}

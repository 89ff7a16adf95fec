/*
 * Collects recent visit-history rows for background saving, decides on a timer when to queue a
 * log-save request or send a reback invite, and refreshes status labels. All three read
 * PublicData.Instance.ods.t_history or settings from WSInfo.mysite, and CheckLogSave shares a
 * timestamp and two flags across calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using SolteTro.LR.HistoryData;
using C1.Win.C1FlexGrid;


namespace SolteTro.LR
{
	public partial class MainForm2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copies the selected history rows into TmpHistoryItem objects and passes the list to
		/// TmpHistory.SaveTmpWords on a new thread, so the caller does not wait on the save; any
		/// exception goes to WriteLog.
		/// </summary>
		private void SaveTmpHistory()
		{
			try
			{

				DataRow[] rows = PublicData.Instance.ods.t_history.Select(string.Concat(@"vtime>'", WSInfo.mysite.logsave_time, @"' and vtime<=getdate()"), "", DataViewRowState.CurrentRows);

				if (rows.Length > 0)
				{
					List<SolteTro.LR.HistoryData.TmpHistoryItem> items = new List<SolteTro.LR.HistoryData.TmpHistoryItem>();
					for (int i = 0; i < rows.Length; ++i)
					{
						DataRow row = rows[i];
						SolteTro.LR.HistoryData.TmpHistoryItem item = new SolteTro.LR.HistoryData.TmpHistoryItem();
						item.sid = row["sid"].ToString();
						item.cid = row["cid"].ToString();
						item.words = row["words"].ToString();
						item.addtime = DateTime.Now;
						item.visitorname = row["visitorname"].ToString();
						item.operatorname = row["operatorname"].ToString();
						item.vtime = Convert.ToDateTime(row["vtime"]);
						// A vtime equal to DateTime.MinValue adds nothing, leaving sessionid as
						// the bare sid; otherwise the vtime is appended to the second.
						item.sessionid = item.sid + (item.vtime == DateTime.MinValue ? "" : item.vtime.ToString("yyyy-MM-dd HH:mm:ss"));
						items.Add(item);
					}

					Thread thread = new Thread(new ParameterizedThreadStart(TmpHistory.SaveTmpWords));
					// As a background thread it does not keep the process alive at exit.
					thread.IsBackground = true;
					thread.Start(items);
				}
			}
			catch (Exception ex)
			{
				WriteLog(ex.ToString());
			}
		}

		private void CheckLogSave()
		{
			try
			{
				DateTime now = DateTime.Now;

				TimeSpan ts = now.Subtract(RH96rPRJ6aV);
				// For example, with an interval of 10 and 12 minutes elapsed since RH96rPRJ6aV,
				// this branch runs unless Ak16rTIwCLU is already set.
				if (RemoteHisData.needsend(WSInfo.mysite) && ts.TotalMinutes >= WSInfo.mysite.reception_logsave_interval && !Ak16rTIwCLU)
				{
					HttpRequestPM request = new HttpRequestPM();
					request.cmd = "logSave";
					// Only adds the request when TaskList.Contains does not report one already
					// queued.
					if (!TaskList.Contains(request))
					{
						TaskList.Add(request);
					}
					Ak16rTIwCLU = true;
					// Resetting the timestamp restarts the elapsed count that the reback branch
					// compares against reception_reback_interval.
					RH96rPRJ6aV = DateTime.Now;
				}
				else if (WSInfo.mysite.reception_reback_invite && ts.TotalMinutes >= WSInfo.mysite.reception_reback_interval && !V1u6rji51hl && Ak16rTIwCLU)
				{
					RebackWaitInvite();
					V1u6rji51hl = true;
				}
			}
			catch (Exception ex)
			{
				WriteLog(ex.ToString());
			}
		}

		private void RefreshStatusItems(object sender, EventArgs e)
		{
			R1t63zQSJNp.Text = "방문중 : " + PublicData.Instance.ods.t_history.Compute("", "");
			HSK6i99Mn0W.Text = "대기객실수 : " + PublicData.Instance.ods.t_history.Compute("", "status<>3");
			yYR6i6PqJpQ.Text = "예약 수 : " + PublicData.Instance.ods.t_history.Compute("", WSInfo.mysite.logsave_time);
			// The word and line totals add the counts PublicData keeps for deleted rows.
			U1B6iaFarKr.Text = "총 채팅단어수 : " + (Convert.ToInt32(PublicData.Instance.ods.t_history.Compute("words is not null and words<>''", "")) + PublicData.Instance.deleted_tcount);
			DataRow[] rows = PublicData.Instance.ods.t_history.Select("", "", DataViewRowState.CurrentRows);
			wAp6i59gOyo.Text = "총 채팅라인수 : " + (rows.Length + PublicData.Instance.deleted_count);
			DataRow[] blockedRows = PublicData.Instance.ods.t_history.Select("", "", DataViewRowState.CurrentRows);
			zag6iGZTNZD.Text = "총 차단수 : " + blockedRows.Length;
		}
	}
}

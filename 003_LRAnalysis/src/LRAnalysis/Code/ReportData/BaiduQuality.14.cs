/*
 * Walks a date range one day at a time, syncing all operator quality data for each day, and stops
 * early once the background worker is asked to cancel.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using Net.HtmlUI;
using LRAnalysis.Code.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LR.DataPre.Data;

namespace LRAnalysis.Code.ReportData
{
	public partial class BaiduQuality
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartSyncBaiduQualityAllOperatorData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
		{
			foreach (DateTime date in this.getDays(dtStart, dtEnd))
			{
				// Cancellation is checked only before each day starts, so this loop never stops a
				// day partway through.
				if (worker.CancellationPending)
				{
					break;
				}
				this.SyncBaiduQualityAllOperatorData(date, worker);
			}
		}
	}
}

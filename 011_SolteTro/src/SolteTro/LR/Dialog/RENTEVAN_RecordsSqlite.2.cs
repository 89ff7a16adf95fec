using System;
using System.Web;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using SolteTro.LR.DS;
using SolteTro.LR.MaliceVisit;
using System.Drawing.Imaging;
namespace SolteTro.LR.Dialog
{
	//---浏览全部记录
	[ComVisible(true)]
	public partial class RENTEVAN_RecordsSqlite : Form
	{
		//---更新状态
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateProgress()
		{
			try
			{
				// Progress grows in shrinking steps as it nears the end: 5.2 below 65, 1.6 up to
				// 85, 0.2 up to 95, 0.04 after, so the bar slows rather than stalling before the
				// load finishes.
				if (progressBar.Value >= 65)
				{
					if (progressBar.Value >= 85)
					{
						if (progressBar.Value >= 95)
						{
							// At 100 the value is left unchanged; any overshoot of progressPercent
							// past 100 wraps it back to 0.
							if (progressBar.Value >= 100) return;
							progressPercent += 0.04;
						}
						else
							progressPercent += 0.2;
					}
					else
						progressPercent += 1.6;
				}
				else
				{
					progressPercent += 5.2;
				}
				if (progressPercent > 100) { progressPercent = 0; }
				GfNM9BVwnyjXiud6JfOL(progressBar, Puo2l1VwHcdPD7sVmU7S(progressPercent));
			}
			catch { }
		}

		//---刷新记录列表
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshClicked(object sender, EventArgs e)
		{
			try
			{
				//---如果正在执行先返回
				if (vpivxnVwirh5rika6dnq(loadWorker) == true) return;

				if (nWLOr5VwFP6flZxcQAhK(WQNUfPVw6buRfE3WGh7R(GV3GiIVwmSGmsF0gfFNN())) > 10)
				{
					cnSxR1VwK50Dy3ybhtlB(WQNUfPVw6buRfE3WGh7R(GV3GiIVwmSGmsF0gfFNN()), 9, zD2b1yVVRXhOQkbHIJ2V(10860));
				}

				//---结束日期时间
				gOIpNTVwdoLEN95hSPfB(historyVisit.dateTimePicker2, q54ICoVwgGC4XqfYf0Xc(dateTimePicker2));
				//---开始日期时间
				gOIpNTVwdoLEN95hSPfB(historyVisit.dateTimePicker3, q54ICoVwgGC4XqfYf0Xc(dateTimePicker3));

				gfXbMsVwWgtBSuP1spuM(statusLabel, FdkuGPVwumDripKtWMPX());
				// All search filters are cleared so a refresh lists every record in the date
				// range.
				filters.friendlink = null;
				filters.searchlink = null;
				filters.searchkey = null;
				filters.ipfrom = null;
				filters.pageurl = null;
				zMC3VdaJhPT();

				// The bar restarts from zero before being shown for the new load.
				progressBar.Value = 0;
				YdSMjNVwAIDYWiBDVXmI(progressBar, true);

				statusMessage = (string)zD2b1yVVRXhOQkbHIJ2V(36770);
				OvtyZ6Vw5bXUJRHXBG38(this, true);
				GdAywSVw2wLox9VBJr6O(historyCache);
				loadingdata = true;

				qPxi9mVwaEyIhi3jn5Jr(zD2b1yVVRXhOQkbHIJ2V(152376), q54ICoVwgGC4XqfYf0Xc(dateTimePicker2), q54ICoVwgGC4XqfYf0Xc(dateTimePicker3));
				rl7It6VwChHwNkUb5fPl(); //---调用读取函数
			}
			catch { }
		}

		//---设置搜索文本
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void QueueRecordsLoad(string value)
		{
			try
			{
				//---如果需要跨线程调用先转到界面线程
				if (SQWpcaVwhvgNj16ZR9Ho(this) == true) { uaeW6bVwMKA8Dt7JIG9O(this, new PageLoadCallback(QueueRecordsLoad), new object[] { value }); return; }
				gfXbMsVwWgtBSuP1spuM(searchTextBox, value);
			}
			catch { }
		}
	}
}

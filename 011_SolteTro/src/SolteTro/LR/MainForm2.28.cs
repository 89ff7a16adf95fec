/*
 * These methods decide whether the current session may queue a "sendmsg" request on each
 * InviteTimer tick. The limits come from Dqn6r07nCSH, which SetInviteCount fills, and the minimum
 * interval comes from blF6rdPWgF7, which SetInviteInterval sets. Each tick runs these checks in
 * order: a current session exists, InviteLimit passes, CheckInviteCount runs, then IsOverTime
 * passes. Only after all of them does the tick add the request to the shared TaskList.
 * CheckInviteCount and CheckInviteInterval queue one-off requests while their settings are still
 * unset.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.Log;

namespace SolteTro.LR
{
	/// <summary>
	/// 主窗体
	/// </summary>
	public partial class MainForm2 : System.Windows.Forms.Form
	{
        #region 自定义公共方法
        /// <summary>
		/// 会话发件数量是否在限制之内
		/// </summary>
		/// <returns></returns>
		private bool InviteLimit()
		{
			// The flag starts true, so sending is allowed if the role check fails, no limit is
			// stored for this client, or an exception is caught.
			bool flag = true;
			int tipType = 0;
            string[] sps = null;

			try
			{
				// 角色匹配且已有发件数设置
				if (O9tU9CTZ21dwjaxHyecS(C8aIKsTZgE8iYYNCbcvV(NWfNapT2MHUtISWKd3aK()), pHaYxoToIcMst3wBbSa3(63752))
					&& Dqn6r07nCSH != null
					&& Dqn6r07nCSH.ContainsKey(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK())))
				{
                    // The stored value is either "total,session" or a single total. For example,
                    // "5,2" gives limitnum 5 and sessionnum 2, while "5" gives limitnum 5 only.
                    sps = Dqn6r07nCSH[AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK())].ToString().Split(new char[]
					{
						','
					});

					// 总发件数上限
					int limitnum = 0;
					// 会话发件数上限
					int sessionnum = 0;

					if (sps.Length > 1)
					{
						limitnum = PublicFuncs.StrToInt(sps[0]);
						sessionnum = PublicFuncs.StrToInt(sps[1]);
					}
					else if (sps.Length > 0)
					{
						// 只有一个值 说明是固定发件数
						limitnum = PublicFuncs.StrToInt(sps[0]);
					}

					if (limitnum > 0)
					{
						// 查询已提交发件申请数量
                        DataRow[] result = (DataRow[])ij3rd6TSA3OmZXGBkigQ(X9Y4qiT2HdTy5dvSNAup(((PublicData)PublicFuncs.GetPublicObject()).ods), string.Concat("sessionid='-1' and clientid='", AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()), "' and status='2'"));
						// For example, with limitnum 5, five matching rows with sessionid '-1' and
						// status '2' block sending, and so do five entries in Ljg6rmihrEf.
						if (result.Length >= limitnum || (Ljg6rmihrEf != null && Ljg6rmihrEf.Count >= limitnum))
						{
							flag = false;
						}
					}

					// The session check runs only if the total check passed. That is why tipType 1
					// alone marks the session-limit case and picks WFwmb0T8WygprDK4ZKtd for the
					// balloon text.
					if (flag && sessionnum > 0)
					{
						// 获取会话发件数量
                        DataRow[] result = (DataRow[])ij3rd6TSA3OmZXGBkigQ(X9Y4qiT2HdTy5dvSNAup(((PublicData)PublicFuncs.GetPublicObject()).ods), string.Concat("sessionid='", AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()), "' and status='2'"));
						if (result.Length >= sessionnum)
						{
							tipType = 1;
							flag = false;
						}
					}

					if (!flag)
					{
						PublicFuncs.ShowInformationBallon(notifyIcon1, TLqVlmTRQHyXHHsNI2WV(NWfNapT2MHUtISWKd3aK()) * 1000, PublicFuncs.GetMyNickName(), tipType == 1 ? WFwmb0T8WygprDK4ZKtd() : xrhBN8T8mBnngGtb2ZKl(), System.Windows.Forms.ToolTipIcon.Warning);
					}
				}
			}
			catch(Exception ex)
			{
                WriteLog.Error(string.Concat("发件限制出错：", ex.ToString()));
			}
			return flag;
        }

		/// <summary>
		/// 没有发件数设置时请求发件数
		/// </summary>
		private void CheckInviteCount()
		{
			if (!O9tU9CTZ21dwjaxHyecS(C8aIKsTZgE8iYYNCbcvV(NWfNapT2MHUtISWKd3aK()), pHaYxoToIcMst3wBbSa3(63752)))
			{
				return;
			}
			// Once SetInviteCount has run, the table is non-null even if it is empty, so no
			// further count request is queued.
			if (Dqn6r07nCSH != null)
			{
				return;
			}
			HttpRequestPM data = new HttpRequestPM();
			data.cmd = pHaYxoToIcMst3wBbSa3(249004);
			// The Contains check keeps repeated ticks from stacking the same request, as judged by
			// HttpRequestPM's equality.
			if (!TaskList.Contains(data))
			{
				TaskList.Add(data);
			}
		}

		/// <summary>
		/// 设置会话发件数
		/// </summary>
		/// <param name="s"></param>
		public void SetInviteCount(string s)
		{
            // The table is replaced before parsing, so an empty input or a parse error still
            // leaves a non-null table.
            Dqn6r07nCSH = new Hashtable();

			try
			{
				// 如果发件数量不为空
				bool flag = !ScXNNeT2uk8UMgCVncKY(s);
                if (!flag)
                {
                    return;
                }
                // Entries are comma-separated and each is split on spaces. For example, "a 5 2,b
                // 3" stores "5,2" under xZQFscTl1RnTRWIqeJvb("a") and "3" under
                // xZQFscTl1RnTRWIqeJvb("b"). Entries with one token are skipped, and tokens after
                // the third are ignored.
                string[] sessionCounttmps = s.Split(new char[]
				{
					','
				});
				string[] array = sessionCounttmps;
				for (int i = 0; i < array.Length; i++)
				{
					string temp = array[i];
					// 以空格拆分
					string[] s2 = temp.Split(new char[]
					{
						' '
					}, StringSplitOptions.RemoveEmptyEntries);
					bool flag2 = s2.Length <= 2;
					if (!flag2)
					{
						// 保存总发件数和会话发件数
						Dqn6r07nCSH[xZQFscTl1RnTRWIqeJvb(s2[0])] = string.Concat(s2[1], ",", s2[2]);
					}
					else
					{
						// 只保存发件数
                        flag2 = s2.Length <= 1;
						if (!flag2)
						{
							Dqn6r07nCSH[xZQFscTl1RnTRWIqeJvb(s2[0])] = s2[1];
						}
					}
				}
			}
			catch(Exception ex)
			{
                WriteLog.Error(string.Concat("设置访问数出错：", ex.ToString()));
			}
		}

		/// <summary>
		/// 发件申请是否超过时间
		/// </summary>
		/// <returns></returns>
		private bool IsOverTime(string sid)
		{
			bool flag = true;
			// An interval of zero or less, including the unset value -1, skips the check and
			// returns true.
			if (blF6rdPWgF7 > 0)
			{
				try
				{
					DataRow dataRow = (DataRow)Ij7LvQTl2HiK45Q7CV4v(X9Y4qiT2HdTy5dvSNAup(((PublicData)PublicFuncs.GetPublicObject()).ods), sid);
					if (dataRow != null)
					{
						// 获取发件申请时间
						DateTime apply = PublicFuncs.StrToDateTime(oCiHovTZ30UMauFxN8Ri(dataRow, "applytime"));
						if (apply == DateTime.MinValue)
						{
							return true;
						}
						// 获取发件申请间隔时间
						TimeSpan span = DateTime.Now - apply;
						// For example, with an interval of 60 and an application made 45 seconds
						// ago, 45 < 60, so the method returns false and shows a warning.
						if (span.TotalSeconds < blF6rdPWgF7)
						{
							// 申请间隔未到
							flag = false;
							PublicFuncs.ShowInformationBallon(notifyIcon1, TLqVlmTRQHyXHHsNI2WV(NWfNapT2MHUtISWKd3aK()) * 1000, PublicFuncs.GetMyNickName(), s6KUtpT8Ujoh72GUxWPi(), System.Windows.Forms.ToolTipIcon.Warning);
						}
					}
				}
				catch(Exception ex)
				{
					WriteLog.Error(string.Concat("发件申请是否超过时间出错：", ex.ToString()));
				}
			}
			return flag;
		}

		/// <summary>
		/// 设置发件申请间隔
		/// </summary>
		/// <param name="i"></param>
        public void SetInviteInterval(int i)
		{
            if (blF6rdPWgF7 == i)
            {
                return;
            }
			// 发件申请间隔已变更
			blF6rdPWgF7 = i;
		}

		/// <summary>
		/// 没有发件申请间隔时请求间隔
		/// </summary>
		private void CheckInviteInterval()
		{
			try
			{
				// The value -1 means no interval has been received yet, and the request is queued
				// only for the "client" role.
				if (C8aIKsTZgE8iYYNCbcvV(NWfNapT2MHUtISWKd3aK()) == "client" && blF6rdPWgF7 == -1)
				{
					// 构建请求数据
					HttpRequestPM data = new HttpRequestPM();
					data.cmd = "invitationlist";
					if (!TaskList.Contains(data))
					{
						TaskList.Add(data);
					}
				}
			}
			catch(Exception ex)
			{
                // Setting the interval to 0 on failure disables the interval check and stops
                // further interval requests.
                blF6rdPWgF7 = 0;
                WriteLog.Error(string.Concat("业务检查出错:", ex.ToString()));
			}
		}

		/// <summary>
		/// 发件申请
		/// </summary>
		private void InviteTimer_Tick(object sender, System.EventArgs e)
		{
			if (((PublicData)PublicFuncs.GetPublicObject()).currentsessionid == null)
			{
				return;
			}
			if (!InviteLimit())
			{
				return;
			}
			// When no limits are loaded yet, InviteLimit returns true, so the count request is
			// queued on this same tick.
			CheckInviteCount();
			HttpRequestPM data = new HttpRequestPM();
			data.cmd = "sendmsg";
			data.sid = ((PublicData)PublicFuncs.GetPublicObject()).currentsessionid;
			if (!IsOverTime(data.sid))
			{
				return;
			}
			data.otherdata = "{}";
			pNe6l8WItJx(data.sid);
			Qw36lTGo0J5(data.sid);
			// pNe6l8WItJx and Qw36lTGo0J5 have already run for this sid even when an equal request
			// is already queued.
			if (TaskList.Contains(data))
			{
				return;
			}
			TaskList.Add(data);
		}
        #endregion
    }
}

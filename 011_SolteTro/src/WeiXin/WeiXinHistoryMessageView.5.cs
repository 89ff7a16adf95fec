using SolteTro.LR;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using WeiXin.Common;
using WeiXin.Manager;
using WeiXin.Models;
#nullable disable
namespace WeiXin;

public partial class WeiXinHistoryMessageView : Form
{
    private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // Clamp to 100 so a percentage above the bar's maximum cannot throw on assignment.
        this.ProgressBar.Value = e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage;
        // Progress reports without a state object only move the bar and leave the status text
        // unchanged.
        if (e.UserState == null)
        {
            return;
        }

        this.statusLabel.Text = e.UserState.ToString();
    }

	private void DoMassSend(object sender, DoWorkEventArgs e)
	{
		try
		{
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;
			DataTable dataTable = new DataTable();
			if (!string.IsNullOrEmpty(sqlQuery))
			{
				WeiXinDBContext weiXinDBContext = (WeiXinDBContext)GetCacheDbContext();
				try
				{
					dataTable = weiXinDBContext.ExecuteReader(sqlQuery, "MessageTable", queryParameters.ToArray());
				}
				finally
				{
					// The context is disposed once the table is filled, so the rows below are read
					// from the returned DataTable only.
					if (weiXinDBContext != null)
					{
						((IDisposable)weiXinDBContext).Dispose();
					}
				}
				if (dataTable != null)
				{
					string text = "共找到" + dataTable.Rows.Count + "条";

					string openId = string.Empty;
					string tempOpenId = string.Empty;
					ReceiveSendTextMessage textMsg = new ReceiveSendTextMessage();
					SetFromUserId(textMsg, GetLoginName(GetAppSettings()));
					SetFromUserName(textMsg, GetLoginName(GetAppSettings()));
					textMsg.CreateTime = DateTime.Now;
					SetTextContent(textMsg, PendingMessageText);
					string text4 = (string)GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendTextMessage>(textMsg));
					SendMassCustomMessage sendMassCustomMessage = new SendMassCustomMessage();
					string url = string.Empty;
					string postData = string.Empty;
					string text5 = string.Empty;

					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						DataRow dataRow = dataTable.Rows[i];
						// A batch is sent only when the OpenId changes from the previous row, so
						// rows must arrive ordered by OpenId or one recipient gets several posts.
						// The first row never triggers a send because tempOpenId is still empty.
						if (!string.IsNullOrEmpty(tempOpenId) && tempOpenId != dataRow["OpenId"].ToString())
						{
							SetMassMessageContent(sendMassCustomMessage, EncodeEntities(text4));
							postData =
								(string)GetXmlInnerXml(EntityXmlExtend.ToXml<SendMassCustomMessage>(sendMassCustomMessage));
							url = string.Format((string)GetSendMessageUrl(), tempOpenId);
							text5 =
								(string)PostHttpRequest(url, postData, PublicData.IsUseGlobalProxyValue);
							sendMassCustomMessage =
								new WeiXin.Models.SendMassCustomMessage();
						}
						tempOpenId = dataRow["OpenId"].ToString();
						sendMassCustomMessage.ToUserList.Add(dataRow["LocalMsgId"].ToString());
						// Integer percent of rows handled, e.g. row index 2 of 8 gives 3*100/8 =
						// 37.
						int num3 = (i + 1) * 100 / dataTable.Rows.Count;
						
						backgroundWorker.ReportProgress(num3, string.Format(text, (i + 1).ToString()));
					}
					// The last OpenId group is never flushed inside the loop, so it is posted
					// here.
					if (sendMassCustomMessage.ToUserList.Count > 0)
					{
						SetMassMessageContent(sendMassCustomMessage, EncodeEntities(text4));
						postData =
							(string)GetXmlInnerXml(EntityXmlExtend.ToXml<SendMassCustomMessage>(sendMassCustomMessage));
						postData = (string)EncodeEntities(postData);
						url = string.Format((string)GetSendMessageUrl(), tempOpenId);
						text5 = (string)PostHttpRequest(url, postData, PublicData.IsUseGlobalProxyValue);
					}
					backgroundWorker.ReportProgress(100, "搜索完成");
				}
			}
		}
		catch (Exception ex)
		{
			// Any failure ends the whole run after logging, so later batches are not sent.
			LogException(ex);
		}
	}
}

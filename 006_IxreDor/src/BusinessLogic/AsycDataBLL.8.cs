/*
 * Pulls chat records for one year and month from the sync server in pages and stores them in the
 * site's local chat database. Each round reads the highest stored tick, posts it as the resume
 * point, saves the returned list, pushes a progress figure to the page script, then calls itself
 * again. It stops with true when the server reports nothing left, and with false when nothing is
 * saved or an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Net.HtmlUI.ChromiumCore;
using System.Threading.Tasks;
using IxreDor.Common;
using Newtonsoft.Json;
using IxreDor.Model;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : JSObject
    {
        /// <summary>
        /// 调用接口同步聊天数据
        /// </summary>
        /// <param name="time"></param>
        /// <param name="countchat"></param>
        /// <param name="countchatnum"></param>
        /// <returns></returns>
        public async Task<bool> GetChatData(DateTime time, float countchat, int countchatnum)
        {
            string datapath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "_chat", "chat.db");

            //取出数据库中 指定日期下聊天信息 最大id
            string maxid_chat = await GetMaxTick(time, "chat_", datapath);

            try
            {
                // An empty max tick means no chat rows exist yet for that date, so the request
                // starts from "0".
                string maxtick = maxid_chat == "" ? "0" : maxid_chat;

                //实例化请求参数
                AsycDataRequestModel request = new AsycDataRequestModel();

                //赋值
                request.siteid = PublicData.Instance.InitData.WebSiteID;
                request.year = time.Year.ToString();
                request.month = time.Month.ToString();
                request.maxtick = maxtick;
                request.pagesize = "60";

                //获取服务器中 已经同步 指定日期之前的 数据

                //请求地址
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + "SyncData/GetMaxCreatetime";
                //post请求
                string str_post = JsonConvert.SerializeObject(request);

                //请求服务器接口 返回结果集
                string returnResult = HttpUtil.SendHttpPostNew(url, str_post);

                Thread.Sleep(500);

                //反序列化 返回结果
                var resultmodel = JsonConvert.DeserializeObject<AsycChatDataResult>(returnResult);

                //如果返回结果为0 说明插入聊天数据完成
                if ((!resultmodel.Success && resultmodel.Error == "no")
                    || (resultmodel.Success && resultmodel.Error == "" && resultmodel.List.Count == 0))
                {
                    // Either the server's "no" error or an empty successful list means all chat
                    // for the month is already synced.
                    return true;
                }

                int num = await SaveChatData(resultmodel.List);

                if (num == 0)
                {
                    // A round that saves nothing clears the shared asycState flag and ends the
                    // recursion.
                    asycState = false;
                    return false;
                }

                // Skips the progress update when countchat is zero, which also avoids dividing by
                // it, or when countchatnum is zero.
                if (!(countchat >= -float.Epsilon && countchat <= float.Epsilon) && countchatnum != 0)
                {
                    float ss = 200f;

                    // Example: countchat 4000 gives kk 0.05 and percent 500, the same value every
                    // round.
                    float kk = ss / countchat;

                    int percent = Convert.ToInt32(kk * 10000);

                    AsycDataBLL.pForm.Chromium.ExecuteJavascript("setAsycData(" + percent + "," + 2 + "," + countchatnum + ");");
                }

                // The next round's GetMaxTick read must reflect the rows just saved, or the same
                // page would be requested again.
                return await GetChatData(time, countchat, countchatnum);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("GetChatData error", ex);
                return false;
            }
        }
    }
}

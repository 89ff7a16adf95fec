/*
 * Pulls one batch of archive records from the chat server and mirrors it into local storage. It
 * reads the stored max tick, posts it with the site id, records the server's send time, then
 * inserts each record whose cid is not found locally and updates the rest. It stops with false on
 * the first write that reports zero rows. With a nonzero count it pushes a progress value into the
 * page, then hands off to GetArchiveData with the same count.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SQLite;
using IxreDor.Model;
using IxreDor.Common;
using TalleRel.Model.Jsons.AsycArchiveData;
using System.Windows.Forms;
using Newtonsoft.Json;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System.Threading;
namespace IxreDor.BusinessLogic
{
    internal partial class AsycDataBLL : JSObject
    {
        private async Task<bool> LoopSaveArchiveData(float countclient)
        {
            bool result = false;
            string key = null;
            string maxTick = null;

            key = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + GlobalStaticObj.KEY_TASKKEY_CANCEL, GlobalStaticObj.KEY_TASKKEY_MAXTICK);
            // This runs outside the try, so a failure here propagates to the caller instead of
            // returning false.
            maxTick = await GetMaxTick("wndienter@bkweixinchat10", key);

            try
            {
                AsycCustomerArchivesRequestModel model = new AsycCustomerArchivesRequestModel();
                model.siteid = PublicData.Instance.InitData.WebSiteID;
                // An empty tick becomes "1", while a null tick is passed through unchanged.
                model.maxtick = maxTick == "" ? "1" : maxTick;
                model.pagesize = "-1";

                string jsonRequestData = JsonConvert.SerializeObject(model);

                string urlAction = PublicData.Instance.InitData.QuickApp_Server_URL + "/Chat/_Archive?v=-1";

                string jsonResult = HttpUtil.SendHttpPost(urlAction, jsonRequestData);

                Thread.Sleep(500);

                ArchiveRequestResult result2 = JsonConvert.DeserializeObject<ArchiveRequestResult>(jsonResult);
                PublicClass.sendTime = result2.sendtime;
                // An empty successful batch and an AntiForgeryToken error both end the loop as
                // success.
                if ((result2.success && result2.list.Count == 0) || (result2.error != null && result2.error.Equals("AntiForgeryToken")))
                {
                    return true;
                }

                foreach (ArchiveModel data in result2.list)
                {
                    // A missing record, or one without a cid, counts as new and is inserted.
                    ArchiveModel clientdata = new GetChatBLL().GetArchiveData(data.cid);

                    if (clientdata == null || clientdata.cid == null)
                    {
                        int getrow = await SaveArchiveData(data);
                        if (getrow == 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //更新会话
                        int geusercount = await UpdateArchiveData(data);
                        if (geusercount == 0)
                        {
                            return false;
                        }
                    }
                }

                // 1.401298E-45f is float.Epsilon, so this branch runs for any countclient other
                // than zero, NaN included.
                if (!(countclient >= -1.401298E-45f) || !(countclient <= 1.401298E-45f))
                {
                    float counttmp = 200;
                    float countupdate = countclient;
                    float countbfb1 = counttmp / countupdate;
                    // For countclient 400: 200 / 400 = 0.5, times 10000 gives 5000, which is sent
                    // as "5000|1".
                    int countbfb = Convert.ToInt32(countbfb1 * 10000f);

                    pForm.Chromium.ExecuteJavascript(string.Concat("if(document.getElementById('updatepage'))document.getElementById('updatepage').value='", countbfb.ToString(), "|", 1.ToString(), "';"));
                }
                result = await GetArchiveData(countclient);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed parse of the response, is logged and reported
                // as false.
                ErrorLog.AddDebug("LoopSaveArchiveData error", ex);

                return false;
            }
        }
    }
}

/*
 * Runs XstManager.GetBaiduNMItemListTypeData on a thread-pool task and wraps the outcome in a
 * JObject with status, msg and taskinfo keys. Status 0 carries the returned message and the list;
 * status 1 carries a fixed failure message and a null taskinfo, whether the call returns false or
 * throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HistoryRecord.Services.ServicesInterfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HistoryRecord.Common;
using HistoryRecord.Model.BaiduNM;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
        public async Task<JObject> TraceTask(string datatype, string authkey)
        {
            return await Task.Factory.StartNew(() =>
            {
                var jobject = new JObject();
                try
                {
                    List<BaiduNM_ItemInfoData> lists = new List<BaiduNM_ItemInfoData>();
                    string resultStr = string.Empty;
                    // The call fills lists and resultStr through ref, so both start initialised to
                    // an empty list and an empty string.
                    bool isSuccess = XstManager.GetBaiduNMItemListTypeData(datatype,authkey, ref lists, ref resultStr);
                    if (isSuccess)
                    {
                        jobject.Add("status", 0);
                        jobject.Add("msg", resultStr);
                        // Serializing then parsing turns the typed list into a JArray; an empty
                        // list yields an empty array.
                        jobject.Add("taskinfo", JArray.Parse(JsonConvert.SerializeObject(lists)));
                    }
                    else
                    {
                        jobject.Add("status", 1);
                        jobject.Add("msg", "获取百度网盘信息失败");
                        jobject.Add("taskinfo", null);
                    }
                }
                catch (Exception ex)
                {
                    jobject.Add("status", 1);
                    jobject.Add("msg", "获取百度网盘信息失败");
                    jobject.Add("taskinfo", null);
                    // Only the exception path is logged; a false return is not.
                    Logger.debug("获取百度下载任务失败", ex);
                }
                return jobject;
            });
        }
    }
}

/*
 * Checks with the sync server whether a station's data needs uploading, then uploads each pending
 * database table of one Weibo account. PostDataToService loads an HttpClass with the
 * gzip-compressed output of GetCheckSynData, queries the server's check URL for the station, and
 * appends the decompressed JSON reply to the caller's list when it reports an update.
 * SynchronizeWeiboItem reads that list later, so PostDataToService must run first for the station.
 * It matches the account's tables against the reply and hands each table not marked done to
 * DealDataIntoDB in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenteTo.Common;
using ZenteTo.Model;
using System.Threading.Tasks;

namespace ZenteTo
{
    /// <summary>
    /// 同步数据
    /// </summary>
    partial class SynData
    {
        #region SyncData

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="stationID"></param>
        /// <param name="checkSyncDatas"></param>
        private void PostDataToService(string stationID, List<JObject> checkSyncDatas)
        {
            try
            {
                //GetCheckSynData检查微博标识
                string jsonObj = GetCheckSynData(stationID);
                // With no local data to describe, the server is not contacted and the list is left
                // unchanged.
                if (string.IsNullOrEmpty(jsonObj))
                {
                    return;
                }
                //post数据
                HttpClass httpPost = new HttpClass();
                httpPost.PostMode = 0;
                httpPost.KeepAlive = false;
                //设置http连接、响应超时
                httpPost.Timeout = 600;
                httpPost.AddPostKey("PostKey", "");
                // The JSON is gzip-compressed to a string first, and that string is then sent as
                // UTF-8 bytes.
                httpPost.AddPostKey("SynData", System.Text.Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(jsonObj)));
                // First throws when no configured station matches; the catch below logs it and
                // nothing is added.
                var model = PublicData.ConfigWeibo.First(x => x["StationID"].ToString().Equals(stationID));
                if (model == null || string.IsNullOrEmpty(model["StationID"].ToObjectString()))
                {
                    return;
                }
                string modelStationID = model["StationID"].ToObjectString();
                if (string.IsNullOrEmpty(modelStationID))
                {
                    return;
                }
                //查询需要上传数据
                var checkData = httpPost.GetUrl(string.Format(PublicData.CheckIsNeedSynchronizeSqliteDBData, modelStationID));
                if (string.IsNullOrEmpty(checkData))
                {
                    return;
                }
                // The reply arrives compressed and must be decompressed before it is parsed.
                checkData = GzipHelper.GZipDecompressString(checkData);
                //从服务端返回的json转成json对象
                var parsedata = JsonConvert.DeserializeObject(checkData) as JObject;
                // The reply is kept for the upload step only when its Update value prints as the
                // text "true".
                if (parsedata["Update"].ToString().Equals("true"))
                {
                    checkSyncDatas.Add(parsedata);
                }
            }
            catch (Exception ex)
            {
                Common.Loger.ErrLog("SynData_PostData", ex.ToString());
            }
        }

        /// <summary>
        /// 上传单个微博账号的数据
        /// </summary>
        /// <param name="weiboItem"></param>
        /// <param name="checkData"></param>
        /// <param name="dac"></param>
        private void SynchronizeWeiboItem(JObject weiboItem, List<JObject> checkData, Common.DataAccessSqlite dac)
        {
            string stationID_1 = weiboItem["StationID"].ToString();
            // Finds the server reply for this account's station, which PostDataToService added
            // earlier.
            var checkObj = checkData.First(x => x["StationID"].ToString().Equals(stationID_1));
            var uid = weiboItem["WeiboUID"].ToString();
            // Uploading needs all four account flags to hold the text "true".
            if (checkObj != null
                && weiboItem["IsSynchronizeData"].ToString() == "true"
                && weiboItem["SyncFlag2"].ToString() == "true"
                && weiboItem["SyncFlag3"].ToString() == "true"
                && weiboItem["SyncFlag4"].ToString() == "true")
            {
                // The statement has no WHERE clause, so it clears IsSynchronizeData on every
                // WeiboAccount row before the tables are read.
                int t = dac.ExecuteSql("update WeiboAccount set IsSynchronizeData='false' ");
                dac.GetDBStructure();
                // Tables run concurrently and share the same dac instance; CalcProcess reports
                // progress once per table.
                Parallel.ForEach(PublicData.DBTableNames, TbName =>
                {
                    this.CalcProcess("正在上传数据", 3, PublicData.ConfigWeibo.Count * PublicData.DBTableNames.Count);
                    // A table the server lists nothing for under this UID is skipped.
                    var isExistUid = checkObj["Accounts"].First(x => x["WeiboUID"].ToString().Equals(uid))["Tables"].Any(n => IsSameTable(n, TbName));
                    if (!isExistUid)
                    {
                        return;
                    }
                    var status = checkObj["Accounts"].First(x => x["WeiboUID"].ToString().Equals(uid))["Tables"].First(n => IsSameTable(n, TbName))["Status"].ToString();
                    // Status "1" from the server means the table needs no upload.
                    if (status.Equals("1"))
                    {
                        return;
                    }
                    SynchronizeDataModel syncDataModel = new SynchronizeDataModel();
                    syncDataModel.TbName = TbName;
                    syncDataModel.DASqlite = dac;
                    syncDataModel.WeiboItem = weiboItem;
                    //更新检查到的用户信息的TransmitStatus为false
                    syncDataModel.TransmitStatus = false;

                    //进行上传数据
                    DealDataIntoDB(syncDataModel);
                });
            }
        }
        #endregion 
    }
}

// The rest of SyncCRMDataBase that its pass calls and no piece holds: the pass entry, the per-record accessors,
// JSON coding and the HTTP post of a sync request (written from the calls in SyncCRMDataBase.2.cs).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using CRM.Models;
using CRM.SQLiteDataHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CRM.Common
{
    public partial class SyncCRMDataBase
    {
        protected override void RunSyncPass() => SyncData();

        private static object GetDataBase(object dbContext) => dbContext;
        private static object GetPublicDataInstance() => SolteTro.LR.PublicData.Instance;
        private static string GetSiteCode() => Global.SiteId;
        private static void LogException(Exception ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        private static bool IsEmptyString(string s) => string.IsNullOrEmpty(s);
        private static string EncodeEntity(string s) => Uri.EscapeDataString(s ?? string.Empty);
        private static void DecodeEntity<T>(List<T> list, string json) => JsonConvert.PopulateObject(json, list);

        private static void SetDataBaseCode(SyncDataBaseParam p, string code) => p.DataBaseCode = code;
        private static void SetTableType(SyncDataBaseParam p, DataTableType type) => p.TableType = type;
        private static void SetTokenTime(SyncDataBaseParam p, long time) => p.TokenTime = time;
        private static void SetContent(SyncDataBaseParam p, string content) => p.Content = content;
        private static string GetContent(SyncDataBaseParam p) => p.Content;
        private static DataTableType GetTableType(SyncDataBaseParam p) => p.TableType;

        private static long GetTableVersionTokenTime(Sys_TableVersions v) => v.TokenTime;
        private static void SetTableVersionTokenTime(Sys_TableVersions v, long time) => v.TokenTime = time;
        private static void SaveTableVersions(DbSetModel<Sys_TableVersions> versions) => versions.Context.SaveChanges();

        private static long GetClientInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetSourceInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetCategoryInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetTaskConfigTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetTaskDoTypeInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetMediaFileConfigTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetUserConfigTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetContactInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetExtendItemConfigTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetExtendItemInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetClientLabelConfigTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetClientLabelInFoTokenTime(CRMEntityBase e) => e.TokenTime;
        private static long GetClientAuthorizeInFoTokenTime(CRMEntityBase e) => e.TokenTime;

        /// <summary>Posts the JSON body and returns the reply text (the global proxy is used when asked).</summary>
        private static object HttpPostRequest(string url, string body, bool useGlobalProxy)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                if (!useGlobalProxy) client.Proxy = null;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(url, body);
            }
        }

        /// <summary>The reply parsed as JSON, or null when it is not JSON.</summary>
        private static object GetRequestReturnValue(string reply)
        {
            try { return JToken.Parse(reply); } catch (JsonException) { return null; }
        }

        /// <summary>A reply succeeds when it is the list of tables to apply.</summary>
        private static bool GetRequestResult(object value) => value is JArray;
    }
}

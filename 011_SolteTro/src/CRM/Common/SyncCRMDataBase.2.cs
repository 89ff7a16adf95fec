/*
 * Runs one pass of a polling two-way sync between the local SQLite CRM store and a remote sync
 * API, then sets how long the next pass waits. The pass waits out a countdown and reads the local
 * table-version list. It then builds one request entry per recognised table, holding the table
 * type, the site code, the stored token time and, where the device has local rows, those rows as
 * JSON. The whole list is posted in one request, and the reply is decoded into the same entry
 * shape. Each returned row is removed locally and re-added only when its token time is positive,
 * and tables whose save changed anything get their stored token time moved forward. When nothing
 * came down, the wait before the next pass grows, or polling stops if the local client table is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;
using SolteTro.LR;
using Newtonsoft.Json;
using CRM.Manage.DataManage;
using CRM.SQLiteDataHelper;

namespace CRM.Common
{
    /// <summary>
    /// 处理数据库同步
    /// </summary>
    public partial class SyncCRMDataBase : ISyncDataBase
    {
        /// <summary>
        /// Performs a single sync pass and, if polling stays on, calls base.SyncDataBaseAsyn at the
        /// end; it does nothing at all unless PollingSyncON is set when it starts. NoInlining keeps
        /// it as its own frame instead of being folded into a caller. Every failure inside is
        /// caught at the bottom, so a failed pass never propagates to whoever started it. An
        /// exception mid-pass also skips the flag resets and the call to base.SyncDataBaseAsyn that
        /// follow the network step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SyncData()
        {
            // The try covers the whole pass, including the countdown, so a thread abort during a
            // sleep lands in the empty ThreadAbortException handler. In .NET Framework that
            // exception is raised again at the end of its catch block, so the handler only keeps
            // it out of the log.
            try
            {
                // When polling is off the method returns at once, without resetting any flags or
                // rescheduling; nothing in this method turns PollingSyncON back on.
                if (PollingSyncON)
                {
                    // Countdown of PollingSyncDataBaseTime one-second sleeps, so the value is a
                    // wait in seconds; for example 600 means up to ten minutes before the pass
                    // starts. Both flags are checked before each sleep, so setting one from
                    // elsewhere cuts the wait short within about a second.
                    for (var i = 0; i < PollingSyncDataBaseTime; i++)
                    {
                        // SyncAllDataBase asks for an immediate pass and ends the wait without
                        // touching the other flags.
                        if (SyncAllDataBase)
                            break;
                        // SyncDownloadDataOff also ends the wait early, but unlike SyncAllDataBase
                        // it stays set through the upload and download and is cleared only after
                        // them.
                        if (SyncDownloadDataOff)
                            break;
                        System.Threading.Thread.Sleep(1000);
                    }
                    // Cleared whether or not the wait was cut short, so a request that arrived
                    // during the countdown is used up by this pass and does not trigger a second
                    // early pass.
                    SyncAllDataBase = false;

                    // syncOK starts true and every later assignment also sets it to true, so the
                    // upload-and-download step below runs on every pass that found version rows.
                    var syncOK = true;
                    // Holds the local table-version rows; the same objects get their new token
                    // times at the end of the pass, after the context that loaded them has been
                    // disposed.
                    List<Sys_TableVersions> SrcTV = new List<Sys_TableVersions>();
                    // One SyncDataBaseParam per recognised table is collected here and posted as a
                    // single JSON array; the variable is later reused for the server's reply.
                    List<SyncDataBaseParam> SrcDataBaseParams = new List<SyncDataBaseParam>();
                    // The API address is used as a format string: string.Format later fills its
                    // first two placeholders with the encoded device code and site code. Because
                    // it is re-read from Global on every pass, each pass starts from the
                    // unformatted template.
                    var baseUrl = Global.SyncDataBaseAPIUrl;
                    string postData = string.Empty;
                    // The configured DeviceCode selects which local rows each model's Get returns
                    // for upload, while the request URL is built from Global.DeviceCode instead.
                    string deviceCode = MSSQLHelper.GetConfigValue("DeviceCode");
                    // It is cleared as soon as any table in the reply decodes to at least one row,
                    // and it decides the polling back-off at the end of the pass.
                    bool isSync = true; //当前没有任何差异
                    // The version rows are read in a short-lived context of their own, through
                    // GetDataBase and a cast to SQLiteDataBase, before the upload context is
                    // opened.
                    using (var dbContext = new SQLiteCRMDbContext())
                    {
                        SrcTV = ((SQLiteDataBase)GetDataBase(dbContext)).Sys_TableVersionsModels.Get();
                    }
                    // With no version rows nothing is uploaded or downloaded and isSync stays
                    // true. The pass then goes straight to the flag resets and the back-off, which
                    // counts the local client rows.
                    if (SrcTV != null && SrcTV.Count > 0)
                    {
                        // One context serves every table read while the upload list is built.
                        using (var dbContext = new SQLiteCRMDbContext())
                        {
                            foreach (var item in SrcTV)
                            {
                                // Strips the plural suffix by cutting at its last occurrence; for
                                // example, with a suffix of "s", "ClientInFos" becomes
                                // "ClientInFo". A name without the suffix makes LastIndexOf return
                                // -1, Substring then throws, and the whole pass ends in the
                                // general catch.
                                var split = item.TableName.Substring(0, item.TableName.LastIndexOf(Global.TableNamePluralValue));
                                // Enum.IsDefined matches names exactly, case included. Only
                                // version rows whose stripped name is spelled exactly like a
                                // DataTableType member take part; the rest are neither uploaded
                                // nor given new token times.
                                if (!Enum.IsDefined(typeof(DataTableType), split))
                                    continue;
                                // Parse is asked to ignore case, but IsDefined has already
                                // required an exact match, so the result is the same member either
                                // way.
                                var tableType = (DataTableType)Enum.Parse(typeof(DataTableType), split, true);
                                // Every recognised table gets an entry even with nothing to
                                // upload: site code, type and stored token time always go out, and
                                // Content starts empty.
                                SyncDataBaseParam da = new SyncDataBaseParam();
                                SetDataBaseCode(da, GetSiteCode());
                                SetTableType(da, tableType);
                                // The stored token time is sent as it is; it is the value this
                                // pass replaces once downloaded rows for the table have been
                                // saved.
                                SetTokenTime(da, GetTableVersionTokenTime(item));
                                SetContent(da, string.Empty);
                                // Each case loads this device's rows for one table. Only when
                                // there are any does it serialise them into Content, set the
                                // status text in CurrentSyncTableName and raise SyncStatus. Types
                                // without a case, and FuncPermissionConfig, keep the empty
                                // Content.
                                switch (tableType)
                                {
                                    case DataTableType.ClientInFo:
                                        {
                                            #region

                                            List<ClientInFo> List0 = new List<ClientInFo>();
                                            // Get(deviceCode) returns the client rows for this
                                            // device; a null result and an empty one both leave
                                            // Content empty.
                                            List0 = dbContext.ClientInFoModel.Get(deviceCode);
                                            if (List0 != null && List0.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载客户信息";
                                                // SyncStatus goes true as soon as any table has rows
                                                // to send and is set back to false only after the
                                                // whole pass has finished.
                                                SyncStatus = true;
                                                // The list goes out as one JSON string inside the
                                                // entry, so the request body is a JSON array whose
                                                // Content fields are themselves JSON text; the reply
                                                // uses the same nesting and is unpacked with
                                                // DecodeEntity.
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List0));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }

                                        break;
                                    case DataTableType.SourceInFo:
                                        {
                                            #region

                                            List<SourceInFo> List1 = new List<SourceInFo>();
                                            // Source rows use the same device filter as client
                                            // rows; only a non-empty result replaces the empty
                                            // Content.
                                            List1 = dbContext.SourceInFoModel.Get(deviceCode);
                                            if (List1 != null && List1.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载拓客来源";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List1));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }

                                        break;
                                    case DataTableType.CategoryInFo:
                                        {
                                            #region

                                            List<CategoryInFo> List2 = new List<CategoryInFo>();
                                            List2 = dbContext.CategoryInFoModel.Get(deviceCode);
                                            if (List2 != null && List2.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载业态信息";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List2));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }

                                        break;
                                    case DataTableType.TaskConfig:
                                        {
                                            #region

                                            List<TaskConfig> List3 = new List<TaskConfig>();
                                            // When the device has no task configuration rows, the
                                            // server still receives this table's entry, holding
                                            // only the type, site code and old token time.
                                            List3 = dbContext.TaskConfigModel.Get(deviceCode);
                                            if (List3 != null && List3.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载人员任务配置";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List3));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.TaskDoTypeInFo:
                                        {
                                            #region

                                            List<TaskDoTypeInFo> List4 = new List<TaskDoTypeInFo>();
                                            List4 = dbContext.TaskDoTypeInFoModel.Get(deviceCode);
                                            if (List4 != null && List4.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载任务访问方式";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List4));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.MediaFileConfig:
                                        {
                                            #region

                                            List<MediaFileConfig> List5 = new List<MediaFileConfig>();
                                            List5 = dbContext.MediaFileConfigModel.Get(deviceCode);
                                            if (List5 != null && List5.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载媒体文件配置";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List5));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.UserConfig:
                                        {
                                            #region

                                            List<UserConfig> List6 = new List<UserConfig>();
                                            List6 = dbContext.UserConfigModel.Get(deviceCode);
                                            if (List6 != null && List6.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载人员配置信息";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List6));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    // Permission config is never uploaded: its entry goes out with
                                    // empty Content and its stored token time. The download switch
                                    // has no case for it either, so no permission rows are written
                                    // locally.
                                    case DataTableType.FuncPermissionConfig:

                                        break;
                                    case DataTableType.ContactInFo:
                                        {
                                            #region

                                            List<ContactInFo> List7 = new List<ContactInFo>();
                                            List7 = dbContext.ContactInFoModel.Get(deviceCode);
                                            if (List7 != null && List7.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载好友关系";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List7));
                                                syncOK = true;
                                            }
                                            #endregion
                                        }
                                        break;
                                    case DataTableType.ExtendItemConfig:
                                        {
                                            #region

                                            List<ExtendItemConfig> List8 = new List<ExtendItemConfig>();
                                            List8 = dbContext.ExtendItemConfigModel.Get(deviceCode);
                                            if (List8 != null && List8.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载扩展信息配置";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List8));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.ExtendItemInFo:
                                        {
                                            #region

                                            List<ExtendItemInFo> List9 = new List<ExtendItemInFo>();
                                            List9 = dbContext.ExtendItemInFoModel.Get(deviceCode);
                                            if (List9 != null && List9.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载扩展信息";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List9));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.ClientLabelConfig:
                                        {
                                            #region

                                            List<ClientLabelConfig> List50 = new List<ClientLabelConfig>();
                                            List50 = dbContext.ClientLabelConfigModel.Get(deviceCode);
                                            if (List50 != null && List50.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载客户跟进标签配置";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List50));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.ClientLabelInFo:
                                        {
                                            #region

                                            List<ClientLabelInFo> List51 = new List<ClientLabelInFo>();
                                            List51 = dbContext.ClientLabelInFoModel.Get(deviceCode);
                                            if (List51 != null && List51.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载客户跟进标签";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List51));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                    case DataTableType.ClientAuthorizeInFo:
                                        {
                                            #region

                                            List<ClientAuthorizeInFo> List52 = new List<ClientAuthorizeInFo>();
                                            List52 = dbContext.ClientAuthorizeInFoModel.Get(deviceCode);
                                            if (List52 != null && List52.Count() > 0)
                                            {
                                                CurrentSyncTableName = "正在下载客户跟进标签";
                                                SyncStatus = true;
                                                SetContent(da, Newtonsoft.Json.JsonConvert.SerializeObject(List52));
                                                syncOK = true;
                                            }

                                            #endregion
                                        }
                                        break;
                                }
                                // The entry is added after the switch, so it is sent whether or
                                // not Content was filled.
                                SrcDataBaseParams.Add(da);
                            }
                        }
                        if (syncOK || SyncDownloadDataOff)
                        {
                            ((PublicData)GetPublicDataInstance()).syncrm = syncOK;
                            // The entry list is serialised as the request body into postData,
                            // which is then reused to hold the raw response.
                            postData = JsonConvert.SerializeObject(SrcDataBaseParams);
                            // The device code and site code are passed through EncodeEntity before
                            // they are placed into the URL template.
                            baseUrl = string.Format(baseUrl, EncodeEntity(Global.DeviceCode), EncodeEntity(GetSiteCode()));
                            // HttpPostRequest returns an object that is cast to string;
                            // PublicData.IsUseGlobalProxyValue is passed through as its proxy
                            // setting.
                            postData = (string)HttpPostRequest(baseUrl, postData, PublicData.IsUseGlobalProxyValue);
                            // Only a reply that GetRequestReturnValue and GetRequestResult accept
                            // is applied. Otherwise nothing is written locally, no token times
                            // move and isSync stays true, so a failed request counts as a quiet
                            // pass for the back-off below.
                            if (GetRequestResult(GetRequestReturnValue(postData)))
                            {
                                // A fresh list receives the decoded reply, so the uploaded entries
                                // are not mixed with what the server sent back.
                                SrcDataBaseParams = new List<SyncDataBaseParam>();
                                DecodeEntity(SrcDataBaseParams, postData);
                                // Maps version-table name to the token time to store, filled only
                                // for tables whose save changed rows. Dictionary.Add throws on a
                                // repeated key, so a reply listing one table type twice with
                                // changes ends the pass in the general catch. The saves already
                                // committed for earlier entries stay in place.
                                Dictionary<string, long> newSrcTVDictionary = new Dictionary<string, long>();
                                if (SrcDataBaseParams != null && SrcDataBaseParams.Count() > 0)
                                {
                                    // One context applies every table in the reply and then also
                                    // writes the version rows, so all writes of the download step
                                    // go through it.
                                    using (var dbContext = new SQLiteCRMDbContext())
                                    {
                                        foreach (var item in SrcDataBaseParams)
                                        {
                                            // Entries with empty Content are skipped entirely: no
                                            // rows change and their table keeps its old token
                                            // time.
                                            if (!IsEmptyString(GetContent(item)))
                                            {
                                                // Reset per entry and overwritten by every row
                                                // inside the case, so it ends as the absolute token
                                                // time of the last row in the list. For rows with
                                                // token times 100, -250 and 180 in that order, it
                                                // ends at 180.
                                                long MaxCdate = 0;
                                                // Each case decodes Content into the typed list for
                                                // its table and applies it row by row. Types without
                                                // a case, such as FuncPermissionConfig, change
                                                // nothing, and their SaveChanges normally reports no
                                                // rows.
                                                switch (GetTableType(item))
                                                {
                                                    case DataTableType.ClientInFo:
                                                        {
                                                            #region

                                                            List<ClientInFo> m_list0 = new List<ClientInFo>();
                                                            // The entry's JSON string is decoded into the typed
                                                            // client list; a null or empty result leaves the
                                                            // table untouched and isSync unchanged.
                                                            DecodeEntity(m_list0, GetContent(item));
                                                            if (m_list0 != null && m_list0.Count() > 0)
                                                            {
                                                                // Any table in the reply that has rows marks the
                                                                // pass as having changes, which sets the next wait
                                                                // back to the default interval.
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存客户信息";
                                                                SyncStatus = true;
                                                                foreach (var item0 in m_list0)
                                                                {
                                                                    // Math.Abs is taken because a negative token time
                                                                    // marks a row to delete: a row with token -250 still
                                                                    // moves the stored version to 250.
                                                                    MaxCdate = Math.Abs(GetClientInFoTokenTime(item0));
                                                                    // Remove always comes first, so an incoming row
                                                                    // replaces any local copy; how Remove finds the
                                                                    // matching local row is left to the model.
                                                                    dbContext.ClientInFoModel.Remove(item0);
                                                                    // A token time of zero or less means the row stays
                                                                    // removed, and only positive token times are written
                                                                    // back. For example, token 180 replaces the local
                                                                    // row, while token -250 or 0 deletes it.
                                                                    if (GetClientInFoTokenTime(item0) <= 0)
                                                                        continue;
                                                                    dbContext.ClientInFoModel.Add(item0);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.SourceInFo:
                                                        {
                                                            #region

                                                            List<SourceInFo> m_list1 = new List<SourceInFo>();
                                                            DecodeEntity(m_list1, GetContent(item));
                                                            if (m_list1 != null && m_list1.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存客户信息";
                                                                SyncStatus = true;
                                                                foreach (var item1 in m_list1)
                                                                {
                                                                    // The token time is read twice per row, once for the
                                                                    // version value and once for the keep-or-delete
                                                                    // test, and both reads must give the same value for
                                                                    // the row to be handled as a whole.
                                                                    MaxCdate = Math.Abs(GetSourceInFoTokenTime(item1));
                                                                    dbContext.SourceInFoModel.Remove(item1);
                                                                    if (GetSourceInFoTokenTime(item1) <= 0)
                                                                        continue;
                                                                    dbContext.SourceInFoModel.Add(item1);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.CategoryInFo:
                                                        {
                                                            #region

                                                            List<CategoryInFo> m_list2 = new List<CategoryInFo>();
                                                            DecodeEntity(m_list2, GetContent(item));
                                                            if (m_list2 != null && m_list2.Count() > 0)
                                                            {
                                                                // Category rows follow the same remove-then-add
                                                                // rule; once decoded, a category list with rows
                                                                // clears isSync even if every row is a deletion.
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存业态信息";
                                                                SyncStatus = true;
                                                                foreach (var item2 in m_list2)
                                                                {
                                                                    MaxCdate = Math.Abs(GetCategoryInFoTokenTime(item2));
                                                                    dbContext.CategoryInFoModel.Remove(item2);
                                                                    if (GetCategoryInFoTokenTime(item2) <= 0)
                                                                        continue;
                                                                    dbContext.CategoryInFoModel.Add(item2);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.TaskConfig:
                                                        {
                                                            #region

                                                            List<TaskConfig> m_list3 = new List<TaskConfig>();
                                                            DecodeEntity(m_list3, GetContent(item));
                                                            if (m_list3 != null && m_list3.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存人员任务配置";
                                                                SyncStatus = true;
                                                                foreach (var item3 in m_list3)
                                                                {
                                                                    MaxCdate = Math.Abs(GetTaskConfigTokenTime(item3));
                                                                    dbContext.TaskConfigModel.Remove(item3);
                                                                    if (GetTaskConfigTokenTime(item3) <= 0)
                                                                        continue;
                                                                    dbContext.TaskConfigModel.Add(item3);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.TaskDoTypeInFo:
                                                        {
                                                            #region

                                                            List<TaskDoTypeInFo> m_list4 = new List<TaskDoTypeInFo>();
                                                            DecodeEntity(m_list4, GetContent(item));
                                                            if (m_list4 != null && m_list4.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存任务访问方式";
                                                                SyncStatus = true;
                                                                foreach (var item4 in m_list4)
                                                                {
                                                                    MaxCdate = Math.Abs(GetTaskDoTypeInFoTokenTime(item4));
                                                                    dbContext.TaskDoTypeInFoModel.Remove(item4);
                                                                    if (GetTaskDoTypeInFoTokenTime(item4) <= 0)
                                                                        continue;
                                                                    dbContext.TaskDoTypeInFoModel.Add(item4);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.MediaFileConfig:
                                                        {
                                                            #region

                                                            List<MediaFileConfig> m_list5 = new List<MediaFileConfig>();
                                                            DecodeEntity(m_list5, GetContent(item));
                                                            if (m_list5 != null && m_list5.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存媒体文件配置";
                                                                SyncStatus = true;
                                                                foreach (var item5 in m_list5)
                                                                {
                                                                    // Media configuration rows with a positive token
                                                                    // time are re-added, so an update arrives as a
                                                                    // remove plus an add of the same row.
                                                                    MaxCdate = Math.Abs(GetMediaFileConfigTokenTime(item5));
                                                                    dbContext.MediaFileConfigModel.Remove(item5);
                                                                    if (GetMediaFileConfigTokenTime(item5) <= 0)
                                                                        continue;
                                                                    dbContext.MediaFileConfigModel.Add(item5);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.UserConfig:
                                                        {
                                                            #region

                                                            List<UserConfig> m_list6 = new List<UserConfig>();
                                                            DecodeEntity(m_list6, GetContent(item));
                                                            if (m_list6 != null && m_list6.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存人员配置信息";
                                                                SyncStatus = true;
                                                                foreach (var item6 in m_list6)
                                                                {
                                                                    MaxCdate = Math.Abs(GetUserConfigTokenTime(item6));
                                                                    dbContext.UserConfigModel.Remove(item6);
                                                                    if (GetUserConfigTokenTime(item6) <= 0)
                                                                        continue;
                                                                    dbContext.UserConfigModel.Add(item6);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.ContactInFo:
                                                        {
                                                            #region

                                                            List<ContactInFo> m_list7 = new List<ContactInFo>();
                                                            DecodeEntity(m_list7, GetContent(item));
                                                            if (m_list7 != null && m_list7.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存好友关系";
                                                                SyncStatus = true;
                                                                foreach (var item7 in m_list7)
                                                                {
                                                                    MaxCdate = Math.Abs(GetContactInFoTokenTime(item7));
                                                                    dbContext.ContactInFoModel.Remove(item7);
                                                                    if (GetContactInFoTokenTime(item7) <= 0)
                                                                        continue;
                                                                    dbContext.ContactInFoModel.Add(item7);
                                                                }
                                                            }
                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.ExtendItemConfig:
                                                        {
                                                            #region

                                                            List<ExtendItemConfig> m_list8 = new List<ExtendItemConfig>();
                                                            DecodeEntity(m_list8, GetContent(item));
                                                            if (m_list8 != null && m_list8.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存扩展信息配置";
                                                                SyncStatus = true;
                                                                foreach (var item8 in m_list8)
                                                                {
                                                                    MaxCdate = Math.Abs(GetExtendItemConfigTokenTime(item8));
                                                                    dbContext.ExtendItemConfigModel.Remove(item8);
                                                                    if (GetExtendItemConfigTokenTime(item8) <= 0)
                                                                        continue;
                                                                    dbContext.ExtendItemConfigModel.Add(item8);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.ExtendItemInFo:
                                                        {
                                                            #region

                                                            List<ExtendItemInFo> m_list9 = new List<ExtendItemInFo>();
                                                            DecodeEntity(m_list9, GetContent(item));
                                                            if (m_list9 != null && m_list9.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存扩展信息";
                                                                SyncStatus = true;
                                                                foreach (var item9 in m_list9)
                                                                {
                                                                    MaxCdate = Math.Abs(GetExtendItemInFoTokenTime(item9));
                                                                    dbContext.ExtendItemInFoModel.Remove(item9);
                                                                    if (GetExtendItemInFoTokenTime(item9) <= 0)
                                                                        continue;
                                                                    dbContext.ExtendItemInFoModel.Add(item9);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.ClientLabelConfig:
                                                        {
                                                            #region

                                                            List<ClientLabelConfig> m_list50 = new List<ClientLabelConfig>();
                                                            DecodeEntity(m_list50, GetContent(item));
                                                            if (m_list50 != null && m_list50.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存客户跟进标签配置";
                                                                SyncStatus = true;
                                                                foreach (var item5 in m_list50)
                                                                {
                                                                    // The loop variable name item5 appears in several
                                                                    // cases; each is scoped to its own foreach, so they
                                                                    // do not clash.
                                                                    MaxCdate = Math.Abs(GetClientLabelConfigTokenTime(item5));
                                                                    dbContext.ClientLabelConfigModel.Remove(item5);
                                                                    if (GetClientLabelConfigTokenTime(item5) <= 0)
                                                                        continue;
                                                                    dbContext.ClientLabelConfigModel.Add(item5);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.ClientLabelInFo:
                                                        {
                                                            #region

                                                            List<ClientLabelInFo> m_list51 = new List<ClientLabelInFo>();
                                                            DecodeEntity(m_list51, GetContent(item));
                                                            if (m_list51 != null && m_list51.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存客户跟进标签";
                                                                SyncStatus = true;
                                                                foreach (var item5 in m_list51)
                                                                {
                                                                    MaxCdate = Math.Abs(GetClientLabelInFoTokenTime(item5));
                                                                    dbContext.ClientLabelInFoModel.Remove(item5);
                                                                    if (GetClientLabelInFoTokenTime(item5) <= 0)
                                                                        continue;
                                                                    dbContext.ClientLabelInFoModel.Add(item5);
                                                                }
                                                            }
                                                            #endregion
                                                        }
                                                        break;
                                                    case DataTableType.ClientAuthorizeInFo:
                                                        {
                                                            #region

                                                            List<ClientAuthorizeInFo> m_list52 = new List<ClientAuthorizeInFo>();
                                                            DecodeEntity(m_list52, GetContent(item));
                                                            if (m_list52 != null && m_list52.Count() > 0)
                                                            {
                                                                isSync = false;
                                                                CurrentSyncTableName = "正在保存客户下发权限";
                                                                SyncStatus = true;
                                                                foreach (var item5 in m_list52)
                                                                {
                                                                    MaxCdate = Math.Abs(GetClientAuthorizeInFoTokenTime(item5));
                                                                    dbContext.ClientAuthorizeInFoModel.Remove(item5);
                                                                    if (GetClientAuthorizeInFoTokenTime(item5) <= 0)
                                                                        continue;
                                                                    dbContext.ClientAuthorizeInFoModel.Add(item5);
                                                                }
                                                            }

                                                            #endregion
                                                        }
                                                        break;
                                                }
                                                // SaveChanges runs once per reply entry and commits
                                                // that table's removals and additions. The token
                                                // time is recorded only when it reports affected
                                                // rows, so a table whose list was empty, or whose
                                                // type has no case, keeps its old version.
                                                if (dbContext.SaveChanges() > 0)
                                                {
                                                    // The key is the enum name plus the plural suffix,
                                                    // the reverse of the stripping done for the upload,
                                                    // so it matches the TableName of the version row
                                                    // that produced the entry.
                                                    newSrcTVDictionary.Add(GetTableType(item) + Global.TableNamePluralValue, MaxCdate);
                                                }
                                            }
                                        }
                                        // Version rows loaded at the start are updated only for
                                        // tables present in the dictionary; all others keep their
                                        // token time.
                                        foreach (var item in SrcTV)
                                        {
                                            if (!newSrcTVDictionary.ContainsKey(item.TableName))
                                                continue;
                                            // The row objects came from the first, already
                                            // disposed context and are handed to this context's
                                            // Sys_TableVersionsModels.Update with the new token
                                            // time set.
                                            SetTableVersionTokenTime(item, newSrcTVDictionary[item.TableName]);
                                            ((SQLiteDataBase)GetDataBase(dbContext)).Sys_TableVersionsModels.Update(item);
                                        }
                                        // SaveTableVersions writes the version rows through this
                                        // context; it runs even when no table changed and the
                                        // dictionary is empty.
                                        SaveTableVersions(((SQLiteDataBase)GetDataBase(dbContext)).Sys_TableVersionsModels);
                                    }
                                }
                            }
                        }
                        // The short pause leaves the last status text in CurrentSyncTableName for
                        // at least 100 ms before it is cleared.
                        System.Threading.Thread.Sleep(100);
                        CurrentSyncTableName = string.Empty;
                    }

                    // Both flags are cleared on every pass that got past the PollingSyncON check
                    // without an exception, even one that found no version rows.
                    SyncDownloadDataOff = false;
                    SyncStatus = false;

                    // FirstRun only ever goes from true to false here, so the first pass that
                    // finishes without an exception clears it.
                    if (FirstRun)
                        FirstRun = false;

                    #region 数据稀少时平衡同步数据库的时间
                    // PollingSyncON is read again here. If it was turned off during the pass, the
                    // pass ends without adjusting the interval or calling base.SyncDataBaseAsyn.
                    if (PollingSyncON)
                    {
                        // isSync still true means no downloaded table had rows, including passes
                        // where the request failed or no version rows existed; such quiet passes
                        // stretch the wait, while any downloaded rows reset it to
                        // DefaultPollingSyncDataBaseTime.
                        if (isSync)
                        {
                            int syncCount = 0;
                            using (var dbContext1 = new SQLiteCRMDbContext())
                            {
                                // Only the local client table is counted to decide how far to back
                                // off; the other tables play no part.
                                syncCount = dbContext1.ClientInFoModel.Count();
                            }
                            // With no client rows locally, polling stops and the method returns
                            // before base.SyncDataBaseAsyn, so no further pass is started from
                            // here.
                            if (syncCount == 0)
                            {
                                PollingSyncON = false;
                                return;
                            }
                            // A small client table of 1 to 9 rows waits 30 * 60 = 1800 one-second
                            // steps, half an hour, before the next pass, longer than the
                            // 600-second cap used for larger tables.
                            if (syncCount < 10)
                            {
                                PollingSyncDataBaseTime = 30 * 60;
                            }
                            else
                            {
                                // Otherwise the wait grows by DefaultPollingSyncDataBaseTime on
                                // each quiet pass and is capped at 600 seconds. With a default of
                                // 120 and a current wait of 120, successive quiet passes wait 240,
                                // 360, 480, 600, 600. An earlier 1800 from the small-table branch
                                // is also cut to 600 once the table has ten or more rows.
                                PollingSyncDataBaseTime += DefaultPollingSyncDataBaseTime;
                                if (PollingSyncDataBaseTime > 600)
                                {
                                    PollingSyncDataBaseTime = 600;
                                }
                            }
                        }
                        else
                            PollingSyncDataBaseTime = DefaultPollingSyncDataBaseTime;

                        // Called on every pass that leaves polling on, whether the interval grew
                        // or was reset; inside this block the empty-client-table return is the
                        // only path that skips it.
                        base.SyncDataBaseAsyn();
                    }
                    #endregion
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
            }
            catch (Exception ex)
            {
                // Any other failure, such as a Substring error on a table name or a repeated
                // dictionary key, is logged, and the pass ends without resetting flags or calling
                // base.SyncDataBaseAsyn.
                LogException(ex);
            }
        }
    }
}

/*
 * Saves an archive note for one chat window into a per-site SQLite database, inserting a row the
 * first time the window is seen and updating that row afterwards. The database work runs inside a
 * task started with Task.Factory.StartNew, and the awaited result is whatever the helper returns
 * from the insert or update.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IxreDor.Common;
using IxreDor.Model;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using TalleRel.Model.Jsons.UpdateCustomerArchive;
using Chromium;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : Net.HtmlUI.ChromiumCore.JSObject
    {


        public async Task<int> archiveSaveTask(UpdateCustomerArchiveModel archiveData)
        {
            // The database file is chosen by the site ID, so each site keeps its own archive
            // notes.
            string filepath = PublicClass.GetTordeLioDataPath(PublicData.Instance.InitData.WebSiteID + "", ".db");

            SQLiteDataHelper arvhiveRecord = SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);

            return await Task.Factory.StartNew(() =>
            {
                int i = 0;

                try
                {
                    i = arvhiveRecord.ExecuteSql("select  \"是否强制归档\"  from 归档备注记录 where 聊天窗标识=@聊天窗标识", ADONETHelper.CreateSqlPara(archiveData.viewSign));
                }
                catch (Exception ex)
                {
                    // A failing select is taken to mean the table is missing, so the table is
                    // created here, keyed on the chat window ID, and i stays 0 so that the insert
                    // below runs.
                    arvhiveRecord.ExecuteSql("CREATE TABLE `归档备注记录` (  `聊天窗标识`   TEXT,  `消息内容`   TEXT,  `消息序号`   TEXT,  `是否强制归档`   TEXT, PRIMARY KEY (`聊天窗标识`));");
                }

                if (i == 0)
                {
                    // The arguments follow the table's column order: window ID, content, sequence
                    // and then the forced-archive flag.
                    int t = arvhiveRecord.InsertForSql("归档备注记录", ADONETHelper.CreateSqlPara(archiveData.viewSign,
                                    archiveData.content, archiveData.keywordid,archiveData.mustarchive));

                    return t;
                }
                else
                {
                    // Empty content leaves the stored message and sequence untouched and changes
                    // only the forced-archive flag.
                    if (archiveData.content == "")
                    {
                          return   arvhiveRecord.ExecuteSql("update  归档备注记录 set 是否强制归档=@是否强制归档  where 聊天窗标识=@聊天窗标识", ADONETHelper.CreateSqlPara(archiveData.mustarchive, archiveData.viewSign));
                    }
                    else
                    {
                        return  arvhiveRecord.ExecuteSql("update  归档备注记录 set 是否强制归档=@是否强制归档, 消息内容=@消息内容, 消息序号=@消息序号  where 聊天窗标识=@聊天窗标识", ADONETHelper.CreateSqlPara(archiveData.mustarchive,
                                    archiveData.content, archiveData.keywordid, archiveData.viewSign));
                    }
                }

            });

        }


    }
}

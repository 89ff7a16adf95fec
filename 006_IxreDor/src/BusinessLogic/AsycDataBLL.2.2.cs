/*
 * Inserts a batch of chat records into the local SQLite database on a background task, resolving
 * the database file from the current website ID, and returns the helper's insert result, or 0 when
 * the insert throws.
 */
using IxreDor.Common;
using IxreDor.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Net.HtmlUI.ChromiumCore;
using TalleRel.Model.Jsons.AsycArchiveData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 在线保存数据。
    /// </summary>
   internal partial class AsycDataBLL :JSObject
    {
       /// <summary>
       /// 批量更新聊天到sqlite里面
       /// </summary>
       public async Task<int> MobileChatBatchAddSQLite(List<ChatModel> chatDataList) 
       {
           return await Task.Factory.StartNew(() => 
           {
               var filepath = PublicClass.GetTordeLioDataPath(PublicData.Instance.InitData.WebSiteID, SQLiteDataHelper.KF_SQLiteDBName);
               var chatRecord = SQLiteDataHelper.GetSqlServer(filepath + SQLiteDataHelper.KF_SQLiteDBName);

               try
               {
                   // The list is copied to an array for the helper's Insert, whose return value is
                   // passed back unchanged as the task result.
                   return chatRecord.Insert(chatDataList.ToArray());
               }
               catch(Exception ex)
               {
                   // The exception is logged and swallowed, so callers see only the 0 result, not
                   // a faulted task.
                   ErrorLog.AddDebug("MobileChatBatchAddSQLite:", ex);
                   return 0;
               }
               finally
               { LockHistoryClass.LockFlagExit(); }
           });
          
       }
    }

}

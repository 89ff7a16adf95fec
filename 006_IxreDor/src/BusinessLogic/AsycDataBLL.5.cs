/*
 * Updates one archive row in the local SQLite database, matched by its cid, on a background task.
 * The SET clause is built by string concatenation from eighteen archive fields, each value first
 * passed through EscapeSqlValue. The helper's Update result is returned, or 0 if building or
 * running the statement throws. The history lock flag is entered just before the guarded work and
 * exited in the finally block.
 */
using IxreDor.Common;
using IxreDor.Model;
using TalleRel.Model.Jsons.AsycArchiveData;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace IxreDor.BusinessLogic
{
   internal partial class AsycDataBLL : JSObject
    {
       /// <summary>
       /// 存档到SQLite数据，不用下载到本地
       /// </summary>
       public async Task<int> TordeLioRecordAddSQLite(ArchiveModel archiveData)
       {
           return await Task.Factory.StartNew(() =>
           {
               var filepath = PublicClass.GetTordeLioDataPath(PublicData.Instance.InitData.WebSiteID, SQLiteDataHelper.KF_SQLiteDBName);
               var arvhiveRecord = SQLiteDataHelper.GetSqlServer(filepath + SQLiteDataHelper.KF_SQLiteDBName);
               // Entered immediately before the try so every enter that succeeds is paired with
               // the exit in finally; failures while resolving the path or helper above happen
               // before the flag is taken.
               LockHistoryClass.LockFlagEnter();
               try
               {
                   StringBuilder sb = new StringBuilder();
                   // Every pair ends with a trailing comma, including the last one, so the
                   // concatenation needs no special case; a null field becomes '' because
                   // concatenating null adds nothing.
                   sb.Append(SQLiteDataHelper.KF_AsycArchiveData.tick + "='" + EscapeSqlValue(archiveData.tick)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.age + "='" + EscapeSqlValue(archiveData.age)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.sex + "='" + EscapeSqlValue(archiveData.sex)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.mobile + "='" + EscapeSqlValue(archiveData.mobile)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.wechatcode + "='" + EscapeSqlValue(archiveData.wechatcode)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.qq + "='" + EscapeSqlValue(archiveData.qq)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.groupid + "='" + EscapeSqlValue(archiveData.groupid)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.bisval + "='" + EscapeSqlValue(archiveData.bisval)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.tagval + "='" + EscapeSqlValue(archiveData.tagval)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.remark + "='" + EscapeSqlValue(archiveData.remark)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.remarkname + "='" + EscapeSqlValue(archiveData.remarkname)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.mark1 + "='" + EscapeSqlValue(archiveData.mark1)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.qaid + "='" + EscapeSqlValue(archiveData.qaid)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.pushid + "='" + EscapeSqlValue(archiveData.pushid)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.cusmsgcount + "='" + EscapeSqlValue(archiveData.cusmsgcount)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.vismsgcount + "='" + EscapeSqlValue(archiveData.vismsgcount)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.huifangcount + "='" + EscapeSqlValue(archiveData.huifangcount)
                    + "'," + SQLiteDataHelper.KF_AsycArchiveData.mark2 + "='" + EscapeSqlValue(archiveData.mark2) + "',");

                   // TrimEnd removes the final comma, e.g. "tick='1',age='2'," becomes
                   // "tick='1',age='2'". The where clause carries its own leading space, and the
                   // full database path is passed again for the update.
                   return arvhiveRecord.Update(SQLiteDataHelper.tbl_AsycArchiveData
                       , sb.ToString().TrimEnd(','),
                       " where " + SQLiteDataHelper.KF_AsycArchiveData.cid + "='" + EscapeSqlValue(archiveData.cid) + "'"
                       , filepath + SQLiteDataHelper.KF_SQLiteDBName);
               }
               catch (Exception ex)
               {
                   // Logged with an empty message. The exception is swallowed and 0 is returned
                   // instead of faulting the task.
                   ErrorLog.AddDebug("", ex);
                   return 0;
               }
               finally
               {
                   LockHistoryClass.LockFlagExit();
               }
           });
       }

       /// <summary>
       /// Doubles single quotes so a value stays inside its quoted SQL literal, e.g. O'Neil becomes
       /// O''Neil. Null is returned as null.
       /// </summary>
       private static string EscapeSqlValue(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
    }
}

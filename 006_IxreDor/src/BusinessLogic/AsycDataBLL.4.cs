/*
 * Runs archive-data work on a background task: a static method fetches archive data as a string
 * for a table, file path, tick value and time, and an instance method inserts an ArchiveModel into
 * the local database. Both hand the work to AsycArchiveData. Each one fills the fields of a new
 * AsycArchiveData before calling its method. Failures are logged through ErrorLog and turned into
 * a fixed result: an empty string or -1.
 */
using IxreDor.Common;
using TalleRel.Model.Jsons.AsycArchiveData;
using Newtonsoft.Json;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using IxreDor.Model.Jsons;
using System.Drawing.Imaging;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL : JSObject
    {
        /// <summary>
        /// 获取存档数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="filepath"></param>
        /// <param name="newticks"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static async Task<string> GetArchiveModel(string tableName , string filepath,string newticks, DateTime time) 
        {
            try
            {
                   // Task.Factory.StartNew runs the lambda on the thread pool, and awaiting it
                   // rethrows any exception from GetArvhivesData here, so the catch below also
                   // covers failures inside the lambda.
                   string result = await Task.Factory.StartNew(() => {

                    AsycArchiveData asycArchiveData = new AsycArchiveData();
                    asycArchiveData.tableName = tableName;
                    asycArchiveData.filepath = filepath;
                    asycArchiveData.newticks = newticks;
                    asycArchiveData.time = time;
                    return asycArchiveData.GetArvhivesData();    
                }); 
                   
              return result;
             }
            catch (Exception ex)
            {
                   ErrorLog.AddDebug("(GetArchiveModel);", ex);
                   // Callers get an empty string on failure instead of an exception.
                   return "";
            }
        }


        /// <summary>
        /// 向本地数据库中插入存档数据
        /// </summary>
        /// <param name="archive"></param>
        /// <returns></returns>
        public async Task<int> AddArchiveData(ArchiveModel archive)
        {
            try
            {
                ArchiveModel archiveModel = new ArchiveModel();
                return await Task.Factory.StartNew(() => {

                    //把需要插入的模型类转成sqlstr
                    AsycArchiveData asycArchiveData = new AsycArchiveData();
                    asycArchiveData.archive = archive;
                    // The record table name comes from the TableAttrConst constant, not from the
                    // argument.
                    asycArchiveData.arvhiveRecord = TableAttrConst.arvhiveRecord;
                    // The path is read from the newly created archiveModel, so it holds whatever
                    // the ArchiveModel constructor leaves there.
                    asycArchiveData.filepath = archiveModel.filepath;
                    return asycArchiveData.ConnArvhives();
                });
                
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("(AddArchiveData);", ex);
                // -1 marks failure in place of the result of ConnArvhives.
                return -1;
            }
            
        }



    }
}

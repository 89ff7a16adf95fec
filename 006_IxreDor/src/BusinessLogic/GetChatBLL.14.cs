using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxreDor.Common;
using Chromium.Remote.Event;
using IxreDor.Model.Jsons;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IxreDor.Model;
using TalleRel.Model.Jsons.SetParameter;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using TalleRel.Model.Jsons.UpdateCustomerArchive;
using System.Web;
using Chromium;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 拉取chat
    /// </summary>
    public partial class GetChatBLL : JSObject
    {
        /// <summary>
        /// Runs as an async void V8 callback, so the page gets the outcome through the script calls
        /// in finally rather than a return value.
        /// </summary>
        public async void GetChatResult(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string returnJson = string.Empty;
            string structAccount = "";

            #region 组装更新模型

            UpdateCustomerArchiveModel archiveModel = new UpdateCustomerArchiveModel();
            if (( e.Arguments) != null && ( e.Arguments).Length > 0 && !string.IsNullOrEmpty(((object[])(e.Arguments))[0].ToString()))
            {
                structAccount = ((object[])(e.Arguments))[0].ToString();
                archiveModel = JsonConvert.DeserializeObject<UpdateCustomerArchiveModel>(((object[])(e.Arguments))[1].ToString());
                archiveModel.siteid = PublicData.Instance.InitData.WebSiteID;
            }  
            #endregion
                      
            try
            {
                
                SetParaResultModel result = ServiceHelper.UpdateArchive(archiveModel);
                int updateCount = 0;

                // The local database is written only after the server accepts the update.
                if (result.success)
                {
                    int resultcount = await UpdateArchiveDb(archiveModel);                      
                    updateCount = resultcount;

                }
                // Zero rows (no row matching cid and directory, or a local error) is reported as
                // failure even when the server save succeeded.
                if (updateCount > 0)
                {
                    this.pForm.Chromium.Browser.GetFrame("AsycSvr").ExecuteJavaScript("DealChatRecordInfoResult(" + JsonConvert.SerializeObject(structAccount.ToString()) + ")");
                    returnJson = "{\"success\":true}";
                }
                else
                {                     
                    returnJson = "{\"success\":false}";
                }
                result = null;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("更新结果", ex);
                returnJson= "{\"success\":false}";
            }
            finally
            {
                // Runs on success, failure and exception alike, so the page's loading indicator is
                // always hidden and a result always sent.
                this.pForm.Chromium.Browser.GetFrame("AsycSvr").ExecuteJavaScript("hideArchiveLoading()");
                // The JSON text is serialized again, so the script receives it as a quoted string,
                // not an object.
                this.pForm.Chromium.Browser.GetFrame("AsycSvr").ExecuteJavaScript("asycSaveJsChatData(" + JsonConvert.SerializeObject(returnJson) + ")");
            }               
        }
#if IXR_REPEAT // stands in GetChatBLL.5.cs (UpdateArchiveDb) and GetChatBLL.cs (EscapeSql)
        /// <summary>
        /// 更新本地客户档案信息
        /// </summary>
        /// <returns></returns>
        public async Task<int> UpdateArchiveDb(UpdateCustomerArchiveModel archiveData)
        {
            return await TaskEx.Run(() =>
            {
                // The lock is released in finally, so a failed update never leaves it held.
                LockHistoryClass.LockFlagEnter();
                try
                {
                    var sb = new StringBuilder();
                    sb.Append("age='" + EscapeSql(archiveData.age) + "'").Append(",");
                    sb.Append("sex='" + EscapeSql(archiveData.sex) + "'").Append(",");
                    sb.Append("mobile='" + EscapeSql(archiveData.mobile) + "'").Append(",");
                    sb.Append("wechatcode='" + EscapeSql(archiveData.wechatcode) + "'").Append(",");
                    sb.Append("qq='" + EscapeSql(archiveData.qq) + "'").Append(",");
                    sb.Append("groupid='" + EscapeSql(archiveData.groupid) + "'").Append(",");
                    sb.Append("bisval='" + EscapeSql(archiveData.bisval) + "'").Append(",");
                    sb.Append("tagval='" + EscapeSql(archiveData.tagval) + "'").Append(",");
                    sb.Append("remark='" + EscapeSql(archiveData.remark) + "'").Append(",");
                    sb.Append("remarkname='" + EscapeSql(archiveData.remarkname) + "'").Append(",");

                    // TrimEnd drops only the trailing comma from the last column.
                    return arvhiveRecord.Update("ArchiveInfo", sb.ToString().TrimEnd(new char[] { ',' }), "cid='" + EscapeSql(archiveData.cid) + "'", " and directory='" + filepath + "'");
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("档案更新出错",ex);
                    // Returning 0 makes the caller report failure.
                    return 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes, e.g. O'Brien becomes O''Brien; a null value becomes an empty
            // quoted value when concatenated.
            return value == null ? value : value.Replace("'", "''");
        }
#endif
       
    }
}

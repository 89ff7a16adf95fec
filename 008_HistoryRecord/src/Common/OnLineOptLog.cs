/*
 * Builds a JSON operation-log record from the caller's operation type and content codes plus the
 * current session's website ID and login name, then posts it to the endpoint formed from ApiUrl.BS
 * and ApiUrl.PubOperationLOg. Both enums supply the numeric codes, which are sent as decimal
 * strings. Failures are only written to the debug log and the method returns nothing, so callers
 * cannot learn whether the upload worked.
 */
using HistoryRecord.Common.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 在线操作日志类
    /// </summary>
    public class OnLineOptLog
    {
        /// <summary>
        /// Values are sent as the "Type" field, e.g. Edit becomes "12000".
        /// </summary>
        public enum PubOperationType
        {
            /// <summary>
            /// 新增
            /// </summary>
            Add = 11000,
            /// <summary>
            /// 编辑
            /// </summary>
            Edit = 12000,
            /// <summary>
            /// 删除
            /// </summary>
            Del = 13000
        }

        /// <summary>
        /// Each value begins with 1003, the same code sent as "PcModeCode", and is sent as the
        /// "Num" field.
        /// </summary>
        public enum PubOperationContent
        {
            /// <summary>
            /// 记录分类编辑
            /// </summary>
            HisEditVtype = 1003001,
            /// <summary>
            /// 簇分类编辑
            /// </summary>
            HisEditCtype = 1003002,
            /// <summary>
            /// 历史记录导出
            /// </summary>
            HisExportHtml = 1003003,
            /// <summary>
            /// 编辑簇名字
            /// </summary>
            HisEditCnameCnote = 1003007,
            /// <summary>
            /// 删除簇和记录
            /// </summary>
            HisDelChat = 1003008

        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="type">操作类型</param>
        /// <param name="content">操作项</param>
        /// <param name="mark">备注</param>
        /// <param name="mark2">备注2</param>
        public static async Task AddPubOperationLog(PubOperationType type, PubOperationContent content, string mark, string mark2)
        {
            // Any exception from building or sending is caught here, so awaiting this task does
            // not throw.
            try
            {
                JObject postData = new JObject();
                postData.Add("WebsiteID", PublicData.Instance.HistoryInitData.websiteid);
                postData.Add("PcModeCode", "1003");
                postData.Add("Num", ((int)content).ToString());
                postData.Add("LoginName", PublicData.Instance.HistoryInitData.loginname);
                postData.Add("Type", ((int)type).ToString());
                postData.Add("Mark", mark);
                postData.Add("Mark2", mark2);
                string data = postData.ToString(Formatting.None);
                // The third argument is 10000; the reply body is used only to detect an empty
                // response.
                string responseText = await HttpUtil.SendHttpPostAsync(ApiUrl.BS + ApiUrl.PubOperationLOg, data, 10000);
                // An empty reply is logged the same way as an exception, but without details.
                if (responseText.Length == 0)
                {
                    Logger.debug("用户操作-历史记录信息上传失败");
                }
            }
            catch (Exception ex)
            {
                Logger.debug("用户操作-历史记录信息上传失败:" + ex.ToString());
            }
        }
    }
}

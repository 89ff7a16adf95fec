/*
 * Sends a notice about an export or delete action to the main process. It labels the push type
 * with a Chinese tag, puts it in a JSON object with the website id, login name and given text from
 * PublicData, and sends that through AppSendParaUtil.
 */
using Newtonsoft.Json.Linq;
using HistoryRecord.Model.Enum;

namespace HistoryRecord.Common.WechatMP
{
    public class PushWechatMP
    {
        public static void Push(WeChatMPPushType type, string text)
        {
            try
            {
                var data = new JObject();

                // A type that matches no case leaves the tag empty, and the push still goes out
                // with an empty "type".
                string tag = "";

                switch(type)
                {
                    case WeChatMPPushType.ExportHis:
                        tag = "导出历史记录";
                        break;
                    case WeChatMPPushType.ExportLeaveMsg:
                        tag = "导出留言";
                        break;
                    case WeChatMPPushType.DelHis:
                        tag = "删除历史记录";
                        break;
                    case WeChatMPPushType.DelLeaveMsg:
                        tag = "删除留言";
                        break;
                }



                data["websiteid"] = PublicData.Instance.HistoryInitData.websiteid;
                data["name"] = PublicData.Instance.HistoryInitData.loginname;
                data["type"] = tag;
                data["text"] = text;


                var param = data;

                // Formatting.None writes the JSON on a single line.
                AppSendParaUtil.SendToLRAppPara(PublicData.Instance.HistoryInitData.swtMainProcessId, AppSendParaType.PushWechatMP, param.ToString(Newtonsoft.Json.Formatting.None), "");
            }
            catch (System.Exception ex)
            {
                // Any failure, whether reading PublicData or sending, is logged and swallowed, so
                // callers never see an error.
                Logger.debug("PushWechatMP", ex);
            }
        }
    }
}

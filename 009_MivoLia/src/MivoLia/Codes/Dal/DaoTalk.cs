/*
 * Wraps calls to a remote private-message API. Each static method builds a JSON request body,
 * posts it through HttpUtil.SendHttpPost, parses the JSON reply, and returns a JSON string
 * envelope holding error, success and the reply under "list" or "data". Most methods add the site
 * number from AsApplication.Siteid, but GetMoreHistory forwards the caller's JSON unchanged.
 * Failures inside each try block are logged through ErrorLog rather than thrown, so the payload
 * stays an empty object when the reply was not parsed. GetTalkListTenMore reads and then updates
 * the shared AsApplication.onceagain value, so its request body depends on earlier calls.
 */
using System;
using MivoLia.Codes.Common;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;

namespace MivoLia.Codes.Dal
{
    /// <summary>
    /// 私信相关数据访问类
    /// </summary>
    class DaoTalk
    {
        /// <summary>
        /// 客户发送消息
        /// </summary>
        public static string GetSendMsgData(object para)
        {
            // The envelope is built after the try block, so it is returned even when the request
            // or parsing failed.
            JObject json = new JObject();//返回值
            string errorstr = "";
            bool success = false;
            JObject data = new JObject();
            string strUrl = "";//地址
            string strContent = "";//发送的内容
            bool check = false;
            JObject itemObj;
            try
            {
                // para must be a string holding a JSON object. A failed cast or parse ends in the
                // catch with success false.
                itemObj = (JObject)JObject.Parse((string)para);
                // If the caller's JSON already has a siteid property, JObject.Add throws and the
                // call ends in the catch.
                itemObj.Add("siteid", AsApplication.Siteid);//站点编号

                strUrl = "http://api.example/api/YKApi.ashx?action=talksendmsg";             

                strContent = HttpUtil.SendHttpPost(strUrl, itemObj.ToString());
                // An empty reply is treated as a timeout. It is thrown and then logged by the
                // catch below.
                check = strContent.Length != 0;

                if (!check)
                {
                    throw new Exception("客服发送消息超时");
                }

                data = (JObject)JObject.Parse(strContent);
                // A reply without a success property makes the indexer return null, so ToString
                // throws and success stays false.
                success = Convert.ToBoolean(data["success"].ToString());
                if (!success)
                {
                    // The server's error text is copied only when the server reports failure;
                    // otherwise errorstr stays empty.
                    errorstr = Convert.ToString(data["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取视频信息表格");
            }

            json.Add("error", errorstr);
            json.Add("success", success);
            // The whole server reply goes under "list" here and in DoneTalk, but under "data" in
            // the sync and history methods.
            json.Add("list", data);
            return json.ToString();
        }
        /// <summary>
        /// Every method is static, so instances carry no state.
        /// </summary>
        public DaoTalk()
        {

        }
        /// <summary>
        /// 获取心跳的聊天数据
        /// </summary>
        public static string GetTalkList(long ticks)
        {
            JObject json = new JObject();//返回值
            string errorstr = "";
            bool success = false;
            JObject data = new JObject();

            try
            {
                JObject itemobj = new JObject();
                itemobj.Add("siteid", AsApplication.Siteid);//站点编号
                // The tick value is sent as maxtick here, while GetTalkListTenMore sends it as
                // mintick.
                itemobj.Add("maxtick", ticks);
                string strUrl = "http://api.example/api/Talk.ashx?action=synctalk";
                string strContent = HttpUtil.SendHttpPost(strUrl, itemobj.ToString());
                bool check = strContent.Length != 0;
                if (!check)
                {
                    throw new Exception("获取心跳对话详情超时");
                }
                data = (JObject)JObject.Parse(strContent);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取关键词回复");
            }
            json.Add("error", errorstr);
            json.Add("success", success);
            json.Add("data", data);
            return json.ToString();
        }

        /// <summary>
        /// 获取更多历史记录
        /// </summary>
        public static string GetMoreHistory(object para)
        {
            JObject json = new JObject();//返回值
            string errorstr = "";
            bool success = false;
            JObject data = new JObject();
            try
            {
                // The caller's JSON is forwarded without a site number, so it must carry any
                // fields the server needs.
                JObject itemObj = (JObject)JObject.Parse((string)para);//发送的内容
                string strUrl = "http://api.example/api/Talk.ashx?action=getmorehistory";//抖音项目控制地址
                string strContent = HttpUtil.SendHttpPost(strUrl, itemObj.ToString());//发送http请求
                bool check = strContent.Length != 0;
                if (!check)
                {
                    throw new Exception("获取更多历史记录超时");
                }
                data = (JObject)JObject.Parse(strContent);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取更多历史记录");
            }

            json.Add("error", errorstr);
            json.Add("success", success);
            json.Add("data", data);
            return json.ToString();
        }
        /// <summary>
        /// 处理未处理私信
        /// </summary>
        public static string DoneTalk(object para)
        {
            JObject json = new JObject();//返回值
            string errorstr = "";
            bool success = false;
            JObject data = new JObject();
            JObject itemObj;
            try
            {
                itemObj = (JObject)JObject.Parse((string)para);
                // As in GetSendMsgData, a siteid already present in para makes Add throw.
                itemObj.Add("siteid", AsApplication.Siteid);//站点编号
                string strUrl = "http://api.example/api/Talk.ashx?action=donetalk";
                string strContent = HttpUtil.SendHttpPost(strUrl, itemObj.ToString());
                bool check = strContent.Length != 0;
                if (!check)
                {
                    throw new Exception("处理未处理私信超时");
                }
                data = (JObject)JObject.Parse(strContent);
                // The server's success flag decides the envelope's success and whether its error
                // text is copied.
                success = Convert.ToBoolean(data["success"].ToString());
                if (!success)
                {
                    errorstr = Convert.ToString(data["error"]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "处理未处理私信");
            }
            json.Add("error", errorstr);
            json.Add("success", success);
            json.Add("list", data);
            return json.ToString();
        }

        /// <summary>
        /// ticks去服务端取10条数据
        /// </summary>
        public static string GetTalkListTenMore(long ticks)
        {
            JObject json = new JObject();//返回值
            string errorstr = "";
            bool success = false;
            JObject data = new JObject();

            try
            {
                JObject itemObj = new JObject();//发送的内容
                itemObj.Add("siteid", AsApplication.Siteid);
                // The tick value is sent as mintick, so this request starts from that time instead
                // of ending at it.
                itemObj.Add("mintick", ticks);//最大的时间错，从这个时间后第一条数据开始获取
                // The current onceagain value is sent as it stands, before this call changes it.
                itemObj.Add("onceagain", AsApplication.onceagain);//对话面板选中者

                string strUrl = "http://api.example/api/Talk.ashx?action=synctalktenmore";
                string strContent = HttpUtil.SendHttpPost(strUrl, itemObj.ToString()); ;
                bool check = strContent.Length != 0;
                if (!check)
                {
                    throw new Exception("ticks去服务端取10条数据超时");
                }
                data = (JObject)JObject.Parse(strContent);
                // onceagain becomes "1" only after the reply parses. For example, if it was "0",
                // the first successful call sends "0" and later calls send "1", while a failed
                // call leaves it unchanged for the next attempt.
                AsApplication.onceagain = "1";
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ticks去服务端取10条数据");
            }
            json.Add("error", errorstr);
            json.Add("success", success);
            json.Add("data", data);
            return json.ToString();
        }
    }
}

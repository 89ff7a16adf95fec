/*
 * Wraps three posts to a remote HTTP API: logging out an account authorization, setting an
 * account's customer-service name, and setting an account remark. Each method adds the site id
 * from AsApplication to the caller's JSON, posts it, and treats an empty reply as a timeout by
 * throwing. Exceptions raised inside each try are handed to ErrorLog and not rethrown. LogOut then
 * returns a JSON string with error and success, and the other two return the parsed reply or an
 * empty JObject.
 */
using System;
using System.Runtime.CompilerServices;
using VellaRex.Codes.Common;
using Newtonsoft.Json.Linq;

namespace VellaRex.Codes.Dal
{
    /// <summary>
    ///主页的取数据 
    /// </summary>
    internal class DaoHome
    {

        /// <summary>
        /// 注销小红书账户授权
        /// </summary>
        /// <param name="para">{siteid:logid}</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LogOut(object para)
        {
            JObject retinfo = new JObject();
            string s = "";
            bool success = false;
            JObject xhsinfo=new JObject();
            string retstr;
            string logid;
            try
            {
                // para must be a JSON object string; JObject.Add throws if it already holds a
                // siteid key, and the catch then leaves success false.
                JObject paraobj = (JObject)JObject.Parse((string)para);
                paraobj.Add("siteid", AsApplication.Siteid);
                retstr = HttpUtil.SendHttpPost("http://api.example//Api/XiaoHSApi.ashx?action=XiaoHSlogout", paraobj.ToString());
                // Throwing here routes an empty reply to the catch, so the result is success false
                // with an empty error.
                if (retstr.Length == 0)
                {
                    throw new Exception("注销小红书账户超时");
                }
                else
                {
                    xhsinfo = (JObject)JObject.Parse(retstr);
                    // A reply without a success key makes the indexer yield null and ToString
                    // throw, which also ends as success false.
                    success = Convert.ToBoolean(xhsinfo[("success")].ToString());
                    if (!success)
                    {
                        // Example: the reply {"success":false,"error":"x"} gives the returned
                        // string {"error":"x","success":false}.
                        s = Convert.ToString(xhsinfo[("error")]);
                    }
                    else
                    {
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex,"注销小红书账户授权");
            }
            retinfo.Add("error", s);
            retinfo.Add("success", success);
            logid = retinfo.ToString();
            return logid;
        }


        /// <summary>
        /// 设置账户客服名
        /// </summary>
        /// <param name="para">{siteid:,accountid:,kefu:}</param>
        /// <returns></returns>
        public static JObject SaveOnames(object para)
        {
            string retstr;
            JObject retJson=new JObject();
            // para must already be a JObject; it is changed in place by gaining siteid, and Add
            // throws if siteid is present, leaving retJson empty.
            try
            {
                ((JObject)para).Add("siteid", AsApplication.Siteid);

                retstr = HttpUtil.SendHttpPost("http://api.example//Api/XiaoHSApi.ashx?action=setXiaoHSAccountKeFu", para.ToString());
                if (retstr.Length == 0)
                {
                    throw new Exception("设置客服超时");
                }
                // A reply that is not a JSON object makes the parse or cast throw, so the empty
                // JObject created above is returned.
                retJson = (JObject)JObject.Parse(retstr);
                
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoHome.SaveOnames");
            }
            return retJson;
        }

        /// <summary>
        /// 设置账号备注
        /// </summary>
        /// <param name="para">{"siteid":,"accountid":,"name":}</param>
        /// <returns></returns>
        public static JObject SaveAccountName(object para)
        {
            string url;
            string retstr;
           JObject retJson =new JObject();
            // Same flow as SaveOnames: para is cast to JObject and mutated, and any failure
            // returns the empty retJson.
            try
            {
                ((JObject)para).Add("siteid", AsApplication.Siteid);
                url = "http://api.example//Api/XiaoHSApi.ashx?action=setXiaoHSAccountName";
                retstr = HttpUtil.SendHttpPost(url, para.ToString());
                if (retstr.Length == 0)
                {
                    throw new Exception("设置账号备注超时");
                }
                retJson = (JObject)JObject.Parse(retstr);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoHome.SaveOnames");
            }
            return retJson;
        }

    }
}

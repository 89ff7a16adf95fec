/*
 * Wraps remote settings API calls in static methods that each build a JSON body with the current
 * AsApplication site id, post it through HttpUtil.SendHttpPost and parse the reply into a JObject.
 * The fetch methods and SetProloGue treat an empty reply or a false "success" field as failure.
 * The two save methods only reject an empty reply and return whatever JSON the server sent. Every
 * method catches its own exceptions, logs them through ErrorLog and returns an empty JObject, so
 * callers see failure only as missing keys.
 */
using VellaRex.Codes.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace VellaRex.Codes.Dal
{
    class DaoSetting
    {

        #region 开场白库的操作方法

        /// <summary>
        /// 获取开场白所有数据
        /// </summary>
        /// <returns>返回一个Jobject信息</returns>
        public static JObject GetProloGue()
        {
            // The try block covers the post, the parse and the field reads. A network error, a
            // non-JSON body or a reply without "success" all end in the catch.
            try
            {
                JObject para = new JObject();
                para.Add("siteid", AsApplication.Siteid);
                string url = "http://api.sample.example//Api/SettingApi.ashx?action=getprologue";
                string result = HttpUtil.SendHttpPost(url, para.ToString());
                // An empty reply is turned into an exception so that it is logged and handled like
                // any other failure.
                if (result.Length == 0)
                {
                    throw new Exception("同步粉丝数据库超时");
                }
                JObject joResult = JObject.Parse(result);
                // The token is read through its string form. A JSON true becomes "True" and
                // parses, but a value such as "1" makes Convert.ToBoolean throw FormatException,
                // which the catch then handles.
                bool success = Convert.ToBoolean(joResult["success"].ToString());
                if (!success)
                {
                    // The server's "error" text becomes the exception message, so it is what the
                    // log records. A missing "error" key gives an empty message rather than a
                    // crash.
                    throw new Exception(Convert.ToString(joResult["error"]));
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoHistory.GetChangeDbName");
            }

            // Reached only after a logged exception. The empty object has no "success" key, so a
            // caller that reads joResult["success"] gets null.
            return new JObject();
        }

        /// <summary>
        /// 根据客源库获取对客户的开场白
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static JObject GetProloGueByKos(dynamic para)
        {
            try
            {
                // A fresh body is built, so the caller's object is not modified. Only "userid" is
                // copied from it, and any other fields in para are not sent.
                JObject para_ = new JObject();
                para_.Add("siteid", AsApplication.Siteid);
                para_.Add("userid", ConvertTo.ToObjectString(para["userid"]));
                string url = "http://api.sample.example//Api/SettingApi.ashx?action=getprologueByKos";
                string result = HttpUtil.SendHttpPost(url, para_.ToString());
                if (result.Length == 0)
                {
                    throw new Exception("同步粉丝数据库超时");
                }
                JObject joResult = JObject.Parse(result);
                bool success = Convert.ToBoolean(joResult["success"].ToString());
                if (!success)
                {
                    throw new Exception(Convert.ToString(joResult["error"]));
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoSetting.GetProloGueByKos");
            }

            return new JObject();
        }

        /// <summary>
        /// 批量修改操作方法
        /// </summary>
        /// <param name="action"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static JObject SetProloGue(dynamic action, dynamic para)
        {
            try
            {
                JObject para_ = new JObject();
                para_.Add("siteid", AsApplication.Siteid);
                // The caller's action is formatted into the query string unchanged and selects the
                // server operation. The request body carries only the site id.
                string url = string.Format("http://api.sample.example//Api/SettingApi.ashx?action={0}", action);
                string result = HttpUtil.SendHttpPost(url, para_.ToString());
                if (result.Length == 0)
                {
                    throw new Exception("同步粉丝数据库超时");
                }
                JObject joResult = JObject.Parse(result);
                bool success = Convert.ToBoolean(joResult["success"].ToString());
                if (!success)
                {
                    throw new Exception(Convert.ToString(joResult["error"]));
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoHistory.GetChangeDbName");
            }

            return new JObject();
        }


        /// <summary>
        /// 保存开场白信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static JObject SaveProloGue(dynamic para)
        {
            try
            {
                // The caller's own object is extended here, so para must support Add. If it is a
                // JObject that already holds "siteid" or "adduser", such as the same object passed
                // a second time, Add throws and the method returns an empty object.
                para.Add("siteid", AsApplication.Siteid);
                para.Add("adduser", AsApplication.Userid);
                // The id is used only to choose the timeout message. "0" means a new entry is
                // being added, and any other value means an existing one is updated.
                string id = ConvertTo.ToObjectString(para["id"]);
                string url = "http://api.sample.example//Api/SettingApi.ashx?action=addprologue";
                string result = HttpUtil.SendHttpPost(url, para.ToString());
                JObject joResult = new JObject();

                if (result.Length == 0)
                {
                    if (string.Equals(id, "0"))//0是需要新增的情况
                    {
                        throw new Exception("新增开场白内容超时");
                    }
                    throw new Exception("更新开场白内容超时");
                }
                else
                {
                    // No "success" check is made here, so a reply reporting failure is still
                    // returned as parsed. The caller has to inspect it.
                    joResult = JObject.Parse(result);
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoHistory.GetChangeDbName");
            }

            return new JObject();
        }


        /// <summary>
        /// 保存开场白 
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static JObject SaveProloGueByKos(dynamic para)
        {
            try
            {
                // As in SaveProloGue, the caller's object gains "siteid" and "adduser", so passing
                // it again fails on the duplicate keys.
                para.Add("siteid", AsApplication.Siteid);
                para.Add("adduser", AsApplication.Userid);
                string id = ConvertTo.ToObjectString(para["id"]);
                string url = "http://api.sample.example//Api/SettingApi.ashx?action=addprologueByKos";
                string result = HttpUtil.SendHttpPost(url, para.ToString());
                JObject joResult = new JObject();

                if (result.Length == 0)
                {
                    // As above, an id of "0" picks the add message and any other id picks the
                    // update message.
                    if (string.Equals(id, "0"))//0是需要新增的情况
                    {
                        throw new Exception("新增开场白内容超时");
                    }
                    throw new Exception("更新开场白内容超时");
                }
                else
                {
                    // The reply is returned without checking "success", the same as in
                    // SaveProloGue.
                    joResult = JObject.Parse(result);
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoSetting.SaveProloGueByKos");
            }

            return new JObject();
        }
        #endregion


        #region 小红书实名认证的功能服务接口

        /// <summary>
        /// 获取小红书名片
        /// </summary>
        /// <returns></returns>
        public static JObject GetXiaoHSCard()
        {
            try
            {
                // The card request sends only the site id. Its reply is then checked the same way
                // as the other fetch methods.
                JObject para = new JObject();
                para.Add("siteid", AsApplication.Siteid);
                string url = "http://api.sample.example//Api/XiaoHSApi.ashx?action=swtgetxhscard";
                string result = HttpUtil.SendHttpPost(url, para.ToString());
                if (result.Length == 0)
                {
                    throw new Exception("获取小红书名片超时");
                }
                JObject joResult = JObject.Parse(result);
                bool success = Convert.ToBoolean(joResult["success"].ToString());
                if (!success)
                {
                    throw new Exception(Convert.ToString(joResult["error"]));
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoSetting.GetXiaoHSCard");
            }

            return new JObject();
        }

        /// <summary>
        /// 获取小红书留资卡
        /// </summary>
        /// <returns></returns>
        public static JObject GetXiaoHSLiuZi()
        {
            try
            {
                JObject para = new JObject();
                para.Add("siteid", AsApplication.Siteid);
                // Same request shape as GetXiaoHSCard; only the action name and the timeout
                // message differ.
                string url = "http://api.sample.example//Api/XiaoHSApi.ashx?action=swtgetxhsliuzi";
                string result = HttpUtil.SendHttpPost(url, para.ToString());
                if (result.Length == 0)
                {
                    throw new Exception("获取小红书留资卡超时");
                }
                JObject joResult = JObject.Parse(result);
                bool success = Convert.ToBoolean(joResult["success"].ToString());
                if (!success)
                {
                    throw new Exception(Convert.ToString(joResult["error"]));
                }
                return joResult;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoSetting.GetXiaoHSLiuZi");
            }

            // Returned only after a logged exception, so callers receive an empty object instead
            // of the card data.
            return new JObject();
        }
        #endregion
    }
}

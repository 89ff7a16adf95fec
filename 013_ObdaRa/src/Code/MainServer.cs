/*
 * Routes every main-server call through one private helper, RequestApiPost, with each public
 * method supplying only a handler name, an action name and an optional JSON payload. The helper
 * refuses to send when the local config is not authorized. Otherwise it stamps the payload with
 * the configured SiteID as clientToken, passes it through MyPoint.EnString and posts it to the
 * handler's .ashx endpoint. An empty reply is retried once, and a reply is deserialized into
 * MainServerResultItem, whose Code of -1 or -2 gets its Info replaced. All of this reads
 * AsApplication.Config for the authorization state, host and site ID.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace ObdaRa.Code
{
    static public class MainServer
    {
        /// <summary>
        /// Takes no payload, so the helper sends only clientToken; IsAuthOK also uses this IsAuth
        /// action but with a payload.
        /// </summary>
        public static MainServerResultItem IsAuth()
        {
            return RequestApiPost("genTokenHandler", "IsAuth");
        }


        public static MainServerResultItem GetAppList()
        {
            return RequestApiPost("genTokenHandler", "GetAppList");
        }

        public static MainServerResultItem AddApp(JObject data)
        {
            return RequestApiPost("genTokenHandler", "AddApp", data);
        }

        public static MainServerResultItem UpdateApp(JObject data)
        {
            return RequestApiPost("genTokenHandler", "UpdateApp", data);
        }
        public static MainServerResultItem DeleteApp(JObject data)
        {
            return RequestApiPost("genTokenHandler", "DeleteApp", data);
        }


        public static MainServerResultItem GetAuthPage()
        {
            return RequestApiPost("genTokenHandler", "GetAuthPage");
        }
        
        /// <summary>
        /// 服务端是否授权
        /// </summary>
        public static MainServerResultItem IsAuthOK(string clientToken)
        {
            // Puts the given token under clientToken; RequestApiPost then adds its own clientToken
            // from SiteID to this same object.
            var jo = new JObject();
            jo["clientToken"] = clientToken;
            return RequestApiPost("genTokenHandler", "IsAuth",jo);
        }


        /// <summary>
        /// 获取欢迎语
        /// </summary>
        public static MainServerResultItem GetKaiChangBai()
        {
            return RequestApiPost("genTokenHandler", "GetKu_kaichangbai");
        }


        public static MainServerResultItem UpdateKaiChangBai(JObject data)
        {
            return RequestApiPost("genTokenHandler", "UpdateKu_kaichangbai",data);
        }



        public static MainServerResultItem GetKFAccountList()
        {
            return RequestApiPost("genTokenHandler", "GetKFAccountList");
        }


        public static MainServerResultItem DelKFAccount(JObject data)
        {
            return RequestApiPost("genTokenHandler", "DelKFAccount", data);
        }



        /// <summary>
        /// 根据openkfid 然后获取url
        /// </summary>
        public static MainServerResultItem GetKFAccountUrl(JObject data)
        {
            return RequestApiPost("genTokenHandler", "GetKFAccountUrl", data);
        }


        public static MainServerResultItem CreateKFAccountUrl(JObject data)
        {
            return RequestApiPost("genTokenHandler", "CreateKFAccountUrl", data);
        }


        public static MainServerResultItem SyncDataChatDB(JObject data)
        {
            return RequestApiPost("genTokenHandler", "SyncDataChatDB", data);
        }

        public static MainServerResultItem SyncDataCustomerDB(JObject data)
        {
            return RequestApiPost("genTokenHandler", "SyncDataCustomerDB", data);
        }


        public static MainServerResultItem HuiFang(JObject jObject)
        {
            return RequestApiPost("genTokenHandler", "HuiFang",jObject);
        }


        public static MainServerResultItem HuiFangRecord(JObject jObject)
        {
            return RequestApiPost("genTokenHandler", "HuiFangRecord", jObject);
        }


        public static MainServerResultItem HuiFangRecordSub(JObject jObject)
        {
            return RequestApiPost("genTokenHandler", "HuiFangRecordSub", jObject);
        }

        public static MainServerResultItem HuiFangTerm(JObject jObject)
        {
            return RequestApiPost("genTokenHandler", "HuiFangTerm", jObject);
        }

        public static MainServerResultItem HuiFangBatch(JObject jObject)
        {
            return RequestApiPost("genTokenHandler", "HuiFangBatch", jObject);
        }


        /// <summary>
        /// 设置客户系统账号
        /// </summary>
        public static MainServerResultItem UpdateCustomerInfo(JObject data)
        {
            // Unlike the other methods, this one targets CustomerHandler rather than
            // genTokenHandler.
            return RequestApiPost("CustomerHandler", "UpdateCustomerInfo", data);
        }




        /// <summary>
        /// 服务号：基本信息、用户、今日数量、置顶、移除、备份、历史
        /// </summary>
        public static MainServerResultItem GetBaseInfo(JObject data)
        {
            return RequestApiPost("genTokenHandler", "GetBaseInfo", data);
        }

        public static MainServerResultItem GetUserInfo(JObject data)
        {
            return RequestApiPost("genTokenHandler", "GetUserInfo", data);
        }

        public static MainServerResultItem UpadteKfAccountSusCount(JObject data)
        {
            return RequestApiPost("genTokenHandler", "UpadteKfAccountSusCount", data);
        }

        public static MainServerResultItem KfAccountSetTop(JObject data)
        {
            return RequestApiPost("genTokenHandler", "KfAccountSetTop", data);
        }

        public static MainServerResultItem KfAccountRemove(JObject data)
        {
            return RequestApiPost("genTokenHandler", "KfAccountRemove", data);
        }

        public static MainServerResultItem KfAccountBackup(JObject data)
        {
            return RequestApiPost("genTokenHandler", "KfAccountBackup", data);
        }

        public static MainServerResultItem KfAccountshowHistory(JObject data)
        {
            return RequestApiPost("genTokenHandler", "KfAccountshowHistory", data);
        }

        public static MainServerResultItem KfOpenHistoryPage(JObject data)
        {
            return RequestApiPost("genTokenHandler", "KfOpenHistoryPage", data);
        }


        /// <summary>
        /// The result is never null. When no reply is used, the item stays freshly constructed
        /// apart from any Info set here.
        /// </summary>
        static private MainServerResultItem RequestApiPost(string ashx, string act,JObject jodata=null)
        {
            var php = new MainServerResultItem();

            // Tracks whether the single retry for an empty reply has already been spent.
            var isTry = false;

            // Checked before anything is sent, so an unauthorized config returns at once with only
            // Info set and no network call.
            if (!AsApplication.Config.IsAuth)
            {
                php.Info = "没有授权，无法提交";
                return php;
            }

            try
            {
                // A missing payload becomes an empty object so that clientToken can still be
                // attached.
                if (jodata == null)
                {
                    jodata = new JObject();
                }
                // This changes the caller's own object, so a payload passed in also ends up
                // holding clientToken.
                jodata.Add("clientToken", AsApplication.Config.SiteID);
                // Serialized without indentation, then handed to MyPoint.EnString with an empty
                // second argument. This is computed once, outside the loop, so a retry posts
                // exactly the same data.
                var postData = MyPoint.EnString(jodata.ToString(Formatting.None), "");

                while (true)
                {
                    // The URL is MainServerHost, then api/, the handler, .ashx?action= and the
                    // action, so the host must already end with a slash. For example,
                    // genTokenHandler with GetAppList gives
                    // api/genTokenHandler.ashx?action=GetAppList after the host.
                    var Result = HttpUtil.SendHttpPost(AsApplication.Config.MainServerHost + "api/" + ashx + ".ashx?action=" + act, postData);

                    // An empty reply triggers exactly one repeat of the post. A second empty reply
                    // sets an error Info and leaves the loop.
                    if (LrExtend.IsEmpty(Result))
                    {
                        if (!isTry)
                        {
                            isTry = true;
                            continue;
                        }
                        php.Info = "提交错误，请稍后再试";
                        break;
                    }

                    // Any non-empty reply ends the loop after this pass, whatever its Code.
                    php = JsonConvert.DeserializeObject<MainServerResultItem>(Result);

                    // Deserializing a JSON null reply yields null, so a fresh item keeps the
                    // return value non-null.
                    if (php == null)
                    {
                        php = new MainServerResultItem();
                    }

                    // Codes -1 and -2 keep the server's Code but have their Info overwritten with
                    // a local message, and only -2 is also logged.
                    if (php.Code == -1)
                    {
                        php.Info = "没有授权，请重新绑定";
                    }


                    if (php.Code == -2)
                    {
                        ErrorLog.AddLog(string.Format("请求网站：{0}===action:{1}===返回：{2}", ashx, act, php));
                        php.Info = "授权验证失败，请稍后再试";
                    }

                    break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from encoding, posting or deserializing are logged with the handler
                // and action joined by "=" and then swallowed. The caller gets php as it stood,
                // which may still be the empty initial item.
                ErrorLog.AddErrorLog(ex, "" + ashx + "=" + act);
            }
            return php;
        }


    }
}

/*
 * Forwards return-visit requests to a remote member center over HTTP and turns each JSON reply
 * into a fixed JSON string for the caller. Every method parses the caller's JSON, adds the local
 * site id, builds the service URL from that site id, posts the request and then reads the success
 * and errMsg fields from the reply. Query also adds card id, name and sex to each returned form
 * row, reading them from a local SQLite clients database while holding a shared lock that is
 * released in a finally block. GetAboutToExpireFormIdClient clears the shared
 * SystemPara.BisIfShowHongDian flag when its call succeeds. Exceptions raised while calling or
 * parsing are caught and logged, so callers read the outcome from the success field.
 */
using System;

using System.Text;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using TalleRel.Common;

namespace TalleRel.Dal
{
    /// <summary>
    /// Static methods only, with no fields, so calls share no state here beyond the SystemPara
    /// values and the lock they touch.
    /// </summary>
    public class DaoReturnVisit
    {
        //查询已回访的信息
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Query(string para)
        {
            // The reply always has the keys success, jarrLessonForm, errMsg and totalCount,
            // whether or not the remote call worked.
            JObject jsonReturn = new JObject();
            //返回错误信息
            string errMsg = "";
            bool success = false;
            //记录表集合
            JArray jarrLessonForm = new JArray();
            //记录用户集合
            JArray jarrUser = new JArray();
            //记录总数
            string totalCount = "";
            // Here totalCount is a string, and it stays empty if anything fails before it is read.
            // GetAboutToExpireFormIdClient returns it as an int instead.
            try
            {
                JObject jObjectPara = (JObject)JObject.Parse(para);
                // para must be a JSON object. JObject.Add throws on a duplicate key, so a para
                // that already contains siteid ends in the catch block with success false.
                jObjectPara.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                //远程查询地址
                string remootUrl = (string)("http://" + TalleRel.Common.SystemPara.GetMyCenterStrFromSiteID(Int32.Parse(TalleRel.Common.SystemPara.Siteid))) + "/MobileVipClient/MembershipCardInfo/CardInfo.asmx/GetReturnVisitFriendsInfor";
                //调取服务器
                string result = (string)TalleRel.Common.HttpUtil.SendHttpPost(remootUrl, jObjectPara.ToString());
                //如果返回的是空，抛错
                if (result.Length == 0)
                {
                    throw new Exception("访问会员中心出错，没有返回任何信息！");
                }

                //将返回的信息进行解析，获取其中的记录集
                JObject jObjectReturn = (JObject)JObject.Parse(result);
                // The reply must contain errMsg, success and jarrLessonForm. A missing key makes
                // the indexer return null, and the following ToString throws into the outer catch.
                errMsg = (string)jObjectReturn["errMsg"].ToString();
                success = bool.Parse(jObjectReturn["success"].ToString());
                // Re-parsing the serialized text gives an array that is separate from the reply
                // object.
                jarrLessonForm = (JArray)JArray.Parse(jObjectReturn["jarrLessonForm"].ToString());
                if (success)
                {
                    //循环获取用户集合
                    StringBuilder stringSqlUserNo = new StringBuilder();
                    // Builds one SQL placeholder per form row. For example, 3 rows give
                    // "@UserGUID0,@UserGUID1,@UserGUID2,", and the trailing comma is cut off when
                    // the query text is built.
                    for (int i = 0; i < jarrLessonForm.Count; i++)
                    {
                        stringSqlUserNo.Append("@UserGUID" + i + ",");
                    }

                    jarrUser = new JArray();

                    // An empty form list skips the database and the lock entirely. The merge loop
                    // then has nothing to do.
                    if (stringSqlUserNo.Length > 0)
                    {
                        //根据客户编号查询客户本地表中是否存在这个客户
                        SQLiteConnection sqliteConn = null;
                        try
                        {
                            // The lock is taken before the file is opened. The finally block below
                            // releases it on every path out of this try, including errors.
                            TalleRel.Common.LockHistoryClass.LockFlagEnter();
                            // The clients database file path is derived from the site id and the
                            // shared clients file name.
                            string clientsDbFile = (string)TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid, TalleRel.Common.PublicClass.clientsDbFileName);
                            sqliteConn = new SQLiteConnection("Data Source=" + clientsDbFile);
                            sqliteConn.Open();
                            SQLiteCommand sqlLiteCommand = new SQLiteCommand(sqliteConn);
                            // The join is written as a left join, but the WHERE test b.IfDel=0
                            // rejects rows where b is null. In effect, only card rows with an
                            // undeleted client record are returned.
                            sqlLiteCommand.CommandText = "select a.UserCardID,b.*  from cardcentertable a left join clientinfortable b on a.UserGUID = b.UserGUID where a.UserGUID  in (" + stringSqlUserNo.ToString().Substring(0, stringSqlUserNo.Length - 1) + ") and a.IfDel=0 and b.IfDel=0";
                            for (int i = 0; i < jarrLessonForm.Count; i++)
                            {
                                // Index i here must match the index used to build the
                                // placeholders, so each @UserGUIDi gets the GUID from row i.
                                sqlLiteCommand.Parameters.AddWithValue("@UserGUID" + i, jarrLessonForm[i]["UserGUID"].ToString());
                            }
                            SQLiteDataReader sqlDataReader = (SQLiteDataReader)sqlLiteCommand.ExecuteReader();

                            // Each result row becomes one user object. A GUID with several card
                            // rows produces several entries in jarrUser.
                            while (sqlDataReader.Read())
                            {
                                JObject jObjectUser = new JObject();
                                jObjectUser.Add("UserGUID", (JToken)(sqlDataReader["UserGUID"].ToString()));
                                jObjectUser.Add("UserCardID", (JToken)(sqlDataReader["UserCardID"].ToString()));
                                jObjectUser.Add("UserCardName", (JToken)(sqlDataReader["UserCardName"].ToString()));
                                jObjectUser.Add("UserCardSex", (JToken)(sqlDataReader["UserCardSex"].ToString()));
                                jarrUser.Add(jObjectUser);
                            }

                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Reached after success or after a database error that the empty catch
                            // above ignored. In the error case, jarrUser keeps whatever rows were
                            // read, and unmatched form rows are returned without card fields.
                            if (sqliteConn != null)
                            {
                                sqliteConn.Close();
                            }
                            // Pairs with LockFlagEnter above. It runs even when the connection was
                            // never created.
                            TalleRel.Common.LockHistoryClass.LockFlagExit();
                        }

                    }
                    //循环将用户名字及性别加到 jarrLessonForm的每行里
                    for (int i = 0; i < jarrLessonForm.Count; i++)
                    {
                        // Matches form rows to users by comparing the GUIDs as strings. Every form
                        // row is checked against every user, so the cost grows with both counts.
                        for (int j = 0; j < jarrUser.Count; j++)
                        {
                            if (jarrLessonForm[i]["UserGUID"].ToString().Equals(jarrUser[j]["UserGUID"].ToString()))
                            {
                                // Works on a re-parsed copy of the row and then puts it back at
                                // index i. If the row already has one of the three keys, Add
                                // throws into the outer catch.
                                JObject jObjectLesTemp = (JObject)JObject.Parse(jarrLessonForm[i].ToString());
                                jObjectLesTemp.Add("UserCardID", (JToken)jarrUser[j]["UserCardID"].ToString());
                                jObjectLesTemp.Add("UserCardName", (JToken)jarrUser[j]["UserCardName"].ToString());
                                jObjectLesTemp.Add("UserCardSex", (JToken)jarrUser[j]["UserCardSex"].ToString());
                                jarrLessonForm[i] = jObjectLesTemp;
                            }
                        }
                    }
                }
                // Read whether or not success is true, so a reply without totalCount ends in the
                // catch block even after a successful merge.
                totalCount = jObjectReturn["totalCount"].ToString();
            }
            catch (Exception et)
            {
                // Only the exception message reaches the caller. The full exception goes to the
                // debug log.
                errMsg = (string)(et.Message);
                MyDebug.debug(et);
            }

            // success and jarrLessonForm keep whatever values they had when any exception
            // happened.
            jsonReturn.Add("success", (JToken)success);
            jsonReturn.Add("jarrLessonForm", jarrLessonForm);
            jsonReturn.Add("errMsg", (JToken)errMsg);
            jsonReturn.Add("totalCount", (JToken)totalCount);
            string returnJson = jsonReturn.ToString();
            return returnJson;

        }

        //通过回调通知，服务器端加载已回访到本地的好友信息
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetReturnVisitFriendsInfor(string para)
        {
            // Asks the member center for the visited-friends list through the CardReturnVisit
            // service, without the local database merge that Query does.
            JObject jsonReturn = new JObject();
            String errMsg = "";
            bool success = false;
            JArray jarrLessonForm = new JArray();
            try
            {
                JObject jObjectPara = (JObject)JObject.Parse(para);
                jObjectPara.Add("siteid", TalleRel.Common.SystemPara.Siteid);

                string url = (string)("http://" + TalleRel.Common.SystemPara.GetMyCenterStrFromSiteID(Int32.Parse(TalleRel.Common.SystemPara.Siteid))) + "/MobileVipClient/MembershipCardInfo/CardReturnVisit.asmx/GetReturnVisitFriendsInfor";

                //从会员中心获取返回来的信息
                string result = (string)TalleRel.Common.HttpUtil.SendHttpPost(url, jObjectPara.ToString());
                //如果返回的是空，抛错
                if (result.Length == 0)
                {
                    throw new Exception("访问会员中心出错，没有返回任何信息！");
                }

                JObject jObjectReturn = (JObject)JObject.Parse(result);
                // Convert.ToBoolean accepts "True" or "true" in any letter case. Any other text
                // throws FormatException into the catch block.
                if (Convert.ToBoolean(jObjectReturn["success"].ToString()))
                {
                    // The list is taken only on success. Otherwise the empty array created above
                    // is returned.
                    jarrLessonForm = (JArray)JArray.Parse(jObjectReturn["jarrLessonForm"].ToString());
                    success = true;
                }
                else
                {
                    // Convert.ToString returns an empty string for a missing errMsg instead of
                    // throwing.
                    errMsg = (string)Convert.ToString(jObjectReturn["errMsg"]);
                }
            }
            catch (Exception et)
            {
                // The exception text is not copied into errMsg, so a local failure returns success
                // false with an empty errMsg.
                MyDebug.debug((string)"GetReturnVisitFriendsInfor 函数调用失败", et);
            }

            jsonReturn.Add("errMsg", (JToken)errMsg);
            jsonReturn.Add("success", (JToken)success);
            jsonReturn.Add("jarrLessonForm", jarrLessonForm);

            String returnString = jsonReturn.ToString();
            return returnString;
        }

        //开始日常地杂回访工作的记录请求
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string StartBacthReturnVisit(string para)
        {
            // Sends the request to start the batch return visit. The reply holds only success and
            // errMsg.
            bool success = false;
            string errMsg = "";
            JObject jsonReturn = new JObject();

            try
            {
                JObject jObjectPara = (JObject)JObject.Parse(para);
                jObjectPara.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                string url = (string)("http://" + TalleRel.Common.SystemPara.GetMyCenterStrFromSiteID(Int32.Parse(TalleRel.Common.SystemPara.Siteid))) + "/MobileVipClient/MembershipCardInfo/CardReturnVisit.asmx/StartBacthReturnVisit";
                //从会员中心获取返回来的信息
                string result = (string)TalleRel.Common.HttpUtil.SendHttpPost(url, jObjectPara.ToString());
                //如果返回的是空，抛错
                if (result.Length == 0)
                {
                    throw new Exception("访问会员中心出错，没有返回任何信息！");
                }

                JObject jObjectReturn = (JObject)JObject.Parse(result);
                // errMsg is copied from the reply whether or not success is true. Unlike the other
                // methods, a missing errMsg throws here.
                errMsg = (string)jObjectReturn["errMsg"].ToString();
                success = bool.Parse(jObjectReturn["success"].ToString());

            }
            catch (Exception et)
            {
                // Only the exception message is logged. errMsg stays as it was, which is empty
                // unless the reply had already been read.
                TalleRel.Common.MyDebug.debug((string)"开始日常回访的工作报错，调取地址" + (string)et.Message);
            }

            jsonReturn.Add("success", (JToken)success);
            jsonReturn.Add("errMsg", (JToken)errMsg);

            String returnJson = jsonReturn.ToString();
            return returnJson;
        }

        //获得将要过期的表单编号
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAboutToExpireFormIdClient(string para)
        {
            // totalCount is an int here, so a failed call returns 0 rather than an empty string.
            JObject jsonReturn = new JObject();
            //返回错误信息
            string errMsg = "";
            bool success = false;
            //记录总数
            int totalCount = 0;
            //记录表集合
            JArray jarrLessonForm = new JArray();

            try
            {
                JObject jObjectPara = (JObject)JObject.Parse(para);
                jObjectPara.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                string url = (string)("http://" + TalleRel.Common.SystemPara.GetMyCenterStrFromSiteID(Int32.Parse(TalleRel.Common.SystemPara.Siteid))) + "/MobileVipClient/MembershipCardInfo/CardInfo.asmx/GetAboutToExpireFormIdClient";
                //调取服务器
                string result = (string)TalleRel.Common.HttpUtil.SendHttpPost(url, jObjectPara.ToString());
                //如果返回的是空，抛错
                if (result.Length == 0)
                {
                    throw new Exception("访问会员中心出错，没有返回任何信息！");
                }

                //将返回的信息进行解析，获取其中的记录集
                JObject jObjectReturn = (JObject)JObject.Parse(result);
                // jarrLessonForm and totalCount are read only when the member center reports
                // success. Failure leaves the empty array and 0.
                if (Convert.ToBoolean(jObjectReturn["success"].ToString()))
                {
                    jarrLessonForm = (JArray)JArray.Parse(jObjectReturn["jarrLessonForm"].ToString());
                    totalCount = Int32.Parse(jObjectReturn["totalCount"].ToString());
                    // A successful call clears this shared flag. A failed call leaves it
                    // unchanged.
                    TalleRel.Common.SystemPara.BisIfShowHongDian = false;
                    success = true;
                }
                else
                {
                    // The remote error text is passed through, or an empty string if errMsg is
                    // missing.
                    errMsg = (string)Convert.ToString(jObjectReturn["errMsg"]);
                }
            }
            catch (Exception et)
            {
                MyDebug.debug((String)"调用会员端方法 GetAboutToExpireFormIdClient 报错", et);
            }

            jsonReturn.Add("errMsg", (JToken)errMsg);
            jsonReturn.Add("success", (JToken)success);
            jsonReturn.Add("jarrLessonForm", jarrLessonForm);
            jsonReturn.Add("totalCount", (JToken)totalCount);
            string returnJson = jsonReturn.ToString();
            return returnJson;

        }
        //直接开始回访
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string AteStartReturnVisit(string para)
        {
            // Starts a return visit directly on the member center and reports only success and
            // errMsg.
            JObject jsonReturn = new JObject();
            //返回错误信息
            string errMsg = "";
            bool success = false;
            try
            {
                JObject jObjectPara = (JObject)JObject.Parse(para);
                jObjectPara.Add("siteid", TalleRel.Common.SystemPara.Siteid);
                string url = (string)("http://" + TalleRel.Common.SystemPara.GetMyCenterStrFromSiteID(Int32.Parse(TalleRel.Common.SystemPara.Siteid))) + "/MobileVipClient/MembershipCardInfo/CardReturnVisit.asmx/AteStartReturnVisit";
                //调取服务器
                string result = (string)TalleRel.Common.HttpUtil.SendHttpPost(url, jObjectPara.ToString());
                //如果返回的是空，抛错
                if (result.Length == 0)
                {
                    throw new Exception("访问会员中心出错，没有返回任何信息！");
                }
                //将返回的信息进行解析，获取其中的记录集
                JObject jObjectReturn = (JObject)JObject.Parse(result);
                // success is checked first, so the marker test below applies only to failed
                // replies.
                if (Convert.ToBoolean(jObjectReturn["success"].ToString()))
                {
                    success = true;
                }
                else if (Convert.ToString(jObjectReturn["errMsg"]).Contains("Evt_ReVsftfOpt"))
                {
                    errMsg = "会员中心返回提示信息";
                }
                else
                {
                    errMsg = (string)Convert.ToString(jObjectReturn["errMsg"]);
                }
            }
            catch (Exception et)
            {
                // The exception is only logged, so the caller sees success false with an empty
                // errMsg.
                MyDebug.debug((string)"AteStartReturnVisit 函数报错", et);
            }

            jsonReturn.Add("errMsg", (JToken)errMsg);
            jsonReturn.Add("success", (JToken)success);
            string returnJson = jsonReturn.ToString();
            return returnJson;

        }

        /// <summary>
        /// Posts the caller's parameters and the site id to the DeleteCacheItem service. It returns
        /// success and errMsg, with errMsg taken from the reply only when success is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DeleteCacheItem(string para)
        {
            JObject jsonReturn = new JObject();
            String errMsg = "";
            bool success = false;
            try
            {
                JObject jObjectPara = (JObject)JObject.Parse(para);
                jObjectPara.Add("siteid", TalleRel.Common.SystemPara.Siteid);

                string url = (string)("http://" + TalleRel.Common.SystemPara.GetMyCenterStrFromSiteID(Int32.Parse(TalleRel.Common.SystemPara.Siteid))) + "/MobileVipClient/MembershipCardInfo/CardReturnVisit.asmx/DeleteCacheItem";

                //从会员中心获取返回来的信息
                string result = (string)TalleRel.Common.HttpUtil.SendHttpPost(url, jObjectPara.ToString());
                //如果返回的是空，抛错
                if (result.Length == 0)
                {
                    throw new Exception("访问会员中心出错，没有返回任何信息！");
                }

                JObject jObjectReturn = (JObject)JObject.Parse(result);
                // A success value other than true or false in text form throws. The catch block
                // then logs it, and the caller gets success false with an empty errMsg.
                if (Convert.ToBoolean(jObjectReturn["success"].ToString()))
                {
                    success = true;
                }
                else
                {
                    errMsg = (string)Convert.ToString(jObjectReturn["errMsg"]);
                }
            }
            catch (Exception et)
            {
                // As in the other methods, errMsg is left empty here. The caller learns of local
                // failures only through success being false.
                MyDebug.debug((string)"回访标记表运算失败", et);
            }

            jsonReturn.Add("errMsg", (JToken)errMsg);
            jsonReturn.Add("success", (JToken)success);

            string returnString = jsonReturn.ToString();
            return returnString;
        }
    }
}

/*
 * Talks to a remote visitor-archives service over HTTP and maps local client app types to the
 * numeric app type that service expects. GetVisitorArchives, UpdateVisitorArchives and
 * GetVisitorTag follow the same pattern. Each checks its arguments, builds a JSON payload and
 * wraps it through TorvoNo.EnString inside a method/data envelope. It posts that envelope with up
 * to three attempts, then requires a retCode of "1" in the reply. The two readers also unwrap the
 * reply's data field through TorvoNo.DeString and parse it again as JSON. The only state shared by
 * the methods is the testmd flag, read through SWT_ARCHIVES_SERVER_HOST to choose the base URL.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Linq;
using System.Runtime.CompilerServices;
using NorvaVik.HttpProvider;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data.Common;
using System.Data.SQLite;
using System.Xml;
using SolteTro.MainPage;

namespace SolteTro.LR
{
    /// <summary>
    /// 档案管理
    /// </summary>
    public class SwtNewArchivesManage
    {
        /// <summary>
        /// Switch read by SWT_ARCHIVES_SERVER_HOST: while it is false, every request in this class
        /// goes to the remote host; setting it true sends them all to the loopback host instead.
        /// </summary>
        private static bool testmd = false;

        /// <summary>
        /// Base URL that each request method prefixes to its api path; it is re-evaluated on every
        /// call, so a change to testmd takes effect on the next request.
        /// </summary>
        public static string SWT_ARCHIVES_SERVER_HOST
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return (testmd == true) ? "http://127.0.0.1" : "http://ac.norvavik.com";
            }
        }
        /// <summary>
        /// Converts a local client app type into the apptype number sent to the archives service.
        /// Most listed members pass through as their own enum integer, SWT and KeYunJuWeixin are
        /// folded into 1, and any unlisted member also becomes 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static int GetArchivesAppType(CommonEnum.EnumAppType oldClientAppType)
        {
            int returnType = 0;
            try
            {
                switch (oldClientAppType)
                {
                    // SWT is given the fixed value 1 rather than its own enum integer, so the
                    // service sees it under the same code as the default case.
                    case CommonEnum.EnumAppType.SWT: returnType = 1; break;
                    case CommonEnum.EnumAppType.WB: returnType = (int)CommonEnum.EnumAppType.WB; break;
                    case CommonEnum.EnumAppType.BDTG: returnType = (int)CommonEnum.EnumAppType.BDTG; break;
                    case CommonEnum.EnumAppType.LKB: returnType = (int)CommonEnum.EnumAppType.LKB; break;
                    
                    case CommonEnum.EnumAppType.WX_XCX: returnType = (int)CommonEnum.EnumAppType.WX_XCX; break;
                    case CommonEnum.EnumAppType.BD_XCX: returnType = (int)CommonEnum.EnumAppType.BD_XCX; break;
                    case CommonEnum.EnumAppType.WeChat: returnType = (int)CommonEnum.EnumAppType.WeChat; break;
                    
                    case CommonEnum.EnumAppType.TouTiao_XCX: returnType = (int)CommonEnum.EnumAppType.TouTiao_XCX; break;
                    case CommonEnum.EnumAppType.DouYin_XCX: returnType = (int)CommonEnum.EnumAppType.DouYin_XCX; break;

                    case CommonEnum.EnumAppType.DouYin_SX: returnType = (int)CommonEnum.EnumAppType.DouYin_SX;break;
                    case CommonEnum.EnumAppType.XiaoyuXiaoke: returnType = (int)CommonEnum.EnumAppType.XiaoyuXiaoke;break;
                    case CommonEnum.EnumAppType.ByteDanceTG: returnType = (int)CommonEnum.EnumAppType.ByteDanceTG;break;
                    case CommonEnum.EnumAppType.SouGouTG: returnType = (int)CommonEnum.EnumAppType.SouGouTG; break;
                    case CommonEnum.EnumAppType.ALiOcpcTG: returnType = (int)CommonEnum.EnumAppType.ALiOcpcTG; break;
                    case CommonEnum.EnumAppType.QQAdvert:returnType= (int)CommonEnum.EnumAppType.QQAdvert; break;
                    case CommonEnum.EnumAppType.TG360:returnType= (int)CommonEnum.EnumAppType.TG360; break;

                    case CommonEnum.EnumAppType.QQKF: returnType = (int)CommonEnum.EnumAppType.QQKF; break;

                    // KeYunJuWeixin is reported to the service as 1, the same as SWT and any
                    // unlisted type, not as its own enum value.
                    case CommonEnum.EnumAppType.KeYunJuWeixin: returnType = 1; break;
                    case CommonEnum.EnumAppType.KuaiShou: returnType = (int)CommonEnum.EnumAppType.KuaiShou; break;

                    case CommonEnum.EnumAppType.XiaoHS: returnType = (int)CommonEnum.EnumAppType.XiaoHS; break;
                    case CommonEnum.EnumAppType.BiliBiliAdvert: returnType = (int)CommonEnum.EnumAppType.BiliBiliAdvert; break;
                    // Any app type not named above, including members added to the enum later,
                    // falls back to 1.
                    default: returnType = 1; break;
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block guarantees the result is at least 1. For example, a
                // passed-through member whose enum integer is 0 or negative is replaced by 1, so
                // callers never receive a non-positive app type.
                try
                {
                    if (returnType <= 0)
                        returnType = 1;
                }
                catch
                {
                }
            }
            return returnType;
        }
        /// <summary>
        /// 获取单个档案资料
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="loginname"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ModVisitorArchivesItem GetVisitorArchives(string siteid, string loginname, int apptype, string visitorid)
        {
            string result1 = string.Empty;
            // Stays null until every check has passed, so each early return and break below hands
            // back null.
            ModVisitorArchivesItem returnResult = null;
            int num = 0;
            JObject json = null;
            JObject jsonSend = null;
            string bodyString = null;
            string urladdress = null;
            string bodyContentType = null;
            int timeout = 30;
            bool isSuccess = false;
            string msgHtml = string.Empty;
            string returnString = string.Empty;
            string returnData = string.Empty;
            string decodeData = string.Empty;
            JObject jsonresult = null;
            JObject jsonData = null;
            // Single-pass loop: the break statements act as early exits that fall through to the
            // final return with whatever returnResult holds at that point.
            while (true)
            {
                try
                {
                    // apptype 0 is accepted here; only negative values are rejected. Values from
                    // GetArchivesAppType are always at least 1.
                    if (string.IsNullOrEmpty(siteid) || string.IsNullOrEmpty(loginname) || string.IsNullOrEmpty(visitorid) || apptype < 0)
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],{4}", siteid, loginname, apptype, visitorid, "参数无效"));
                        break;
                    }
                    // Retry counter. The post is tried with num at 0, 1 and 2, so there are at
                    // most three attempts. After the third failure the num >= 2 check returns
                    // null.
                    num = 0;
                    while (true)
                    {
                        // The inner payload is rebuilt on each attempt, so GetSNInfo is called
                        // again for every retry.
                        json = new JObject();
                        json.Add("siteid", siteid);
                        json.Add("loginname", loginname);
                        json.Add("sn", PublicData.Instance.GetSNInfo());
                        json.Add("id", visitorid);
                        json.Add("apptype", apptype);

                        jsonSend = new JObject();
                        jsonSend.Add("method", "GetVisitorArchives");
                        // Only the inner JSON travels through TorvoNo.EnString, with the method
                        // name as its second argument. The outer envelope stays plain JSON so the
                        // service can read the method name.
                        jsonSend.Add("data", TorvoNo.EnString(json.ToString(Newtonsoft.Json.Formatting.None), "GetVisitorArchives", CommonEnum.EnumTorvoNoKey.ArchivesServer));

                        bodyString = jsonSend.ToString(Newtonsoft.Json.Formatting.None);//请求的json串
                        urladdress = string.Format("{0}/api/SCCVisitorSvr/GetVisitorArchives", SWT_ARCHIVES_SERVER_HOST);//查询访客档案信息
                        bodyContentType = "application/json; charset=utf-8";
                        timeout = 30;
                        isSuccess = false;
                        msgHtml = string.Empty;
                        returnString = string.Empty;
                        // isSuccess only reports whether the HTTP exchange itself succeeded. The
                        // body in result1 is checked separately below, so a transport success with
                        // an empty or error body still ends in null.
                        result1 = HttpUtil.SendHttpPost(urladdress, bodyString, timeout, bodyContentType, false, true, out isSuccess, out msgHtml, out returnString);
                        if (isSuccess)
                            break;
                        // Checked after the success test, so the third attempt still gets its
                        // chance before the method gives up.
                        if (num >= 2)
                        {
                            MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],重试失败,result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}]", siteid, loginname, apptype, visitorid, result1, isSuccess, msgHtml, returnString));
                            return returnResult;
                        }
                        num++;
                    }

                    if (string.IsNullOrEmpty(result1))
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, visitorid, result1, isSuccess, msgHtml, returnString, "返回结果为空"));
                        return returnResult;
                    }

                    // Check_JObject's result is tested for null below, so an unparseable body is
                    // treated the same as a reply without retCode.
                    jsonresult = CheckData.Check_JObject(result1);
                    if (jsonresult == null || jsonresult.Count <= 0 || jsonresult.Property("retCode") == null)
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, visitorid, result1, isSuccess, msgHtml, returnString, "返回结果缺少retCode"));
                        return returnResult;
                    }
                    // retCode is compared as a string, so a numeric 1 and a string "1" in the
                    // reply both count as success once Check_String has converted them.
                    if (CheckData.Check_String(jsonresult["retCode"]) != "1")
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, visitorid, result1, isSuccess, msgHtml, returnString, "返回retCode!=1"));
                        return returnResult;
                    }

                    returnData = string.Empty;
                    if (jsonresult.Property("data") != null)
                        returnData = CheckData.Check_String(jsonresult["data"]);
                    decodeData = string.Empty;
                    // The reply payload is unwrapped with siteid as the second argument, not the
                    // method name that was used when wrapping the request.
                    if (!string.IsNullOrEmpty(returnData))
                        decodeData = TorvoNo.DeString(returnData, siteid, CommonEnum.EnumTorvoNoKey.ArchivesServer);
                    // A successful reply that carries no data means the service has no record for
                    // this visitor; the method returns null without logging.
                    if (string.IsNullOrEmpty(decodeData))
                        break;

                    jsonData = CheckData.Check_JObject(decodeData);
                    if (jsonData == null)
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, visitorid, result1, isSuccess, msgHtml, returnString, "返回数据解析失败"));
                        return returnResult;
                    }
                    // An empty JSON object is also treated as no record and returns null silently.
                    if (jsonData.Count <= 0)
                        break;

                    returnResult = new ModVisitorArchivesItem();
                    // ID is taken from the visitorid argument, not from the reply, so the returned
                    // item always carries the id that was asked for.
                    returnResult.ID = visitorid;
                    returnResult.Name = CheckData.Check_String(jsonData["name"]);
                    returnResult.Mobile = CheckData.Check_String(jsonData["mobile"]);
                    returnResult.WXCode = CheckData.Check_String(jsonData["wxcode"]);
                    returnResult.GuiShuOperator = CheckData.Check_String(jsonData["guishuoperator"]);
                    returnResult.Remark = CheckData.Check_String(jsonData["remark"]);
                    returnResult.VisitorType = CheckData.Check_ToInt(jsonData["visitortype"]);
                    returnResult.QQ = CheckData.Check_String(jsonData["qq"]);
                    returnResult.Sex = CheckData.Check_Int(jsonData["sex"]);
                    returnResult.Age = CheckData.Check_ToInt(jsonData["age"]);
                    returnResult.Tag = CheckData.Check_String(jsonData["tag"]);
                    returnResult.Email = CheckData.Check_String(jsonData["email"]);
                    returnResult.Address = CheckData.Check_String(jsonData["address"]);
                    // The service field param2 is stored in BaiduLingYinUrl. UpdateVisitorArchives
                    // writes the same property back under param2, so the two methods keep this
                    // mapping in step.
                    returnResult.BaiduLingYinUrl = CheckData.Check_String(jsonData["param2"]);
                    returnResult.param3 = CheckData.Check_String(jsonData["param3"]);
                    returnResult.param4 = CheckData.Check_String(jsonData["param4"]);
                    returnResult.param5 = CheckData.Check_String(jsonData["param5"]);
                    returnResult.param6 = CheckData.Check_String(jsonData["param6"]);
                    // CreateTime and UpdateTime are read here but never sent by
                    // UpdateVisitorArchives, so only the service sets them.
                    returnResult.CreateTime = CheckData.Check_DateTimeNew(jsonData["createtime"]);
                    returnResult.UpdateTime = CheckData.Check_DateTimeNew(jsonData["updatetime"]);
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the payload wrapping or parsing, is logged
                    // with the raw reply and ends the call with null, or with a partly filled item
                    // if it happens during the field mapping.
                    MyDeBug.debug(string.Format("接口GetVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],visitorid=[{3}],result1=[{4}],ex.Message=[{5}]", siteid, loginname, apptype, visitorid, result1, ex.Message));
                    return returnResult;
                }
                break;
            }
            return returnResult;
        }
        /// <summary>
        /// 更新访客档案资料
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="loginname"></param>
        /// <param name="archiveInfo"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool UpdateVisitorArchives(string siteid, string loginname, int apptype, ModVisitorArchivesItem archiveInfo)
        {
            // Starts false and is set true only after the retCode check passes, so every earlier
            // exit reports failure.
            bool returnType = false;
            string result1 = string.Empty;
            int num = 0;
            JObject json = null;
            JObject jsonSend = null;
            string bodyString = null;
            string urladdress = null;
            string bodyContentType = null;
            int timeout = 30;
            bool isSuccess = false;
            string msgHtml = string.Empty;
            string returnString = string.Empty;
            JObject jsonresult = null;
            while (true)
            {
                try
                {
                    // archiveInfo must be non-null and carry an ID, since the ID identifies the
                    // record to update; when the checks fail the break leaves returnType false.
                    if (string.IsNullOrEmpty(siteid) || string.IsNullOrEmpty(loginname) || apptype < 0 || archiveInfo == null || string.IsNullOrEmpty(archiveInfo.ID))
                    {
                        MyDeBug.debug(string.Format("接口UpdateVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],id=[{3}],{4}", siteid, loginname, apptype, archiveInfo != null ? archiveInfo.ID : null, "参数无效"));
                        break;
                    }
                    // Name is replaced on the caller's own archiveInfo object, so the caller sees
                    // the value returned by CleanMsgHtmlOnlyLeftContent after this method runs,
                    // even if the update later fails.
                    if (!string.IsNullOrEmpty(archiveInfo.Name))
                        archiveInfo.Name = CheckData.CleanMsgHtmlOnlyLeftContent(archiveInfo.Name);
                    returnType = false;
                    num = 0;
                    // Same three-attempt loop as GetVisitorArchives: attempts run with num at 0, 1
                    // and 2, and the third failure returns false.
                    while (true)
                    {
                        json = new JObject();
                        json.Add("siteid", siteid);
                        json.Add("loginname", loginname);
                        json.Add("sn", PublicData.Instance.GetSNInfo());
                        // The operator field is filled from loginname, so the acting user and the
                        // login name are sent as the same value.
                        json.Add("operator", loginname);
                        json.Add("apptype", apptype);
                        json.Add("id", archiveInfo.ID);
                        json.Add("name", archiveInfo.Name);
                        json.Add("mobile", archiveInfo.Mobile);
                        json.Add("wxcode", archiveInfo.WXCode);
                        json.Add("guishuoperator", archiveInfo.GuiShuOperator);
                        json.Add("remark", archiveInfo.Remark);
                        json.Add("visitortype", archiveInfo.VisitorType);
                        json.Add("qq", archiveInfo.QQ);
                        json.Add("sex", archiveInfo.Sex);
                        json.Add("age", archiveInfo.Age);
                        json.Add("tag", archiveInfo.Tag);
                        json.Add("email", archiveInfo.Email);
                        json.Add("address", archiveInfo.Address);
                        // BaiduLingYinUrl goes out as param2, the same key GetVisitorArchives
                        // reads it back from.
                        json.Add("param2", archiveInfo.BaiduLingYinUrl);
                        json.Add("param3", archiveInfo.param3);
                        json.Add("param4", archiveInfo.param4);
                        json.Add("param5", archiveInfo.param5);
                        json.Add("param6", archiveInfo.param6);

                        jsonSend = new JObject();
                        jsonSend.Add("method", "UpdateVisitorArchives");
                        // The method name UpdateVisitorArchives is both the envelope's method
                        // value and the second argument to EnString, as the readers do with their
                        // own names.
                        jsonSend.Add("data", TorvoNo.EnString(json.ToString(Newtonsoft.Json.Formatting.None), "UpdateVisitorArchives", CommonEnum.EnumTorvoNoKey.ArchivesServer));

                        bodyString = jsonSend.ToString(Newtonsoft.Json.Formatting.None);//请求的json串
                        // The URL path is built independently of the method name placed in the
                        // envelope; both are passed to the service.
                        urladdress = string.Format("{0}/api/SCCVisitorSvr/GetVisitorArchives", SWT_ARCHIVES_SERVER_HOST);
                        bodyContentType = "application/json; charset=utf-8";
                        timeout = 30;
                        isSuccess = false;
                        msgHtml = string.Empty;
                        returnString = string.Empty;
                        result1 = HttpUtil.SendHttpPost(urladdress, bodyString, timeout, bodyContentType, false, true, out isSuccess, out msgHtml, out returnString);
                        if (isSuccess)
                            break;
                        if (num >= 2)
                        {
                            MyDeBug.debug(string.Format("接口UpdateVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],id=[{3}],重试失败,result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}]", siteid, loginname, apptype, archiveInfo.ID, result1, isSuccess, msgHtml, returnString));
                            return returnType;
                        }
                        num++;
                    }

                    // An empty body after a transport success still counts as a failed update.
                    if (string.IsNullOrEmpty(result1))
                    {
                        MyDeBug.debug(string.Format("接口UpdateVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],id=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, archiveInfo.ID, result1, isSuccess, msgHtml, returnString, "返回结果为空"));
                        return returnType;
                    }

                    jsonresult = CheckData.Check_JObject(result1);
                    // A reply that cannot be parsed, is an empty object or has no retCode is
                    // treated as a failed update.
                    if (jsonresult == null || jsonresult.Count <= 0 || jsonresult.Property("retCode") == null)
                    {
                        MyDeBug.debug(string.Format("接口UpdateVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],id=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, archiveInfo.ID, result1, isSuccess, msgHtml, returnString, "返回结果缺少retCode"));
                        return returnType;
                    }
                    // Success depends only on retCode; any other content in the reply is ignored.
                    if (CheckData.Check_String(jsonresult["retCode"]) != "1")
                    {
                        MyDeBug.debug(string.Format("接口UpdateVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],id=[{3}],返回result1=[{4}],isSuccess=[{5}],msgHtml=[{6}],returnString=[{7}],{8}", siteid, loginname, apptype, archiveInfo.ID, result1, isSuccess, msgHtml, returnString, "返回retCode!=1"));
                        return returnType;
                    }
                    returnType = true;
                }
                catch (Exception ex)
                {
                    MyDeBug.debug(string.Format("接口UpdateVisitorArchives,请求siteid=[{0}],loginname=[{1}],apptype=[{2}],id=[{3}],result1=[{4}],ex.Message=[{5}]", siteid, loginname, apptype, archiveInfo != null ? archiveInfo.ID : null, result1, ex.Message));
                    // The assignment and return in one statement make sure the caller gets false
                    // after any exception, even one thrown after returnType was set.
                    return returnType = false;
                }
                break;
            }
            return returnType;
        }
        /// <summary>
        /// 获取访客标签
        /// </summary>
        /// <param name="siteid"></param>
        /// <param name="loginname"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JObject GetVisitorTag(string siteid, string loginname)
        {
            string result1 = string.Empty;
            JObject jsonResult = null;
            int num = 0;
            JObject json = null;
            JObject jsonSend = null;
            string bodyString = null;
            string urladdress = null;
            string bodyContentType = null;
            int timeout = 30;
            bool isSuccess = false;
            string msgHtml = string.Empty;
            string returnString = string.Empty;
            string returnData = string.Empty;
            string decodeData = string.Empty;
            JObject jsonresult = null;
            JObject jsonData = null;
            while (true)
            {
                try
                {
                    // Only siteid and loginname are needed; the request is not tied to a visitor
                    // or app type.
                    if (string.IsNullOrEmpty(siteid) || string.IsNullOrEmpty(loginname))
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorTag,请求siteid=[{0}],loginname=[{1}],{2}", siteid, loginname, "参数无效"));
                        break;
                    }
                    num = 0;
                    // Three-attempt loop as in the other request methods; the third failure logs
                    // and returns null.
                    while (true)
                    {
                        json = new JObject();
                        json.Add("siteid", siteid);
                        json.Add("loginname", loginname);
                        json.Add("sn", PublicData.Instance.GetSNInfo());

                        jsonSend = new JObject();
                        jsonSend.Add("method", "GetVisitorTag");
                        // EnString receives GetVisitorTag as its second argument, while the reply
                        // below is unwrapped with siteid, the same pairing used by
                        // GetVisitorArchives.
                        jsonSend.Add("data", TorvoNo.EnString(json.ToString(Newtonsoft.Json.Formatting.None), "GetVisitorTag", CommonEnum.EnumTorvoNoKey.ArchivesServer));

                        bodyString = jsonSend.ToString(Newtonsoft.Json.Formatting.None);//请求的json串
                        urladdress = string.Format("{0}/api/SCCVisitorSvr/GetVisitorTag", SWT_ARCHIVES_SERVER_HOST);//查询访客标签信息
                        bodyContentType = "application/json; charset=utf-8";
                        timeout = 30;
                        isSuccess = false;
                        msgHtml = string.Empty;
                        returnString = string.Empty;
                        result1 = HttpUtil.SendHttpPost(urladdress, bodyString, timeout, bodyContentType, false, true, out isSuccess, out msgHtml, out returnString);
                        if (isSuccess)
                            break;
                        if (num >= 2)
                        {
                            MyDeBug.debug(string.Format("接口GetVisitorTag,请求siteid=[{0}],loginname=[{1}],重试失败,result1=[{2}],isSuccess=[{3}],msgHtml=[{4}],returnString=[{5}]", siteid, loginname, result1, isSuccess, msgHtml, returnString));
                            return jsonResult;
                        }
                        num++;
                    }

                    if (string.IsNullOrEmpty(result1))
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorTag,请求siteid=[{0}],loginname=[{1}],返回result1=[{2}],isSuccess=[{3}],msgHtml=[{4}],returnString=[{5}],{6}", siteid, loginname, result1, isSuccess, msgHtml, returnString, "返回结果为空"));
                        return jsonResult;
                    }

                    jsonresult = CheckData.Check_JObject(result1);
                    if (jsonresult == null || jsonresult.Count <= 0 || jsonresult.Property("retCode") == null)
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorTag,请求siteid=[{0}],loginname=[{1}],返回result1=[{2}],isSuccess=[{3}],msgHtml=[{4}],returnString=[{5}],{6}", siteid, loginname, result1, isSuccess, msgHtml, returnString, "返回结果缺少retCode"));
                        return jsonResult;
                    }
                    // A non-"1" retCode is logged with the full reply so the service's error
                    // content can be seen in the debug output.
                    if (CheckData.Check_String(jsonresult["retCode"]) != "1")
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorTag,请求siteid=[{0}],loginname=[{1}],返回result1=[{2}],isSuccess=[{3}],msgHtml=[{4}],returnString=[{5}],{6}", siteid, loginname, result1, isSuccess, msgHtml, returnString, "返回retCode!=1"));
                        return jsonResult;
                    }

                    returnData = string.Empty;
                    if (jsonresult.Property("data") != null)
                        returnData = CheckData.Check_String(jsonresult["data"]);
                    decodeData = string.Empty;
                    if (!string.IsNullOrEmpty(returnData))
                        decodeData = TorvoNo.DeString(returnData, siteid, CommonEnum.EnumTorvoNoKey.ArchivesServer);
                    if (string.IsNullOrEmpty(decodeData))
                        break;

                    jsonData = CheckData.Check_JObject(decodeData);
                    if (jsonData == null)
                    {
                        MyDeBug.debug(string.Format("接口GetVisitorTag,解析返回数据失败,请求siteid=[{0}],loginname=[{1}],返回result1=[{2}],isSuccess=[{3}],msgHtml=[{4}],returnString=[{5}],{6}", siteid, loginname, result1, isSuccess, msgHtml, returnString, "返回数据解析失败"));
                        return jsonResult;
                    }
                    // An empty decoded object returns null without logging, as in
                    // GetVisitorArchives.
                    if (jsonData.Count <= 0)
                        break;

                    // Both tokens are read before jsonData is cleared below. The Where/OrderBy
                    // queries are lazy and only run when JArray.FromObject enumerates them, and by
                    // then they still hold the arrays through these variables. A missing
                    // visitortype or innertag key, or an item without IsInner, throws here or
                    // during enumeration and ends in the catch with null.
                    JToken drContent = jsonData.SelectToken("visitortype");
                    // Keeps only items whose IsInner text is exactly "1" and orders them by the
                    // sort token. For example, items with IsInner 1/sort 3, IsInner 0/sort 1 and
                    // IsInner 1/sort 2 give two items in the order sort 2, sort 3.
                    var t1 = drContent.Children().Where(item => item["IsInner"].ToString() == "1").OrderBy(item => item["sort"]);
                    JToken innerContent = jsonData.SelectToken("innertag");
                    // Inner tags use the same IsInner filter but are ordered by the id token
                    // instead of sort.
                    var t2 = innerContent.Children().Where(item => item["IsInner"].ToString() == "1").OrderBy(item => item["id"]);
                    // Clearing the decoded object drops every other key the service sent, so the
                    // result has exactly the visitortype and innertag arrays.
                    jsonData.RemoveAll();
                    jsonData.Add("visitortype", Newtonsoft.Json.Linq.JArray.FromObject(t1));
                    jsonData.Add("innertag", Newtonsoft.Json.Linq.JArray.FromObject(t2));
                    // The object is returned only after both filtered arrays have been added, so a
                    // caller never receives a half-rebuilt result.
                    jsonResult = jsonData;
                }
                catch (Exception ex)
                {
                    // Exceptions from filtering or sorting, such as an item lacking IsInner, are
                    // logged with the raw reply and give null.
                    MyDeBug.debug(string.Format("接口GetVisitorTag,请求siteid=[{0}],loginname=[{1}],result1=[{2}],ex.Message=[{3}]", siteid, loginname, result1, ex.Message));
                    return jsonResult;
                }
                break;
            }
            return jsonResult;
        }
    }
}

/*
 * Handlers on a browser-bridge object that answer page requests for chat history, for one
 * customer's chat messages, for saving a customer's profile, and for an opening line. Each handler
 * reads its arguments from a JObject sent by the page and does its work inside a try block. It
 * always ends by building a reply with a success flag and a message, then pushes that reply to the
 * page by calling jsobj.OnJsMessage through m_ParentForm.ExeJavaScript. LrException messages reach
 * the page unchanged, while other exceptions are logged and replaced by BAD_EXECUTE_MESSAGE.
 * GetHistoryList filters the customer table first, then uses the matching ids to narrow a paged
 * query on the chat table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Net.Sockets;
using System.Management;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Web;

namespace ObdaRa.Code
{
    public partial class CefAsyncSetting : Net.HtmlUI.ChromiumCore.JSObject
    {
        #region 聊天历史记录
        /// <summary>
        /// 获取聊天历史记录
        /// </summary>
        /// <param name="jOData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetHistoryList(JObject jOData)
        {
            // jo holds the reply; jr stays false and sErrorMsg stays empty unless the try block
            // sets them.
            JObject jo = new JObject();
            string sErrorMsg = "";
            bool jr = false;
            try
            {
                // 分页参数
                int iPageIndex = jOData["pageIndex"].ParseToInt();
                // Only negative values are reset, so a page size of 0 passes through unchanged,
                // while -5 becomes 10.
                if (iPageIndex < 0)
                {
                    iPageIndex = 0;
                }
                int iPageSize = jOData["pageSize"].ParseToInt();
                if (iPageSize < 0)
                {
                    iPageSize = 10;
                }

                // 查询条件
                string Where = "";

                // 文字、文件搜索词
                string Key1 = jOData["chatKey1"].To<string>();
                if (Key1.IsNotEmpty())
                {
                    // Key1 is matched as a substring in description, file name and nickname. The
                    // parentheses keep this or-group from binding with the and-clauses added
                    // later.
                    Where += (" and (txt_desc like '%" + EscapeSqlText(Key1) + "%' or txt_filename like '%" + EscapeSqlText(Key1) + "%' or txt_nickname like '%" + EscapeSqlText(Key1) + "%')");
                }

                // 交流关键词
                string Key2 = jOData["chatKey2"].To<string>();
                if (Key2.IsNotEmpty())
                {
                    // An exact match on txt_advicekey; when Key2 is given, the restriction to the
                    // shown accounts' qr codes is skipped.
                    Where += " and txt_advicekey = '" + EscapeSqlText(Key2) + "'";
                }
                else
                {
                    string strCustomerQrCode = "";
                    JArray arr_CustomerQrCode = WechatService.GetShowCustomerQrCode();
                    // Builds a quoted list with a trailing comma. For example, tags A and B give
                    // 'A','B', and the next step strips the last comma to give 'A','B'.
                    for (int i = 0; i < arr_CustomerQrCode.Count; i++)
                    {
                        strCustomerQrCode = strCustomerQrCode + "'" + EscapeSqlText(arr_CustomerQrCode[i]["tag"].ToString()) + "',";
                    }
                    if (strCustomerQrCode != "")
                    {
                        strCustomerQrCode = strCustomerQrCode.Substring(0, strCustomerQrCode.Length - 1);
                        Where += " and txt_customerqrcode in (" + strCustomerQrCode + ")";
                    }
                    else
                    {
                        // With no shown accounts the request fails here, before any query runs.
                        ThrowLrException("没有登录的账号哦！");
                    }
                }

                // An optional sync runs before querying; a non-empty error string from SyncData
                // aborts the request with that message.
                if (jOData["synchroInfo"].To<bool>())
                {
                    sErrorMsg = SyncData();
                    if (sErrorMsg.IsNotEmpty())
                    {
                        ThrowLrException(sErrorMsg);
                    }
                }

                // 客资账号
                string strCustomerID = jOData["pageData"]["data"]["Customer_Id"].To<string>();
                // Customer filters come from pageData.data, and each is added only when non-empty.
                // Customer_Id is an exact match on txt_fqr, while the name, mobile, WeChat, remark
                // and chat number below are substring matches.
                if (strCustomerID.IsNotEmpty())
                {
                    Where += " and txt_fqr = '" + EscapeSqlText(strCustomerID) + "'";
                }

                // 客户姓名
                string strCustomerName = jOData["pageData"]["data"]["CustomerName"].To<string>();
                if (strCustomerName.IsNotEmpty())
                {
                    Where += " and txt_name like '%" + EscapeSqlText(strCustomerName) + "%'";
                }

                // 客户电话
                string strCustomerMobile = jOData["pageData"]["data"]["CustomerMobile"].To<string>();
                if (strCustomerMobile.IsNotEmpty())
                {
                    Where += " and txt_mobile like '%" + EscapeSqlText(strCustomerMobile) + "%'";
                }

                // 客户微信
                string strCustomerWeChat = jOData["pageData"]["data"]["CustomerWeChat"].To<string>();
                if (strCustomerWeChat.IsNotEmpty())
                {
                    Where += " and txt_wechat like '%" + EscapeSqlText(strCustomerWeChat) + "%'";
                }

                // 客户备注
                string strCustomerRemark = jOData["pageData"]["data"]["CustomerRemark"].To<string>();
                if (strCustomerRemark.IsNotEmpty())
                {
                    Where += " and txt_remark like '%" + EscapeSqlText(strCustomerRemark) + "%'";
                }

                // 搜索微信号
                string strCustomeNo = jOData["pageData"]["data"]["chatNo"].To<string>();
                if (strCustomeNo.IsNotEmpty())
                {
                    Where += " and txt_chatno like '%" + EscapeSqlText(strCustomeNo) + "%'";
                }

                // 所在地区
                string strPrefecture = jOData["pageData"]["data"]["Prefecture"].To<string>();
                if (strPrefecture.IsNotEmpty())
                {
                    Where += " and txt_prefecture = '" + EscapeSqlText(strPrefecture) + "'";
                }

                // 消息数量
                string strMessageCount = jOData["pageData"]["data"]["MessageCount"].To<string>();
                if (strMessageCount.IsNotEmpty())
                {
                    // The operator is whitelisted and the value is forced to a number. For
                    // example, ">=" with "12" adds " and int_messagecount >= 12", an unknown
                    // operator becomes "=", and a non-numeric count becomes 0.
                    Where += " and int_messagecount " + ToSqlOperator(jOData["pageData"]["data"]["MessageCountCompare"].To<string>()) + " " + ToSqlNumber(strMessageCount);
                }

                // 聊天记录条件
                string ChatWhere = "";
                List<string> listCustomerIDs = new List<string>();
                // Where is never empty here, because either the Key2 clause or the qr-code clause
                // was added, or the method threw. If no customer matches, " and 1=2" makes the
                // chat query return nothing rather than every chat.
                if (Where != "")
                {
                    DataTable dtCustomer = new DP_tbcustomer().GetDBList(Where);
                    if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                    {
                        listCustomerIDs = dtCustomer.AsEnumerable().Select(r => r["intid"].ToString()).ToList();
                    }
                    else
                    {
                        ChatWhere = " and 1=2";
                    }
                }

                // 服务器账号
                string strServer_Account_ID = jOData["pageData"]["data"]["Server_Account_ID"].To<string>();
                // The server and service account filters apply to the chat table directly, not to
                // the customer table.
                if (strServer_Account_ID.IsNotEmpty())
                {
                    ChatWhere += " and server_account_id = '" + EscapeSqlText(strServer_Account_ID) + "'";
                }

                // 客服账号
                string strService_Account_ID = jOData["pageData"]["data"]["Service_Account_ID"].To<string>();
                if (strService_Account_ID.IsNotEmpty())
                {
                    ChatWhere += " and service_acccount_id = '" + EscapeSqlText(strService_Account_ID) + "'";
                }

                // 起止时间
                string strChatTime = jOData["chatTime"].To<string>();
                if (strChatTime.IsNotEmpty())
                {
                    // chatTime is expected as "start - end", and both parts are compared as
                    // strings against dtm_date. A value without the separator yields one element,
                    // so reading index 1 throws and the generic error reply is sent.
                    string[] arrChatTime = strChatTime.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
                    string strStartTime = arrChatTime[0];
                    string strEndtTime = arrChatTime[1];
                    ChatWhere += " and dtm_date >= '" + EscapeSqlText(strStartTime) + "' and dtm_date <= '" + EscapeSqlText(strEndtTime) + "'";
                }

                if (listCustomerIDs.Count > 0)
                {
                    // Limits chats to the matched customers; for example, ids 3 and 7 add " and
                    // txt_fqr in ('3','7')".
                    ChatWhere += " and txt_fqr in ('" + LrExtend.ToListString(listCustomerIDs, "','") + "')";
                }

                // 获取数据
                int lastTotalRows;
                // Pages newest first by intid. lastTotalRows receives the total match count across
                // all pages for the pager.
                DataTable dt = new DP_tbchat().GetDBPageList(iPageIndex, iPageSize, ChatWhere, "intid desc", out lastTotalRows);
                if (dt == null)
                {
                    dt = new DataTable();
                }

                // The distinct customerqrcode values of this page's rows are looked up as customer
                // intids, and the result is sent as cInfo.
                var listFQR = dt.AsEnumerable().Select(r => r.Field<string>("customerqrcode")).Distinct().ToList();//发起人
                if (listFQR.ToList().Count() > 0)
                {
                    DataTable dt2 = new DP_tbcustomer().GetDBList(" and intid in ('" + LrExtend.ToListString(listFQR, "','") + "')");
                    if (dt2 != null)
                    {
                        jo["cInfo"] = LrExtend.ToJsonStrWithDeraultWay(dt2);
                    }
                }
                // cInfo is left out when the page has no rows or the lookup returns null; pageData
                // is always present, even if it is an empty table.
                jo["pageData"] = LrExtend.ToJsonStrWithDeraultWay(dt);
                jo["totalRows"] = lastTotalRows;
                jr = true;
            }
            catch (LrException ex)
            {
                sErrorMsg = ex.GetMessage();
            }
            catch (Exception ex)
            {
                sErrorMsg = BAD_EXECUTE_MESSAGE;
                ErrorLog.AddErrorLog(ex, "获取聊天历史记录");
            }
            // Runs after either outcome, so the page gets a reply for every request, even a failed
            // one.
            jo[STR_RETURN_KEY_IsSuccess] = jr.ToJson();
            {
                jo[STR_RETURN_KEY_Message] = sErrorMsg.ToJsonWithDefaultWay();
                // 发送消息
                m_ParentForm.ExeJavaScript("jsobj.OnJsMessage(" + jo.ToString(Newtonsoft.Json.Formatting.None) + ");");
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a '...' literal; for example, a'b
            // becomes a''b, and null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 只允许比较运算符
        /// </summary>
        private static string ToSqlOperator(string value)
        {
            // The value is trimmed and then checked against the allowed list; null, empty or any
            // other text falls back to "=".
            string sOperator = value == null ? "" : value.Trim();
            string[] arrOperators = { "=", "<>", "!=", ">", ">=", "<", "<=" };
            return Array.IndexOf(arrOperators, sOperator) >= 0 ? sOperator : "=";
        }

        /// <summary>
        /// 只允许数字
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal dNumber;
            // Parses with the invariant culture, and NumberStyles.Number allows a sign, thousands
            // separators and a decimal point. For example, "1,200" gives 1200, and anything
            // unparsable gives "0".
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out dNumber) ? dNumber.ToString(CultureInfo.InvariantCulture) : "0";
        }

        #endregion 聊天历史记录

        #region 获取客户聊天记录

        /// <summary>
        /// 获取客户聊天记录
        /// </summary>
        /// <param name="jOData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCustomerChatTab(JObject jOData)
        {
            JObject jo = new JObject();
            string sErrorMsg = "";
            bool jr = false;
            try
            {
                // When chatID is given, only that chat is read; otherwise all chat ids belonging
                // to customerId are fetched.
                string strChatId = jOData["chatID"].To<string>();
                string strCustomerId = jOData["customerId"].To<string>();

                List<string> listChatIDs = new List<string>();
                if (strChatId.IsNotEmpty())
                {
                    listChatIDs.Add(strChatId);
                }
                else
                {
                    listChatIDs = new DP_tbchat().GetChatIdsByCustomerId(strCustomerId);
                }

                DataTable dt = new DP_tbchatmessage().GetChatMessageByChatIds(listChatIDs);
                if (dt == null)
                {
                    dt = new DataTable();
                }

                // Only rows whose FromWho is 2 have their Txt rewritten through Analysis2PaoWantId
                // with the request's UsrID; other rows are left as stored.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int iFromWho = dt.Rows[i]["FromWho"].ToString().ToInt();
                    if (iFromWho == 2)
                    {
                        dt.Rows[i]["Txt"] =
                            Analysis2PaoWantId(jOData["UsrID"].To<string>(), dt.Rows[i]["Txt"].To<string>());
                    }
                }
                jo["pageData"] = LrExtend.ToJsonStrWithDeraultWay(dt);
                // Echoes customerId back so the page can tell which customer this reply belongs
                // to.
                jo["TransData"] = strCustomerId.ToJsonWithDefaultWay();

                jr = true;
            }
            catch (LrException ex)
            {
                sErrorMsg = ex.GetMessage();
            }
            catch (Exception ex)
            {
                sErrorMsg = BAD_EXECUTE_MESSAGE;
                ErrorLog.AddErrorLog(ex, "获取客户聊天记录");
            }
            jo[STR_RETURN_KEY_IsSuccess] = jr.ToJson();
            {
                jo[STR_RETURN_KEY_Message] = sErrorMsg.ToJsonWithDefaultWay();
                // 发送消息
                m_ParentForm.ExeJavaScript($"jsobj.OnJsMessage({jo.ToString(Newtonsoft.Json.Formatting.None)});");
            }
        }

        #endregion 获取客户聊天记录

        #region 更新客户信息
        /// <summary>
        /// 更新客户信息
        /// </summary>
        /// <param name="jOData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateCustomerInfo(JObject jOData)
        {
            JObject jo = new JObject();
            string sErrorMsg = "";
            bool jr = false;
            try
            {
                string strOpenId = jOData["customerId"].To<string>();

                // The whole request JSON is passed as a string. On failure, the out message is
                // wrapped into an LrException; on success, receptionInfo carries the saved visitor
                // fields.
                if (!ArchiveServe.UpdateVisitorArchives(jOData.ToString(), out sErrorMsg, out ModVisitorsItem receptionInfo))
                {
                    ThrowLrException($"更新访客档案失败:{sErrorMsg}");
                }

                // The payload for the server update is built from the saved fields, plus tag from
                // the request and OpenId taken from the request's customerId.
                JObject jVisitorParam = new JObject
                {
                    [nameof(receptionInfo.VisitorId)] = receptionInfo.VisitorId.ToJson(),
                    [nameof(receptionInfo.VisitorName)] = receptionInfo.VisitorName.ToJson(),
                    [nameof(receptionInfo.VisitorMobile)] = receptionInfo.VisitorMobile.ToJson(),
                    [nameof(receptionInfo.VisitorWeChat)] = receptionInfo.VisitorWeChat.ToJson(),
                    [nameof(receptionInfo.VisitorRemark)] = receptionInfo.VisitorRemark.ToJson(),
                    [nameof(receptionInfo.VisitorMessageCount)] = receptionInfo.VisitorMessageCount.ToJson(),
                    [nameof(receptionInfo.Prefecture)] = receptionInfo.Prefecture.ToJson(),
                    [nameof(receptionInfo.FromExchannelKey)] = receptionInfo.FromExchannelKey.ToJson(),
                    [nameof(receptionInfo.SignatureTime)] = receptionInfo.SignatureTime.ToJson(),
                    [nameof(receptionInfo.NameEntryTime)] = receptionInfo.NameEntryTime.ToJson(),
                    [nameof(receptionInfo.LastTalkTime)] = receptionInfo.LastTalkTime.ToJson(),
                    ["tag"] = jOData["tag"].To<string>().ToJson(),
                    [nameof(receptionInfo.OpenId)] = strOpenId.ToJson(),
                };
                MainServerResultItem resultItem = WxCustomerService.UpDateCustomerInfo(jVisitorParam);
                // A non-zero Code counts as failure, and the server's Message becomes the page's
                // error text.
                if (resultItem.Code != 0)
                {
                    ThrowLrException($"更新访客档案失败:{resultItem.Message}");
                }
                jr = true;
            }
            catch (LrException ex)
            {
                sErrorMsg = ex.GetMessage();
            }
            catch (Exception ex)
            {
                sErrorMsg = BAD_EXECUTE_MESSAGE;
                ErrorLog.AddErrorLog(ex, "保存客户信息");
            }
            jo[STR_RETURN_KEY_IsSuccess] = jr.ToJson();
            {
                jo[STR_RETURN_KEY_Message] = sErrorMsg.ToJsonWithDefaultWay();
                // 发送消息
                m_ParentForm.ExeJavaScript($"jsobj.OnJsMessage({jo.ToString(Newtonsoft.Json.Formatting.None)});");
            }
        }
        #endregion 更新客户信息
        /// <summary>
        /// 开场白
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetKaiChangBai()
        {
            JObject jo = new JObject();
            string sErrorMsg = "";
            bool jr = false;
            try
            {
                // A Code of 0 sends the server's Message as Data; any other code sends it as the
                // error. There is no LrException branch, so every exception is logged and reported
                // with the generic message.
                MainServerResultItem resultItem = LrChatService.NodeSkip();
                jr = resultItem.Code == 0;
                if (jr)
                {
                    jo["Data"] = resultItem.Message;
                }
                else
                {
                    sErrorMsg = resultItem.Message;
                }
            }
            catch (Exception ex)
            {
                sErrorMsg = BAD_EXECUTE_MESSAGE;
                ErrorLog.AddErrorLog(ex, "");
            }
            // The reply is built and sent the same way as in the other handlers, whatever the
            // outcome.
            jo[STR_RETURN_KEY_IsSuccess] = jr.ToJson();
            jo[STR_RETURN_KEY_Message] = sErrorMsg.ToJsonWithDefaultWay();
            m_ParentForm.ExeJavaScript($"jsobj.OnJsMessage({jo.ToString(Newtonsoft.Json.Formatting.None)});");
        }
    }
}

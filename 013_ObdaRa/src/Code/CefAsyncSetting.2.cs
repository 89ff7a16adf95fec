/*
 * Two browser-invoked handlers each take a JSON request, do their work and report back by running
 * a named JavaScript callback on m_ParentForm with a payload holding "m" (message) and "Suc"
 * ("True" or "False"). CreateKFAccountUrl forwards the request to the main server and relays its
 * reply. GetCustomerList builds a SQL WHERE string from optional request fields, may sync first,
 * then reads one page of customers sorted by LastChatTime. Every text value spliced into that SQL
 * goes through EscapeSqlValue first.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Web;

using Net.HtmlUI.ChromiumCore;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;

namespace ObdaRa.Code
{
    public partial class CefAsyncSetting : JSObject

    {

        /// <summary>
        /// 获取KF账号链接
        /// </summary>
        /// <param name="jOData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateKFAccountUrl(JObject jOData)
        {

            // The result fields start as failure with an empty message, so any exception path
            // still sends a complete reply.
            JObject oRetJSON = new JObject();
            String strMsg = "";
            Boolean boSuc = false;

            try
            {

                // The whole request object is forwarded unchanged; the server's ResultData is cast
                // to string and used as the message whether the call succeeded or not.
                MainServerResultItem msItem = (MainServerResultItem)MainServerAPI.GetPostResult(jOData);

                if (msItem.State == true)
                {
                    boSuc = true;
                    strMsg = (string)msItem.ResultData;
                }
                else
                {
                    strMsg = (string)msItem.ResultData;
                }

            }
            catch (Exception ee)
            {
                // On an exception the client gets a fixed message while the exception itself is
                // written to the error log.
                strMsg = LocalValue.c_ServerA5060;
                ErrorLog.AddErrorLog(ee, LocalValue.c_ErrorF0117);
            }


            oRetJSON.Add("m", strMsg);
            // Convert.ToString on a Boolean yields "True" or "False", so the script side reads Suc
            // as a string, not a JSON boolean.
            oRetJSON.Add("Suc", Convert.ToString(boSuc));

            // The callback runs after both success and failure, so the page always gets exactly
            // one reply per request.
            ExecuteScript(m_ParentForm, LrExtend.BuildOKJsonMsg(LocalValue.c_OK_STATE, "callback_createKFAccountUrl", JsonConvert.SerializeObject(oRetJSON)));

        }

        /// <summary>
        /// 获取联系人列表
        /// </summary>
        /// <param name="jOData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCustomerList(JObject jOData)
        {

            JObject oRetJSON = new JObject();
            String strMsg = "";
            Boolean boSuc = false;

            try
            {

                // Negative page numbers are clamped to 0; a missing or zero value is left as it
                // is.
                Int32 nJOPage = LrExtend.ObjToInt(jOData["Page"]);

                if (nJOPage < 0)
                {
                    nJOPage = 0;
                }

                // Only a negative row count falls back to 10; 0 is passed through unchanged to the
                // paging query.
                Int32 nJORows = LrExtend.ObjToInt(jOData["Rows"]);

                if (nJORows < 0)
                {
                    nJORows = 10;
                }

                // "1=1" lets every later filter be appended uniformly with a leading " AND ".
                String strWhereDicStr = "1=1";

                String strQueryKey = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["QueryKey"]));
                if (StrHelper.HasText(strQueryKey))
                {
                    // One free-text key is matched as a substring across seven columns joined by
                    // OR, wrapped in parentheses so it combines as a single AND term with the
                    // other filters.
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND (Contacts like '%" + strQueryKey + "%' OR Pid like '%" + strQueryKey + "%' OR WechatNum like '%" + strQueryKey + "%' OR Tel like '%" + strQueryKey + "%' OR QQNum like '%" + strQueryKey + "%' OR WechatUUID like '%" + strQueryKey + "%' OR QQUUID like '%" + strQueryKey + "%')");
                }

                // An explicit ParentPid narrows to that parent; otherwise the query is limited to
                // the parents listed in the local user-account data.
                String QueryParentPid = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["ParentPid"]));
                if (StrHelper.HasText(QueryParentPid))
                {

                    strWhereDicStr = String.Concat(strWhereDicStr, " AND ParentPid = '", QueryParentPid, "'");

                }
                else
                {

                    String strHsRoot = "";

                    JArray jaUserAccount = (JArray)DBUserHelper.GetDBJSONData();

                    for (int i = 0; i < jaUserAccount.Count; i++)
                    {
                        // Each account is escaped and followed by "','"; for accounts A and B this
                        // gives "A','B','", trimmed below to "A','B" and wrapped into IN
                        // ('A','B').
                        strHsRoot = String.Concat(strHsRoot, EscapeSqlValue(LrExtend.ObjToStr(jaUserAccount[i]["Account"]).ToString()), "','");
                    }

                    if (StrHelper.HasText(strHsRoot, ""))
                    {
                        //最后一个,"
                        strHsRoot = strHsRoot.Substring(0, strHsRoot.Length - 3);
                        strWhereDicStr = String.Concat(strWhereDicStr, " AND ParentPid IN ('", strHsRoot, "')");
                    }
                    else
                    {
                        // An empty account list produces no ParentPid filter here and goes to
                        // FailedRetInfo instead.
                        FailedRetInfo(LocalValue.c_ERR_BD_USE);
                    }

                }

                // When online results are requested, SyncData runs before the query; its returned
                // text is treated as an error message, and an empty return stays in strMsg as the
                // final "m".
                if (LrExtend.ObjToBool(jOData["QueryOnline"]))
                {

                    strMsg = SyncData();

                    if (StrHelper.HasText(strMsg))
                    {
                        FailedRetInfo(strMsg);
                    }

                }


                // The following optional fields each add an exact-match equality filter only when
                // they carry text.
                String strQueryContacts = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["QueryContacts"]));
                if (StrHelper.HasText(strQueryContacts))
                {
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND Contacts = '", strQueryContacts, "'");
                }

                String strQueryPid = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["QueryPid"]));

                if (StrHelper.HasText(strQueryPid))
                {
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND Pid = '", strQueryPid, "'");
                }


                String strQueryChat_Area_Code = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["樓盤ID"]));

                if (StrHelper.HasText(strQueryChat_Area_Code))
                {
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND Chat_Area_Code = '", strQueryChat_Area_Code, "'");
                }

                String strQueryChat_Building_ID = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["Chat_Building_ID"]));

                if (StrHelper.HasText(strQueryChat_Building_ID))
                {
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND Chat_Building_ID = '", strQueryChat_Building_ID, "'");
                }

                String strQueryWechatUUID = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["WechatUUID"]));

                if (StrHelper.HasText(strQueryWechatUUID))
                {
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND WechatUUID = '", strQueryWechatUUID, "'");
                }

                String strQueryQQUUID = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["QQUUID"]));

                if (StrHelper.HasText(strQueryQQUUID))
                {
                    strWhereDicStr = String.Concat(strWhereDicStr, " AND QQUUID = '", strQueryQQUUID, "'");
                }


                // The value is expected as "key1|key2": "x|y" adds extend LIKE '%x%' AND extend
                // LIKE '%y%'. Empty pieces are dropped by the split.
                String strQueryMLinerValue = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["MLinerValue"]));

                if (StrHelper.HasText(strQueryMLinerValue))
                {
                    String[] arTemp = strQueryMLinerValue.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                    String strKey1 = arTemp[0];

                    String strKey2 = arTemp[1];

                    strWhereDicStr = String.Concat(strWhereDicStr,
                                              " AND extend like '%",
                                              strKey1,
                                              "%' AND extend like '%",
                                              strKey2,
                                              "%'"
                              );
                }


                // Same "key1|key2" form as above, but both keys become NOT LIKE exclusions on
                // extend.
                String strQueryMLinerValue2 = EscapeSqlValue((string)LrExtend.ObjToStr(jOData["MLinerValue2"]));

                if (StrHelper.HasText(strQueryMLinerValue2))
                {
                    String[] arTemp = strQueryMLinerValue2.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                    String strKey1 = arTemp[0];

                    String strKey2 = arTemp[1];

                    strWhereDicStr = String.Concat(strWhereDicStr,
                                              " AND extend not like '%",
                                              strKey1,
                                              "%' AND extend not like '%",
                                              strKey2,
                                              "%'"
                              );
                }


                Int32 nTotal;

                // The page index, row count and assembled WHERE string go to the paging query,
                // newest LastChatTime first; the total matching count comes back through nTotal.
                DataTable dtCh = (DataTable)DP_tbcustomer.Instance().GetDBPageList(nJOPage, nJORows, strWhereDicStr, "LastChatTime DESC", out nTotal);

                // A null table is replaced by an empty one so the client still receives an empty
                // list rather than a missing "l".
                if (dtCh == null)
                {
                    dtCh = new DataTable();
                }

                // "l" holds the serialized rows and "t" the total match count as a string, which
                // the client can use for paging.
                oRetJSON.Add("l", LrExtend.ToJsonStrWithDeraultWay(dtCh));
                oRetJSON.Add("t", LrExtend.ObjToStr(nTotal));
                boSuc = true;

            }
            catch (LrException ee)
            {
                // An LrException's own text becomes the message without logging; any other
                // exception is logged and a fixed message is returned.
                strMsg = LrExtend.GetErrorText(ee);
            }
            catch (Exception ee)
            {
                strMsg = LocalValue.c_ServerA5060;
                ErrorLog.AddErrorLog(ee, LocalValue.c_ErrorF0121);
            }


            oRetJSON.Add("m", strMsg);
            oRetJSON.Add("Suc", Convert.ToString(boSuc));

            ExecuteScript(m_ParentForm, LrExtend.BuildOKJsonMsg(LocalValue.c_OK_STATE, "callback_getContactsList", JsonConvert.SerializeObject(oRetJSON)));

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="strValue"></param>
        private static String EscapeSqlValue(String strValue)
        {
            // Doubling single quotes keeps a value inside its SQL string literal, e.g. O'Neil
            // becomes O''Neil; null becomes an empty string, which the callers' HasText checks
            // then skip.
            return strValue == null ? "" : strValue.Replace("'", "''");
        }



    }
}

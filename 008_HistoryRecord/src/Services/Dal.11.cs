/*
 * Sends user leave-message changes to the history server: delete a message, set its handling
 * state, and change its category. Each method builds a form POST with wwHttp against a URL made
 * from the configured server address, a command suffix and the CdnQurey() suffix, then runs it on
 * a pool thread through Task.Factory.StartNew. Delete and state changes count as successful only
 * when the response header "lastModified" equals "0". A category change returns false only when
 * wwHttp reports an error.
 */
using AutoMapper;
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using HistoryRecord.Common.Http;
using Microsoft.Win32;
using static HistoryRecord.Common.PublicClass;
using HistoryRecord.Model.Jsons.LeaveMsg;
using FileInfo = System.IO.FileInfo;

namespace HistoryRecord.Services
{
    public partial class Dal : ServicesInterfaces.IDal
    {
        /// <summary>
        /// 删除用户留言
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpDelLeaveMsg(HttpDelLeaveMsg_json_input getModel)
        {
            // StartNew keeps the blocking HTTP call off the caller's thread, and awaiting it
            // yields the bool the lambda returns.
            return await Task<bool>.Factory.StartNew(() =>
            {
                bool result = false;
                try
                {
                    wwHttp http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                    http.AddPostKey("httpHead", WebConstProperty.httpHead);
                    // The whole input model goes as one JSON string under the "data" key, next to
                    // the shared header value.
                    http.AddPostKey("data", JsonConvert.SerializeObject(getModel));
                    // The URL is the server base plus the delete command, the literal "msgid" and
                    // the CdnQurey() suffix.
                    StreamReader st = http.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + WebConstProperty_COMMAND.DELMESSAGE + "msgid" + PublicClass.CdnQurey());

                    // The body is never read, so the outcome comes only from http.Error and the
                    // response headers.
                    st.Close();
                    // On a transport error the method returns false before looking at any header.
                    if (http.Error)
                    {
                        string message = "POST请求接口方式获取数据失败：" + http.ErrorMsg;
                        // 记录错误日志
                        Logger.debug(message);

                        return false;
                    }

                    // Only the exact string "0" marks success. A missing header or any other value
                    // leaves result false.
                    string lastModified = http.Headers["lastModified"];
                    if (lastModified == "0")
                    {
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so the caller gets false rather than a
                    // faulted task.
                    Logger.debug("HttpGetPythonJsonParam", ex);
                }

                return result;
            });
        }


        /// <summary>
        /// 操作用户留言
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpOperateLeaveMsg(HttpOperateLeaveMsg_json_input getModel)
        {
            return await Task<bool>.Factory.StartNew(() =>
            {
                bool result = false;
                try
                {
                    wwHttp http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                    // Unlike delete, the fields are posted as separate form keys, with the short
                    // site id and the sn value as username.
                    http.AddPostKey("siteid", PublicClass.GetShortSiteid);
                    http.AddPostKey("username", PublicData.Instance.HistoryInitData.sn);
                    http.AddPostKey("id", getModel.id);
                    http.AddPostKey("tick", getModel.tick);
                    http.AddPostKey("state", getModel.state.ToString());
                    http.AddPostKey("actnote", getModel.actnote);

                    // This URL adds only "state" to the server base, with no command constant.
                    StreamReader st = http.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "state" + PublicClass.CdnQurey());

                    // The error is logged, but control still falls through to the header check
                    // below.
                    if (http.Error)
                    {
                        string message = "POST请求接口方式获取数据失败：" + http.ErrorMsg;
                        // 记录错误日志
                        Logger.debug(message);
                    }

                    // The same rule as delete applies: success only when "lastModified" is exactly
                    // "0".
                    string lastModified = http.Headers["lastModified"];
                    if (lastModified == "0")
                    {
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    // Logged exceptions leave result at its initial false.
                    Logger.debug("HttpGetPythonJsonParam", ex);
                }

                return result;
            });
        }


        /// <summary>
        /// 修改留言分类
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpChangeLeaveMsgKind(HttpChangeLeaveMsgKind_json_input getModel)
        {
            return await Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    wwHttp http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                    http.AddPostKey("httpHead", WebConstProperty.httpHead);
                    // The CdnQurey() value is also posted as the "httptimeout" key, besides being
                    // appended to the URL.
                    http.AddPostKey("httptimeout", PublicClass.CdnQurey());
                    http.AddPostKey("id", getModel.id);
                    http.AddPostKey("tick", getModel.tick);
                    http.AddPostKey("siteid", PublicClass.GetShortSiteid);
                    http.AddPostKey("kind", getModel.kind.ToString()); 
                    // The username here comes from un, while the state change above sends sn.
                    http.AddPostKey("username", PublicData.Instance.HistoryInitData.un);

                    StreamReader st = http.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + WebConstProperty_COMMAND.UPDATEMESSAGE + "kind" + PublicClass.CdnQurey());

                    st.Close();
                    // Headers are not checked here, so this error flag is the only path that
                    // returns false.
                    if (http.Error)
                    {
                        string message = "POST请求接口方式获取数据失败：" + http.ErrorMsg;
                        // 记录错误日志
                        Logger.debug(message);

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // After logging, execution leaves the catch and reaches the final return true.
                    Logger.debug("HttpGetPythonJsonParam", ex);
                }

                return true;
            });
        }


    }
}

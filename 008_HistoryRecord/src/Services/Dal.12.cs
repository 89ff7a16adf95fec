using System;
using Newtonsoft.Json.Linq;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Common.Http;
using System.IO;
using C1.C1Zip;
using System.Threading.Tasks;
using HistoryRecord.Model.Jsons.HistoryFrm;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using AutoMapper;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Transactions;
using HistoryRecord.Services.ServicesInterfaces;
using HistoryRecord.Model.Jsons.LeaveMsg;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
#if LEAVEMSG_OTHER_VERSION // repeat of Dal.11 HttpChangeLeaveMsgKind
        /// <summary>
        /// Posts the status change on a pool thread and yields true only when the server reports
        /// status 200. Any exception yields false.
        /// </summary>
        public async Task<bool> HttpChangeLeaveMsgKind(HttpChangeLeaveMsgKind_json_input getModel)
        {
            return await Task.Factory.StartNew(() =>
            {
                bool result = false;
                string content = null;
                try
                {
                    wwHttp http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                    http.AddPostKey("siteid", PublicClass.GetShortSiteid);
                    http.AddPostKey("sn", PublicData.Instance.HistoryInitData.sn);
                    http.AddPostKey("id", getModel.id);
                    http.AddPostKey("tick", getModel.tick);
                    http.AddPostKey("kind", getModel.kind.ToString());
                    http.AddPostKey("actnote", getModel.actnote);
                    StreamReader reader = http.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "/Client/GetLeaveActionRecordStatus" + PublicClass.CdnQurey());
                    // A transport error is only logged here. The status header check below still
                    // decides the result.
                    if (http.Error)
                    {
                        Logger.debug("/Client/GetLeaveActionRecordStatus" + http.ErrorMsg);
                    }
                    // Success is read only from the "status" response header equalling "200". The
                    // body is not read, and a missing header leaves the result false.
                    content = http.Headers["status"];
                    if (content == "200")
                    {
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    Logger.debug("用户留言状态改变失败", e);
                }
                return result;
            });
        }
#endif

        /// <summary>
        /// Yields the server's response body, or an empty string when the body is empty or any step
        /// throws.
        /// </summary>
        public async Task<string> HttpGetHiddenTel(HttpGetHiddenTel_json_input getModel)
        {
            return await Task.Factory.StartNew(() =>
            {
                string result = string.Empty;
                try
                {
                    wwHttp http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                    string url = null;
                    using (MemoryStream msZip = new MemoryStream())
                    {
                        using (StreamWriter sw = new StreamWriter(msZip))
                        {
                            // Substring(3, 8) needs a websiteid of at least 11 characters. A
                            // shorter one throws, the catch logs it, and the method returns an
                            // empty string.
                            sw.WriteLine(LREncrypt.Encrypt(PublicData.Instance.HistoryInitData.websiteid.Substring(3, 8), PublicClass.EncryptKey));
                            sw.WriteLine(getModel.tel_id);
                            sw.WriteLine(PublicData.Instance.HistoryInitData.sn);
                            sw.WriteLine(getModel.endtick);
                            // For NORESERVE_HF the login name goes as plain text, and every other
                            // type sends it encrypted. The same type also picks the endpoint
                            // below.
                            if (getModel.type == "NORESERVE_HF")
                            {
                                sw.WriteLine(PublicData.Instance.HistoryInitData.loginname);
                            }
                            else
                            {
                                sw.WriteLine(LREncrypt.Encrypt(PublicData.Instance.HistoryInitData.loginname, PublicClass.EncryptKey));
                            }
                            // Flush pushes the buffered lines into msZip before it is compressed.
                            // Without it the zip could hold none or only part of them.
                            sw.Flush();

                            MemoryStream ms = new MemoryStream();
                            ZipClass.CompressStream(msZip, ms);
                            http.AddPostZipFile("upload.zip", ms);
                        }
                    }

                    url = (getModel.type == "NORESERVE_HF" ? "/Client/HttpGetHfHiddenTel" : "/Client/HttpGetCoLaHiddenTel");
                    string content = http.GetUrl(PublicData.Instance.HistoryInitData.serverurl + url + PublicClass.CdnQurey());
                    if (http.Error)
                    {
                        Logger.debug("HttpGetHiddenTel:" + http.ErrorMsg);
                    }
                    // Null or empty content keeps the empty-string result, so callers never get
                    // null.
                    if (!string.IsNullOrEmpty(content))
                    {
                        result = content;
                    }
                }
                catch (Exception ex) {
                    Logger.debug("HttpGetHiddenTel", ex);
                }
                return result;
            });
        }
    }
}

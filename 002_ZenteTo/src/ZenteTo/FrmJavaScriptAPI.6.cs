/*
 * Builds JSON replies for calls that arrive as string lists or JObjects, and writes a DataTable
 * out as a space-separated text file. Most replies are a JObject with a "type" naming the response
 * and a "body" holding a string. That string is either data from GetLocalData or a small object
 * with "success" and "fail" keys, serialized onto one line. UpdateVisitorArchives instead posts a
 * visitor record, built from PublicData login values and the caller's body, to the archives host,
 * and wraps the server's raw reply through Result. Caught exceptions are logged through Loger and
 * turned into a reply or swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Web;
using ZenteTo.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenteTo
{
    internal partial class FrmJavaScriptAPI
    {
        /// <summary>
        /// Writes one line per row, joining each column's text with a single space in column order,
        /// with no quoting; a row ("a", "b c", 5) becomes "a b c 5". Any existing file at filepath
        /// is deleted first so the output replaces it, and errors are logged without reaching the
        /// caller.
        /// </summary>
        private void CreateQuickTalkFile(string filepath, DataTable dt)
        {
            string line1;
            try
            {
                if (System.IO.File.Exists(filepath))
                {
                    System.IO.File.Delete(filepath);
                }
                StreamWriter sw = System.IO.File.CreateText(filepath);
                char sp = ' ';
                foreach (DataRow dr in dt.Rows)
                {
                    line1 = dr[0].ToString();
                    // Column 0 seeds the line, so the loop starts at 1 and puts the separator
                    // before each later value, which avoids a leading or trailing space.
                    for (var i = 1; i < dt.Columns.Count; i++)
                    {
                        line1 = line1 + sp + dr[i].ToString();
                    }
                    sw.WriteLine(line1);
                }
                // Flush and Close after the loop are what commit the written lines to the file.
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                Loger.ErrLog("创建快聊文件报错", ex.ToString());
            }
        }

        /// <summary>
        /// 获取个人资料信息
        /// </summary>
        public object GetProfileInfo(List<string> args)
        {
            JObject objRecv = new JObject();
            try
            {
                // args[1] must hold JSON object text; a short list or bad JSON throws into the
                // catch. Because "type" is assigned only after this parse, such a failure returns
                // an object with a body but no type.
                var akey = JObject.Parse(args[1]);
                objRecv["type"] = "getprofileinforesponse";
                var vistorInfo = GetLocalData.GetProfileInfo(akey);
                // A null or empty string from GetLocalData counts as failure; otherwise the string
                // is passed through unchanged as the body.
                if (!string.IsNullOrEmpty(vistorInfo))
                {
                    objRecv["body"] = vistorInfo;
                }
                else
                {
                    var bodyObject = new JObject();
                    bodyObject["success"] = "none";
                    bodyObject["fail"] = "獲取失敗";
                    // Serializing and removing CRLF flattens the indented JSON onto one line, so
                    // body holds JSON text rather than a nested object.
                    objRecv["body"] = bodyObject.ToString().Replace("\r\n", "");
                }
            }
            catch (Exception ex)
            {
                var bodyObject = new JObject();
                bodyObject["success"] = "none";
                bodyObject["fail"] = "獲取失敗:" + ex.Message;
                objRecv["body"] = bodyObject.ToString().Replace("\r\n", "");
                Loger.ErrLog("GetProfileInfoException", ex.ToString());
            }
            return objRecv;
        }

        /// <summary>
        /// 获取会话列表
        /// </summary>
        public object GetChatKindInfoNew(List<string> keys)
        {
            // Same reply shape as GetProfileInfo but reads nothing from keys; its catch logs only
            // ex.Message and leaves the message out of the body.
            JObject objRecv = new JObject();
            try
            {
                objRecv["type"] = "getchatkindinforesponse";
                var newDt = GetLocalData.GetChatKind();
                if (!string.IsNullOrEmpty(newDt))
                {
                    objRecv["body"] = newDt;
                }
                else
                {
                    var bodyObject = new JObject();
                    bodyObject["success"] = "none";
                    bodyObject["fail"] = "獲取失敗";
                    objRecv["body"] = bodyObject.ToString().Replace("\r\n", "");
                }
            }
            catch (Exception ex)
            {
                var bodyObject = new JObject();
                bodyObject["success"] = "none";
                bodyObject["fail"] = "獲取失敗";
                objRecv["body"] = bodyObject.ToString().Replace("\r\n", "");
                Loger.ErrLog("GetChatKindInfoNew Error", ex.Message);
                return objRecv;
            }
            return objRecv;
        }

        /// <summary>
        /// 获取会话列表
        /// </summary>
        public object GetChatKindInfo(List<string> args)
        {
            JObject objRecv = new JObject();
            JObject bodyObject = new JObject();
            objRecv["type"] = "getchatkindinforesponse";
            try
            {
                bodyObject["success"] = "loadsocialfun";
                // The body's "fail" key carries the chat-kind value stored in PublicData rather
                // than an error text, with "success" set to "loadsocialfun"; the type is the same
                // one GetChatKindInfoNew uses.
                bodyObject["fail"] = (string) PublicData.Chatkind;
                objRecv["body"] = bodyObject.ToString().Replace("\r\n", "");
            }
            catch (Exception ex)
            {
                var bodyFail = new JObject();
                bodyFail["success"] = "none";
                bodyFail["fail"] = "獲取失敗:" + ex.Message;
                objRecv["body"] = bodyFail.ToString().Replace("\r\n", "");
                Loger.ErrLog("GetChatKindInfo Error", ex.ToString());
            }

            return objRecv;
        }


        /// <summary>
        /// 更新页面数据
        /// </summary>
        public JObject UpdateVisitorArchives(JObject objArgs)
        {
            string type = "save";
            string resText = "";
            string html = "";
            // nStatus is sent unchanged as the archive's "OP" value.
            int nStatus = 2;

            try
            {
                JObject objPost = new JObject();
                string sKey = (string) PublicData.LrID;
                string sUserName = (string) PublicData.LoginName;
                string sn = (string) PublicData.SN;
                objPost.Add("action", type);
                JObject objArchives = new JObject();
                objArchives.Add("Com", sUserName);
                objArchives.Add("SN", sn);
                objArchives.Add("LrID", sKey);
                // A missing key under body yields an empty string, since the JObject indexer
                // returns null and Convert.ToString(null) gives ""; a missing "body" itself throws
                // on the chained indexer and goes to the catch.
                objArchives.Add("sKey", Convert.ToString(objArgs["body"]["sKey"]));
                objArchives.Add("sName", Convert.ToString(objArgs["body"]["sName"]));
                objArchives.Add("OP", nStatus);
                objArchives.Add("sPhone", Convert.ToString(objArgs["body"]["sPhone"]));
                objArchives.Add("sAddress", Convert.ToString(objArgs["body"]["sAddress"]));
                objArchives.Add("nVisitorId", Convert.ToString(objArgs["body"]["nVisitorId"]));
                objArchives.Add("sData", Convert.ToString(objArgs["body"]["sData"]));
                objArchives.Add("UserName", sUserName);
                objArchives.Add("sRemark", Convert.ToString(objArgs["body"]["sRemark"]));
                // The archive record is serialized unindented and then encoded by TorvoNo.EnString
                // with the same action string ("save") and the archives-server key, so the server
                // receives it as one opaque string field.
                objPost.Add("archives", ZenteTo.Common.TorvoNo.EnString(objArchives.ToString(Formatting.None), type, EnumTorvoNoKey.ArchivesServer));
                // Each call uses a fresh CookieContainer and passes 10000 as the timeout argument,
                // so no cookies carry over between updates.
                html = HttpClass.WebPost(PublicData.SwtArchivesHost + "/archive/upsert_archives", objPost.ToString(Formatting.None), new CookieContainer(), 10000, null);

                if (string.IsNullOrEmpty(html))
                {
                    resText = "FetchServerError";
                }

                JObject jsonDt = (JObject)JsonConvert.DeserializeObject(html);

                // A reply counts as accepted only when it parses to an object whose "result" is
                // exactly "success"; other outcomes are logged with the record key, the caller's
                // body and the raw reply.
                if (jsonDt != null && jsonDt.ContainsKey("result"))
                {
                    if (!Convert.ToString(jsonDt["result"]).Equals("success"))
                    {
                        resText = "FetchServerError";
                        Loger.Debug("UpdateVisitorArchivesFail:" + sKey + "," + Convert.ToString(objArgs["body"]) + "," + html,
                            "");
                    }
                }
                else
                {
                    resText = "FetchServerError";
                    Loger.Debug("UpdateVisitorArchivesParam:" + sKey + "," + Convert.ToString(objArgs["body"]) + "," + html,
                        "");
                }
            }
            catch (Exception ex)
            {
                resText = ex.Message;
                Loger.ErrLog(ex, "UpdateVisitorArchives执行失败", "");
            }

            // Result wraps the raw server text html as body under type "UpdateVisitorArchives"; if
            // the post threw, html keeps its initial empty string.
            var jsonResult = Result("UpdateVisitorArchives", html);
            return jsonResult;
        }

        /// <summary>
        /// Builds the shared reply envelope: type names the method and body holds the data string
        /// as given.
        /// </summary>
        JObject Result(string method, string data)
        {
            JObject objrecv;
            objrecv = new JObject();
            objrecv["type"] = method;
            objrecv["body"] = data;
            return objrecv;
        }

    }
}

/*
 * Handlers for a script bridge, split across several files of one form class. Two dialog helpers
 * ask the user for a save path and store it in the SaveExcelFilePath or SaveHtmlFilePath field
 * rather than returning it. Three request methods read JSON text from args[1], choose a backend
 * domain from its "ck" value via PublicData.ConfigWeibo, gzip the JSON and post it, then gunzip
 * the reply. Each returns a JObject with "cmd" and "msg", where "msg" holds either the backend
 * text or an error object: "c" is -127 for a missing domain entry, -128 for an empty reply and
 * -129 for any exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Web;
using System.Diagnostics;

using System.Security.Cryptography;
using ZenteTo.Common;
using ZenteTo.common;
using Newtonsoft.Json.Linq;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;


using System.Timers;
using System.Runtime.InteropServices.ComTypes;
using NPOI.SS.UserModel;

namespace ZenteTo
{
    partial class FrmJavaScriptAPI
    {
        /// <summary>
        /// 打开保存文件对话框
        /// </summary>
        /// <param name="objDefaultName"></param>
        private void InvokeMethod(object objDefaultName)
        {
            // A non-string argument makes this cast throw, and nothing here catches it.
            string defaultName = (string)objDefaultName;

            SaveFileDialog DialogSaveFile = new SaveFileDialog();
            DialogSaveFile.Filter = "Excel文件(*.xlsx)|*.xlsx";
            DialogSaveFile.FileName = defaultName;

            // ShowDialog blocks until the dialog closes.
            bool tag = DialogSaveFile.ShowDialog() == DialogResult.OK;

            if (tag)
            {
                // On cancel the field keeps whatever value it held before, so a caller that reads
                // it must clear it first to tell a cancel from a new choice.
                SaveExcelFilePath = DialogSaveFile.FileName;
                return;
            }
            else
            {
                return;
            }
        }
        private void OpenSaveHtmlDialog(object objDefaultName)
        {
            string defaultName = (string)objDefaultName;

            SaveFileDialog DialogSaveFile = new SaveFileDialog();
            DialogSaveFile.Filter = "Html文件(*.html)|*.html";
            DialogSaveFile.FileName = defaultName;

            bool tag = DialogSaveFile.ShowDialog() == DialogResult.OK;

            // As in the Excel variant, a cancelled dialog leaves SaveHtmlFilePath unchanged.
            if (!tag) return;

            SaveHtmlFilePath =(string)DialogSaveFile.FileName;
            
        }

        public JObject GetAutoReplyList(List<string> args) 
        {
            JObject ret = new JObject();

            try
            {
                // Only args[1] is read, and it must parse as a JSON object. If the object has no
                // "ck" key, the ToString call below throws and the catch returns code -129.
                var jsessionmsg = JObject.Parse(args[1]);
                HttpHandler _http = new HttpHandler();
                //如果有指定账号，就给大账号后台发送数据
                string domin = PublicData.MainServiceDomin;
                // An empty "ck" keeps PublicData.MainServiceDomin as the target domain and skips
                // the lookup.
                if (!string.IsNullOrEmpty(jsessionmsg["ck"].ToString()))
                {
                    //如果有从数据库中查出大账号域名
                    //重写取大账号域名配置
                    JObject resultObj = null;
                    // When several entries share the same "wb" value, only the first one found is
                    // used.
                    var resultJObjects = PublicData.ConfigWeibo.Where(j =>  j["wb"].ToString() == jsessionmsg["ck"].ToString()).ToArray();

                    if (resultJObjects != null && resultJObjects.Length >0)
                    {
                        resultObj = resultJObjects[0]; 
                    }
                    
                    // An entry whose "srv" is missing or empty is handled the same as having no
                    // entry at all.
                    if (resultObj != null&& !string.IsNullOrEmpty(ConvertTo.ToObjectString(resultObj["srv"])))
                    {
                        domin = resultObj["srv"].ToString();
                    }
                    else
                    {
                        // The config error is logged and -127 is returned before any HTTP request
                        // is sent.
                        ConfigErrLog("未获取到大账号配置", jsessionmsg.ToString());
                        JObject errorObj = new JObject();
                        errorObj["s"] = "false";
                        errorObj["c"] = "-127";

                        ret["cmd"] = "未获取到大账号配置";
                        ret["msg"] = errorObj.ToString().Replace("\r\n", "");
                        return ret;

                    }

                }


                // Both spellings of the br tag are stripped before compression. The compressed
                // text is then URL-encoded because it goes out as a form field, where a raw
                // ampersand would cut off the rest of the body, as the comment below notes.
                string gzipBody = HttpUtility.UrlEncode(GzipHelper.GZipCompressString(jsessionmsg.ToString().Replace("<br/>","").Replace("<br />","")));

                _http.PostMode = HttpClass.Post_Mode.Form;
                _http.KeepAlive = false;
                _http.Timeout = 300;
                _http.AddPostKey("gzip", "");
                _http.AddPostKey("body", Encoding.UTF8.GetBytes(gzipBody)); //body不能带&，带就会导致&之后的内容都不能发
                // The API setting is a format string whose {0} receives the domain. The reply is
                // URL-decoded before it is gunzipped, which mirrors how the request was encoded.
                string r = HttpUtility.UrlDecode(_http.GetUrl(string.Format(PublicData.AutoMsgRuleAPI,domin)));

                // Line breaks are removed so the text can pass back to the script as a single
                // line.
                r = GzipHelper.GZipDecompressString(r).Replace("\r\n","");

                if (!string.IsNullOrEmpty(r))
                {
                    ret["cmd"] = "未获取到大账号配置";
                    // The backend text has its emoji markers converted back by RestoreWBEmoji
                    // before it is returned.
                    ret["msg"] = ZenteTo.common.WeiboEmoji.RestoreWBEmoji(r);
                }
                else
                {
                    JObject errorObj = new JObject();
                    errorObj["s"] = "false";
                    errorObj["c"] = "-128";

                    ret["cmd"] = "未获取到大账号配置";
                    ret["msg"] = errorObj.ToString().Replace("\r\n", "");
                }

        
            
               
            }
            catch (Exception e)
            {
                JObject errorObj = new JObject();
                errorObj["s"] = "false";
                errorObj["c"] = "-129";

                ret["cmd"] = "未获取到大账号配置";
                ret["msg"] = errorObj.ToString().Replace("\r\n", ""); ;

                // Only the exception message is logged here, while SetAutoReplyList logs the full
                // exception.
                Loger.ErrLog("捕捉异常：共通素材获取", e.Message);
            }

            return ret;
        }

        public JObject GetAutoMsgArticlesAndImages(List<string> args)
        {
            JObject ret = new JObject();

            try
            {
                var jsessionmsg = JObject.Parse(args[1]);
                //如果有指定账号，就给大账号后台发送数据
                string domin = PublicData.MainServiceDomin;
                if (!string.IsNullOrEmpty(jsessionmsg["ck"].ToString()))
                {
                    //如果有从数据库中查出大账号域名
                    //重写取大账号域名配置
                    JObject resultObj = null;
                    var resultJObjects = PublicData.ConfigWeibo.Where(j => j["wb"].ToString() == jsessionmsg["ck"].ToString()).ToArray();

                    if (resultJObjects != null && resultJObjects.Length > 0)
                    {
                        resultObj = resultJObjects[0];
                    }

                    if (resultObj != null&&!string.IsNullOrEmpty(ConvertTo.ToObjectString(resultObj["srv"])))
                    {
                        domin = resultObj["srv"].ToString();
                    }
                    else
                    {
                        ConfigErrLog("未获取到大账号配置", jsessionmsg.ToString());
                        JObject errorObj = new JObject();
                        errorObj["s"] = "false";
                        errorObj["c"] = "-127";

                        ret["cmd"] = "未获取到大账号配置";
                        ret["msg"] = errorObj.ToString().Replace("\r\n", "");
                        return ret;

                    }

                }


                // Unlike GetAutoReplyList, the compressed body is not URL-encoded here, because it
                // is posted in Json mode.
                string gzipBody = GzipHelper.GZipCompressString(jsessionmsg.ToString().Replace("<br/>", "").Replace("<br />", ""));

                // This call uses the class's shared http field instead of a new HttpHandler, so
                // its settings and post keys are set on an object that other members also reach.
                http.PostMode = HttpClass.Post_Mode.Json;
                http.KeepAlive = false;
                http.Timeout = 90;
                http.AddPostKey("gzip", "");
                http.AddPostKey("body", Encoding.UTF8.GetBytes(gzipBody)); //body不能带&，带就会导致&之后的内容都不能发  

                // The reply goes through the same path as in GetAutoReplyList: URL-decode, gunzip,
                // strip line breaks and restore emoji.
                string r = HttpUtility.UrlDecode(http.GetUrl(string.Format(PublicData.GetAutoMsgArticlesAndImagesAPI, domin)));

                r = GzipHelper.GZipDecompressString(r).Replace("\r\n", "");

                if (!string.IsNullOrEmpty(r))
                {
                    ret["cmd"] = "未获取到大账号配置";
                    ret["msg"] = ZenteTo.common.WeiboEmoji.RestoreWBEmoji(r);
                }
                else
                {
                    JObject errorObj = new JObject();
                    errorObj["s"] = "false";
                    errorObj["c"] = "-128";

                    ret["cmd"] = "未获取到大账号配置";
                    ret["msg"] = errorObj.ToString().Replace("\r\n", "");

                }
            }
            catch (Exception e)
            {
                JObject errorObj = new JObject();
                errorObj["s"] = "false";
                errorObj["c"] = "-129";

                ret["cmd"] = "未获取到大账号配置";
                ret["msg"] = errorObj.ToString().Replace("\r\n", "");

                // A failure in the lookup, the request or the decompression ends here with code
                // -129.
                Loger.ErrLog("捕捉异常：获取自管理回复", e.Message);
            }

            return ret;
        }


        /// <summary>
        /// 设置回复规则
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public JObject SetAutoReplyList(List<string> args) 
        {
            JObject ret = new JObject();

    

            try
            {
                
                HttpHandler _http = new HttpHandler();

                var jsessionmsg = JObject.Parse(args[1]);
                JObject _temp = new JObject();
                // This object is filled in but never sent; only jsessionmsg goes into the request
                // body.
                _temp["RenneTecSign"] = (string)PublicData.LrID;
                _temp["ck"] = jsessionmsg["ck"];
                //如果有指定账号，就给大账号后台发送数据
                string domin = PublicData.MainServiceDomin;
                if (!string.IsNullOrEmpty(jsessionmsg["ck"].ToString()))
                {
                    //如果有从数据库中查出大账号域名
                    //重写取大账号域名配置
                    Loger.Debug("未获取到大账号配置",PublicData.ConfigWeibo.Count.ToString());
                    JObject resultObj = null;
                    var resultJObjects = PublicData.ConfigWeibo.Where(j => j["wb"].ToString() == jsessionmsg["ck"].ToString()).ToArray();

                    if (resultJObjects != null && resultJObjects.Length > 0)
                    {
                        resultObj = resultJObjects[0];
                    }

                    if (resultObj != null&&!string.IsNullOrEmpty(ConvertTo.ToObjectString(resultObj["srv"])))
                    {
                        domin = resultObj["srv"].ToString();
                    }
                    else
                    {
                        ConfigErrLog("未获取到大账号配置", jsessionmsg.ToString());
                        JObject errorObj = new JObject();
                        errorObj["s"] = "false";
                        errorObj["c"] = "-127";

                        ret["cmd"] = "未获取到大账号配置";
                        ret["msg"] = errorObj.ToString().Replace("\r\n", "");
                        return ret;

                    }

                }

                _http.PostMode = HttpClass.Post_Mode.Form;
                _http.KeepAlive = false;
                _http.Timeout = 300;
                _http.AddPostKey("gzip", "");

                // Every element of d.rule.items must be a JSON object. If that path is missing,
                // the loop throws and the method returns -129.
                foreach (JObject item in jsessionmsg["d"]["rule"]["items"])
                {                   
                    // Image files are added to _http while the form is being built, so they travel
                    // in the same request as the body.
                    AddImgToPostFile(item,_http);
                    // The items are changed in place, so the emoji conversion only reaches the
                    // backend because serialisation happens after this loop.
                    ReplaceEmoji(item);
                }

                var jsessionmsgltext = jsessionmsg.ToString().Replace("<br/>", "").Replace("<br />", "");
                // After the br tags are removed, any remaining HTML tags go through
                // CommonClass.ReplaceHtmlTag before the text is compressed.
                jsessionmsgltext = CommonClass.ReplaceHtmlTag(jsessionmsgltext);

                string gzipBody = HttpUtility.UrlEncode(GzipHelper.GZipCompressString(jsessionmsgltext));
    
               _http.AddPostKey("body", Encoding.UTF8.GetBytes(gzipBody)); 

                string r = HttpUtility.UrlDecode(_http.GetUrl(string.Format(PublicData.AutoMsgRuleAPI, domin)));
                // Unlike the two read methods, this reply is neither stripped of line breaks nor
                // emoji-restored before it is returned.
                r = GzipHelper.GZipDecompressString(r);

                if (!string.IsNullOrEmpty(r))
                {
                    ret["cmd"] = "未获取到大账号配置";
                    ret["msg"] = r;
                }
                else
                {
                    JObject errorObj = new JObject();
                    errorObj["s"] = "false";
                    errorObj["c"] = "-128";

                    ret["cmd"] = "未获取到大账号配置";
                    ret["msg"] = errorObj.ToString().Replace("\r\n", "");
                }
            }
            catch (Exception e)
            {
                JObject errorObj = new JObject();
                errorObj["s"] = "false";
                errorObj["c"] = "-129";

                ret["cmd"] = "未获取到大账号配置";
                ret["msg"] = errorObj.ToString().Replace("\r\n", "");

                // The full exception text is logged, including its stack trace.
                Loger.ErrLog("捕捉异常：修改自管理回复" , e.ToString());
            }

            return ret;
        }

        private void ReplaceEmoji(JObject item)
        {
            // Only items whose "emoji" value is "2" have their "keys" text converted. An item
            // without an "emoji" key throws here, and the caller's catch turns that into -129.
            if (item["emoji"].ToString()=="2")
            {
                item["keys"] = ZenteTo.common.WeiboEmoji.ReplaceWBEmoji(item["keys"].ToString());
            }
        }
    }
}

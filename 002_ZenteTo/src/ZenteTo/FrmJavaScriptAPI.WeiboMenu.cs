/*
 * Publishes a menu for one configured account on behalf of the embedded page. It checks an init
 * flag and finds the account config by wb_id. For the "dynamic" action it empties a temp folder,
 * writes each inline base64 image to a file, registers that file as an upload field and puts the
 * field key in the JSON where the image data was. The request JSON is then gzipped, URL-encoded
 * and posted, and the gzipped reply is decoded and handed back. Every outcome, including
 * exceptions, returns a JObject whose head is "result" and whose body is a JSON string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using ZenteTo.VBTools;
using ZenteTo.Common;
using Newtonsoft.Json.Linq;

namespace ZenteTo
{
    internal partial class FrmJavaScriptAPI
    {
        /// <summary>
        /// 发布枚单信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal JObject PublishMenuList(List<string> args)
        {
            JObject jo = new JObject();
            try
            {
                // While PublicData.Initcomplete is false the call returns at once without any
                // network request. The Replace turns {"result":"false",...} into
                // {"result":"",...}, so the page receives an empty result value rather than the
                // word false.
                if (!PublicData.Initcomplete)
                {
                    var msg = new JObject();
                    msg["result"] = "false";
                    msg["errmsg"] = "五秒内不能重复操作！";
                    jo["head"] = "result";
                    jo["body"] = msg.ToString().Replace("false", "");
                    return jo;
                }
                HttpHandler httpHandler = new HttpHandler();
                // args[1] must be a JSON string. If args has fewer than two entries or the text is
                // not valid JSON, the exception falls to the catch below and is reported as a
                // publish failure.
                JObject jsessionmsg = JObject.Parse(args[1]);
                // Only these five properties are forwarded, so any other field sent by the page is
                // dropped from the request.
                JObject req = new JObject();
                req["wb_id"] = jsessionmsg["wb_id"];
                req["menu_action"] = jsessionmsg["menu_action"];
                req["select_type"] = jsessionmsg["select_type"];
                req["leasetwime_dt"] = jsessionmsg["leasetwime_dt"];
                req["menu_info"] = jsessionmsg["menu_info"];
                JObject item = null;
                // Matches by comparing the wb_id values as strings. If several config entries
                // share a wb_id, the first one wins; an entry with no wb_id makes ToString throw,
                // which is caught below.
                var t = PublicData.ConfigWeibo.Where(a =>

                    a["wb_id"].ToString().Equals(jsessionmsg["wb_id"].ToString())).ToArray();
                if (t != null && t.Length > 0)
                {
                    item = t[0];
                }

                // Both a missing account and one with an empty wburl are refused here. The request
                // JSON is logged first so the failed lookup can be traced.
                if (item == null || string.IsNullOrEmpty(item["wburl"].ToObjectString()))
                {
                    ConfigErrLog("result", jsessionmsg.ToString());
                    var msg = new JObject();
                    msg["result"] = "false";
                    msg["errmsg"] = "找不到微博！";
                    jo["head"] = "result";
                    jo["body"] = msg.ToString().Replace("false", "");
                    return jo;
                }
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = false;
                httpHandler.Timeout = 300;
                // The "ok" key is added with an empty value before menu_info and before any image
                // fields registered below.
                httpHandler.AddPostKey("ok", "");
                // Image extraction runs only for "dynamic"; every other action sends menu_info
                // exactly as received.
                string act = req["menu_action"].ToString();
                if (act.Equals("dynamic"))
                {
                    // 清理临时文件夹
                    ClearTempImgFiles();
                    // 动态信息
                    foreach (JObject s in req["menu_info"]["list"]) // 处理菜单项
                    {
                        // An empty dynamic_content_list is removed so it is not sent. If the
                        // property is missing, Count throws on null and the request ends as a
                        // publish failure.
                        JToken dynamiccontentlist = s["dynamic_content_list"];
                        if (dynamiccontentlist.Count() == 0)
                            s.Remove("dynamic_content_list");
                        else
                        {
                            foreach (JObject c in dynamiccontentlist)
                            {
                                AddImgToPostFile(c, httpHandler);// 处理图片
                            }
                        }
                        // AddImgToPostFile edits s in place. Because s belongs to req's menu_info,
                        // the replaced keys end up in the JSON serialized below.
                        AddImgToPostFile(s, httpHandler);// 处理分组的图片信息
                    }
                }
                // Carriage returns and line feeds are stripped before compression, and the
                // URL-encoded gzip text is sent as the UTF-8 bytes of the menu_info field.
                string postString = HttpUtility.UrlEncode(GzipHelper.GZipCompressString(
                      req.ToString().Replace("\r", "").Replace("\n", "")));
                httpHandler.AddPostKey("menu_info", Encoding.UTF8.GetBytes(postString));
                // to_uid fills the {0} slot of MenuConfigAPI, and the formatted address is
                // URL-decoded before use. The reply is reversed the same way: it is URL-decoded,
                // then decompressed.
                string result = httpHandler.GetUrl(HttpUtility.UrlDecode(
                    string.Format(PublicData.MenuConfigAPI, item["to_uid"].ToString())));
                result = GzipHelper.GZipDecompressString(HttpUtility.UrlDecode(result));
                // A non-empty reply is passed to the page verbatim; an empty one becomes the
                // generic failure message.
                if (!string.IsNullOrEmpty(result))
                {
                    jo["head"] = "result";
                    jo["body"] = result;
                }
                else
                {
                    var msg = new JObject();
                    msg["result"] = "false";
                    msg["errmsg"] = "发布失败！";
                    jo["head"] = "result";
                    jo["body"] = msg.ToString().Replace("false", "");
                }

            }
            catch (Exception ex)
            {
                var msg = new JObject();
                msg["result"] = "false";
                msg["errmsg"] = "发布失败！";
                jo["head"] = "result";
                jo["body"] = msg.ToString().Replace("false", "");
                // Only the exception message is logged; the page gets the same generic failure
                // body as an empty reply.
                Loger.ErrLog("发布失败", ex.Message);
            }
            return jo;
        }

        /// <summary>
        /// 菜单接口错误信息
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetWeiboMenuErrMsg(string action)
        {
            // Unrecognised actions map to an empty string.
            string msg = "";
            if (action == "dynamic")
                msg = "找不到对应菜单信息！";
            else if (action == InterActionUtils.ACTION_GET_CUSTOM_MENU)
                msg = "目前没有菜单信息！";
            else if (action == InterActionUtils.ACTION_REMOVE_CUSTOM_MENU)
            {
                msg = "删除默认菜单！";
            }
            return msg;
        }

        /// <summary>
        /// 把图片添加到文件上传中
        /// </summary>
        /// <param name="item"></param>
        /// <param name="httpHandler"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddImgToPostFile(JObject item, HttpHandler httpHandler)
        {
            // A define_info value marks an item that has a cover. That value serves as both the
            // upload field name and the temp file name, and cover_info together with
            // cover_info.picItem must then be present.
            bool isHavmust = item["define_info"] != null;
            if (isHavmust)
            {
                // 微吧帖封面图片
                string coverKey = item["define_info"].ToString();
                string imgData = item["cover_info"]["file_url"].ToString();  	// 缩略图
                string imageHqUrl = item["cover_info"]["picItem"]["pic_url"].ToString();	// 原图
                if (!string.IsNullOrEmpty(imgData) && IsValidBase64Data(imgData))
                {
                    // 保存临时文件
                    string fileName = SaveTempImgFile(coverKey, imgData);
                    httpHandler.AddPostKey(coverKey, fileName);
                    item["cover_info"]["file_url"] = coverKey;
                }
                if (!string.IsNullOrEmpty(imageHqUrl) && IsValidBase64Data(imageHqUrl))
                {
                    // 保存临时文件
                    string fileName = SaveTempImgFile(coverKey, imageHqUrl);
                    httpHandler.AddPostKey(coverKey, fileName);
                    item["cover_info"]["picItem"]["pic_url"] = coverKey;
                }
            }
            // Items without args carry no image to extract. When args is present, dynamic_type
            // must also be present, or ToString throws.
            if (item["args"] == null)
                return;

            string key = item["args"].ToString();
            // friends_red_packet items keep their image in file_url, while gf_image_text items
            // keep it in picItem.pic_url. In both cases the data is replaced by the args key so
            // the server can match it to the uploaded file.
            if (item["dynamic_type"].ToString() == "friends_red_packet")
            {
                // 普通动态信息
                string imgData = item["file_url"].ToString();
                if (!string.IsNullOrEmpty(imgData) && IsValidBase64Data(imgData))
                {
                    // 保存临时文件
                    string fileName = SaveTempImgFile(key, imgData);
                    httpHandler.AddPostKey(key, fileName);
                    item["file_url"] = key;
                }
            }
            if (item["dynamic_type"].ToString() == "gf_image_text")
            {
                // 发送动态组图
                string imageHqUrl = item["picItem"]["pic_url"].ToString();
                if (!string.IsNullOrEmpty(imageHqUrl) && IsValidBase64Data(imageHqUrl))
                {
                    // 保存临时文件
                    string fileName = SaveTempImgFile(key, imageHqUrl);
                    httpHandler.AddPostKey(key, fileName);
                    item["picItem"]["pic_url"] = key;
                }
            }
        }

        /// <summary>
        /// 判断客户端传入的是否base64数据
        /// </summary>
        /// <param name="imgData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsValidBase64Data(string imgData)
        {
            // Passes any string containing the substring "base64" anywhere, for example
            // "data:image/png;base64,iVBOR...".
            return imgData.Contains("base64");
        }

        /// <summary>
        /// 清理临时文件夹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearTempImgFiles()
        {
            // Uses the same folder as SaveTempImgFile, so clearing it before a "dynamic" publish
            // leaves only that request's images. A missing folder means there is nothing to clear.
            string dirPath = PublicData.LrDataPath.PathAdd(PublicData.LrID, "Temp", "weiboImgTemp");
            if (!dirPath.DirExists())
                return;

            string[] files = dirPath.GetDirsFilesFullName();
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                file.FileDelete();
            }
        }

        /// <summary>
        /// 保存临时图片文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="imgData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SaveTempImgFile(string key, string imgData)
        {
            try
            {
                // Expects a data URL. For "data:image/png;base64,AAA", head is
                // "data:image/png;base64" and the text between '/' and ';' is "/png". The file
                // name then becomes key + ".png". A string with no comma, '/' or ';' throws and
                // yields an empty string.
                string data = imgData.Split(',')[1];
                string head = imgData.Split(',')[0];
                string fileExt;
                int begN = head.IndexOf('/');
                int endN = head.IndexOf(';');
                fileExt = head.Substring(begN, endN - begN);
                byte[] bytes = Convert.FromBase64String(data);
                string wbdatadir = PublicData.LrDataPath.PathAdd(PublicData.LrID, "Temp", "weiboImgTemp");
                if (!wbdatadir.DirExists())
                    wbdatadir.MkDir();
                string fileName = key + fileExt.Replace('/', '.');
                string filePath = wbdatadir + "\\" + fileName;
                // The full path must stay inside the temp folder. A key such as "..\\x" that
                // resolves outside it returns an empty string and writes nothing.
                string baseFull = Path.GetFullPath(wbdatadir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    + Path.DirectorySeparatorChar;
                string fileFull = Path.GetFullPath(filePath);
                if (!fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                    return string.Empty;

                // FileMode.Create overwrites any existing file of the same name. The path returned
                // is the backslash-joined filePath, not the normalized fileFull.
                FileStream fs = new FileStream(fileFull, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
                return filePath;
            }
            catch (Exception)
            {
                // Malformed base64 and file errors all end here as an empty file name.
                return string.Empty; // Error in the Base64 string value.
            }
        }
    }
}

/*
 * Saves the settings the page sends and reports the outcome back to the page's "main" frame.
 * SendReport copies the page values, and on success it also fills each file-related setting with
 * attachment configuration. A setting with no stored value gets a default one-entry
 * "ZL_FlowMain_WWOpen" array. A stored value is passed through Owner.InitializeMethodOfTemp and
 * parsed, and each entry missing fileList, fileManageArgs or fileSubmitManage gets the defaults
 * built by the static Create helpers. Everything goes to SettingsManage.SaveSettings in one call,
 * and the page receives code "10000" with the result, or "10001" if any step throws.
 */
using System;
using System.Collections.Generic;
using Net.HtmlUI.ChromiumCore;
using CefSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObviNor.Common;
namespace ObviNor.BusinessLogic
{
    public partial class Settings : JSObject
    {
        private sealed partial class CallbackState
        {
            /// <summary>
            /// 保存设置并将结果返回页面
            /// </summary>
            public void SendReport()
            {
                JObject retInfo = new JObject();
                bool isSaved = false;
                string message = "";
                bool isSuccess = false;
                string strSD = "";
                try
                {
                    JObject reJo = new JObject();
                    // The cast assumes para holds a JSON object; any other value leaves joPara
                    // null and the loop throws into the catch.
                    JObject joPara = (para as JObject);
                    foreach (var pair in joPara)
                    {
                        // isSuccess and vSD are control values, not settings, so they are kept out
                        // of reJo. Every other key is stored as its string form.
                        if (pair.Key == "isSuccess")
                        {
                            // Only a value whose text is exactly "true" counts; any other text
                            // leaves isSuccess false and skips the file-setting step.
                            isSuccess = pair.Value.ToString() == "true";
                            continue;
                        }
                        else if (pair.Key == "vSD")
                        {
                            strSD = pair.Value.ToString();
                            continue;
                        }
                        reJo.Add(pair.Key, pair.Value.ToString());
                    }
                    if (isSuccess)
                    {
                        // Default used when a stored setting is missing or empty: one entry whose
                        // args hold a fresh copy of all three default sections.
                        JArray fileArray = new JArray();
                        JObject jo1 = new JObject();
                        jo1.Add("method", "ZL_FlowMain_WWOpen");
                        JObject jo2 = new JObject();
                        jo2.Add("fileList", CreateFileList());
                        jo2.Add("fileManageArgs", CreateFileManageArgs());
                        jo2.Add("fileSubmitManage", CreateFileSubmitManage());
                        jo1.Add("args", jo2);
                        fileArray.Add(jo1);
                        List<string> settingList = new List<string> { "strSAC", "FormTemplateDir", "LRSalerRoot", "sAddFormAttachReturnArg", "strFormTempStore", "strFormTemp", "SqlSecConDir", "LRFilePreviewRoot" };
                        //动态获取客户端配置内容
                        JObject jar = SettingsManage.GetSettings(settingList, "");
                        // The stored settings are read only when the "success" field is "0";
                        // otherwise reJo keeps just the page values.
                        if (jar["success"].ToString() == "0")
                        {
                            //获取系统设置内容
                            JObject jRet = JObject.Parse(jar["sMessage"].ToString());
                            //设置返回值
                            foreach (var pair in settingList)
                            {
                                if (jRet[pair] == null || jRet[pair].ToString().Length <= 0)
                                {
                                    // Add rather than the indexer, so a key the page already sent
                                    // under the same name raises an exception and the catch path
                                    // reports failure.
                                    reJo.Add(pair, SafeHelper.JsonStringFormat(JsonConvert.SerializeObject(fileArray)));
                                    continue;
                                }
                                // An empty result is read as an empty array, which leaves the loop
                                // below unrun and this setting absent from reJo.
                                string settingValue = Owner.InitializeMethodOfTemp(jRet[pair].ToString());
                                if (string.IsNullOrEmpty(settingValue))
                                {
                                    settingValue = "[]";
                                }
                                JArray ja = JArray.Parse(settingValue);
                                for (int i = 0; i < ja.Count; i++)
                                {
                                    // joArgs is a parsed copy used only for the checks; the
                                    // defaults are written into ja itself, so they reach the
                                    // serialized output. An entry without "args" makes ToString on
                                    // null throw.
                                    JObject joArgs = JObject.Parse(ja[i]["args"].ToString());
                                    if (joArgs["fileList"] == null)
                                    {
                                        ja[i]["args"]["fileList"] = CreateFileList();
                                    }
                                    if (joArgs["fileManageArgs"] == null)
                                    {
                                        ja[i]["args"]["fileManageArgs"] = CreateFileManageArgs();
                                    }
                                    if (joArgs["fileSubmitManage"] == null)
                                    {
                                        ja[i]["args"]["fileSubmitManage"] = CreateFileSubmitManage();
                                    }
                                    // Runs once per entry and overwrites the same key, so the
                                    // value saved is the array after the last entry was filled.
                                    // For example, two entries give two writes, and the second
                                    // includes both.
                                    reJo[pair] = SafeHelper.JsonStringFormat(JsonConvert.SerializeObject(ja));
                                }
                            }
                        }
                    }
                    JObject joSave = SettingsManage.SaveSettings(reJo);
                    // Here "0" means the save did not happen. The operation log is written only
                    // for a successful save that carried a non-empty vSD.
                    if (joSave["success"].ToString() == "0")
                    {
                        isSaved = false;
                    }
                    else
                    {
                        isSaved = true;
                        if (strSD != "")
                        {
                            Tools.WriteOperateLog(12000, 1015001, strSD, strSD);
                        }
                    }
                    retInfo.Add("result", isSaved);
                    // message is never changed from empty, so the page gets only the boolean
                    // result on this path.
                    retInfo.Add("message", message);
                    // The script runs asynchronously in the frame named "main", so nothing here
                    // waits for the page to handle the reply.
                    Owner.ParentForm.Chromium.GetBrowser().GetFrame("main").ExecuteJavaScriptAsync(SafeHelper.BindReturnInfo("10000", retInfo, ""));
                }
                catch (Exception ex)
                {
                    Tools.DealException(ex);
                    // Any exception from parsing, casting or saving ends here. The page gets code
                    // "10001" with the localized "SaveSettingsFailed" text instead of the result
                    // object.
                    Owner.ParentForm.Chromium.GetBrowser().GetFrame("main").ExecuteJavaScriptAsync(SafeHelper.BindReturnInfo("10001", Tools.GetMessage("SaveSettingsFailed"), ""));
                }
            }

            /// <summary>
            /// 默认附件列表
            /// </summary>
            private static JArray CreateFileList()
            {
                // Seven fixed placeholder entries, each built with size "0" and an empty md5, so
                // they describe no real file.
                JArray fileArray = new JArray();
                fileArray.Add(CreateFileItem("0", "upload", "fname"));
                fileArray.Add(CreateFileItem("true", "house_pic", "/Images/Doc_Picture.png"));
                fileArray.Add(CreateFileItem("doc", "house_right_pic", "/Images/Doc_Word.png"));
                fileArray.Add(CreateFileItem("doc", "house_pic_scan", "/Images/Doc_Scan.png"));
                fileArray.Add(CreateFileItem("doc", "house_title_scan", "/Images/Doc_Title.png"));
                fileArray.Add(CreateFileItem("xls", "house_title_pic", "/Images/Doc_Excel.png"));
                fileArray.Add(CreateFileItem("pdf", "law_paper_upload", "/Images/Doc_PDF.png"));
                return fileArray;
            }

            private static JObject CreateFileItem(string fileType, string fileName, string picPath)
            {
                JObject jo = new JObject();
                // All fields are JSON strings, including the size, matching the string-only values
                // stored elsewhere in this class.
                jo.Add("filetype", fileType);
                jo.Add("fname", fileName);
                jo.Add("fsize", "0");
                jo.Add("md5", "");
                jo.Add("picpath", picPath);
                return jo;
            }

            /// <summary>
            /// 默认附件管理参数
            /// </summary>
            private static JObject CreateFileManageArgs()
            {
                // Three upload sections share one shape from CreateUploadDefine and differ only in
                // their title. The empty ext places no extension into the defaults.
                JObject joDefine = new JObject();
                joDefine.Add("uploadDefine", CreateUploadDefine("选择文件"));
                joDefine.Add("picDefine", CreateUploadDefine("选择文档"));
                joDefine.Add("scanDefine", CreateUploadDefine("选择文档"));
                JObject joInit = new JObject();
                // The form, field, flow and node ids all start at "0".
                joInit.Add("sFormId", "0");
                joInit.Add("fieldId", "0");
                joInit.Add("flowId", "0");
                joInit.Add("nodeId", "0");
                JObject joAttach = new JObject();
                joAttach.Add("AttachType", "wps_img");
                joAttach.Add("sFormId", "wps_img");
                JObject joDoc = new JObject();
                joDoc.Add("docTitle", "WPS高级编辑器");
                joDoc.Add("imgPath", "\\Wps\\add_img.png");
                // The document section points at law_paper_upload, the last entry built by
                // CreateFileList.
                joDoc.Add("fieldName", "law_paper_upload");
                joDoc.Add("editorName", "WPS高级编辑器");
                joDoc.Add("docReadOnly", "0");
                JObject jo = new JObject();
                jo.Add("InitUploadDefineInfo", joDefine);
                jo.Add("InitArgs", joInit);
                jo.Add("AttachArgs", joAttach);
                jo.Add("docArgs", joDoc);
                return jo;
            }

            private static JObject CreateUploadDefine(string title)
            {
                JObject jo = new JObject();
                jo.Add("title", title);
                jo.Add("description", "只能上传指定类型文件");
                jo.Add("ext", "");
                return jo;
            }

            /// <summary>
            /// 默认附件提交参数
            /// </summary>
            private static JObject CreateFileSubmitManage()
            {
                JObject joArgs = new JObject();
                // Permission flags are the strings "true"/"false", not JSON booleans; by default
                // only viewing is allowed.
                joArgs.Add("allowAdd", "false");
                joArgs.Add("allowDelete", "false");
                joArgs.Add("allowView", "true");
                joArgs.Add("allowEdit", "false");
                JObject jo = new JObject();
                jo.Add("submitArgs", joArgs);
                return jo;
            }
        }
    }
}

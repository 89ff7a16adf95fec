/*
 * Lets a page in the embedded Chromium browser load and save a short list of environment pictures
 * for the current site. The page calls the two registered JavaScript functions, and each call
 * talks to the server through ServiceHelper. Results go back as script calls on the "main" frame.
 * Both handlers wrap their work between loading_init() and loading_close(), so the page's loading
 * indicator is always closed. Picture entries marked "pic|" are uploaded first, then all entries
 * are joined and saved under the GET_Quickapp_Editdata parameter, the same key that InitFrm reads
 * back.
 */
using Chromium;
using Chromium.Remote.Event;
using IxreDor.Common;
using IxreDor.Model;
using TalleRel.Model.Jsons.SetCompanyInfo;
using IxreDor.Model.Jsons.UploadImage;
using TalleRel.Model.Jsons.SetParameter;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IxreDor.BusinessLogic
{
    public class SetEnvironmentPictures : JSObject
    {
        /// <summary>
        /// Host form whose Chromium control runs every script call made by this object, so it must
        /// be set before either handler can run.
        /// </summary>
        private frmMain pForm;

        /// <summary>
        /// Registers InitFrm and SetEnvironmentPic as functions of this JavaScript object under the
        /// same names, so page script can call them.
        /// </summary>
        internal SetEnvironmentPictures(frmMain parentForm)
        {
            pForm = parentForm;

            AddFunction("InitFrm").Execute += new CfrV8HandlerExecuteEventHandler(InitFrm);
            AddFunction("SetEnvironmentPic").Execute += new CfrV8HandlerExecuteEventHandler(SetEnvironmentPic);

        }

        /// <summary>
        /// Loads the saved edit data for the current site and passes the whole JSON reply to the
        /// page's setEditScreen. Nothing is sent to the page when the reply's success flag is false
        /// or an exception is logged.
        /// </summary>
        private void InitFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                this.pForm.Chromium.ExecuteJavascript("loading_init();");
                string functionName = "GET_Quickapp_Editdata";
                string returnData = ServiceHelper.GetParameter(PublicData.Instance.InitData.WebSiteID, new string[] { functionName });
                JObject jsonobj = (JObject)JsonConvert.DeserializeObject(returnData);
                if (Convert.ToBoolean(jsonobj["success"]))
                {
                    this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Format("setEditScreen({0});", returnData));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("InitFrm", ex);
            }
            finally
            {
                this.pForm.Chromium.ExecuteJavascript("loading_close();");
            }
        }

        /// <summary>
        /// Takes one JSON string array from the page, resolves each slot to a stored value, joins
        /// the slots with "|" and saves the result. The page's loading_err gets an empty string on
        /// success or a failure message otherwise; loading_close runs in finally, even after the
        /// early returns.
        /// </summary>
        private void SetEnvironmentPic(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strpictureinfo = string.Empty;
            this.pForm.Chromium.ExecuteJavascript("loading_init();");
            // With no usable argument this stays five nulls, so every slot becomes "" and the
            // saved value trims down to an empty string.
            string[] strinfo = new string[5];
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                strpictureinfo = e.Arguments[0].ToString();
                strinfo = JsonConvert.DeserializeObject<string[]>(strpictureinfo);
            }
            string returnstrs = string.Empty;
            string[] retStrs = new string[5];

            try
            {
                for (int i = 0; i < strinfo.Count(); i++)
                {
                    if (!string.IsNullOrWhiteSpace(strinfo[i]))
                    {
                        // Entry format is a tag, then "|" and the payload, ending in a file
                        // extension. Only the "pic|" tag triggers an upload.
                        string f = strinfo[i].Substring(0, 4);
                        if (f.Equals("pic|"))
                        {
                            string serverpath = string.Empty;
                            string fileex = "";
                            // Example: "pic|QUJD.png" gives fileex ".png", then "pic|QUJD", and
                            // after the first "|" the Base64 payload "QUJD".
                            int lastindex = strinfo[i].LastIndexOf(".");//最后一个.的位置
                            fileex = strinfo[i].Substring(lastindex, strinfo[i].Length - lastindex);//扩展名
                            strinfo[i] = strinfo[i].Substring(0, lastindex);//去除扩展名
                            int tindex = strinfo[i].IndexOf("|");
                            string imgbase64 = strinfo[i].Substring(tindex + 1);
                            // The first failed upload ends the whole call: nothing is saved and
                            // the page receives the failure message.
                            if (UploadImg(imgbase64, fileex, out serverpath))
                            {
                                retStrs[i] = serverpath;//图片上传后，保存到数据库的路径和扩展名；
                            }
                            else
                            {
                                this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Format("loading_err({0});", JsonConvert.SerializeObject("更新失败")));
                                return;
                            }
                        }
                        else
                        {
                            // Entries without the tag are kept as they are, minus the part from
                            // the last "." on. For example, "img/a.jpg" becomes "img/a".
                            int index = strinfo[i].LastIndexOf(".");//最后一个.的位置
                            strinfo[i] = strinfo[i].Substring(0, index);
                            retStrs[i] = strinfo[i];
                        }
                    }
                    else
                    {
                        retStrs[i] = "";
                    }
                }
                // retStrs always has five slots, so this branch always runs.
                if (retStrs.Count() > 0)
                {
                    // Each slot adds its value and a "|", and empty slots add just the "|". For
                    // example, ["S","img/a","","",""] builds "S|img/a||||", and TrimEnd later
                    // turns this into "S|img/a". Trailing empty slots are dropped, but empty slots
                    // in the middle keep their places.
                    foreach (string r in retStrs)
                    {
                        if (string.IsNullOrWhiteSpace(r))
                        {
                            returnstrs = returnstrs + "|";
                        }
                        else
                        {
                            returnstrs = returnstrs + r + "|";
                        }
                    }
                    List<SetParameterInfoTypeAndValue> settings = new List<SetParameterInfoTypeAndValue>();
                    settings.Add(new SetParameterInfoTypeAndValue()
                    {
                        key = "GET_Quickapp_Editdata",
                        value = returnstrs.TrimEnd(new Char[] { '|' })
                    });
                    SetParameterRquestModel request = new SetParameterRquestModel()
                    {
                        siteid = PublicData.Instance.InitData.WebSiteID,
                        settings = settings
                    };

                    SetParaResultModel data = (SetParaResultModel)ServiceHelper.SetParameter(request);
                    if (data.success)
                    {
                        // An empty message passed to loading_err is how the page is told the save
                        // succeeded.
                        this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Format("loading_err({0});", JsonConvert.SerializeObject("")));
                        return;
                    }
                    else
                    {
                        this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Format("loading_err({0});", JsonConvert.SerializeObject("更新失败")));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("SetEnvironmentPic", ex);
                this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Format("loading_err({0});", JsonConvert.SerializeObject("更新失败")));
            }
            finally
            {
                this.pForm.Chromium.ExecuteJavascript("loading_close();");
            }
        }

        /// <summary>
        /// Uploads one Base64 image for the current site. It returns true with a full URL in
        /// serverPath, or false with an empty serverPath when the service reports failure or
        /// throws. Every path assigns the out parameter.
        /// </summary>
        private bool UploadImg(string imgBase64, string fileex, out string serverPath)
        {
            try
            {
                UploadImgResult data = (UploadImgResult)ServiceHelper.UploadImg(fileex, PublicData.Instance.InitData.WebSiteID, imgBase64);
                // Each successful upload call waits half a second before its result is checked, so
                // saving several pictures takes at least that long per picture.
                Thread.Sleep(500);
                if (data.success)
                {
                    // Backslashes in the returned relative path become forward slashes before it
                    // is appended to the site's QuickApp server URL.
                    data.imgurl = data.imgurl.Replace("\\", "/");
                    serverPath = PublicData.Instance.InitData.QuickApp_Server_URL + data.imgurl;
                    return true;
                }
                else
                {
                    serverPath = "";
                    return false;
                }
            }
            catch (Exception ex)
            {
                serverPath = "";
                ErrorLog.AddDebug("下载编辑图片失败", ex);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Lets the user pick several PNG or JPG files and converts each one of up to 30721111
        /// bytes to Base64. For each larger file the page's loading_err gets a size message, and
        /// the loop goes on with the other files. It returns true whether or not the dialog was
        /// confirmed.
        /// </summary>
        public bool ChooseImgFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = "(图片文件)|*.png;*.jpg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] filePaths = openFileDialog.FileNames;
                string[] filePaths2 = new string[filePaths.Length];
                string[] imgBase64s = new string[filePaths.Length];
                JObject imagerecombinterfaceparam = new JObject(
                    new JProperty("restWebServiceKey", "<REST_WEB_SERVICE_KEY>"),
                    new JProperty("imageType", "png")
                    );
                for (int i = 0; i < filePaths2.Count(); i++)
                {
                    // Each selected path is resolved to a full path before its size is read.
                    filePaths2[i] = Path.GetFullPath(filePaths[i]);
                    FileInfo fileInfo = new FileInfo(filePaths2[i]);
                    bool size = fileInfo.Length <= 30721111L;
                    if (size)
                    {
                        imgBase64s[i] = FileToBase64(filePaths2[i]);
                    }
                    else
                    {
                        this.pForm.Chromium.Browser.GetFrame("main").ExecuteJavaScript(string.Format("loading_err({0});", JsonConvert.SerializeObject("图片大于30k,请重新选择.")));
                    }
                }
            }
            // The dialog is disposed on both the OK and the cancel path.
            openFileDialog.Dispose();
            return true;
        }

        /// <summary>
        /// 图片文件转base64字符串
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static string FileToBase64(string filepath)
        {
            string str = "";
            FileStream stream = null;
            try
            {
                FileInfo fileInfo = new FileInfo(filepath);
                stream = new FileStream(filepath, FileMode.Open);
                // The buffer is sized to the file length, and one Read call fills it.
                byte[] buffur = new byte[fileInfo.Length];
                int readlength = stream.Read(buffur, 0, buffur.Length);
                stream.Flush();
                // An empty file reads zero bytes, so it returns "". An open or read exception is
                // logged and also returns "".
                if (readlength > 0) str = Convert.ToBase64String(buffur);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("图片文件转Base64出错。", ex);
            }
            finally
            {
                // Closing in finally releases the file handle even when reading throws.
                if (stream != null) stream.Close();
            }
            return str;
        }
    }
}

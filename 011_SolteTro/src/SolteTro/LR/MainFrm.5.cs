/*
 * Builds outgoing chat content and runs the capture workflow for the main form. QueueRequest puts
 * a send command on TaskList unless an equal request is already queued. ExtractImages swaps local
 * image paths in message HTML for numbered placeholders and records the real paths on the
 * NSendData. RebuildHtml later replaces those same numbered placeholders with the first
 * comma-separated part of each stored value. The capture handlers save a screenshot as a JPEG
 * under My Pictures, delete captures older than seven days, and insert the new image into
 * htmlEditor. The input handlers keep the current session id and draft HTML in the shared
 * PublicData.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Text.RegularExpressions;
using mshtml;
using SHDocVw;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.Services.Protocols;
using SolteTro.LR.CaptureTool;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Resources;
using WeiXin.Config;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        private void QueueRequest(string sid, string stype, string otherdata)
        {
            try
            {
                // A request is queued only when sid, stype and otherdata are all non-empty;
                // otherwise nothing happens.
                if (!string.IsNullOrEmpty(sid))
                {
                    if (!string.IsNullOrEmpty(stype) && !string.IsNullOrEmpty(otherdata))
                    {
                        var request = new HttpRequestPM();

                        request.sid = sid;
                        request.cmd = Scp.SendMessageAsync.ToString();
                        // Packs the type and the payload into one field, so "text" and "hi" become
                        // "text|hi".
                        request.otherdata = string.Concat(stype, "|", otherdata);

                        // Equality is decided by TaskList.Contains on HttpRequestPM, so a matching
                        // request already waiting stops this one from being added.
                        var has = TaskList.Contains(request);

                        if (has)
                        {
                            return;
                        }
                        else
                        {
                            TaskList.Add(request);
                        }
                    }
                }


            }
            catch (Exception exp)
            {
                // Failures are logged and not rethrown, so the caller never learns whether the
                // request was queued.
                LogException(exp);
            }
        }
        /// <summary>
        /// Returns true only when at least one existing image file was found. Only in that case are
        /// smail.smailpic and smail.html updated, and htmlmsg itself is rewritten.
        /// </summary>
        private bool ExtractImages(ref NSendData smail, ref string htmlmsg)
        {
            try
            {
                var smailpictureList = new Hashtable();
                var imglist = new ArrayList();

                var m = Regex.Match(htmlmsg, "<img(.?)src=(\"|//'|'|//\"|去|//')(.?)(\"|//'|'|//\"|去|//')(.?)>", RegexOptions.IgnoreCase);

                // Collects each distinct group-1 capture once, so repeated references to the same
                // image become one entry.
                while (m.Success)
                {
                    var has = imglist.Contains(m.Groups[1].ToString());

                    if (!has)
                    {
                        imglist.Add(m.Groups[1].ToString());
                    }

                    m = m.NextMatch();
                }

                if (imglist.Count > 0)
                {
                    for (int i = 0; i < imglist.Count; i++)
                    {
                        var templist = imglist[i] as string;

                        // Strips one leading character at a time while the prefix is still
                        // present, leaving a value that can be URL-decoded into a file path.
                        while (templist.StartsWith(@"file:\\\\\\\\") && templist.Length > 1)
                        {
                            templist = templist.Substring(1);
                        }

                        var f = new FileInfo(HttpUtility.UrlDecode(templist));

                        // Keeps a reference only if the file exists and ends in .png, .jpg, .gif
                        // or .jpeg, compared without regard to case.
                        if (f.Exists && (string.Equals(f.Extension, ".png", StringComparison.OrdinalIgnoreCase) || string.Equals(f.Extension, ".jpg", StringComparison.OrdinalIgnoreCase) || string.Equals(f.Extension, ".gif", StringComparison.OrdinalIgnoreCase) || string.Equals(f.Extension, ".jpeg", StringComparison.OrdinalIgnoreCase)))
                        {
                            // Keyed by the prefixed original capture, so the later Replace finds
                            // the text exactly as it appears in htmlmsg.
                            smailpictureList.Add(string.Concat(@"file:\\\\\", imglist[i]), f.FullName);
                        }
                        else
                        {
                            // Any reference that fails the check is removed from htmlmsg with this
                            // pattern, so it is never sent.
                            htmlmsg = Regex.Replace(htmlmsg, string.Concat("<img src=(\"|//'|去|//![CDATA[", templist), "", RegexOptions.IgnoreCase);
                        }
                    }
                }

                if (smailpictureList != null && smailpictureList.Count > 0)
                {
                    var index = 0;
                    var nsmailpictureList = new Hashtable();

                    // Numbers placeholders from 0 in key order. With two images, the first key
                    // becomes placeholder 0 and the second becomes placeholder 1, and each number
                    // maps to its file's full path.
                    foreach (var key in smailpictureList.Keys)
                    {
                        htmlmsg = htmlmsg.Replace(key as string, string.Concat(@"file:\\\\\\", index, LookupById(1013522)));
                        nsmailpictureList.Add(string.Concat(@"file:\\\\\\", index.ToString()), smailpictureList[key]);

                        index++;
                    }

                    if (nsmailpictureList.Count > 0)
                    {
                        smail.smailpic = nsmailpictureList;
                        smail.html = htmlmsg;

                        return true;
                    }

                    return false;
                }

                return false;
            }
            catch (Exception exp)
            {
                LogHelper.WriteMsg("处理消息(图片)：" + exp.ToString());
                return false;
            }

        }
        /// <summary>
        /// Works on the placeholders that ExtractImages wrote, so it needs smail.smailpic filled in
        /// by that method. If anything fails, it returns the HTML as far as it got.
        /// </summary>
        private string RebuildHtml(NSendData smail)
        {
            var htmlmeg = smail.html;

            try
            {
                var pics = 0;

                // The counter increases once per entry in enumeration order, so the entry seen
                // third fills placeholder 2.
                foreach (DictionaryEntry item in smail.smailpic)
                {
                    // For a value such as "a,b", only "a" is put into the HTML.
                    var b = item.Value.ToString().Split(',');
                    var framatxt = string.Empty;

                    if (b.Length > 0)
                    {
                        framatxt = b[0];
                    }
                    else
                    {
                        framatxt = "";
                    }

                    htmlmeg = htmlmeg.Replace(string.Concat(@"file:\\\\\\", pics, LookupById(1013522)), framatxt);

                    pics++;
                }

                return htmlmeg;

            }
            catch (Exception exc)
            {
                LogHelper.WriteMsg("处理消息(图片2)：" + exc.ToString());
                return htmlmeg;
            }
        }
        /// <summary>
        /// Passes the click on to StopButton so its own Click handlers do the work.
        /// </summary>
        private void OnStopButtonClick(object sender, EventArgs e)
        {
            try
            {
                StopButton.PerformClick();
            }
            catch (Exception exp)
            {
                LogHelper.WriteMsg("处理消息(表情)：" + exp.ToString());
            }
        }
        /// <summary>
        /// Saves the active session id and the editor's current HTML so other code can see which
        /// session has a draft.
        /// </summary>
        private void OnInputEntered(object sender, EventArgs e)
        {
            try
            {
                ((PublicData)GetPublicData()).currentinputid = ((PublicData)GetPublicData()).currentsessionid;
                ((PublicData)GetPublicData()).currentinputmsg = (string)GetHtml(htmlEditor);
            }
            catch (Exception exp)
            {
                LogHelper.WriteMsg("onload：" + exp.ToString());
            }
        }
        /// <summary>
        /// Resets both draft fields to null when the input is cleared.
        /// </summary>
        private void OnInputCleared(object sender, EventArgs e)
        {
            try
            {
                ((PublicData)GetPublicData()).currentinputid = null;
                ((PublicData)GetPublicData()).currentinputmsg = null;
            }
            catch (Exception exp)
            {
                LogHelper.WriteMsg("onclose：" + exp.ToString());
            }
        }
        /// <summary>
        /// Passes the click on to StartButton in the same way.
        /// </summary>
        private void OnStartButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.StartButton.PerformClick();
            }
            catch (Exception exp)
            {
                LogHelper.WriteMsg("表情点击：" + exp.ToString());
            }
        }
        private void OnCaptureClick(object sender, EventArgs e)
        {
            try
            {
                CaptureScreen();
            }
            catch (Exception exp)
            {
                LogHelper.WriteMsg("全屏截图点击：" + exp.ToString());
            }
        }
        /// <summary>
        /// If a WeiXin server is configured and the current session is a WeiXin session, the
        /// capture goes to ProcessCapturedMedia instead. Otherwise the local capture dialog is
        /// shown. Any exception here is discarded without logging.
        /// </summary>
        private void CaptureScreen()
        {
            var capture = default(CaptureImageTool);
            var path = string.Empty;

            try
            {
                if (string.IsNullOrEmpty((string)GetWeixinServer(GetPublicData())) || !IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid))
                {
                    capture = new CaptureImageTool();

                    if (capture.ShowDialog(this) == DialogResult.OK && GetCapturedImage(capture) != null)
                    {
                        // The folder path is built from My Pictures, two looked-up segments and
                        // the remote service info, and is created if it is missing.
                        path = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), LookupById(37790), GetRemoteServiceInfo(), LookupById(969724));

                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }

                        var rootPath = new DirectoryInfo(path);

                        var imgs = rootPath.GetFiles();

                        for (var i = 0; i < imgs.Length; i++)
                        {
                            var f = imgs[i];

                            var idate = f.CreationTime;

                            // Prunes the folder before saving. A file created eight days ago fails
                            // the seven-day test and is deleted, while one created six days ago is
                            // kept.
                            if (idate.AddDays(7) < DateTime.Now)
                            {
                                File.Delete(f.FullName);
                            }
                        }

                        // The tick count gives each capture its own file name, followed by a
                        // looked-up suffix.
                        path = string.Concat(path, DateTime.Now.Ticks, LookupById(59204));

                        ((Image)GetCapturedImage(capture)).Save(path, ImageFormat.Jpeg);

                        // Switches the editor to HTML before the picture is inserted at the saved
                        // path.
                        ConvertEditorToHtml(htmlEditor);
                        InsertPictureIntoEditor(htmlEditor, path);
                    }

                    // Makes the form fully opaque again whether or not a capture was taken.
                    Opacity = 100;
                }
                else
                {
                    ProcessCapturedMedia(WeiXin.Config.ConfigModel.MediaType.image, 2);
                }

                return;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the capture form's closing. The sender must be a CaptureImageTool, and the event
        /// arguments are never read. When an image exists, it runs the same prune, save and insert
        /// steps as CaptureScreen's local path.
        /// </summary>
        private void CleanOldCaptures(object r, CancelEventArgs e)
        {
            var path = string.Empty;

            try
            {
                var captureform = (CaptureImageTool)r;

                if (captureform.Image != null)
                {
                    path = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), LookupById(37790), GetRemoteServiceInfo(), LookupById(969724));

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    var rootPath = new DirectoryInfo(path);

                    var nimgs = rootPath.GetFiles();

                    for (var k = 0; k < nimgs.Length; k++)
                    {
                        var f = nimgs[k];
                        var idate = f.CreationTime;

                        // Applies the same seven-day creation-time rule as CaptureScreen.
                        if (idate.AddDays(7) < DateTime.Now)
                        {
                            File.Delete(f.FullName);
                        }
                    }

                    path = string.Concat(path, DateTime.Now.Ticks, LookupById(59204));

                    // Saves as JPEG no matter what extension the looked-up suffix supplies.
                    captureform.Image.Save(path, ImageFormat.Jpeg);

                    ConvertEditorToHtml(htmlEditor);
                    InsertPictureIntoEditor(htmlEditor, path);
                }
            }
            catch (Exception exp)
            {
                // Errors are logged and the form is still allowed to close.
                LogHelper.WriteMsg("截图关闭：" + exp.ToString());
            }
        }
    }
}

/*
 * Sends a reply into the current chat session, either as text or as an image that is picked from
 * disk or captured from the screen. AddNetResourceMessage reads the session's data row to get the
 * two wxid values. It then either hands off to AddWeiXinMessage when PublicData.msgsendmode is 1,
 * or sends at once through Publicsl, casting sender to the message or media object.
 * AddWeiXinMessage instead shows the item in the chat content and queues an HttpRequestPM in
 * TaskList. Both capture paths save PNG files into the same folder for each dataguid, after first
 * deleting files there that are older than seven days.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web;
using System.Xml.Serialization;
using WinFormHelper.HelperClass;
using SolteTro.LR.DataTool;
using SolteTro.LR.CaptureTool;
using SolteTro.LR.WeiXinService;
using SRFramework4.HelperClass;
using WS_ALPHA.WS_YGJK.PrintClass;
using LRFramework4.FormBase;
using WeiXin.Models;
using WeiXin.Editor;
using WeiXin.Config;

namespace SolteTro.LR
{
    #region 抓拍图片/数据资源管理器
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        #region 新增一条微信信息
        /// <summary>
        /// 新增一条微信信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="mdtype">媒体类型枚举标记</param>
        private void AddWeiXinMessage(Object sender, int mdtype, String seconduserwxid, String wefirguestwxid)
        {
            try
            {
                HttpRequestPM hrp;
                // mdtype 1 picks an image file and 2 captures the screen, and both are sent as a
                // file path with item code 107. mdtype 0 is text, and any other value does
                // nothing.
                if (mdtype == 1 || mdtype == 2)
                {
                    #region 图片类型-回复
                    String filepath = String.Empty;
                    if (mdtype == 1)
                    {
                        OpenFileDialog ofd = new OpenFileDialog();
                        ofd.Filter = "图形文件 (.png)|*.png|图形文件 (.jpg)|*.jpg|图形文件 (.jpeg)|*.jpeg|图形文件 (.bmp)|*.bmp|图形文件 (.tiff)|*.tiff|图形文件 (.gif)|*.gif";
                        // The dialog reopens until the chosen file is at most 2097152 bytes (2 ×
                        // 1024 × 1024); a 3,000,000-byte file shows the warning and reopens it.
                        // Cancelling returns without sending.
                        while (true)
                        {
                            if (ofd.ShowDialog() != DialogResult.OK)
                                return;
                            FileInfo fi = new FileInfo(ofd.FileName);
                            if (fi.Length <= 2097152L)
                            {
                                filepath = ofd.FileName;
                                break;
                            }
                            MessageBox.Show("图片大小不能超过2M!");
                        }
                    }
                    else
                    {
                        CaptureImageTool captureImageTool1 = new CaptureImageTool();
                        if (captureImageTool1.ShowDialog(this) != DialogResult.OK)
                        {
                            // Restores the form's opacity before leaving on the cancel path; the
                            // same reset follows a completed capture below.
                            this.Opacity = 100;
                            return;
                        }
                        // If the capture yields no image, filepath stays empty and the File.Exists
                        // check below ends the method.
                        if (captureImageTool1.image != null)
                        {
                            filepath = String.Concat(Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures), "\\Captures\\", PublicData.dataguid, "\\Net_Res\\Cop\\");
                            if (!Directory.Exists(filepath)) Directory.CreateDirectory(filepath); //若文件夹不存在则新建文件夹
                            DirectoryInfo d = new DirectoryInfo(filepath);
                            FileInfo[] pics = d.GetFiles();
                            FileInfo[] f = pics;
                            // Any file in the capture folder created more than seven days ago is
                            // deleted before the new capture is written.
                            for (int i = 0; i < f.Length; i++)
                            {
                                DateTime ticks1 = f[i].CreationTime;
                                if (ticks1.AddDays(7) < DateTime.Now)
                                {
                                    Publicsl.DeleteFile(f[i].FullName);
                                }
                            }
                            // The name is the current tick count plus ".png", so each capture gets
                            // its own file unless two saves fall in the same tick.
                            filepath = String.Concat(filepath, DateTime.Now.Ticks, ".png");
                            captureImageTool1.image.Save(filepath, ImageFormat.Png);
                        }
                        this.Opacity = 100;
                    }
                    // Catches both a capture that produced no file and a chosen file that no
                    // longer exists.
                    if (!File.Exists(filepath))
                        return;
                    // The item is appended to the local chat view, with a new GUID and the current
                    // time, before the send request is merely queued.
                    SetChatContent(GetChatContent() + Publicsl.CreateChatItem(107, filepath, Guid.NewGuid().ToString(), DateTime.Now));
                    hrp = new HttpRequestPM();
                    hrp.sid = PublicData.Instance.currentsessionid;
                    hrp.cmd = global::WS_ALPHA.Properties.Resources.H_20000024SE_Send;
                    hrp.otherdata = new object[] { seconduserwxid, wefirguestwxid, 107, filepath };
                    // A request already in TaskList is not added twice; whether a new instance
                    // counts as present depends on HttpRequestPM's equality.
                    if (!TaskList.Contains(hrp))
                    {
                        TaskList.Add(hrp);
                    }
                    #endregion
                }
                else if (mdtype == 0)
                {
                    #region 文字类型-回复
                    ResponseMessageWebBrowser rmwb = new ResponseMessageWebBrowser(seconduserwxid);
                    rmwb.ShowDialog(this);
                    // Both results must be non-empty. ResultValue1 is converted for the local
                    // display, while ResultValue is what is queued with code 102.
                    if (String.IsNullOrEmpty(rmwb.ResultValue) || String.IsNullOrEmpty(rmwb.ResultValue1))
                        return;
                    SetChatContent(GetChatContent() + Publicsl.CreateChatItem(102, Publicsl.returntrueString(rmwb.ResultValue1), Guid.NewGuid().ToString(), DateTime.Now));
                    hrp = new HttpRequestPM();
                    hrp.sid = PublicData.Instance.currentsessionid;
                    hrp.cmd = global::WS_ALPHA.Properties.Resources.H_20000020F_Send;
                    hrp.otherdata = new object[] { seconduserwxid, wefirguestwxid, 102, rmwb.ResultValue };
                    if (!TaskList.Contains(hrp))
                    {
                        TaskList.Add(hrp);
                    }
                    #endregion
                }
            }
            catch (Exception er)
            {
                // Any exception from the dialogs, file access or queuing is shown in full in a
                // message box, and nothing further is sent.
                MessageBox.Show("请求异常!" + er.ToString());
            }
        }
        #endregion

        #region 新增一个网络资源信息
        /// <summary>
        /// 新增一个网络资源信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mdtype"></param>
        private void AddNetResourceMessage(Object sender, int mdtype)
        {
            try
            {
                // Returns without a message when no session is current, its row is not found, or
                // either wxid is empty.
                if (PublicData.Instance.currentsessionid == null) return;
                DataRow dr = Publicsl.GetDataSourceBySessionId(PublicData.Instance.ods, PublicData.Instance.currentsessionid);
                if (dr == null) return;
                String seconduserwxid = dr["seconduserwxid"].ToString();
                String wefirguestwxid = dr["wefirguestwxid"].ToString();
                if (String.IsNullOrEmpty(seconduserwxid) || String.IsNullOrEmpty(wefirguestwxid)) return;
                // In send mode 1 the queued path is used; sender is passed along, but
                // AddWeiXinMessage does not read it.
                if (PublicData.msgsendmode == 1)
                {
                    AddWeiXinMessage(sender, mdtype, seconduserwxid, wefirguestwxid);
                    return;
                }
                MsgType ms;
                ConfigModel.MediaType md;
                if (mdtype == 0)
                {
                    // In direct mode sender itself carries the content: a MsgType for text and a
                    // ConfigModel.MediaType for codes 1 and 2. A sender of another type throws,
                    // and the catch below reports it.
                    ms = (MsgType)sender;
                    Publicsl.SendWeiXinMsg(seconduserwxid, wefirguestwxid, ms);
                    return;
                }
                if (mdtype != 1 && mdtype != 2) return;
                md = (ConfigModel.MediaType)sender;
                if (mdtype == 1)
                {
                    // mdtype 1 sends the media object with an empty path, while mdtype 2 falls
                    // through to capture and passes the saved file.
                    Publicsl.SendWeiXinMedia(seconduserwxid, wefirguestwxid, md, "");
                    return;
                }
                #region 抓图之后的操作
                CaptureImageTool captureImageTool1 = new CaptureImageTool();
                // If the capture is cancelled or yields no image, nothing is sent, and only the
                // opacity reset below runs.
                if (captureImageTool1.ShowDialog(this) == DialogResult.OK && captureImageTool1.image != null)
                {
                    #region 网络资源
                    String capfilm = String.Concat(Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures), "\\Captures\\", PublicData.dataguid, "\\Net_Res\\Cop\\");
                    if (!Directory.Exists(capfilm))
                    {
                        Directory.CreateDirectory(capfilm);
                    }
                    DirectoryInfo dp = new DirectoryInfo(capfilm);
                    FileInfo[] filenets = dp.GetFiles();
                    for (int i = 0; i < filenets.Length; i++)
                    {
                        DateTime ticks1 = filenets[i].CreationTime;
                        if (ticks1.AddDays(7) < DateTime.Now)
                        {
                            Publicsl.DeleteFile(filenets[i].FullName);
                        }
                    }
                    capfilm = String.Concat(capfilm, DateTime.Now.Ticks, ".png");
                    captureImageTool1.image.Save(capfilm, ImageFormat.Png);
                    Publicsl.SendWeiXinMedia(seconduserwxid, wefirguestwxid, md, capfilm);
                    #endregion
                }
                // Opacity is restored whether or not the capture was saved and sent.
                this.Opacity = 100;
                #endregion
            }
            catch (Exception er)
            {
                MessageBox.Show("请求异常!" + er.ToString());
            }
        }
        #endregion
    }
    #endregion
}

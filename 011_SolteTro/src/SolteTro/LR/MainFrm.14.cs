/*
 * Decides how to deliver a text message, a media template or a screenshot to the chat of the
 * current session. It looks up that session's row and reads two identifiers from it. If either
 * identifier is blank, only recognised visitor sources that have a msgid continue, and they go to
 * the sync workflow with a looked-up key in place of busid. Otherwise a matching column value or
 * wx mode 1 also routes to sync, and the remaining calls send directly according to types.
 * Screenshots are saved as JPEG under My Pictures, and files there older than seven days are
 * deleted first.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;

namespace SolteTro.LR
{
    /// <summary>
    /// 界面主窗体类
    /// </summary>
    public partial class MainFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 按当前会话的访客来源同步、发送消息或截图
        /// </summary>
        /// <param name="objValue"></param>
        /// <param name="types"></param>
        private void ProcessCapturedMedia(object objValue, int types)
        {
            DataRow dr;
            string msgid = null, busid = null;
            WeiXin.Models.MsgType objMsgType;
            WeiXin.Config.ConfigModel.MediaType objMediaType;
            SolteTro.LR.CaptureTool.CaptureImageTool captureTool;
            string savePath;
            DirectoryInfo saveDir;
            FileInfo[] files;
            DateTime fileTime;
            try
            {
                // Without a current session id there is no target chat, so the method returns
                // without doing anything.
                bool IscurrentWindow = ((PublicData)(GetPublicData())).currentsessionid != null;
                if (!IscurrentWindow) return;
                dr = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)(GetPublicData())).ods), ((PublicData)(GetPublicData())).currentsessionid);
                if (!(dr != null)) return;
                busid = (string)CheckStringValue(GetRowValue(dr, LookupById(16918)));
                msgid = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));

                // The visitor checks run in order and the first match wins, so a row that
                // satisfies several of them uses the earliest. Rows that match none, or that have
                // no msgid, return silently.
                if (IsNullOrEmptyText(busid) || IsNullOrEmptyText(msgid))
                {
                    if (IsXstVisitor2(dr) && !IsNullOrEmptyText(msgid))
                    {
                        RunSyncWorkflow(objValue, types, (string)LookupById(1021088), msgid);
                        return;
                    }
                    if (IsByteDanceTgVisitorRow(dr) && !IsNullOrEmptyText(msgid))
                    {
                        RunSyncWorkflow(objValue, types, (string)LookupById(1021122), msgid);
                        return;
                    }
                    if (IsSoGouTgVisitorRow(dr) && !IsNullOrEmptyText(msgid))
                    {
                        RunSyncWorkflow(objValue, types, (string)LookupById(1021160), msgid);
                        return;
                    }
                    if (IsUctgVisitorRow(dr) && !IsNullOrEmptyText(msgid))
                    {
                        RunSyncWorkflow(objValue, types, (string)LookupById(1021198), msgid);
                        return;
                    }
                    if (IsTxAdvertVisitorRow(dr) && !IsNullOrEmptyText(msgid))
                    {
                        // Unlike the branches above, this one has no return of its own and falls
                        // through to the shared return below, with the same effect.
                        RunSyncWorkflow(objValue, types, (string)LookupById(1021230), msgid);
                    }
                    return;
                }

                // Either this column match or wx mode 1 sends every kind of call through the sync
                // workflow, whatever the value of types.
                if (StringEquals(CheckStringValue(GetRowValue(dr, LookupById(17072))), LookupById(49934)))
                {
                    RunSyncWorkflow(objValue, types, busid, msgid);
                    return;
                }
                if (GetWxMode(GetPublicData()) == 1)
                {
                    RunSyncWorkflow(objValue, types, busid, msgid);
                    return;
                }

                // objValue is cast according to types. A mismatched object throws, and the catch
                // below only logs it.
                if (types == 0)
                {
                    objMsgType = (WeiXin.Models.MsgType)objValue;
                    SendTextMessage(busid, msgid, objMsgType);
                    return;
                }
                // Any types value other than 0, 1 or 2 is ignored.
                if (types != 1 && types != 2) return;

                objMediaType = (WeiXin.Config.ConfigModel.MediaType)objValue;
                if (types == 1)
                {
                    // For types 1 an empty path is passed, because there is no local file to
                    // attach.
                    SendMediaTemplate(busid, msgid, objMediaType, "");
                    return;
                }

                //截图发送
                captureTool = new SolteTro.LR.CaptureTool.CaptureImageTool();
                // The code continues only when the dialog returns OK and an image was captured. A
                // cancel skips straight to the opacity reset.
                if (ShowDialogWithOwner(captureTool, this) == DialogResult.OK && GetCapturedImage(captureTool) != null)
                {
                    savePath = (string)ConcatFourStrings(GetFolderPathOf(Environment.SpecialFolder.MyPictures), LookupById(37790), GetRemoteServiceInfo(), LookupById(969724));
                    if (!DirectoryExists(savePath))
                    {
                        CreateDirectoryPath(savePath);
                    }
                    saveDir = new DirectoryInfo(savePath);
                    files = (FileInfo[])ListDirectoryFiles(saveDir);
                    //清理七天前的截图
                    for (int i = 0; i < files.Length; i++)
                    {
                        fileTime = GetFileCreationTime(files[i]);
                        // A file created ten days ago has a creation time plus seven days that is
                        // earlier than now, so it is deleted. A file created three days ago is
                        // kept.
                        if (IsEarlierThan(fileTime.AddDays(7d), GetCurrentTime()))
                        {
                            DeleteFile(GetFileSystemFullName(files[i]));
                        }
                    }
                    // The current tick count and a looked-up suffix are appended to the folder
                    // path, so captures taken at different ticks get different names.
                    savePath = (string)ConcatText(savePath, GetCurrentTime().Ticks, LookupById(59204));
                    SaveImageAs(GetCapturedImage(captureTool), savePath, GetJpegFormat());
                    SendMediaTemplate(busid, msgid, objMediaType, savePath);
                }
                // Opacity is reset only on the screenshot path. The early returns and exceptions
                // above never reach this line.
                SetFormOpacity(this, 100d);
            }
            catch (System.Exception e)
            {
                // Every exception is logged with a prefix and none reaches the caller.
                LogDebug(ConcatStrings(LookupById(1021274), e.ToString()));
            }

        }
    }
}

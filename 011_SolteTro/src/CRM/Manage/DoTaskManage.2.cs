/*
 * Drives a task-processing form by loading a page of task records from a local SQLite store,
 * merging them into an accumulated list, selecting the task at the current position and then
 * loading its details. A media preview shows how many media files belong to the current task,
 * along with a thumbnail, and it is reloaded after the media manager dialog closes or after an
 * upload returns a response. Toolbar clicks are routed by button name through a name-to-number
 * table that is built once and kept in the shared LookupTables. Uploads either post local files
 * the user picks or first save a screen capture as JPEG, and both kinds go to the same upload URL
 * built from token, site, task and user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;
using mshtml;
using WeiXin;
using WeiXin.Common;
using System.Linq;
using System.IO;
using SolteTro.LR;
using SolteTro.LR.CaptureTool;

namespace CRM.Manage
{
    using CRM.Models;
    using CRM.Manage.DataManage;

    public partial class DoTaskManage : CRMFormBase
    {
        #region private method
        /// <summary>
        /// 加载任务数据列表
        /// </summary>
        private void LoadTaskList()
        {
            // The query is assembled from resource strings around the current user id, and a
            // non-empty DefaultSql replaces it entirely.
            string SqlStr = (string)CreateInstanceById(185572) + GetCurrentUserId() + (string)CreateInstanceById(539346);
            SqlStr += (string)CreateInstanceById(406850);

            if (!string.IsNullOrEmpty(DefaultSql))
            {
                SqlStr = DefaultSql;
            }

            List<TaskConfig> NewListData = new List<TaskConfig>();
            using (SQLiteCRMDbContext db = new SQLiteCRMDbContext())
            {
                // Count and page total come from the same query text as the fetch, and Get takes a
                // zero-based page index, hence PageIndex - 1.
                PagingInfo.DataCount = db.TaskConfigModel.Count(SqlStr);
                PagingInfo.PageCount = GetPageTotal2(db, PagingInfo.PageSize, PagingInfo.DataCount);

                NewListData = db.TaskConfigModel.Get(SqlStr, PagingInfo.PageIndex - 1, PagingInfo.PageSize);
            }

            // On the first page the accumulated list and position are reset, and because FirstRow
            // holds the total count, confirm is enabled only when more than one record matches
            // (e.g. a count of 3 against position 1).
            if (PagingInfo.PageIndex == 1)
            {
                FirstRow = PagingInfo.DataCount;
                PageIndex = 1;
                TaskConfigs = new List<TaskConfig>();

                if (FirstRow > PageIndex)
                {
                    ConfirmButton.Enabled = true;
                }
            }

            if (NewListData != null && NewListData.Count > 0)
            {
                // Records already present in TaskConfigs are skipped so a re-read page adds no
                // duplicates, with matching decided by TaskConfig's equality.
                foreach (var item in NewListData)
                {
                    if (TaskConfigs.Contains(item))
                    {
                        continue;
                    }

                    TaskConfigs.Add(item);
                }
            }

            // When the list has no entry at the current position (e.g. an empty result with
            // PageIndex 1), one of two messages is shown depending on whether DefaultSql was used,
            // and the form closes without selecting a task.
            if (TaskConfigs.Count < PageIndex)
            {
                if (string.IsNullOrEmpty(DefaultSql))
                {
                    MessageBox.Show((string)CreateInstanceById(539552));
                }
                else
                {
                    MessageBox.Show((string)CreateInstanceById(539526));
                }

                this.Close();
                return;
            }

            //默认选择当前序号的任务
            CurrentTaskConfig = TaskConfigs[PageIndex - 1];

            // LoadData runs only after CurrentTaskConfig has been taken from the list.
            LoadData();
        }

        /// <summary>
        /// 加载多媒体文件
        /// </summary>
        private void LoadMediaPreview()
        {
            // The box is reset to the placeholder icon with an empty Tag first, so a task without
            // media shows the icon and SelectAndUploadMedia finds no preview record.
            MediaPictureBox.Tag = null;
            MediaPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            MediaPictureBox.Image = IconImageList.Images[2];

            using (var db = new SQLiteCRMDbContext())
            {

                // A null id is treated as empty, and single quotes are doubled before the id is
                // placed inside the quoted filter.
                var count = db.MediaFileConfigModel.Count("TaskConfigID='" + (CurrentTaskConfig.TaskConfigID ?? string.Empty).Replace("'", "''") + "'");

                // With zero files the method returns early, leaving the upload button's enabled
                // state, image and text as they were.
                if (count <= 0)
                {
                    return;
                }

                HasChanges = true;
                UploadButton.Enabled = true;
                UploadButton.Image = IconImageList.Images[1];
                // The caption puts the file count between two resource strings, e.g. a count of 2
                // shows the number 2 between them.
                UploadButton.Text = (string)CreateInstanceById(5656) + count.ToString() + (string)CreateInstanceById(539572);

                var data = db.MediaFileConfigModel.Get((string)CreateInstanceById(539582));

                if (data == null || data.Count <= 0)
                {
                    return;
                }

                // The first returned record becomes the preview and is stored in Tag so a later
                // click can open it.
                MediaPictureBox.ImageLocation = (string)GetMediaFileUrl(data[0]);
                MediaPictureBox.Tag = data[0];
                MediaPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }

        /// <summary>
        /// 显示多媒体文件管理界面
        /// </summary>
        private void ShowMediaFileView()
        {
            MediaFileView view = new MediaFileView(CurrentTaskConfig.TaskConfigID, MediaFileConfigType.TaskConfig);
            view.ShowDialog();

            // The preview is reloaded after the modal dialog closes so that changes made there
            // show up.
            LoadMediaPreview();
        }

        #endregion

        #region Other method
        /// <summary>
        /// 工具按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToolButtonClick(object sender, EventArgs e)
        {
            // Only Button senders are handled, and any other control is ignored.
            if (sender == null || !(sender is Button))
            {
                return ;
            }


            string buttonName = (sender as Button).Name.ToString();

            int type;

            if (buttonName == null)
            {
                return;
            }

            // The name-to-number table is built on the first click and cached in LookupTables for
            // later clicks; a name not in the table returns without action.
            if (LookupTables.NameIdTable048 == null)
            {
                Dictionary<string, int> toolButtonMapping = new Dictionary<string, int>(6);
                toolButtonMapping.Add((string)CreateInstanceById(184228), 0);
                toolButtonMapping.Add((string)CreateInstanceById(419002), 1);
                toolButtonMapping.Add((string)CreateInstanceById(538356), 2);
                toolButtonMapping.Add((string)CreateInstanceById(538278), 3);
                toolButtonMapping.Add((string)CreateInstanceById(184600), 4);
                toolButtonMapping.Add((string)CreateInstanceById(538138), 5);
                LookupTables.NameIdTable048 = toolButtonMapping;
            }
            if (!LookupTables.NameIdTable048.TryGetValue(buttonName, out type))
            {
                return;
            }

            // The numbers serve only as keys for this switch, and each one maps to a single
            // action.
            switch (type)
            {
                case 0:
                    AddTaskConfig();
                    break;
                case 1:
                    ConfirmSave();
                    break;
                case 2:
                    MoveToNextTask();
                    break;
                case 3:
                    MoveToPreviousTask();
                    break;
                case 4:
                    ShowMediaFileView();
                    break;
                case 5:
                    UploadCapturedImage();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 预览当前图片，或添加本地多媒体文件
        /// </summary>
        private void SelectAndUploadMedia()
        {
            // Nothing happens while the upload button is disabled; LoadMediaPreview enables it
            // when the task has at least one media file.
            if (!UploadButton.Enabled)
            {
                return;
            }

            // When Tag holds a preview record, a click opens it for viewing if it is an image and
            // otherwise does nothing, and no file dialog is shown.
            if (MediaPictureBox.Tag is MediaFileConfig)
            {
                MediaFileConfig media = MediaPictureBox.Tag as MediaFileConfig;

                if (media.MediaTypeValue == MediaType.image)
                {
                    HtmlContentShow show = new HtmlContentShow((string)GetMediaFileUrl(media));
                    show.ShowDialog();
                }
                return;
            }

            //选择文件

            string[] fileNames = null;
            string url = "";
            string responseCode = "";
            OpenFileDialog ofd1 = new OpenFileDialog();
            //指定为多选模式
            ofd1.Multiselect = true;
            if (ofd1.ShowDialog() != DialogResult.OK) return;
            if (ofd1.FileNames == null) return;
            Dictionary<string, string> files = new Dictionary<string, string>();
            fileNames = ofd1.FileNames;
            // Files are keyed by their encoded name without extension, so two selected files with
            // the same base name keep only the later path.
            foreach (var item in fileNames)
            {
                string absolutePath = item;
                files[(string)EncodeEntity(Path.GetFileNameWithoutExtension(absolutePath))] = absolutePath;
            }

            if (files.Count <= 0) return;

            // The format placeholders are filled with token, site code, task id, the TaskConfig
            // type name, user id, user name and 1.
            url = string.Format(Global.UploadMediaFileUrl, GetCacheCRMToken(), GetSiteCode(), CurrentTaskConfig.TaskConfigID, MediaFileConfigType.TaskConfig.ToString(), GetCurrentUserId(), GetCurrentUserName(), 1);
            responseCode = HttpHelper.HttpPostFile(url, files, SolteTro.LR.PublicData.IsUseGlobalProxyValue);

            // An empty response ends silently, while any other response reloads the preview to
            // show the updated file count.
            if (string.IsNullOrEmpty(responseCode)) return;

            //更新

            LoadMediaPreview();

        }

        /// <summary>
        /// 截图并上传
        /// </summary>
        private void UploadCapturedImage()
        {
            // This uses the same guard as SelectAndUploadMedia, so capture is offered only while
            // the upload button is enabled.
            if (!UploadButton.Enabled)
            {
                return;
            }

            CaptureImageTool tool = new CaptureImageTool();
            if (tool.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // A capture tool that returned OK but produced no image ends the method here.
            if (GetCaptureImage(tool) == null)
            {
                return;
            }
            //保存到"我的图片"处
            String path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + (string)CreateInstanceById(539658);
            // The folder is created if it is missing, and files whose creation time is more than
            // seven days old are deleted before saving, e.g. one created eight days ago is
            // removed.
            Directory.CreateDirectory(path);
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] files = dir.GetFiles();
            foreach (var item in files)
            {
                var time= item.CreationTime;
                if (time.AddDays(7) < DateTime.Now)
                {
                    item.Delete();
                }
            }

            // The name starts with the current tick count, which keeps successive captures from
            // sharing a file name.
            string name = DateTime.Now.Ticks + (string)CreateInstanceById(539696);
            path = path + name + (string)CreateInstanceById(59204);
            Image img = (Image)GetCaptureImage(tool);
            img.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            string responseCode = string.Empty;
            string url = string.Format(Global.UploadMediaFileUrl, GetCacheCRMToken(), GetSiteCode(), CurrentTaskConfig.TaskConfigID, MediaFileConfigType.TaskConfig.ToString(), GetCurrentUserId(), GetCurrentUserName(), 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The key is the encoded name without extension, the same keying used for local files
            // picked in SelectAndUploadMedia.
            dic[(string)EncodeEntity(name)] = path;
            responseCode = WeiXin.Common.HttpHelper.HttpPostFile(url, dic, SolteTro.LR.PublicData.IsUseGlobalProxyValue);
            if (string.IsNullOrEmpty(responseCode))
            {
                return;
            }

            //更新

            LoadMediaPreview();
        }
        #endregion
    }
}

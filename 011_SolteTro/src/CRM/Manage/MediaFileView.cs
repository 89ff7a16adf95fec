// The attachments window of a CRM record (written from its callers, the task editor and the task run window): it
// lists the record's media files from the CRM store and adds (a file the user picks), removes and opens them.
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public partial class MediaFileView : Form
    {
        private readonly string dataCode;
        private readonly MediaFileConfigType dataCategory;
        private readonly ListBox fileList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "FileName" };
        private readonly ToolStrip toolStrip = new ToolStrip();

        /// <summary>The attachments of the record with this code (a task's id, a client's id) and kind.</summary>
        public MediaFileView(string dataCode, MediaFileConfigType dataCategory)
        {
            this.dataCode = dataCode ?? string.Empty;
            this.dataCategory = dataCategory;
            Text = "Media files";
            Width = 480;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            toolStrip.Items.Add("Add", null, (s, e) => AddFile());
            toolStrip.Items.Add("Remove", null, (s, e) => RemoveFile());
            toolStrip.Items.Add("Open", null, (s, e) => OpenFile());
            fileList.DoubleClick += (s, e) => OpenFile();
            Controls.Add(fileList);
            Controls.Add(toolStrip);
            LoadFiles();
        }

        /// <summary>Lists the record's files (deleted ones left out).</summary>
        private void LoadFiles()
        {
            using (var db = new SQLiteCRMDbContext())
                fileList.DataSource = db.MediaFileConfigModel.Get()
                    .Where(f => f.DataCode == dataCode && f.DataCategory == dataCategory && f.State >= 0).ToList();
        }

        /// <summary>Stores the file the user picks as an attachment of the record, for the sync to send.</summary>
        private void AddFile()
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                AddFile(dialog.FileName);
            }
        }

        internal void AddFile(string fileName)
        {
            using (var db = new SQLiteCRMDbContext())
            {
                db.MediaFileConfigModel.Add(new MediaFileConfig
                {
                    ID = Guid.NewGuid().ToString("N"), DataCode = dataCode, DataCategory = dataCategory, FileName = fileName,
                    // the task editor counts a record's files by MR_DataInfoID, the task run window a task's by TaskConfigID
                    MR_DataInfoID = dataCode, TaskConfigID = dataCategory == MediaFileConfigType.TaskConfig ? dataCode : null,
                    updated_time = DateTime.Now.Ticks, TokenTime = 0
                });
                db.SaveChanges();
            }
            LoadFiles();
        }

        /// <summary>Removes the selected attachment from the store.</summary>
        private void RemoveFile()
        {
            if (!(fileList.SelectedItem is MediaFileConfig file)) return;
            using (var db = new SQLiteCRMDbContext())
            {
                db.MediaFileConfigModel.Remove(file);
                db.SaveChanges();
            }
            LoadFiles();
        }

        /// <summary>Opens the selected attachment with the program the system gives its kind.</summary>
        private void OpenFile()
        {
            if (!(fileList.SelectedItem is MediaFileConfig file)) return;
            try { Process.Start(file.FileName); }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
    }
}

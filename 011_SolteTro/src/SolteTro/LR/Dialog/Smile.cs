/*
 * A modal picker for emoticons, with built-in faces on an HTML page in the first tab and the
 * user's own image files in the second. There are two ways to pick a face, and each sets
 * DialogResult to OK. Clicking a table cell on the page fills imgint and sets the type to System.
 * Clicking a GifBox fills OwnFaceFile and sets the type to Own. Own faces live in a folder the
 * constructor builds: added files are copied into it, and removed ones are deleted from disk. The
 * second tab is removed whenever it has no boxes and added back by AddFaceBox.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mshtml;
using SolteTro.LR.Properties;
using System.Web.Services.Protocols;
using System.Net.Sockets;

namespace SolteTro.LR.Dialog
{
    public partial class SmileFrm : Form
    {
        #region 自由表情
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private OpenFileDialog openFileDialog1;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Folder holding the user's own face files: the Personal folder, then
        /// WeChatUtils.GetInstance(), then the websiteid setting, each followed by a separator so
        /// Path.Combine can append a file name.
        /// </summary>
        private string ownFaceFolder;
        /// <summary>
        /// Full path of the chosen own face; the caller should read it only when CurrentFaceType is
        /// Own.
        /// </summary>
        public string OwnFaceFile;
        /// <summary>
        /// Tells the caller which result to read after OK: imgint for System, OwnFaceFile for Own.
        /// </summary>
        public FaceType CurrentFaceType = FaceType.System;
        /// <summary>
        /// When false, Smile_Load removes the own-faces tab and hides the add button.
        /// </summary>
        private bool showOwnFaces;
        public bool IsWeiXin = false;
        public enum FaceType
        {
            System,
            Own,
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The browser shows the built-in page with navigation, drop, context
        /// menu, scroll bars and shortcuts turned off. The split button's ButtonClick starts the
        /// add-file flow.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(SmileFrm));
            webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // webBrowser1
            //
            webBrowser1.AllowNavigation = false;
            webBrowser1.AllowWebBrowserDrop = false;
            resources.ApplyResources(webBrowser1, "webBrowser1");
            webBrowser1.IsWebBrowserContextMenuEnabled = false;
            webBrowser1.MinimumSize = new System.Drawing.Size(23, 25);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.ScriptErrorsSuppressed = true;
            webBrowser1.ScrollBarsEnabled = false;
            webBrowser1.WebBrowserShortcutsEnabled = false;
            webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            //
            // tabControl1
            //
            tabControl1.Controls.Add(this.tabPage1);
            tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            //
            // tabPage1
            //
            this.tabPage1.Controls.Add(webBrowser1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            //
            // flowLayoutPanel1
            //
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            //
            // statusStrip1
            //
            statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripProgressBar1, this.toolStripSplitButton1 });
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            statusStrip1.SizingGrip = false;
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            //
            // toolStripProgressBar1
            //
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            //
            // toolStripSplitButton1
            //
            this.toolStripSplitButton1.DropDownButtonWidth = 0;
            this.toolStripSplitButton1.Image = SolteTro.LR.Properties.Resources.ReDao;
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Click += new System.EventHandler(this.toolStripSplitButton1_Click);
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolStripSplitButton1_ButtonClick);
            //
            // openFileDialog1
            //
            resources.ApplyResources(openFileDialog1, "openFileDialog1");
            //
            // backgroundWorker1
            //
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            //
            // Smile
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(tabControl1);
            this.Controls.Add(statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Smile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Smile_Load);
            tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private StatusStrip statusStrip1 = null;
        /// <summary>
        /// Id of the clicked cell minus its first character; for example, a cell id "f12" gives
        /// "12".
        /// </summary>
        public string imgint;
        private TabControl tabControl1 = null;
        private TabPage tabPage1 = null;
        private TabPage tabPage2 = null;
        private System.Windows.Forms.WebBrowser webBrowser1 = null;
        private ToolStripStatusLabel toolStripStatusLabel1 = null;
        private ToolStripProgressBar toolStripProgressBar1 = null;
        private ToolStripSplitButton toolStripSplitButton1 = null;
        #region 自由表情
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SmileFrm(bool showZDY, bool isweixin)
        {
            InitializeComponent();
            this.IsWeiXin = isweixin;
            ownFaceFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar
                + WeChatUtils.GetInstance() + System.IO.Path.DirectorySeparatorChar;
            // For example, with GetInstance giving "A" and websiteid "7", this yields
            // Personal\A\7\ on Windows.
            ownFaceFolder = ownFaceFolder + Properties.Settings.Default.websiteid + System.IO.Path.DirectorySeparatorChar;
            this.showOwnFaces = showZDY;
            System.Drawing.Font font = FontHelper.GetDefaultFont();
            statusStrip1.Font = font;
            this.Font = font;
            if (this.IsWeiXin)
            {
                toolStripSplitButton1.Visible = false;
                this.showOwnFaces = false;
                this.webBrowser1.Url = new System.Uri(System.Windows.Forms.Application.StartupPath + "\\Lr\\FaceTemplate\\Default_ZDY\\FaceLibrary.html");
            }
            else
            {
                this.webBrowser1.Url = new System.Uri(System.Windows.Forms.Application.StartupPath + "\\Lr\\FaceTemplate\\Default\\FaceLibrary.html");
            }
        }
        void webBrowser1_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // The DOM exists only once loading finishes, so the click handler is attached here
            // rather than in the constructor.
            this.webBrowser1.Document.Click += Document_Click;
        }
        void Document_Click(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            mshtml.IHTMLDocument2 document = null;

            if (this.webBrowser1.Document.Body == null)
                return;
            document = webBrowser1.Document.DomDocument as mshtml.IHTMLDocument2;

            // Only a click whose active element is a table cell counts as a pick; any other click
            // leaves the dialog open.
            mshtml.IHTMLTableCell cell = document.activeElement as mshtml.IHTMLTableCell;
            if (cell != null)
            {
                imgint = document.activeElement.id.Remove(0, 1);

                CurrentFaceType = FaceType.System;
                // Setting DialogResult closes the modal form and returns OK from ShowDialog.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        void Smile_Load(object sender, System.EventArgs e)
        {
            // With own faces off, the tab and the add button both go, so the user has no way to
            // add files.
            if (showOwnFaces == false)
            {
                if (tabControl1.Contains(tabPage2))
                {
                    tabControl1.TabPages.Remove(tabPage2);
                }
                toolStripSplitButton1.Visible = false;
            }
            else
            {
                LoadOwnFaces();
            }
        }
        void LoadOwnFaces()
        {
            // If the folder has no usable files the tab is removed; the first face added later
            // brings it back through AddFaceBox.
            System.Collections.ArrayList files = GetOwnFaceFiles();
            if (files.Count > 0)
            {
                foreach (string file in files)
                {
                    AddFaceBox(file);
                }
            }
            else if (tabControl1.Contains(tabPage2))
            {
                tabControl1.TabPages.Remove(tabPage2);
            }
        }

        void AddFaceBox(string url)
        {
            try
            {
                // Restores the tab if an earlier step removed it for being empty.
                if (tabControl1.TabPages.Contains(tabPage2) == false)
                {
                    tabControl1.TabPages.Add(tabPage2);
                }
                System.IO.FileStream stream;
                // The whole file is read into memory and the stream closed before decoding, so the
                // image holds no handle on the file and FaceBox_ItemDelete can delete it later.
                stream = new System.IO.FileStream(url, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                int length;
                length = (int)stream.Length;
                byte[] data = new byte[length];
                stream.Read(data, 0, length);
                stream.Close();
                GifBox faceBox;
                faceBox = new GifBox();
                faceBox.OnItemClick += new GifBox.OnItemClickHandler(FaceBox_ItemClick);
                faceBox.OnItemDelete += new System.EventHandler(FaceBox_ItemDelete);
                faceBox.OnItemAdd += new System.EventHandler(FaceBox_ItemAdd);
                faceBox.Height = 40;
                faceBox.Width = 40;
                faceBox.Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data));
                faceBox.ImagePath = url;
                this.flowLayoutPanel1.Controls.Add(faceBox);
            }
            catch (Exception ex)
            {
                // On an unreadable file or bad image data the error is logged and no box is added.
                MyDeBug.debug("exception:" + ex.ToString());
            }
        }

        void toolStripSplitButton1_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Copies the picked file into the own-face folder and shows it as a new box, switching
        /// from the built-in tab to the own tab.
        /// </summary>
        void toolStripSplitButton1_ButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string fileName;
                    fileName = openFileDialog1.FileName;
                    string newFile = "";
                    // On a failed copy, newFile stays empty and no box is added.
                    if (CopyFaceFile(fileName, ref newFile))
                    {
                        AddFaceBox(newFile);
                        if (tabControl1.TabPages.Contains(tabPage2) && tabControl1.SelectedTab == tabPage1)
                        {
                            tabControl1.SelectedTab = tabPage2;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MyDeBug.debug("exception:" + er.ToString());
            }
        }
        bool CopyFaceFile(string sourceFile, ref string newfile)
        {
            bool result = false;
            try
            {
                if (File.Exists(sourceFile) == false)
                {
                    result = false;
                    return result;
                }
                System.IO.FileInfo info = new System.IO.FileInfo(sourceFile);
                // The name is the current tick count plus the source extension; for example,
                // "a.gif" at tick 100 becomes "100.gif". No extension check is made here, but on a
                // later load only .jpg, .jpeg and .gif files are listed.
                newfile = Path.Combine(ownFaceFolder, DateTime.Now.Ticks.ToString() + info.Extension);

                File.Copy(sourceFile, newfile, true);

                result = true;
            }
            catch (Exception er)
            {
                result = false;
                MyDeBug.debug("exception:" + er.ToString());
            }
            return result;
        }
        /// <summary>
        /// Returns false when the file is missing or deletion throws; the error is logged, not
        /// rethrown.
        /// </summary>
        bool DeleteFile(string path)
        {
            bool result = false;
            try
            {
                if (File.Exists(path) == false)
                {
                    result = false;
                    return result;
                }
                File.Delete(path);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug("exception:" + ex.ToString());
            }
            return result;
        }

        void FaceBox_ItemAdd(object sender, System.EventArgs e)
        {
            // The add item on a box reuses the split button, so both open the same file dialog and
            // copy path.
            toolStripSplitButton1.PerformButtonClick();
        }
        void FaceBox_ItemDelete(object sender, System.EventArgs e)
        {
            // The box is taken off the panel, and the tab is dropped once the panel is empty. The
            // image is released and the box disposed before its file is deleted from disk.
            GifBox faceBox = sender as GifBox;
            if (flowLayoutPanel1.Controls.Contains(faceBox))
            {
                flowLayoutPanel1.Controls.Remove(faceBox);
            }
            if (flowLayoutPanel1.Controls.Count == 0
                && tabControl1.TabPages.Contains(tabPage2))
            {
                tabControl1.TabPages.Remove(tabPage2);
            }
            faceBox.Image = null;
            faceBox.Dispose();
            DeleteFile(faceBox.ImagePath);
        }
        void FaceBox_ItemClick(object sender, System.EventArgs e)
        {
            GifBox faceBox = sender as GifBox;
            // Returns the stored copy's path, not the file the user first picked.
            this.OwnFaceFile = faceBox.ImagePath;
            this.CurrentFaceType = FaceType.Own;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                // The work only checks for cancellation and marks the result cancelled; it does
                // nothing else.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception er)
            {
                MyDeBug.debug("exception:" + er.ToString());
            }
        }
        void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An error message is shown only for a run that was not cancelled.
                if (!e.Cancelled)
                {
                    if (e.Error != null)
                    {
                        MessageBox.Show(e.Error.Message);
                        return;
                    }
                }
            }
            catch (Exception er)
            {
                MyDeBug.debug("exception:" + er.ToString());
            }
        }
        ArrayList GetOwnFaceFiles()
        {
            ArrayList files = new ArrayList();
            // The folder is created if missing, so GetFiles does not throw on first use.
            if (Directory.Exists(ownFaceFolder) == false)
            {
                Directory.CreateDirectory(ownFaceFolder);
            }
            string[] allFiles = Directory.GetFiles(ownFaceFolder);
            foreach (string file in allFiles)
            {
                // Matching is case-insensitive by lowering the path: "Smile.GIF" is kept, while
                // "a.png" is skipped.
                if (file.ToLower().EndsWith(".jpeg") || file.ToLower().EndsWith(".jpg") || file.ToLower().EndsWith(".gif"))
                {
                    files.Add(file);
                }
            }
            return files;
        }
        #endregion
    }
}

/*
 * Lets the user view, add, rename, delete and save a list of kinds, each shown in imageCombo1 as
 * text with an icon index, and loads and saves that list through a server. The constructor
 * disables the controls and starts backgroundWorker1 with the action getColorKind; DoWork posts sn
 * and every postdata entry, then copies matching response headers back into postdata, and
 * RunWorkerCompleted calls LoadKinds to fill the combo and re-enables the controls. The add and
 * delete buttons rebuild PublicData.Instance.colorkinds0 and colorkinds1 from the combo items. The
 * save button packs the items into postdata and reruns the worker with setColorKind. Icon indexes
 * 0–35 are the loaded images, and higher indexes are images drawn at run time from an item's first
 * character.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using SolteTro.LR.Properties;
namespace SolteTro.LR.Dialog
{
    public partial class fenleiForm0 : Form
    {
        /// <summary>
        /// Default kind names, indexed by icon index; index 35 is the fallback for drawn icons, so
        /// the source string must split into at least 36 entries.
        /// </summary>
        private string[] colorArr;
        /// <summary>
        /// Fields are set before InitializeComponent and the fonts after it, because the controls
        /// the fonts go on only exist once InitializeComponent has run.
        /// </summary>
        public fenleiForm0()
        {
            IsContainName = "";
            isDefault = false;
            isSaved = false;
            toolStripProgressBarValue = 0d;
            InitializeComponent();

            statusStrip1.Font = (System.Drawing.Font)global::SolteTro.LR.Properties.Resources.ResourceManager.GetObject("kindsTNew.Font");
            this.Font = (System.Drawing.Font)global::SolteTro.LR.Properties.Resources.ResourceManager.GetObject("kindsTNew.Font");

            // Records whether the form opened with no kinds, so closing without saving can put the
            // shared lists back to null.
            isDefault = PublicData.Instance.colorkinds0 == null || PublicData.Instance.colorkinds0.Length == 0;
            colorArr = PublicData.Instance.colorSourceDatas.Split('|');

            // Loads 36 images, tubiao0 to tubiao35, so list positions 0–35 match the fixed icon
            // indexes; drawn icons are appended from position 36 on.
            for (int i = 0; i <= 35; i++)
            {
                System.Drawing.Bitmap bm = (Bitmap)SolteTro.LR.Properties.Resources.ResourceManager.GetObject("tubiao" + i.ToString());
                imageList1.Images.Add(bm);
            }

            //创建一个hashtable
            postdata = new Hashtable();
            // Both keys must exist up front: DoWork posts every entry, only keys already present
            // are overwritten from response headers, and LoadKinds reads both.
            postdata.Add("fenlei", "");
            postdata.Add("fenleiname", "");

            // The chained assignment disables all five controls until RunWorkerCompleted
            // re-enables them, so the worker is idle whenever a button can be clicked.
            this.imageCombo1.Enabled = (this.button1.Enabled = (this.button2.Enabled = (this.button4.Enabled = (this.button3.Enabled = false))));

            toolStripStatusLabel1.Text = Properties.Resources.LoadingText;
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Value = 0;
            // Picks the action sent in the URL; RunWorkerCompleted also reads it to decide whether
            // to re-enable the controls after an error.
            postdataA0 = "getColorKind";
            timerupdate.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            EditFenlei edit = new EditFenlei(false);
            edit.Text = Properties.Resources.AddKindTitle;
            edit.Owner = this;
            if (edit.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The dialog's selected index 35 (anything above 34) means a drawn icon: a new image
            // is made from the first character of the trimmed name and appended, so the item gets
            // index 36 or more.
            ImageComboItem imageComboItem = new ImageComboItem(edit.textBox1.Text.Trim(), ((ImageComboItem)edit.imageCombo1.SelectedItem).ImageIndex, false);
            if (imageComboItem.ImageIndex > 34)
            {
                this.imageList1.Images.Add((Image)PublicData.draw(imageComboItem.Text.Substring(0, 1)));
                imageComboItem.ImageIndex = this.imageList1.Images.Count - 1;
                this.IsContainName += imageComboItem.Text.Substring(0, 1);
            }
            this.imageCombo1.Items.Add(imageComboItem);
            this.imageCombo1.SelectedItem = imageComboItem;

            // The arrays are rebuilt from the combo items. A name is stored as "" when it matches,
            // ignoring case, the default for its index (colorArr[35] for drawn icons). Otherwise
            // the URL-encoded text is stored, so "My kind" becomes "My+kind".
            PublicData.Instance.colorkinds0 = new string[this.imageCombo1.Items.Count];
            PublicData.Instance.colorkinds1 = new string[this.imageCombo1.Items.Count];

            for (int i = 0; i < this.imageCombo1.Items.Count; i++)
            {
                ImageComboItem item = (ImageComboItem)this.imageCombo1.Items[i];
                PublicData.Instance.colorkinds0[i] = item.ImageIndex.ToString();
                PublicData.Instance.colorkinds1[i] = string.Compare(item.Text, item.ImageIndex > colorArr.Length - 1 ? colorArr[35] : colorArr[item.ImageIndex], true) == 0 ? "" : System.Web.HttpUtility.UrlEncode(item.Text);
            }
            this.imageCombo1.Focus();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            EditFenlei edit = new EditFenlei(true);
            edit.Text = Properties.Resources.EditKindTitle;
            ImageComboItem imageComboItem = this.imageCombo1.SelectedItem as ImageComboItem;
            if (imageComboItem == null)
            {
                return;
            }
            // A drawn icon is shown as entry 35 in the dialog, and the icon box is disabled, so an
            // edit changes only the text.
            edit.imageCombo1.SelectedIndex = imageComboItem.ImageIndex > 35 ? 35 : imageComboItem.ImageIndex;
            edit.imageCombo1.Enabled = false;
            edit.textBox1.Text = imageComboItem.Text;
            if (edit.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            if (imageComboItem.ImageIndex > 35)
            {
                // string.Replace swaps every occurrence of the old first character in
                // IsContainName, and the item's image is redrawn in place at the same index.
                IsContainName = IsContainName.Replace(imageComboItem.Text.Substring(0, 1), edit.textBox1.Text.Trim().Substring(0, 1));
                this.imageList1.Images[imageComboItem.ImageIndex] = (Image)PublicData.draw(edit.textBox1.Text.Trim().Substring(0, 1));
            }
            imageComboItem.Text = edit.textBox1.Text.Trim();
            this.imageCombo1.Focus();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.imageCombo1.Enabled = (this.button1.Enabled = (this.button2.Enabled = (this.button4.Enabled = (this.button3.Enabled = false))));
            toolStripStatusLabel1.Text = Properties.Resources.SavingText;
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Value = 0;
            postdataA0 = "setColorKind";
            timerupdate.Enabled = true;

            // Unlike the add and delete buttons, this loop leaves a name empty only when it also
            // equals colorArr[35] exactly. Every other name is sent URL-encoded.
            PublicData.Instance.colorkinds0 = new string[this.imageCombo1.Items.Count];
            PublicData.Instance.colorkinds1 = new string[this.imageCombo1.Items.Count];
            string s = "";
            string bb = "";
            for (int i = 0; i < this.imageCombo1.Items.Count; i++)
            {
                ImageComboItem item = (ImageComboItem)this.imageCombo1.Items[i];
                PublicData.Instance.colorkinds0[i] = item.ImageIndex.ToString();
                s += item.ImageIndex.ToString() + ",";
                PublicData.Instance.colorkinds1[i] = string.Compare(item.Text, item.ImageIndex > colorArr.Length - 1 ? colorArr[35] : colorArr[item.ImageIndex], true) == 0 && item.Text == colorArr[35] ? "" : System.Web.HttpUtility.UrlEncode(item.Text);
                bb += PublicData.Instance.colorkinds1[i] + ",";
            }
            // Drops the trailing comma. Indexes 2 and 36 give "2,36", and an empty combo posts "".
            if (s.EndsWith(","))
            {
                postdata["fenlei"] = s.Remove(s.Length - 1);
            }
            else
            {
                postdata["fenlei"] = "";
            }
            if (bb.EndsWith(","))
            {
                postdata["fenleiname"] = bb.Remove(bb.Length - 1);
            }
            else
            {
                postdata["fenleiname"] = "";
            }
            // isSaved is set once the save starts, whatever the server answers, and it keeps
            // FormClosing from clearing the shared lists.
            backgroundWorker1.RunWorkerAsync();
            isSaved = true;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // With nothing selected, only the drawn icons are renumbered.
            if (this.imageCombo1.SelectedItem == null)
            {
                ReindexItems();
                return;
            }
            ImageComboItem selected = (ImageComboItem)this.imageCombo1.SelectedItem;
            // Removing the image shifts every later image down by one, and ReindexItems then
            // renumbers the drawn-icon items 36, 37, … in combo order. This keeps them matched
            // only while those items sit in the same order as their images.
            if (selected.ImageIndex > 35)
            {
                this.imageList1.Images.RemoveAt(selected.ImageIndex);
                IsContainName = IsContainName.Replace(selected.Text.Substring(0, 1), "");
            }
            this.imageCombo1.Items.Remove(this.imageCombo1.SelectedItem);

            PublicData.Instance.colorkinds0 = new string[this.imageCombo1.Items.Count];
            PublicData.Instance.colorkinds1 = new string[this.imageCombo1.Items.Count];

            for (int j = 0; j < this.imageCombo1.Items.Count; j++)
            {
                ImageComboItem imageComboItem1 = (ImageComboItem)this.imageCombo1.Items[j];
                PublicData.Instance.colorkinds0[j] = imageComboItem1.ImageIndex.ToString();
                PublicData.Instance.colorkinds1[j] = string.Compare(imageComboItem1.Text, imageComboItem1.ImageIndex > colorArr.Length - 1 ? colorArr[35] : colorArr[imageComboItem1.ImageIndex], true) == 0 ? "" : System.Web.HttpUtility.UrlEncode(imageComboItem1.Text);
            }
            ReindexItems();
        }

        /// <summary>
        /// Renumbers items with index above 35 to 36, 37, … in combo order and leaves fixed icons
        /// alone. For example, 36 and 38 become 36 and 37.
        /// </summary>
        private void ReindexItems()
        {
            int index = 35;
            foreach (ImageComboItem item in this.imageCombo1.Items)
            {
                if (item.ImageIndex <= 35)
                {
                    continue;
                }
                index++;
                item.ImageIndex = index;
            }
        }

        /// <summary>
        /// Runs on the worker thread, and postdata stays unchanged by the UI meanwhile because the
        /// buttons are disabled. A transport error or exception returns its message as the result,
        /// so e.Error is normally null and the "result" header decides the outcome.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;
                http.AddPostKey("sn", PublicData.Instance.sn);
                foreach (DictionaryEntry entry in postdata)
                {
                    http.AddPostKey(entry.Key.ToString(), entry.Value.ToString());
                }
                http.GetUrl(PublicData.Instance.serverurl + "/" + Properties.Resources.ApiPage + "?siteid=" + PublicData.siteid + "&action=" + postdataA0);
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                string result = http.Headers["result"];
                if (result == "ok")
                {
                    // Only on "ok" are response headers whose names match postdata keys
                    // URL-decoded into postdata; LoadKinds reads them from there.
                    foreach (string key in http.Headers.AllKeys)
                    {
                        if (postdata.ContainsKey(key))
                        {
                            postdata[key] = System.Web.HttpUtility.UrlDecode(http.Headers[key]);
                        }
                    }
                }
                e.Result = result;
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
                MyDeBug.debug("fenleiForm0 DoWork: " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled run returns before any control is touched.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                toolStripStatusLabel1.Text = Properties.Resources.DoneText;
                timerupdate.Enabled = false;
                toolStripProgressBar1.Value = 100;
                toolStripProgressBarValue = 0d;
                toolStripProgressBar1.Visible = false;
                if (e.Error != null)
                {
                    return;
                }
                // "ok" fills the combo from postdata. "fail" re-enables the controls and shows the
                // failure text.
                if (e.Result.ToString() == "ok")
                {
                    LoadKinds();
                    this.imageCombo1.Enabled = (this.button1.Enabled = (this.button2.Enabled = (this.button4.Enabled = (this.button3.Enabled = true))));
                }
                else if (e.Result.ToString() == "fail")
                {
                    this.imageCombo1.Enabled = (this.button1.Enabled = (this.button2.Enabled = (this.button4.Enabled = (this.button3.Enabled = true))));
                    MessageBox.Show(Properties.Resources.FailText);
                }
                else
                {
                    // Any other result re-enables the controls only after a save, so a failed load
                    // leaves the form disabled.
                    if (postdataA0 == "setColorKind")
                    {
                        this.imageCombo1.Enabled = (this.button1.Enabled = (this.button2.Enabled = (this.button4.Enabled = (this.button3.Enabled = true))));
                    }
                    MyDeBug.debug(Convert.ToString(e.Result));
                    MessageBox.Show(Properties.Resources.ErrorText);
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("fenleiForm0 RunWorkerCompleted: " + ex.ToString());
            }
        }

        /// <summary>
        /// The server lists are split on '|' and replace the shared arrays only when both are
        /// non-empty. For fenlei "3|36" and names "|Abc", item 0 takes colorArr[3] with index 3,
        /// and item 1 is "Abc" with an image drawn from "A" appended at position 36.
        /// </summary>
        private void LoadKinds()
        {
            if (postdata == null)
            {
                return;
            }
            string fenlei = postdata["fenlei"].ToString();
            string fenleiname = postdata["fenleiname"].ToString();
            if (!string.IsNullOrEmpty(fenlei) && !string.IsNullOrEmpty(fenleiname))
            {
                PublicData.Instance.colorkinds0 = fenlei.Split('|');
                PublicData.Instance.colorkinds1 = fenleiname.Split('|');
            }
            if (PublicData.Instance.colorkinds0 != null)
            {
                for (int k = 0; k < PublicData.Instance.colorkinds0.Length; k++)
                {
                    if (string.IsNullOrEmpty(PublicData.Instance.colorkinds0[k]))
                    {
                        continue;
                    }
                    int index = CheckData.Check_Int(PublicData.Instance.colorkinds0[k]);
                    if (index > 35)
                    {
                        string first = System.Web.HttpUtility.UrlDecode(PublicData.Instance.colorkinds1[k]).Substring(0, 1);
                        imageList1.Images.Add((Image)PublicData.draw(first));
                        IsContainName += first;
                    }
                    string text = "";
                    if (PublicData.Instance.colorkinds1 != null && PublicData.Instance.colorkinds1.Length > 0)
                    {
                        text = PublicData.Instance.colorkinds1[k];
                    }
                    this.imageCombo1.Items.Add(new ImageComboItem(string.IsNullOrEmpty(text) ? colorArr[index] : System.Web.HttpUtility.UrlDecode(PublicData.Instance.colorkinds1[k]), index, false));
                }
            }
            if (this.imageCombo1.Items.Count > 0)
            {
                this.imageCombo1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Simulated progress that slows as it nears the end: each tick adds 5.2 below 65, then
        /// 1.6, 0.2 and 0.04. From 0, the 13th tick gives 67.6, shown as 68. The double keeps
        /// fractions that the int Value would lose.
        /// </summary>
        private void UpdateProgress()
        {
            if (toolStripProgressBar1.Value < 65)
            {
                toolStripProgressBarValue += 5.2;
            }
            else if (toolStripProgressBar1.Value < 85)
            {
                toolStripProgressBarValue += 1.6;
            }
            else if (toolStripProgressBar1.Value < 95)
            {
                toolStripProgressBarValue += 0.2;
            }
            else if (toolStripProgressBar1.Value < 100)
            {
                toolStripProgressBarValue += 0.04;
            }
            else
            {
                return;
            }
            // Values above 100 are not stored, so the bar stops once it passes that.
            if (toolStripProgressBarValue <= 100d)
            {
                toolStripProgressBar1.Value = Convert.ToInt32(toolStripProgressBarValue);
            }
        }

        /// <summary>
        /// Fires every 400 ms while a request runs.
        /// </summary>
        private void timerupdate_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        private void fenleiForm0_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync only sets CancellationPending, which DoWork never reads, so the wait
            // lasts until the request returns.
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
            // DoEvents must pump messages here: the worker's completion is posted to this UI
            // thread, and IsBusy stays true until it is processed.
            while (backgroundWorker1.IsBusy)
            {
                Application.DoEvents();
            }
            // If the form opened with no kinds and nothing was saved, both shared arrays go back
            // to null, dropping changes made by the add and delete buttons.
            if (!isSaved && isDefault)
            {
                PublicData.Instance.colorkinds0 = PublicData.Instance.colorkinds1 = null;
            }
        }
    }
}

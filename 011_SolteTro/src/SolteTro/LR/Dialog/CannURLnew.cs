/*
 * A WinForms dialog lets the user pick a saved site URL from an editable grid, optionally paired
 * with a prompt text, and hands the result back through the public url field. The constructor
 * makes a per-website folder under the user's Documents folder and moves any list file found in
 * the parent folder into it. It then loads the list from that file, which holds either a plain
 * ArrayList or a TextDS dataset. The confirm handler checks the selected row and builds the
 * result. The closing handler writes the whole dataset back to the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public class CannUrlFrm_Ext : Form
    {
        /// <summary>
        /// Full path of the per-website list file; it is set in the constructor and reused by the
        /// FormClosing handler when saving.
        /// </summary>
        string filepath;
        /// <summary>
        /// Read by the caller after DialogResult.OK: either the row's URL, or
        /// "encodedPrompt|encodedUrl" when radioButton2 is checked.
        /// </summary>
        public string url;
        public CannUrlFrm_Ext()
        {
            InitializeComponent();
            Font = FontSetting.GetFont();
            textBox1.Text = Settings.Default.cannurlpmt;
            FontSetting.SetFont(dataGridView1);
            FontSetting.SetFont(textBox1);

            string gg = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + AppInfo.GetAppFolder() + "\\";
            if (!Directory.Exists(gg))
                Directory.CreateDirectory(gg);

            filepath = gg + Settings.Default.websiteid + "\\";
            if (!Directory.Exists(filepath))
                Directory.CreateDirectory(filepath);

            filepath = filepath + "cannurl.sites";
            // A list file sitting directly in the app folder overwrites the per-website file and
            // is then deleted, so the move happens only once.
            string oldpath = gg + "cannurl.sites";
            bool v = File.Exists(oldpath);
            if (v)
            {
                File.Copy(oldpath, filepath, true);
                File.Delete(oldpath);
            }

            if (!File.Exists(filepath))
                return;

            object d = FileClass.BinaryDeserialize(filepath);
            // Only these two types are loaded; any other deserialized object leaves the grid
            // empty.
            if (d.GetType() == typeof(System.Collections.ArrayList))
            {
                int i = 0;
                var ss = (System.Collections.ArrayList)d;

                foreach (var ks in ss)
                {
                    // Each ArrayList entry becomes a row named by the sitename resource plus its
                    // index, so two entries get the suffixes 0 and 1.
                    textDS.texts.AddtextsRow(Properties.Resources.sitename + i, ks.ToString());
                    i++;
                }
            }
            else if (d.GetType() == typeof(TextDS))
            {
                textDS.Merge((TextDS)d);
            }
        }

        /// <summary>
        /// Prompt mode shows the prompt box and pushes the grid down with a shorter height.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            label1.Visible = textBox1.Visible = true;
            label.Location = new System.Drawing.Point(11, 133);
            dataGridView1.Location = new System.Drawing.Point(12, 150);
            dataGridView1.Height = 193;
        }

        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            // URL-only mode hides the prompt controls and moves the grid into their place with a
            // taller height.
            label1.Visible = textBox1.Visible = false;
            label.Location = label1.Location;
            dataGridView1.Location = textBox1.Location;
            dataGridView1.Height = 283;
        }

        private void CannURLnew_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on cancel as well as confirm, so grid edits are always written back to
            // filepath.
            textDS.AcceptChanges();
            FileClass.BinarySerialize(filepath, textDS);
        }

        private void dataGridView1_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            // Only the second column is checked, and only while a cell is being edited; an empty
            // value is allowed through.
            if (!dataGridView1.IsCurrentCellInEditMode || e.ColumnIndex != 1)
                return;

            string value = e.FormattedValue.ToString();
            if (String.IsNullOrEmpty(value))
                return;

            value = value.ToLower();
            if (!value.StartsWith(@"http://")
                && !value.StartsWith(@"https://")
                && !value.StartsWith(@"file://"))
            {
                e.Cancel = true;
                MessageBox.Show("url必须以文件（file://）、http://或https://开头！");
            }
        }
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
        }
        private void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }
        private void confirmButton_Click(object sender, System.EventArgs e)
        {
            // The checks run in order, and the first failure shows its message and leaves the
            // dialog open.
            if (dataGridView1.SelectedRows == null)
            {
                MessageBox.Show(Properties.Resources.contenterr);
                return;
            }
            else if (dataGridView1.SelectedRows.Count > 0
                && (dataGridView1.SelectedRows[0].Cells[0].Value == null || dataGridView1.SelectedRows[0].Cells[1].Value == null))
            {
                MessageBox.Show(Properties.Resources.cellerr);
                return;
            }
            else if (radioButton2.Checked && string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show(Properties.Resources.addresserr);
                textBox1.Focus();
                return;
            }

            System.Data.DataRowView row = (System.Data.DataRowView)cannURLsetBindingSource.Current;
            if (row == null)
            {
                MessageBox.Show(Properties.Resources.selecterr);
                return;
            }
            // The URL comes from the binding source's current row rather than the grid's selected
            // row.
            url = row.Row[1].ToString();

            // Rows loaded from file never passed CellValidating, so the prefix is checked again
            // here without regard to case.
            if (!(url.StartsWith(@"file://", StringComparison.OrdinalIgnoreCase) || url.StartsWith(@"http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith(@"https://", StringComparison.OrdinalIgnoreCase)))
            {
                MessageBox.Show(Properties.Resources.urlerr);
                return;
            }

            if (radioButton2.Checked)
            {
                // UrlEncodeUnicode escapes "|" in both parts, so the separator stays unambiguous.
                url = System.Web.HttpUtility.UrlEncodeUnicode(textBox1.Text) + "|" + System.Web.HttpUtility.UrlEncodeUnicode(url);
            }

            // The trimmed prompt is saved for the current website only when it differs from the
            // stored one.
            if (radioButton2.Checked && Settings.Default.cannurlpmt != textBox1.Text.Trim())
            {
                Settings.Default.cannurlpmt = textBox1.Text.Trim();
                SolteTro.LR.PublicData.SaveSiteidUserSets(Settings.Default.websiteid);
            }
            // Setting DialogResult closes the modal form, which triggers the save in FormClosing.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The grid binds through the binding source to the dataset's "texts" table; the column
        /// named for names binds "value", and the other binds "name".
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CannUrlFrm_Ext));
            dataGridView1 = new System.Windows.Forms.DataGridView();
            nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cannURLsetBindingSource = new System.Windows.Forms.BindingSource(components);
            textDS = new TextDS();
            cancelButton = new System.Windows.Forms.Button();
            confirmButton = new System.Windows.Forms.Button();
            label = new System.Windows.Forms.Label();
            radioButton2 = new System.Windows.Forms.RadioButton();
            radioButton1 = new System.Windows.Forms.RadioButton();
            textBox1 = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cannURLsetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textDS)).BeginInit();
            SuspendLayout();
            //
            // dataGridView1
            //
            dataGridView1.AccessibleDescription = null;
            dataGridView1.AccessibleName = null;
            resources.ApplyResources(dataGridView1, "dataGridView1");
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.BackgroundImage = null;
            dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { nameDataGridViewTextBoxColumn, valueDataGridViewTextBoxColumn });
            dataGridView1.DataSource = cannURLsetBindingSource;
            dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            dataGridView1.Font = null;
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.DoubleClick += new System.EventHandler(dataGridView1_DoubleClick);
            dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            //
            // nameDataGridViewTextBoxColumn
            //
            nameDataGridViewTextBoxColumn.DataPropertyName = "value";
            resources.ApplyResources(nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
            nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            //
            // valueDataGridViewTextBoxColumn
            //
            valueDataGridViewTextBoxColumn.DataPropertyName = "name";
            resources.ApplyResources(valueDataGridViewTextBoxColumn, "valueDataGridViewTextBoxColumn");
            valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            //
            // cannURLsetBindingSource
            //
            cannURLsetBindingSource.DataMember = "texts";
            cannURLsetBindingSource.DataSource = textDS;
            //
            // textDS
            //
            textDS.DataSetName = "textDS";
            textDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // cancelButton
            //
            cancelButton.AccessibleDescription = null;
            cancelButton.AccessibleName = null;
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.BackgroundImage = null;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Font = null;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            //
            // confirmButton
            //
            confirmButton.AccessibleDescription = null;
            confirmButton.AccessibleName = null;
            resources.ApplyResources(confirmButton, "confirmButton");
            confirmButton.BackgroundImage = null;
            confirmButton.Font = null;
            confirmButton.Name = "confirmButton";
            confirmButton.UseVisualStyleBackColor = true;
            confirmButton.Click += new System.EventHandler(confirmButton_Click);
            //
            // label
            //
            label.AccessibleDescription = null;
            label.AccessibleName = null;
            resources.ApplyResources(label, "label");
            label.Font = null;
            label.Name = "label";
            //
            // radioButton2
            //
            radioButton2.AccessibleDescription = null;
            radioButton2.AccessibleName = null;
            resources.ApplyResources(radioButton2, "radioButton2");
            radioButton2.BackgroundImage = null;
            radioButton2.Checked = true;
            radioButton2.Font = null;
            radioButton2.Name = "radioButton2";
            radioButton2.TabStop = true;
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new System.EventHandler(radioButton2_CheckedChanged);
            //
            // radioButton1
            //
            radioButton1.AccessibleDescription = null;
            radioButton1.AccessibleName = null;
            resources.ApplyResources(radioButton1, "radioButton1");
            radioButton1.BackgroundImage = null;
            radioButton1.Font = null;
            radioButton1.Name = "radioButton1";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
            //
            // textBox1
            //
            textBox1.AcceptsReturn = true;
            textBox1.AccessibleDescription = null;
            textBox1.AccessibleName = null;
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.BackgroundImage = null;
            textBox1.Font = null;
            textBox1.Name = "textBox1";
            //
            // label1
            //
            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            label1.Font = null;
            label1.Name = "label1";
            //
            // CannURL
            //
            this.AcceptButton = confirmButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = cancelButton;
            this.Controls.Add(label1);
            this.Controls.Add(textBox1);
            this.Controls.Add(radioButton2);
            this.Controls.Add(radioButton1);
            this.Controls.Add(dataGridView1);
            this.Controls.Add(label);
            this.Controls.Add(cancelButton);
            this.Controls.Add(confirmButton);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "CannURL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(CannURLnew_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cannURLsetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textDS)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Disposing the components container also disposes the binding source created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private TextDS textDS;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button confirmButton;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.BindingSource cannURLsetBindingSource;
        /// <summary>
        /// Public, so code outside the form can read or preset the mode.
        /// </summary>
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;

    }
}

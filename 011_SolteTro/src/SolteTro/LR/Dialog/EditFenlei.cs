/*
 * Lets the user pick a category kind from an icon drop-down and set its name, then closes with OK
 * only if that name passes checks. The constructor loads 36 icons and the names from a
 * '|'-separated resource string, and hides kinds already in use unless editing. Picking an item
 * copies its stored name into the text box, and validating the text box writes the edited name
 * back into list0. The OK handler rejects bad text, and for the last listed item it checks the
 * first character against the owner form, which must be a fenleiForm0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class EditFenlei : Form
    {
        IContainer components = null;

        Label  label2;

        Label  label3;

        Button  bt_EditOk;

        Button  bt_EditCancel;

        global::System.Windows.Forms.ImageList  ImageCombo0;

        public ImageCombo  imageCombo1;

        public global::System.Windows.Forms.TextBox  textBox1;

        Label  label1;

        Label  label4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFenlei));
            this.components = new System.ComponentModel.Container();
            this.bt_EditOk = new System.Windows.Forms.Button();
            this.bt_EditCancel = new System.Windows.Forms.Button();
            this.ImageCombo0 = new System.Windows.Forms.ImageList(this.components);
            this.imageCombo1 = new ImageCombo();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_EditOk
            // 
            this.bt_EditOk.AccessibleDescription = null;
            this.bt_EditOk.AccessibleName = null;
            resources.ApplyResources(this.bt_EditOk, "bt_EditOk");
            this.bt_EditOk.BackgroundImage = null;
            this.bt_EditOk.Font = null;
            this.bt_EditOk.Name = "bt_EditOk";
            this.bt_EditOk.UseVisualStyleBackColor = true;
            this.bt_EditOk.Click += new System.EventHandler(this.bt_EditOk_Click);
            // 
            // bt_EditCancel
            // 
            this.bt_EditCancel.AccessibleDescription = null;
            this.bt_EditCancel.AccessibleName = null;
            resources.ApplyResources(this.bt_EditCancel, "bt_EditCancel");
            this.bt_EditCancel.BackgroundImage = null;
            this.bt_EditCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_EditCancel.Font = null;
            this.bt_EditCancel.Name = "bt_EditCancel";
            this.bt_EditCancel.UseVisualStyleBackColor = true;
            // 
            // ImageCombo0
            // 
            this.ImageCombo0.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.ImageCombo0, "ImageCombo0");
            this.ImageCombo0.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageCombo1
            // 
            this.imageCombo1.AccessibleDescription = null;
            this.imageCombo1.AccessibleName = null;
            this.imageCombo1.BackgroundImage = null;
            this.imageCombo1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.imageCombo1, "imageCombo1");
            this.imageCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageCombo1.Font = null;
            this.imageCombo1.FormattingEnabled = true;
            this.imageCombo1.ImageList = this.ImageCombo0;
            this.imageCombo1.Name = "imageCombo1";
            this.imageCombo1.SelectedIndexChanged += new System.EventHandler(this.imageCombo1_SelectedIndexChanged);
            // 
            // textBox1
            // 
            this.textBox1.AccessibleDescription = null;
            this.textBox1.AccessibleName = null;
            this.textBox1.BackgroundImage = null;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Font = null;
            this.textBox1.Name = "textBox1";
            this.textBox1.Validated += new System.EventHandler(this.textBox1_Validated);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // MyFenlei
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.bt_EditOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = null;
            this.CancelButton = this.bt_EditCancel;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.bt_EditCancel);
            this.Controls.Add(this.bt_EditOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.imageCombo1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyFenlei";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public EditFenlei(bool _isedit)
        {
            // Stored before the combo is filled because IsKindAvailable reads it during
            // construction below.
            isedit = _isedit; 
            InitializeComponent();
            this.Font = FontHelper.GetDefaultFont();
            FontHelper.ApplyFont(textBox1);
            // Loads resources "_0" through "_35", so image i in ImageCombo0 belongs to kind i.
            for (int i = 0; i <= 35; i++)
            {
                ImageCombo0.Images.Add((global::System.Drawing.Bitmap)( global::SolteTro.LR.Properties.Resources.ResourceManager.GetObject("_"+i.ToString())) );
            }
            // list0 must have at least 36 entries, since it is indexed by kind numbers up to 35
            // here and in the handlers.
            list0 = ResDll.mgrDLL.GetString("fenlei_list").Split(new char[] { '|' });
            for (int i = 0; i <= 35; i++)
            {
                if (IsKindAvailable(i))
                {
                    // Each item keeps i as its image index; after filtering, combo position and
                    // kind number can differ, so the handlers map back through ImageIndex.
                    imageCombo1.Items.Add(new ImageComboItem(list0[i], i, false));
                }
            }
        }
        /// <summary>
        /// Kind 35 is always offered. Other kinds are offered when editing or when colorkinds0 is
        /// null; otherwise a kind whose number string is in colorkinds0 is hidden, e.g. colorkinds0
        /// = {"3"} hides only kind 3.
        /// </summary>
        bool IsKindAvailable(int _j)
        {
            if (_j == 35)
            {
                return true;
            }
            if (PublicData.Instance.colorkinds0 == null || isedit)
            {
                return true;
            }
            return Array.IndexOf(PublicData.Instance.colorkinds0, _j.ToString()) == -1;
        }
        private void imageCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (imageCombo1.SelectedIndex > -1)
            {
                ImageComboItem _imageComboItem;
                _imageComboItem = (ImageComboItem)imageCombo1.SelectedItem;
                textBox1.Text = (list0[_imageComboItem.ImageIndex]);
                label4.Visible = false;
                // label4 is shown for the last item in the list.
                if (imageCombo1.SelectedIndex == imageCombo1.Items.Count - 1 || imageCombo1.SelectedIndex > 35)
                {
                    label4.Visible = true;
                }
            }
            else
            {
                textBox1.Text = "";
                label4.Visible = false;
            }
        }

        string[] list0;


        readonly bool isedit;
        /// <summary>
        /// Saves the trimmed text under the selected kind, so reselecting it shows the edited name;
        /// empty text leaves the stored name unchanged.
        /// </summary>
        private void textBox1_Validated(object sender, EventArgs e)
        {
            if (imageCombo1.SelectedIndex > -1)
            {
                if (textBox1.Text.Length > 0)
                {
                    ImageComboItem _imageComboItem;
                    _imageComboItem = (ImageComboItem)imageCombo1.SelectedItem;
                    list0[_imageComboItem.ImageIndex] = (string)(textBox1.Text.Trim());
                }
            }
        }

        private void bt_EditOk_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, leaving the dialog open with
            // focus on the text box.
            if ((textBox1.Text.Trim()).Length == 0)
            {
                MessageBox.Show(ResDll.mgrDLL.GetString("InputTextBlank"));
                this.textBox1.Focus();
                return;
            }
            if (textBox1.Text.IndexOf("%n") != -1)
            {
                MessageBox.Show(ResDll.mgrDLL.GetString("input_single_line_text"));
                this.textBox1.Focus();
                return;
            }
            if (textBox1.Text.IndexOf("%r") != -1)
            {
                MessageBox.Show(ResDll.mgrDLL.GetString("input_invalid_char"));
                this.textBox1.Focus();
                return;
            }
            if (textBox1.Text.IndexOf("%t") != -1)
            {
                MessageBox.Show(ResDll.mgrDLL.GetString("input_invalid_symbol"));
                this.textBox1.Focus();
                return;
            }
            // Any item except the last closes with OK without the duplicate check.
            if (imageCombo1.SelectedIndex != imageCombo1.Items.Count - 1)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            // Only the first character of the trimmed text is compared; the blank check above
            // guarantees it exists.
            string _first = ((textBox1.Text).Trim()).Substring(0, 1);
            bool _k;
            if (isedit == false)
            {
                _k = (this.Owner as fenleiForm0).IsContainName.Contains(_first) == false;
            }
            else
            {
                // When editing, a new name that keeps the first character of the owner's current
                // combo text passes. For example, owner text "Apple" and new text "Avocado" give
                // _i false, so _k is true.
                bool _i = _first != ((this.Owner as fenleiForm0).imageCombo1.Text.Trim()).Substring(0, 1);
                _k = !_i || (this.Owner as fenleiForm0).IsContainName.Contains(_first) == false;
            }
            if (_k)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                MessageBox.Show(ResDll.mgrDLL.GetString("alert_sort_set_repeat"));
                this.textBox1.Focus();
            }
        }
    }
}

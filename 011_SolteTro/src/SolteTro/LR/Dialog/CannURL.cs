/*
 * Keeps a list of named links in a grid bound to a typed DataSet, loading it from a binary file
 * under the user's documents folder and saving it back there. The constructor moves any older file
 * from the shared Data folder into a per-site subfolder before deserializing. CanSend picks the
 * mode: when false, OK saves and closes; when true, OK returns the selected row's URL in url, and
 * closing saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.Dialog
{
	public class CannUrlFrm : Form
	{
		private string usefolder;

		private bool canSend;

		public string url;

		private IContainer components;

		private Label label1;

		private DataGridView dataGridView;

		private TextDS textDS1;

		private Button btncancel;

		private Button okbutton;

		private Label label2;

		private BindingSource textsBindingSource;

		private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn hotdegreeDataGridViewTextBoxColumn;

		public CannUrlFrm()
		{
			components = null;
			InitializeComponent();
			Font = StyleHelper.GetDefaultFont();
			StyleHelper.ApplyGridStyle(dataGridView);
			string text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Requests.getwebsiteid() + "\\Data\\";
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			usefolder = text + Properties.Settings.Default.websiteid + "\\";
			if (!Directory.Exists(usefolder))
			{
				Directory.CreateDirectory(usefolder);
			}
			// usefolder now names the file itself, not the folder, for every later read and write.
			usefolder = usefolder + "booksCC.db";
			text = text + "booksCC.db";
			// An older file in the shared folder overwrites the per-site copy and is then removed,
			// so the move happens once.
			if (File.Exists(text))
			{
				File.Copy(text, usefolder, true);
				File.Delete(text);
			}
			// With no saved file the grid starts empty.
			if (!File.Exists(usefolder))
			{
				return;
			}
			// An ArrayList holds plain strings, each given a generated name: item 0 becomes the
			// prefix followed by "0"; a saved TextDS is merged as is.
			object obj = FileClass.BinaryDeserialize(usefolder);
			if (obj.GetType() == typeof(ArrayList))
			{
				ArrayList arrayList = (ArrayList)obj;
				int num = 0;
				while (num < arrayList.Count)
				{
					textDS1.texts.AddtextsRow(LangResource.LinkNamePrefix() + num, arrayList[num].ToString());
					num = checked(num + 1);
				}
			}
			else if (obj.GetType() == typeof(TextDS))
			{
				textDS1.Merge((TextDS)obj);
			}
		}

		public bool CanSend
		{
			get
			{
				return canSend;
			}
			// Only false relabels OK; setting true later leaves the save label in place.
			set
			{
				canSend = value;
				if (!value)
				{
					okbutton.Text = LangResource.SaveButtonText();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CannUrlFrm));
			this.label1 = new Label();
			this.dataGridView = new DataGridView();
			this.nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			this.hotdegreeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			this.textsBindingSource = new BindingSource(this.components);
			this.textDS1 = new TextDS();
			this.btncancel = new Button();
			this.okbutton = new Button();
			this.label2 = new Label();
			((ISupportInitialize)this.dataGridView).BeginInit();
			((ISupportInitialize)this.textsBindingSource).BeginInit();
			((ISupportInitialize)this.textDS1).BeginInit();
			this.SuspendLayout();
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			this.dataGridView.AccessibleDescription = null;
			this.dataGridView.AccessibleName = null;
			componentResourceManager.ApplyResources(this.dataGridView, "dataGridView");
			this.dataGridView.AutoGenerateColumns = false;
			this.dataGridView.BackgroundImage = null;
			this.dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new DataGridViewColumn[2]
			{
				this.nameDataGridViewTextBoxColumn,
				this.hotdegreeDataGridViewTextBoxColumn
			});
			this.dataGridView.DataSource = this.textsBindingSource;
			this.dataGridView.EditMode = DataGridViewEditMode.EditOnF2;
			this.dataGridView.Font = null;
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowTemplate.Height = 23;
			this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.DoubleClick += new EventHandler(this.dataGridView_DoubleClick);
			this.dataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
			this.dataGridView.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "name";
			componentResourceManager.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			this.hotdegreeDataGridViewTextBoxColumn.DataPropertyName = "hotdegree";
			componentResourceManager.ApplyResources(this.hotdegreeDataGridViewTextBoxColumn, "hotdegreeDataGridViewTextBoxColumn");
			this.hotdegreeDataGridViewTextBoxColumn.Name = "hotdegreeDataGridViewTextBoxColumn";
			this.textsBindingSource.DataMember = "texts";
			this.textsBindingSource.DataSource = this.textDS1;
			this.textDS1.DataSetName = "textDS";
			this.textDS1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			this.btncancel.AccessibleDescription = null;
			this.btncancel.AccessibleName = null;
			componentResourceManager.ApplyResources(this.btncancel, "btncancel");
			this.btncancel.BackgroundImage = null;
			this.btncancel.DialogResult = DialogResult.Cancel;
			this.btncancel.Font = null;
			this.btncancel.Name = "btncancel";
			this.btncancel.UseVisualStyleBackColor = true;
			this.btncancel.Click += new EventHandler(this.btncancel_Click);
			this.okbutton.AccessibleDescription = null;
			this.okbutton.AccessibleName = null;
			componentResourceManager.ApplyResources(this.okbutton, "okbutton");
			this.okbutton.BackgroundImage = null;
			this.okbutton.Font = null;
			this.okbutton.Name = "okbutton";
			this.okbutton.UseVisualStyleBackColor = true;
			this.okbutton.Click += new EventHandler(this.okbutton_Click);
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			this.AcceptButton = this.okbutton;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.btncancel;
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btncancel);
			this.Controls.Add(this.okbutton);
			this.Controls.Add(this.label1);
			this.Font = null;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.Name = "CannURL";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new FormClosingEventHandler(this.CannURL_FormClosing);
			((ISupportInitialize)this.dataGridView).EndInit();
			((ISupportInitialize)this.textsBindingSource).EndInit();
			((ISupportInitialize)this.textDS1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void CannURL_FormClosing(object sender, FormClosingEventArgs e)
		{
			// In save mode okbutton_Click already wrote the file.
			if (canSend)
			{
				textDS1.AcceptChanges();
				FileClass.BinarySerialize(usefolder, textDS1);
			}
		}

		private void btncancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void okbutton_Click(object sender, EventArgs e)
		{
			if (!canSend)
			{
				textDS1.AcceptChanges();
				FileClass.BinarySerialize(usefolder, textDS1);
				Close();
				return;
			}
			if (dataGridView.SelectedRows == null)
			{
				MessageBox.Show(LangResource.NoSelectionMessage());
				return;
			}
			DataRowView dataRowView = (DataRowView)textsBindingSource.Current;
			if (dataRowView == null)
			{
				MessageBox.Show(LangResource.NoRowMessage());
				return;
			}
			// The second column of the current row is read as the URL.
			url = dataRowView.Row[1].ToString();
			if (url != null)
			{
				string text = url.ToLower();
				if (!text.StartsWith("http://") && !text.StartsWith("https://") && !text.StartsWith("ftp://"))
				{
					MessageBox.Show(LangResource.InvalidUrlMessage());
					return;
				}
			}
			// Setting DialogResult closes the modal dialog, which runs FormClosing and saves.
			DialogResult = DialogResult.OK;
		}

		private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only cells being edited in column 1 are checked, and empty text is allowed.
			if (!dataGridView.IsCurrentCellInEditMode || e.ColumnIndex != 1)
			{
				return;
			}
			string text = e.FormattedValue.ToString();
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			text = text.ToLower();
			if (!text.StartsWith("http://") && !text.StartsWith("https://") && !text.StartsWith("ftp://"))
			{
				MessageBox.Show(LangResource.InvalidUrlInputMessage());
				// Cancelling keeps the editor open until the text is fixed.
				e.Cancel = true;
			}
		}

		private void dataGridView_DoubleClick(object sender, EventArgs e)
		{
		}

		private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}
	}
}

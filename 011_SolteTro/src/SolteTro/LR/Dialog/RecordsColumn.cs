/*
 * Lets the user pick, add, edit, delete or reset named statistic columns kept as comma-joined
 * strings in Settings.Default.StatCols. The constructor parses those strings into the texts table
 * of textDS1, which reaches the list box through textBindingSource under a permission-based
 * filter. Row edits go through the AddStatName dialog. On closing, every table row is written back
 * to StatCols and the current row's name becomes Settings.Default.Statname.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsColumnFrm : Form
	{
		private IContainer components;
		private Panel panel1;
		public Hashtable allcols;
		private ListBox listBox1;
		private Button button1;
		private Button button2;
		private Button button3;
		private Button button4;
		private Label label1;
		private Button button5;
		/// <summary>
		/// When true, loading jumps straight into editing the saved column, and the outcome of that
		/// edit closes the form.
		/// </summary>
		public bool issetcol;
		/// <summary>
		/// Holds the name/value rows shown in the list and later saved back to StatCols.
		/// </summary>
		public TextDS textDS1;
		private BindingSource textBindingSource;
		public RecordsColumnFrm()
		{
			this.InitializeComponent();
			this.Font = SystemConfig.DefaultFont();
			this.allcols = new Hashtable();
			// With no saved list, the table is filled with the defaults directly; the loop below
			// then walks an empty collection and adds nothing.
			if (Settings.Default.StatCols == null)
			{
				Settings.Default.StatCols = new StringCollection();
				this.LoadDefaultColumns();
			}
			SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
			foreach (string text in Settings.Default.StatCols)
			{
				string[] array = text.Split(new char[]
				{
					','
				});
				// Two fields give a row with "CC" appended to the value, as in "Sales,Text1"
				// becoming value "Text1CC". Entries with one field, or with four or more, are
				// skipped.
				if (array.Length == 2)
				{
					this.textDS1.texts.AddtextsRow(array[0], array[1] + "CC");
				}
				else if (array.Length == 3)
				{
					// A three-field entry is kept unless its third field equals this marker and
					// the user lacks the operator feature plus admin rights or the k42 flag. The
					// value rejoins fields two and three.
					if (string.Compare(array[2], "$دخيلاً") != 0 || (SystemConfig.HasFeature(SystemConfig.Feature.OperatorColumn) && (PublicData.Instance.IsAdmin || (operatorkind & SetOperatorFrm.operatorkind.k42) != 0)))
					{
						this.textDS1.texts.AddtextsRow(array[0], array[1] + "," + array[2]);
					}
				}
			}
			// Builds a LIKE filter on the websiteid column; when both conditions hold, the two
			// clauses are joined with "and".
			string text3 = "";
			if (SystemConfig.HasFeature(SystemConfig.Feature.OperatorColumn) && !PublicData.Instance.IsAdmin && (operatorkind & SetOperatorFrm.operatorkind.k42) == 0)
			{
				text3 = "websiteid like '%" + LangText.OperatorColumnName() + "%'";
			}
			if (!PublicData.Instance.yiaitaouser || (!PublicData.Instance.IsAdmin && (operatorkind & SetOperatorFrm.operatorkind.k51) == 0))
			{
				if (string.IsNullOrEmpty(text3))
				{
					text3 = text3 + "websiteid like '%" + LangText.UserColumnName() + "%'";
				}
				else
				{
					text3 = text3 + " and websiteid like '%" + LangText.UserColumnName() + "%'";
				}
			}
			this.textBindingSource.Filter = text3;
		}
		/// <summary>
		/// Clears the table before refilling it, so a reset replaces every row rather than
		/// appending.
		/// </summary>
		private void LoadDefaultColumns()
		{
			this.textDS1.texts.Clear();
			this.textDS1.texts.AddtextsRow(LangText.ColumnName1(), "Text1");
			this.textDS1.texts.AddtextsRow(LangText.ColumnName2(), "Text2");
			// This edition gets only the first two columns.
			if (AppInfo.Edition() == "Edition1")
			{
				return;
			}
			this.textDS1.texts.AddtextsRow(LangText.ColumnName3(), "Text3");
			this.textDS1.texts.AddtextsRow(LangText.ColumnName4(), "Text4");
			this.textDS1.texts.AddtextsRow(LangText.ColumnName5(), "Text5");
			this.textDS1.texts.AddtextsRow(LangText.ColumnName6(), "Text6");
			this.textDS1.texts.AddtextsRow(LangText.ColumnName7(), "Text7");
			this.textDS1.texts.AddtextsRow(LangText.ColumnName8(), "Text8");
			if (SystemConfig.HasFeature(SystemConfig.Feature.ExtraColumn))
			{
				this.textDS1.texts.AddtextsRow(ExtraText.ColumnName(), "Text9");
			}
			SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
			if (SystemConfig.HasFeature(SystemConfig.Feature.OperatorColumn) && (PublicData.Instance.IsAdmin || ((long)operatorkind & 2199023255552L) > 0L))
			{
				string operatorColumn = LangText.OperatorColumnName();
				// Names of two characters or fewer are not added.
				if (!string.IsNullOrEmpty(operatorColumn) && operatorColumn.Length > 2)
				{
					this.textDS1.texts.AddtextsRow(operatorColumn, "[" + LangText.OperatorColumnText() + "]");
				}
			}
			if (PublicData.Instance.yiaitaouser)
			{
				string userColumn = LangText.UserColumnName();
				if (!string.IsNullOrEmpty(userColumn) && userColumn.Length > 2)
				{
					this.textDS1.texts.AddtextsRow(userColumn, "Text10");
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The list box shows the texts1 field and uses ids as its value, both bound through
		/// textBindingSource to the texts table.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RecordsColumnFrm));
			this.panel1 = new Panel();
			this.button5 = new Button();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.button4 = new Button();
			this.listBox1 = new ListBox();
			this.textBindingSource = new BindingSource(this.components);
			this.textDS1 = new TextDS();
			this.label1 = new Label();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.textBindingSource).BeginInit();
			((ISupportInitialize)this.textDS1).BeginInit();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.button5);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.button4);
			componentResourceManager.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			componentResourceManager.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(this.Button5_Click);
			componentResourceManager.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.Button1_Click);
			componentResourceManager.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.Button2_Click);
			componentResourceManager.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.Button3_Click);
			componentResourceManager.ApplyResources(this.button4, "button4");
			this.button4.Name = "button4";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(this.Button4_Click);
			this.listBox1.DataSource = this.textBindingSource;
			this.listBox1.DisplayMember = "texts1";
			componentResourceManager.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Name = "listBox1";
			this.listBox1.ValueMember = "ids";
			this.listBox1.DoubleClick += new EventHandler(this.ListBox1_DoubleClick);
			this.textBindingSource.DataMember = "texts";
			this.textBindingSource.DataSource = this.textDS1;
			this.textDS1.DataSetName = "TextDS";
			this.textDS1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			base.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(this.listBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecordsColumn";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += new EventHandler(this.RecordsColumn_Load);
			base.FormClosed += new FormClosedEventHandler(this.RecordsColumn_Closed);
			base.FormClosing += new FormClosingEventHandler(this.RecordsColumn_FormClosing);
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)this.textBindingSource).EndInit();
			((ISupportInitialize)this.textDS1).EndInit();
			base.ResumeLayout(false);
		}
		private void RecordsColumn_Load(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(Settings.Default.Statname))
			{
				return;
			}
			IEnumerator enumerator = this.textBindingSource.GetEnumerator();
			int num = 0;
			// Positions count rows in the filtered view, so num stays a valid Position index. Only
			// the first case-insensitive name match is selected.
			while (enumerator.MoveNext() && enumerator.Current != null)
			{
				DataRowView dataRowView = (DataRowView)enumerator.Current;
				if (string.Compare(dataRowView.Row[0].ToString(), Settings.Default.Statname, true) == 0)
				{
					this.textBindingSource.Position = num;
					if (this.issetcol)
					{
						this.button3.PerformClick();
					}
					return;
				}
				num++;
			}
		}
		private void Button3_Click(object sender, EventArgs e)
		{
			object current = this.textBindingSource.Current;
			if (current == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)current;
			AddStatName addStatName = new AddStatName();
			addStatName.statname = dataRowView.Row[0].ToString();
			addStatName.statvalue = dataRowView.Row[1].ToString();
			// Anything after the first comma is parsed as the dialog's kind, so a value of
			// "Text3,2" gives radiokind 2.
			int num = addStatName.statvalue.IndexOf(",");
			if (num != -1)
			{
				addStatName.radiokind = CheckData.Check_Int(addStatName.statvalue.Remove(0, num + 1));
			}
			addStatName.Text = LangText.EditColumnTitle();
			if (addStatName.ShowDialog(this) == DialogResult.OK)
			{
				dataRowView.Row[0] = addStatName.statname;
				dataRowView.Row[1] = addStatName.statvalue;
				// In issetcol mode, OK ends the form through its dialog result, and cancelling
				// closes it.
				if (this.issetcol)
				{
					base.DialogResult = DialogResult.OK;
				}
			}
			else if (this.issetcol)
			{
				base.Close();
			}
		}
		private void Button4_Click(object sender, EventArgs e)
		{
			AddStatName addStatName = new AddStatName();
			addStatName.Text = LangText.AddColumnTitle();
			if (addStatName.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The position comes from the table's row count rather than the filtered view's count.
			this.textBindingSource.Position = this.textDS1.texts.Rows.Count - 1;
		}
		private void RecordsColumn_FormClosing(object sender, FormClosingEventArgs e)
		{
			Settings.Default.StatCols.Clear();
			// Iterates the table's Rows rather than the filtered view, so rows hidden by the
			// filter are saved as well.
			foreach (DataRow dataRow in this.textDS1.texts.Rows)
			{
				Settings.Default.StatCols.Add(dataRow[0].ToString() + "," + dataRow[1].ToString());
			}
			PublicData.SaveSiteidUserSets(Settings.Default.websiteid);
			object current = this.textBindingSource.Current;
			if (current == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)current;
			// Whenever a row is current, closing by any route returns OK and records that row's
			// name.
			if (string.Compare(dataRowView.Row[0].ToString(), Settings.Default.Statname, true) != 0)
			{
				Settings.Default.Statname = dataRowView.Row[0].ToString();
			}
			base.DialogResult = DialogResult.OK;
		}
		private void Button1_Click(object sender, EventArgs e)
		{
			object current = this.textBindingSource.Current;
			if (current == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)current;
			if (string.Compare(dataRowView.Row[0].ToString(), Settings.Default.Statname, true) != 0)
			{
				Settings.Default.Statname = dataRowView.Row[0].ToString();
			}
			base.DialogResult = DialogResult.OK;
		}
		private void RecordsColumn_Closed(object sender, FormClosedEventArgs e)
		{
		}
		private void Button2_Click(object sender, EventArgs e)
		{
			object current = this.textBindingSource.Current;
			if (current == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)current;
			dataRowView.Delete();
			// After a deletion, selection goes back to the first remaining row.
			if (this.textBindingSource.Count > 0)
			{
				this.textBindingSource.Position = 0;
			}
		}
		private void Button5_Click(object sender, EventArgs e)
		{
			// Cancel is the default button, so pressing Enter does not wipe the list.
			if (MessageBox.Show(LangText.ResetColumnsPrompt(), LangText.ResetColumnsCaption(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.OK)
			{
				return;
			}
			this.LoadDefaultColumns();
		}
		private void ListBox1_DoubleClick(object sender, EventArgs e)
		{
			object current = this.textBindingSource.Current;
			if (current == null)
			{
				return;
			}
			DataRowView dataRowView = (DataRowView)current;
			if (string.Compare(dataRowView.Row[0].ToString(), Settings.Default.Statname, true) != 0)
			{
				Settings.Default.Statname = dataRowView.Row[0].ToString();
			}
			base.DialogResult = DialogResult.OK;
		}
	}
}

/*
 * Implements a permissions dialog that shows an operator's functions, roles and saved permission
 * templates in checked lists and list boxes. The constructor takes a caller's item table and an
 * optional permission table. When that permission table is supplied, it loads the permissions
 * right away. Otherwise it seeds an empty entry for the current operator and starts a background
 * load, with a timer and progress bar running and the action buttons disabled. The lists are
 * filled from the caller's table (keyed "1.", "2.", …), from role rows on the parent form's
 * dataset, and from a '|' and ',' delimited permission string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{ 
	public partial class frmPermission : Form
	{
		private SetOperator1 parentForm;
		/// <summary>
		/// Items keyed by a number and a period, starting at "1."; GetItemByIndex looks entries up
		/// by that key form.
		/// </summary>
		private Hashtable itemTable;
		private string newItemName;
		/// <summary>
		/// Keyed by the prefix "操作" followed by the current operator's ID; the value is a
		/// '|'-separated list of "name,value" template entries.
		/// </summary>
		public Hashtable PurviewList;
		private string statusText;
		private Hashtable changedTable;
		private string currentPurview;
		private bool canManageRoles;
		private bool canManageTemplates;
		public bool RolesChanged;
		public bool TemplateChanged;
		private double progressValue;
		private IContainer components;
		private BackgroundWorker backgroundWorker1;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private TableLayoutPanel tableLayoutPanel2;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private TabPage tabPage5;
		private TableLayoutPanel tableLayoutPanel3;
		private Panel panel2;
		private Button button1;
		private Button button2;
		private Button button3;
		private Button button4;
		private Label lblInfo;
		private Label lblTitle;
		private CheckedListBox clbRoles;
		private Label label1;
		private Button button5;
		private Button button6;
		private ListBox lstTemplates;
		private Button btnDeleteTemplate;
		private Button btnApplyTemplate;
		private Button button7;
		private Button button8;
		private CheckedListBox clbOthers;
		private Panel panel3;
		private Label label2;
		private CheckBox checkBox1;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private CheckedListBox clbFunctions;
		private GroupBox groupBox5;
		private Label label3;
		private GroupBox groupBox6;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private RadioButton radioButton3;
		private CheckBox checkBox2;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel lblStatus;
		private ToolStripProgressBar progressBar1;
		private GroupBox groupBox7;
		private Timer timer1;
		private BackgroundWorker backgroundWorker2;
		private TabPage tabPage6;
		private TextBox txtSql;
		private Label label4;
		private CheckBox checkBox3;
		private Label label5;
		private TextBox textBox1;
		private TextBox textBox2;
		private CheckBox checkBox4;
		private Label label6;
		private TextBox textBox3;
		private Label label7;
		private TableLayoutPanel tableLayoutPanel4;
		private Panel panel4;
		private TableLayoutPanel tableLayoutPanel5;
		private Panel panel5;
		private Panel panel6;
		private Panel panel7;
		private Panel panel8;
		private Label lblEdition;
		private TableLayoutPanel tableLayoutPanel6;
		private Panel panel9;
		private Panel panel10;
		private TableLayoutPanel tableLayoutPanel7;
		private Panel panel11;
		private Panel panel12;
		private ComboBox cboEdition;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmPermission(SetOperator1 frm, Hashtable htable, Hashtable _PurviewList)
		{
			changedTable = new Hashtable();
			currentPurview = "";
			progressValue = 0.0;
			components = null;
			InitializeComponent();
			parentForm = frm;
			itemTable = htable;
			InitializeUI();
			// The chained assignment gives both the form and the status strip the system
			// message-box font; the title font is built after this so it uses that same family at
			// 10pt bold.
			this.Font = statusStrip1.Font = SystemFonts.MessageBoxFont;
			lblTitle.Font = new Font(this.Font.FontFamily, 10f, FontStyle.Bold);
			lblTitle.Text = AppText.PermissionTitle;
			lblInfo.Text = AppText.PermissionInfo;
			txtSql.Clear();
			textBox2.Clear();
			textBox1.Clear();
			textBox3.Clear();
			newItemName = string.Empty;
			canManageRoles = Global.HasPurview(PurviewType.ManageRoles);
			canManageTemplates = Global.HasPurview(PurviewType.ManageTemplates);
			if (_PurviewList != null)
			{
				TemplateChanged = true;
				PurviewList = _PurviewList;
				// The key must exist in the supplied table: a missing key makes the indexer return
				// null, and ToString would then throw.
				currentPurview = PurviewList["操作" + Global.CurrentOperator.ID].ToString();
				LoadPurview();
			}
			else
			{
				PurviewList = new Hashtable();
				// Seeds an empty permission string for the current operator so later lookups by
				// this key find it, and template parsing yields no entries.
				PurviewList.Add("操作" + Global.CurrentOperator.ID, "");
				lblStatus.Text = AppText.Loading;
				progressBar1.Visible = true;
				progressBar1.Value = 0;
				statusText = "Loading";
				timer1.Enabled = true;
				// These buttons stay disabled while the background load runs, so the user cannot
				// act on half-loaded data.
				button6.Enabled = button5.Enabled = button4.Enabled = button3.Enabled = button2.Enabled = false;
				backgroundWorker1.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Scans the whole table for the key "i." (e.g. i = 2 matches "2."); if none matches it
		/// returns an entry with an empty key and the default function kind. Each call is linear,
		/// so a full 1..Count walk is quadratic.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DictionaryEntry GetItemByIndex(int i)
		{
			foreach (DictionaryEntry dictionaryEntry in itemTable)
			{
				string text = dictionaryEntry.Key.ToString();
				if (text == i + ".")
				{
					return dictionaryEntry;
				}
			}
			return new DictionaryEntry("", SetOperatorFrm.operatorkind.DefaultFunction);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadFunctions()
		{
			if (itemTable == null)
			{
				return;
			}
			clbRoles.Items.Clear();
			clbRoles.Sorted = true;
			clbFunctions.Sorted = false;
			// Walks indices 1 to Count in order so functions appear in numeric order; clbFunctions
			// is set unsorted for this reason, since sorting "10." would place it before "2.".
			for (int i = 1; i <= itemTable.Count; i++)
			{
				DictionaryEntry dictionaryEntry = GetItemByIndex(i);
				// Skips the empty-key fallback returned when a number in the range has no matching
				// key.
				if (dictionaryEntry.Key.ToString() != "")
				{
					clbFunctions.Items.Add(dictionaryEntry.Key);
				}
			}
			// Numbers the extra entry after the existing ones: with three functions listed and
			// newItemName empty, it becomes "4.".
			newItemName = (clbFunctions.Items.Count + 1).ToString() + "." + newItemName;
			clbFunctions.Items.Add(newItemName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckEdition()
		{
			// string.Compare here is culture-sensitive and case-sensitive, so only an exact
			// "Standard" hides the edition label and combo box; any other edition leaves them
			// visible.
			if (string.Compare(Global.Edition, "Standard") != 0)
			{
				return;
			}
			lblEdition.Visible = cboEdition.Visible = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadRoles()
		{
			if (parentForm == null)
			{
				return;
			}
			clbRoles.Items.Clear();
			clbRoles.Sorted = true;
			if (parentForm.operatorsDS1.Operators.Rows.Count <= 0)
			{
				return;
			}
			// An empty filter selects all current rows, ordered by RoleName; deleted rows are
			// excluded by DataViewRowState.CurrentRows.
			DataRow[] rows = parentForm.operatorsDS1.Operators.Select("", "RoleName", DataViewRowState.CurrentRows);
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow row = rows[i];
				clbRoles.Items.Add(row["RoleName"]);
			}
			// Pre-checks the role whose name equals the text of the node selected in the parent
			// form's tree, if that name is in the list.
			if (clbRoles.Items.Contains(parentForm.tvOList.SelectedNode.Text))
			{
				clbRoles.SetItemChecked(clbRoles.Items.IndexOf(parentForm.tvOList.SelectedNode.Text), true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadTemplates()
		{
			lstTemplates.Items.Clear();
			if (PurviewList.ContainsKey("操作" + Global.CurrentOperator.ID))
			{
				string purview = PurviewList["操作" + Global.CurrentOperator.ID].ToString();
				string[] templates = purview.Split(new char[] { '|' });
				for (int i = 0; i < templates.Length; i++)
				{
					string template = templates[i];
					string[] parts = template.Split(new char[] { ',' });
					// Only entries with exactly one comma count as templates: for "A,1|B,2|,3|C"
					// the list gets A and B. ",3" has an empty name, and "C" has no comma.
					if (parts == null || parts.Length != 2)
					{
						continue;
					}
					if (!string.IsNullOrEmpty(parts[0]))
					{
						lstTemplates.Items.Add(parts[0]);
					}
				}
			}
			// Apply and delete act on a selected template, so they are enabled only when the list
			// is non-empty. In that case the first template is selected so a selection always
			// exists.
			if (lstTemplates.Items.Count <= 0)
			{
				btnApplyTemplate.Enabled = false;
				btnDeleteTemplate.Enabled = false;
			}
			else
			{
				lstTemplates.SelectedIndex = 0;
				btnApplyTemplate.Enabled = true;
				btnDeleteTemplate.Enabled = true;
			}
		}
	}

}

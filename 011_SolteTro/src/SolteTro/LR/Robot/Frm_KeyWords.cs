/*
 * Shows keywords of the kind chosen in a combo box one page at a time and runs each query on a
 * background worker. The constructor binds the kind combo to PublicData.dsRobot.KeyWordKind,
 * preselects the row whose code equals PublicData.code_lk, then calls load_data. The paging
 * handlers rewrite the page number in txtGoPage and call do_search. do_search and do_search_all
 * read the page number and page size from the toolbar text boxes, disable the form's controls, set
 * the wait cursor and hand an eight-item argument array to worker.RunWorkerAsync. Both return at
 * once while the worker is busy, so clicks made during a query are dropped.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
	public partial class Frm_KeyWords : Form
	{
		public ArrayList lng_kind = new ArrayList();

		private string FromText = "";

		private bool back_initial = true;

		private string curret_colname = "STR_9930";

		private int page_count = 1;

		private int row_count = 0;

		private int cur_page = 1;

		/// <summary>
		/// Default of 50 rows; each search replaces it with the number typed in txtPageSize.
		/// </summary>
		private int page_size = 50;

		private double phonetic_centerX = 0d;

		private IContainer components = null;

		private StatusStrip statusBar;

		private ToolStripStatusLabel statusLabel;

		private ToolStripProgressBar progressBar;

		private DataGridView GVList;

		private Button btnAdd;

		private Panel pnInformation;

		private ToolStrip toolBar;

		private ToolStripLabel txtPage;

		private ToolStripTextBox txtPageSize;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripLabel txtText;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripTextBox txtGoPage;

		private Panel pnFunction;

		private Button btnDelete;

		private Button btnAll;

		private GroupBox groupBox2;

		private ComboBox cbxKind;

		private Button btnRemove;

		private TextBox rtbText;

		private Label lblMOVE;

		private Button btnModify;

		private Panel panel2;

		private BindingSource dataSource;

		private ToolStrip toolStrip3;

		private ToolStripButton tbtnHelp;

		private Panel pnMouse;

		private Button btnClose;

		private BackgroundWorker worker;

		private ToolTip bubbleHelp;

		private Timer timerProgressReset;

		private RobotDS dataSet;

		private DataGridViewTextBoxColumn cpkKeyWord;

		private DataGridViewTextBoxColumn txtOutputText;

		private DataGridViewTextBoxColumn txtGraphicName;

		private DataGridViewTextBoxColumn txtTransitionEffect;

		private DataGridViewTextBoxColumn txtExecuteCondition;

		private DataGridViewTextBoxColumn txtFile;

		private DataGridViewTextBoxColumn txtEventProcedure;

		private DataGridViewTextBoxColumn txtMovement;

		private Label lbd;

		private Label label9;

		private ComboBox cbxCategory;

		private GroupBox groupBox4;

		private ToolStripButton tbtnQuery;

		private ComboBox cbxType;

		private Button btnSearch;

		private ToolStripButton tbtnRefresh;

		public dsKeyWordKind dsKeyWordKind;

		private SQLiteCommand sqLiteSelectCommand1;

		private SQLiteCommand sqLiteInsertCommand1;

		private SQLiteCommand sqLiteUpdateCommand1;

		private SQLiteCommand sqLiteDeleteCommand1;

		private SQLiteDataAdapter sqLiteDataAdapter1;

		private ToolStripMenuItem txt_output;

		private ToolStripMenuItem txt_file;

		private ToolStripDropDownButton ToolMove;

		private ToolStripMenuItem 分类前1级;

		private ToolStripMenuItem 分类后1级;

		public Frm_KeyWords()
		{
			InitializeComponent();
			base.Icon = PublicData.ico;
			rtbText.Clear();
			bubbleHelp.SetToolTip(rtbText, PublicData.keyword_tip);
			cbxKind.SelectedIndexChanged -= new EventHandler(cbxKind_SelectedIndexChanged);
			cbxKind.DataSource = PublicData.dsRobot.KeyWordKind;
			cbxKind.DisplayMember = "data_text";
			cbxKind.ValueMember = "code";
			// Counts rows until the first code equal to PublicData.code_lk, so a match in the
			// third row gives index 2.
			int index = 0;
			foreach (DataRow dataRow in PublicData.dsRobot.KeyWordKind.Rows)
			{
				if (dataRow["code"].ToString() == PublicData.code_lk)
				{
					break;
				}
				index++;
			}
			cbxKind.SelectedIndex = index;
			cbxKind.SelectedIndexChanged += new EventHandler(cbxKind_SelectedIndexChanged);
			load_data();
		}

		private void llMove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			do_search();
		}

		private void rbMove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			txtGoPage.Text = "1";
			do_search();
		}

		private void rbdown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Convert.ToInt32 throws FormatException if the page box holds non-numeric text; the
			// branch keeps the page at 1 or above, so "1" stays "1" and "5" becomes "4".
			if (Convert.ToInt32(txtGoPage.Text) <= 1)
			{
				txtGoPage.Text = "1";
			}
			else
			{
				txtGoPage.Text = (Convert.ToInt32(txtGoPage.Text) - 1).ToString();
			}
			do_search();
		}

		private void rbup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Adds one to the typed page without comparing it to page_count, so "3" becomes "4".
			txtGoPage.Text = (Convert.ToInt32(txtGoPage.Text) + 1).ToString();
			do_search();
		}

		private void rblast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// page_count starts at 1, so this shows page 1 until another value is stored in
			// page_count.
			txtGoPage.Text = page_count.ToString();
			do_search();
		}

		/// <summary>
		/// Same steps as do_search except that the type flag and category id stay empty, so only
		/// the kind, the page and any BindingSource filter limit the query.
		/// </summary>
		private void do_search_all()
		{
			if (worker.IsBusy)
			{
				return;
			}
			cur_page = Convert.ToInt32(txtGoPage.Text);
			page_size = Convert.ToInt32(txtPageSize.Text);
			string filter = "";
			// The prefixed filter text is sent only when the BindingSource currently has a filter;
			// otherwise an empty string goes to the worker.
			if (!string.IsNullOrEmpty(dataSource.Filter))
			{
				filter = filter + "STR_25670" + dataSource.Filter;
			}
			progressBar.Value = 0;
			progressBar.Visible = true;
			timerProgressReset.Enabled = true;
			statusLabel.Text = PublicData.searching_text;
			// A single chained assignment disables every listed control, so the user cannot edit
			// or start another action while the query runs.
			toolStrip3.Enabled = panel2.Enabled = rtbText.Enabled = btnModify.Enabled = groupBox2.Enabled = groupBox4.Enabled = cbxKind.Enabled = cbxCategory.Enabled = GVList.Enabled = btnClose.Enabled = btnRemove.Enabled = btnAdd.Enabled = btnAll.Enabled = btnDelete.Enabled = false;
			btnSearch.Enabled = false;
			string typeFlag = "";
			string categoryId = "";
			string kindCode = cbxKind.SelectedValue.ToString();
			string extra = "";
			FromText = "STR_18556";
			UseWaitCursor = true;
			// Argument order is site id, filter, page, page size, type flag, category id, kind
			// code, extra; the worker's handler must unpack the array in this same order.
			worker.RunWorkerAsync(new object[] { PublicData.siteid, filter, cur_page, page_size, typeFlag, categoryId, kindCode, extra });
		}

		private void do_search()
		{
			if (worker.IsBusy)
			{
				return;
			}
			cur_page = Convert.ToInt32(txtGoPage.Text);
			page_size = Convert.ToInt32(txtPageSize.Text);
			string filter = "";
			if (!string.IsNullOrEmpty(dataSource.Filter))
			{
				filter = filter + "STR_25670" + dataSource.Filter;
			}
			progressBar.Value = 0;
			progressBar.Visible = true;
			timerProgressReset.Enabled = true;
			statusLabel.Text = PublicData.searching_text;
			toolStrip3.Enabled = panel2.Enabled = rtbText.Enabled = btnModify.Enabled = groupBox2.Enabled = groupBox4.Enabled = cbxKind.Enabled = cbxCategory.Enabled = GVList.Enabled = btnClose.Enabled = btnRemove.Enabled = btnAdd.Enabled = btnAll.Enabled = btnDelete.Enabled = false;
			btnSearch.Enabled = false;
			string typeFlag = "";
			string categoryId = "";
			string kindCode = cbxKind.SelectedValue.ToString();
			string extra = "";
			// Maps the type combo: PublicData.type_all gives an empty flag, PublicData.type_output
			// gives "STR_1670", and any other item gives "1". No selection also gives an empty
			// flag.
			if (cbxType.SelectedItem != null)
			{
				if (cbxType.SelectedItem.ToString() == PublicData.type_all)
				{
					typeFlag = "";
				}
				else if (cbxType.SelectedItem.ToString() == PublicData.type_output)
				{
					typeFlag = "STR_1670";
				}
				else
				{
					typeFlag = "1";
				}
			}
			else
			{
				typeFlag = "";
			}
			// cbxCategory.SelectedItem must not be null here, because ToString is called on it
			// without a check.
			if (cbxCategory.SelectedItem.ToString() != PublicData.category_all)
			{
				// Looks up the category row in dsKeyWordKind by kind value and category text; its
				// first column becomes categoryId only when exactly one row matches, so zero or
				// several matches leave categoryId empty.
				DataRow[] rows = dsKeyWordKind.KeyWordKind.Select(string.Concat(new string[] { "STR_25692", cbxKind.SelectedValue.ToString(), "STR_25706", cbxCategory.SelectedItem.ToString(), "STR_4040" }));
				if (rows.Length == 1)
				{
					categoryId = rows[0].ItemArray[0].ToString();
				}
			}
			else
			{
				categoryId = "";
			}
			FromText = "STR_18556";
			UseWaitCursor = true;
			worker.RunWorkerAsync(new object[] { PublicData.siteid, filter, cur_page, page_size, typeFlag, categoryId, kindCode, extra });
		}
	}
}

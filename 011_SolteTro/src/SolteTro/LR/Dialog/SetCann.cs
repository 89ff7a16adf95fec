/*
 * Shows the entries of lR_CannDS1.Setting as a tree in c1FlexGrid1, with each row coloured by
 * whether it has a file attached. The constructor sets the grid captions and style colours from a
 * pipe-separated setting, hides radioButton1 unless the operator has the needed rights, and binds
 * comboBox1 to CannTable. renwu clears the grid and passes each top-level row to ShowTreeNOde,
 * which recurses through children whose ParentNo equals a row's KaFanNo. StringHotKey turns
 * modifier bits and a key code into display text, using the combo box's selected value as its lg
 * argument.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic.CompilerServices;
using LiveReception;

namespace SolteTro.LR.Dialog
{
	[DesignerGenerated]
	public partial class SetCann : Form
	{
		private long currentId;

		private string fileName;

		private string filePath;

		private string searchText;

		private int searchIndex;

		private long parentId;

		private IContainer components;

		private Panel panelTop;

		private RadioButton radioButton1;

		private C1FlexGrid c1FlexGrid1;

		private Panel panelBottom;

		private Button button1;

		private Button button2;

		private Button button3;

		private Button button4;

		private Button button5;

		private Button button6;

		private BackgroundWorker backgroundWorker1;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel toolStripStatusLabel1;

		private ToolStripProgressBar toolStripProgressBar1;

		private Button button7;

		public LR_CannDS lR_CannDS1;

		private RadioButton radioButton2;

		private Button button8;

		private Button button9;

		private Button button10;

		private Button button11;

		private SaveFileDialog saveFileDialog1;

		private OpenFileDialog openFileDialog1;

		private ToolStrip toolStrip1;

		private ToolStripDropDownButton toolStripDropDownButton1;

		private ToolStripMenuItem toolStripMenuItem1;

		private ToolStripMenuItem toolStripMenuItem2;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripLabel toolStripLabel1;

		private ToolStripTextBox txtfilter;

		private ToolStripButton toolStripButton1;

		private ToolStripComboBox comboBox1;

		private ToolStripLabel toolStripLabel2;

		private ToolStripMenuItem toolStripMenuItem3;

		private ToolStripMenuItem toolStripMenuItem4;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SetCann()
		{
			this.InitializeComponent();
			try
			{
				base.Icon = App.AppIcon;
				// A null setting becomes "", and splitting "" yields one element, so the six-entry
				// default list below takes over.
				bool flag = App.Setting.CannColor == null;
				if (flag)
				{
					App.Setting.CannColor = "";
				}
				this.c1FlexGrid1.Cols[2].Caption = App.CannCaption1;
				this.c1FlexGrid1.Cols[3].Caption = App.CannCaption2;
				this.c1FlexGrid1.Cols[4].Caption = App.CannCaption3;
				string[] array = App.Setting.CannColor.Split(new char[]
				{
					'|'
				});
				// Any setting with fewer than six parts falls back to the defaults, and parts past
				// the sixth are ignored. Index 0 colours rows without a file, 1 colours Alternate
				// and GrandTotal, 2 colours rows with a file, and 3 to 5 colour Subtotal1 to
				// Subtotal3.
				bool flag2 = array.Length < 6;
				if (flag2)
				{
					array = new string[]
					{
						"Empty",
						"DodgerBlue",
						"GreenApple",
						"YellowGreen",
						"Silver",
						Color.FromArgb(200, Color.Honeydew).Name
					};
				}
				CellStyle item = this.c1FlexGrid1.Styles[CellStyleEnum.GrandTotal];
				Color color;
				this.c1FlexGrid1.Styles[CellStyleEnum.Alternate].BackColor = (color = ColorTools.StringToColor(array[1]));
				item.BackColor = color;
				this.c1FlexGrid1.Styles[CellStyleEnum.SelectedRowHeader].BackColor = ColorTools.StringToColor(array[0]);
				this.c1FlexGrid1.Styles[CellStyleEnum.Subtotal0].BackColor = ColorTools.StringToColor(array[2]);
				this.c1FlexGrid1.Styles[CellStyleEnum.Subtotal1].BackColor = ColorTools.StringToColor(array[3]);
				this.c1FlexGrid1.Styles[CellStyleEnum.Subtotal2].BackColor = ColorTools.StringToColor(array[4]);
				this.c1FlexGrid1.Styles[CellStyleEnum.Subtotal3].BackColor = ColorTools.StringToColor(array[5]);
				this.c1FlexGrid1.Styles[CellStyleEnum.Subtotal4].BackColor = ColorTools.StringToColor("AliceBlue");
				bool flag3 = App.CheckRight(SetOperatorFrm.operatorkind.k2) != 0L;
				SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)PublicData.Current.quanxianint;
				// radioButton1 stays visible if CheckRight reports k2 as nonzero or if the
				// operator's rights integer has the k5 bit set.
				bool flag4 = flag3 || (kind & SetOperatorFrm.operatorkind.k5) != 0;
				if (!flag4)
				{
					this.radioButton1.Visible = false;
				}
				// The handler is detached while DataSource and SelectedIndex are set, so that the
				// binding does not run ComboBox1_SelectedIndexChanged. It is reattached after the
				// selection is made.
				this.comboBox1.ComboBox.SelectedIndexChanged -= this.ComboBox1_SelectedIndexChanged;
				this.comboBox1.ComboBox.DataSource = PublicData.Current.CannTable;
				this.comboBox1.ComboBox.DisplayMember = "KaFanName";
				this.comboBox1.ComboBox.ValueMember = "KaFanPath";
				int num = 0;
				foreach (DataRow dr in PublicData.Current.CannTable.Rows)
				{
					// The setting is lowercased and compared case-sensitively, so a stored
					// KaFanPath matches only if it is lowercase. num ends at the index of the
					// first row that matches.
					bool flag5 = dr["KaFanPath"].ToString() != App.Setting.CannPath.ToLower();
					if (!flag5)
					{
						break;
					}
					num++;
				}
				this.comboBox1.ComboBox.SelectedIndex = num;
				this.comboBox1.ComboBox.SelectedIndexChanged += this.ComboBox1_SelectedIndexChanged;
			}
			catch (Exception ex)
			{
				App.ErrorLog(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void renwu()
		{
			try
			{
				this.txtfilter.Text = App.FilterText;
				Button button = this.button6;
				Button button2 = this.button7;
				Button button3 = this.button8;
				// This chained assignment makes button6 through button9 visible.
				bool visible = (this.button9.Visible = true);
				bool visible2 = (button3.Visible = visible);
				bool visible3 = (button2.Visible = visible2);
				button.Visible = visible3;
				// Painting is suspended during the bulk add and resumed at the end. Setting
				// Rows.Count to 1 drops every row except the header.
				this.c1FlexGrid1.Redraw = false;
				this.c1FlexGrid1.Rows.Count = 1;
				// Rows with Type '1' are the roots, sorted by KaFanNo, and each one builds its own
				// subtree.
				DataRow[] array = this.lR_CannDS1.Setting.Select("Type='1'", "KaFanNo");
				int num = 0;
				while (num < array.Length)
				{
					DataRow dataRow = array[num];
					this.ShowTreeNOde(dataRow, null);
					num++;
				}
				this.c1FlexGrid1.Redraw = true;
			}
			catch (Exception ex)
			{
				App.ErrorLog(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowTreeNOde(DataRow dr, Node fNode)
		{
			try
			{
				// The selected combo value is read on every call and passed to StringHotKey as lg.
				string text = this.comboBox1.ComboBox.SelectedValue.ToString();
				int num;
				// With a parent node the row is added as its last child. Without one the row is
				// appended at the grid's end and marked as a node, which makes it top level.
				bool flag = fNode != null;
				if (flag)
				{
					num = fNode.AddNode(NodeTypeEnum.LastChild, dr["KaFanName"]).Row.Index;
				}
				else
				{
					num = this.c1FlexGrid1.Rows.Count;
					this.c1FlexGrid1.Rows.Add();
					this.c1FlexGrid1.Rows[num].IsNode = true;
				}
				this.c1FlexGrid1.SetData(num, "KaFanNo", dr["KaFanNo"]);
				this.c1FlexGrid1.SetData(num, "KaFanName", dr["KaFanName"]);
				this.c1FlexGrid1.SetData(num, "KaFanType", dr["KaFanType"]);
				// Rows with no KaFanFile get the SelectedRowHeader colour (array[0]). Rows with a
				// file get the Subtotal0 colour, hotkey text and an icon.
				bool flag2 = dr["KaFanFile"].Equals(DBNull.Value) || dr["KaFanFile"].ToString() == "";
				if (!flag2)
				{
					this.c1FlexGrid1.SetData(num, "KaFanFile", dr["KaFanFile"]);
					this.c1FlexGrid1.SetData(num, "leixing", dr["leixing"]);
					this.c1FlexGrid1.SetData(num, "Hotkey", dr["Hotkey"]);
					int m = Convert.ToInt32(dr["leixing"]);
					int k = Convert.ToInt32(dr["Hotkey"]);
					this.c1FlexGrid1.SetData(num, "HotkeyText", SetCann.StringHotKey(m, k, text));
					this.c1FlexGrid1.SetData(num, "KaFanIcon", App.GetFileIcon(dr["KaFanFile"].ToString()));
					this.c1FlexGrid1.Rows[num].Style = this.c1FlexGrid1.Styles[CellStyleEnum.Subtotal0];
				}
				else
				{
					this.c1FlexGrid1.Rows[num].Style = this.c1FlexGrid1.Styles[CellStyleEnum.SelectedRowHeader];
				}
				// A null KaFanNo becomes "0", so the child query reads "ParentNo=0".
				string str = dr["KaFanNo"].Equals(DBNull.Value) ? "0" : dr["KaFanNo"].ToString();
				DataRow[] array = this.lR_CannDS1.Setting.Select("ParentNo=" + str, "KaFanNo");
				bool flag3 = array.Length <= 0;
				if (!flag3)
				{
					for (int i = 0; i < array.Length; i++)
					{
						DataRow dataRow = array[i];
						this.ShowTreeNOde(dataRow, this.c1FlexGrid1.Rows[num].Node);
					}
				}
			}
			catch (Exception ex)
			{
				// Each call catches its own errors, so a failing child is logged and its siblings
				// are still added.
				App.ErrorLog(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string StringHotKey(int m, int k, string lg)
		{
			string result;
			string str = "";
			// The modifier bits are 2 Shift, 4 Control, 1 Alt and 8 Win, and they are written in
			// that order. For example, m=6 with k=(int)Keys.F5 gives "Shift + Control + F5".
			bool flag = (m & 2) == 2;
			if (flag)
			{
				str += "Shift";
			}
			bool flag2 = (m & 4) == 4;
			if (flag2)
			{
				if (str.Length != 0)
				{
					str += " + ";
				}
				str += "Control";
			}
			bool flag3 = (m & 1) == 1;
			if (flag3)
			{
				if (str.Length != 0)
				{
					str += " + ";
				}
				str += "Alt";
			}
			bool flag4 = (m & 8) == 8;
			if (flag4)
			{
				if (str.Length != 0)
				{
					str += " + ";
				}
				str += "Win";
			}
			if (str.Length != 0)
			{
				str += " + ";
			}
			// The key code is formatted as the Keys enum name, so a code of 0 gives "None".
			str += ((Keys)k).ToString();
			// The result is empty only when lg is "1" and the whole text is "None", meaning no
			// modifiers and key 0. With a modifier, text such as "Shift + None" is kept.
			bool flag5 = Operators.CompareString(lg, "1", false) != 0 || string.Compare(str, "None", true) != 0;
			if (flag5)
			{
				result = str;
			}
			else
			{
				result = "";
			}
			return result;
		}
	}
}

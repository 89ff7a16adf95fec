/*
 * A modal filter dialog that gathers search conditions for records and hands them back as a
 * RecordsSearch object. The constructor fills every drop-down from shared PublicData: operators,
 * languages, chat kinds and colour labels. It also adds the history lists held in the
 * RecordsFilters argument. The recordsSearch getter reads all controls into a new object, and its
 * setter pushes one back. The setter selects by text, index and value among those items, so it
 * only gives the right result after the constructor has filled them.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Data.SQLite;
using System.ComponentModel;
using System.Diagnostics;
using SolteTro.LR;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// RecordsFilter 过滤器对话框
	/// </summary>
	public partial class RecordsFilterFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Label label_searchkey;
		public System.Windows.Forms.TextBox textBox_cname;
		private System.Windows.Forms.Label label_cname;
		public System.Windows.Forms.ComboBox comboBox_pageurl;
		private System.Windows.Forms.Label label_pageurl;
		public System.Windows.Forms.ComboBox comboBox_friendlink;
		private System.Windows.Forms.Label label_friendlink;
		public System.Windows.Forms.ComboBox comboBox_searchlink;
		private System.Windows.Forms.Label label_ip;
		public System.Windows.Forms.ComboBox comboBox_ip;
		private System.Windows.Forms.Label label_startkind;
		public System.Windows.Forms.ComboBox comboBox_startkind;
		private System.Windows.Forms.Label label_chatkind;
		public System.Windows.Forms.ComboBox comboBox_chatkind;
		private System.Windows.Forms.Label label_endkind;
		public System.Windows.Forms.ComboBox comboBox_endkind;
		private System.Windows.Forms.Label label_operator;
		public System.Windows.Forms.ComboBox comboBox_operator;
		private System.Windows.Forms.Label label_operators;
		public System.Windows.Forms.ComboBox comboBox_operators;
		private System.Windows.Forms.Label label_track;
		public System.Windows.Forms.TextBox textBox_track;
		private System.Windows.Forms.Label label_words;
		public System.Windows.Forms.TextBox textBox_words;
		private System.Windows.Forms.Label label_info;
		public System.Windows.Forms.TextBox textBox_info;
		private System.Windows.Forms.Label label_lng;
		public System.Windows.Forms.ComboBox comboBox_lng;
		private System.Windows.Forms.Label label_history;
		public System.Windows.Forms.ComboBox comboBox_searchkey;
		private System.Windows.Forms.Label label_searchlink;
		private System.Windows.Forms.Label label_color;
		/// <summary>
		/// Owner-drawn combo whose first item is a plain string and every later item an
		/// ImageComboItem; the recordsSearch getter and setter both depend on that layout.
		/// </summary>
		private SolteTro.LR.ImageCombo comboBox_color;
		/// <summary>
		/// Holds resource bitmaps color0 to color35 at positions 0 to 35, followed by any glyphs
		/// the constructor draws for custom colours.
		/// </summary>
		private System.Windows.Forms.ImageList imageList_color;
		public System.Windows.Forms.ComboBox comboBox_pingjia;
		private System.Windows.Forms.Label label_pingjia;
		public System.Windows.Forms.TextBox textBox_explain;
		private System.Windows.Forms.Label label_explain;
		private System.Windows.Forms.CheckBox checkBox_exactmatch;
		public System.Windows.Forms.TextBox textBox_useragent;
		private System.Windows.Forms.Label label_useragent;
		public System.Windows.Forms.ComboBox comboBox_ioperators;
		private System.Windows.Forms.Label label_ioperators;
		public System.Windows.Forms.ComboBox comboBox_sidkind;
		private System.Windows.Forms.Label label_sidkind;
		public System.Windows.Forms.ComboBox comboBox_archives;
		private System.Windows.Forms.Label label_archives;

		/// <summary>
		/// 获取 完全符合
		/// </summary>
		public bool ExactMatch
		{
			// The checkbox state is kept apart from recordsSearch; neither the getter nor the
			// setter of that property reads or writes it.
			[System.Diagnostics.DebuggerStepThrough()]
			get { return ((System.Windows.Forms.CheckBox)checkBox_exactmatch).Checked; }
			[System.Diagnostics.DebuggerStepThrough()]
			set { ((System.Windows.Forms.CheckBox)checkBox_exactmatch).Checked = value; }
		}

		/// <summary>
		/// Reads every history list of filters without a null check, so filters and its lists must
		/// not be null.
		/// </summary>
		public RecordsFilterFrm(RecordsFilters filters)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			#region 初始化控件
			this.Font = FormFonts.DefaultFont;
			FormFonts.ApplyInputFont(this.comboBox_operator);
			FormFonts.ApplyInputFont(this.comboBox_operators);
			FormFonts.ApplyInputFont(this.comboBox_ioperators);
			FormFonts.ApplyInputFont(this.comboBox_ip);
			FormFonts.ApplyInputFont(this.comboBox_searchkey);
			FormFonts.ApplyInputFont(this.comboBox_pingjia);
			FormFonts.ApplyInputFont(this.textBox_cname);
			FormFonts.ApplyInputFont(this.textBox_words);
			FormFonts.ApplyInputFont(this.textBox_explain);

			this.comboBox_chatkind.Items.Clear();
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_AllKinds);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind1);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind2);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind3);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind4);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind5);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind6);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind7);
			this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind8);
			// quanxianint is read as operatorkind flags; the ninth chat kind is listed only for
			// admins or when the k33 bit is set.
			SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)PublicData.Instance).quanxianint;
			if (((PublicData)PublicData.Instance).IsAdmin || (kind & SetOperatorFrm.operatorkind.k33) != 0)
				this.comboBox_chatkind.Items.Add(LiveRes.RecordsFilter_Chatkind9);

			this.comboBox_startkind.Items.Clear();
			this.comboBox_startkind.Items.Add(LiveRes.RecordsFilter_AllKinds);
			this.comboBox_startkind.Items.Add(LiveRes.RecordsFilter_Startkind1);
			this.comboBox_startkind.Items.Add(LiveRes.RecordsFilter_Startkind2);
			this.comboBox_startkind.Items.Add(LiveRes.RecordsFilter_Startkind3);

			// The position of these three items is the value: the getter stores SelectedIndex as
			// del and the setter restores it the same way, so 0, 1 and 2 map to the three entries
			// in this order.
			this.comboBox_archives.Items.Clear();
			this.comboBox_archives.Items.Add(LiveRes.RecordsFilter_ArchivesAll);
			this.comboBox_archives.Items.Add(LiveRes.RecordsFilter_ArchivesOnly);
			this.comboBox_archives.Items.Add(LiveRes.RecordsFilter_ArchivesNone);

			this.comboBox_endkind.Items.Clear();
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_AllKinds);
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_Endkind1);
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_Endkind2);
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_Endkind3);
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_Endkind4);
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_Endkind5);
			this.comboBox_endkind.Items.Add(LiveRes.RecordsFilter_Endkind6);

			// Works on a copy so the blank row added next does not change the shared LngTb; that
			// blank row lets the user pick no language.
			DataTable a = ((PublicData)PublicData.Instance).LngTb.Copy();
			a.Rows.Add(new object[2] { "", "" });
			this.comboBox_lng.DataSource = a;
			this.comboBox_lng.DisplayMember = LiveRes.LR.Languages;
			this.comboBox_lng.ValueMember = "lng_code";

			// The same operator names go into all three operator combos, which the Validating
			// handlers then check typed text against.
			foreach (DataRow e in ((PublicData)PublicData.Instance).ods.Operatortb)
			{
				this.comboBox_operator.Items.Add(e["Operator_name"]);
				this.comboBox_operators.Items.Add(e["Operator_name"]);
				this.comboBox_ioperators.Items.Add(e["Operator_name"]);
			}
			#endregion

			#region 恢复之前的过滤器记录
			// friendlink and searchlink already hold one designer item at index 0, so history
			// entries land after it; the getter treats index 0 as the FilterLink marker.
			this.comboBox_friendlink.Items.AddRange((object[])filters.friendlink.ToArray());
			this.comboBox_ip.Items.AddRange((object[])filters.ipfrom.ToArray());
			// A blank first entry gives the search-key list an empty choice ahead of the history.
			this.comboBox_searchkey.Items.Add("");
			this.comboBox_searchkey.Items.AddRange((object[])filters.searchkey.ToArray());
			this.comboBox_searchlink.Items.AddRange((object[])filters.searchlink.ToArray());
			this.comboBox_pageurl.Items.AddRange((object[])filters.pageurl.ToArray());

			object[] pingjias = (object[])filters.pingjias.ToArray();
			if (pingjias != null && pingjias.Length > 0)
			{
				foreach (object e in pingjias)
				{
					// If any stored entry passes CheckData.above65520, autocomplete is switched
					// off for this combo; the loop stops at the first such entry.
					if (CheckData.above65520(e.ToString()))
					{
						this.comboBox_pingjia.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
						break;
					}
				}
			}
			this.comboBox_pingjia.Items.AddRange(pingjias);
			#endregion

			// A copy with a row of id -1 and empty name inserted at position 0, so choosing
			// nothing maps to -1 through SelectedValue.
			DataTable kinds = ((PublicData)PublicData.Instance).DSChatKind.chatkindtb.Copy();
			DataRow lDr = kinds.NewRow();
			lDr["id"] = -1;
			lDr["name"] = "";
			kinds.Rows.InsertAt(lDr, 0);
			this.comboBox_sidkind.DataSource = kinds;
			this.comboBox_sidkind.DisplayMember = "name";
			this.comboBox_sidkind.ValueMember = "id";

			//记录过滤器颜色
			for (int i = 0; i <= 35; i++)
			{
				// Loads 36 bitmaps, color0 to color35, so built-in colour numbers 0 to 35 are also
				// their image positions.
				System.Drawing.Bitmap drawBitmap = (System.Drawing.Bitmap)global::SolteTro.LR.Properties.Resources.ResourceManager.GetObject("color" + i.ToString());
				this.imageList_color.Images.Add(drawBitmap);
			}
			// This plain-string item at index 0 stands for all colours; the getter turns it into
			// an empty colour.
			this.comboBox_color.Items.Add(LiveRes.LR.AllColors);

			// Without colorkinds0 the combo keeps only the all-colours entry.
			if (((PublicData)PublicData.Instance).colorkinds0 == null) return;
			// names is indexed by colour number, with names[35] doubling as the default label for
			// custom colours.
			string[] names = LiveRes.LR.ColorNames.Split(new char[] { '|' });

			// colorkinds0 and colorkinds1 are read as parallel arrays by the same i; an empty
			// colorkinds0 entry skips that slot.
			for (int i = 0; i < ((PublicData)PublicData.Instance).colorkinds0.Length; i++)
			{
				//colorkinds0
				if (string.IsNullOrEmpty(((PublicData)PublicData.Instance).colorkinds0[i]))
					continue;
				int index = CheckData.Check_Int(((PublicData)PublicData.Instance).colorkinds0[i]);

				//colorkinds1
				if (index <= 35)
				{
					// Built-in colour: the label is the URL-decoded colorkinds1 text when present,
					// else the default name. Example: colorkinds0[i] "3" with an empty
					// colorkinds1[i] gives label names[3] and image 3.
					string text = string.IsNullOrEmpty(((PublicData)PublicData.Instance).colorkinds1[i]) ? names[index] : HttpUtility.UrlDecode(((PublicData)PublicData.Instance).colorkinds1[i]);
					SolteTro.LR.ImageComboItem item = new SolteTro.LR.ImageComboItem(text, index, false);
					this.comboBox_color.Items.Add(item);
				}
				else
				{
					//ImageList
					string draw = HttpUtility.UrlDecode(((PublicData)PublicData.Instance).colorkinds1[i]).Substring(0, 1);
					// For numbers above 35, the first character of the decoded label is drawn into
					// a glyph and appended to the image list.
					this.comboBox_color.ImageList.Images.Add((System.Drawing.Image)PublicData.draw(draw));

					string text = string.IsNullOrEmpty(((PublicData)PublicData.Instance).colorkinds1[i]) ? names[35] : HttpUtility.UrlDecode(((PublicData)PublicData.Instance).colorkinds1[i]);
					// The item carries index, the colorkinds0 number, as its image index; the
					// getter reports that number as the colour.
					SolteTro.LR.ImageComboItem item = new SolteTro.LR.ImageComboItem(text, index, false);
					this.comboBox_color.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// 获取或设置所有过滤条件
		/// </summary>
		public RecordsSearch recordsSearch
		{
			get
			{
				// Builds a fresh object on each read, so changes to a returned value do not reach
				// the controls.
				RecordsSearch s = new RecordsSearch();

				// The kind combos are converted from their displayed text by the RecordsSqliteFrm
				// helpers, not from their index.
				s.chatkind = RecordsSqliteFrm.Chatkind_toInt((string)comboBox_chatkind.Text);
				s.startkind = RecordsSqliteFrm.Startkind_toInt((string)comboBox_startkind.Text);
				s.endkind = RecordsSqliteFrm.Endkind_toInt((string)comboBox_endkind.Text);
				s.theoperator = (string)comboBox_operator.Text;
				s.operators = (string)comboBox_operators.Text;
				s.ioperators = (string)comboBox_ioperators.Text;
				s.ipfrom = (string)comboBox_ip.Text;

				// Index 0 is the designer item and becomes the FilterLink marker. Typed text that
				// matches no item gives SelectedIndex -1 and is kept as text.
				if (this.comboBox_searchlink.SelectedIndex != 0)
					s.searchlink = (string)comboBox_searchlink.Text;
				else
					s.searchlink = LiveRes.FilterLink;

				s.searchkey = (string)comboBox_searchkey.Text;

				if (this.comboBox_friendlink.SelectedIndex != 0)
					s.friendlink = (string)comboBox_friendlink.Text;
				else
					s.friendlink = LiveRes.FilterLink;

				s.pageurl = (string)comboBox_pageurl.Text;
				// The language is taken from the displayed text, not from the lng_code value
				// member.
				s.lng = (string)comboBox_lng.Text;
				s.cname = (string)textBox_cname.Text;
				s.track = (string)textBox_track.Text;
				s.info = (string)textBox_info.Text;
				s.words = (string)textBox_words.Text;

				// No selection or the leading string item gives empty colour fields; otherwise
				// colour is the item's image index as text and colorname its label.
				if (this.comboBox_color.SelectedItem == null || this.comboBox_color.SelectedItem.GetType() != typeof(SolteTro.LR.ImageComboItem))
				{
					s.color = "";
					s.colorname = "";
				}
				else
				{
					SolteTro.LR.ImageComboItem item = (SolteTro.LR.ImageComboItem)this.comboBox_color.SelectedItem;
					if (item == null)
					{
						s.color = "";
						s.colorname = "";
					}
					else
					{
						s.color = item.ImageIndex.ToString();
						s.colorname = item.Text;
					}
				}

				s.pingjia = (string)comboBox_pingjia.Text;
				s.explain = (string)textBox_explain.Text;
				s.useragent = (string)textBox_useragent.Text;
				// The blank leading row yields -1.
				s.sidkind = CheckData.Check_Int(this.comboBox_sidkind.SelectedValue);
				// Yields 0, 1 or 2 by archive entry, or -1 when nothing is selected.
				s.del = CheckData.Check_Int((object)this.comboBox_archives.SelectedIndex);
				return s;
			}
			set
			{
				// Reverses the getter by turning the stored kind numbers back into display text,
				// which then selects the matching list entry.
				comboBox_chatkind.Text = RecordsSqliteFrm.Chatkind_toString(value.chatkind);
				comboBox_startkind.Text = RecordsSqliteFrm.Startkind_toString(value.startkind);
				comboBox_endkind.Text = RecordsSqliteFrm.Endkind_toString(value.endkind);
				comboBox_operator.Text = value.theoperator;
				comboBox_operators.Text = value.operators;
				comboBox_ioperators.Text = value.ioperators;
				comboBox_ip.Text = value.ipfrom;

				// The FilterLink marker selects the designer item at index 0 instead of being
				// written as text.
				if (value.searchlink != LiveRes.FilterLink)
					comboBox_searchlink.Text = value.searchlink;
				else
					comboBox_searchlink.SelectedIndex = 0;

				comboBox_searchkey.Text = value.searchkey;

				if (value.friendlink != LiveRes.FilterLink)
					comboBox_friendlink.Text = value.friendlink;
				else
					comboBox_friendlink.SelectedIndex = 0;

				comboBox_pageurl.Text = value.pageurl;
				this.comboBox_lng.Text = value.lng;
				textBox_cname.Text = value.cname;
				this.textBox_track.Text = value.track;
				this.textBox_info.Text = value.info;
				this.textBox_words.Text = value.words;
				textBox_explain.Text = value.explain;

				// The search starts at 1 to skip the string item and selects the first item whose
				// image index equals the colour number; without a match the selection is left as
				// it was.
				if (!string.IsNullOrEmpty(value.color))
				{
					int i = 1;
					while (i < this.comboBox_color.Items.Count)
					{
						SolteTro.LR.ImageComboItem item = (SolteTro.LR.ImageComboItem)this.comboBox_color.Items[i];
						if (item.ImageIndex == CheckData.Check_Int(value.color))
						{
							this.comboBox_color.SelectedItem = item;
							break;
						}
						i++;
					}
				}

				comboBox_pingjia.Text = value.pingjia;
				// Empty text alone can leave an item selected, so the selection is cleared as
				// well.
				if (string.IsNullOrEmpty(value.pingjia))
					comboBox_pingjia.SelectedIndex = -1;

				textBox_useragent.Text = value.useragent;
				// -1 selects the blank row inserted by the constructor.
				this.comboBox_sidkind.SelectedValue = value.sidkind;
				// del must be -1, 0, 1 or 2; any other value makes SelectedIndex throw
				// ArgumentOutOfRangeException.
				this.comboBox_archives.SelectedIndex = value.del;
			}
		}

		/// <summary>
		/// Empty text is accepted. Otherwise the trimmed text must equal the trimmed string of some
		/// item; without a match focus is put back on this combo.
		/// </summary>
		private void comboBox_operator_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			#region 检验数据源
			if ((sender as ComboBox).Text.Equals("")) return;

			bool enable = false;

			foreach (object s in (sender as ComboBox).Items)
				if (s.ToString().Trim() == ((sender as ComboBox).Text.Trim()))
				{
					enable = true;
					break;
				}

			if (!enable)
			{
				#region 出错
				(sender as ComboBox).Focus();
				#endregion
			}
			#endregion
		}

		/// <summary>
		/// Same membership check as the single-operator combo, attached to comboBox_operators;
		/// comboBox_ioperators has no Validating handler.
		/// </summary>
		private void comboBox_operators_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			#region 检验数据源
			if ((sender as ComboBox).Text.Equals("")) return;

			bool enable = false;

			foreach (object s in (sender as ComboBox).Items)
				if (s.ToString().Trim() == ((sender as ComboBox).Text.Trim()))
				{
					enable = true;
					break;
				}

			if (!enable)
			{
				#region 出错
				(sender as ComboBox).Focus();
				#endregion
			}
			#endregion
		}

		private void RecordsFilter_Load(object sender, System.EventArgs e)
		{
		}

		private void comboBox_pingjia_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void Dispose(bool disposing)
		{
			// components owns imageList_color, so disposing it frees the colour images as well.
			if (disposing)
			{
				if (!(this.components == null))
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// ComponentResourceManager supplies layout and text. It also supplies the single item that
		/// friendlink and searchlink get here, which the recordsSearch getter and setter treat as
		/// index 0. The OK and Cancel buttons close the dialog with their DialogResult and are the
		/// Accept and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordsFilterFrm));
			this.button_cancel = new System.Windows.Forms.Button();
			this.button_ok = new System.Windows.Forms.Button();
			this.label_searchkey = new System.Windows.Forms.Label();
			this.textBox_cname = new System.Windows.Forms.TextBox();
			this.label_cname = new System.Windows.Forms.Label();
			this.comboBox_pageurl = new System.Windows.Forms.ComboBox();
			this.label_pageurl = new System.Windows.Forms.Label();
			this.comboBox_friendlink = new System.Windows.Forms.ComboBox();
			this.label_friendlink = new System.Windows.Forms.Label();
			this.comboBox_searchlink = new System.Windows.Forms.ComboBox();
			this.label_ip = new System.Windows.Forms.Label();
			this.comboBox_ip = new System.Windows.Forms.ComboBox();
			this.label_startkind = new System.Windows.Forms.Label();
			this.comboBox_startkind = new System.Windows.Forms.ComboBox();
			this.label_chatkind = new System.Windows.Forms.Label();
			this.comboBox_chatkind = new System.Windows.Forms.ComboBox();
			this.label_endkind = new System.Windows.Forms.Label();
			this.comboBox_endkind = new System.Windows.Forms.ComboBox();
			this.label_operator = new System.Windows.Forms.Label();
			this.comboBox_operator = new System.Windows.Forms.ComboBox();
			this.label_operators = new System.Windows.Forms.Label();
			this.comboBox_operators = new System.Windows.Forms.ComboBox();
			this.label_track = new System.Windows.Forms.Label();
			this.textBox_track = new System.Windows.Forms.TextBox();
			this.label_words = new System.Windows.Forms.Label();
			this.textBox_words = new System.Windows.Forms.TextBox();
			this.label_info = new System.Windows.Forms.Label();
			this.textBox_info = new System.Windows.Forms.TextBox();
			this.label_lng = new System.Windows.Forms.Label();
			this.comboBox_lng = new System.Windows.Forms.ComboBox();
			this.label_history = new System.Windows.Forms.Label();
			this.comboBox_searchkey = new System.Windows.Forms.ComboBox();
			this.label_searchlink = new System.Windows.Forms.Label();
			this.label_color = new System.Windows.Forms.Label();
			this.imageList_color = new System.Windows.Forms.ImageList(this.components);
			this.comboBox_pingjia = new System.Windows.Forms.ComboBox();
			this.label_pingjia = new System.Windows.Forms.Label();
			this.textBox_explain = new System.Windows.Forms.TextBox();
			this.label_explain = new System.Windows.Forms.Label();
			this.checkBox_exactmatch = new System.Windows.Forms.CheckBox();
			this.textBox_useragent = new System.Windows.Forms.TextBox();
			this.label_useragent = new System.Windows.Forms.Label();
			this.comboBox_ioperators = new System.Windows.Forms.ComboBox();
			this.label_ioperators = new System.Windows.Forms.Label();
			this.comboBox_sidkind = new System.Windows.Forms.ComboBox();
			this.label_sidkind = new System.Windows.Forms.Label();
			this.comboBox_archives = new System.Windows.Forms.ComboBox();
			this.label_archives = new System.Windows.Forms.Label();
			this.comboBox_color = new SolteTro.LR.ImageCombo();
			this.SuspendLayout();
			// 
			// button_cancel
			// 
			resources.ApplyResources(this.button_cancel, "button_cancel");
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			// 
			// button_ok
			// 
			resources.ApplyResources(this.button_ok, "button_ok");
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Name = "button_ok";
			this.button_ok.UseVisualStyleBackColor = true;
			// 
			// label_searchkey
			// 
			this.label_searchkey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.label_searchkey, "label_searchkey");
			this.label_searchkey.Name = "label_searchkey";
			// 
			// textBox_cname
			// 
			resources.ApplyResources(this.textBox_cname, "textBox_cname");
			this.textBox_cname.Name = "textBox_cname";
			// 
			// label_cname
			// 
			resources.ApplyResources(this.label_cname, "label_cname");
			this.label_cname.Name = "label_cname";
			// 
			// comboBox_pageurl
			// 
			this.comboBox_pageurl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_pageurl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_pageurl.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_pageurl, "comboBox_pageurl");
			this.comboBox_pageurl.Name = "comboBox_pageurl";
			// 
			// label_pageurl
			// 
			resources.ApplyResources(this.label_pageurl, "label_pageurl");
			this.label_pageurl.Name = "label_pageurl";
			// 
			// comboBox_friendlink
			// 
			this.comboBox_friendlink.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_friendlink.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_friendlink.FormattingEnabled = true;
			this.comboBox_friendlink.Items.AddRange(new object[] {
			resources.GetString("comboBox_friendlink.Items")});
			resources.ApplyResources(this.comboBox_friendlink, "comboBox_friendlink");
			this.comboBox_friendlink.Name = "comboBox_friendlink";
			// 
			// label_friendlink
			// 
			resources.ApplyResources(this.label_friendlink, "label_friendlink");
			this.label_friendlink.Name = "label_friendlink";
			// 
			// comboBox_searchlink
			// 
			this.comboBox_searchlink.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_searchlink.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_searchlink.FormattingEnabled = true;
			this.comboBox_searchlink.Items.AddRange(new object[] {
			resources.GetString("comboBox_searchlink.Items")});
			resources.ApplyResources(this.comboBox_searchlink, "comboBox_searchlink");
			this.comboBox_searchlink.Name = "comboBox_searchlink";
			// 
			// label_ip
			// 
			resources.ApplyResources(this.label_ip, "label_ip");
			this.label_ip.Name = "label_ip";
			// 
			// comboBox_ip
			// 
			this.comboBox_ip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_ip.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_ip.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_ip, "comboBox_ip");
			this.comboBox_ip.Name = "comboBox_ip";
			// 
			// label_startkind
			// 
			resources.ApplyResources(this.label_startkind, "label_startkind");
			this.label_startkind.Name = "label_startkind";
			// 
			// comboBox_startkind
			// 
			this.comboBox_startkind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_startkind.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_startkind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_startkind.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_startkind, "comboBox_startkind");
			this.comboBox_startkind.Name = "comboBox_startkind";
			// 
			// label_chatkind
			// 
			resources.ApplyResources(this.label_chatkind, "label_chatkind");
			this.label_chatkind.Name = "label_chatkind";
			// 
			// comboBox_chatkind
			// 
			this.comboBox_chatkind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_chatkind.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_chatkind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_chatkind.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_chatkind, "comboBox_chatkind");
			this.comboBox_chatkind.Name = "comboBox_chatkind";
			// 
			// label_endkind
			// 
			resources.ApplyResources(this.label_endkind, "label_endkind");
			this.label_endkind.Name = "label_endkind";
			// 
			// comboBox_endkind
			// 
			this.comboBox_endkind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_endkind.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_endkind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_endkind.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_endkind, "comboBox_endkind");
			this.comboBox_endkind.Name = "comboBox_endkind";
			// 
			// label_operator
			// 
			resources.ApplyResources(this.label_operator, "label_operator");
			this.label_operator.Name = "label_operator";
			// 
			// comboBox_operator
			// 
			this.comboBox_operator.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_operator.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_operator.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_operator, "comboBox_operator");
			this.comboBox_operator.Name = "comboBox_operator";
			this.comboBox_operator.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_operator_Validating);
			// 
			// label_operators
			// 
			resources.ApplyResources(this.label_operators, "label_operators");
			this.label_operators.Name = "label_operators";
			// 
			// comboBox_operators
			// 
			this.comboBox_operators.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_operators.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_operators.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_operators, "comboBox_operators");
			this.comboBox_operators.Name = "comboBox_operators";
			this.comboBox_operators.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_operators_Validating);
			// 
			// label_track
			// 
			resources.ApplyResources(this.label_track, "label_track");
			this.label_track.Name = "label_track";
			this.label_track.UseMnemonic = false;
			// 
			// textBox_track
			// 
			resources.ApplyResources(this.textBox_track, "textBox_track");
			this.textBox_track.Name = "textBox_track";
			// 
			// label_words
			// 
			resources.ApplyResources(this.label_words, "label_words");
			this.label_words.Name = "label_words";
			// 
			// textBox_words
			// 
			resources.ApplyResources(this.textBox_words, "textBox_words");
			this.textBox_words.Name = "textBox_words";
			// 
			// label_info
			// 
			resources.ApplyResources(this.label_info, "label_info");
			this.label_info.Name = "label_info";
			// 
			// textBox_info
			// 
			resources.ApplyResources(this.textBox_info, "textBox_info");
			this.textBox_info.Name = "textBox_info";
			// 
			// label_lng
			// 
			resources.ApplyResources(this.label_lng, "label_lng");
			this.label_lng.Name = "label_lng";
			// 
			// comboBox_lng
			// 
			this.comboBox_lng.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_lng.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_lng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_lng.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_lng, "comboBox_lng");
			this.comboBox_lng.Name = "comboBox_lng";
			// 
			// label_history
			// 
			resources.ApplyResources(this.label_history, "label_history");
			this.label_history.Name = "label_history";
			// 
			// comboBox_searchkey
			// 
			this.comboBox_searchkey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_searchkey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_searchkey.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_searchkey, "comboBox_searchkey");
			this.comboBox_searchkey.Name = "comboBox_searchkey";
			// 
			// label_searchlink
			// 
			resources.ApplyResources(this.label_searchlink, "label_searchlink");
			this.label_searchlink.Name = "label_searchlink";
			// 
			// label_color
			// 
			resources.ApplyResources(this.label_color, "label_color");
			this.label_color.Name = "label_color";
			// 
			// imageList_color
			// 
			this.imageList_color.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList_color, "imageList_color");
			this.imageList_color.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// comboBox_pingjia
			// 
			this.comboBox_pingjia.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_pingjia.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_pingjia.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_pingjia, "comboBox_pingjia");
			this.comboBox_pingjia.Name = "comboBox_pingjia";
			this.comboBox_pingjia.TextChanged += new System.EventHandler(this.comboBox_pingjia_TextChanged);
			// 
			// label_pingjia
			// 
			resources.ApplyResources(this.label_pingjia, "label_pingjia");
			this.label_pingjia.Name = "label_pingjia";
			// 
			// textBox_explain
			// 
			resources.ApplyResources(this.textBox_explain, "textBox_explain");
			this.textBox_explain.Name = "textBox_explain";
			// 
			// label_explain
			// 
			resources.ApplyResources(this.label_explain, "label_explain");
			this.label_explain.Name = "label_explain";
			// 
			// checkBox_exactmatch
			// 
			resources.ApplyResources(this.checkBox_exactmatch, "checkBox_exactmatch");
			this.checkBox_exactmatch.Name = "checkBox_exactmatch";
			this.checkBox_exactmatch.UseVisualStyleBackColor = true;
			// 
			// textBox_useragent
			// 
			resources.ApplyResources(this.textBox_useragent, "textBox_useragent");
			this.textBox_useragent.Name = "textBox_useragent";
			// 
			// label_useragent
			// 
			resources.ApplyResources(this.label_useragent, "label_useragent");
			this.label_useragent.Name = "label_useragent";
			// 
			// comboBox_ioperators
			// 
			this.comboBox_ioperators.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_ioperators.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_ioperators.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_ioperators, "comboBox_ioperators");
			this.comboBox_ioperators.Name = "comboBox_ioperators";
			// 
			// label_ioperators
			// 
			resources.ApplyResources(this.label_ioperators, "label_ioperators");
			this.label_ioperators.Name = "label_ioperators";
			this.label_ioperators.UseMnemonic = false;
			// 
			// comboBox_sidkind
			// 
			this.comboBox_sidkind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_sidkind.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_sidkind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_sidkind.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_sidkind, "comboBox_sidkind");
			this.comboBox_sidkind.Name = "comboBox_sidkind";
			// 
			// label_sidkind
			// 
			resources.ApplyResources(this.label_sidkind, "label_sidkind");
			this.label_sidkind.Name = "label_sidkind";
			// 
			// comboBox_archives
			// 
			this.comboBox_archives.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_archives.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_archives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_archives.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_archives, "comboBox_archives");
			this.comboBox_archives.Name = "comboBox_archives";
			// 
			// label_archives
			// 
			resources.ApplyResources(this.label_archives, "label_archives");
			this.label_archives.Name = "label_archives";
			// 
			// comboBox_color
			// 
			this.comboBox_color.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBox_color.FormattingEnabled = true;
			this.comboBox_color.ImageList = this.imageList_color;
			resources.ApplyResources(this.comboBox_color, "comboBox_color");
			this.comboBox_color.Name = "comboBox_color";
			// 
			// RecordsFilter
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.button_cancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.comboBox_archives);
			this.Controls.Add(this.label_archives);
			this.Controls.Add(this.comboBox_sidkind);
			this.Controls.Add(this.label_sidkind);
			this.Controls.Add(this.comboBox_ioperators);
			this.Controls.Add(this.label_ioperators);
			this.Controls.Add(this.textBox_useragent);
			this.Controls.Add(this.label_useragent);
			this.Controls.Add(this.checkBox_exactmatch);
			this.Controls.Add(this.textBox_explain);
			this.Controls.Add(this.label_explain);
			this.Controls.Add(this.comboBox_pingjia);
			this.Controls.Add(this.label_pingjia);
			this.Controls.Add(this.comboBox_color);
			this.Controls.Add(this.label_color);
			this.Controls.Add(this.comboBox_searchkey);
			this.Controls.Add(this.label_searchlink);
			this.Controls.Add(this.comboBox_lng);
			this.Controls.Add(this.label_history);
			this.Controls.Add(this.textBox_info);
			this.Controls.Add(this.label_lng);
			this.Controls.Add(this.textBox_words);
			this.Controls.Add(this.label_info);
			this.Controls.Add(this.textBox_track);
			this.Controls.Add(this.label_words);
			this.Controls.Add(this.comboBox_operators);
			this.Controls.Add(this.label_track);
			this.Controls.Add(this.comboBox_operator);
			this.Controls.Add(this.label_operators);
			this.Controls.Add(this.comboBox_endkind);
			this.Controls.Add(this.label_operator);
			this.Controls.Add(this.comboBox_chatkind);
			this.Controls.Add(this.label_endkind);
			this.Controls.Add(this.comboBox_startkind);
			this.Controls.Add(this.label_chatkind);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.label_searchkey);
			this.Controls.Add(this.textBox_cname);
			this.Controls.Add(this.label_cname);
			this.Controls.Add(this.comboBox_pageurl);
			this.Controls.Add(this.label_pageurl);
			this.Controls.Add(this.comboBox_friendlink);
			this.Controls.Add(this.label_friendlink);
			this.Controls.Add(this.comboBox_searchlink);
			this.Controls.Add(this.label_ip);
			this.Controls.Add(this.comboBox_ip);
			this.Controls.Add(this.label_startkind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "RecordsFilter";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.RecordsFilter_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

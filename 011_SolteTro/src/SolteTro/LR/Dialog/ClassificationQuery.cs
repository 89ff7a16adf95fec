/*
 * Shows a modal dialog for building a search filter over conversation records. It also turns that
 * filter into a RecordsSearch object and back. The constructor fills every dropdown from the
 * shared PublicData singleton and from the RecordsFilters passed in. The recordsSearch property
 * then reads the controls into a new RecordsSearch, or presets them from an existing one. Create
 * the form before using the setter, because the setter selects entries by text, index or value
 * among items the constructor has already loaded. Check_Changed keeps the ckbV3 box in step with
 * three detail boxes, and GetContactType packs those boxes into one number that the setter unpacks
 * again.
 */
using System;
using System.Data;
using System.Web;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Imaging;
using System.Resources;

using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 统计查询界面
    /// </summary>
    public partial class ClassificationQueryFrm : Form 
    {
        /// <summary>
        /// Container for non-control components such as imageList; Dispose releases it.
        /// </summary>
        private IContainer components = null;
     
        public ComboBox comboBox_archives;
        private Label label17;
        public ComboBox comboBox_sidkind;
        private Label label7;
        public ComboBox comboBox_ioperators;
        private ImageList imageList;
        private Label label29;
        public TextBox textBox_useragent;
        private Label label1;
        private CheckBox ckbExactMatch;
        public TextBox textBox_explain;
        private Label label23;
        public ComboBox comboBox_pingjia;
        private Label label18;
        private ImageCombo comboBox_startkind1;
        private Label label9;
        public ComboBox comboBox_searchkey;
        private Label label14;
        public ComboBox comboBox_lng;
        private Label label16;
        public TextBox textBox_info;
        private Label label5;
        public TextBox textBox_words;
        private Label label4;
        public TextBox textBox_track;
        private Label label3;
        public ComboBox comboBox_operators;
        private Label label25;
        public ComboBox comboBox_operator;
        private Label label26;
        public ComboBox comboBox_endkind;
        private Label label28;
        public ComboBox comboBox_chatkind;
        private Label label8;
        public ComboBox comboBox_startkind;
        private Label label11;
        public TextBox textBox_cname;
        private Label label13;
        public ComboBox comboBox_pageurl;
        private Label pageurlLabel;
        public ComboBox comboBox_friendlink;
        private Label friendlnkLabel;
        public ComboBox comboBox_searchlink;
        private Label searchlnkLabel;
        public ComboBox comboBox_ip;
        private Label label31;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox_type;
        private Button button_cancel;
        private Button button_ok;
        private CheckBox ckbDrag;
        private CheckBox ckbTranser;
        private CheckBox cbkDisable;
        private CheckBox ckbV3;
        private CheckBox ckbExtChat;

        /// <summary>
        /// Exact-match flag kept outside RecordsSearch, so callers must read or set it separately
        /// from recordsSearch.
        /// </summary>
        public bool ExactMatch
        {
            get
            {
                return this.ckbExactMatch.Checked;
            }

            set
            {
                this.ckbExactMatch.Checked = value;
            }
        }

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filters"></param>
        public ClassificationQueryFrm(RecordsFilters filters)
        {
            // Must run first: every statement below touches controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Applied after the layout so these style settings override what the resources set on
            // the same controls.
            this.Font = UiStyle.DialogFont;
            UiStyle.Apply(comboBox_operator);
            UiStyle.Apply(comboBox_operators);
            UiStyle.Apply(comboBox_ioperators);
            UiStyle.Apply(comboBox_ip);
            UiStyle.Apply(comboBox_searchkey);
            UiStyle.Apply(comboBox_pingjia);
            UiStyle.Apply(textBox_cname);
            UiStyle.Apply(textBox_words);
            UiStyle.Apply(textBox_explain);

            //权限控制
            SetOperatorFrm.operatorkind right = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;

            //会话类型
            comboBox_chatkind.Items.Clear();
            comboBox_chatkind.Items.Add(QueryText.All);
            comboBox_chatkind.Items.Add(QueryText.Chatkind1);
            comboBox_chatkind.Items.Add(QueryText.Chatkind2);
            comboBox_chatkind.Items.Add(QueryText.Chatkind3);
            comboBox_chatkind.Items.Add(QueryText.Chatkind4);
            comboBox_chatkind.Items.Add(QueryText.Chatkind5);
            comboBox_chatkind.Items.Add(QueryText.Chatkind6);
            comboBox_chatkind.Items.Add(QueryText.Chatkind7);
            comboBox_chatkind.Items.Add(QueryText.Chatkind8);
            // The extra chat kind is listed only for admins or when the permission bits include
            // k33, tested with a bitwise AND.
            if (PublicData.Instance.IsAdmin || (right & SetOperatorFrm.operatorkind.k33) != 0)
                comboBox_chatkind.Items.Add(QueryText.Chatkind9);

            //会话开始类型
            comboBox_startkind.Items.Clear();
            comboBox_startkind.Items.Add(QueryText.All);
            comboBox_startkind.Items.Add(QueryText.Startkind1);
            comboBox_startkind.Items.Add(QueryText.Startkind2);
            comboBox_startkind.Items.Add(QueryText.Startkind3);

            // No "All" entry here: the getter stores SelectedIndex directly as res.del, so item
            // order 0, 1, 2 is the stored value.
            comboBox_archives.Items.Clear();
            comboBox_archives.Items.Add(QueryText.Archive0);
            comboBox_archives.Items.Add(QueryText.Archive1);
            comboBox_archives.Items.Add(QueryText.Archive2);

            //会话内容类型
            comboBox_endkind.Items.Clear();
            comboBox_endkind.Items.Add(QueryText.All);
            comboBox_endkind.Items.Add(QueryText.Endkind1);
            comboBox_endkind.Items.Add(QueryText.Endkind2);
            comboBox_endkind.Items.Add(QueryText.Endkind3);
            comboBox_endkind.Items.Add(QueryText.Endkind4);
            comboBox_endkind.Items.Add(QueryText.Endkind5);
            comboBox_endkind.Items.Add(QueryText.Endkind6);

            //渠道
            DataTable dt = (DataTable)PublicData.Instance.LngTb.Copy();
            dt.Rows.Add(new object[] { "", "" });

            comboBox_lng.DataSource = dt;
            comboBox_lng.DisplayMember = "Name";
            comboBox_lng.ValueMember = "Lng";

            // One operator list feeds all three operator combos, in table order.
            foreach (DataRow row in PublicData.Instance.ods.Operatortb)
            {
                comboBox_operator.Items.Add(row["Operator"]);
                comboBox_operators.Items.Add(row["Operator"]);
                comboBox_ioperators.Items.Add(row["Operator"]);
            }

            //链接类型
            comboBox_friendlink.Items.AddRange(filters.friendlink.ToArray());
            comboBox_ip.Items.AddRange(filters.ipfrom.ToArray());

            //搜索关键词
            comboBox_searchkey.Items.Add("");
            comboBox_searchkey.Items.AddRange(filters.searchkey.ToArray());
            comboBox_searchlink.Items.AddRange(filters.searchlink.ToArray());
            comboBox_pageurl.Items.AddRange(filters.pageurl.ToArray());

            //满意度
            object[] ss = (object[])filters.pingjias.ToArray();
            if (ss != null && ss.Length > 0)
            {
                for (int i = 0; i < ss.Length; i++)
                {
                    if (CheckData.above65520(ss[i].ToString()))
                    {
                        comboBox_pingjia.AutoCompleteMode = AutoCompleteMode.None;
                        break;
                    }
                }
            }
            comboBox_pingjia.Items.AddRange(ss);

            //查询界面会话方式列表
            DataTable chatKinds = (DataTable)PublicData.Instance.DSChatKind.chatkindtb.Copy();
            // A row with id -1 and an empty name is inserted at position 0, so the sidkind combo
            // can show no choice; the getter then yields whatever Check_Int makes of -1.
            DataRow drow = chatKinds.NewRow();
            drow["id"] = -1;
            drow["Name"] = "";
            //在到开始插入一个空行
            chatKinds.Rows.InsertAt(drow, 0);

            comboBox_sidkind.DataSource = chatKinds;
            comboBox_sidkind.DisplayMember = "Name";
            comboBox_sidkind.ValueMember = "id";
            
            //添加图片到列表
            for (int i = 0; i <= 35; i++)
            {
                imageList.Images.Add((Bitmap)Properties.Resources.ResourceManager.GetObject("gif" + i.ToString()));
            }
            // The no-colour entry sits at index 0; the setter's colour search starts at index 1
            // and skips it.
            comboBox_startkind1.Items.Add(ColorText.NoColor);

            // Without colour settings the constructor stops here; everything above is already
            // loaded, and only the no-colour entry is offered.
            if (PublicData.Instance.colorkinds0 == null)
                return;

            // Built-in colour names are looked up by the numeric value in colorkinds0; a non-empty
            // colorkinds1 entry at the same position replaces the name after URL decoding.
            string[] chr_tmp = ColorText.ColorNames.Split('|');
            for (int i = 0; i < PublicData.Instance.colorkinds0.Length; i++)
            {
                if (String.IsNullOrEmpty(PublicData.Instance.colorkinds0[i]))
                    continue;

                // Example: "7" gives index 7, so the item uses built-in image 7 and name
                // chr_tmp[7] unless a custom name exists.
                int index = CheckData.Check_Int(PublicData.Instance.colorkinds0[i]);
                if (index <= 35)
                {
                    comboBox_startkind1.Items.Add(new ImageComboItem((string)(String.IsNullOrEmpty(PublicData.Instance.colorkinds1[i]) ? chr_tmp[index] : HttpUtility.UrlDecode(PublicData.Instance.colorkinds1[i])), index, false));
                }
                else
                {
                    // Above 35 there is no built-in image, so one is drawn from the first
                    // character of the decoded custom name and appended to the combo's ImageList.
                    string first = HttpUtility.UrlDecode(PublicData.Instance.colorkinds1[i]).Substring(0, 1);
                    comboBox_startkind1.ImageList.Images.Add(PublicData.draw(first));
                    comboBox_startkind1.Items.Add(new ImageComboItem((string)(String.IsNullOrEmpty(PublicData.Instance.colorkinds1[i]) ? chr_tmp[35] : HttpUtility.UrlDecode(PublicData.Instance.colorkinds1[i])), index, false));
                }
            }
        }

        #endregion

        public RecordsSearch recordsSearch
        {
            get
            {
                // Each read builds a fresh RecordsSearch from the current control state; nothing
                // is cached.
                RecordsSearch res = new RecordsSearch();

                res.lng = comboBox_lng.Text;

                // When nothing is selected, or the selected entry is not an ImageComboItem, both
                // colour fields become empty strings.
                ImageComboItem indexCombo = comboBox_startkind1.SelectedItem as ImageComboItem;
                if (indexCombo == null)
                {
                    res.color = "";
                    res.colorname = "";
                }
                else
                {
                    res.color = indexCombo.ImageIndex.ToString();
                    res.colorname = indexCombo.Text;
                }

                // Display texts are mapped to ints by RecordsSqliteFrm helpers, so the QueryText
                // items added in the constructor must match the strings those helpers recognise.
                res.chatkind = RecordsSqliteFrm.Chatkind_toInt(comboBox_chatkind.Text);
                res.ContactType = GetContactType();

                res.startkind = RecordsSqliteFrm.Startkind_toInt(comboBox_startkind.Text);
                res.endkind = RecordsSqliteFrm.Endkind_toInt(comboBox_endkind.Text);
                res.pingjia = comboBox_pingjia.Text;

                res.theoperator = comboBox_operator.Text;
                res.operators = comboBox_operators.Text;
                res.ioperators = comboBox_ioperators.Text;

                // The archive combo's position 0, 1 or 2 becomes the del value as is.
                res.del = CheckData.Check_Int(comboBox_archives.SelectedIndex);
                res.sidkind = CheckData.Check_Int(comboBox_sidkind.SelectedValue);
                
                res.searchkey = comboBox_searchkey.Text;
                res.info = textBox_info.Text;
                res.explain = textBox_explain.Text;

                res.words = textBox_words.Text;
                res.cname = textBox_cname.Text;
                res.pageurl = comboBox_pageurl.Text;

                // Index 0 is the resource-loaded first item and means no link filter.
                if (comboBox_searchlink.SelectedIndex == 0)
                {
                    res.searchlink = "";
                }
                else
                    res.searchlink = comboBox_searchlink.Text;

                if (comboBox_friendlink.SelectedIndex == 0)
                {
                    res.friendlink = "";
                }
                else
                    res.friendlink = comboBox_friendlink.Text;

                res.track = textBox_track.Text;
                res.ipfrom = comboBox_ip.Text;

                res.useragent = textBox_useragent.Text;
                // Stored as 1 when checked and 0 otherwise; the setter treats only 1 as checked.
                res.ExtChat = ckbExtChat.Checked ? 1 : 0;
                return res;
            }

            set
            {
                // comboBox_lng is a DropDownList, so setting Text selects the item with that
                // display text.
                comboBox_lng.Text = value.lng;

                // Selects the first item whose ImageIndex equals the parsed colour, e.g. "12"
                // selects the entry with ImageIndex 12; with no match the selection stays as it
                // was.
                if (!String.IsNullOrEmpty(value.color))
                {
                    for (int i = 1; i < comboBox_startkind1.Items.Count; i++)
                    {
                        ImageComboItem item = (ImageComboItem)comboBox_startkind1.Items[i];
                        if (item.ImageIndex == CheckData.Check_Int(value.color))
                        {
                            comboBox_startkind1.SelectedItem = item;
                            break;
                        }
                    }
                }

                comboBox_chatkind.Text = RecordsSqliteFrm.Chatkind_toString(value.chatkind);
                // Unpacks the sums produced by GetContactType: 4 is 1+3, 6 is 1+5, 8 is 3+5 and 9
                // is all three. Other values, including 0, check nothing, and no box is ever
                // unchecked here. Each box checked fires Check_Changed, which turns ckbV3 on.
                switch (value.ContactType)
                {
                    case 1:
                        ckbDrag.Checked = true;
                        break;
                    case 3:
                        cbkDisable.Checked = true;
                        break;
                    case 4:
                        ckbDrag.Checked = true;
                        cbkDisable.Checked = true;
                        break;
                    case 5:
                        ckbTranser.Checked = true;
                        break;
                    case 6:
                        ckbDrag.Checked = true;
                        ckbTranser.Checked = true;
                        break;
                    case 8:
                        cbkDisable.Checked = true;
                        ckbTranser.Checked = true;
                        break;
                    case 9:
                        ckbDrag.Checked = true;
                        cbkDisable.Checked = true;
                        ckbTranser.Checked = true;
                        break;
                }
                comboBox_startkind.Text = RecordsSqliteFrm.Startkind_toString(value.startkind);
                comboBox_endkind.Text = RecordsSqliteFrm.Endkind_toString(value.endkind);
                comboBox_pingjia.Text = value.pingjia;
                // An empty satisfaction value also clears the list selection, so no stale item
                // stays selected.
                if (String.IsNullOrEmpty(value.pingjia))
                    comboBox_pingjia.SelectedIndex = -1;

                comboBox_operator.Text = value.theoperator;
                comboBox_operators.Text = value.operators;
                comboBox_ioperators.Text = value.ioperators;

                // value.del must be -1, 0, 1 or 2; any other index makes the ComboBox throw
                // ArgumentOutOfRangeException.
                comboBox_archives.SelectedIndex = value.del;
                // Matched against the id column, so -1 selects the blank row inserted in the
                // constructor.
                comboBox_sidkind.SelectedValue = value.sidkind;

                comboBox_searchkey.Text = value.searchkey;
                textBox_info.Text = value.info;
                textBox_explain.Text = value.explain;

                textBox_words.Text = value.words;
                textBox_cname.Text = value.cname;
                comboBox_pageurl.Text = value.pageurl;

                // An empty link filter maps back to index 0, mirroring the getter.
                if (value.searchlink == "")
                {
                    comboBox_searchlink.SelectedIndex = 0;
                }
                else
                    comboBox_searchlink.Text = value.searchlink;

                if (value.friendlink == "")
                {
                    comboBox_friendlink.SelectedIndex = 0;
                }
                else
                    comboBox_friendlink.Text = value.friendlink;

                textBox_track.Text = value.track;
                comboBox_ip.Text = value.ipfrom;
                textBox_useragent.Text = value.useragent;
                ckbExtChat.Checked = value.ExtChat == 1;
            }
        }

        #region 下拉框加载数据

        //处理下拉框加载数据
        private void combo_TextChanged(object sender, CancelEventArgs e)
        {
            //目的在于非下拉框匹配项不出现
            if (((ComboBox)sender).Text.Equals(""))
                return;
            // Accepts empty text; otherwise the text, trimmed on both sides, is compared with each
            // item's trimmed ToString.
            bool matched = false;
            foreach (object var in ((ComboBox)sender).Items)
            {
                if (var.ToString().Trim() == ((ComboBox)sender).Text.Trim())
                {
                    matched = true;
                    break;
                }
            }
            // On no match, focus goes back to the combo; e.Cancel is left untouched.
            if (!matched)
            {
                ((ComboBox)sender).Focus();
            }
        }

        /// <summary>
        /// Same trimmed comparison as combo_TextChanged: empty text passes, and unmatched text
        /// sends focus back to the combo.
        /// </summary>
        private void combo_Validating(object sender, CancelEventArgs e)
        {
            if (((ComboBox)sender).Text.Equals(""))
                return;
            bool matched = false;
            foreach (object var in ((ComboBox)sender).Items)
            {
                if (var.ToString().Trim() == ((ComboBox)sender).Text.Trim())
                {
                    matched = true;
                    break;
                }
            }
            if (!matched)
            {
                ((ComboBox)sender).Focus();
            }
        }

        #endregion

        #region 会话细节复选框事件处理

        /// <summary>
        /// Unchecking ckbV3 clears the three detail boxes, and each of those changes re-enters this
        /// handler. In that branch ckbV3 is recomputed as "any detail checked", which is already
        /// false, so nothing further changes. Checking ckbV3 alone checks no detail box.
        /// </summary>
        private void Check_Changed(object sender, EventArgs e)
        {
            if ((CheckBox)sender == ckbV3)
            {
                if (!ckbV3.Checked)
                {
                    ckbDrag.Checked = false;
                    cbkDisable.Checked = false;
                    ckbTranser.Checked = false;
                }
            }
            else
            {
                if (ckbDrag.Checked || cbkDisable.Checked || ckbTranser.Checked)
                    ckbV3.Checked = true;
                else
                    ckbV3.Checked = false;
            }
        }

        /// <summary>
        /// Weights 1, 3 and 5 give a distinct sum for every combination: 0, 1, 3, 4, 5, 6, 8 or 9.
        /// Example: drag plus transfer gives 1 + 5 = 6.
        /// </summary>
        private int GetContactType()
        {
            int type = 0;
            type += ckbDrag.Checked ? 1 : 0;
            type += cbkDisable.Checked ? 3 : 0;
            type += ckbTranser.Checked ? 5 : 0;
            return type;
        }

        #endregion

        /// <summary>
        /// Disposes the component container, which holds imageList, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources and places the controls in three group
        /// boxes. It wires the four contact checkboxes to Check_Changed and sets the OK and Cancel
        /// buttons as AcceptButton and CancelButton with matching DialogResult values.
        /// comboBox_startkind1 is owner-drawn from imageList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassificationQueryFrm));
            this.comboBox_archives = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox_sidkind = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_ioperators = new System.Windows.Forms.ComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label29 = new System.Windows.Forms.Label();
            this.textBox_useragent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckbExactMatch = new System.Windows.Forms.CheckBox();
            this.textBox_explain = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBox_pingjia = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox_searchkey = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBox_lng = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox_info = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_words = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_track = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_operators = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBox_operator = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.comboBox_endkind = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.comboBox_chatkind = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_startkind = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_cname = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBox_pageurl = new System.Windows.Forms.ComboBox();
            this.pageurlLabel = new System.Windows.Forms.Label();
            this.comboBox_friendlink = new System.Windows.Forms.ComboBox();
            this.friendlnkLabel = new System.Windows.Forms.Label();
            this.comboBox_searchlink = new System.Windows.Forms.ComboBox();
            this.searchlnkLabel = new System.Windows.Forms.Label();
            this.comboBox_ip = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_startkind1 = new SolteTro.LR.ImageCombo();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckbTranser = new System.Windows.Forms.CheckBox();
            this.ckbV3 = new System.Windows.Forms.CheckBox();
            this.cbkDisable = new System.Windows.Forms.CheckBox();
            this.ckbDrag = new System.Windows.Forms.CheckBox();
            this.groupBox_type = new System.Windows.Forms.GroupBox();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.ckbExtChat = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_type.SuspendLayout();
            this.SuspendLayout();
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
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBox_ioperators
            // 
            this.comboBox_ioperators.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_ioperators.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_ioperators.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ioperators, "comboBox_ioperators");
            this.comboBox_ioperators.Name = "comboBox_ioperators";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.label29.UseMnemonic = false;
            // 
            // textBox_useragent
            // 
            resources.ApplyResources(this.textBox_useragent, "textBox_useragent");
            this.textBox_useragent.Name = "textBox_useragent";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ckbExactMatch
            // 
            resources.ApplyResources(this.ckbExactMatch, "ckbExactMatch");
            this.ckbExactMatch.Name = "ckbExactMatch";
            this.ckbExactMatch.UseVisualStyleBackColor = true;
            // 
            // textBox_explain
            // 
            resources.ApplyResources(this.textBox_explain, "textBox_explain");
            this.textBox_explain.Name = "textBox_explain";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // comboBox_pingjia
            // 
            this.comboBox_pingjia.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_pingjia.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_pingjia.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_pingjia, "comboBox_pingjia");
            this.comboBox_pingjia.Name = "comboBox_pingjia";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // comboBox_searchkey
            // 
            this.comboBox_searchkey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_searchkey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_searchkey.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_searchkey, "comboBox_searchkey");
            this.comboBox_searchkey.Name = "comboBox_searchkey";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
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
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // textBox_info
            // 
            resources.ApplyResources(this.textBox_info, "textBox_info");
            this.textBox_info.Name = "textBox_info";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBox_words
            // 
            resources.ApplyResources(this.textBox_words, "textBox_words");
            this.textBox_words.Name = "textBox_words";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox_track
            // 
            resources.ApplyResources(this.textBox_track, "textBox_track");
            this.textBox_track.Name = "textBox_track";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_operators
            // 
            this.comboBox_operators.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_operators.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_operators.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_operators, "comboBox_operators");
            this.comboBox_operators.Name = "comboBox_operators";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.label25.UseMnemonic = false;
            // 
            // comboBox_operator
            // 
            this.comboBox_operator.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_operator.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_operator.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_operator, "comboBox_operator");
            this.comboBox_operator.Name = "comboBox_operator";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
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
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBox_cname
            // 
            resources.ApplyResources(this.textBox_cname, "textBox_cname");
            this.textBox_cname.Name = "textBox_cname";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // comboBox_pageurl
            // 
            this.comboBox_pageurl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_pageurl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_pageurl.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_pageurl, "comboBox_pageurl");
            this.comboBox_pageurl.Name = "comboBox_pageurl";
            // 
            // pageurlLabel
            // 
            resources.ApplyResources(this.pageurlLabel, "pageurlLabel");
            this.pageurlLabel.Name = "pageurlLabel";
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
            // friendlnkLabel
            // 
            resources.ApplyResources(this.friendlnkLabel, "friendlnkLabel");
            this.friendlnkLabel.Name = "friendlnkLabel";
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
            // searchlnkLabel
            // 
            resources.ApplyResources(this.searchlnkLabel, "searchlnkLabel");
            this.searchlnkLabel.Name = "searchlnkLabel";
            // 
            // comboBox_ip
            // 
            this.comboBox_ip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_ip.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_ip.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ip, "comboBox_ip");
            this.comboBox_ip.Name = "comboBox_ip";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox_ioperators);
            this.groupBox1.Controls.Add(this.comboBox_archives);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.comboBox_operator);
            this.groupBox1.Controls.Add(this.ckbExactMatch);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.comboBox_operators);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.comboBox_searchkey);
            this.groupBox1.Controls.Add(this.comboBox_chatkind);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBox_searchlink);
            this.groupBox1.Controls.Add(this.searchlnkLabel);
            this.groupBox1.Controls.Add(this.comboBox_pingjia);
            this.groupBox1.Controls.Add(this.friendlnkLabel);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.comboBox_friendlink);
            this.groupBox1.Controls.Add(this.comboBox_startkind1);
            this.groupBox1.Controls.Add(this.pageurlLabel);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.comboBox_pageurl);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.comboBox_lng);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBox_startkind1
            // 
            this.comboBox_startkind1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_startkind1.FormattingEnabled = true;
            this.comboBox_startkind1.ImageList = this.imageList;
            resources.ApplyResources(this.comboBox_startkind1, "comboBox_startkind1");
            this.comboBox_startkind1.Name = "comboBox_startkind1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ckbTranser);
            this.groupBox2.Controls.Add(this.ckbV3);
            this.groupBox2.Controls.Add(this.cbkDisable);
            this.groupBox2.Controls.Add(this.textBox_words);
            this.groupBox2.Controls.Add(this.ckbDrag);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.comboBox_sidkind);
            this.groupBox2.Controls.Add(this.textBox_cname);
            this.groupBox2.Controls.Add(this.textBox_useragent);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.textBox_explain);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox_track);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.textBox_info);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ckbTranser
            // 
            resources.ApplyResources(this.ckbTranser, "ckbTranser");
            this.ckbTranser.Name = "ckbTranser";
            this.ckbTranser.UseVisualStyleBackColor = true;
            this.ckbTranser.CheckedChanged += new System.EventHandler(this.Check_Changed);
            // 
            // ckbV3
            // 
            resources.ApplyResources(this.ckbV3, "ckbV3");
            this.ckbV3.Name = "ckbV3";
            this.ckbV3.UseVisualStyleBackColor = true;
            this.ckbV3.CheckedChanged += new System.EventHandler(this.Check_Changed);
            // 
            // cbkDisable
            // 
            resources.ApplyResources(this.cbkDisable, "cbkDisable");
            this.cbkDisable.Name = "cbkDisable";
            this.cbkDisable.UseVisualStyleBackColor = true;
            this.cbkDisable.CheckedChanged += new System.EventHandler(this.Check_Changed);
            // 
            // ckbDrag
            // 
            resources.ApplyResources(this.ckbDrag, "ckbDrag");
            this.ckbDrag.Name = "ckbDrag";
            this.ckbDrag.UseVisualStyleBackColor = true;
            this.ckbDrag.CheckedChanged += new System.EventHandler(this.Check_Changed);
            // 
            // groupBox_type
            // 
            this.groupBox_type.Controls.Add(this.ckbExtChat);
            this.groupBox_type.Controls.Add(this.comboBox_startkind);
            this.groupBox_type.Controls.Add(this.label31);
            this.groupBox_type.Controls.Add(this.comboBox_ip);
            this.groupBox_type.Controls.Add(this.comboBox_endkind);
            this.groupBox_type.Controls.Add(this.label11);
            this.groupBox_type.Controls.Add(this.label28);
            resources.ApplyResources(this.groupBox_type, "groupBox_type");
            this.groupBox_type.Name = "groupBox_type";
            this.groupBox_type.TabStop = false;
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
            // ckbExtChat
            // 
            resources.ApplyResources(this.ckbExtChat, "ckbExtChat");
            this.ckbExtChat.Name = "ckbExtChat";
            this.ckbExtChat.UseVisualStyleBackColor = true;
            // 
            // ClassificationQuery
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.button_cancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.groupBox_type);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ClassificationQuery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox_type.ResumeLayout(false);
            this.groupBox_type.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

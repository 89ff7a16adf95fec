// ContactsEditFrm's designer part: the controls its InitializeComponent creates and no piece declares, and the wrapper
// names that InitializeComponent calls where .2 holds the same setter under another name (PrepareControl/SetupControl =
// the accessible description/name, RegisterControl = the background image, ConfigureControl = the font, as the
// localizable designer sets them to null before and after ApplyResources; SetName = Name, SetTabStop/SetLinkTabStop =
// TabStop, GetFormControls = Controls).
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsEditFrm : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox txtMembername;
        private Label label2;
        internal TextBox txtCompany;
        private Label label3;
        internal TextBox txtTel;
        private Label label4;
        internal TextBox txtMobile;
        private Label label5;
        internal TextBox txtEmail;
        private Label label6;
        private TextBox txtRemarks;
        private Label label7;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox1;
        private Label label8;
        internal TextBox txtIP;
        internal TextBox txtIPDetail;
        private Label label9;
        private Label label10;
        internal TextBox txtMemo;
        private Label label11;
        internal TextBox txtAddress;
        private Label label12;
        internal TextBox txtNickname;
        private Label label13;
        internal TextBox txtQQ;
        private Label label14;
        internal TextBox txtMSN;
        private Label label15;
        internal TextBox txtUrl;
        internal ComboBox cmbSex;
        internal DateTimePicker dtpNextContactTime;
        internal CheckBox checkBox_NextTime;
        private Label label16;
        private TextBox txtMembernameInfo;
        private Label label17;
        private Label label18;
        private TextBox txtskype;
        private ImageList imageList1;
        private TextBox txtName;
        private GroupBox groupBox2;
        private LinkLabel linkLabel2;
        private Label label19;
        internal ComboBox cmbServiceType;
        private LinkLabel linkLabel_ManageContacts;
        internal ComboBox CombCategroy;
        private Label label20;
        internal ComboBox comboBox_operator;
        private Label label21;
        private Label label22;
        private GroupBox groupBox3;
        private ImageCombo imageCombo1;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private Label label23;
        private Label label24;
        internal TextBox txtInfo2;
        internal TextBox txtInfo1;

        internal static void PrepareControl(object control, object text) => SetAccessibleDescription(control, text);
        internal static void SetupControl(object control, object text) => SetAccessibleName(control, text);
        internal static void RegisterControl(object control, object image) => SetBackgroundImage(control, image);
        internal static void ConfigureControl(object control, object font) => SetControlFont(control, font);
        internal static void ConfigureDatePicker(object picker, object font) => SetCalendarFont(picker, font);
        internal static void ApplyResources(object resources, object target, object name) => ApplyControlResources(resources, target, name);
        internal static void SetName(object control, object name) => SetControlName(control, name);
        internal static void PrepareForm(object form, object text) => SetAccessibleDescription(form, text);
        internal static void SetupForm(object form, object text) => SetAccessibleName(form, text);
        internal static void ConfigureForm(object form, object font) => SetControlFont(form, font);
        internal static void SetFormName(object form, object name) => SetControlName(form, name);
        internal static object GetFormControls(object form) => GetChildControls(form);
        internal static void SetTabStop(object control, bool value) => ((Control)control).TabStop = value;
        internal static void SetLinkTabStop(object link, bool value) => ((Control)link).TabStop = value;
        internal static ImeMode GetInputMode() => ImeMode.NoControl;
        internal static void SetInputMode(object control, ImeMode mode) => ((Control)control).ImeMode = mode;
        internal static void SetImageList(object combo, object imageList) => SetImageComboImageList(combo, imageList);
        internal static void AddClickHandler(object control, object handler) => SubscribeClick(control, handler);
        internal static void AddCheckedChangedHandler(object checkBox, object handler) => SubscribeCheckedChanged(checkBox, handler);
        internal static void AddLinkClickedHandler(object link, object handler) => SubscribeLinkClicked(link, handler);
        internal static void AddSelectedIndexChangedHandler(object combo, object handler) => ((ComboBox)combo).SelectedIndexChanged += (System.EventHandler)handler;
    }
}

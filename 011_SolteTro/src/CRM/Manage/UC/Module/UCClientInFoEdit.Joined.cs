// The rest of UCClientInFoEdit that its pieces call and no piece holds: the designer's fields, the constructor,
// the hidden-string lookup stand-in, the category helpers, and the save of the client the panel shows.
using System;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage.UC.Module
{
    public partial class UCClientInFoEdit
    {
        private System.ComponentModel.IContainer components;
        internal Button butClientAuthorizeInFo;
        private Button butClientType;
        private Button butToolbarAction;
        internal ComboBox cmbCategory;
        internal ComboBox cmbPersonInCharge;
        internal ComboBox cmbSex;
        internal ComboBox cmbSource;
        internal ComboBox cmbStatus;
        private ErrorProvider InputValidation;
        private ImageList imageList;
        private ImageList imageListIcon;
        private Label lblAddress;
        private Label lblBaiduLingYin;
        private Label lblCard;
        private Label lblCategory;
        private Label lblClientType;
        private Label lblComment;
        private Label lblFooterCaption1;
        private Label lblFooterCaption2;
        private Label lblFooterValue1;
        private Label lblFooterValue2;
        private Label lblHint;
        private Label lblName;
        private Label lblOtherContacts;
        private Label lblPanelCaption1;
        private Label lblPanelCaption2;
        private Label lblPanelValue1;
        private Label lblPanelValue2;
        private Label lblPersonInCharge;
        private Label lblPhone;
        private Label lblQQ;
        private Label lblSex;
        private Label lblSource;
        private Label lblStatus;
        private Label lblWeiXin;
        private Panel panelBottom;
        internal TextBox txtAddress;
        internal TextBox txtBaiduLingYinCallBackUrl;
        internal TextBox txtCard;
        internal TextBox txtComment;
        internal TextBox txtName;
        internal TextBox txtOtherContacts;
        internal TextBox txtPhone;
        internal TextBox txtQQ;
        internal TextBox txtWeiXin;
        internal UCScrollFlowLayoutPanel ucSLFPLabel;
        /// <summary>The label caption kept first in the label panel.</summary>
        private readonly Label igecoicOiZl = new Label { AutoSize = true };
        /// <summary>The record FillClientInFo builds from the controls.</summary>
        private ClientInFo yDWcot9ry6X;
        /// <summary>The label configuration matched from the visitor's track, saved with the client.</summary>
        private ClientLabelConfig CurrentClientLabelConfig;
        /// <summary>The panel that shows the category colour.</summary>
        private Panel panel1 => panelBottom;

        public ClientInFo ClientInFo { get => CurrentClientInFo; set => CurrentClientInFo = value; }

        public UCClientInFoEdit()
        {
            InitializeComponent();
            foreach (Control c in Controls)
                if (c is TextBox || c is ComboBox) c.TextChanged += (s, e) => Modified = true;
        }

        // Stand-in for the hidden-string lookup: returns a marker made from the id, decodes nothing.
        private static string LoadItemById(int id) => "[str:" + id + "]";

        private static CategoryInFo[] GetActiveCategories(ICacheDataManageBase<CategoryInFo> cache) => cache.GetStatusIsTrue();
        private static string GetCategoryProhibitUser(CategoryInFo category) => category.ProhibitUser ?? string.Empty;
        private static string GetCategoryColorValue(CategoryInFo category) => category.ColorValue;
        private static string GetCurrentUserId() => Global.UserID;
        private static object GetCard(ClientInFo client) => client.Card;

        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategory.SelectedItem is CategoryInFo category) ShowCategoryColor(category);
            Modified = true;
        }

        private void butAddLabel_Click(object sender, EventArgs e) => SaveLabelChanges();

        /// <summary>Shows the current client, or for a new one what the visitor data tells, in the controls.</summary>
        public override void LoadData()
        {
            ClientInFo c = CurrentClientInFo ?? new ClientInFo();
            ClientInFoParam p = CurrentOperationType == DataOperationType.Create ? CurrentClientInFoParam : null;
            cmbSource.DisplayMember = "Title";
            cmbSource.ValueMember = "ID";
            cmbSource.DataSource = CacheDataMange.SourceInFoManageModel.Get();
            if (c.SourceID != null) cmbSource.SelectedValue = c.SourceID;
            LoadCategoryInfo(c.CategoryID);
            cmbPersonInCharge.Items.Clear();
            cmbPersonInCharge.Items.Add(string.IsNullOrEmpty(c.PersonInChargeName) ? Global.UserName : c.PersonInChargeName);
            cmbPersonInCharge.SelectedIndex = 0;
            cmbSex.SelectedIndex = c.Sex < cmbSex.Items.Count ? c.Sex : -1;
            cmbStatus.SelectedIndex = c.Status < cmbStatus.Items.Count ? c.Status : -1;
            txtName.Text = c.Name ?? p?.ClientName;
            txtCard.Text = c.Card;
            txtPhone.Text = c.Phone ?? p?.PhoneNumber;
            txtQQ.Text = c.QQ;
            txtWeiXin.Text = c.WeiXin;
            txtOtherContacts.Text = c.OtherContacts;
            txtAddress.Text = c.Address ?? p?.Address;
            txtBaiduLingYinCallBackUrl.Text = c.BaiduLingYinUrl ?? p?.BaiduLingYinUrl;
            txtComment.Text = c.Comment ?? p?.Comment;
            Tag = CurrentClientInFo;
            Modified = false;
            InitClientLabelConfig();
            LoadClientLabels();
        }

        public override object GetFormValue()
        {
            FillClientInFo();
            return yDWcot9ry6X;
        }

        /// <summary>Writes the client made from the controls: a new one gets its ID and creator, an existing one keeps them.</summary>
        public override bool Save()
        {
            FillClientInFo();
            ClientInFo client = yDWcot9ry6X;
            ClientInFo old = CurrentOperationType == DataOperationType.Create ? null : CurrentClientInFo;
            client.ID = old?.ID ?? Guid.NewGuid().ToString();
            client.Code = old?.Code ?? client.ID;
            client.CreateUserID = old?.CreateUserID ?? Global.UserID;
            client.CreateUserName = old?.CreateUserName ?? Global.UserName;
            client.CreateTime = old?.CreateTime ?? DateTime.Now;
            client.UpdateUserID = Global.UserID;
            client.UpdateUserName = Global.UserName;
            client.UpdateTime = DateTime.Now;
            client.TokenTime = 0;
            using (var db = new SQLiteCRMDbContext())
            {
                db.ClientInFoModel.Update(client);
                if (db.SaveChanges() <= 0) return false;
            }
            CurrentClientInFo = client;
            CurrentOperationType = DataOperationType.Update;
            Modified = false;
            return true;
        }
    }
}

// The rest of the client editor that no piece holds, written from what its pieces call: the constructor
// (UCClientInFoAdvancedManage opens it with no arguments), the wiring its lost designer held, the record and visit
// data it works on, the controls its code shows and the designer lacks, and the accessors its pieces call.
// ResolveByIndex is a stand-in for the hidden-string lookup: it decodes nothing and returns a marker made from its id.
using System;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public partial class ClientInFoEdit
    {
        /// <summary>The record shown: null until RunEditFlow finds or creates it.</summary>
        private ClientInFo clientInFo;
        /// <summary>What the chat client knows of the visitor (empty when opened from the client list).</summary>
        private ClientInFoParam clientParam = new ClientInFoParam();
        /// <summary>The same visit data under the name SaveClientInFo and ValidateInput use.</summary>
        private ClientInFoParam oHISArikQY { get => clientParam; set => clientParam = value; }
        private DataOperationType operationType = DataOperationType.Create;

        // Controls the code fills and reads that the designer does not create.
        private readonly TextBox sourceTextBox = new TextBox(), categoryTextBox = new TextBox(), keyWordTextBox = new TextBox();
        private readonly Button editButton = new Button();
        private readonly Label createUserLabel = new Label(), createTimeLabel = new Label();
        private readonly Panel detailPanel = new Panel();

        public ClientInFoEdit()
        {
            BuildFormLayout();
            LoadLists();
            Load += (s, e) => LoadForm();
            FormClosed += OnFormClosed;
            // The bottom row: duplicate check, attachments, save and close; the button beside the person in charge
            // opens the task setup, which reads that person.
            actionButton1.Click += OnSaveClicked;
            actionButton2.Click += OnSelectImageClicked;
            actionButton4.Click += OnFormLoad;
            actionButton5.Click += OnPhotoClick;
            sideButton.Click += OnTaskConfigClicked;
        }

        internal static object ResolveByIndex(int id) => "[str:" + id + "]";

        /// <summary>Sources and categories in use; the person-in-charge list gets the people set on records.</summary>
        private void LoadLists()
        {
            levelCombo.DisplayMember = "Title";
            levelCombo.ValueMember = "ID";
            levelCombo.DataSource = CacheDataMange.SourceInFoManageModel.Get().FindAll(s => s.Status);
            genderCombo.DisplayMember = "Title";
            genderCombo.ValueMember = "ID";
            genderCombo.DataSource = CacheDataMange.CategoryInFoManageModel.Get().FindAll(c => c.Status);
        }

        private void SetPersonInCharge(string userId)
        {
            if (!typeCombo.Items.Contains(userId ?? string.Empty)) typeCombo.Items.Add(userId ?? string.Empty);
            typeCombo.SelectedItem = userId ?? string.Empty;
        }

        private void SetSourceId(string id) => SelectValue(levelCombo, id);

        private void SetCategoryId(string id) => SelectValue(genderCombo, id);

        /// <summary>Selects the item with this ID, else the first item.</summary>
        private static void SelectValue(ComboBox combo, string id)
        {
            if (combo.Items.Count == 0) return;
            combo.SelectedIndex = 0;
            for (int i = 0; i < combo.Items.Count; i++)
                if (combo.Items[i] is CRMEntityBase item && item.ID == id) combo.SelectedIndex = i;
        }

        /// <summary>The client's attachments.</summary>
        private void SelectImage()
        {
            new MediaFileView(clientInFo.ID, MediaFileConfigType.ClientInFo).ShowDialog();
        }

        private void HandleFormClosed() => components?.Dispose();

        internal static object GetCurrentUserId() => Global.UserID;
        internal static object GetCurrentUserName() => Global.UserName;
        internal static bool IsAdministrator() => Global.IsAdmin;
        internal static object GetCacheCRMBaseDbContext() => DataEntitysManage.CacheCRMBaseDbContext;
        internal static void DecodeEntity(object entity, string json) => WeiXin.Common.EntityCodingExtend.ToDecode(entity, json);
        internal static DialogResult ShowMessageBox(object text) => MessageBox.Show((string)text);
        internal static bool StringEquals(object left, object right) => string.Equals((string)left, (string)right);
        internal static bool StringContains(object text, object part) => text != null && ((string)text).Contains((string)part);
        internal static bool IsNullOrEmptyString(object value) => string.IsNullOrEmpty((string)value);

        internal static object GetParamClientCode(object param) => ((ClientInFoParam)param).ClientCode;
        internal static object GetParamWeiXinTokenCode(object param) => ((ClientInFoParam)param).WeiXinTokenCode;

        internal static object GetClientCode(object client) => ((ClientInFo)client).Code;
        internal static object GetClientName(object client) => ((ClientInFo)client).Name;
        internal static object GetClientCard(object client) => ((ClientInFo)client).Card;
        internal static object GetClientPhone(object client) => ((ClientInFo)client).Phone;
        internal static object GetClientQQ(object client) => ((ClientInFo)client).QQ;
        internal static object GetClientWeiXin(object client) => ((ClientInFo)client).WeiXin;
        internal static object GetClientOtherContacts(object client) => ((ClientInFo)client).OtherContacts;
        internal static object GetClientWeiXinTokenCode(object client) => ((ClientInFo)client).WeiXinTokenCode;
        internal static object GetClientPersonInChargeId(object client) => ((ClientInFo)client).PersonInChargeID;
        internal static object GetClientCreateUserName(object client) => ((ClientInFo)client).CreateUserName;

        internal static void SetClientCode(object client, object value) => ((ClientInFo)client).Code = (string)value;
        internal static void SetClientName(object client, object value) => ((ClientInFo)client).Name = (string)value;
        internal static void SetClientCard(object client, object value) => ((ClientInFo)client).Card = (string)value;
        internal static void SetClientSex(object client, int value) => ((ClientInFo)client).Sex = value;
        internal static void SetClientAddress(object client, object value) => ((ClientInFo)client).Address = (string)value;
        internal static void SetClientBaiduLingYinUrl(object client, object value) => ((ClientInFo)client).BaiduLingYinUrl = (string)value;
        internal static void SetClientWeiXinTokenCode(object client, object value) => ((ClientInFo)client).WeiXinTokenCode = (string)value;
        internal static void SetClientCreateUserId(object client, object value) => ((ClientInFo)client).CreateUserID = (string)value;
        internal static void SetClientCreateUserName(object client, object value) => ((ClientInFo)client).CreateUserName = (string)value;
    }
}

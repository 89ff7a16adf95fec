// LANRENEX_PlaceOrderFrm's members that its pieces use and none declares, written from them: the controls its
// designer creates, the visitor data CustomMadeMethod hands in (IpLocation, IsMoblie), the constructor, the
// designer-wired handlers (load, save worker, its completion, the progress timer), and the order, city and reply
// types. The load preselects the province and city the visitor's location starts with, as the other version
// (PlaceOrder_Load) does; the order goes as JSON to the placeorder_url_one setting and the reply's result/info decide.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    public partial class LANRENEX_PlaceOrderFrm : Form
    {
        private IContainer components;
        private Label firstNameLabel, paymentMethodLabel, lastNameLabel, shippingMethodLabel, addressLabel, phoneLabel, postalCodeLabel, emailLabel, noteLabel, companyLabel, currencyLabel, districtLabel, faxLabel, deliveryNoteLabel, remarkLabel, referenceLabel, additionalInfoLabel, contactNameLabel, mobileLabel, carrierLabel, streetLabel, priorityLabel, taxNumberLabel, provinceLabel, cityLabel, separatorLabel, salesRepLabel;
        private TextBox firstName, lastName, address, phone, postalCode, email, company, note, district, contactName, fax, mobile, remark, street, deliveryNote, reference, taxNumber, additionalInfo;
        private ComboBox paymentMethod, shippingMethod, currency, priority, provinceCombo, cityCombo, carrier, salesRep;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private Button submitButton, cancelButton;
        private BackgroundWorker saveWorker;
        private System.Windows.Forms.Timer pollTimer;
        private double progressValue;

        /// <summary>The visitor's location ("province" + "city"), set before the form is shown.</summary>
        public string IpLocation { get; set; }
        public bool IsMoblie { get; set; }

        public LANRENEX_PlaceOrderFrm()
        {
            InitializeComponent();
        }

        public class Province
        {
            public string Name { get; set; }
            public List<Province> Cities { get; set; } = new List<Province>();
            public Province(string name) { Name = name; }
            public override string ToString() => Name;
        }

        // The order as it is posted: its JSON names are the fields' (the .2 piece sets these); OnSubmitClicked sets the
        // same values through the properties.
        public class PostEntity
        {
            public string sex, interest_project, intention, school_time, data_source, province, city, area_code, enterprise_mail, e_name, first_source, level, family_code, family_tel, info_source, line_tel, name, wangxiao_source, oversea_phone, personal_mail, phone, qq, remark, tel, weixin, username, customer_source;
            [JsonIgnore] public string Sex { get => sex; set => sex = value; }
            [JsonIgnore] public string InterestProject { get => interest_project; set => interest_project = value; }
            [JsonIgnore] public string Intention { get => intention; set => intention = value; }
            [JsonIgnore] public string SchoolTime { get => school_time; set => school_time = value; }
            [JsonIgnore] public string DataSource { get => data_source; set => data_source = value; }
            [JsonIgnore] public string Province { get => province; set => province = value; }
            [JsonIgnore] public string City { get => city; set => city = value; }
            [JsonIgnore] public string AreaCode { get => area_code; set => area_code = value; }
            [JsonIgnore] public string EnterpriseMail { get => enterprise_mail; set => enterprise_mail = value; }
            [JsonIgnore] public string EName { get => e_name; set => e_name = value; }
            [JsonIgnore] public string FirstSource { get => first_source; set => first_source = value; }
            [JsonIgnore] public string Level { get => level; set => level = value; }
            [JsonIgnore] public string FamilyCode { get => family_code; set => family_code = value; }
            [JsonIgnore] public string FamilyTel { get => family_tel; set => family_tel = value; }
            [JsonIgnore] public string InfoSource { get => info_source; set => info_source = value; }
            [JsonIgnore] public string LineTel { get => line_tel; set => line_tel = value; }
            [JsonIgnore] public string Name { get => name; set => name = value; }
            [JsonIgnore] public string WangxiaoSource { get => wangxiao_source; set => wangxiao_source = value; }
            [JsonIgnore] public string OverseaPhone { get => oversea_phone; set => oversea_phone = value; }
            [JsonIgnore] public string PersonalMail { get => personal_mail; set => personal_mail = value; }
            [JsonIgnore] public string Phone { get => phone; set => phone = value; }
            [JsonIgnore] public string QQ { get => qq; set => qq = value; }
            [JsonIgnore] public string Remark { get => remark; set => remark = value; }
            [JsonIgnore] public string Tel { get => tel; set => tel = value; }
            [JsonIgnore] public string Weixin { get => weixin; set => weixin = value; }
            [JsonIgnore] public string Username { get => username; set => username = value; }
            [JsonIgnore] public string CustomerSource { get => customer_source; set => customer_source = value; }
        }

        public class ResponseEntity
        {
            public bool result { get; set; }
            public string info { get; set; }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            provinceCombo.DataSource = LoadProvinces();
            provinceCombo.DisplayMember = ResolveByIndex(8792);
            provinceCombo.ValueMember = ResolveByIndex(154636);
            if (string.IsNullOrEmpty(IpLocation))
                return;
            foreach (Province province in provinceCombo.Items)
            {
                if (string.IsNullOrEmpty(province.Name) || !IpLocation.StartsWith(province.Name))
                    continue;
                provinceCombo.SelectedItem = province;
                string city = IpLocation.Substring(province.Name.Length);
                foreach (Province item in province.Cities)
                    if (!string.IsNullOrEmpty(item.Name) && city.StartsWith(item.Name))
                        cityCombo.SelectedItem = item;
            }
        }

        private void OnSaveWork(object sender, DoWorkEventArgs e)
        {
            byte[] body = Encoding.UTF8.GetBytes(((string[])e.Argument)[0]);
            var request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.placeorder_url_one);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.ContentLength = body.Length;
            request.Timeout = 60000;
            request.Proxy = null;
            using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (WebResponse response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                e.Result = JsonConvert.DeserializeObject<ResponseEntity>(reader.ReadToEnd());
        }

        private void OnSaveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pollTimer.Enabled = false;
            progressValue = 0;
            progressBar.Visible = false;
            foreach (Control control in Controls)
                control.Enabled = true;
            if (e.Cancelled)
                return;
            if (e.Error != null)
            {
                statusLabel.Text = e.Error.Message;
                MessageBox.Show(e.Error.Message);
                return;
            }
            var reply = e.Result as ResponseEntity;
            statusLabel.Text = reply?.info;
            MessageBox.Show(reply?.info ?? "");
            if (reply != null && reply.result)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        // The bar rushes, then creeps while the reply is pending (the bands the program's other progress timers use).
        private void OnPollTimerTick(object sender, EventArgs e)
        {
            int value = progressBar.Value;
            progressValue += value < 65 ? 5.2 : value < 85 ? 1.6 : value < 95 ? 0.2 : value < 100 ? 0.04 : 0;
            if (progressValue <= 100)
                progressBar.Value = Convert.ToInt32(progressValue);
        }
    }
}

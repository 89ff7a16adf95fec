using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class LANRENEX_PlaceOrderFrm : Form
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.firstNameLabel = new Label();
            this.paymentMethodLabel = new Label();
            this.lastNameLabel = new Label();
            this.shippingMethodLabel = new Label();
            this.addressLabel = new Label();
            this.phoneLabel = new Label();
            this.postalCodeLabel = new Label();
            this.emailLabel = new Label();
            this.noteLabel = new Label();
            this.companyLabel = new Label();
            this.currencyLabel = new Label();
            this.districtLabel = new Label();
            this.faxLabel = new Label();
            this.deliveryNoteLabel = new Label();
            this.remarkLabel = new Label();
            this.referenceLabel = new Label();
            this.additionalInfoLabel = new Label();
            this.contactNameLabel = new Label();
            this.mobileLabel = new Label();
            this.carrierLabel = new Label();
            this.streetLabel = new Label();
            this.priorityLabel = new Label();
            this.taxNumberLabel = new Label();
            this.provinceLabel = new Label();
            this.cityLabel = new Label();
            this.firstName = new TextBox();
            this.lastName = new TextBox();
            this.address = new TextBox();
            this.phone = new TextBox();
            this.postalCode = new TextBox();
            this.email = new TextBox();
            this.company = new TextBox();
            this.note = new TextBox();
            this.district = new TextBox();
            this.contactName = new TextBox();
            this.fax = new TextBox();
            this.mobile = new TextBox();
            this.remark = new TextBox();
            this.street = new TextBox();
            this.deliveryNote = new TextBox();
            this.reference = new TextBox();
            this.taxNumber = new TextBox();
            this.additionalInfo = new TextBox();
            this.paymentMethod = new ComboBox();
            this.shippingMethod = new ComboBox();
            this.currency = new ComboBox();
            this.priority = new ComboBox();
            this.provinceCombo = new ComboBox();
            this.cityCombo = new ComboBox();
            this.separatorLabel = new Label();
            this.statusStrip = new StatusStrip();
            this.statusLabel = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.carrier = new ComboBox();
            this.submitButton = new Button();
            this.cancelButton = new Button();
            this.saveWorker = new BackgroundWorker();
            this.pollTimer = new Timer(this.components);
            this.salesRep = new ComboBox();
            this.salesRepLabel = new Label();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AutoSize = true;
            this.firstNameLabel.Location = new Point(17, 22);
            this.firstNameLabel.Name = ResolveByIndex(7738);
            this.firstNameLabel.Size = new Size(35, 12);
            this.firstNameLabel.TabIndex = 0;
            this.firstNameLabel.Text = ResolveByIndex(156332);
            // 
            // paymentMethodLabel
            // 
            this.paymentMethodLabel.AutoSize = true;
            this.paymentMethodLabel.Location = new Point(17, 60);
            this.paymentMethodLabel.Name = ResolveByIndex(7948);
            this.paymentMethodLabel.Size = new Size(35, 12);
            this.paymentMethodLabel.TabIndex = 1;
            this.paymentMethodLabel.Text = ResolveByIndex(156342);
            // 
            // lastNameLabel
            // 
            this.lastNameLabel.AutoSize = true;
            this.lastNameLabel.Location = new Point(17, 98);
            this.lastNameLabel.Name = ResolveByIndex(7914);
            this.lastNameLabel.Size = new Size(47, 12);
            this.lastNameLabel.TabIndex = 2;
            this.lastNameLabel.Text = ResolveByIndex(156352);
            // 
            // shippingMethodLabel
            // 
            this.shippingMethodLabel.AutoSize = true;
            this.shippingMethodLabel.Location = new Point(17, 136);
            this.shippingMethodLabel.Name = ResolveByIndex(7978);
            this.shippingMethodLabel.Size = new Size(71, 12);
            this.shippingMethodLabel.TabIndex = 3;
            this.shippingMethodLabel.Text = ResolveByIndex(156364);
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new Point(17, 174);
            this.addressLabel.Name = ResolveByIndex(7880);
            this.addressLabel.Size = new Size(59, 12);
            this.addressLabel.TabIndex = 4;
            this.addressLabel.Text = ResolveByIndex(156380);
            // 
            // phoneLabel
            // 
            this.phoneLabel.AutoSize = true;
            this.phoneLabel.Location = new Point(17, 212);
            this.phoneLabel.Name = ResolveByIndex(7846);
            this.phoneLabel.Size = new Size(59, 12);
            this.phoneLabel.TabIndex = 5;
            this.phoneLabel.Text = ResolveByIndex(156394);
            // 
            // postalCodeLabel
            // 
            this.postalCodeLabel.AutoSize = true;
            this.postalCodeLabel.Location = new Point(17, 250);
            this.postalCodeLabel.Name = ResolveByIndex(7710);
            this.postalCodeLabel.Size = new Size(59, 12);
            this.postalCodeLabel.TabIndex = 6;
            this.postalCodeLabel.Text = ResolveByIndex(156408);
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new Point(17, 288);
            this.emailLabel.Name = ResolveByIndex(8118);
            this.emailLabel.Size = new Size(59, 12);
            this.emailLabel.TabIndex = 7;
            this.emailLabel.Text = ResolveByIndex(156422);
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.Location = new Point(17, 364);
            this.noteLabel.Name = ResolveByIndex(7820);
            this.noteLabel.Size = new Size(59, 12);
            this.noteLabel.TabIndex = 8;
            this.noteLabel.Text = ResolveByIndex(156436);
            // 
            // companyLabel
            // 
            this.companyLabel.AutoSize = true;
            this.companyLabel.Location = new Point(17, 326);
            this.companyLabel.Name = ResolveByIndex(7792);
            this.companyLabel.Size = new Size(59, 12);
            this.companyLabel.TabIndex = 9;
            this.companyLabel.Text = ResolveByIndex(156450);
            // 
            // currencyLabel
            // 
            this.currencyLabel.AutoSize = true;
            this.currencyLabel.Location = new Point(17, 402);
            this.currencyLabel.Name = ResolveByIndex(7764);
            this.currencyLabel.Size = new Size(59, 12);
            this.currencyLabel.TabIndex = 10;
            this.currencyLabel.Text = ResolveByIndex(156464);
            // 
            // districtLabel
            // 
            this.districtLabel.AutoSize = true;
            this.districtLabel.Location = new Point(17, 440);
            this.districtLabel.Name = ResolveByIndex(8064);
            this.districtLabel.Size = new Size(35, 12);
            this.districtLabel.TabIndex = 11;
            this.districtLabel.Text = ResolveByIndex(156478);
            // 
            // faxLabel
            // 
            this.faxLabel.AutoSize = true;
            this.faxLabel.Location = new Point(280, 440);
            this.faxLabel.Name = ResolveByIndex(7072);
            this.faxLabel.Size = new Size(35, 12);
            this.faxLabel.TabIndex = 12;
            this.faxLabel.Text = ResolveByIndex(156488);
            // 
            // deliveryNoteLabel
            // 
            this.deliveryNoteLabel.AutoSize = true;
            this.deliveryNoteLabel.Location = new Point(280, 22);
            this.deliveryNoteLabel.Name = ResolveByIndex(8004);
            this.deliveryNoteLabel.Size = new Size(35, 12);
            this.deliveryNoteLabel.TabIndex = 13;
            this.deliveryNoteLabel.Text = ResolveByIndex(156498);
            // 
            // remarkLabel
            // 
            this.remarkLabel.AutoSize = true;
            this.remarkLabel.Location = new Point(280, 60);
            this.remarkLabel.Name = ResolveByIndex(8032);
            this.remarkLabel.Size = new Size(35, 12);
            this.remarkLabel.TabIndex = 14;
            this.remarkLabel.Text = ResolveByIndex(156508);
            // 
            // referenceLabel
            // 
            this.referenceLabel.AutoSize = true;
            this.referenceLabel.Location = new Point(280, 98);
            this.referenceLabel.Name = ResolveByIndex(56580);
            this.referenceLabel.Size = new Size(59, 12);
            this.referenceLabel.TabIndex = 17;
            this.referenceLabel.Text = ResolveByIndex(156518);
            // 
            // additionalInfoLabel
            // 
            this.additionalInfoLabel.AutoSize = true;
            this.additionalInfoLabel.Location = new Point(280, 136);
            this.additionalInfoLabel.Name = ResolveByIndex(156532);
            this.additionalInfoLabel.Size = new Size(59, 12);
            this.additionalInfoLabel.TabIndex = 16;
            this.additionalInfoLabel.Text = ResolveByIndex(156550);
            // 
            // contactNameLabel
            // 
            this.contactNameLabel.AutoSize = true;
            this.contactNameLabel.Location = new Point(280, 174);
            this.contactNameLabel.Name = ResolveByIndex(156564);
            this.contactNameLabel.Size = new Size(23, 12);
            this.contactNameLabel.TabIndex = 15;
            this.contactNameLabel.Text = ResolveByIndex(156582);
            // 
            // mobileLabel
            // 
            this.mobileLabel.AutoSize = true;
            this.mobileLabel.Location = new Point(280, 212);
            this.mobileLabel.Name = ResolveByIndex(156592);
            this.mobileLabel.Size = new Size(35, 12);
            this.mobileLabel.TabIndex = 20;
            this.mobileLabel.Text = ResolveByIndex(156610);
            // 
            // carrierLabel
            // 
            this.carrierLabel.AutoSize = true;
            this.carrierLabel.Location = new Point(280, 250);
            this.carrierLabel.Name = ResolveByIndex(41164);
            this.carrierLabel.Size = new Size(59, 12);
            this.carrierLabel.TabIndex = 19;
            this.carrierLabel.Text = ResolveByIndex(156620);
            // 
            // streetLabel
            // 
            this.streetLabel.AutoSize = true;
            this.streetLabel.Location = new Point(280, 288);
            this.streetLabel.Name = ResolveByIndex(156634);
            this.streetLabel.Size = new Size(59, 12);
            this.streetLabel.TabIndex = 18;
            this.streetLabel.Text = ResolveByIndex(156652);
            // 
            // priorityLabel
            // 
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new Point(280, 326);
            this.priorityLabel.Name = ResolveByIndex(156666);
            this.priorityLabel.Size = new Size(59, 12);
            this.priorityLabel.TabIndex = 23;
            this.priorityLabel.Text = ResolveByIndex(156684);
            // 
            // taxNumberLabel
            // 
            this.taxNumberLabel.AutoSize = true;
            this.taxNumberLabel.Location = new Point(17, 514);
            this.taxNumberLabel.Name = ResolveByIndex(156698);
            this.taxNumberLabel.Size = new Size(35, 12);
            this.taxNumberLabel.TabIndex = 22;
            this.taxNumberLabel.Text = ResolveByIndex(156716);
            // 
            // provinceLabel
            // 
            this.provinceLabel.AutoSize = true;
            this.provinceLabel.Location = new Point(280, 364);
            this.provinceLabel.Name = ResolveByIndex(156726);
            this.provinceLabel.Size = new Size(35, 12);
            this.provinceLabel.TabIndex = 21;
            this.provinceLabel.Text = ResolveByIndex(156744);
            // 
            // cityLabel
            // 
            this.cityLabel.AutoSize = true;
            this.cityLabel.Location = new Point(280, 402);
            this.cityLabel.Name = ResolveByIndex(156754);
            this.cityLabel.Size = new Size(35, 12);
            this.cityLabel.TabIndex = 24;
            this.cityLabel.Text = ResolveByIndex(156772);
            // 
            // firstName
            // 
            this.firstName.Location = new Point(104, 19);
            this.firstName.Name = ResolveByIndex(156782);
            this.firstName.Size = new Size(160, 21);
            this.firstName.TabIndex = 25;
            // 
            // lastName
            // 
            this.lastName.Location = new Point(104, 95);
            this.lastName.Name = ResolveByIndex(156802);
            this.lastName.Size = new Size(160, 21);
            this.lastName.TabIndex = 26;
            // 
            // address
            // 
            this.address.Location = new Point(104, 171);
            this.address.Name = ResolveByIndex(156836);
            this.address.Size = new Size(160, 21);
            this.address.TabIndex = 27;
            // 
            // phone
            // 
            this.phone.Location = new Point(104, 209);
            this.phone.Name = ResolveByIndex(156870);
            this.phone.Size = new Size(160, 21);
            this.phone.TabIndex = 28;
            // 
            // postalCode
            // 
            this.postalCode.Location = new Point(104, 247);
            this.postalCode.Name = ResolveByIndex(156908);
            this.postalCode.Size = new Size(160, 21);
            this.postalCode.TabIndex = 29;
            // 
            // email
            // 
            this.email.Location = new Point(104, 285);
            this.email.Name = ResolveByIndex(156946);
            this.email.Size = new Size(160, 21);
            this.email.TabIndex = 30;
            // 
            // company
            // 
            this.company.Enabled = false;
            this.company.Location = new Point(104, 323);
            this.company.Name = ResolveByIndex(156982);
            this.company.Size = new Size(160, 21);
            this.company.TabIndex = 31;
            // 
            // note
            // 
            this.note.Enabled = false;
            this.note.Location = new Point(104, 361);
            this.note.Name = ResolveByIndex(157016);
            this.note.Size = new Size(160, 21);
            this.note.TabIndex = 32;
            this.note.Text = ResolveByIndex(154612);
            // 
            // district
            // 
            this.district.Location = new Point(104, 437);
            this.district.Name = ResolveByIndex(157062);
            this.district.Size = new Size(160, 21);
            this.district.TabIndex = 33;
            // 
            // contactName
            // 
            this.contactName.Location = new Point(353, 171);
            this.contactName.Name = ResolveByIndex(157090);
            this.contactName.Size = new Size(160, 21);
            this.contactName.TabIndex = 37;
            // 
            // fax
            // 
            this.fax.Location = new Point(353, 434);
            this.fax.Name = ResolveByIndex(157106);
            this.fax.Size = new Size(160, 21);
            this.fax.TabIndex = 36;
            // 
            // mobile
            // 
            this.mobile.Location = new Point(353, 209);
            this.mobile.Name = ResolveByIndex(157136);
            this.mobile.Size = new Size(160, 21);
            this.mobile.TabIndex = 39;
            // 
            // remark
            // 
            this.remark.Location = new Point(353, 57);
            this.remark.Name = ResolveByIndex(157160);
            this.remark.Size = new Size(160, 21);
            this.remark.TabIndex = 38;
            // 
            // street
            // 
            this.street.Enabled = false;
            this.street.Location = new Point(353, 285);
            this.street.Name = ResolveByIndex(157180);
            this.street.Size = new Size(160, 21);
            this.street.TabIndex = 41;
            // 
            // deliveryNote
            // 
            this.deliveryNote.Location = new Point(353, 19);
            this.deliveryNote.Name = ResolveByIndex(157228);
            this.deliveryNote.Size = new Size(160, 21);
            this.deliveryNote.TabIndex = 40;
            // 
            // reference
            // 
            this.reference.Location = new Point(353, 95);
            this.reference.Name = ResolveByIndex(157250);
            this.reference.Size = new Size(162, 21);
            this.reference.TabIndex = 42;
            // 
            // taxNumber
            // 
            this.taxNumber.Location = new Point(104, 511);
            this.taxNumber.Multiline = true;
            this.taxNumber.Name = ResolveByIndex(157286);
            this.taxNumber.ScrollBars = ScrollBars.Vertical;
            this.taxNumber.Size = new Size(409, 80);
            this.taxNumber.TabIndex = 45;
            // 
            // additionalInfo
            // 
            this.additionalInfo.Location = new Point(353, 133);
            this.additionalInfo.Name = ResolveByIndex(157310);
            this.additionalInfo.Size = new Size(160, 21);
            this.additionalInfo.TabIndex = 44;
            // 
            // paymentMethod
            // 
            this.paymentMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.paymentMethod.FormattingEnabled = true;
            this.paymentMethod.Location = new Point(104, 57);
            this.paymentMethod.Name = ResolveByIndex(157348);
            this.paymentMethod.Size = new Size(160, 20);
            this.paymentMethod.TabIndex = 46;
            // 
            // shippingMethod
            // 
            this.shippingMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.shippingMethod.FormattingEnabled = true;
            this.shippingMethod.Location = new Point(104, 133);
            this.shippingMethod.Name = ResolveByIndex(157366);
            this.shippingMethod.Size = new Size(160, 20);
            this.shippingMethod.TabIndex = 47;
            // 
            // currency
            // 
            this.currency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.currency.FormattingEnabled = true;
            this.currency.Location = new Point(104, 399);
            this.currency.Name = ResolveByIndex(157408);
            this.currency.Size = new Size(160, 20);
            this.currency.TabIndex = 48;
            // 
            // priority
            // 
            this.priority.DropDownStyle = ComboBoxStyle.DropDownList;
            this.priority.FormattingEnabled = true;
            this.priority.Location = new Point(353, 323);
            this.priority.Name = ResolveByIndex(157452);
            this.priority.Size = new Size(160, 20);
            this.priority.TabIndex = 49;
            // 
            // provinceCombo
            // 
            this.provinceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.provinceCombo.FormattingEnabled = true;
            this.provinceCombo.Location = new Point(353, 361);
            this.provinceCombo.Name = ResolveByIndex(157486);
            this.provinceCombo.Size = new Size(162, 20);
            this.provinceCombo.TabIndex = 50;
            this.provinceCombo.SelectedIndexChanged += new EventHandler(this.OnProvinceChanged);
            // 
            // cityCombo
            // 
            this.cityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cityCombo.FormattingEnabled = true;
            this.cityCombo.Location = new Point(353, 399);
            this.cityCombo.Name = ResolveByIndex(157514);
            this.cityCombo.Size = new Size(162, 20);
            this.cityCombo.TabIndex = 51;
            // 
            // separatorLabel
            // 
            this.separatorLabel.Anchor = AnchorStyles.Bottom;
            this.separatorLabel.BorderStyle = BorderStyle.Fixed3D;
            this.separatorLabel.ImeMode = ImeMode.NoControl;
            this.separatorLabel.Location = new Point(-11, 599);
            this.separatorLabel.Name = ResolveByIndex(157534);
            this.separatorLabel.Size = new Size(580, 2);
            this.separatorLabel.TabIndex = 52;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[]
            {
                this.statusLabel,
                this.progressBar
            });
            this.statusStrip.Location = new Point(0, 639);
            this.statusStrip.Name = ResolveByIndex(56856);
            this.statusStrip.Size = new Size(527, 22);
            this.statusStrip.TabIndex = 53;
            this.statusStrip.Text = ResolveByIndex(56856);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = ResolveByIndex(56884);
            this.statusLabel.Size = new Size(512, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = ResolveByIndex(56930);
            this.progressBar.Size = new Size(100, 16);
            this.progressBar.Visible = false;
            // 
            // carrier
            // 
            this.carrier.DropDownStyle = ComboBoxStyle.DropDownList;
            this.carrier.FormattingEnabled = true;
            this.carrier.Location = new Point(353, 247);
            this.carrier.Name = ResolveByIndex(157552);
            this.carrier.Size = new Size(160, 20);
            this.carrier.TabIndex = 54;
            // 
            // submitButton
            // 
            this.submitButton.Anchor = AnchorStyles.Bottom;
            this.submitButton.Location = new Point(183, 608);
            this.submitButton.Name = ResolveByIndex(157582);
            this.submitButton.Size = new Size(75, 23);
            this.submitButton.TabIndex = 55;
            this.submitButton.Text = ResolveByIndex(157608);
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new EventHandler(this.OnSubmitClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom;
            this.cancelButton.Location = new Point(282, 608);
            this.cancelButton.Name = ResolveByIndex(156026);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 56;
            this.cancelButton.Text = ResolveByIndex(36506);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.OnFormClosing);
            // 
            // saveWorker
            // 
            this.saveWorker.WorkerSupportsCancellation = true;
            this.saveWorker.DoWork += new DoWorkEventHandler(this.OnSaveWork);
            this.saveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnSaveCompleted);
            // 
            // pollTimer
            // 
            this.pollTimer.Tick += new EventHandler(this.OnPollTimerTick);
            // 
            // salesRep
            // 
            this.salesRep.DropDownStyle = ComboBoxStyle.DropDownList;
            this.salesRep.FormattingEnabled = true;
            this.salesRep.Items.AddRange(new object[]
            {
                string.Empty,
                ResolveByIndex(157616),
                ResolveByIndex(157628),
                ResolveByIndex(157638),
                ResolveByIndex(157646),
                ResolveByIndex(157654),
                ResolveByIndex(157662),
                ResolveByIndex(157672),
                ResolveByIndex(157680),
                ResolveByIndex(157688),
                ResolveByIndex(157696),
                ResolveByIndex(157704),
                ResolveByIndex(157716),
                ResolveByIndex(157724),
                ResolveByIndex(157738),
                ResolveByIndex(157750),
                ResolveByIndex(157758),
                ResolveByIndex(157766),
                ResolveByIndex(157778),
                ResolveByIndex(157788),
                ResolveByIndex(157800),
                ResolveByIndex(157816),
                ResolveByIndex(157832),
                ResolveByIndex(157848),
                ResolveByIndex(157862),
                ResolveByIndex(157876),
                ResolveByIndex(157888),
                ResolveByIndex(157898),
                ResolveByIndex(157914),
                ResolveByIndex(157922),
                ResolveByIndex(157934),
                ResolveByIndex(155656)
            });
            this.salesRep.Location = new Point(104, 474);
            this.salesRep.Name = ResolveByIndex(157948);
            this.salesRep.Size = new Size(411, 20);
            this.salesRep.TabIndex = 58;
            // 
            // salesRepLabel
            // 
            this.salesRepLabel.AutoSize = true;
            this.salesRepLabel.Location = new Point(17, 477);
            this.salesRepLabel.Name = ResolveByIndex(157990);
            this.salesRepLabel.Size = new Size(59, 12);
            this.salesRepLabel.TabIndex = 57;
            this.salesRepLabel.Text = ResolveByIndex(158008);
            // 
            // LANRENEX_PlaceOrderFrm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(527, 661);
            this.Controls.Add(this.salesRep);
            this.Controls.Add(this.salesRepLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.carrier);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.cityCombo);
            this.Controls.Add(this.provinceCombo);
            this.Controls.Add(this.priority);
            this.Controls.Add(this.currency);
            this.Controls.Add(this.shippingMethod);
            this.Controls.Add(this.paymentMethod);
            this.Controls.Add(this.taxNumber);
            this.Controls.Add(this.additionalInfo);
            this.Controls.Add(this.reference);
            this.Controls.Add(this.street);
            this.Controls.Add(this.deliveryNote);
            this.Controls.Add(this.mobile);
            this.Controls.Add(this.remark);
            this.Controls.Add(this.contactName);
            this.Controls.Add(this.fax);
            this.Controls.Add(this.district);
            this.Controls.Add(this.note);
            this.Controls.Add(this.company);
            this.Controls.Add(this.email);
            this.Controls.Add(this.postalCode);
            this.Controls.Add(this.phone);
            this.Controls.Add(this.address);
            this.Controls.Add(this.lastName);
            this.Controls.Add(this.firstName);
            this.Controls.Add(this.cityLabel);
            this.Controls.Add(this.priorityLabel);
            this.Controls.Add(this.taxNumberLabel);
            this.Controls.Add(this.provinceLabel);
            this.Controls.Add(this.mobileLabel);
            this.Controls.Add(this.carrierLabel);
            this.Controls.Add(this.streetLabel);
            this.Controls.Add(this.referenceLabel);
            this.Controls.Add(this.additionalInfoLabel);
            this.Controls.Add(this.contactNameLabel);
            this.Controls.Add(this.remarkLabel);
            this.Controls.Add(this.deliveryNoteLabel);
            this.Controls.Add(this.faxLabel);
            this.Controls.Add(this.districtLabel);
            this.Controls.Add(this.currencyLabel);
            this.Controls.Add(this.companyLabel);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.postalCodeLabel);
            this.Controls.Add(this.phoneLabel);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.shippingMethodLabel);
            this.Controls.Add(this.lastNameLabel);
            this.Controls.Add(this.paymentMethodLabel);
            this.Controls.Add(this.firstNameLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = ResolveByIndex(158022);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ResolveByIndex(3978);
            this.Load += new EventHandler(this.OnFormLoad);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

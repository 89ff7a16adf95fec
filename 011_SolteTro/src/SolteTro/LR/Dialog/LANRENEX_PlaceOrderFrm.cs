/*
 * Builds and submits an order-entry record from a Windows Forms dialog. LoadProvinces produces a
 * fixed province list in which each province carries its own city list, and OnProvinceChanged
 * rebinds the city combo to the chosen province's cities. OnSubmitClicked checks the text fields
 * and copies the inputs into a PostEntity. It then locks the form, serializes the entity to JSON
 * and passes it to saveWorker as a one-element string array. OnFormClosing cancels that worker and
 * keeps the message loop running until the worker stops, and only then closes the form.
 */
namespace SolteTro.LR.Dialog
{
    using C1.Win.C1FlexGrid;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class LANRENEX_PlaceOrderFrm : Form
    {
        /// <summary>
        /// Returns the province list with a blank first entry, and sets Cities on every entry; each
        /// city list also starts with a blank item, so both combos offer an empty choice. A
        /// province is matched to its cities by comparing its resolved Name with the resolved
        /// string for the same lookup key used when the list was built. If a key changes in the
        /// list but not in the chain below, that province is left with only the blank city.
        /// </summary>
        private List<Province> LoadProvinces()
        {
            List<Province> list = new List<Province> {
                new Province(string.Empty),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155380)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155388)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155396)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155404)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155412)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155420)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155428)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155436)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155444)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155452)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155460)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155468)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155476)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155484)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155494)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155502)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155510)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155518)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155526)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155534)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155542)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155550)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155558)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155566)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155574)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155582)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155590)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155598)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155606)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155614)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155622)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155632)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155640)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155648)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155656)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155664)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155672)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155682)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155690)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155698)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155706)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155714)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155722)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155730)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155738)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155746)),
                new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155756))
            };
            // Every entry, including the blank first province, gets a fresh list, and any province
            // that no branch matches ends up with just the single blank city.
            foreach (Province item in list)
            {
                List<Province> entityList = new List<Province>();
                entityList.Add(new Province(string.Empty));
                // Each branch uses a key that also appears in the list above; for example, key
                // 155396 is the third non-blank province, and its branch below gives it three
                // cities after the blank one.
                if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155510))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155764)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155396))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155772)));
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155780)));
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155788)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155404))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155796)));
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155804)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155460))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155812)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155444))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155820)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155640))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155836)));
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155844)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155494))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155860)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155598))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155868)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155476))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155876)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155420))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155884)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155428))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155892)));
                }
                else if (item.Name == ResourceHost.ResourceLookup.rU6wnu7gqmO(155550))
                {
                    entityList.Add(new Province(ResourceHost.ResourceLookup.rU6wnu7gqmO(155900)));
                }
                // Cities is assigned only after the list is complete, so OnProvinceChanged always
                // binds the finished list.
                item.Cities = entityList;
            }
            return list;
        }

        /// <summary>
        /// Rebinds cityCombo to the selected province's Cities; with no selection, the city combo
        /// keeps its previous binding. City entries are Province objects too, so the display and
        /// value member names resolved here must name properties of Province for the binding to
        /// show and return values.
        /// </summary>
        private void OnProvinceChanged(object sender, EventArgs e)
        {
            if (provinceCombo.SelectedItem != null)
            {
                Province selectedItem = (Province)provinceCombo.SelectedItem;
                cityCombo.DataSource = selectedItem.Cities;
                cityCombo.DisplayMember = ResolveByIndex(8792);
                cityCombo.ValueMember = ResolveByIndex(154636);
            }
        }

        /// <summary>
        /// Validates the form, builds the record and starts the background save; if a check fails,
        /// it shows a message and returns before any control is disabled or any data is sent.
        /// </summary>
        private void OnSubmitClicked(object sender, EventArgs e)
        {
            // firstName is the only field that must be filled on its own; its text becomes
            // entity.Name.
            if (string.IsNullOrWhiteSpace(this.firstName.Text))
            {
                MessageBox.Show(ResolveByIndex(155908));
                return;
            }
            // This check fails only when all seven fields are blank or whitespace, so filling any
            // single one, for example just fax, lets the submit go on.
            if (string.IsNullOrWhiteSpace(this.address.Text)
                && string.IsNullOrWhiteSpace(this.phone.Text)
                && string.IsNullOrWhiteSpace(this.postalCode.Text)
                && string.IsNullOrWhiteSpace(this.contactName.Text)
                && string.IsNullOrWhiteSpace(this.mobile.Text)
                && string.IsNullOrWhiteSpace(this.fax.Text)
                && string.IsNullOrWhiteSpace(this.remark.Text))
            {
                MessageBox.Show(ResolveByIndex(155926));
                return;
            }
            // Combo-backed values fall back to an empty string when nothing is selected. The city
            // item is cast to Province because the city lists are built from Province objects.
            PostEntity entity;
            entity = new PostEntity
            {
                Sex = paymentMethod.SelectedItem == null ? string.Empty : paymentMethod.SelectedItem.ToString(),
                InterestProject = shippingMethod.SelectedItem == null ? string.Empty : shippingMethod.SelectedItem.ToString(),
                Intention = currency.SelectedItem == null ? string.Empty : currency.SelectedItem.ToString(),
                SchoolTime = carrier.SelectedItem == null ? string.Empty : carrier.SelectedItem.ToString(),
                DataSource = priority.SelectedItem == null ? string.Empty : priority.SelectedItem.ToString(),
                Province = provinceCombo.SelectedItem == null ? string.Empty : ((Province)provinceCombo.SelectedItem).Name,
                City = cityCombo.SelectedItem == null ? string.Empty : ((Province)cityCombo.SelectedItem).Name,
                AreaCode = this.district.Text
            };
            // Text fields are copied to property names that differ from the control names; for
            // example, remark goes to LineTel while taxNumber goes to Remark, so check this
            // mapping before changing either the controls or the JSON.
            entity.EnterpriseMail = this.email.Text;
            entity.EName = this.lastName.Text;
            entity.FirstSource = this.company.Text;
            entity.Level = this.deliveryNote.Text;
            entity.FamilyCode = this.reference.Text;
            entity.FamilyTel = this.additionalInfo.Text;
            entity.InfoSource = this.note.Text;
            entity.LineTel = this.remark.Text;
            entity.Name = this.firstName.Text;
            entity.WangxiaoSource = this.street.Text;
            entity.OverseaPhone = this.phone.Text;
            entity.PersonalMail = this.postalCode.Text;
            entity.Phone = this.address.Text;
            entity.QQ = this.contactName.Text;
            entity.Remark = this.taxNumber.Text;
            entity.Tel = this.fax.Text;
            entity.Weixin = this.mobile.Text;
            // The login name is read from the application settings, and the cast throws if
            // GetLoginName returns anything other than a string or null.
            entity.Username = (string)GetLoginName(GetAppSettings());
            entity.CustomerSource = salesRep.SelectedItem == null ? string.Empty : salesRep.SelectedItem.ToString();
            // The status text and pollTimer are switched on before the worker starts, so both are
            // already active when the save begins.
            this.statusLabel.Text = ResolveByIndex(156000);
            this.pollTimer.Enabled = true;
            // The enumerator is disposed in finally whenever it implements IDisposable, which is
            // the same cleanup a foreach loop performs.
            IEnumerator enumerator = default(IEnumerator);
            try
            {
                enumerator = this.Controls.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Control control = (Control)enumerator.Current;
                    // Every top-level control except the two whose names match these resolved
                    // strings is disabled for the duration of the save. Controls nested inside a
                    // disabled container are blocked along with it.
                    if (control.Name != ResolveByIndex(156026) && control.Name != ResolveByIndex(56856))
                    {
                        control.Enabled = false;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // The entity is serialized only after every field has been read. The progress bar is
            // reset to zero just before the worker starts.
            string json = JsonConvert.SerializeObject(entity);
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            // RunWorkerAsync throws InvalidOperationException if saveWorker is still busy, and the
            // JSON reaches the worker's DoWork handler as the first element of this array.
            this.saveWorker.RunWorkerAsync(new string[] { json });
        }

        /// <summary>
        /// Requests cancellation and then waits for the worker before closing. CancelAsync only
        /// sets CancellationPending, so the worker stops only when its own code checks that flag or
        /// runs to completion. IsBusy turns false only when the completion callback runs on the UI
        /// thread, so without Application.DoEvents this loop would never end. Any exception raised
        /// here is caught and ignored, and the form is not closed in that case.
        /// </summary>
        private void OnFormClosing(object sender, EventArgs e)
        {
            try
            {
                if (this.saveWorker.IsBusy)
                {
                    this.saveWorker.CancelAsync();
                }
                while (this.saveWorker.IsBusy)
                {
                    Application.DoEvents();
                }
                base.Close();
            }
            catch
            {
            }
        }
    }
}

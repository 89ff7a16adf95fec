/*
 * Sets up the order dialog and pre-fills it when it opens. The constructor resets fields, builds
 * the controls, applies one font and sets the header and instruction text based on the domain
 * name. The Load handler fills the combo boxes with fixed lists and binds Xvjqtje4Tad to the
 * result of WWUqIKIoE0Q. It then picks a WeYqtTNwe2y entry from IsMoblie and preselects an item
 * and a city whose names are prefixes of IpLocation. IsMoblie and IpLocation must be set before
 * the form loads, or they have no effect.
 */
using SolteTro.LR.LP;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace SolteTro.LR.Dialog
{
    public partial class PlaceOrder : Form
	{
        public bool IsMoblie
        {
            get => aFtqthYdK2q; 
            set => aFtqthYdK2q = value;
        }

        public string IpLocation
        {
            get => jg1qtnwVxYP; 
            set => jg1qtnwVxYP = value;
        }
        public PlaceOrder(string domainName)
		{
			// These fields are reset before InitializeComponent, so control setup runs with no
			// leftover state.
			yCpqIhSWGn7 = null;
			SG5qt4Aj0eJ = 0.0;
			_UserAgent = "Mozilla/5.0 (X11; CrOS i686 2268.111.0) AppleWebKit/536.11 (KHTML, like Gecko) Chrome/20.0.1132.57 Safari/536.11";
			InitializeComponent();
			WhLqImAwmaD();
			// The same Font instance from JS59jjOpBZ5 is assigned to AumqtmK00Xi and then to the
			// form itself.
			Font font = base.Font = (AumqtmK00Xi.Font = JS59jjOpBZ5());
			// This is exact, case-sensitive equality. Any other value, including null, gets the
			// "Phone Order" header and an empty instruction box, and returns early.
			if (domainName != "partner-site.example")
			{
				S55qIzS6hWa.Text = "Phone Order";
				tECqtcJKrVU.Text = "";
				return;
			}
			S55qIzS6hWa.Text = "【How to Request Your Account？ 】";
			tECqtcJKrVU.Text = "Thank you very much for your business!\r\nWe will send an email with your username and password to the email address you provided within one hour\r\nPlease ensure this address is correct, and that you will be able to receive emails from us";
		}
		private void PlaceOrder_Load(object sender, EventArgs e)
		{

            try
            {
                // This must run before the SelectedIndex assignments below, because indexes 1 and
                // 2 of WeYqtTNwe2y exist only after its list is bound.
                LoadOptionLists();
                Xvjqtje4Tad.DataSource = WWUqIKIoE0Q();
                Xvjqtje4Tad.ValueMember = "Id";
                Xvjqtje4Tad.DisplayMember = "Name";
             
                // The device list is blank, "Package Of 50", "Package Of 90". So a non-mobile user
                // gets index 1 ("Package Of 50") and a mobile user gets index 2 ("Package Of 90").
                if (!IsMoblie)
                {
                    WeYqtTNwe2y.SelectedIndex = 1;
                }
                else
                {
                    WeYqtTNwe2y.SelectedIndex = 2;
                }
                if (!string.IsNullOrEmpty(IpLocation))
                {                    
                    foreach (PC objectValue in Xvjqtje4Tad.Items)
                    {
                        // Empty names are skipped because every string starts with an empty
                        // string, which would make an empty name match every location.
                        if (!string.IsNullOrEmpty(objectValue.Name) && IpLocation.StartsWith(objectValue.Name))
                        {                        
                            // The loop does not break, so if several item names prefix IpLocation,
                            // the last one in list order stays selected.
                            Xvjqtje4Tad.SelectedItem = objectValue;
                            PC serviceUpdate = (PC)objectValue;
                            // This is the part of IpLocation after the matched name. For example,
                            // name "AB" and IpLocation "ABCD" give "CD", which is then matched
                            // against that item's Cities.
                            string CityName = IpLocation.Substring(objectValue.Name.Length, IpLocation.Length - objectValue.Name.Length);
                            foreach (PC Objcity in serviceUpdate.Cities)
                            {
                                // The same prefix rule applies to cities. Because this loop does
                                // not break either, the last matching city wins.
                                if (string.IsNullOrEmpty(Objcity.Name) || !CityName.StartsWith(Objcity.Name))
                                {
                                    continue;
                                }
                                yL0qtkQt3xb.SelectedItem = Objcity;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception stops the remaining pre-selection and is shown in full. The form
                // still opens with whatever was bound before the failure.
                MessageBox.Show("Load failed: " + ex.ToString());
            }
        
        }
        private void LoadOptionLists()
		{
			List<string> sourceOptions = new List<string>();
			// The leading empty entry makes the default selection blank.
			sourceOptions.Add(string.Empty);
			sourceOptions.Add("By Checkout");
			sourceOptions.Add("By Purchase");
			sjEqtZtslIM.DataSource = sourceOptions;

			List<string> regionOptions = new List<string>();
			regionOptions.Add("Business/Qatar");
			regionOptions.Add("Business/Southern Algeria");
			regionOptions.Add("Business/Colombia");
			regionOptions.Add("Business/Afghanistan");
			regionOptions.Add("Business/Eritrea");
			regionOptions.Add("Business/Chad");
			regionOptions.Add("Business/Burma");
			regionOptions.Add("Business/Vatican City");
			regionOptions.Add("Business/Angola");
			regionOptions.Add("Hotel/Hungary");
			regionOptions.Add("Hotel/Japan");
			regionOptions.Add("Hotel/Cape Verde");
			regionOptions.Add("Hotel/Greece");
			regionOptions.Add("Hotel/Central African Republic");
			regionOptions.Add("Hotel/Chile");
			regionOptions.Add("Hotel/Afghanistan");
			regionOptions.Add("Hotel/Brunei");
			regionOptions.Add("Hotel/Montenegro");
			regionOptions.Add("Hotel/Croatia");
			regionOptions.Add("Hotel/Sierra Leone");
			regionOptions.Add("Agent Points /Turkey");
			regionOptions.Add("Agent Points /Paraguay");
			regionOptions.Add("User Points / Saudi Arabia");
			regionOptions.Add("Agent Points");
			regionOptions.Add("Agent Points /South Georgia");
			regionOptions.Add("Agent Points /Kazakhstan");
			regionOptions.Add("Agent Points /Niger");
			regionOptions.Add("Agent Points /Pitcairn Island");
			regionOptions.Add("No Commission /Nigeria");
			regionOptions.Add("No Commission /Botswana");
			regionOptions.Add("No Commission /Sweden");
			lxgqtxbdDHi.DataSource = regionOptions;

			List<string> typeOptions = new List<string>();
			typeOptions.Add("By Blob");
			typeOptions.Add("By Dave");
			typeOptions.Add("By Cortesie");
			typeOptions.Add("By T Account");
			typeOptions.Add("By Card No");
			LeTqtPx3gEP.DataSource = typeOptions;

			List<string> packageOptions = new List<string>();
			// Index 0 is a placeholder prompt, so the real packages start at index 1.
			packageOptions.Add("Please choose ...");
			packageOptions.Add("0$50");
			packageOptions.Add("30$50");
			packageOptions.Add("50$50");
			packageOptions.Add("50$90");
			packageOptions.Add("50$138");
			packageOptions.Add("50$180");
			packageOptions.Add("50$230");
			packageOptions.Add("50$379");
			packageOptions.Add("50$500");
			packageOptions.Add("50$538");
			packageOptions.Add("0$90");
			packageOptions.Add("30$90");
			packageOptions.Add("50$178");
			packageOptions.Add("50$228");
			Dkeqtd8CFqg.DataSource = packageOptions;

			List<string> deviceOptions = new List<string>();
			// This list has exactly three entries, and the IsMoblie branch in the Load handler
			// depends on that count and order.
			deviceOptions.Add(string.Empty);
			deviceOptions.Add("Package Of 50");
			deviceOptions.Add("Package Of 90");
			WeYqtTNwe2y.DataSource = deviceOptions;
		}
	}
}

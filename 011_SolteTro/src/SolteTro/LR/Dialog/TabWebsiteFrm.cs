/*
 * Editor for two URL settings: the constructor copies them into text boxes, and the OK click
 * writes the edited text back to the same settings and closes the form.
 */
using System;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class TabWebsiteFrm : Form
    {
        public TabWebsiteFrm()
        {
            components = null;
            InitializeComponent();
            // The text boxes exist only after InitializeComponent has run, so the settings are
            // loaded after it.
            txtCustomerUrl.Text = Settings.Default.nordefen_url_customer;
            txtLoginUrl.Text = Settings.Default.nordefen_url_login;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Settings.Default.nordefen_url_customer = txtCustomerUrl.Text;
            Settings.Default.nordefen_url_login = txtLoginUrl.Text;
            MessageBox.Show("保存成功");
            Close();
        }
    }
}

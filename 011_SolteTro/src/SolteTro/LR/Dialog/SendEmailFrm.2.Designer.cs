using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Cryptography;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Properties;

#region 
#pragma warning disable 1591

namespace SolteTro.LR.Dialog
{
	public partial class SendEmailFrm : System.Windows.Forms.Form
	{
        #region 
        private void OnRecipientLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if( AddressCombo.Items.Contains(AddressCombo.Text))
                AddressCombo.Items.Remove(AddressCombo.Text);

            if( (AddressCombo.Items.Count > 0))
                AddressCombo.SelectedIndex = 0;
        } 

        private void OnSendStarted(Object sender, EventArgs e)
        {
            AnimateProgress();
        } 

        private void AnimateProgress()
        {
            if( (ProgressBar.Value >= 65))
            {
                if( (ProgressBar.Value >= 85))
                {
                    if( (ProgressBar.Value >= 95))
                    {
                        if( (ProgressBar.Value >= 100))
                        {
                            return ;
                        } 
                        Offset += 0.04;
                    } 
                    else
                    {
                        Offset += 0.2;
                    } 
                } 
                else
                {
                    Offset += 1.6;
                } 
            } 
            else
            {
                Offset += 5.2;
            } 

            if( (Offset <= 100))
            {
                ProgressBar.Value = Convert.ToInt32(Offset);
            } 
        } 

        private void OnEditorModeChanged(Object sender, EventArgs e)
        {
            htmlEdit21.Visible = false;
            PlainTextBox.Visible = true;
            PlainTextBox.Text = GetOuterText(htmlEdit21);
            PlainTextBox.Tag = htmlEdit21.HtmlText;
            PlainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        } 

        private void OnHtmlModeSelected(Object sender, EventArgs e)
        {
            htmlEdit21.Visible = true;
            PlainTextBox.Visible = false;
            if( PlainTextBox.Tag != null)
            {
                htmlEdit21.HtmlText = PlainTextBox.Tag.ToString();
            } 
            htmlEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
        } 

        private void OnCancelSend(Object sender, EventArgs e)
        {
            smtpClient.SendAsyncCancel();
        } 

        private void OnValidateLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if( !senderCombo.Items.Contains(senderCombo.Text) && (senderCombo.Text != ""))
                senderCombo.Items.Insert(0, senderCombo.Text);

            if( (senderCombo.Items.Count > 0))
                senderCombo.Text = "";
        } 

        private void OnSaveAddressesClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if( senderCombo.Items.Contains(senderCombo.Text))
                senderCombo.Items.Remove(senderCombo.Text);

            if( (senderCombo.Items.Count > 0))
                senderCombo.SelectedIndex = 0;
            else
                senderCombo.Text = "";

            #region  
            if( Settings.Default.BlindCarbonCopy != null)
                Settings.Default.BlindCarbonCopy.Clear();
            else
                Settings.Default.BlindCarbonCopy = new StringCollection();

            if( !senderCombo.Items.Contains(senderCombo.Text))
                senderCombo.Items.Insert(0, senderCombo.Text);

            if( senderCombo.Items.Count == 0)
                return ;

            foreach(object item in senderCombo.Items)
            {
                Settings.Default.BlindCarbonCopy.Add((string)item);
            } 
            #endregion
        } 

        private void OnLoadRecentClicked(Object sender, EventArgs e)
        {
            #region  
            if( Settings.Default.CarbonCopy != null)
                Settings.Default.CarbonCopy.Clear();
            else
                Settings.Default.CarbonCopy = new StringCollection();

            if( !RecipientCombo.Items.Contains(RecipientCombo.Text))
                RecipientCombo.Items.Insert(0, RecipientCombo.Text);

            if( RecipientCombo.Items.Count == 0)
                return ;

            foreach(object item in RecipientCombo.Items)
            {
                Settings.Default.CarbonCopy.Add((string)item);
            } 
            #endregion
        } 

        private void OnSaveRecentClicked(Object sender, EventArgs e)
        {
            #region  
            if( Settings.Default.BlindCarbonCopy != null)
                Settings.Default.BlindCarbonCopy.Clear();
            else
                Settings.Default.BlindCarbonCopy = new StringCollection();

            if( !senderCombo.Items.Contains(senderCombo.Text))
                senderCombo.Items.Insert(0, senderCombo.Text);

            if( senderCombo.Items.Count == 0)
                return ;

            foreach(object item in senderCombo.Items)
            {
                Settings.Default.BlindCarbonCopy.Add((string)item);
            } 
            #endregion
        } 

        private void OnNoOpEvent(Object sender, EventArgs e)
        {
        } 

        private void OnMainFormClosing(Object sender, FormClosingEventArgs e)
        {
            ApplySettings(GetSettingsValue(Settings.Default));
        } 

        private void OnComboKeyUp(Object sender, KeyEventArgs e)
        {
            (sender as System.Windows.Forms.ComboBox).Text = ConvertRemoteValue((sender as System.Windows.Forms.ComboBox).Text);
            (sender as System.Windows.Forms.ComboBox).Select((sender as System.Windows.Forms.ComboBox).Text.Length, 0);
        } 

        private void OnComboKeyDown(Object sender, KeyEventArgs e)
        {
            (sender as System.Windows.Forms.ComboBox).Text = ConvertRemoteValue((sender as System.Windows.Forms.ComboBox).Text);
            (sender as System.Windows.Forms.ComboBox).Select((sender as System.Windows.Forms.ComboBox).Text.Length, 0);
        } 

        private void OnComboValidating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            (sender as System.Windows.Forms.ComboBox).Text = ConvertRemoteValue((sender as System.Windows.Forms.ComboBox).Text);
            if( emailRegex.IsMatch((sender as System.Windows.Forms.ComboBox).Text) || ((sender as System.Windows.Forms.ComboBox).Text == ""))
            {
                return ;
            } 

            MessageBox.Show(GetSecondaryConfig());
            (sender as System.Windows.Forms.ComboBox).Focus();
        } 
		#endregion
	}
}
#pragma warning restore 1591
#endregion

/*
 * Collects the phone numbers shown on the form and runs an HTTP post to the CRM web service on a
 * background worker. The click handler checks the inputs, joins the numbers into one
 * comma-separated string and packs it with the form's call and page data into a nine-element
 * string array for kODKOZJYXG. phoneList_getData unpacks that array on the worker thread. It picks
 * one of two requests by whether wgZYdw3MAU is empty, and returns the server reply or an error
 * text as the worker result.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class frmTelphone : Form
	{
        private void phoneButton_Click(object sender, EventArgs e)
        {
            string telStr = "";
            int i;
            // A click while the worker is busy does nothing and gives no message.
            if (kODKOZJYXG.IsBusy == false)
            {
                if (string.IsNullOrEmpty(GWFKw0cm4K.Text.Trim()))
                {
                    GWFKw0cm4K.Focus();
                    return;
                }

                // Clearing wgZYdw3MAU here makes phoneList_getData, which tests it for an empty
                // value, build the full request.
                wgZYdw3MAU = "";
                telStr = "";
                // Only the part before the first comma of each list item's value is kept. For
                // example, item values "0911,abc" and "0922", followed by "0933" from wihYm3lmG9,
                // give "0911,0922,0933".
                for (i = 0; i < SVPY8SHMm0.Items.Count; i++)
                {
                    string itemValue = ((ListItem)SVPY8SHMm0.Items[i]).Value.ToString();
                    if (!string.IsNullOrEmpty(telStr))
                    {
                        telStr = telStr + "," + itemValue.Split(new char[] { ',' })[0];
                    }
                    else
                    {
                        telStr = itemValue.Split(new char[] { ',' })[0];
                    }
                }

                // Entries of wihYm3lmG9 are appended whole, without splitting on commas.
                for (i = 0; i < wihYm3lmG9.Count; i++)
                {
                    if (!string.IsNullOrEmpty(telStr))
                    {
                        telStr = telStr + "," + wihYm3lmG9[i];
                    }
                    else
                    {
                        telStr = wihYm3lmG9[i];
                    }
                }

                if (CbXKR9Smvq.Text.Trim() == "")
                {
                    MessageBox.Show("");
                    GWFKw0cm4K.Focus();
                    return;
                }

                if (GWFKw0cm4K.Text.Trim() == "")
                {
                    MessageBox.Show("");
                    CbXKR9Smvq.Focus();
                    return;
                }

                // When sHwYYPRehJ is set, the first entry of rlgYZuqHyS is not accepted as a
                // choice.
                if (sHwYYPRehJ && rlgYZuqHyS.SelectedIndex == 0)
                {
                    MessageBox.Show("");
                    rlgYZuqHyS.Focus();
                    return;
                }

                YE8KCJ5yeK.Text = "CRM留言資料新增中，請稍後.....";
                Uy1KbddTJT.Enabled = false;

                // Argument order is fixed: 0 phone, 1 client name, 2 CID, 3 SID, 4 page URL, 5
                // referrer, 6 HTML, 7 joined numbers, 8 selected value of rlgYZuqHyS.
                // phoneList_getData reads these by index.
                kODKOZJYXG.RunWorkerAsync(new string[] { CurrentTelPhone, ClientName, CID, SID, PageURL, PageReferrer, Html, telStr, ((ListItem)rlgYZuqHyS.SelectedItem).Value.ToString() });
            }
        }

        /// <summary>
        /// Runs on the worker thread. Each path that completes sets e.Result to a string, which is
        /// either the server reply or an error text.
        /// </summary>
        private void phoneList_getData(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string[] _arg;
            Zoos_Http.wwHttp Get;
            string ReturnStr;
            string[] urlParts;

            if (wgZYdw3MAU == "")
            {
                try
                {
                    // Without eMOYUhAM61 the request can't be built, so the method returns and
                    // e.Result stays null.
                    if (string.IsNullOrEmpty(eMOYUhAM61))
                    {
                        return;
                    }

                    _arg = (string[])e.Argument;
                    Get = new Zoos_Http.wwHttp();
                    Get.PostMode = 2;
                    Get.ThrowExceptions = true;
                    // Fields are posted in the order 2, 3, 4, 5, 6, 1, 0, 7, 8, not in array
                    // order. Each value is URL-encoded first.
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[2]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[3]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[4]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[5]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[6]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[1]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[0]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[7]));
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[8]));

                    // The URL is twelve pieces joined together. Server URL, eMOYUhAM61, company
                    // ID, user ID, encoded user name and version sit at the even indices, with
                    // fixed segments between them. Only the user name is encoded.
                    urlParts = new string[12];
                    urlParts[0] = ServerSetting.Current.WebUrl;
                    urlParts[1] = "";
                    urlParts[2] = eMOYUhAM61;
                    urlParts[3] = "";
                    urlParts[4] = ServerSetting.Current.CompanyID;
                    urlParts[5] = "";
                    urlParts[6] = LoginUser.Current.UserID;
                    urlParts[7] = "";
                    urlParts[8] = HttpUtility.UrlEncode(LoginUser.Current.UserName);
                    urlParts[9] = "";
                    urlParts[10] = ServerSetting.Current.Version;
                    urlParts[11] = "";

                    ReturnStr = string.Concat(urlParts);
                    ReturnStr = Get.GetUrl(ReturnStr);

                    // Cancellation is only checked after the request has returned, so a pending
                    // request can't be stopped early.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // A reported failure and a success both end up as a plain string in e.Result,
                    // so the completion handler can't tell them apart by type.
                    if (!Get.Error)
                    {
                        e.Result = ReturnStr;
                    }
                    else
                    {
                        e.Result = Get.ErrorMessage;
                    }
                }
                catch (Exception ex)
                {
                    e.Result = ex.Message;
                }
            }
            else
            {
                // The other request posts only the phone number and leaves eMOYUhAM61 out of its
                // nine-piece URL. It has no cancellation check.
                ReturnStr = "";
                try
                {
                    _arg = (string[])e.Argument;
                    Get = null;
                    Get = new Zoos_Http.wwHttp();
                    Get.PostMode = 2;
                    Get.ThrowExceptions = true;
                    Get.AddPostKey("", HttpUtility.UrlEncode(_arg[0]));

                    urlParts = new string[9];
                    urlParts[0] = ServerSetting.Current.WebUrl;
                    urlParts[1] = "";
                    urlParts[2] = ServerSetting.Current.CompanyID;
                    urlParts[3] = "";
                    urlParts[4] = LoginUser.Current.UserID;
                    urlParts[5] = "";
                    urlParts[6] = HttpUtility.UrlEncode(LoginUser.Current.UserName);
                    urlParts[7] = "";
                    urlParts[8] = ServerSetting.Current.Version;

                    ReturnStr = string.Concat(urlParts);
                    ReturnStr = Get.GetUrl(ReturnStr);
                    e.Result = ReturnStr;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine("讀取CRM客戶資料失敗1：" + ex.ToString());
                    // Unlike the first path, this returns the full exception text, stack trace
                    // included, rather than just the message.
                    e.Result = ex.ToString();
                }
            }
        }
    }
}

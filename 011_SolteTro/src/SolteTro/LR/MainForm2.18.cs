/*
 * Handles a click that opens the order tied to the current session. It finds the session's row in
 * `ods` by `currentsessionid`, then branches on the current culture name. One group of cultures
 * shows a `PlaceOrder` dialog, reusing an open one if found. A second group opens `dingdan_url`
 * with the order id. A third group builds a query string from row fields and opens it. Any other
 * culture does nothing, and any exception thrown along the way is written through `Out.Txt`.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    /// <summary>
    /// Description of MainForm.
    /// </summary>
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        private void OpenOrder_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Without a session id there is no key for the row lookup, so the click is
                // ignored.
                if (string.IsNullOrEmpty(((PublicData)PublicData.GetInstance()).currentsessionid))
                {
                    return;
                }

                System.Data.DataRow drow = (System.Data.DataRow)((PublicData)PublicData.GetInstance()).ods.Rows.Find(((PublicData)PublicData.GetInstance()).currentsessionid);
                // `Rows.Find` searches the table's primary key and returns null when no row
                // matches, which also ends the click quietly.
                if (drow == null)
                {
                    return;
                }

                string language = CultureInfo.CurrentCulture.Name;

                // `string.Compare` here is culture-sensitive and case-sensitive; only an exact
                // match of the culture name selects the dialog branch.
                if (string.Compare(DecodeString(242896), language) == 0
                    || string.Compare(DecodeString(63700), language) == 0
                    || string.Compare(DecodeString(238962), language) == 0)
                {
                    // Scans open forms by `Name` so a second click brings the existing dialog
                    // forward instead of opening a duplicate; a minimized one is restored before
                    // `Activate`.
                    for (int idx = 0; idx < Application.OpenForms.Count; idx++)
                    {
                        if (Application.OpenForms[idx].Name == DecodeString(243302))
                        {
                            SolteTro.LR.Dialog.PlaceOrder openOrder = Application.OpenForms[idx] as SolteTro.LR.Dialog.PlaceOrder;
                            openOrder.Show();
                            if (openOrder.WindowState == FormWindowState.Minimized)
                            {
                                openOrder.WindowState = FormWindowState.Normal;
                            }
                            openOrder.Activate();
                            return;
                        }
                    }

                    string sessionData = drow[DecodeString(243326)].ToString();
                    // The session column holds space-separated fields; only the first, trimmed, is
                    // passed through `strEncryptor` into the dialog constructor.
                    string[] sessionFields = sessionData.Split(new char[] { ' ' });
                    string firstField = string.Empty;
                    if (sessionFields.Length > 0)
                    {
                        firstField = sessionFields[0].Trim();
                    }
                    string encryptedField = ComFuncClass.strEncryptor(firstField);
                    string orderData = drow[DecodeString(74918)].ToString();
                    string orderText = FormatOrderData(orderData);
                    SolteTro.LR.Dialog.PlaceOrder po = new SolteTro.LR.Dialog.PlaceOrder(encryptedField);
                    // For order data such as "A17 Lee", the split gives ["A17", "Lee"], so
                    // `CustomerName1` becomes "Lee"; with a single field it stays unset.
                    if (!string.IsNullOrEmpty(orderData))
                    {
                        string[] orderFields = orderData.Split(new char[] { ' ' });
                        if (orderFields.Length > 1)
                        {
                            po.CustomerName1 = orderFields[1].Trim();
                        }
                    }
                    // The order column is first passed through `FormatOrderData`, and
                    // `ParseOrderList` turns that text into the dialog's list.
                    po.OrderList = ParseOrderList(orderText);
                    po.Show();
                    return;
                }

                // These start empty so that any field missing from the row becomes an empty value
                // rather than null in the URLs built below.
                string url = "";
                string orderId = "";
                string startTicks = "";
                string updateTicks = "";
                string field12 = "";
                string field11 = "";
                string field7 = "";

                // The last candidate is compared ordinal and case-insensitive, unlike the six
                // before it.
                bool opensOrderPage = string.Compare(language, DecodeString(242704)) == 0
                    || string.Compare(language, DecodeString(242730)) == 0
                    || string.Compare(language, DecodeString(242756)) == 0
                    || string.Compare(language, DecodeString(242782)) == 0
                    || string.Compare(language, DecodeString(242808)) == 0
                    || string.Compare(language, DecodeString(242834)) == 0
                    || language.Equals(DecodeString(242860), StringComparison.OrdinalIgnoreCase);

                if (opensOrderPage)
                {
                    // With no base address configured there is nothing to open.
                    if (string.IsNullOrEmpty(((PublicData)PublicData.GetInstance()).dingdan_url))
                    {
                        return;
                    }

                    string linkData = drow[DecodeString(41276)].ToString();
                    string orderData = drow[DecodeString(74918)].ToString();
                    orderId = "";
                    if (!string.IsNullOrEmpty(orderData))
                    {
                        string[] orderFields = orderData.Split(new char[] { ' ' });
                        if (orderFields.Length > 0)
                        {
                            orderId = orderFields[0];
                        }
                    }

                    string linkPart = string.Empty;
                    if (!string.IsNullOrEmpty(linkData))
                    {
                        // Empty pieces are dropped, so the last remaining piece is used: a value
                        // splitting into three pieces yields the third, with one substring
                        // removed.
                        string[] linkParts = linkData.Split(new string[] { DecodeString(51952) }, StringSplitOptions.RemoveEmptyEntries);
                        if (linkParts.Length > 0)
                        {
                            linkPart += linkParts[linkParts.Length - 1].Replace(DecodeString(243340), "");
                        }
                    }

                    // With a link piece the URL is base, separator, link piece, separator, order
                    // id; otherwise a different separator joins the base directly to the order id.
                    if (!string.IsNullOrEmpty(linkPart))
                    {
                        url = string.Concat(new string[]
                        {
                            ((PublicData)PublicData.GetInstance()).dingdan_url,
                            DecodeString(71714),
                            linkPart,
                            DecodeString(243366),
                            orderId
                        });
                    }
                    else
                    {
                        url = ((PublicData)PublicData.GetInstance()).dingdan_url + DecodeString(243354) + orderId;
                    }
                    Process.Start(url);
                    return;
                }

                // Only these two culture names go on to the query-string branch; all others return
                // here.
                if (string.Compare(language, DecodeString(242652)) != 0
                    && string.Compare(language, DecodeString(242870)) != 0)
                {
                    return;
                }

                // The split keeps empty entries, so double spaces shift positions; indexes 0, 1
                // and 6 are counted over that raw array.
                string[] infoFields = drow[DecodeString(243326)].ToString().Split(new char[] { ' ' });
                string firstInfo = infoFields[0].Trim();
                string secondInfo = infoFields[1].Trim();
                string secondInfoEncrypted = ComFuncClass.strEncryptor(secondInfo);
                // If the status column is empty, the status falls back to session field 6; one
                // particular value is then cleared to empty so it is sent blank.
                string status = drow[DecodeString(40822)].ToString();
                string prefix = drow[DecodeString(240088)].ToString();
                if (string.IsNullOrEmpty(status))
                {
                    status = infoFields[6].Trim();
                }
                if (!string.IsNullOrEmpty(status) && string.Compare(status, DecodeString(53290)) == 0)
                {
                    status = "";
                }

                string details = drow[DecodeString(74918)].ToString();
                if (!string.IsNullOrEmpty(details))
                {
                    string[] detailFields = details.Split(new char[] { ' ' });
                    // Every detail field is trimmed first, so the fields taken at 0, 7, 11, 12 and
                    // 13 carry no surrounding whitespace.
                    for (int idx = 0; idx < detailFields.Length; idx++)
                    {
                        detailFields[idx] = detailFields[idx].Trim();
                    }
                    if (detailFields.Length > 0)
                    {
                        orderId = detailFields[0];
                    }
                    if (detailFields.Length > 13)
                    {
                        // `DateTime.Parse` uses the current culture; text it cannot parse throws
                        // and is caught below. A parsed `MinValue` leaves the tick string empty.
                        System.DateTime startTime = System.DateTime.Parse(detailFields[13].ToString());
                        if (startTime > System.DateTime.MinValue)
                        {
                            startTicks = startTime.Ticks.ToString();
                        }
                    }
                    if (detailFields.Length > 7)
                    {
                        field7 = detailFields[7];
                    }
                    if (detailFields.Length > 11)
                    {
                        field11 = detailFields[11];
                    }
                    if (detailFields.Length > 12)
                    {
                        field12 = detailFields[12];
                    }
                }

                // The update time is sent as `Ticks`, the count of 100-nanosecond intervals, and
                // is left empty when it equals `MinValue`.
                System.DateTime updateTime = Convert.ToDateTime(drow[DecodeString(243378)]);
                if (updateTime > System.DateTime.MinValue)
                {
                    updateTicks = updateTime.Ticks.ToString();
                }

                // The query is built in this order: `prefix` unencoded, then ten values each
                // URL-encoded as UTF-8 after their own separator, so spaces and reserved
                // characters cannot break the string.
                url = url + DecodeString(243406) + prefix;
                url = url + DecodeString(243418) + HttpUtility.UrlEncode(secondInfo, Encoding.UTF8);
                url = url + DecodeString(243438) + HttpUtility.UrlEncode(firstInfo, Encoding.UTF8);
                url = url + DecodeString(243462) + HttpUtility.UrlEncode(secondInfoEncrypted, Encoding.UTF8);
                url = url + DecodeString(243366) + HttpUtility.UrlEncode(orderId, Encoding.UTF8);
                url = url + DecodeString(243488) + HttpUtility.UrlEncode(status, Encoding.UTF8);
                url = url + DecodeString(243500) + HttpUtility.UrlEncode(startTicks, Encoding.UTF8);
                url = url + DecodeString(243526) + HttpUtility.UrlEncode(updateTicks, Encoding.UTF8);
                url = url + DecodeString(243552) + HttpUtility.UrlEncode(field12, Encoding.UTF8);
                url = url + DecodeString(243574) + HttpUtility.UrlEncode(field11, Encoding.UTF8);
                url = url + DecodeString(243596) + HttpUtility.UrlEncode(field7, Encoding.UTF8);
                // The base is prepended last, after every parameter has been appended, and the
                // result is handed to `Process.Start` to open.
                url = DecodeString(243624) + url;
                Process.Start(url);
            }
            catch (System.Exception ex)
            {
                // The full exception text, stack trace included, is logged after a fixed prefix;
                // the click itself reports nothing to the user.
                Out.Txt(DecodeString(243704) + ex.ToString());
            }
        }
    }
}

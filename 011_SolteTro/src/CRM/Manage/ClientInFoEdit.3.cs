/*
 * Checks a client form's entered details against stored clients and wires the form's events to
 * helpers. ValidateInput builds a filter string from whichever boxes are filled and queries the
 * cached SQLite context. If a different client matches, it reports the matching fields. It then
 * either only informs the user or offers to switch the form to updating that client, depending on
 * whether the current user is that client's person in charge or creator, or whether a parameter
 * client code is set. The save handler shows a message whenever ValidateInput returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;

namespace CRM.Manage
{
    public partial class ClientInFoEdit : CRMFormBase
    {
        #region private Funcs

        /// <summary>
        /// Returns true only when the query finds a client whose id differs from the form's current
        /// clientInFo, judged by the last client in the result list. It returns false when no box
        /// is filled, when nothing matches, or when the last match is the current client itself.
        /// </summary>
        private bool ValidateInput()
        {
            bool result = false;
            string where = string.Empty;
            // Starts empty so the first clause gets no joiner; each filled box then sets it, so
            // two filled boxes yield clause, joiner, clause.
            string conjunction = string.Empty;

            // Each entered value has its single quotes doubled, the SQL convention for a quote
            // inside a string literal, before it is placed between the resolved prefix and suffix.
            if (!string.IsNullOrEmpty(firstNameBox.Text.Trim()))
            {
                where = where + conjunction + ResolveByIndex(186338) + firstNameBox.Text.Trim().Replace("'", "''") + ResolveByIndex(64904);
                conjunction = (string)ResolveByIndex(187182);
            }

            if (!string.IsNullOrEmpty(cardNoTextBox.Text.Trim()))
            {
                where = where + conjunction + ResolveByIndex(187194) + cardNoTextBox.Text.Trim().Replace("'", "''") + ResolveByIndex(11612);
                conjunction = (string)ResolveByIndex(187182);
            }

            if (!string.IsNullOrEmpty(phoneBox.Text.Trim()))
            {
                where = where + conjunction + ResolveByIndex(187222) + phoneBox.Text.Trim().Replace("'", "''") + ResolveByIndex(64904);
                conjunction = (string)ResolveByIndex(187182);
            }

            if (!string.IsNullOrEmpty(addressTextBox.Text.Trim()))
            {
                where = where + conjunction + ResolveByIndex(187240) + addressTextBox.Text.Trim().Replace("'", "''") + ResolveByIndex(64904);
                conjunction = (string)ResolveByIndex(187182);
            }

            if (!string.IsNullOrEmpty(codeTextBox.Text.Trim()))
            {
                where = where + conjunction + ResolveByIndex(187252) + codeTextBox.Text.Trim().Replace("'", "''") + ResolveByIndex(64904);
                conjunction = (string)ResolveByIndex(187182);
            }

            if (!string.IsNullOrEmpty(remarkBox.Text.Trim()))
            {
                where = where + conjunction + ResolveByIndex(187272) + remarkBox.Text.Trim().Replace("'", "''") + ResolveByIndex(11612);
                conjunction = (string)ResolveByIndex(187182);
            }

            // With every box blank there is nothing to filter on, so no query runs and false is
            // returned.
            if (string.IsNullOrEmpty(where))
                return result;

            List<ClientInFo> clients = new List<ClientInFo>();
            // The using block disposes the context once the list is fetched; only the list is used
            // afterwards.
            using (DataManage.SQLiteCRMDbContext context = (DataManage.SQLiteCRMDbContext)GetCacheCRMBaseDbContext())
            {
                clients = context.ClientInFoModel.Get(where);
            }

            if (clients == null || clients.Count <= 0)
                return result;

            ClientInFo existing = null;
            // Each pass resets result to true, so the value after the loop depends on the last
            // client alone. existing keeps the last client whose id differs from the current one.
            // For example, clients A (other id) then B (current id) end with result false.
            foreach (ClientInFo client in clients)
            {
                result = true;
                if (!StringEquals(GetClientId(client), GetClientId(clientInFo)))
                {
                    existing = client;
                }
                else
                {
                    result = false;
                }
            }

            if (!result)
                return result;

            // Only fields whose stored value matches the entry are named in the message. Card
            // number and other contacts match by containment, and the rest match by equality.
            string message = (string)ResolveByIndex(187318);

            if (!string.IsNullOrEmpty(firstNameBox.Text.Trim()) && StringEquals(GetClientCode(existing), firstNameBox.Text.Trim()))
            {
                message = message + ResolveByIndex(187336) + firstNameBox.Text.Trim() + ResolveByIndex(187350);
            }

            if (!string.IsNullOrEmpty(cardNoTextBox.Text.Trim()) && StringContains(GetClientCard(existing), cardNoTextBox.Text.Trim()))
            {
                message = message + ResolveByIndex(187358) + cardNoTextBox.Text.Trim() + ResolveByIndex(187350);
            }

            if (!string.IsNullOrEmpty(phoneBox.Text.Trim()) && StringEquals(GetClientPhone(existing), phoneBox.Text.Trim()))
            {
                message = message + ResolveByIndex(187372) + phoneBox.Text.Trim() + ResolveByIndex(187350);
            }

            if (!string.IsNullOrEmpty(addressTextBox.Text.Trim()) && StringEquals(GetClientQQ(existing), addressTextBox.Text.Trim()))
            {
                message = message + ResolveByIndex(187382) + addressTextBox.Text.Trim() + ResolveByIndex(187350);
            }

            if (!string.IsNullOrEmpty(codeTextBox.Text.Trim()) && StringEquals(GetClientWeiXin(existing), codeTextBox.Text.Trim()))
            {
                message = message + ResolveByIndex(187392) + codeTextBox.Text.Trim() + ResolveByIndex(187350);
            }

            if (!string.IsNullOrEmpty(remarkBox.Text.Trim()) && StringContains(GetClientOtherContacts(existing), remarkBox.Text.Trim()))
            {
                message = message + ResolveByIndex(187410) + remarkBox.Text.Trim() + ResolveByIndex(187350);
            }

            // The inform-only branch runs when the current user is neither the match's person in
            // charge nor its creator and the parameter client code is empty; otherwise the user is
            // asked whether to edit the match.
            if (!StringEquals(GetCurrentUserId(), GetClientPersonInChargeId(existing))
                && !StringEquals(GetCurrentUserId(), GetCreateUserId(existing))
                && IsNullOrEmptyString(GetParamClientCode(oHISArikQY)))
            {
                message = message + ResolveByIndex(187428) + GetClientName(existing)
                          + ResolveByIndex(187490) + GetPersonInChargeName(existing)
                          + ResolveByIndex(187532) + GetClientCreateUserName(existing)
                          + ResolveByIndex(187544);
                MessageBox.Show(message, (string)ResolveByIndex(187476), MessageBoxButtons.OK, MessageBoxIcon.Information);
                photoPictureBox.Image = imageList.Images[2];
            }
            else
            {
                message = message + ResolveByIndex(187428) + GetClientName(existing) + ResolveByIndex(187446);
                DialogResult answer = MessageBox.Show(message, (string)ResolveByIndex(187476), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    // Answering yes switches the form to update mode on the matched client before
                    // RunEditFlow, so the edit flow works on that record rather than on the values
                    // being entered.
                    operationType = DataOperationType.Update;
                    clientInFo = existing;
                    RunEditFlow();
                }
            }

            // A true result here means the save handler adds no further message, whichever branch
            // ran.
            return result;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Loading the form triggers SaveClientInFo.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            SaveClientInFo();
        }

        /// <summary>
        /// Clicking the photo closes the form.
        /// </summary>
        private void OnPhotoClick(object sender, EventArgs e)
        {
            CloseForm();
        }

        private void OnTaskConfigClicked(object sender, EventArgs e)
        {
            OpenTaskConfigEdit();
        }

        private void OnSelectImageClicked(object sender, EventArgs e)
        {
            SelectImage();
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            // A false result shows one more message; a true result has already been reported
            // inside ValidateInput.
            if (!ValidateInput())
            {
                MessageBox.Show((string)ResolveByIndex(187550));
            }
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
            HandleFormClosed();
        }
        #endregion
    }
}

/*
 * Builds a text summary of the current contact filter, refills the value box when the sort choice
 * changes, and tracks which contact is selected for editing. RefreshContactSummary reads the
 * current client, sortBox.SelectedIndex and contactTypeBox, then stores the joined text in
 * contactDisplayText. InitializeToolbar gives sort indexes 6 to 8 fixed choice lists, so the
 * summary reads the list position for those indexes rather than typed text. SelectContact finds a
 * key in contactInfoByKey and sets selectedContactInFo, which OpenContactEditor passes to the edit
 * dialog. The data view is refreshed only when that dialog returns OK.
 */
using CRM.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace CRM.Manage.UC.Module
{
    public partial class UCContactInFoView : UCViewBase
    {
        /// <summary>
        /// Joins a fixed prefix, a client piece and at most one condition piece, putting separator
        /// before each added piece. For example, sort index 0 with typed text " abc " yields
        /// prefix, separator, client piece, separator, then the index-0 piece, "abc" and the
        /// closing piece.
        /// </summary>
        private void RefreshContactSummary()
        {
            string text = string.Empty;
            text += (string)BoxInt(269272);
            string separator = (string)BoxInt(193876);

            // With no current client, a fixed piece takes the place of the client id.
            if (CurrentClientInFo == null)
            {
                text = text + separator + (string)BoxInt(269328);
            }
            else
            {
                text = text + separator + (string)BoxInt(269302) + (string)GetClientId(CurrentClientInFo) + (string)BoxInt(64904);
            }

            // Indexes 0 to 5 and 9 use the trimmed typed text and add nothing when it is blank.
            // Indexes 6 to 8 use the list position set up by InitializeToolbar. Any other index
            // adds no condition.
            switch (sortBox.SelectedIndex)
            {
                case 0:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        text = text + separator + (string)BoxInt(269364) + contactTypeBox.Text.Trim() + (string)BoxInt(11612);
                    }
                    break;
                case 1:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        text = text + separator + (string)BoxInt(195762) + contactTypeBox.Text.Trim() + (string)BoxInt(11612);
                    }
                    break;
                case 2:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        text = text + separator + (string)BoxInt(195822) + contactTypeBox.Text.Trim() + (string)BoxInt(11612);
                    }
                    break;
                case 3:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        text = text + separator + (string)BoxInt(195854) + contactTypeBox.Text.Trim() + (string)BoxInt(11612);
                    }
                    break;
                case 4:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        text = text + separator + (string)BoxInt(269392) + contactTypeBox.Text.Trim() + (string)BoxInt(11612);
                    }
                    break;
                case 5:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        text = text + separator + (string)BoxInt(195998) + contactTypeBox.Text.Trim() + (string)BoxInt(11612);
                    }
                    break;
                case 6:
                    // A position outside 0 to 2, such as -1 when nothing is chosen, adds no piece.
                    switch (contactTypeBox.SelectedIndex)
                    {
                        case 0:
                            text = text + separator + (string)BoxInt(196436);
                            break;
                        case 1:
                            text = text + separator + (string)BoxInt(196450);
                            break;
                        case 2:
                            text = text + separator + (string)BoxInt(196464);
                            break;
                    }
                    break;
                case 7:
                    // Appends the raw position as digits. For example, the third of the seven
                    // items gives "2", and no selection gives "-1".
                    text = text + separator + (string)BoxInt(269424) + contactTypeBox.SelectedIndex.ToString();
                    break;
                case 8:
                    // Only position 0 takes the first branch. Position 1 and -1 both fall to the
                    // else branch.
                    if (contactTypeBox.SelectedIndex == 0)
                    {
                        text = text + separator + (string)BoxInt(196396);
                    }
                    else
                    {
                        text = text + separator + (string)BoxInt(196376);
                    }
                    break;
                case 9:
                    if (!string.IsNullOrEmpty(contactTypeBox.Text.Trim()))
                    {
                        // The number 2 is turned into text and placed between the fixed pieces,
                        // ahead of the trimmed typed value.
                        string condition = (string)BoxInt(196638) + 2.ToString() + (string)BoxInt(196798) + contactTypeBox.Text.Trim() + (string)BoxInt(196858);
                        text = text + separator + condition;
                    }
                    break;
            }

            // The result is kept in a field for other code to read, not returned.
            contactDisplayText = text;
        }

        private void InitializeToolbar()
        {
            // DataSource is cleared first because WinForms does not allow Items to be changed
            // while a data source is bound. The DropDown style is reset so the box can be typed in
            // again.
            contactTypeBox.ComboBox.DataSource = null;
            contactTypeBox.Items.Clear();
            contactTypeBox.DropDownStyle = ComboBoxStyle.DropDown;

            switch (sortBox.SelectedIndex)
            {
                case 6:
                    contactTypeBox.Items.Add(BoxInt(155166));
                    contactTypeBox.Items.Add(BoxInt(154680));
                    contactTypeBox.Items.Add(BoxInt(154686));
                    break;
                case 7:
                    contactTypeBox.Items.Add(BoxInt(269440));
                    contactTypeBox.Items.Add(BoxInt(269448));
                    contactTypeBox.Items.Add(BoxInt(269456));
                    contactTypeBox.Items.Add(BoxInt(269464));
                    contactTypeBox.Items.Add(BoxInt(269472));
                    contactTypeBox.Items.Add(BoxInt(269480));
                    contactTypeBox.Items.Add(BoxInt(269488));
                    break;
                case 8:
                    contactTypeBox.Items.Add(BoxInt(269496));
                    contactTypeBox.Items.Add(BoxInt(269504));
                    break;
                default:
                    // Sort indexes other than 6 to 8 keep a free-text box with its text cleared.
                    // The return skips the switch to list-only style below.
                    contactTypeBox.Text = "";
                    return;
            }

            // List-only style limits input to the added items. Selecting item 0 gives the summary
            // a defined position instead of -1.
            contactTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            if (contactTypeBox.Items.Count > 0)
            {
                contactTypeBox.SelectedIndex = 0;
            }
        }

        private void RefreshGrid()
        {
            CallOpenShowColumnSet(contactGrid);
        }

        private void OpenContactEditor()
        {
            // The selected contact may be null when nothing is selected. The client id and name
            // come from CurrentClientInFo.
            ContactInFoEdit editor = new ContactInFoEdit((string)GetClientId(CurrentClientInFo), (string)GetClientName(CurrentClientInFo), selectedContactInFo);
            // A dialog result other than OK skips the refresh.
            if (editor.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CallRefreshDataView(this);
        }

        private void SelectContact(string key)
        {
            // Every action control is turned off and the selection cleared first. An empty or
            // unknown key therefore leaves nothing selected and the controls off.
            try
            {
                addButton.Enabled = false;
                deleteButton2.Enabled = false;
                deleteMenuItem.Enabled = false;
                deleteMenuItem2.Enabled = false;
                selectedContactInFo = null;
                if (!string.IsNullOrEmpty(key) && contactInfoByKey.ContainsKey(key))
                {
                    selectedContactInFo = contactInfoByKey[key];
                    addButton.Enabled = true;
                    deleteButton2.Enabled = true;
                    deleteMenuItem.Enabled = true;
                    deleteMenuItem2.Enabled = true;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even when the lookup throws, because the exception is swallowed above.
                UpdateToolbarState();
            }
        }
    }
}

/*
 * Builds the text shown in codeTextBox from the dialog's current settings, branching on the
 * selected index of codeTypeComboBox. Index 0 assembles a long block from the entries of ImgTb and
 * TextTb, an optional options block, a line carrying serviceUrl and the key, and a per-entry item
 * block. Indexes 5 and 6 build a link or frame string from their own text boxes. Indexes 1 to 4
 * only navigate previewBrowser, so html stays empty. Every fixed fragment comes from GetString,
 * and user input is joined in through EncodeValue, FormatValue and indent.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// 코드생성 다이얼로그
    /// </summary>
    public partial class MakeCode : Form
    {
        /// <summary>
        /// 선택한 유형에 따라 코드를 생성한다.
        /// </summary>
        private void GenerateCode()
        {
            // html starts empty, and only cases 0, 5 and 6 append to it. A selection of 1 to 4, or
            // one outside 0 to 6, leaves codeTextBox cleared at the end.
            string html = "";
            string options;
            string items;
            string[] entryValues;
            int count;

            // A SelectedIndex of -1 (nothing selected) matches no case.
            switch (codeTypeComboBox.SelectedIndex)
            {
                case 0:
                    // The first image pass emits one block per ImgTb entry. count numbers the
                    // entries from 0 in enumeration order, and the item pass below restarts count
                    // for the same table. Entry numbers therefore match between the two passes as
                    // long as both enumerate the table in the same order.
                    if (imageCheckBox.Checked)
                    {
                        count = 0;
                        foreach (DictionaryEntry entry in ImgTb)
                        {
                            // The template's placeholder, looked up by GetString(25746), is
                            // replaced with the entry key, so each block names its own entry.
                            html = html + GetString(122850) + GetImageTemplate().Replace(GetString(25746), entry.Key.ToString()) + GetString(122862) + Environment.NewLine;
                            html += GetString(122872) + Environment.NewLine;
                            html += GetString(122850) + Environment.NewLine;
                            html += GetString(122936) + Environment.NewLine;
                            html += GetString(123026) + Environment.NewLine;
                            // The running number sits between two fixed fragments on an indented
                            // line. With two images, the first block gets 0 and the second gets 1.
                            html = html + indent + GetString(123032) + count + GetString(123112) + Environment.NewLine;
                            html += GetString(123140) + Environment.NewLine;
                            html += GetString(123146) + Environment.NewLine;
                            html += GetString(123026) + Environment.NewLine;
                            html = html + indent + GetString(123198) + count + GetString(123284) + Environment.NewLine;
                            html += GetString(123140) + Environment.NewLine;
                            html += GetString(123314) + Environment.NewLine;
                            html = html + GetString(123328) + Environment.NewLine + Environment.NewLine;
                            count++;
                        }
                    }

                    // The text pass mirrors the image pass but uses GetTextTemplate and different
                    // fragments on the numbered lines. count restarts at 0, so two images and
                    // three texts are numbered 0,1 and 0,1,2.
                    if (textCheckBox.Checked)
                    {
                        count = 0;
                        foreach (DictionaryEntry entry in TextTb)
                        {
                            html = html + GetString(122850) + GetTextTemplate().Replace(GetString(25746), entry.Key.ToString()) + GetString(122862) + Environment.NewLine;
                            html += GetString(122872) + Environment.NewLine;
                            html += GetString(122850) + Environment.NewLine;
                            html += GetString(122936) + Environment.NewLine;
                            html += GetString(123026) + Environment.NewLine;
                            html = html + indent + GetString(123350) + count + GetString(123112) + Environment.NewLine;
                            html += GetString(123140) + Environment.NewLine;
                            html += GetString(123146) + Environment.NewLine;
                            html += GetString(123026) + Environment.NewLine;
                            html = html + indent + GetString(123438) + count + GetString(123284) + Environment.NewLine;
                            html += GetString(123140) + Environment.NewLine;
                            html += GetString(123314) + Environment.NewLine;
                            html = html + GetString(123328) + Environment.NewLine + Environment.NewLine;
                            count++;
                        }
                    }

                    // The combined first and second parts are wrapped in the same opening and
                    // closing fragments as each template block.
                    html = html + GetString(122850) + CombineParts(GetFirstPart(), GetSecondPart()) + GetString(122862) + Environment.NewLine;

                    // options gathers optional lines, and its wrapper is written only when at
                    // least one line was added.
                    options = "";
                    // Trim is used only for the emptiness test. The untrimmed prefix text is what
                    // gets encoded.
                    if (prefixTextBox.Text.Trim().Length > 0)
                    {
                        options = options + GetString(123532) + EncodeValue(prefixTextBox.Text, true) + GetString(123620) + Environment.NewLine;
                        options += GetString(123628) + Environment.NewLine;
                    }

                    if (optionCheckBox.Checked)
                    {
                        // optionValues needs at least four elements here. Elements 0 and 2 are
                        // encoded and then have one substring replaced, element 3 is only encoded,
                        // and element 1 is inserted unencoded.
                        options = options + GetString(123796) + EncodeValue(optionValues[0], true).Replace(GetString(123842), GetString(123848)) + GetString(123620) + Environment.NewLine;
                        options = options + GetString(123858) + EncodeValue(optionValues[3], true) + GetString(123620) + Environment.NewLine;
                        options = options + GetString(123904) + EncodeValue(optionValues[2], true).Replace(GetString(123842), GetString(123848)) + GetString(123620) + Environment.NewLine;

                        // Element 1 is emitted only when it differs from the GetString(9930)
                        // value.
                        if (optionValues[1] != GetString(9930))
                        {
                            options = options + GetString(123950) + optionValues[1] + GetString(123994) + Environment.NewLine;
                        }
                    }

                    if (options != "")
                    {
                        html += GetString(124000) + Environment.NewLine;
                        html += GetString(122850) + Environment.NewLine;
                        html += options;
                        html += GetString(123314) + Environment.NewLine;
                        html += GetString(123328) + Environment.NewLine;
                    }

                    // keyTextBox.Text is inserted unencoded. The flag fragment is added only when
                    // flagCheckBox is checked, and the script option suffix only when the selected
                    // item's text is non-empty. A null SelectedItem would throw on ToString.
                    html = html + GetString(124060) + serviceUrl + GetString(124134) + keyTextBox.Text
                        + (flagCheckBox.Checked ? GetString(124178) : "")
                        + (scriptOptionComboBox.SelectedItem.ToString() != "" ? GetString(124198) + scriptOptionComboBox.SelectedItem.ToString() : "")
                        + GetString(124212) + Environment.NewLine;

                    // The item pass collects two lines per entry, and the items wrapper is written
                    // only if something was collected.
                    items = "";
                    if (imageCheckBox.Checked)
                    {
                        count = 0;
                        foreach (DictionaryEntry entry in ImgTb)
                        {
                            // Each value must be a string array of at least five elements,
                            // otherwise the cast or indexing throws. The first line uses elements
                            // 4, 3 and 0, and the second uses 4, 2 and 1. Elements 0 and 1 go in
                            // unencoded here.
                            entryValues = (string[])entry.Value;
                            items = items + GetString(124238) + count + GetString(124398) + Environment.NewLine;
                            items += GetString(123026) + Environment.NewLine;
                            items = items + indent + GetString(124420) + Environment.NewLine;
                            items = items + indent + indent + GetString(124484) + count + GetString(124534) + EncodeValue(entryValues[4], true) + GetString(124640) + EncodeValue(entryValues[3], true) + GetString(124650) + entryValues[0] + GetString(124684) + Environment.NewLine;
                            items = items + indent + GetString(124726) + Environment.NewLine;
                            items = items + indent + indent + GetString(124484) + count + GetString(124534) + EncodeValue(entryValues[4], true) + GetString(124640) + EncodeValue(entryValues[2], true) + GetString(124650) + entryValues[1] + GetString(124684) + Environment.NewLine;
                            items += GetString(123140) + Environment.NewLine;
                            count++;
                        }
                    }

                    if (textCheckBox.Checked)
                    {
                        count = 0;
                        foreach (DictionaryEntry entry in TextTb)
                        {
                            entryValues = (string[])entry.Value;
                            // This pass matches the image item pass but uses different fragments,
                            // and it also encodes elements 0 and 1.
                            items = items + GetString(124738) + count + GetString(124398) + Environment.NewLine;
                            items += GetString(123026) + Environment.NewLine;
                            items = items + indent + GetString(124420) + Environment.NewLine;
                            items = items + indent + indent + GetString(124906) + count + GetString(124534) + EncodeValue(entryValues[4], true) + GetString(124640) + EncodeValue(entryValues[3], true) + GetString(124964) + EncodeValue(entryValues[0], true) + GetString(124978) + Environment.NewLine;
                            items = items + indent + GetString(124726) + Environment.NewLine;
                            items = items + indent + indent + GetString(124906) + count + GetString(124534) + EncodeValue(entryValues[4], true) + GetString(124640) + EncodeValue(entryValues[2], true) + GetString(124964) + EncodeValue(entryValues[1], true) + GetString(124978) + Environment.NewLine;
                            items += GetString(123140) + Environment.NewLine;
                            count++;
                        }
                    }

                    // items is non-empty only when a checked table had at least one entry.
                    if (items != "")
                    {
                        html += GetString(122872) + Environment.NewLine;
                        html += GetString(122850) + Environment.NewLine;
                        html += items;
                        html += GetString(123314) + Environment.NewLine;
                        html += GetString(123328) + Environment.NewLine;
                    }
                    break;

                case 1:
                    // Cases 1 to 4 differ only in the path fragment. Each builds an address from
                    // serviceUrl, the key and a stamp formatted by FormatStamp from ConvertStamp
                    // applied to GetStampSource. The Uri constructor throws UriFormatException if
                    // the result is not a valid absolute URI.
                    previewBrowser.Navigate(new Uri(serviceUrl + GetString(125262) + keyTextBox.Text + GetString(124198) + FormatStamp(ConvertStamp(GetStampSource()))));
                    break;

                case 2:
                    previewBrowser.Navigate(new Uri(serviceUrl + GetString(125316) + keyTextBox.Text + GetString(124198) + FormatStamp(ConvertStamp(GetStampSource()))));
                    break;

                case 3:
                    previewBrowser.Navigate(new Uri(serviceUrl + GetString(125370) + keyTextBox.Text + GetString(124198) + FormatStamp(ConvertStamp(GetStampSource()))));
                    break;

                case 4:
                    previewBrowser.Navigate(new Uri(serviceUrl + GetString(125422) + keyTextBox.Text + GetString(124198) + FormatStamp(ConvertStamp(GetStampSource()))));
                    break;

                case 5:
                    // The link string starts with serviceUrl and linkTextBox.Text, followed by the
                    // option suffix when the selected item's text is non-empty.
                    html = html + serviceUrl + GetString(124994) + linkTextBox.Text
                        + (linkOptionComboBox.SelectedItem.ToString() != "" ? GetString(124198) + linkOptionComboBox.SelectedItem.ToString() : "");

                    // Each optional part is appended only when its trimmed text is non-empty. The
                    // title is encoded before FormatValue, while height, width and extra values
                    // are formatted unencoded.
                    if (linkTitleTextBox.Text.Trim() != "")
                    {
                        html = html + GetString(125036) + FormatValue(EncodeValue(linkTitleTextBox.Text, true));
                    }

                    if (linkHeightTextBox.Text.Trim() != "")
                    {
                        html = html + GetString(125046) + FormatValue(linkHeightTextBox.Text);
                    }

                    if (linkWidthTextBox.Text.Trim() != "")
                    {
                        html = html + GetString(125056) + FormatValue(linkWidthTextBox.Text);
                    }

                    if (linkExtraTextBox.Text.Trim() != "")
                    {
                        html = html + GetString(125066) + FormatValue(linkExtraTextBox.Text);
                    }
                    break;

                case 6:
                    // The frame output has two variants of the same frame: first one built from
                    // frameTextBox, then one using a different serviceUrl fragment plus the two
                    // option boxes.
                    html += GetString(125084);
                    html = html + serviceUrl + GetString(124994) + frameTextBox.Text
                        + (frameOptionComboBox.SelectedItem.ToString() != "" ? GetString(124198) + frameOptionComboBox.SelectedItem.ToString() : "");
                    // Unlike the link case, width and height are appended even when their boxes
                    // are empty.
                    html = html + GetString(125056) + FormatValue(frameWidthTextBox.Text) + GetString(125046) + FormatValue(frameHeightTextBox.Text);

                    if (frameTitleTextBox.Text.Trim() != "")
                    {
                        html = html + GetString(125036) + FormatValue(EncodeValue(frameTitleTextBox.Text, true));
                    }

                    // The second variant repeats width and height and inserts frameOption1TextBox
                    // and frameOption2TextBox unencoded.
                    html = html + GetString(125106) + serviceUrl + GetString(125166) + frameTextBox.Text
                        + GetString(125056) + FormatValue(frameWidthTextBox.Text)
                        + GetString(125046) + FormatValue(frameHeightTextBox.Text)
                        + GetString(125204) + frameOption1TextBox.Text
                        + GetString(125216) + frameOption2TextBox.Text;

                    // The title is appended again so that both variants carry it.
                    if (frameTitleTextBox.Text.Trim() != "")
                    {
                        html = html + GetString(125036) + FormatValue(EncodeValue(frameTitleTextBox.Text, true));
                    }

                    html += GetString(125228);
                    break;
            }

            // The result replaces, rather than extends, whatever codeTextBox held before.
            codeTextBox.Text = html;
        }
    }
}

/*
 * Event handlers for the MakeCode dialog: most of them change state held on the form and then call
 * qMQW8EOT3d. Image and text link entries are kept twice, in the keyed tables ImgTb and TextTb and
 * as items in the list boxes PogWfcqhrk and wRnWrcBXmw. The same name serves as both the table key
 * and the list item, so adding and removing must update both together. Default values for the
 * child editors come from the arrays eLAWHhUkVu, r38W4Qtp9P and f0oWhKF7e9. One WebBrowser is
 * moved between tab pages, and its navigation events disable the tab control until loading
 * completes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Tag;
using SHDocVw;

namespace SolteTro.LR.Dialog
{

    public partial class MakeCode : Form
    {
        private void OpenBrowserButton_Click(object sender, EventArgs e)
        {
            // Which branch runs depends on m7Rl26h3Yjc4BBmNuKUP, given the trimmed text of
            // bn2W16ccqE and a fixed string. When it returns false, an Internet Explorer window is
            // opened. Otherwise the untrimmed text is passed to eNPLpmh3Kd5qxq9i5FIr.
            if (!m7Rl26h3Yjc4BBmNuKUP(this.bn2W16ccqE.Text.Trim(), (string)J0dAMDhSJWM0fsQMcftM(30246)))
            {
                try
                {
                    // Navigate2 on the SHDocVw automation object takes every argument by ref as
                    // object, so each argument is boxed into a local first. Missing.Value leaves
                    // flags, target frame and post data unset.
                    InternetExplorerClass explorer = new InternetExplorerClass();
                    explorer.Visible = true;
                    object url = this.U4hWIROu95 + (string)J0dAMDhSJWM0fsQMcftM(125476);
                    object flags = Missing.Value;
                    object targetFrame = Missing.Value;
                    object postData = Missing.Value;
                    // The text of bn2W16ccqE, after passing through y5XQMyh3kYhP0V0jMcBA, is
                    // wrapped between two fixed strings and sent as request headers; the URL is
                    // only U4hWIROu95 plus a fixed suffix.
                    object headers = (string)J0dAMDhSJWM0fsQMcftM(125526) + y5XQMyh3kYhP0V0jMcBA(this.bn2W16ccqE.Text) + (string)J0dAMDhSJWM0fsQMcftM(26488);
                    explorer.Navigate2(ref url, ref flags, ref targetFrame, ref postData, ref headers);
                }
                catch
                {
                }
                // This return runs whether or not the browser call threw, so eNPLpmh3Kd5qxq9i5FIr
                // is never reached from this branch.
                return;
            }
            eNPLpmh3Kd5qxq9i5FIr(this.bn2W16ccqE.Text);
        }

        private void FilterLinesButton_Click(object sender, EventArgs e)
        {
            // Rebuilds the text, keeping a line only when both checks against two fixed strings
            // return false. Each kept line is followed by the separator from WAFqA3h3r0Hc66jvnFfP.
            // The result is therefore empty when no line is kept and ends with a separator
            // otherwise.
            string text = "";
            string[] array = this.bn2W16ccqE.Lines;
            int num = 0;
            while (num < array.Length)
            {
                string line = array[num];
                if (!m7Rl26h3Yjc4BBmNuKUP(line, (string)J0dAMDhSJWM0fsQMcftM(122850)) && !C3unjLh323wCbtAfSGci(line, (string)J0dAMDhSJWM0fsQMcftM(122862)))
                {
                    text = text + line + WAFqA3h3r0Hc66jvnFfP();
                }
                num++;
            }
            IFQ6OIh3ZkjNfmgSfZML(text);
            GQgQUGh3soVIZEdctZnS(vKfLoqh3vQVhQckmaGjq());
        }

        private void OpenMakePageButton_Click(object sender, EventArgs e)
        {
            // The address joins five parts in order: base U4hWIROu95, a fixed string, the text of
            // gUfWOLy78q, another fixed string, and a number from a chain of three calls, turned
            // into text by ToString.
            string[] value = new string[5];
            value[0] = this.U4hWIROu95;
            value[1] = (string)J0dAMDhSJWM0fsQMcftM(125534);
            value[2] = this.gUfWOLy78q.Text;
            value[3] = (string)J0dAMDhSJWM0fsQMcftM(124198);
            value[4] = nw2u8bhStAvo8oqpbLnM(ULkyoAhSHNbBpxkPjSaW(IkFpHGhSuOrgVJBjXn83())).ToString();
            eNPLpmh3Kd5qxq9i5FIr(string.Concat(value));
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AutoInviteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The four values are copied into the editor by index before it is shown modally. They
            // are copied back in the same index order only on OK, so Cancel leaves eLAWHhUkVu
            // unchanged.
            SetAutoInvite setAutoInvite = new SetAutoInvite();
            setAutoInvite.textBox3.Text = this.eLAWHhUkVu[0];
            setAutoInvite.textBox1.Text = this.eLAWHhUkVu[1];
            setAutoInvite.htmlEdit21.Text = this.eLAWHhUkVu[2];
            setAutoInvite.textBox2.Text = this.eLAWHhUkVu[3];

            if (setAutoInvite.ShowDialog(this) == DialogResult.OK)
            {
                this.eLAWHhUkVu[0] = setAutoInvite.textBox3.Text;
                this.eLAWHhUkVu[1] = setAutoInvite.textBox1.Text;
                this.eLAWHhUkVu[2] = setAutoInvite.htmlEdit21.Text;
                this.eLAWHhUkVu[3] = setAutoInvite.textBox2.Text;
                this.qMQW8EOT3d();
            }
        }

        private void AutoInviteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox handler shows its panel only while the box is checked, then calls
            // qMQW8EOT3d.
            this.L3vWli1PL1.Visible = this.Bl7OVR53ox.Checked;
            this.qMQW8EOT3d();
        }

        private void TextLinksCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.kBHWv1DJVs.Visible = this.SqpWzgdDrZ.Checked;
            this.qMQW8EOT3d();
        }

        private void ImageLinksCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.sENWRtNpgh.Visible = this.f2qO904Aqs.Checked;
            this.qMQW8EOT3d();
        }

        private void AddImageLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChatIMG chatIMG = new ChatIMG();
            chatIMG.serverurl = this.U4hWIROu95;
            chatIMG.lng = this.yIXWbigah2.SelectedValue.ToString();
            // An empty selected value is replaced by a value from a call chain that ends in
            // C4TDFBhS0STMSAMvVIWu with a fixed string.
            if (chatIMG.lng == "")
            {
                chatIMG.lng = C4TDFBhS0STMSAMvVIWu(zKLBxKh3SWYpeJgiOhZx(qKfiyfhSnE5IotlTs95y(Q07yDShScRcgm3ovgiKh(sVpH3hhSjqK50CWOwduk())), 0), (string)J0dAMDhSJWM0fsQMcftM(17804)).ToString();
            }
            chatIMG.textBox1.Text = this.r38W4Qtp9P[0];
            chatIMG.textBox2.Text = this.r38W4Qtp9P[1];
            chatIMG.textBox4.Text = this.r38W4Qtp9P[2];
            chatIMG.textBox3.Text = this.r38W4Qtp9P[3];
            chatIMG.textBox5.Text = this.r38W4Qtp9P[4];
            if (chatIMG.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The name in textBox6 becomes the table key, and the indexer replaces any
                // existing entry with that name. Only textBox1 is trimmed. Note that index 2 of
                // r38W4Qtp9P was loaded into textBox4, while the stored array takes textBox3 at
                // index 2.
                this.ImgTb[chatIMG.textBox6.Text] = new string[]
                {
                    chatIMG.textBox1.Text.Trim(),
                    chatIMG.textBox2.Text,
                    chatIMG.textBox3.Text,
                    chatIMG.textBox4.Text,
                    chatIMG.textBox5.Text
                };
                this.PogWfcqhrk.Items.Add(chatIMG.textBox6.Text);
                this.PogWfcqhrk.SelectedIndex = this.PogWfcqhrk.Items.Count - 1;
                this.qMQW8EOT3d();
            }
        }

        private void RemoveImageLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.PogWfcqhrk.SelectedIndex > -1)
            {
                // The table entry is removed by the list box Text, which is the selected item's
                // name. This happens before RemoveAt, while the selection still points at that
                // item.
                this.ImgTb.Remove(this.PogWfcqhrk.Text);
                this.PogWfcqhrk.Items.RemoveAt(this.PogWfcqhrk.SelectedIndex);
                // The selection moves to the new last item. When the list is now empty,
                // SelectedIndex stays at -1.
                if (this.PogWfcqhrk.Items.Count > 0)
                {
                    this.PogWfcqhrk.SelectedIndex = this.PogWfcqhrk.Items.Count - 1;
                }
                this.qMQW8EOT3d();
            }
        }

        private void AddTextLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChatTextLink chatTextLink = new ChatTextLink();
            chatTextLink.textBox1.Text = this.f0oWhKF7e9[0];
            chatTextLink.textBox2.Text = this.f0oWhKF7e9[1];
            chatTextLink.textBox4.Text = this.f0oWhKF7e9[2];
            chatTextLink.textBox3.Text = this.f0oWhKF7e9[3];
            chatTextLink.textBox5.Text = this.f0oWhKF7e9[4];
            if (chatTextLink.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // This follows the image-link pattern, using TextTb and wRnWrcBXmw, but needs no
                // default language and trims no field.
                this.TextTb[chatTextLink.textBox6.Text] = new string[]
                {
                    chatTextLink.textBox1.Text,
                    chatTextLink.textBox2.Text,
                    chatTextLink.textBox3.Text,
                    chatTextLink.textBox4.Text,
                    chatTextLink.textBox5.Text
                };
                this.wRnWrcBXmw.Items.Add(chatTextLink.textBox6.Text);
                this.wRnWrcBXmw.SelectedIndex = this.wRnWrcBXmw.Items.Count - 1;
                this.qMQW8EOT3d();
            }
        }

        private void RemoveTextLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.wRnWrcBXmw.SelectedIndex > -1)
            {
                this.TextTb.Remove(this.wRnWrcBXmw.Text);
                this.wRnWrcBXmw.Items.RemoveAt(this.wRnWrcBXmw.SelectedIndex);
                if (this.wRnWrcBXmw.Items.Count > 0)
                {
                    this.wRnWrcBXmw.SelectedIndex = this.wRnWrcBXmw.Items.Count - 1;
                }
                this.qMQW8EOT3d();
            }
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On pages 0, 5 and 6, the tab control is docked to the top, the editor and the two
            // controls A5pWadPrvy and YhCW5yqtvZ are shown, and XJsWSlnm13 runs. Any other page
            // hides them and docks the tab control to fill.
            if (this.a1iWVdUohn.SelectedIndex == 0 || this.a1iWVdUohn.SelectedIndex == 5 || this.a1iWVdUohn.SelectedIndex == 6)
            {
                this.bn2W16ccqE.Visible = true;
                this.a1iWVdUohn.Dock = DockStyle.Top;
                this.A5pWadPrvy.Visible = (this.YhCW5yqtvZ.Visible = true);
                this.XJsWSlnm13();
            }
            else
            {
                // The single browser WjwO428O8Q is detached from its current parent and navigated
                // to a fixed absolute address, then added to the selected tab. Every non-editor
                // page therefore shares this one instance.
                Control page = this.WjwO428O8Q.Parent;
                page.Controls.Remove(this.WjwO428O8Q);
                this.WjwO428O8Q.Navigate(new Uri((string)J0dAMDhSJWM0fsQMcftM(125584), UriKind.Absolute));
                this.a1iWVdUohn.SelectedTab.Controls.Add(this.WjwO428O8Q);
                this.bn2W16ccqE.Visible = false;
                this.a1iWVdUohn.Dock = DockStyle.Fill;
                this.A5pWadPrvy.Visible = (this.YhCW5yqtvZ.Visible = false);
            }
            // qMQW8EOT3d runs on every tab change, whichever branch was taken.
            this.qMQW8EOT3d();
        }

        private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Ends the wait state begun in Browser_Navigating: the indicator mmnOhtb4Yn is hidden,
            // and tab switching and the normal cursor are restored.
            this.mmnOhtb4Yn.Visible = false;
            this.a1iWVdUohn.Enabled = true;
            this.UseWaitCursor = false;
        }

        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            //在开始加载时加载等待动画
            this.UseWaitCursor = true;
            this.mmnOhtb4Yn.Visible = true;
            //使他的TabPage不可选中
            this.a1iWVdUohn.Enabled = false;
        }
    }
}

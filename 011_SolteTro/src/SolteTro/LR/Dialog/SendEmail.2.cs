/*
 * Event handlers for the SendEmail dialog keep the address lists of the D6sEU1uxa6H, JfLEU72ln0l
 * and cW6EUUacVn2 combo boxes up to date, switch between two editors, and drive a progress bar.
 * The items of D6sEU1uxa6H and JfLEU72ln0l are copied into StringCollections reached through
 * fATFbVrvYdDxV8eXbbhW(), and each collection is cleared or created before every write so that it
 * matches the combo's items. Typed text passes through VHZZXlrRDja79PE7sV8B on key-up and on
 * validation, and validation checks it against the QgBEU2AMUsC pattern. A timer calls
 * UpdateProgress, which adds shrinking steps to a running total so the bar slows as it nears 100.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SendEmail : Form
    {
        /// <summary>
        /// Removes the typed text from cW6EUUacVn2's items if it is listed, then shows the first
        /// remaining item. With no items left, the typed text stays as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void RemoveOtherAddress_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (cW6EUUacVn2.Items.Contains(cW6EUUacVn2.Text))
            {
                cW6EUUacVn2.Items.Remove(cW6EUUacVn2.Text);
            }

            if (cW6EUUacVn2.Items.Count <= 0) { return; }

            cW6EUUacVn2.SelectedIndex = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ProgressTimer_Tick(object sender, System.EventArgs e)
        {
            UpdateProgress();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void UpdateProgress()
        {
            double step;

            // The step shrinks as the bar fills: 5.2 below 65, 1.6 below 85, 0.2 below 95, and
            // 0.04 below 100. At 100 or more, nothing changes.
            if (MdqEUPtine3.Value < 65)
            {
                step = 5.2;
            }
            else if (MdqEUPtine3.Value < 85)
            {
                step = 1.6;
            }
            else if (MdqEUPtine3.Value < 95)
            {
                step = 0.2;
            }
            else if (MdqEUPtine3.Value < 100)
            {
                step = 0.04;
            }
            else
            {
                return;
            }

            // FB5EUAogkoS keeps the fractional total, because Value is an integer and small steps
            // would otherwise be lost. For example, 95.0 plus twelve steps of 0.04 is 95.48, which
            // still shows as 95; the thirteenth step gives 95.52, which shows as 96.
            FB5EUAogkoS += step;

            // Once the total passes 100, Value is no longer written, so it cannot go above 100.
            if (FB5EUAogkoS > 100d) { return; }

            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour. So a total of 64.6 shows as 65, and the next tick uses the 1.6 step.
            MdqEUPtine3.Value = Convert.ToInt32(FB5EUAogkoS);
        }

        /// <summary>
        /// ThCPGxrRfMdxsCUvw7cK gets false for htmlEdit21 and true for pLmEUIu8VnP, which is the
        /// reverse of ShowHtmlEditor. pLmEUIu8VnP is filled from htmlEdit21 before it is docked to
        /// fill the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ShowTextEditor(object sender, System.EventArgs e)
        {
            ThCPGxrRfMdxsCUvw7cK(htmlEdit21, false);
            ThCPGxrRfMdxsCUvw7cK(pLmEUIu8VnP, true);

            pLmEUIu8VnP.Text = RmV9F8rleB0guFf9nIoJ(htmlEdit21);
            KdRXqTrROV062v4EQFZp(pLmEUIu8VnP, HdRMrGrvGftMCYb3YfV5(htmlEdit21));

            pLmEUIu8VnP.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void ShowHtmlEditor(object sender, System.EventArgs e)
        {
            ThCPGxrRfMdxsCUvw7cK(htmlEdit21, true);
            ThCPGxrRfMdxsCUvw7cK(pLmEUIu8VnP, false);

            // The value is checked for null before ToString is called on it; when it is null,
            // m2GTmYrvDK0NXqGtYBL6 is not called.
            if (FTJykGrRrnHtJlENWXC4(pLmEUIu8VnP) != null)
            {
                m2GTmYrvDK0NXqGtYBL6(htmlEdit21, FTJykGrRrnHtJlENWXC4(pLmEUIu8VnP).ToString());
            }

            htmlEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void CancelSend_Click(object sender, System.EventArgs e)
        {
            RlMZ4hrRGBg9PlU6lthi(T0FEUss78Md);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void AddRecipient_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Empty text and duplicates are never inserted, and a new address goes to the top of
            // the list.
            if (!(D6sEU1uxa6H.Items.Contains(D6sEU1uxa6H.Text) || D6sEU1uxa6H.Text == ""))
            {
                D6sEU1uxa6H.Items.Insert(0, D6sEU1uxa6H.Text);
            }

            // The text is cleared only when the list holds at least one item.
            if (D6sEU1uxa6H.Items.Count <= 0) { return; }

            D6sEU1uxa6H.Text = "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void RemoveRecipient_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (D6sEU1uxa6H.Items.Contains(D6sEU1uxa6H.Text))
            {
                D6sEU1uxa6H.Items.Remove(D6sEU1uxa6H.Text);
            }

            if (D6sEU1uxa6H.Items.Count > 0)
            {
                D6sEU1uxa6H.SelectedIndex = 0;
            }
            else
            {
                D6sEU1uxa6H.Text = "";
            }

            // Clearing the collection, or creating it when null, makes the loop below rebuild it
            // from the combo's items rather than add to old entries.
            if (djS0MnrvA50XDspv2yie(fATFbVrvYdDxV8eXbbhW()) != null)
            {
                djS0MnrvA50XDspv2yie(fATFbVrvYdDxV8eXbbhW()).Clear();
            }
            else
            {
                WNI40LrRM6v2eMTt2Dh4(fATFbVrvYdDxV8eXbbhW(), new StringCollection());
            }

            // After a removal, the text is item 0 whenever items remain, so nothing is inserted
            // here. When the list was emptied, the text is "" and that value is inserted.
            if (!D6sEU1uxa6H.Items.Contains(D6sEU1uxa6H.Text))
            {
                D6sEU1uxa6H.Items.Insert(0, D6sEU1uxa6H.Text);
            }

            if (D6sEU1uxa6H.Items.Count == 0) { return; }

            foreach (string address in D6sEU1uxa6H.Items)
            {
                djS0MnrvA50XDspv2yie(fATFbVrvYdDxV8eXbbhW()).Add(address);
            }
        }

        /// <summary>
        /// Does the same rebuild as SaveRecipientAddresses, but for JfLEU72ln0l, through
        /// CylLM3rvyXnUvQCWbiLj and g8TROdrRhUZrZ2mYFY3M. The typed text is added to the items
        /// first, so an address that was never added through the link is still saved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SaveCopyAddresses(object sender, System.EventArgs e)
        {
            if (CylLM3rvyXnUvQCWbiLj(fATFbVrvYdDxV8eXbbhW()) != null)
            {
                CylLM3rvyXnUvQCWbiLj(fATFbVrvYdDxV8eXbbhW()).Clear();
            }
            else
            {
                g8TROdrRhUZrZ2mYFY3M(fATFbVrvYdDxV8eXbbhW(), new StringCollection());
            }

            if (!JfLEU72ln0l.Items.Contains(JfLEU72ln0l.Text))
            {
                JfLEU72ln0l.Items.Insert(0, JfLEU72ln0l.Text);
            }

            if (JfLEU72ln0l.Items.Count == 0) { return; }

            foreach (string address in JfLEU72ln0l.Items)
            {
                CylLM3rvyXnUvQCWbiLj(fATFbVrvYdDxV8eXbbhW()).Add(address);
            }
        }

        /// <summary>
        /// Clears or creates the stored collection, puts the current text at the top of
        /// D6sEU1uxa6H's items if it is missing, then copies every item in list order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SaveRecipientAddresses(object sender, System.EventArgs e)
        {
            if (djS0MnrvA50XDspv2yie(fATFbVrvYdDxV8eXbbhW()) != null)
            {
                djS0MnrvA50XDspv2yie(fATFbVrvYdDxV8eXbbhW()).Clear();
            }
            else
            {
                WNI40LrRM6v2eMTt2Dh4(fATFbVrvYdDxV8eXbbhW(), new StringCollection());
            }

            if (!D6sEU1uxa6H.Items.Contains(D6sEU1uxa6H.Text))
            {
                D6sEU1uxa6H.Items.Insert(0, D6sEU1uxa6H.Text);
            }

            if (D6sEU1uxa6H.Items.Count == 0) { return; }

            foreach (string address in D6sEU1uxa6H.Items)
            {
                djS0MnrvA50XDspv2yie(fATFbVrvYdDxV8eXbbhW()).Add(address);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SendEmail_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// On closing, the value that f22RNQrv1BqZl9H04MXr returns for fATFbVrvYdDxV8eXbbhW() is
        /// passed to SiPPn8rvm53q9AItRbly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void SendEmail_FormClosing(object sender, FormClosingEventArgs e)
        {
            SiPPn8rvm53q9AItRbly(f22RNQrv1BqZl9H04MXr(fATFbVrvYdDxV8eXbbhW()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void RecipientCombo_KeyUp(object sender, KeyEventArgs e)
        {
            // The cast yields null for any sender that is not a ComboBox, so this handler must be
            // attached only to combo boxes.
            ComboBox comboBox = sender as ComboBox;
            comboBox.Text = VHZZXlrRDja79PE7sV8B(comboBox.Text);
            // Assigning Text can move the caret. Selecting zero characters at the end puts it
            // after the last character, so typing continues from there.
            comboBox.Select(comboBox.Text.Length, 0);
        }

        /// <summary>
        /// Works the same way as RecipientCombo_KeyUp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void CopyCombo_KeyUp(object sender, KeyEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            comboBox.Text = VHZZXlrRDja79PE7sV8B(comboBox.Text);
            comboBox.Select(comboBox.Text.Length, 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void AddressCombo_Validating(object sender, CancelEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            comboBox.Text = VHZZXlrRDja79PE7sV8B(comboBox.Text);

            // Empty text or a match against QgBEU2AMUsC is accepted. Otherwise
            // juiyfLrvF4D8eHmwVhPv and QvyB5crvBwW9678Tbo7h run; e.Cancel is never set, so
            // validation itself does not keep focus on the combo.
            if (QgBEU2AMUsC.IsMatch(comboBox.Text) || comboBox.Text == "") { return; }

            juiyfLrvF4D8eHmwVhPv(Q43pnfrRc7J6ykYeZldc());
            QvyB5crvBwW9678Tbo7h(comboBox);
        }
    }
}

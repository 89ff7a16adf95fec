/*
 * Turns a double-clicked list entry into a new tree node, reading the entry's value as a key and a
 * parent key and handing the node on with that parent key.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmTelphone : Form
    {
        private void listBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click with nothing selected leaves the handler with nothing to do.
            if (SVPY8SHMm0.SelectedItem == null)
            {
                return;
            }

            frmTelphone.ListItem item = (frmTelphone.ListItem)SVPY8SHMm0.SelectedItem;
            string[] parts = KE5XP3s2T9fcSYsvJhOm(item).ToString().Split(new char[] { ',' });
            // A value such as "7,3" gives key "7" and parent key "3"; a value like "7" or "7,3,1"
            // is ignored.
            if (parts.Length != 2)
            {
                return;
            }

            string key = parts[0];
            string parentKey = parts[1];
            string text = (string)XMGqqMsZwoBZO5XRZ78I(item);

            TreeNode node = new TreeNode();
            flNM2ts2y8n7AVwHc3my(node, key);
            Cd9CkQs2AUicv9m8kKLj(node, text);

            // The node already carries its key and text when it is passed on here with the parent
            // key.
            UaOGdus2PAwr75dgxPvt(tO8ca1s2HUF6YyOCcHPi(xpHlIksZsWoyGHZDtuNR(lX69X1s2qdrnSkle2O2e(QsMKiccBFV), parentKey)), node);
            prIONhsZh41Iut2DA5QW(uflKaGs2LqMmL3iaMMJk(SVPY8SHMm0), SVPY8SHMm0.SelectedItem);
        }
    }
}

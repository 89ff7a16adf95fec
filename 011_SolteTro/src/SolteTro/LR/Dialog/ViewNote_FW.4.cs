/*
 * Builds a string for the ViewNote_FW form from a flags bitmask and an array of items. For each of
 * seven bits, lowest first, it fetches a string by numeric key, passes it with the items to
 * Q2n6kp7fZXS, and folds the result into an accumulator through YJ9EieL10eD5XiUX6fVx. A final test
 * on the accumulator can add one more fetched string.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ngg6kzDDqw2(int flags, string[] items)
        {
            string text = "";
            string text2 = "";
            string result = "";
            // A null or empty items array returns an empty string before any flag is looked at,
            // whatever the flags hold.
            if (items == null || items.Length == 0)
            {
                return result;
            }
            // Each bit is tested on its own, so flags = 5 runs the 1 and 4 blocks in that order
            // and skips the rest. Bits above 0x40 are ignored.
            if ((flags & 1) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178650);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            if ((flags & 2) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178700);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            if ((flags & 4) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178752);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            if ((flags & 8) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178806);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            if ((flags & 0x10) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178856);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            if ((flags & 0x20) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178914);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            if ((flags & 0x40) > 0)
            {
                text2 = (string)qomq8dL6Ds12CYR1ttD7(178960);
                text = (string)YJ9EieL10eD5XiUX6fVx(text, Q2n6kp7fZXS(text2, items));
            }
            // This test runs once, after all seven blocks, so it sees the combined text. With
            // flags = 0 it tests the initial empty text.
            if (W0WkK4LmAoMDHopXLtQy(text, qomq8dL6Ds12CYR1ttD7(179018)))
            {
                text = (string)YJ9EieL10eD5XiUX6fVx(text, qomq8dL6Ds12CYR1ttD7(179026));
            }
            result = text;
            return result;
        }
    }
}

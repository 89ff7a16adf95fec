/*
 * Checks a code picked in the gUfWOLy78q control on a cancelable event, blocking the change with a
 * message unless it has 11 characters, isn't blank and starts with three digits. The button
 * handler passes straight to qMQW8EOT3d, and a static helper either strips line breaks or
 * HTML-encodes text with breaks.
 */
using SolteTro.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MakeCode : Form
    {
        private void ID_emp_TextChanged(object sender, CancelEventArgs e)
        {
            bool flag;
            string text;
            text = (string)this.gUfWOLy78q.SelectedValue;
            // The length check runs first, so eleven spaces pass here and fail the blank check,
            // and Substring(0, 3) always has three characters.
            flag = (text.Length == 11);
            if (!flag)
            {
                MessageBox.Show(Resources.CodeLengthMessage);
                e.Cancel = true;
                return;
            }
            flag = text.Trim() != "";
            if (!flag)
            {
                MessageBox.Show(Resources.CodeEmptyMessage);
                e.Cancel = true;
                return;
            }
            int num3;
            // " 12" or "-12" also parse, since default integer parsing accepts surrounding spaces
            // and a sign.
            flag = int.TryParse(text.Substring(0, 3), out num3);
            if (flag)
            {
                return;
            }
            MessageBox.Show(Resources.CodePrefixMessage);
            e.Cancel = true;
        }

        private void MakeButton_Click(object sender, EventArgs e)
        {
            qMQW8EOT3d();
        }

        private static string ID_eexpl(object str, bool bo)
        {
            string text;
            bool flag = bo;
            if (flag)
            {
                // Together the three replaces remove every CR and LF.
                str = Regex.Replace(Conversions.ToString(str), "\r", "", RegexOptions.IgnoreCase);
                str = Regex.Replace(Conversions.ToString(str), "\n" + "\n", "", RegexOptions.IgnoreCase);
                str = Regex.Replace(Conversions.ToString(str), "\n", "", RegexOptions.IgnoreCase);
                text = (string)str;
            }
            else
            {
                // "\n\n" is replaced before "\n"; reversed, no pair would remain to match.
                text = Strings.Replace(Strings.Replace(HttpUtility.HtmlEncode(Conversions.ToString(str)), "\n\n", "&nbsp&nbsp<br><br>&nbsp&nbsp"), "\n", "&nbsp&nbsp<br>&nbsp&nbsp");
            }
            return text;
        }
    }
}

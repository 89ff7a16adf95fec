/*
 * Dialog that collects an operator name and a password entered twice. The designer wires the
 * Cancel button to DialogResult.Cancel and the OK button to button2_Click, which runs the checks
 * in order and sets DialogResult.OK only when every check passes. Validating handlers trim each
 * text box, and callers read the public text boxes after OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class OperatorEdit : Form
    {
        public OperatorEdit()
        {
            // Dispose only disposes components when it is non-null.
            components = null;
            InitializeComponent();
            Font = FontManager.DefaultFont();
            FontManager.ApplyFont(textBox1);
            FontManager.ApplyFont(textBox3);
        }

        /// <summary>
        /// Each failed check shows a message, focuses a field and returns without setting
        /// DialogResult, so the dialog stays open. Enter also runs this method, because button2 is
        /// the AcceptButton.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Trimming first means a name made only of spaces is reported as missing.
            textBox1.Text = textBox1.Text.Trim();
            if (textBox1.Text == "")
            {
                MessageBox.Show(this, LRTexte.frmOperatorEdit_OperatorNameMissing);
                textBox1.Focus();
                return;
            }

            // The offending character replaces %operator% in the message; for "a.b", index is 1
            // and "." is shown.
            var index = textBox1.Text.IndexOfAny(new[] { '.' });
            if (index > -1)
            {
                MessageBox.Show(this,
                    LRTexte.frmOperatorEdit_SpecialCharactersNotAllowed.Replace("%operator%",
                        textBox1.Text[index].ToString()));
                textBox1.Focus();
                return;
            }

            // Characters not allowed in file names are rejected, then characters not allowed in
            // paths.
            index = textBox1.Text.IndexOfAny(Path.GetInvalidFileNameChars());
            if (index > -1)
            {
                MessageBox.Show(this,
                    LRTexte.frmOperatorEdit_SpecialCharactersNotAllowed.Replace("%operator%",
                        textBox1.Text[index].ToString()));
                textBox1.Focus();
                return;
            }

            index = textBox1.Text.IndexOfAny(Path.GetInvalidPathChars());
            if (index > -1)
            {
                MessageBox.Show(this,
                    LRTexte.frmOperatorEdit_SpecialCharactersNotAllowed.Replace("%operator%",
                        textBox1.Text[index].ToString()));
                textBox1.Focus();
                return;
            }

            index = textBox1.Text.IndexOf(".");
            if (index > -1)
            {
                MessageBox.Show(this,
                    LRTexte.frmOperatorEdit_SpecialCharactersNotAllowed.Replace("%operator%",
                        textBox1.Text[index].ToString()));
                textBox1.Focus();
                return;
            }

            if (textBox2.Text == "")
            {
                MessageBox.Show(this, LRTexte.frmOperatorEdit_PasswordMissing);
                textBox1.Focus();
                return;
            }

            if (textBox2.Text != textBox3.Text)
            {
                MessageBox.Show(GlobalTexte.OperatorPasswordsDontMatch);
                textBox3.Focus();
                return;
            }

            var language = Settings.Default.lng;
            // Only the two listed language settings get the strength check; other languages accept
            // any non-empty matching password.
            if ((language == "LANGUAGE_1" || language == "LANGUAGE_2") && !PasswordStrength.PasswordCheck(textBox2.Text))
            {
                MessageBox.Show(this, GlobalTexte.frmOperatorEdit_PasswordWeak, GlobalTexte.frmOperatorEdit_PasswordWeakCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                textBox2.Focus();
                textBox2.SelectAll();
                return;
            }

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}

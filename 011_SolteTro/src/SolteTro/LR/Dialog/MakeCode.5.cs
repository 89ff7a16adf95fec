/*
 * Handles the form's events: Ctrl+A selects all text in a text box, and loading binds three
 * controls to separate copies of the code table.
 */
namespace SolteTro.LR.Dialog {
    using System;
    using System.Windows.Forms;

    public partial class MakeCode : Form {
        private void TextBox_KeyDown(object sender, KeyEventArgs e) {
            // Only Ctrl+A goes on; extra modifiers such as Shift still pass the check.
            if ((e.Modifiers & Keys.Control) != Keys.Control || e.KeyCode != Keys.A) {
                return;
            }
            TextBox textBox = sender as TextBox;
            textBox.SelectAll();
        }

        private void OnValueChanged(object sender, EventArgs e) {
        }

        private void MakeCode_Load(object sender, EventArgs e) {
            // Each control gets its own copy, so their selected positions are not linked through
            // one shared source.
            yIXWbigah2.DataSource = GetCodeTable().Copy();
            K8IOcd8wg5.DataSource = GetCodeTable().Copy();
            e7OOjSirRb.DataSource = GetCodeTable().Copy();
        }

        protected override void Dispose(Boolean disposing) {
            if (disposing && wdCWtSGGRq != null) {
                wdCWtSGGRq.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

// The layout shared by the small dialogs that MainFrm opens and no file holds (FindGuestFrm, CrmUrlFrm,
// PostCustomerInfoFrm, CustomerClassificationFrm, InviteFrm): captioned rows stacked top to bottom, then OK and Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class FieldDialog : Form
    {
        private int top = 12;

        public FieldDialog()
        {
            Font = FontHelper.GetDefaultFont();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Adds a captioned row and returns its control.</summary>
        protected T AddRow<T>(string caption, T control) where T : Control
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
            control.Location = new Point(110, top);
            control.Width = 300;
            Controls.Add(control);
            top += control.Height + 8;
            return control;
        }

        /// <summary>Adds OK and Cancel under the rows; OK closes with DialogResult.OK. Returns OK.</summary>
        protected Button AddButtons()
        {
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(254, top + 4) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(335, top + 4) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(422, top + 40);
            return ok;
        }
    }
}

using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    partial class frmLogin
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtUserId_MouseMove(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(txtUserId, "User ID");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtUserId_MouseLeave(object sender, System.EventArgs e)
        {
            toolTip1.Hide(txtUserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtUserId_MouseEnter(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.Hand;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnLogin_MouseMove(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(btnLogin, "Login");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnLogin_MouseLeave(object sender, System.EventArgs e)
        {
            toolTip1.Hide(btnLogin);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tableLayoutPanel1_MouseMove(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(txtUserId, "User ID");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tableLayoutPanel1_MouseLeave(object sender, System.EventArgs e)
        {
            toolTip1.Hide(txtUserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tableLayoutPanel1_MouseEnter(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExit_MouseMove(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(btnExit, "Exit");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExit_MouseLeave(object sender, System.EventArgs e)
        {
            toolTip1.Hide(btnExit);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

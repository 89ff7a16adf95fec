namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : System.Windows.Forms.Form
    {
        private void RecordsSqlite_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.F5)
                return;

            if (LiveReception.Env.Var.CurrScr.Substring(0, 3) == "113"
                || LiveReception.Env.Var.CurrScr.Substring(0, 3) == "113")
            {
                Reload();
            }
        }

        protected override void Dispose(bool disposing)
        {
            bool bOK = false;
            if (disposing == false)
                bOK = true;
            else if (LDhq4gjGQd4 == null)
                bOK = true;

            if (bOK)
            {
                base.Dispose(disposing);
                return;
            }

            LDhq4gjGQd4.Dispose();
            base.Dispose(disposing);
        }
    }
}

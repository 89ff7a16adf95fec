/*
 * Frees the form's held field on explicit disposal, then lets the base form finish.
 */
using System.Web;
using System.Windows.Forms;
using System.Data.SQLite;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperator1 : Form
	{
		protected override void Dispose(bool disposing)
		{
			// Skipped when disposing is false, as during finalization.
			if (disposing && Mly6Uzt3auS != null)
			{
				Mly6Uzt3auS.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

/*
 * Mirrors reported progress onto the form, capping the percentage and showing any attached state
 * object as text.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqlite : Form
	{
		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Values above 100 become 100; negative values pass through unchanged.
			this.dUoq4PC1P4Z.Value = ((e.ProgressPercentage > 100) ? 100 : e.ProgressPercentage);
			if (e.UserState != null)
			{
				this.Fovq4xlpdJV.Text = e.UserState.ToString();
			}
		}
	}
}

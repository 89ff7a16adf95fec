/*
 * When the form loads, it navigates to the make-code page.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// 生成代码窗体
	/// </summary>
	public partial class MakeCodeFrm : Form
	{
		private void HandleLoad(object sender, EventArgs e)
		{
			// Load runs before the form first shows, so navigation precedes display.
			NavigateMakeCodePage();
		}
	}
}

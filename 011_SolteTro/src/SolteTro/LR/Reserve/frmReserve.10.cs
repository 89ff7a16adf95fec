/*
 * Adds to the form class a nested struct that groups four public string fields.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Microsoft.VisualBasic.CompilerServices;

namespace SolteTro.LR.Reserve
{
	public partial class frmReserve : Form
	{
		/// <summary>
		/// Each field is null until assigned, and a copy of the struct is independent of the
		/// original.
		/// </summary>
		public struct HtmlInfo
		{
			public string statistics;

			public string chat;

			public string info;

			public string track;
		}
	}
}

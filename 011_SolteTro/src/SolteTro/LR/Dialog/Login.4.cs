/*
 * Forwards an event on the Login form to ProcessEvent, discarding the sender and event arguments.
 */
using System;
using System.Windows.Forms;
using System.Runtime;
using System.Xml.Serialization;
using SolteTro.LR;
using System.Web;
using C1.Win.C1FlexGrid;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Management;
using System.IO.Compression;
using C1.C1Zip;
using System.Runtime.Serialization.Formatters.Soap;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
	public partial class Login : System.Windows.Forms.Form
	{

		/// <summary>
		/// NoInlining stops the JIT from folding this handler into its callers, so it keeps its own
		/// stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnControlEvent(object sender, EventArgs e)
		{
			// Whatever control raised the event, the same ProcessEvent path runs.
			this.ProcessEvent();
		}
	}
}

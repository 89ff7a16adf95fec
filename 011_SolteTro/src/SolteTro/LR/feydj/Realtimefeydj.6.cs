/*
 * Defines the event data this control passes (two timestamps and an integer kind) and the handler
 * signatures for its events; four take that data, and one takes an id and two strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
	public partial class Realtimefeydj : UserControl
	{
		public partial class GongJiEventArgs : EventArgs
		{
			/// <summary>
			/// NoInlining keeps the constructor from being inlined into its callers.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public GongJiEventArgs(DateTime time0, DateTime time1, int type)
			{
				this.time0 = time0;
				this.time1 = time1;
				this.type = type;
			}
		}

		public delegate void OnEditGongjiHandler(object sander, GongJiEventArgs e);

		public delegate void OnGongJjHandler(object sender, GongJiEventArgs e);

		public delegate void OnQuxiaoHandler(object sander, GongJiEventArgs e);

		public delegate void OnSetRulesHandler(object sender, GongJiEventArgs e);

		public delegate void OnViewTelHandler(int id, string k, string a);
	}
}

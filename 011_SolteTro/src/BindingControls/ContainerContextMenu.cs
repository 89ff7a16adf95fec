/*
 * Context menu strip that joins a container and drops every window message numbered 277.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BindingControls
{
	internal partial class ContainerContextMenu : ContextMenuStrip
	{
		public ContainerContextMenu(IContainer container)
		{
			EDSWfwe3DRNjSSYN7FRs(this);
			// The container disposes this menu when the container itself is disposed.
			container.Add(this);
		}

		protected override void WndProc(ref Message m)
		{
			bool b = (m.Msg != 277);
			if (b)
			{
				base.WndProc(ref m);
			}
		}
	}
}

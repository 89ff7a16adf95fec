// The rest of ContainerContextMenu: its constructor calls a setup routine no file holds (an obfuscated start-up hook);
// a ContextMenuStrip needs no setup beyond its own constructor, so it does nothing.
namespace BindingControls
{
	internal partial class ContainerContextMenu
	{
		static void EDSWfwe3DRNjSSYN7FRs(object menu) { }
	}
}

/*
 * Declares the handler signature for events that pass PageChangingEventArgs.
 */
namespace SolteTro.LR.Reserve
{
	public delegate void PageChangingEventHandler(object src, PageChangingEventArgs e);
}

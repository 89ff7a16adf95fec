/*
 * Declares the handler signature for events that carry GetOutEventArgs.
 */
namespace SolteTro.LR.ParamSetting
{
	public delegate void GetOutEventHandler(object source, GetOutEventArgs e);
}

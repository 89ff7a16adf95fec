/*
 * Declares the handler signature for events that deliver EncodeFinishedEventArgs.
 */
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;

namespace WeiXin.AudioConvert
{
	public delegate void EncodeFinishedEventHandler(object sender, EncodeFinishedEventArgs e);
}

/*
 * Hotkey modifier bit flags that can be combined with bitwise OR, plus a message-handler delegate
 * that takes its arguments by reference.
 */
namespace ZoosHotKey
{
	public enum Modifiers
	{
		None = 0x0000,
		MOD_ALT = 0x0001,
		MOD_CONTROL = 0x0002,
		MOD_SHIFT = 0x0004,
		MOD_WIN = 0x0008
	}

	public delegate void MessageEventHandler(object Sender, ref System.Windows.Forms.Message msg, ref bool Handled);
}

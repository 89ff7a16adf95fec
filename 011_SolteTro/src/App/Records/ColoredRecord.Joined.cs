// The rest of ColoredRecord (a shape drawn on a screen capture: its kind, colour and data) and the kinds of shape
// (Accounts.Account), which no file holds; written from their callers (LR/CaptureTool). The capture tool reads the
// kind and data as Kind and Item.
namespace Accounts
{
  internal enum Account { Rectangle, Ellipse, Arrow, Line, Text }
}

namespace App.Records
{
  internal partial class ColoredRecord
  {
    /// <summary>Per-instance start-up hook of the obfuscated original; nothing to prepare.</summary>
    static void InitializeInstance(object record) { }

    public Accounts.Account Kind { get => Owner; set => Owner = value; }
    public object Item { get => Data; set => Data = value; }
  }
}

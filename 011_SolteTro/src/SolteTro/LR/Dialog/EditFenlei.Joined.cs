// EditFenlei's string host that its code calls and no piece holds: the dialog's named texts (the list of category
// names and its messages), which are not in the repo: each comes back as a marker made from its name.
namespace SolteTro.LR.Dialog
{
    public partial class EditFenlei
    {
        private static class ResDll
        {
            internal static readonly NamedStrings mgrDLL = new NamedStrings();
        }

        internal sealed class NamedStrings
        {
            public string GetString(string name) => "[res:" + name + "]";
        }
    }
}

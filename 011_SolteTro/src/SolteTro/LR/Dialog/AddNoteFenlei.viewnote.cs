// AddNoteFenlei's messages for a rejected category name, which no file holds: hidden texts, so markers.
namespace SolteTro.LR.Dialog
{
    public partial class AddNoteFenlei
    {
        private static class Messages
        {
            internal const string NameEmpty = "[str:AddNoteFenlei.NameEmpty]", NameHasSlash = "[str:AddNoteFenlei.NameHasSlash]",
                NameHasBackslash = "[str:AddNoteFenlei.NameHasBackslash]", NameHasQuote = "[str:AddNoteFenlei.NameHasQuote]",
                NameExists = "[str:AddNoteFenlei.NameExists]";
        }
    }
}

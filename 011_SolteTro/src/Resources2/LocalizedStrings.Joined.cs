// Getters of hidden resource strings that MainFrm.58 calls and no piece holds: the resources are not in the repo,
// so each returns a marker made from its name (stand-in, decodes nothing).
namespace Resources2
{
    internal partial class LocalizedStrings
    {
        internal static string ContactDetailText() => "[str:LocalizedStrings.ContactDetailText]";
    }
}

namespace Resources.Labels
{
    internal partial class LabelStrings
    {
        internal static string CategoryValue() => "[str:LabelStrings.CategoryValue]";
    }
}

// STAND-IN for the maker's web-API bridge library (namespace WebDataClient), which the repo does not hold: MainFrm asks
// whether it is activated before handing its page script an object, LoginFrm passes it the start argument, and
// MainFrm's wrappers (MainFrm.52/.53/.59) call its helpers. It is never activated here, so none of its jobs run: its
// row and customer-info hooks do nothing; the text helper does its plain regular-expression replace.
using System.Text.RegularExpressions;

namespace WebDataClient
{
    public static class ApiRequestHelper
    {
        public static bool IsActivated { get; private set; }
        public static string FormatArgument { get; set; }

        public static object ReplaceRegexMatches(object input, object pattern, object replacement)
            => Regex.Replace((string)input ?? "", (string)pattern, (string)replacement ?? "");

        public static void ProcessDataRow(object row) { }
        public static void ShowCustomerInfo(object info) { }
    }
}

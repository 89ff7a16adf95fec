using SolteTro.LR.Common;
using SolteTro.LR.Dialog;
using mshtml;
using System;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace SolteTro.LR.MaliceVisit
{
public partial class MaliceVisitorFrm : Form
{
    /// <summary>
    /// Each helper takes loosely typed object arguments and casts them to the real type, so a wrong
    /// argument type fails with InvalidCastException at run time rather than at compile time.
    /// NoInlining keeps every helper as its own call frame.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object GetAnchorName(object a) => ((mshtml.IHTMLAnchorElement)a).name;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object ToLowerText(object a) => ((string)a).ToLower();
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static bool IsAdminUser(object a) => ((PublicData)a).IsAdmin;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static bool CheckEligibility(object a)
    {
        return ContextProvider.BrowserStartupHelper.TryConfigureHandler( a);
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static int CompareStrings(object a, object b, bool c)
    {
        // When c is true the comparison ignores case. A null string sorts before any other string,
        // and two nulls compare equal.
        return string.Compare((string)a, (string)b, c);
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object FindElementById(object a, object b) => ((System.Windows.Forms.HtmlDocument)a).GetElementById((string)b);
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object GetInnerText(object a) => ((System.Windows.Forms.HtmlElement)a).InnerText;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object SplitText(object a, object b, System.StringSplitOptions c) => ((string)a).Split((char[])b, c);
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static void SetReturnValue(object a, bool b) => ((System.Windows.Forms.HtmlElementEventArgs)a).ReturnValue = b;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object LookupItem(int a)
    {
        return CodeLookup.ReportBuilder.GetTimestampTicks( a);
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object LoadItemName(int a)
    {
        return CodeLookup.ReportBuilder.GetRecordFields( a);
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static void SetVisitorName(object a, object b) => ((SolteTro.LR.Dialog.ViewNameNoteFrm)a).VisitorName = (string)b;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static void SetVisitorNote(object a, object b) => ((SolteTro.LR.Dialog.ViewNameNoteFrm)a).VisitorNote = (string)b;
}
}

// Stand-ins for the texts the IP manager's pieces and its record dialog read from lookups that no file holds (obfuscated
// providers and the string classes SystemString/ErrorString): each returns a marker made from its name; nothing is
// decoded. GlobalsPub: the dialog's font, language key and request query, written from their callers.
using System;
using System.Drawing;

namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object rPbQLYR4HB7() => "[str:SessionProvider.rPbQLYR4HB7]";
        internal static object l6GFUWH0Wyn() => "[str:SessionProvider.l6GFUWH0Wyn]";
        internal static object ftgFUxMU9Q2() => "[str:SessionProvider.ftgFUxMU9Q2]";
        internal static object aJ0QLK7K6GC() => "[str:SessionProvider.aJ0QLK7K6GC]";
        internal static object X3KFQG9u0Q9() => "[str:SessionProvider.X3KFQG9u0Q9]";
        internal static object AGEFUXkgKXX() => "[str:SessionProvider.AGEFUXkgKXX]";
    }
}
namespace LrHBcn1LPxySF2pTVQ2
{
    internal static partial class Md8WGL4SdBcILGVd9C
    {
        internal static object GetSecondaryText1() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText1]";
        internal static object GetSecondaryText10() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText10]";
        internal static object GetSecondaryText11() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText11]";
        internal static object GetSecondaryText13() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText13]";
        internal static object GetSecondaryText14() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText14]";
        internal static object GetSecondaryText15() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText15]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetCaptionOctonary() => "[str:CacheHelper.GetCaptionOctonary]";
    }
}
namespace Resources.Strings
{
    internal static class LocalizedStrings
    {
        internal static object ResourceText03() => "[str:LocalizedStrings.ResourceText03]";
        internal static object ResourceText06() => "[str:LocalizedStrings.ResourceText06]";
        internal static object ResourceText07() => "[str:LocalizedStrings.ResourceText07]";
        internal static object ResourceText09() => "[str:LocalizedStrings.ResourceText09]";
        internal static object ResourceText25() => "[str:LocalizedStrings.ResourceText25]";
        internal static object ResourceText26() => "[str:LocalizedStrings.ResourceText26]";
        internal static object ResourceText27() => "[str:LocalizedStrings.ResourceText27]";
        internal static object ResourceText51() => "[str:LocalizedStrings.ResourceText51]";
    }
}
namespace SolteTro.LR.IPManager
{
    internal static class SystemString
    {
        internal static string AddIPRecord() => "[str:SystemString.AddIPRecord]";
        internal static string EditIPRecord() => "[str:SystemString.EditIPRecord]";
        internal static string InvalidIP() => "[str:SystemString.InvalidIP]";
        internal static string IPSegmentDiffer() => "[str:SystemString.IPSegmentDiffer]";
        internal static string IPRangeInvalid() => "[str:SystemString.IPRangeInvalid]";
        internal static string IPFromEmpty() => "[str:SystemString.IPFromEmpty]";
        internal static string IPRangeExists() => "[str:SystemString.IPRangeExists]{0}";
        internal static string InvalidCharTip() => "[str:SystemString.InvalidCharTip]{char}";
    }

    internal static class ErrorString
    {
        internal static string OperationFailed() => "[str:ErrorString.OperationFailed]";
    }

    internal static class GlobalsPub
    {
        internal static Font GetDefaultFont() => FontHelper.GetDefaultFont();
        /// <summary>The language table's key (lngtype) of the language setting: the setting holds that key.</summary>
        internal static string GetLngType(string lng) => lng ?? "";
        /// <summary>A fresh query per request, so no proxy answers from its cache.</summary>
        internal static string GetUrlParams() => "?sid=" + Guid.NewGuid();
    }
}

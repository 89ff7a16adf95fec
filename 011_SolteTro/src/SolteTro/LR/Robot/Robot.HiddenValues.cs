// Marker stand-ins for the hidden-string hosts KeyWordFrm's wrappers read (obfuscated providers no file holds). They
// decode nothing: each returns a marker made from its name.
namespace AccountServices
{
    internal static partial class AccountLookup
    {
        internal static object xoqykW20lLE() => "[str:AccountLookup.xoqykW20lLE]";
        internal static object fQ2yicRsXtV() => "[str:AccountLookup.fQ2yicRsXtV]";
        internal static object MfgyiqgdbPw() => "[str:AccountLookup.MfgyiqgdbPw]";
        internal static object pDtyiMvL7Z5() => "[str:AccountLookup.pDtyiMvL7Z5]";
        internal static object OY0ykEg0r3C() => "[str:AccountLookup.OY0ykEg0r3C]";
        internal static object CaeykaTlFC1() => "[str:AccountLookup.CaeykaTlFC1]";
        internal static object Py1ykrgE25D() => "[str:AccountLookup.Py1ykrgE25D]";
        internal static object AGWyiOd2XBx() => "[str:AccountLookup.AGWyiOd2XBx]";
        internal static object syUyix5jAVC() => "[str:AccountLookup.syUyix5jAVC]";
        internal static object lCWykGeWcxM() => "[str:AccountLookup.lCWykGeWcxM]";
        internal static object xIbyij7eYFp() => "[str:AccountLookup.xIbyij7eYFp]";
    }
}
namespace DataHelpers
{
    internal static partial class dTCvELXGJ1U9y7JjTQ3
    {
        internal static object LocalizedString209112() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString209112]";
        internal static object LocalizedString421890() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString421890]";
        internal static object LocalizedString421912() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString421912]";
        internal static object LocalizedString421934() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString421934]";
        internal static object LocalizedString421956() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString421956]";
        internal static object LocalizedString421978() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString421978]";
        internal static object LocalizedString422044() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString422044]";
        internal static object LocalizedString423648() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423648]";
        internal static object cCIFY28JPtn() => "[str:dTCvELXGJ1U9y7JjTQ3.cCIFY28JPtn]";
    }
}

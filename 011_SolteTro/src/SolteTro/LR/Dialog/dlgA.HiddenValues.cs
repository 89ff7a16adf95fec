// Stand-ins for the hidden-value hosts that SetCannFrm's wrappers read (obfuscated string/value providers that no file
// holds). They decode nothing: each returns a marker made from its name, so the jobs that need these values do not
// work. RuntimeSupport.Bootstrap.Preload is the obfuscator's start-up hook that the entries' constructors call: it has
// nothing to do here. The classes are partial so that other pieces of the part can add the members their callers use.
namespace SessionHost2
{
    internal static partial class Default2
    {
        internal static object GetDialogStateA() => "[str:Default2.GetDialogStateA]";
        internal static object GetDialogStateB() => "[str:Default2.GetDialogStateB]";
        internal static object GetOwnerRecord() => "[str:Default2.GetOwnerRecord]";
        internal static object GetCannList() => "[str:Default2.GetCannList]";
        internal static object GetLoginInfo() => "[str:Default2.GetLoginInfo]";
        internal static object GetSettingsBlob() => "[str:Default2.GetSettingsBlob]";
        internal static object GetCannSettings() => "[str:Default2.GetCannSettings]";
        internal static object GetCannOptions() => "[str:Default2.GetCannOptions]";
        internal static object GetCannStatus() => "[str:Default2.GetCannStatus]";
        internal static object GetCannTree() => "[str:Default2.GetCannTree]";
        internal static object GetCannMenu() => "[str:Default2.GetCannMenu]";
    }
}
namespace ContextProvider
{
    internal static partial class BrowserStartupHelper
    {
        internal static object ReadConfigValue() => "[str:BrowserStartupHelper.ReadConfigValue]";
        internal static object GetXmlData(object value) => "[str:BrowserStartupHelper.GetXmlData:" + value + "]";
    }
}
namespace AccountServices
{
    internal static partial class AccountLookup
    {
        internal static object GetDefaultTemplate() => "[str:AccountLookup.GetDefaultTemplate]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetCannRecords() => "[str:SessionProvider.GetCannRecords]";
    }
}
namespace RuntimeSupport
{
    internal static partial class Bootstrap
    {
        internal static void Preload() { }
    }
}
namespace lIgTqw9YD7OigPGcNpG
{
    /// <summary>The obfuscator's start-up hook that the dialogs' constructors call: nothing to do here.</summary>
    internal static partial class UfWGiQ97rBLThqJkvTn
    {
        internal static void qmvmUo1zU6X8l() { }
    }
}
namespace DataHelpers
{
    internal static partial class AccountDataHelper
    {
        internal static object LocalizedString423888() => "[str:AccountDataHelper.LocalizedString423888]";
    }
}
namespace NavigationStore
{
    internal static partial class ConfigProvider
    {
        internal static object GetSession() => "[str:ConfigProvider.GetSession]";
    }
}

// Stand-ins for the hidden-value hosts CustomMadeMethod's wrappers read (obfuscated value providers that no file
// holds). They decode nothing: each returns a marker made from its name.
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetValue() => "[str:SessionProvider.GetValue]";
        internal static object GetSecondaryValue() => "[str:SessionProvider.GetSecondaryValue]";
        internal static object GetDefaultValue() => "[str:SessionProvider.GetDefaultValue]";
    }
}
namespace AgentHost
{
    internal static partial class AgentSession
    {
        internal static object GetAtValue() => "[str:AgentSession.GetAtValue]";
        internal static object GetAowValue() => "[str:AgentSession.GetAowValue]";
    }
}
namespace ConfigHost2
{
    internal static partial class OnlineState
    {
        internal static object GetRotValue() => "[str:OnlineState.GetRotValue]";
    }
}

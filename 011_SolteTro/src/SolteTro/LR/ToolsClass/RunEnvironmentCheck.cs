// Stand-in for the environment report the launcher sends once per user: the report's server address is a hidden
// string, so nothing is sent and the report counts as not done (it is tried again at the next start).
namespace SolteTro.LR.ToolsClass
{
    internal static class RunEnvironmentCheck
    {
        internal static bool ReportToServer() => false;
    }
}

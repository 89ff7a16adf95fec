// The two members of ClientSession the main window calls (LogMessage, LogDetails), which no piece holds: they write
// the message to the debug log. ClientSession.cs/.2.cs (the settings/status JSON sync, which nothing calls) stay out.
namespace SettingsSync
{
    partial class ClientSession
    {
        public static void LogMessage(object message) => SolteTro.LR.DebugLogger.debug(System.Convert.ToString(message));
        public static void LogDetails(object details) => SolteTro.LR.DebugLogger.debug(System.Convert.ToString(details));
    }
}

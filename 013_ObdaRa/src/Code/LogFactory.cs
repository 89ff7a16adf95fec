namespace ObdaRa.Code
{
    /// <summary>Sync log lines, written to the error log.</summary>
    public static class LogFactory
    {
        public static void WriteLog(string message) => ErrorLog.AddLog(message);
    }
}

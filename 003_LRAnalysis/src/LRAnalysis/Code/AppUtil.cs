using System.Diagnostics;

namespace LRAnalysis.Code
{
    /// <summary>Hands a saved file to the system's program for it.</summary>
    public static class AppUtil
    {
        public static void openFileInSystem(string path) => Process.Start(path);
    }
}

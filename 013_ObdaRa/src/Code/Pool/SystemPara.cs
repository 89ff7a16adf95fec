/*
 * Holds the application version as one public, mutable static string.
 */
using System;

namespace ObdaRa.Code.Pool
{
    public class SystemPara
    {
        public static string Version = "1.0.0.0";
    }
}

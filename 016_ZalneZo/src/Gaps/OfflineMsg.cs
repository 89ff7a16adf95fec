// Written from GetOfflineMsg's callers: a leave-message row, the robot data folder, and the host
// messaging and codec classes of 009_MivoLia (the same classes).
global using ProcessMessage = MivoLia.Codes.Common.ProcessMessage;
global using SendProcessMessage = MivoLia.Codes.Common.SendProcessMessage;
using System;
using System.IO;

namespace ZalneZo
{
    internal class ModelOfflineMsg
    {
        public string Id { get; set; }
        public string Sid { get; set; }
        public string Tick { get; set; }
        public string Cid { get; set; }
        public string CreateTime { get; set; }
        public string IP { get; set; }
        public string IPMark { get; set; }
        public string Note { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Telephone { get; set; }
        public string Wechat { get; set; }
    }

    internal static class PublicClass
    {
        /// <summary>The site the host signed in to.</summary>
        public static string currentSiteId = "";

        /// <summary>A robot data file: folder (made when missing) under the program's folder, then the file name.</summary>
        public static string GetRobotDataPath(string folder, string file)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, file);
        }
    }

    /// <summary>DES text codec of the host messages: 009_MivoLia's TorvoNo (one key for every kind).</summary>
    internal static class TorvoNo
    {
        public static string EnString(string str, string mykey, EnumTorvoNoKey torvonokey) => MivoLia.Codes.Common.TorvoNo.EnString(str, mykey);
    }
}

// TorvoNo is called across this part but absent from it (written from its callers): DES text codec over the
// part's own DESCodex/Base64Codex; the key-kind enum and the host's ImportFromDLL/ProcessMessage are used from
// 016_ZalneZo and 009_MivoLia by reference. The keys below are placeholders.
global using MyFunction;
global using EnumTorvoNoKey = ZalneZo.EnumTorvoNoKey;
global using PubOperationType = ZalneZo.PubOperationType;
global using ImportFromDLL = MivoLia.Codes.Common.ImportFromDLL;
global using ProcessMessage = MivoLia.Codes.Common.ProcessMessage;
using System;
using System.Text;
using LRSystemConfig;

namespace MyFunction
{
    public class TorvoNo
    {
        public static string EnString(string str, string mykey, EnumTorvoNoKey torvonokey = EnumTorvoNoKey.NewSwtKey)
        {
            return Base64Codex.Encode(DESCodex.Encrypt(Encoding.UTF8.GetBytes(mykey), Encoding.UTF8.GetBytes(GetKey(torvonokey)), Encoding.UTF8.GetBytes(str)));
        }

        public static string DeString(string str, string mykey, EnumTorvoNoKey torvonokey = EnumTorvoNoKey.NewSwtKey)
        {
            return Encoding.UTF8.GetString(DESCodex.Decrypt(Encoding.UTF8.GetBytes(mykey), Encoding.UTF8.GetBytes(GetKey(torvonokey)), Base64Codex.Decode(str)));
        }

        /// <summary>Request data from the servers: plain JSON, or NewSwtKey-encrypted JSON keyed "data".</summary>
        public static string DeStringRetJson(string str)
        {
            return str.TrimStart().StartsWith("{") ? str : DeString(str, "data");
        }

        public static string GetMD5(string str) => LRSecure.Md5(str);

        public static string Encrypt(string str, string mykey) => EnString(str, mykey, EnumTorvoNoKey.CurrentSystemKey);

        /// <summary>Key first, as Program calls it: Decrypt(key, Encrypt(text, key)) gives text.</summary>
        public static string Decrypt(string mykey, string str) => DeString(str, mykey, EnumTorvoNoKey.CurrentSystemKey);

        /// <summary>Records a line in the debug log.</summary>
        public static void R(string text) => MyDeBug.debug(text);

        private static string GetKey(EnumTorvoNoKey key)
        {
            switch (key)
            {
                case EnumTorvoNoKey.OldSwtKey: return "PLACEHOLDER_OLD_KEY";
                case EnumTorvoNoKey.ArchivesServer: return "PLACEHOLDER_ARCHIVES_KEY";
                case EnumTorvoNoKey.CurrentSystemKey: return "PLACEHOLDER_DEFAULT_KEY";
                default: return "PLACEHOLDER_SWT_KEY";
            }
        }
    }
}

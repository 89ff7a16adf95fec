// Shared state of PublicData that the code sets and reads and no file holds (written from its callers).
using System;

namespace SolteTro.LR
{
    public partial class PublicData
    {
        /// <summary>When this session went online: records dated before it are skipped.</summary>
        public static DateTime OnlineTime;

        /// <summary>Whether the site may use the Weibo module; cleared when the server refuses it.</summary>
        public static bool WeiboPower;
    }
}

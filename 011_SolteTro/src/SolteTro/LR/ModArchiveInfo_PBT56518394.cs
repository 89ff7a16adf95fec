/*
 * Holds an archive's latest item and its history list; the constructor creates both empty, so
 * neither starts as null.
 */
using System.Collections.Generic;

namespace SolteTro.LR
{
    public class ModArchiveInfo_PBT56518394
    {
        public ModArchiveItemInfo_PBT56518394 ArchiveLastInfo { get; set; }
        public List<ModArchiveItemInfo_PBT56518394> ArchiveHistoryListInfo { get; set; }
        public ModArchiveInfo_PBT56518394()
        {
            ArchiveLastInfo = new ModArchiveItemInfo_PBT56518394();
            ArchiveHistoryListInfo = new List<ModArchiveItemInfo_PBT56518394>();
        }
    }
}

// Sync models of the background history download (AsycDataBLL), written from their callers: 006's own
// ArchiveModel / MsgModel are TalleRel's with the poll time and the page list the sync reads.
using System.Collections.Generic;

namespace IxreDor.Model.Jsons.AsycArchiveData
{
    public class ArchiveModel : TalleRel.Model.Jsons.AsycArchiveData.ArchiveModel
    {
        /// <summary>轮询时间（毫秒时间戳）</summary>
        public double time { get; set; }
        public string remarkname { get; set; }
        public string devbrand { get; set; }
        public string devcode { get; set; }
        public string devfactor { get; set; }
        public string devmac { get; set; }
        public string devver { get; set; }
        public string sysarea { get; set; }
        public string syslng { get; set; }
        public string sysname { get; set; }
        public string sysver { get; set; }
        public string screenwidth { get; set; }
        public string screenheight { get; set; }
        public string positionx { get; set; }
        public string rpname { get; set; }
        public string rpver { get; set; }
        /// <summary>本页归档</summary>
        public List<ArchiveModel> list { get; set; }
    }
}

namespace IxreDor.Model
{
    public class MsgModel : TalleRel.Model.MsgModel
    {
        public double time { get; set; }

        public class MsgListModel
        {
            public List<MsgModel> list { get; set; }
        }
    }

    public partial class ChatModel
    {
        public double time { get; set; }

        public class ChatListModel
        {
            public List<ChatModel> list { get; set; }
        }
    }

    /// <summary>推送消息列表</summary>
    public class MessageModel
    {
        public double Pointtime { get; set; }
        public List<MsgModel> list { get; set; }
    }
}

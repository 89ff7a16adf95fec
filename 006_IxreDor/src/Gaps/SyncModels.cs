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
        // 客户详情（GetChatBLL.GetArchiveData 读 tb_IMclients）
        public string CustomerName { get; set; }
        public string Qq { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Wechat { get; set; }
        public string Vip { get; set; }
        public string Scrname { get; set; }
        public string Backup { get; set; }
        public string Searchword { get; set; }
        public string Wxq { get; set; }
        public string Sex { get; set; }
        public string Age { get; set; }
        public string City { get; set; }
        public string AccountName { get; set; }
        public string Province { get; set; }
        public string SocietyNum { get; set; }
        public string Aliwangwang { get; set; }
        public string Skype { get; set; }
        public string Address { get; set; }
        public string Birthday { get; set; }
        public string DeladdressNow { get; set; }
        public string Profession { get; set; }
        public string Recvdate { get; set; }
        public string Remark { get; set; }
        public string SchoolDept { get; set; }
        public string Makesure { get; set; }
        public string Firstvisitdate { get; set; }
        public string sourceurl { get; set; }
        public string sourceurlname { get; set; }
        public string Ordernum { get; set; }
        public string visitnum { get; set; }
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

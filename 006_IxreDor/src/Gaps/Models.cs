// Models this part's callers use that no file holds; members from their callers.
namespace IxreDor.Model.Jsons.CustomsMass
{
    public partial class CustomsMassModel
    {
    }

    public class CustomsDetailMassModel
    {
        public string cid { get; set; }
        public string crtime { get; set; }
        public string content { get; set; }
        public string vistype { get; set; }
        public string ticks { get; set; }
    }
}

namespace IxreDor.Model
{
    /// <summary>标签（图标）设置的请求体</summary>
    public class SetIconInfoModel
    {
        public string siteid { get; set; }
        public string tagname { get; set; }
        public int tagid { get; set; }
    }
}

namespace IxreDor.Model
{
    /// <summary>会话记录（GetChatBLL 的分页查询、类型列表）：TalleRel 的 Chat 加上这些页面读的字段</summary>
    public class Chat : TalleRel.Model.Chat
    {
        public string sendTime { get; set; }
        public string receiveGuid { get; set; }
        public string senderKey { get; set; }
        public string receiverKey { get; set; }
        public string contentValue { get; set; }
        public string schoolName { get; set; }
        public string sex { get; set; }
        public string className { get; set; }
        public string Type { get; set; }
        public string CsId { get; set; }
        public string Host { get; set; }
        public string Ip { get; set; }
        public string ReqUrl { get; set; }
        public string Address { get; set; }
        public string BeginTime { get; set; }
        public string EMail { get; set; }
        public string QQ { get; set; }
        public string Tel { get; set; }
        public string LeaveWord { get; set; }
        public string Title { get; set; }
        public string QsTime1 { get; set; }
        public string JsTime1 { get; set; }
        public string CsgsfTime1 { get; set; }
        public string CfTime { get; set; }
        public string Content { get; set; }
        public string CreateTime { get; set; }
        public string CustomerId { get; set; }
        public string Session { get; set; }
        public string EndTime { get; set; }
        public string IpAddress { get; set; }
        public string IsJoinQueue { get; set; }
        public string Name { get; set; }
        public string QueueTime { get; set; }
        public string Source { get; set; }
        public string StaffName { get; set; }
        public string EffectiveDuration { get; set; }
    }
}

namespace IxreDor.Model.Jsons
{
    /// <summary>档案 Socket 通信信息（GetChatBLL.GetArchive 读 CSER_ARCHIVE）</summary>
    public partial class OpenClientModel
    {
        public string SiteId { get; set; }
        public string SessionId { get; set; }
        public string ClassId { get; set; }
        public string Cid { get; set; }
        public string Uid { get; set; }
        public string OpenName { get; set; }
        public string Sex { get; set; }
        public string Ncust { get; set; }
        public string Nlastcust { get; set; }
        public string Sourceid { get; set; }
        public string VtSourceid { get; set; }
        public string Headpic { get; set; }
    }
}

namespace IxreDor.Model.Jsons.UpdateCustomerArchive
{
    /// <summary>客户存档更新（页面字段）：TalleRel 的模型加上 tb_IMclients 的各列</summary>
    public class UpdateCustomerArchiveModel : TalleRel.Model.Jsons.UpdateCustomerArchive.UpdateCustomerArchiveModel
    {
        public string Address { get; set; }
        public string Age { get; set; }
        public string AccountName { get; set; }
        public string Aliwangwang { get; set; }
        public string SocietyNum { get; set; }
        public string Birthday { get; set; }
        public string CId { get; set; }
        public string Wxq { get; set; }
        public string Sex { get; set; }
        public string City { get; set; }
        public string Name { get; set; }
        public string Makesure { get; set; }
        public string Scrname { get; set; }
        public string Firstvisitdate { get; set; }
        public string Email { get; set; }
        public string Provice { get; set; }
        public string Profession { get; set; }
        public string Qq { get; set; }
        public string Recvdate { get; set; }
        public string Remark { get; set; }
        public string SchoolDept { get; set; }
        public string Searchword { get; set; }
        public string Backup { get; set; }
        public string Skype { get; set; }
        public string DeladdressNow { get; set; }
        public string Tel { get; set; }
        public string Wechat { get; set; }
        public string Vip { get; set; }
        public string Sourceurl { get; set; }
        public string Sourceurlname { get; set; }
        public string Ordernum { get; set; }
        public string Visitnum { get; set; }
    }
}

namespace IxreDor.Model.Jsons.MakeRightHtml
{
    public class MakeChatHtmlModel : TalleRel.Model.Jsons.MakeRightHtml.MakeChatHtmlModel
    {
        public string SWTUserName { get; set; }
    }
}

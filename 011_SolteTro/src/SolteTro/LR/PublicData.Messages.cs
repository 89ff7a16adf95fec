// The program's status and prompt messages by key (PublicData.getmsg(ECMSG.x), RecordsSqliteFrm): the texts are in no
// file, so each answers a marker made from its key. ECMSG holds the keys its callers name.
namespace SolteTro.LR
{
    public enum ECMSG
    {
        保存中_数据qq48x,
        确定要删除此行数据EG31,
    }

    public partial class PublicData
    {
        public string getmsg(ECMSG key) => "[msg:" + key + "]";
        /// <summary>The chat kind with this id (null when there is none).</summary>
        public DS.ChatKindDS.chatkindtbRow FindChatKind(int id) => DSChatKind.chatkindtb.FindByid(id);
    }
}

// A WeChat follower of the account as WeiXinHistoryMessageView reads it (alias, nickname, open id), written from its callers.
namespace WeiXin.Config.ConfigModel
{
    public class WeiXinClientInFo
    {
        public string Alias { get; set; }
        public string NickName { get; set; }
        public string OpenID { get; set; }
    }
}

// A WeChat follower of the account as WeiXinHistoryMessageView and the client editor read it, written from its callers.
namespace WeiXin.Config.ConfigModel
{
    public class WeiXinClientInFo
    {
        public string Alias { get; set; }
        public string NickName { get; set; }
        public string OpenID { get; set; }
        public string Sex { get; set; }
        public string Address { get; set; }
        public string Comment { get; set; }
        /// <summary>The key (scene) the follower subscribed with.</summary>
        public string SubscribeKey { get; set; }
    }
}

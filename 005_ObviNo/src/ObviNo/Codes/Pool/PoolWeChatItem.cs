using Newtonsoft.Json.Linq;

namespace ObviNo.Codes.Pool
{
    /// <summary>
    /// 公众号，所在池中对象
    /// </summary>
    public class PoolWeChatItem
    {
        /// <summary>
        /// 系统自增
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 微信Id
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 微信昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 微信头像
        /// </summary>
        public string HeadImg { get; set; }
        /// <summary>
        /// 微信类型
        /// </summary>
        public string Service_Type_Info { get; set; }
        /// <summary>
        /// 得到公众号的Json对象
        /// </summary>
        /// <returns></returns>
        public JObject GetJson()
        {
            // Keys match the property names exactly, including Service_Type_Info. Null strings are
            // written as JSON null rather than being omitted.
            JObject item = new JObject();
            item.Add("Id", (int)this.Id);
            item.Add("AppId", (string)this.AppId);
            item.Add("NickName", (string)this.NickName);
            item.Add("HeadImg", (string)this.HeadImg);
            item.Add("Service_Type_Info", (string)Service_Type_Info);
            return item;
        }
    }
}

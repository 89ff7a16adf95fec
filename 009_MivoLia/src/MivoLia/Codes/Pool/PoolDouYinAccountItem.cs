/*
 * Holds one Douyin matrix account. GetJson copies its three properties into a JSON object under
 * the lowercase keys openid, nickname and avatar.
 */
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Pool
{
    /// <summary>
    /// <para>描述：抖音矩阵账号信息</para>
    /// </summary>
    public class PoolDouYinAccountItem
    {
        public string Openid { get; set; }
        public string NickName { get; set; }
        public string Avatar { get; set; }
        public JObject GetJson()
        {
            JObject json = new JObject();
            json.Add("openid", (JToken)Openid);
            json.Add("nickname", (JToken)NickName);
            json.Add("avatar", (JToken)Avatar);
            return json;
        }
    }
}

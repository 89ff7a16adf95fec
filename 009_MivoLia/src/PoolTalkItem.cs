/*
 * Describes one conversation entry: who the visitor is, their last message and visit time, and
 * their visit count. GetJson turns these fields into a JSON object with lowercase keys. Every new
 * item starts with its own empty message list.
 */
using Net.HtmlUI;
using System.Web;
using NPOI;
using NPOI.SS.UserModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class PoolTalkItem
{
    public string ID { get; set; }
    public string OpenId { get; set; }
    public string Dy_Openid { get; set; }
    public string NickName { get; set; }
    public string Avatar { get; set; }
    public string LastMsg { get; set; }
    public string LastVisitTime { get; set; }
    public int VisitTotal { get; set; }
    public int Genter { get; set; }
    public string Ticks { get; set; }
    public string Dy_Name { get; set; }
    /// <summary>
    /// This property is not written by GetJson.
    /// </summary>
    public string already { get; set; }

    public Newtonsoft.Json.Linq.JObject GetJson()
    {
        Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
        json.Add("id", ID);
        json.Add("openid", OpenId);
        json.Add("dy_openid", Dy_Openid);
        json.Add("nickname", NickName);
        json.Add("avatar", Avatar);
        json.Add("lastmsg", LastMsg);
        json.Add("lastvisittime", LastVisitTime);
        json.Add("visittotal", VisitTotal);
        // The Genter property is written under the key "gender".
        json.Add("gender", Genter);
        json.Add("ticks", Ticks);
        json.Add("dy_name", Dy_Name);
        return json;
    }
    /// <summary>
    /// The constructor sets this, so a new item never starts with a null message list.
    /// </summary>
    public PoolChatMsgList Messages;
    public PoolTalkItem()
    {
        Messages = new PoolChatMsgList();
    }
}

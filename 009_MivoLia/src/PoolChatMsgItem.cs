/*
 * Holds one chat message's fields and builds a new flat JObject from them on each GetJson call,
 * which the message list uses to export messages.
 */
using System;
using Newtonsoft.Json.Linq;





public class PoolChatMsgItem
{


    public string MsgID { get; set; }
    public EnumMsgType MsgType { get; set; }
    public EnummMsgSource Source { get; set; }
    public string Cid { get; set; }
    public string Sid { get; set; }
    public DateTime CreateTime { get; set; }
    public string Content { get; set; }
    public string Oname { get; set; }
    public string Ticks { get; set; }

    public JObject GetJson()
    {
        JObject o_json = null;
        JObject result ;

        if (true)
        {
            o_json = new JObject();
            o_json.Add("msgid", ((string)(MsgID)));
            // Enum fields are written as their integer values and the creation time as a
            // second-precision string, so fractional seconds are lost in the output.
            o_json.Add("msgtype", ((JToken)((int)MsgType)));
            o_json.Add("msgsource", ((JToken)((int)Source)));
            o_json.Add("cid", ((JToken)((string)(Cid))));
            o_json.Add("sid", ((JToken)((string)(Sid))));

            // 为了方便显示
            o_json.Add("createtime", ((JToken)((string)(CreateTime.ToString("yyyy-MM-dd HH:mm:ss")))));

            if (true)
            {
                o_json.Add("content", ((JToken)((string)(Content))));
            }

            // Oname is exported under the key "mark1" and Ticks under "tick", so JSON readers must
            // use these keys rather than the property names.
            o_json.Add("mark1", ((JToken)((string)(Oname))));
            o_json.Add("tick", ((JToken)((string)(Ticks))));
        }

        result= o_json;
        return result;
    }
}

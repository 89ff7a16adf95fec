/*
 * Holds one chat record as a flat set of string properties with no logic of its own; every value,
 * including tick and createtime, is kept as text, so any parsing happens in the calling code.
 */
using Newtonsoft.Json;

namespace ObviNor.Model
{
    /// <summary>
    /// 聊天模型
    /// </summary>
    public class ChatModel
    {
        /// <summary>
        /// With Newtonsoft.Json's default settings, these lowercase property names become the JSON
        /// keys unchanged.
        /// </summary>
        public string guid { get; set; }
        public string cid { get; set; }
        public string sid { get; set; }
        public string ip { get; set; }
        public string area { get; set; }
        public string keyWord { get; set; }
        public string trail { get; set; }
        public string fname { get; set; }
        public string fsex { get; set; }
        public string fage { get; set; }
        public string fwechat { get; set; }
        public string fqq { get; set; }
        public string femail { get; set; }
        public string fmobile { get; set; }
        public string ftel { get; set; }
        public string fcontent { get; set; }
        public string fremark { get; set; }
        public string tick { get; set; }
        public string recontent { get; set; }
        public string createtime { get; set; }
        public string updatetick { get; set; }
        public string gid { get; set; }
        public string formid { get; set; }
        public string cuspara { get; set; }
    }

}

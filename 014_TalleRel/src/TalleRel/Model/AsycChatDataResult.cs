/*
 * Carries the result of a chat data request: a success flag, error text and the chat records.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TalleRel.Model
{
    public class AsycChatDataResult
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// Typed chat records, kept beside the raw JSON record list below.
        /// </summary>
        public List<ChatModel> List { get; set; }
        /// <summary>
        /// 聊天记录列表
        /// </summary>
        public List<JObject> listDoc { get; set; }
    }
}

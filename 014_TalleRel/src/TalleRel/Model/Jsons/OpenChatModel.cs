/*
 * Incoming message payload with six string properties and no logic, so every value, ids included,
 * stays as raw text.
 */
namespace TalleRel.Model.Jsons
{
    /// <summary>
    /// 接受消息 Model
    /// </summary>
    public class OpenChatModel
    {


        public string title { get; set; }

        public string siteid { get; set; }

        public string qaid { get; set; }

        public string pushid { get; set; }

        public string brand { get; set; }

        public string content { get; set; }

    }
}

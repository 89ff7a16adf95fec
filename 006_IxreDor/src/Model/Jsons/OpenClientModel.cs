namespace IxreDor.Model.Jsons
{
    /// <summary>
    /// 打开聊天信息请求模式
    /// </summary>
    public partial class OpenClientModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 机构Id
        /// </summary>
        public string siteid { get; set; }
        /// <summary>
        /// 问答Id 可空
        /// </summary>
        public string qaid { get; set; }
        /// <summary>
        /// 未读消息 医生id 可空
        /// </summary>
        public string pushid { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 测温患者id
        /// </summary>
        public string cid { get; set; }
        /// <summary>
        /// Fields match OpenChatModel, but content holds a link instead of payment HTML; keep the
        /// lowercase names, which a name-based serializer uses as JSON keys.
        /// </summary>
        public string sourcepageid { get; set; }
    }
}

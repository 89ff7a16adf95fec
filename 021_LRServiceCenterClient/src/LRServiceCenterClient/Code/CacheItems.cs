namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// An operator of the site and the WeChat account bound to it.
    /// </summary>
    public class CacheOperatorItem
    {
        public string Oname { get; set; }
        public string ID { get; set; }
        public string OpenId { get; set; }
        public string NickName { get; set; }
        public string HeadImgUrl { get; set; }
        public int Subscribe { get; set; }
    }

    /// <summary>
    /// A polled state of a binding QR code.
    /// </summary>
    public class CacheQrcodeStateItem
    {
        public string ID { get; set; }
        public int State { get; set; }
    }
}

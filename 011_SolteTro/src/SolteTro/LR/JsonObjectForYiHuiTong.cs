namespace SolteTro.LR
{
    /// <summary>The visitor data posted to the YiHuiTong lead system (serialised as JSON).</summary>
    public class JsonObjectForYiHuiTong
    {
        public string chatType;
        public string CusFirstUrl;
        public string CusFullName;
        public string CusKeyword;
        public string CusSourceUrl;
        public string CusStartAccessTime;
        public string CusStationId;
        public string CusVisitorIdentify;
        public string OnlAskContent;
    }
}

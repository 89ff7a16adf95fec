namespace ObdaRa.Code
{
    public partial class Config
    {
        /// <summary>The one configuration (AsApplication.Config).</summary>
        public static Config Instance => AsApplication.Config;

        /// <summary>The service account last synced: account, nickname, face image.</summary>
        public static string KFName = "";
        public static string KFNickName = "";
        public static string KFFaceImgUrl = "";
    }
}

// A speech-recognition key pair the server hands out at sign-in (PublicData.baiDuAppKeyList). No file held it; written
// from its callers. The access token comes from an outside service that is not rebuilt, so it stays empty.
namespace SolteTro.LR
{
    public class BaiDuAppKey
    {
        public string AppId;
        public string SecretKey;
        public string AccessToken;
        public string ApiKey { get => AppId; set => AppId = value; }
    }
}

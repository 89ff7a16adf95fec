/*
 * Pair of string credentials: an app id and its secret.
 */
namespace TalleRel.Model.Jsons.SetBindInfo
{
    public class PhoneIdAndSecretModel
    {
        public string appid { get; set; }

        public string appsecret { get; set; }
    }
}

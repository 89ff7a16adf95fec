/*
 * Groups five id-and-secret pairs, one per named phone vendor, and any slot stays null when unset.
 */
namespace TalleRel.Model.Jsons.SetBindInfo
{
    public class PhoneSetModel
    {
        public PhoneIdAndSecretModel xiaomi { get; set; }

        public PhoneIdAndSecretModel huawei { get; set; }

        public PhoneIdAndSecretModel jinli { get; set; }

        public PhoneIdAndSecretModel meizu { get; set; }

        public PhoneIdAndSecretModel oppo { get; set; }
    }
}

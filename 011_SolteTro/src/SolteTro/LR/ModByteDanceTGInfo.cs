using System;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    /// <summary>
    /// A ByteDance (Douyin/Toutiao) lead-ad visitor's data, kept as JSON in the visitor row and read back by the
    /// main window and the lead sync (written from its callers: only the members they use).
    /// </summary>
    public class ModByteDanceTGInfo
    {
        public string SWTCID { get; set; }
        public string ShortId { get; set; }
        public string TenantKey { get; set; }
        public string Creator { get; set; }
        public ByteDanceCommonEnum.EnumByteDanceSourceType SourceType { get; set; }
        public string ByteDanceCID { get; set; }
        public string ByteDanceSID { get; set; }
        public string ByteDanceUserName { get; set; }
        public string ByteDanceUserRegion { get; set; }
        public string ByteDanceUserReferPageTitle { get; set; }
        public string ByteDanceDeviceInfo { get; set; }
        public string ByteDanceUserGenderName { get; set; }
        public string ByteDanceUserAvatarUrl { get; set; }
        public string ByteDanceConsultID { get; set; }
        public string ByteDanceAdvertiserID { get; set; }
        public string ByteDanceCreativeID { get; set; }
        public string ByteDancePlanID { get; set; }
        public string CurrentVisitorRecvCSID { get; set; }
        public string CurrentVisitorRecvCSNickName { get; set; }
        public string CurrentVisitorRecvCSAvatarUrl { get; set; }
        public string CurrentVisitorRecvMsgId { get; set; }
        public string CurrentVisitorRecvOpenId { get; set; }
        public bool CurrentVisitorRecvIsReal { get; set; }
        public int AwakeFlag { get; set; }
        public int IsHasSendAwakeMsg { get; set; }
        public int ReVisitIntervalTime { get; set; }
        public DateTime AwakeExpiration { get; set; }

        /// <summary>Fills the model from the JSON parameter of a "customer service assigned" notice.</summary>
        public void ParseDataToModelFromFenPeiCSParam(string param)
        {
            Populate(param);
        }

        /// <summary>Fills the model from the JSON parameter of a department (keshi) notice.</summary>
        public void ParseDataToModelFromKeShiParam(string param)
        {
            Populate(param);
        }

        /// <summary>Fills the awake fields from the JSON parameter; true when the visitor is to be awoken.</summary>
        public bool ParseDataToModelFromAwakeParam(string param)
        {
            return Populate(param) && AwakeFlag == 1;
        }

        private bool Populate(string param)
        {
            if (string.IsNullOrEmpty(param))
                return false;
            try
            {
                JsonConvert.PopulateObject(param, this);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }
    }
}

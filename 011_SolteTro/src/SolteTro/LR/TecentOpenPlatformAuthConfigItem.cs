/*
 * Plain data holder for one authorization configuration record: four identifier strings plus
 * creation and update timestamps, with no validation.
 */
using System;

namespace SolteTro.LR
{
    public class TecentOpenPlatformAuthConfigItem
    {
        public string ID { get; set; }

        public string Account_ID { get; set; }

        public string Swt_ID { get; set; }

        public string Client_ID { get; set; }

        public DateTime CreatedTime { get; set; }

        public DateTime UpdateTime { get; set; }
    }
}

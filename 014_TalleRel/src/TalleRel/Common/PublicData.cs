/*
 * Holds process-wide shared values, namely an access token, its effective time and app init data,
 * in one lazily created instance reached through Instance, whose setter can replace it.
 */
namespace TalleRel.Common
{
    using TalleRel.Model;
    using System;


    public class PublicData
    {
        private static PublicData instance;
        public DateTime EffecTiveTime;
        public string StraccessToken;
        private FastAppInitData initData = null;

        public FastAppInitData InitData
        {
            get
            {
                FastAppInitData data = initData;
                return data;
            }
            set
            {
                initData = value;
            }
        }

        /// <summary>
        /// Private, so new objects come only from the Instance getter.
        /// </summary>
        private PublicData()
        {
        }

        public static PublicData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PublicData();
                }
                return instance;
            }
            // Assigning null makes the next read build a fresh, empty instance.
            set
            {
                instance = value;
           }
        }
    }
}

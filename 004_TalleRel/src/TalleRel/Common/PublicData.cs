/*
 * Holds process-wide application state (init data, an access token and an effective time) behind a
 * lazily created singleton.
 */
using TalleRel.Model;
using System;

namespace TalleRel.Common
{
    public class PublicData
    {
        // 单例模式
        private static PublicData _instance;
        private PublicData() { }
        public static PublicData Instance
        {
            get
            {
                //检查实例，如不存在，则实例化
                if (_instance == null)
                {
                    _instance = new PublicData();
                }
                //返回实例
                return _instance;
            }
            // The setter lets callers replace the shared instance; assigning null makes the next
            // get create a fresh one.
            set { _instance = value; }
        }

        public DateTime EffecTiveTime;
        private FastAppInitData _initData;
        public FastAppInitData InitData
        {
            get { return _initData; }
            set { _initData = value; }
        }
        public string StraccessToken;
    }
}

/*
 * Attribute that carries one display name per language (simplified Chinese, traditional Chinese,
 * English, Japanese, Korean). It never chooses a name itself, so a caller must read the property
 * that matches its own locale.
 */
using System;

namespace HistoryRecord.Common.CustomAttributes
{
    /// <summary>
    /// 多语言下显示的属性名
    /// 暂时无法实现此功能
    /// 因为，获取属性名意味着此类必须获取当前系统的地区，会导致此类需要依赖入口版依赖的PublicData
    /// 需要交由入口版代码或入口版的调用类获取具体地区
    /// </summary>
    public class LocalizedDisplayName : Attribute
    {
        private string _zhcnName;
        private string _zhchtName;
        private string _enName;
        private string _jaName;
        private string _kokrName;
        /// <summary>
        /// Each property just reads or writes its own field, with no fallback between languages, so
        /// a language never set returns null.
        /// </summary>
        public string ZhcnName { get { return _zhcnName; } set { _zhcnName = value; } }
        public string ZhchtName { get { return _zhchtName; } set { _zhchtName = value; } }
        public string EnName { get { return _enName; } set { _enName = value; } }
        public string JaName { get { return _jaName; } set { _jaName = value; } }
        public string KokrName { get { return _kokrName; } set { _kokrName = value; } }


    }
}

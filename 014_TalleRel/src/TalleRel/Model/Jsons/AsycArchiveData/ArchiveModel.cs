using System.Collections.Generic;

namespace TalleRel.Model.Jsons.AsycArchiveData
{
    /// <summary>
    /// One patient archive record as exchanged with the web service. Every field is a string, so
    /// numbers such as age, ids and times arrive and leave as text; parsing them is up to the
    /// caller. Property names stay lowercase because they must match the JSON keys, and renaming
    /// one silently leaves it empty on read.
    /// </summary>
    public class ArchiveModel
    {

        /// <summary>
        /// 患者Id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// cid
        /// </summary>
        public string cid { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string avatarurl { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 国家
        /// </summary>
        public string country { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string gender { get; set; }
        /// <summary>
        /// 语言
        /// </summary>
        public string language { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickName { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 年龄
        /// </summary>
        public string age { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sex { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 微信号码
        /// </summary>
        public string wechatcode { get; set; }
        /// <summary>
        /// qq
        /// </summary>
        public string qq { get; set; }
        /// <summary>
        /// 分组Id
        /// </summary>
        public string groupid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bisval { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string tagval { get; set; }
        /// <summary>
        /// 手机端备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string tick { get; set; }
        /// <summary>
        /// 创建来源
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// Carries no description here; keep the name as is so the JSON key still maps.
        /// </summary>
        public string mark1 { get; set; }
        public string mark2 { get; set; }
    }
    /// <summary>
    /// Reply listing archive records. When success is false, error holds the message and list may
    /// be null, so check success before using list.
    /// </summary>
    public class ArchiveRequestResult
    {
        public bool success { get; set; }
        public string error { get; set; }
        public List<ArchiveModel> list { get; set; }
    }
}

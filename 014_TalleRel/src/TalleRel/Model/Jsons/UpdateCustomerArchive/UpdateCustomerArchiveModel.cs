/*
 * Carries one customer's archive fields for an update: site id, customer id, age, sex, contact
 * numbers, group, custom values, tags and a remark. Every member is a string behind a plain
 * get/set, so no value is parsed, trimmed or checked here, and each stays null until set.
 */
using System.Runtime.Serialization.Json;
namespace TalleRel.Model.Jsons.UpdateCustomerArchive
{
    public class UpdateCustomerArchiveModel

    {

        private string _siteid;
        private string _cid;
        /// <summary>
        /// Age is held as text, not a number, so a blank or non-numeric age is stored as given.
        /// </summary>
        private string _age;
        private string _sex;
        private string _mobile;
        private string _wechatcode;
        private string _qq;
        /// <summary>
        /// groupid, like siteid and cid, is an identifier kept as a string; this class does no
        /// lookup or format check on it.
        /// </summary>
        private string _groupid;
        private string _bisval;
        private string _tagval;
        private string _remark;

        /// <summary>
        /// 企业唯一值
        /// </summary>
        public string siteid
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        /// <summary>
        /// 年龄
        /// </summary>
        public string age
        {
            get { return _age; }
            set { _age = value; }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public string sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// 微信
        /// </summary>
        public string wechatcode
        {
            get { return _wechatcode; }
            set { _wechatcode = value; }
        }

        /// <summary>
        /// qq
        /// </summary>
        public string qq
        {
            get { return _qq; }
            set { _qq = value; }
        }

        /// <summary>
        /// 所属分组
        /// </summary>
        public string groupid
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        /// <summary>
        /// 自定义以分割
        /// </summary>
        public string bisval
        {
            get { return _bisval; }
            // The custom values arrive as one combined string, which this class stores whole and
            // never splits.
            set { _bisval = value; }
        }

        /// <summary>
        /// 标签
        /// </summary>
        public string tagval
        {
            get { return _tagval; }
            set { _tagval = value; }
        }
        
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}

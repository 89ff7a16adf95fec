/*
 * Holds the company settings sent in one request: name, title, notice text, address, phone, doctor
 * count, department data and image fields. Every property is a plain get/set over its own private
 * field, with no checks, defaults or conversions. Each value therefore stays null until a caller
 * or deserializer sets it, and reads back exactly as stored.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace TalleRel.Model.Jsons
{
    public class SetCompanyInfo_json_input
    {
        /// <summary>
        /// 科室列表
        /// </summary>
        private List<SetCompanyInfo.DepartmentModel> _DepartmentList;

        /// <summary>
        /// 科室列表
        /// </summary>
        public List<SetCompanyInfo.DepartmentModel> DepartmentList
        {
            get { return _DepartmentList; }
            // The setter keeps the list reference it is given, not a copy, so later changes the
            // caller makes to that list show here too; null is accepted.
            set { _DepartmentList = value; }
        }

        /// <summary>
        /// 科室
        /// </summary>
        private string[] _Department;

        /// <summary>
        /// 科室
        /// </summary>
        public string[] Department
        {
            get { return _Department; }
            // Department is a plain string array kept beside DepartmentList, and nothing here
            // keeps the two in step, so either may be null or empty on its own.
            set { _Department = value; }
        }

        /// <summary>
        /// 医生数量
        /// </summary>
        private string _DoctorCount;

        /// <summary>
        /// 医生数量
        /// </summary>
        public string DoctorCount
        {
            get { return _DoctorCount; }
            // Doctor count is held as text rather than a number, so nothing is parsed here and an
            // empty or non-numeric string is stored as given.
            set { _DoctorCount = value; }
        }

        private string _Tel;

        public string Tel
        {
            get { return _Tel; }
            set { _Tel = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        private string _Address;

        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _ImgBanner;

        public string ImgBanner
        {
            get { return _ImgBanner; }
            set { _ImgBanner = value; }
        }

        private string _BannerImgFileex;

        public string BannerImgFileex
        {
            get { return _BannerImgFileex; }
            // Neither this nor HeadImgFileex is checked against any list of extensions, so
            // whatever text is set is kept.
            set { _BannerImgFileex = value; }
        }

        private string _HeadImgFileex;

        public string HeadImgFileex
        {
            get { return _HeadImgFileex; }
            set { _HeadImgFileex = value; }
        }

        private string _Img;

        public string Img
        {
            get { return _Img; }
            set { _Img = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        private string _CompanyName;

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        /// <summary>
        /// 公司抬头
        /// </summary>
        private string _CompanyTitile;

        /// <summary>
        /// 公司抬头
        /// </summary>
        public string CompanyTitile
        {
            get { return _CompanyTitile; }
            set { _CompanyTitile = value; }
        }

        /// <summary>
        /// 公司公告栏
        /// </summary>
        private string _CompanyAdminnote; 

        /// <summary>
        /// 公司公告栏
        /// </summary>
        public string CompanyAdminnote
        {
            get { return _CompanyAdminnote; }
            set { _CompanyAdminnote = value; }
        }
    }
}

/*
 * Holds a version number and a readable remark, both filled from a JSON string by JsonImport.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor
{
    public class VerInfo
    {
        private string m_VerNo;

        public string VerNo
        {
            get { return m_VerNo; }
            set { m_VerNo = value; }
        }

        private string m_VerRemark;

        public string VerRemark
        {
            get { return m_VerRemark; }
            set { m_VerRemark = value; }
        }

        public void JsonImport(string json)
        {
            JObject oJson = JObject.Parse(json);

            m_VerNo = oJson["VERSION_CODE"].ToString();
            // The remark wraps VerNo and the SUMMARY field in a fixed Chinese sentence; a missing
            // key makes ToString throw on null.
            m_VerRemark = "最新版本为" + m_VerNo + "版本，更新内容为：" + oJson["SUMMARY"].ToString();


        }
    }
}

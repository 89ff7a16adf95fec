/*
 * Converts objects to and from XML text with XmlSerializer. Serializing uses the instance's
 * runtime type, so a derived object is written with its own members, and a null argument throws.
 * Deserializing uses the type parameter and returns null on any failure, such as malformed XML or
 * a root element that does not match T.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace HistoryRecord.Common
{
    /// <summary>
    /// XmlSerializeHelper类-序列化帮助类
    /// </summary>
    public static class XmlSerializeHelper
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj">类实例</param>
        /// <returns>string</returns>
        public static string XmlSerialize<T>(T obj)
        {
            using (StringWriter sw = new StringWriter()){
                Type type = obj.GetType();
                XmlSerializer xz = new XmlSerializer(obj.GetType());
                xz.Serialize(sw, obj);
                sw.Close();
                // ToString still returns the written text after Close, because StringWriter keeps
                // its underlying StringBuilder.
                return sw.ToString();
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="strXML">xml字符串</param>
        /// <returns></returns>
        public static T DESerializer<T>(string strXML) where T : class
        {
            try {
                using (StringReader sr = new StringReader(strXML)) {
                    XmlSerializer xmldes = new XmlSerializer(typeof(T));
                    return xmldes.Deserialize(sr) as T;
                }
            }
            catch (Exception) {
                return null;
            }
        }
    }
}

// The message-to-XML helper the chat client and the WeChat screens call (EntityXmlExtend.ToXml), which stands in no
// file: a message record becomes the <xml> document a WeChat message is, one element per public property (dates
// as Unix seconds, as WeChat writes CreateTime).
using System;
using System.Xml;

namespace WeiXin.Common
{
    public static class EntityXmlExtend
    {
        public static XmlDocument ToXml<T>(T entity)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("xml");
            doc.AppendChild(root);
            foreach (System.Reflection.PropertyInfo p in typeof(T).GetProperties())
            {
                object value = p.GetValue(entity, null);
                if (value is DateTime time) value = (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                XmlElement e = doc.CreateElement(p.Name);
                e.AppendChild(doc.CreateCDataSection(Convert.ToString(value)));
                root.AppendChild(e);
            }
            return doc;
        }
    }
}

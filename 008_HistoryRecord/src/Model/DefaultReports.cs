using System.Collections.Generic;

namespace HistoryRecord.Model
{
    /// <summary>
    ///     DefaultReports.cs
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DefaultReports
    {
        /// <summary>
        ///     ReportXMLModel
        /// </summary>
        public List<ReportXMLModel> ReportXMLModelList { get; set; }
    }

    /// <summary>
    ///     REstable.xml 每个node
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ReportXMLColumn
    {
        /// <summary>
        ///     列名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        ///     排序
        /// </summary>
        public int order { get; set; }
    }
}

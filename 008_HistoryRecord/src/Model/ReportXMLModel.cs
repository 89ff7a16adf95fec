/*
 * Maps a report to XML through XmlSerializer attributes. ReportXMLModel is the root element named
 * Report, and its public properties become child elements with the same lowercase names.
 * ReturnValueBase is a separate result shape holding success, msg and an untyped data payload.
 */
using System.Collections.Generic;

namespace HistoryRecord.Model
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRoot("Report")]
    public class ReportXMLModel
    {
        public int id { get; set; }

        public string name { get; set; }

        public int order { get; set; }

        public bool isDefault { get; set; }

        public int defaultCategory { get; set; }

        public string searchCondition { get; set; }

        public int subCategory { get; set; }

        /// <summary>
        /// With XmlSerializer defaults, this becomes a ColumnList element that wraps one Colunm
        /// element per entry.
        /// </summary>
        public List<Colunm> ColumnList { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Colunm
    {
        public string name { get; set; }

        public int order { get; set; }

        public bool visible { get; set; }
    }

    public class ReturnValueBase
    {
        public bool success { get; set; }

        public string msg { get; set; }

        public object data { get; set; }
    }
}

/*
 * Plain report-row data holder with only settable auto-properties and no validation, so any values
 * may be assigned.
 */
namespace LRAnalysis.Code.ReportModel
{
    public class OperatorFirstContrast
    {
        public int type { get; set; }

        /// <summary>
        /// Null until set, while every integer property defaults to zero.
        /// </summary>
        public string firstoperator { get; set; }

        public int talkcount { get; set; }

        public int yxtalkcount { get; set; }

        public int pcount { get; set; }

        public int hcount { get; set; }

        public int jcount { get; set; }
    }
}

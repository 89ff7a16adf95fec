/*
 * Exposes a nested record of six decimal scores and an integer total as snake_case properties,
 * each reading and writing its backing field directly with no validation, rounding or conversion.
 */
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using LRAnalysis.Code.DB;
using LRAnalysis.Code.Files;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        private partial class BaiduQualityAllOperatorAll
        {
            /// <summary>
            /// The setter accepts any decimal as given, including negative or very large values,
            /// because no range is enforced here.
            /// </summary>
            public decimal service_negative_score
            {
                get { return serviceNegativeScoreValue; }
                set { serviceNegativeScoreValue = value; }
            }
            public decimal service_satisfied_score
            {
                get { return serviceSatisfiedScoreValue; }
                set { serviceSatisfiedScoreValue = value; }
            }
            /// <summary>
            /// A read returns exactly the last value written through this property, so callers see
            /// no derived or cached score.
            /// </summary>
            public decimal reply_duplicate_score
            {
                get { return replyDuplicateScoreValue; }
                set { replyDuplicateScoreValue = value; }
            }
            public decimal reply_more_contact_score
            {
                get { return replyMoreContactScoreValue; }
                set { replyMoreContactScoreValue = value; }
            }
            public decimal reply_invalid_score
            {
                get { return replyInvalidScoreValue; }
                set { replyInvalidScoreValue = value; }
            }
            public decimal reply_satisfied_score
            {
                get { return replySatisfiedScoreValue; }
                set { replySatisfiedScoreValue = value; }
            }
            /// <summary>
            /// Unlike the scores, this is an int, so fractional values cannot be stored.
            /// </summary>
            public int totalnum
            {
                get { return totalNumValue; }
                set { totalNumValue = value; }
            }
            /// <summary>
            /// The constructor does no work, so properties keep their backing fields' starting
            /// values until set.
            /// </summary>
            public BaiduQualityAllOperatorAll()
            {
            }

        }
    }
}

using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using HistoryRecord.Common;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static partial class PublicClass
    {
        #region 数据格式

        /// <summary>
        /// 还原标识
        /// </summary>
        /// <param name="lng"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CheckLngFromKey(string lng) {
            //标识还原
            if (lng != null) {
                // Matching ignores case and surrounding whitespace; unknown codes are returned as
                // given, and null is returned as null.
                switch (lng.ToLower().Trim()) {
                    case "deu": {
                            lng = "German";
                            break;
                        }
                    case "der": {
                            lng = "German";
                            break;
                        }
                    case "fra": {
                            lng = "French";
                            break;
                        }
                    case "fre": {
                            lng = "French";
                            break;
                        }
                    case "rus": {
                            lng = "Russian";
                            break;
                        }
                    case "ita": {
                            lng = "Italian";
                            break;
                        }
                    case "spa": {
                            lng = "Spanish";
                            break;
                        }
                    case "pol": {
                            lng = "Polish";
                            break;
                        }
                    case "dut": {
                            lng = "Dutch";
                            break;
                        }
                    default: {
                            break;
                        }
                }
            }
            return lng;
        }

        #endregion

        #region 构造SQL语句

#if REPORT_OTHER_VERSION // other version: reads HisReportParams (a call-center report schema) or ChatKind.无效对话, which no piece holds
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitHisWhereSql(DateTime startTime, DateTime endTime, int defaultReportType, int subReportType) {
            string sql = "";
            // When the sub report type differs from the default, the default type is used for
            // ReportType; ifnull makes rows with no ReportType count as type 0.
            if (defaultReportType != subReportType) {
                // Dates are concatenated with DateTime.ToString under the current culture, so the
                // TalkTime comparison depends on that format matching how TalkTime is stored as
                // text. Both bounds are inclusive.
                sql = HisReportParams.hisParamsInstance.BaseSql + " WHERE (1 = 1 and ifnull(t.ReportType,0) = " + defaultReportType + ") and (t.TalkTime >= '" + startTime + "' and t.TalkTime <= '" + endTime + "')";
            } else {
                sql = HisReportParams.hisParamsInstance.BaseSql + " WHERE (1 = 1 and ifnull(t.ReportType,0) = " + subReportType + ") and (t.TalkTime >= '" + startTime + "' and t.TalkTime <= '" + endTime + "')";
                // The user filter is applied only when the two report types match; otherwise every
                // receiver's rows for the default type are returned. Single quotes are doubled so
                // the name stays inside its SQL string literal.
                if (HisReportParams.hisParamsInstance.UserName.ToLower() != "all") {
                    sql += " And t.ReceiverUserCode = '" + HisReportParams.hisParamsInstance.UserName.Replace("'", "''") + "'";
                }
            }
            return sql;
        }
#endif

        #endregion

        #region string扩展

        /// <summary>
        /// 时间转分钟值
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToMinuteStr(this DateTime dt) {
            // Formats to minute precision, dropping seconds, for example 2020-01-02 13:05.
            return dt.ToString("yyyy-MM-dd HH:mm");
        }

        #endregion

        #region 规则

#if REPORT_OTHER_VERSION // other version: reads HisReportParams (a call-center report schema) or ChatKind.无效对话, which no piece holds
        /// <summary>
        /// 规则
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitMaliceVisitRules() {
            // Only creates the rules collection when absent, so existing rules are kept.
            if (HisReportParams.hisParamsInstance.MaliceVisitrules == null) {
                HisReportParams.hisParamsInstance.MaliceVisitrules = new StringCollection();
            }

            // The keyword list is rebuilt whenever it is missing or does not hold exactly 14
            // entries, which discards any existing keys; after this call it always has 14 slots.
            if (HisReportParams.hisParamsInstance.MaliceVisitkeys == null || HisReportParams.hisParamsInstance.MaliceVisitkeys.Count != 14) {
                HisReportParams.hisParamsInstance.MaliceVisitkeys = new StringCollection();
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
                HisReportParams.hisParamsInstance.MaliceVisitkeys.Add("");
            }
        }
#endif

        #endregion

        #region 会话类类型转换

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ChatkindToText(object o) {
            string result;
            try {
                // Enum.GetName returns null for a number with no matching member, so the result
                // may be null rather than the fallback label; a null o throws and falls back to
                // unclassified.
                result = Enum.GetName(typeof(CommonEnum.ChatKind), GetHelpers.ToInt(o.ToString()));
            } catch {
                result = CommonEnum.ChatKind.未分类.ToString();
            }
            return result;
        }

        /// <summary>
        /// 会话类类型转换
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ChatkindToText(object o, int vwordscount, int owordscount) {
            string result;
            CommonEnum.ChatKind kind;
            try {
                // Tiers are checked from highest to lowest, and both the visitor and the agent
                // word counts must strictly exceed the tier's thresholds. For example, with
                // thresholds of 50 and 30, counts of 50 and 40 fall through to the next tier.
                if (vwordscount > SettingHelper.hmParamSetForXml.perfectVisitWords && owordscount > SettingHelper.hmParamSetForXml.perfectOperWords) {
                    kind = CommonEnum.ChatKind.极佳对话;
                } else if (vwordscount > SettingHelper.hmParamSetForXml.bestVisitWords && owordscount > SettingHelper.hmParamSetForXml.bestOperWords) {
                    kind = CommonEnum.ChatKind.较好对话;
                } else if (vwordscount > SettingHelper.hmParamSetForXml.efftiveWords && owordscount > SettingHelper.hmParamSetForXml.efftiveOperWords) {
                    kind = CommonEnum.ChatKind.一般对话;
                } else if (vwordscount > 0 && owordscount > 0) {
                    kind = CommonEnum.ChatKind.有效对话;
                } else {
                    // With no words from one side, the label comes from the stored kind value
                    // instead of the word counts.
                    return ChatkindToText(o);
                }
                result = kind.ToString();
            } catch {
                kind = CommonEnum.ChatKind.未分类;
                result = kind.ToString();
            }
            return result;
        }

#if REPORT_OTHER_VERSION // other version: reads HisReportParams (a call-center report schema) or ChatKind.无效对话, which no piece holds
        /// <summary>
        /// 获取参数重新计算的分类类型
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="vwordscount"></param>
        /// <param name="owordscount"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetChatkindToInt(int kind, int vwordscount, int owordscount) {
            try {
                if (vwordscount > SettingHelper.hmParamSetForXml.perfectVisitWords && owordscount > SettingHelper.hmParamSetForXml.perfectOperWords) {
                    return (int)CommonEnum.ChatKind.极佳对话;
                } else if (vwordscount > SettingHelper.hmParamSetForXml.bestVisitWords && owordscount > SettingHelper.hmParamSetForXml.bestOperWords) {
                    return (int)CommonEnum.ChatKind.较好对话;
                } else if (vwordscount > SettingHelper.hmParamSetForXml.efftiveWords && owordscount > SettingHelper.hmParamSetForXml.efftiveOperWords) {
                    return (int)CommonEnum.ChatKind.一般对话;
                } else if (vwordscount > 0 && owordscount > 0) {
                    return (int)CommonEnum.ChatKind.有效对话;
                } else {
                    // Unlike the text version, missing words from either side always map to the
                    // invalid kind here, not to the stored kind.
                    return (int)CommonEnum.ChatKind.无效对话;
                }
            } catch {
                // On any failure the caller's original kind is returned unchanged.
                return kind;
            }
        }
#endif

        #endregion
    }
}

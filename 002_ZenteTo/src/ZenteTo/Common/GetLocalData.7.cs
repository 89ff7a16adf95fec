/*
 * Builds a filter string from a loosely typed request object, read property by property through
 * reflection, and uses it to load post rows for export into a DataSet. Each filter in the request
 * appends a clause plus a trailing connector to a shared StringBuilder: the date range, the
 * play-value range, serial selections, the user group, owner exclusion and the "Yourself" flag.
 * Serial "like" clauses are gathered first in a second builder and spliced in later. Trailing
 * connectors are then trimmed and the filter is wrapped in square brackets. It is then passed
 * either to OldResultDal.GetBackUp or to DataAccessSqlite.GetPager with the chosen table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Runtime.CompilerServices;
using ZenteTo.Log;
using ZenteTo.Common.Html;

namespace ZenteTo.Common
{
    internal partial class GetLocalData
    {
        /// <summary>
        /// Properties are looked up by name, so reqObj must expose every one read below; a missing
        /// property makes GetProperty return null and the GetValue call throw
        /// NullReferenceException. The returned DataSet holds one table, or none when the pager
        /// returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataSet GetHistoryDataWeiboListForExport(object reqObj)
        {
            DataSet retDs = new DataSet();

            StringBuilder wheresb = new StringBuilder();
            StringBuilder cljhsb = new StringBuilder();

            // execution only picks the default filter when the filter string equals [''], and
            // isOld only picks the OldResult table.
            string execution = Convert.ToString(reqObj.GetType().GetProperty("execution").GetValue(reqObj, null));
            string isOld = Convert.ToString(reqObj.GetType().GetProperty("isOld").GetValue(reqObj, null));

            // fB and fO are read as the start and end date strings of the postDate range.
            string startDate = Convert.ToString(reqObj.GetType().GetProperty("fB").GetValue(reqObj, null));
            string endDate = Convert.ToString(reqObj.GetType().GetProperty("fO").GetValue(reqObj, null));
            string chnlVideoType = Convert.ToString(reqObj.GetType().GetProperty("chnlVideoType").GetValue(reqObj, null));
            string chnlUserGroup = Convert.ToString(reqObj.GetType().GetProperty("chnlUserGroup").GetValue(reqObj, null));
            JToken chnlArray = (JToken)reqObj.GetType().GetProperty("chnlArray").GetValue(reqObj, null);
            string chnlArrayStr = string.Empty;
            string isCBListChecked = Convert.ToString(reqObj.GetType().GetProperty("isCBListChecked").GetValue(reqObj, null));
            string chnlCarId = Convert.ToString(reqObj.GetType().GetProperty("chnlCarId").GetValue(reqObj, null));
            string chnlCarRelatedState = Convert.ToString(reqObj.GetType().GetProperty("chnlCarRelatedState").GetValue(reqObj, null));
            string chnlCarSerial = Convert.ToString(reqObj.GetType().GetProperty("chnlCarSerial").GetValue(reqObj, null));
            JToken chnlCarSerialMore = (JToken)reqObj.GetType().GetProperty("chnlCarSerialMore").GetValue(reqObj, null);
            string isSerialMultiChoice = Convert.ToString(reqObj.GetType().GetProperty("isSerialMultiChoice").GetValue(reqObj, null));

            string chnlBeginValue = Convert.ToString(reqObj.GetType().GetProperty("chnlBeginValue").GetValue(reqObj, null));
            string chnlEndValue = Convert.ToString(reqObj.GetType().GetProperty("chnlEndValue").GetValue(reqObj, null));

            // These defaults are never used in a clause, because each date is appended only when
            // its own not-blank flag is set.
            DateTime time1 = new DateTime();
            DateTime time2 = new DateTime();
            // Convert.ToDateTime parses with the current culture; text that is not a date throws
            // FormatException.
            bool beginDateNotNullOrEmpty = !StringHelper.IsNullOrDBEmptyOrBlank(startDate);
            bool endDateNotNullOrEmpty = !StringHelper.IsNullOrDBEmptyOrBlank(endDate);
            //判断时间
            if (beginDateNotNullOrEmpty)
            { time1 = Convert.ToDateTime(startDate); }
            if (endDateNotNullOrEmpty)
            { time2 = Convert.ToDateTime(endDate); }
            //播放量左区间
            bool minPlayValueNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(chnlBeginValue);
            int minPlayValue = 0;
            if (minPlayValueNotNull)
            {
                // Non-numeric text throws FormatException and values beyond the int range throw
                // OverflowException, for example "1500" gives 1500.
                minPlayValue = Convert.ToInt32(chnlBeginValue);
            }
            //播放量右区间
            bool maxPlayValueNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(chnlEndValue);
            int maxPlayValue = 0;
            if (maxPlayValueNotNull)
            {
                maxPlayValue = Convert.ToInt32(chnlEndValue);
            }

            bool isSerialMultiChoiceNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(isSerialMultiChoice);
            bool isChnlCarSerialNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(chnlCarSerial);
            // The serial flag means only that chnlCarSerial is non-blank; its content is not
            // checked.
            bool isChlCarSerialTrue = isChnlCarSerialNotNull;
            if (isSerialMultiChoiceNotNull && isChlCarSerialTrue)
            {
                // Count enumerates the JToken's children, so a JArray ["12","34"] counts 2; a null
                // chnlCarSerialMore makes Count throw ArgumentNullException.
                int sSerialMoreCount = System.Linq.Enumerable.Count(chnlCarSerialMore);
                if (sSerialMoreCount > 0)
                {
                    int n = 0;
                    foreach (JToken serialIDTemp in chnlCarSerialMore)
                    {
                        if (n != 0)
                        {
                            cljhsb.Append("or ");
                        }
                        // For ["12","34"] this builds "serialIDS like '%12%'or serialIDS like
                        // '%34%'", with single quotes in each value doubled.
                        cljhsb.Append("serialIDS like " + ("'%" + Convert.ToString(serialIDTemp).Replace("'", "''") + "%'") + "");
                        n++;
                    }
                }
                else
                {
                    // An empty multi-choice list falls back to one like-clause on chnlCarSerial
                    // itself.
                    cljhsb.Append("serialIDS like " + ("'%" + chnlCarSerial.Replace("'", "''") + "%'") + "");
                }
            }

            bool isChannelCBListCheckedNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(isCBListChecked);
            // Only the exact lowercase text "true" turns on owner exclusion.
            bool isChannelCBListChecked = isChannelCBListCheckedNotNull && string.Equals(isCBListChecked, "true");

            bool isChnlVideoTypeNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(chnlVideoType);
            // Without a video type only whitespace is added, which adds no condition.
            if (!isChnlVideoTypeNotNull)
            { wheresb.Append("  "); }

            bool isChnlCarRelatedStateNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(chnlCarRelatedState);
            bool isChlCarRelatedStateTrue = isChnlCarRelatedStateNotNull;
            if (isChlCarRelatedStateTrue)
            {
                if (isChlCarSerialTrue)
                {
                    // Any state other than "Bind" is written as 'unBind'.
                    wheresb.Append("isLHCar = " + (chnlCarRelatedState == "Bind" ? "'Bind'" : "'unBind'") + " AND    ");
                }

                if (isSerialMultiChoiceNotNull && isChlCarSerialTrue)
                {
                    int sSerialMoreCount = System.Linq.Enumerable.Count(chnlCarSerialMore);
                    if (sSerialMoreCount > 0)
                    {
                        // The gathered like-clauses are wrapped in parentheses with a leading
                        // "and".
                        wheresb.Append(" and (" + cljhsb.ToString() + ") AND    ");
                    }
                    else
                    {
                        // When no multi-choice serials were sent, the single serial is matched by
                        // equality rather than by like.
                        wheresb.Append(" serialIDS = '" + chnlCarSerial.Replace("'", "''") + "'  and  ");
                    }
                }
            }
            else
            {
                if (isSerialMultiChoiceNotNull && isChlCarSerialTrue)
                {
                    int sSerialMoreCount = System.Linq.Enumerable.Count(chnlCarSerialMore);
                    if (sSerialMoreCount > 0)
                    {
                        // Only a space is added here; the like-clauses reach the filter through
                        // the block after the play-value range.
                        cljhsb.Append(" ");
                    }
                    else
                    {
                        if (isChlCarSerialTrue)
                        {
                            wheresb.Append(" serialIDS = '" + chnlCarSerial.Replace("'", "''") + "'  AND  ");
                        }
                    }
                }

            }

            // A blank group or "AllType" means no account filter applies.
            bool isGroupAllType = StringHelper.IsNullOrDBEmptyOrBlank(chnlUserGroup) || string.Equals(chnlUserGroup, "AllType");
            if (isGroupAllType == false)//如果不是全部分组
            {
                if (chnlUserGroup == "oldJurisdiction")//老用户
                {
                    // This marker text makes the later branch read from the backup store instead
                    // of the pager.
                    chnlArrayStr = "oldJurisdiction";
                }
                else
                {
                    int chnlCount = Enumerable.Count(chnlArray);
                    if (chnlCount > 0)
                    {
                        //分组内用户
                        int n = 0;
                        foreach (JToken weiboID in chnlArray)
                        {
                            if (n != 0)
                            {
                                chnlArrayStr += ",";
                            }
                            // Each account ID is formatted by ToSqlInValue, so ["123","abc"]
                            // becomes "123,'abc'".
                            chnlArrayStr += ToSqlInValue(Convert.ToString(weiboID));
                            n++;
                        }
                        if (chnlArrayStr == "")
                        {
                            // If every element formatted to empty text, null marks that no
                            // accounts were selected.
                            chnlArrayStr = null;
                        }
                    }
                    else
                    {
                        chnlArrayStr = null;
                    }
                }
            }

            bool isChnlArrayStrNotNull = !StringHelper.IsNullOrDBEmptyOrBlank(chnlArrayStr);
            // Both group comparisons are case-sensitive.
            bool isNewAccountGroup = isGroupAllType == false && chnlUserGroup == "newjurisdiction";

            bool isOldAccountGroup = isGroupAllType == false && chnlUserGroup == "oldjurisdiction";

            bool isChannelVideoTypeYourself = isChnlVideoTypeNotNull && string.Equals(chnlVideoType, "Yourself");
            if (isChannelVideoTypeYourself)//自己发布
            {
                // The login name has its quotes doubled, and null is treated as empty text.
                wheresb.Append("weiboID in(SELECT retweetID as weiboID FROM  RESUT where execution = 'transfer' and operator = '" + (PublicData.LoginName ?? string.Empty).Replace("'", "''") + "') AND     ");
            }

            if (isChannelCBListChecked)//过滤客户
            {
                if (isChlCarRelatedStateTrue)
                {
                    // Each comma-separated owner ID is trimmed and formatted, so "5, x" becomes
                    // "(5,'x')".
                    chnlCarId = "(" + string.Join(",", chnlCarId.Split(',').Select(id => ToSqlInValue(id.Trim())).ToArray()) + ")";
                    wheresb.Append("ownerID not in " + chnlCarId + " AND     ");
                }
            }

            // The new group filters by the listed accounts; the old group only filters on the
            // isOld column.
            if (isNewAccountGroup == true && isChnlArrayStrNotNull == true)//判断新账号分组且已选账号
            {
                wheresb.Append("weiboUser in (" + chnlArrayStr + ") AND     ");
            }
            else if (isOldAccountGroup == true && isChnlArrayStrNotNull == true)
            {
                wheresb.Append("isOld = '1' AND     ");
            }

            //添加时间
            if (beginDateNotNullOrEmpty)
            {
                // The DateTime is written with its current-culture ToString form inside quotes.
                wheresb.Append("postDate >= '" + time1 + "'   AND     ");
            }
            if (endDateNotNullOrEmpty)
            {
                wheresb.Append("postDate <= '" + time2 + "'   AND     ");
            }
            //贴片播放量左区间
            if (minPlayValueNotNull)
            {
                // The integer is appended as-is, so 1500 gives " tuiFanPlayValue >= 1500   and
                // ".
                wheresb.Append(" tuiFanPlayValue >= " + minPlayValue + "   and     ");
            }
            //贴片播放量右区间
            if (maxPlayValueNotNull)
            {
                wheresb.Append(" tuiFanPlayValue <= " + maxPlayValue + "   and     ");
            }

            // The multi-choice like-clauses are added last and carry no trailing connector.
            if (isSerialMultiChoiceNotNull && isChlCarSerialTrue)
            {
                int sSerialMoreCount = System.Linq.Enumerable.Count(chnlCarSerialMore);
                if (sSerialMoreCount > 0)
                {
                    wheresb.Append(" and (" + cljhsb.ToString() + ")    ");
                }
            }

            // Fixed column list for the pager; timeDiff is computed as the days from postDate to
            // now.
            const string fieldString = "[execution],[isRetweet],isNotSendRetweet,isOld,stateRetweet,state,weiboLocalID,weiboHeadImageURL,weiboID,weiboUser,weiboIDCheck,modelID,modelText,DATEDIFF(DAY,postDate,GETDATE()) AS timeDiff,postDate,LocalPath,weiboSender,playCount,repostCount,commentCount,favoriteCount,retweetText,realTime,realReposts_count,realComments_count,chlSecondPublishTime,chlSecondPublishCarStateType,chlSecondPublishCarSerial,tuiFanPlayValue,chlJHRemark,chlPublishPriority,chlSecondPublishIsCar,tuiFanUserName,ownerName,OwnerType,forwardWeiboID,forwardScreenName";

            string whereString = wheresb.ToString();
            // These three checks run in order on the same string. For example, " tuiFanPlayValue
            // <= 10   and     " matches only the third check case-insensitively, and 9 characters
            // are removed, leaving one trailing space.
            if (whereString.EndsWith("AND    ", StringComparison.OrdinalIgnoreCase)) { whereString = whereString.Remove(whereString.Length - 7, 7); }
            if (whereString.EndsWith("  AND  ", StringComparison.OrdinalIgnoreCase)) { whereString = whereString.Remove(whereString.Length - 7, 7); }
            if (whereString.EndsWith("  AND     ", StringComparison.OrdinalIgnoreCase)) { whereString = whereString.Remove(whereString.Length - 9, 9); }
            // The square brackets around the filter form the condition string that both data
            // layers receive.
            string strSql = "[" + whereString + "]";
            // When the filter string equals [''], the default filter keeps sent, non-retweet rows,
            // or transfer rows when execution is "transfer".
            if (strSql == "['']")
            {
                whereString = " [execution] = 'send' and [isRetweet] = 0 ";
                strSql = "[" + whereString + "]";
                if (execution == "transfer")
                {
                    whereString = " [execution] = 'transfer'   ";
                    strSql = "[" + whereString + "]";
                }
            }
            string tablename = "Result";
            // OldResult is read only when at least one date bound is given and isOld is exactly
            // "true".
            if ((beginDateNotNullOrEmpty || endDateNotNullOrEmpty) && string.Equals(isOld, "true"))
            {
                tablename = "OldResult";
            }
            // This comparison is case-sensitive, so only "oldJurisdiction" reaches the backup
            // lookup, which is ordered by weiboID descending.
            if (chnlUserGroup == "oldJurisdiction")//老用户
            {
                DataSet oldtempDS = OldResultDal.GetBackUp(strSql, " weiboID desc ");
                if (oldtempDS.Tables[0] != null)
                {
                    // A DataTable can belong to only one DataSet, so adding the table itself would
                    // throw ArgumentException; a copy is added instead.
                    retDs.Tables.Add(oldtempDS.Tables[0].Copy());
                }
            }
            else
            {
                DataAccessSqlite dax = new DataAccessSqlite();
                int countTemp = 0;
                // Paging arguments 0 and 10000000 are passed with descending weiboID order; the
                // count written to countTemp is not used afterwards.
                DataTable dtTemp = dax.GetPager(strSql, fieldString, 0, 10000000, out countTemp, tablename, " weiboID desc");

                if (dtTemp != null)
                {
                    DataTable dt1Temp = null;

                    // 分分组账号的时候，只查询当前的账号
                    if (isNewAccountGroup == true && isChnlArrayStrNotNull == true)//判断新账号分组且已选账号
                    {
                        // A second query runs only for a new-account group with selected accounts
                        // and the "Yourself" flag; otherwise dt1Temp stays null and nothing is
                        // merged.
                        strSql = "[" + whereString + "]" + "weiboUser in (" + chnlArrayStr + ")";

                        if (strSql != "['']")
                        {
                            strSql += " and ";
                        }

                        if (isChannelVideoTypeYourself)//自己发布
                        {
                            strSql += " weiboID in (SELECT retweetID as weiboID FROM  RESUT where execution = 'transfer' and operator = '" + (PublicData.LoginName ?? string.Empty).Replace("'", "''") + "') ";
                            countTemp = 0;
                            dt1Temp = dax.GetPager(strSql, fieldString, 0, 10000000, out countTemp, tablename, " weiboID desc");
                        }
                    }

                    if (dt1Temp != null)
                    {
                        // Merge adds the second query's rows into the first table before it is
                        // copied out.
                        dtTemp.Merge(dt1Temp);
                    }

                    // The copy gives retDs its own table, separate from dtTemp.
                    retDs.Tables.Add(dtTemp.Copy());
                }
            }
            return retDs;
        }

        /// <summary>
        /// Formats one value for an IN list. Null or empty gives empty text, and integers are
        /// written unquoted in invariant form, so "007" becomes 7. Any other value is quoted with
        /// its quotes doubled, so "a'b" becomes 'a''b'.
        /// </summary>
        private static string ToSqlInValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            long number;
            if (long.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "'" + value.Replace("'", "''") + "'";
        }
    }
}

/*
 * Builds a filter text fragment for message-count queries from the shared static
 * WHToolCore.AppModels.SystemConfig.FinnalFilter settings, so that object must be filled in before
 * the call, since the method takes no parameters. Each active criterion bumps one local counter,
 * and most criteria append their text only while that counter is at most four. The last four
 * criteria append without that cap. When the app name is empty but more than four criteria were
 * active, everything built so far is discarded and replaced. The status-kind clause driven by iTwo
 * is appended outside the counter entirely.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Common
{
    public static partial class PublicClass
    {
        /// <summary>
        /// [前端] 生成查询普通/管理员消息数量搜索条件SQL语句
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSerachFilterInstruction()
        {
            // Holds the fragment as it is built; every branch below appends to it in the fixed
            // order of the checks, so reordering the checks changes the order of the output text.
            StringBuilder sqlStr = new StringBuilder();
            // Counts active criteria, including ones past the cap whose text was not appended; the
            // final check compares it against 4. Example: with iLevel 1, iOne 3, iMinCount 10, and
            // sTime and sSender set, i reaches 5 at sSender, so sSender's text is skipped.
            int i = 0;

            // A nonzero level counts as one criterion whether it is 1 or any other value; only the
            // appended literal differs between the two branches.
            if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iLevel != 0)
            {
                if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iLevel == 1)
                {
                    i++;
                    if (i <= 4)
                    {
                        sqlStr.Append("");
                    }
                }
                else
                {
                    i++;
                    if (i <= 4)
                    {
                        sqlStr.Append("");
                    }
                }
            }

            // iOne picks a single branch: 9, 5, 6 and 7 each have their own, any other value
            // counts once, and -1 or 0 add nothing and leave i unchanged. Where text is appended,
            // the iOne value itself is concatenated into it.
            if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne == 9)
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne + "");
                }
            }
            else if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne == 5)
            {
                // For kind 5 this calls ChatKindMsgCount for kinds 5 and 6, each with fresh zeroed
                // counters passed by ref. Kind 6 below pairs 6 with 7, and kind 7 calls it only
                // for itself. These calls run even when the cap blocks the append.
                int normalCount = 0;
                int adminCount = 0;
                ChatKindMsgCount(5, ref normalCount, ref adminCount);
                int otherNormalCount = 0;
                int otherAdminCount = 0;
                ChatKindMsgCount(6, ref otherNormalCount, ref otherAdminCount);
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne + "");
                }
            }
            else if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne == 6)
            {
                int normalCount = 0;
                int adminCount = 0;
                ChatKindMsgCount(6, ref normalCount, ref adminCount);
                int otherNormalCount = 0;
                int otherAdminCount = 0;
                ChatKindMsgCount(7, ref otherNormalCount, ref otherAdminCount);
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne + "");
                }
            }
            else if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne == 7)
            {
                int normalCount = 0;
                int adminCount = 0;
                ChatKindMsgCount(7, ref normalCount, ref adminCount);
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne + "");
                }
            }
            else if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne != -1 && WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne != 0)
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne + "");
                }
            }

            // The iTwo clause is skipped when iOne is 9. iTwo 1 restricts status to 1 or 10, iTwo
            // 2 restricts it to 2, and other values add nothing. This clause does not bump i, so
            // it is appended even after four criteria, though the final clear can still wipe it.
            if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iOne != 9)
            {
                if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iTwo == 1)
                {
                    sqlStr.Append(" and status in (1,10) ");
                }
                else if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iTwo == 2)
                {
                    sqlStr.Append(" and status in (2) ");
                }
            }

            // Counts are treated as set only when positive, so 0 or a negative value means no
            // lower or upper bound and does not use up one of the four slots.
            if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iMinCount > 0)
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iMinCount + "");
                }
            }

            if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iMaxCount > 0)
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iMaxCount + "");
                }
            }

            // String criteria from here on count when neither null nor empty; whitespace-only text
            // still counts and uses a slot.
            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sTime))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sTime + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sOtherTime))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sOtherTime + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.StrText))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.StrText + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sKeyWord)) //违规词
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sKeyWord + "");
                }
            }

            // Like sType below, a non-empty sStatus counts exactly once whichever inner branch
            // runs.
            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sStatus))
            {
                if (WHToolCore.AppModels.SystemConfig.FinnalFilter.sStatus == "")
                {
                    i++;
                    if (i <= 4)
                    {
                        sqlStr.Append("");
                    }
                }
                else
                {
                    i++;
                    if (i <= 4)
                    {
                        sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sStatus + "");
                    }
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sStatusName))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sStatus + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sSender))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sSender + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sType))
            {
                if (WHToolCore.AppModels.SystemConfig.FinnalFilter.sType == "")
                {
                    i++;
                    if (i <= 4)
                    {
                        sqlStr.Append("");
                    }
                }
                else
                {
                    i++;
                    if (i <= 4)
                    {
                        sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sType + "");
                    }
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sGroupName))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sGroupName + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sNickName))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sNickName + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sRemark))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sRemark + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sContent))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sContent + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sFileName))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sFileName + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sLinkTitle))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sLinkUrl + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sCardName))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sCardName + "");
                }
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sLocation))
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sLocation + "");
                }
            }

            // Unlike the count fields, iStatus counts from 0 upward, so 0 is an active criterion;
            // -1 or lower means no status filter.
            if (WHToolCore.AppModels.SystemConfig.FinnalFilter.iStatus > -1)
            {
                i++;
                if (i <= 4)
                {
                    sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.iStatus + "");
                }
            }

            // From here on, the four criteria append without checking i <= 4, so their text lands
            // even when earlier criteria were dropped for exceeding the cap. Each still bumps i,
            // which feeds the final check.
            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sAmount))
            {
                i++;
                sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sAmount + "");
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sTransferNote))
            {
                i++;
                sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sTransferNote + "");
            }

            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sRedPacketNote))
            {
                i++;
                sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sRedPacketNote + "");
            }

            // A non-empty app name is appended and also skips the reset below, so an over-cap
            // result is kept as built, including any uncapped text after the first four criteria.
            if (!string.IsNullOrEmpty(WHToolCore.AppModels.SystemConfig.FinnalFilter.sAppName))
            {
                i++;
                sqlStr.Append("" + WHToolCore.AppModels.SystemConfig.FinnalFilter.sAppName + "");
            }
            else if (i > 4)
            {
                // Reached only with an empty app name and more than four counted criteria.
                // Continuing the example above with sAmount also set, i ends at 6, so the level,
                // iOne, minimum count, time and amount text are all cleared and replaced by this
                // single literal.
                sqlStr.Clear();
                sqlStr.Append("");
            }

            // If no criterion was active and iTwo added nothing, the builder was never appended to
            // and the result is an empty string.
            return sqlStr.ToString();
        }
    }
}

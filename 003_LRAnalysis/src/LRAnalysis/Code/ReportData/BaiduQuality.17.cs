/*
 * Reads per-operator quality rows for a date range from the local SQLite database and turns them
 * into a JSON string of daily counts per operator. The method queries BaiduQualityAllOperator and
 * keeps each row that has a parseable date in a list. It also adds every row's figures into
 * per-operator totals held in a dictionary, then orders the operator names descending. It then
 * walks every calendar day of the range and, for the first ten operators in that order, reads that
 * day's TotalNum, writing 0 when no row matches. The JSON text is built by hand with StringBuilder
 * rather than serialized.
 */
using LRAnalysis.Code.DBModel;
using LRAnalysis.Code.Helper;
using LRAnalysis.Code.Neuromancer;
using LRAnalysis.Code.Neuromancer.MVCSupport;
using LRAnalysis.Code.Neuromancer.VisualControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// 获得指定时间段全运营商
        /// </summary>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtEnd">结束时间</param>
        /// <param name="worker">后台工作模块</param>
        /// <returns>全运营商</returns>
        public string GetBaiduQualityAllOperatorJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Holds the per-operator totals after sorting; its order decides both the listOrder
            // array and which ten operators appear for each day.
            List<BaiduQualityAllOperatorAll> listOrder = new List<BaiduQualityAllOperatorAll>();
            StringBuilder sbSql = new StringBuilder();
            // Both bounds are inclusive in the query below; the parameters are not swapped when
            // dtStart is after dtEnd, so a reversed range returns no rows even though the day list
            // further down still covers it.
            SQLiteParameter[] slParameter = new SQLiteParameter[]{new SQLiteParameter("@DBeginDate", DbType.Date),
                                                                       new SQLiteParameter("@DEndDate", DbType.Date)};
            sbSql.Append("select a.* from BaiduQualityAllOperator as a where 1=1 ");
            sbSql.Append(" and a.DPartDate>=@DBeginDate");
            sbSql.Append(" and a.DPartDate<=@DEndDate");

            slParameter[0].Value = dtStart;
            slParameter[1].Value = dtEnd;

            //记录查询的账户和结果
            Dictionary<string, BaiduQualityAllOperatorAll> dic =
                new Dictionary<string, BaiduQualityAllOperatorAll>();
            // Only rows whose DPartDate parsed go here; this list is what the per-day lookup
            // searches, while the dictionary above receives every row with a name.
            List<BaiduQualityAllOperator> listReader = new List<BaiduQualityAllOperator>();

            #region

            // Any failure while opening or reading is logged and swallowed, so the JSON is still
            // built from whatever rows were read before the error, possibly none.
            try
            {
                // The path is passed through IPHelper.sql_clr before the connection uses it.
                string conn = @"Data Source=" + Path.Combine(FileSystemHelper.GetPath("server", "LR.db"));
                using (SQLiteConnection sqlCon = new SQLiteConnection(IPHelper.sql_clr(conn)))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        sqlCmd.CommandText = sbSql.ToString();
                        sqlCmd.CommandType = CommandType.Text;
                        foreach (var item in slParameter)
                        {
                            sqlCmd.Parameters.Add(item);
                        }
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader() as SQLiteDataReader)
                        {
                            string strName;
                            string strDate;
                            DateTime dtPartDate;
                            decimal dCostTime, dCompositionRate, dRecord, dFailRecord, dSuccessRate,
                                dArrive30ms, dArrive30msRate, dArrive50msRate, dArrive100ms, dArrive100msRate,
                                dReplyMoreContactScore, dReplyInvalidScore, dReplySatisfiedScore;
                            int nTotalNum;
                            while (reader.Read())
                            {
                                strName = reader["FOperatorFirst"].ToString();
                                // A NULL column reads as DBNull, whose ToString is empty, so both
                                // missing and blank operator names are skipped here and never
                                // reach the list or the totals.
                                if (strName == null || strName.Trim().Length == 0)
                                {
                                    continue;
                                }

                                // A failed TryParse sets the out value to 0, so an unreadable or
                                // NULL figure counts as zero in both the row object and the
                                // operator totals.
                                decimal.TryParse(reader["FCostTime"].ToString(), out dCostTime);

                                decimal.TryParse(reader["FCompositionRate"].ToString(), out dCompositionRate);


                                decimal.TryParse(reader["FRecord"].ToString(), out dRecord);
                                decimal.TryParse(reader["FFailRecord"].ToString(), out dFailRecord);
                                decimal.TryParse(reader["FSuccessRate"].ToString(), out dSuccessRate);
                                decimal.TryParse(reader["FArrive30ms"].ToString(), out dArrive30ms);
                                decimal.TryParse(reader["FArrive30msRate"].ToString(), out dArrive30msRate);
                                decimal.TryParse(reader["FArrive50msRate"].ToString(), out dArrive50msRate);
                                decimal.TryParse(reader["FArrive100ms"].ToString(), out dArrive100ms);
                                decimal.TryParse(reader["FArrive100msRate"].ToString(), out dArrive100msRate);
                                // The three FArrive150ms/150msRate/200ms columns are stored into
                                // the ReplyMoreContactScore, ReplyInvalidScore and
                                // ReplySatisfiedScore properties, and the totals below use the
                                // same mapping.
                                decimal.TryParse(reader["FArrive150ms"].ToString(), out dReplyMoreContactScore);
                                decimal.TryParse(reader["FArrive150msRate"].ToString(), out dReplyInvalidScore);
                                decimal.TryParse(reader["FArrive200ms"].ToString(), out dReplySatisfiedScore);
                                // FCalOrder becomes TotalNum, the only figure that appears in the
                                // returned JSON.
                                int.TryParse(reader["FCalOrder"].ToString(), out nTotalNum);

                                strDate = reader["DPartDate"].ToString();
                                // Reset on each row because a failed TryParse would otherwise
                                // leave the previous row's date; MinValue then marks the row as
                                // undated.
                                dtPartDate = DateTime.MinValue;
                                if (strDate.Length > 0)
                                {
                                    DateTime.TryParse(strDate, out dtPartDate);
                                }

                                // Undated rows are left out of the list, so they can never match a
                                // day below, but they still add to the operator totals.
                                if (dtPartDate != DateTime.MinValue)
                                {
                                    BaiduQualityAllOperator baiduQualityAllOperator =
                                    new BaiduQualityAllOperator();
                                    baiduQualityAllOperator.DPartDate = dtPartDate;
                                    baiduQualityAllOperator.FOperatorFirst = strName;
                                    baiduQualityAllOperator.FCostTime = dCostTime;
                                    baiduQualityAllOperator.FCompositionRate = dCompositionRate;
                                    baiduQualityAllOperator.FRecord = dRecord;
                                    baiduQualityAllOperator.FFailRecord = dFailRecord;
                                    baiduQualityAllOperator.FSuccessRate = dSuccessRate;
                                    baiduQualityAllOperator.FArrive30ms = dArrive30ms;
                                    baiduQualityAllOperator.FArrive30msRate = dArrive30msRate;
                                    baiduQualityAllOperator.FArrive50msRate = dArrive50msRate;
                                    baiduQualityAllOperator.FArrive100ms = dArrive100ms;
                                    baiduQualityAllOperator.FArrive100msRate = dArrive100msRate;
                                    baiduQualityAllOperator.ReplyMoreContactScore = dReplyMoreContactScore;
                                    baiduQualityAllOperator.ReplyInvalidScore = dReplyInvalidScore;
                                    baiduQualityAllOperator.ReplySatisfiedScore = dReplySatisfiedScore;
                                    baiduQualityAllOperator.TotalNum = nTotalNum;
                                    listReader.Add(baiduQualityAllOperator);
                                }

                                // The first row for a name creates its totals entry; later rows
                                // for the same name add to it, so duplicates across days are
                                // summed, not replaced.
                                if (!dic.ContainsKey(strName))
                                {
                                    dic.Add(strName, new BaiduQualityAllOperatorAll() { OperatorName = strName });

                                }
                                dic[strName].FCostTime += dCostTime;
                                dic[strName].FCompositionRate += dCompositionRate;
                                dic[strName].FRecord += dRecord;
                                dic[strName].FFailRecord += dFailRecord;
                                dic[strName].FSuccessRate += dSuccessRate;
                                dic[strName].FArrive30ms += dArrive30ms;
                                dic[strName].FArrive30msRate += dArrive30msRate;
                                dic[strName].FArrive50msRate += dArrive50msRate;
                                dic[strName].FArrive100ms += dArrive100ms;
                                dic[strName].FArrive100msRate += dArrive100msRate;
                                dic[strName].ReplyMoreContactScore += dReplyMoreContactScore;
                                dic[strName].ReplyInvalidScore += dReplyInvalidScore;
                                dic[strName].ReplySatisfiedScore += dReplySatisfiedScore;
                                dic[strName].TotalNum += nTotalNum;
                            }
                            reader.Close();
                        }
                    }
                    sqlCon.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("操作数据库出错：\t\n" + ex.ToString());
            }
            #endregion
            // Sorting uses the default string comparer in descending order, for example names "A",
            // "C", "B" give C, B, A.
            listOrder = dic.Values.ToList().OrderByDescending(x => x.OperatorName).ToList();
            // Lists every operator found, not just the ten used per day; names are quoted but not
            // escaped.
            string strOrder = string.Join(",", listOrder.Select(x => "\"" + x.OperatorName + "\""));

            // Builds the inclusive list of calendar days between the two arguments, whatever their
            // order.
            List<DateTime> listDate =
                 new Func<DateTime, DateTime, List<DateTime>>((dtOne, dtTwo) =>
                 {
                     List<DateTime> list = new List<DateTime>();
                     int i = 0;
                     // Formatting to a date string and parsing it back drops the time of day, so
                     // each entry is midnight and can equal a stored DPartDate exactly.
                     DateTime dtBegin = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                     DateTime dtFinish = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));

                     // Reversed arguments are swapped, so an end two days before the start still
                     // yields three days, beginning at the earlier one.
                     if (dtBegin > dtFinish)
                     {
                         DateTime dt = dtBegin;
                         dtBegin = dtFinish;
                         dtFinish = dt;
                     }
                     // Steps one day at a time and includes the final day, so equal start and end
                     // give a single entry.
                     for (; dtFinish >= dtBegin; dtBegin = dtBegin.AddDays(1))
                     {
                         i++;
                         if (!list.Contains(dtBegin))
                         {
                             list.Add(dtBegin);
                         }
                     };
                     return list;
                 })(dtStart, dtEnd);

            StringBuilder stRet = new StringBuilder();

            // Every day gets an object even when no operator has data, giving "item":[] when the
            // operator list is empty.
            foreach (DateTime day in listDate)
            {
                stRet.Append("{");
                stRet.Append("\"dateTime\":\"" + day.ToString("yyyy-MM-dd") + "\",\"item\":[");
                StringBuilder item = new StringBuilder();
                string operatorName;
                // Caps each day at the first ten operators of the descending order; the same ten
                // are used for every day.
                for (int i = 0; i < listOrder.Count && i < 10; i++)
                {
                    operatorName = listOrder[i].OperatorName;
                    int nTotal = 0;
                    // Matching needs exact DateTime equality with the midnight day, so a stored
                    // date with a time part never matches; if several rows match, Find returns the
                    // first in read order.
                    if (listReader.Any(x => x.FOperatorFirst == operatorName && x.DPartDate == day))
                    {
                        nTotal = listReader.Find(x => x.FOperatorFirst == operatorName && x.DPartDate == day).TotalNum;
                    }
                    // TotalNum is written as a JSON string, for example
                    // {"FOperatorFirst":"B","TotalNum":"3"}, and a day without a row writes "0".
                    item.Append("{\"FOperatorFirst\":\"" + operatorName + "\",\"TotalNum\":\"" + nTotal.ToString() + "\"},");
                }
                // Drops the trailing comma left after the last item; an empty builder is left
                // untouched.
                if (item.Length > 0)
                {
                    item.Remove(item.Length - 1, 1);
                }
                stRet.Append(item.ToString());
                stRet.Append("]},");
            }
            // Same trailing-comma removal for the list of day objects; with no days the array
            // stays empty.
            if (stRet.Length > 0)
            {
                stRet.Remove(stRet.Length - 1, 1);
            }
            // The result has the shape
            // {"listOrder":[names],"listRet":[{"dateTime":"yyyy-MM-dd","item":[...]}, ...]}.
            string strRet = "{\"listOrder\":[" + strOrder + "],\"listRet\":[" + stRet.ToString() + "]}";
            return strRet;
        }


    }
}

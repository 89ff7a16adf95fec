/*
 * Expands a start and end date, given as JSON with "synstarttime" and "synendtime", into a
 * comma-separated list of every yyyy-MM month from the start month to the end month inclusive.
 * Days are ignored: only the first four characters (year) and characters 5–6 (month) of each date
 * are read. Dates in the same year use a simple month loop. Dates in different years count the
 * months between them and map each running month number back to a year and a month. Any failure is
 * logged and yields an empty string.
 */
using System;
using Newtonsoft.Json.Linq;

namespace TalleRel.Common
{
    class DateTimeDispose
    {
        //计算开始日期到结束日期之间的所有月份，格式为 yyyy-MM,
        public static string ComputationMonthTime(object para)
        {
            string strDate = "";
            try
            {
                JObject json = JObject.Parse((string)para);
                //获取开始日期
                string  synstarttime = json["synstarttime"].ToString();//2021-08-01
                //获取结束日期
               string synendtime = json["synendtime"].ToString();//2021-08-03
                // The fixed offsets assume the date starts with yyyy-MM; a shorter string throws
                // ArgumentOutOfRangeException, which the catch handles.
                string year1 = synstarttime.Substring(0, 4);
                string month1 = synstarttime.Substring(5, 2);
                string year2 = synendtime.Substring(0, 4);
                string month2 = synendtime.Substring(5, 2);
                int yearbetween = Convert.ToInt32(year2) - Convert.ToInt32(year1);
                //日期跨年
                if(yearbetween!=0)
                {
                    // Example: 2021-11 to 2022-02 gives 2 + 12*1 - 11 = 3, so the loop runs for i
                    // = 0..3 (running months 11, 12, 13, 14).
                    int yuemos = Convert.ToInt32(month2) + 12 * yearbetween - Convert.ToInt32(month1);//相差的月数
                    for (int i = 0; i <= yuemos;i++)
                    {
                        string month = "";
                        string yuemo = "";
                        string year = "";
                        int totalmonth = Convert.ToInt32(month1) + i;
                        int addyear = 0;
                        if (totalmonth > 12)
                        {
                            // Running month 13 gives addyear 1 and month 13 - 12 = 1, so the
                            // result is 2022-01.
                            addyear = totalmonth / 12;
                        }
                        int yearnum = Convert.ToInt32(year1) + addyear;
                        year = yearnum.ToString();
                        // Multiples of 12 are December. A value such as 24 gives addyear 2, which
                        // is one year too far, so the year is reduced by one. At exactly 12,
                        // addyear is 0 and no reduction happens.
                        if (totalmonth % 12 == 0)
                        {
                            month = "12";
                            if (addyear > 0)
                            {
                                yearnum = Convert.ToInt32(year) - 1;
                                year = yearnum.ToString();
                            }
                        }
                        else
                        {
                            int monthnum = totalmonth - 12 * addyear;
                            month = monthnum.ToString();
                        }
                        if (month.Length == 1)
                        {
                            month = "0" + month;
                        }
                        yuemo = year + "-" + month;
                        strDate = strDate + yuemo + ",";
                    }
                }
                else
                {
                    //日期是同一年
                    int yearbetweenmonth =  Convert.ToInt32(month2)-Convert.ToInt32(month1);
                    // If the end month comes before the start month in the same year, the count is
                    // negative, the loop never runs and the result is empty.
                    for(int i=0;i<= yearbetweenmonth;i++)
                    {
                        int toonmonth = Convert.ToInt32(month1) + i;
                        string month = toonmonth.ToString();
                        if (month.Length == 1)
                        {
                            month = "0" + month;
                        }
                        string yuemo = year1 + "-" + month;
                        strDate = strDate + yuemo + ",";
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Every conversion that can throw runs before the first month is appended, so the
                // string returned here is empty.
                MyDebug.debug("ComputationMonthTime error:" + ex.Message);
            }

            // Each month is followed by a comma, including the last one, e.g. "2021-08,2021-09,".
            return strDate;
        }
    }
}

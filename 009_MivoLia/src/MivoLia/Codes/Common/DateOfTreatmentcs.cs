/*
 * Computes the whole-month distance between two dates from their year and month fields alone,
 * ignoring days and time.
 */
using System;

namespace MivoLia.Codes.Common
{
    class DateOfTreatmentcs
    {
        /// <summary>
        /// 获取时间间隔的月份数
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static int GetMonth(DateTime startTime, DateTime endTime)
        {
            try
            {
                int yearOld = startTime.Year;
                int yearnew = 1;
                int monthold = 0;
                int monthnew = 0;
                int M;//定义返回的月份，

                yearOld = startTime.Year;
                yearnew = endTime.Year;
                monthold = startTime.Month;
                monthnew = endTime.Month;
                // Example: start in month 11 of some year and end in month 1 of the next gives
                // 12*1 + (1-11) = 2; the result is negative when endTime's month lies before
                // startTime's.
                M = (12 * (yearnew - yearOld) + (monthnew - monthold));

                return M;
            }
            catch (Exception e)
            {
                // The failure is logged and then rethrown, so callers still see the exception.
                ErrorLog.AddErrorLog(e, "获取时间间隔的月份数异常");
                throw;
            }
        }
    }
}

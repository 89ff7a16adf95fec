/*
 * Parses a JSON string whose "innings_date" and "classification" values are read as start and end
 * dates, and lists each month from start to end inclusive as year, separator, two-digit month and
 * "月", joined with nothing between entries. Years and months are cut out by position, so both
 * values need the form "yyyy?MM". Any failure is logged and the text built so far is returned.
 */
using Newtonsoft.Json.Linq;
using System;

namespace DateSpans
{
    internal class MonthSpanCalculator
    {
        public static string BuildMonthSpan(object e)
        {
            // Stays empty when the end month comes before the start month, because the loop count
            // goes negative.
            string t = "";
            try
            {
                JObject o = JObject.Parse((string)e);

                string s = o["innings_date"].ToString();
                string r = s.Substring(0, 4);
                string a = s.Substring(5, 2);
                string m = o["classification"].ToString();
                string f = m.Substring(0, 4);
                string g = m.Substring(5, 2);
                int h = Convert.ToInt32(f) - Convert.ToInt32(r);
                string sep = (string)App.Hashing.CryptoHelper.DecryptString(10408);
                if (h == 0)
                {
                    int i = Convert.ToInt32(g) - Convert.ToInt32(a);
                    for (int k = 0; k <= i; k++)
                    {
                        string b = (Convert.ToInt32(a) + k).ToString();
                        if (b.Length == 1)
                        {
                            b = "0" + b;
                        }
                        t += r + sep + b + "月";
                    }
                }
                else
                {
                    // Example: start 2023-11 and end 2024-02 give i = 2 + 12 - 11 = 3, so four
                    // months.
                    int i = (Convert.ToInt32(g) + (12 * h)) - Convert.ToInt32(a);
                    for (int k = 0; k <= i; k++)
                    {
                        int l = Convert.ToInt32(a) + k;
                        int j = 0;
                        // An l of 13 gives j = 1, which is January of the next year, while an l of
                        // 12 keeps j = 0.
                        if (l > 12)
                        {
                            j = l / 12;
                        }
                        string y = (Convert.ToInt32(r) + j).ToString();
                        string b;
                        if (l % 12 != 0)
                        {
                            b = (l - (12 * j)).ToString();
                        }
                        else
                        {
                            b = "12";
                            // An l of 24 gives j = 2, but it means December of year r + 1, so the
                            // year steps back by one.
                            if (j > 0)
                            {
                                y = (Convert.ToInt32(y) - 1).ToString();
                            }
                        }
                        if (b.Length == 1)
                        {
                            b = "0" + b;
                        }
                        t += y + sep + b + "月";
                    }
                }
            }
            catch (Exception x)
            {
                TalleRel.Common.MyDebug.debug("ゲームデータ取得失敗" + x.Message);
            }
            return t;
        }
        public MonthSpanCalculator()
        {
        }
    }
}

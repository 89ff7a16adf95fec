/*
 * Turns a permission code string into a JSON object by reading its first 37 characters by
 * position, each character becoming the value of a key named after an operatorkind member.
 * GetPurview keeps no state and catches any exception, passing it to MyDeBug.debug with the method
 * name. So callers receive a JObject in every case, which may be empty or only partly filled.
 */
using System;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    /// <summary>
    /// 权限解析助手类
    /// </summary>
    public class PurviewHelper
    {
        /// <summary>
        /// 将权限代码字符串转化为权限对象
        /// </summary>
        /// <param name="strPurview">权限代码</param>
        /// <returns>权限对象</returns>
        public static JObject GetPurview(string strPurview)
        {
            // Created before the try block so it can still be returned when parsing fails; any
            // keys added before the failure stay in the result.
            JObject purview = new JObject();
            try
            {
                if (!string.IsNullOrEmpty(strPurview))
                {
                    // Codes shorter than 37 characters give an empty object, and this bound keeps
                    // every index up to 36 inside the array; characters past index 36 are ignored.
                    if (strPurview.Length >= 37)
                    {
                        char[] strPIn = strPurview.ToCharArray();

                        // The order of these Add calls defines the code format, and keys are not
                        // in numeric order. For a code starting "1011", k1="1", k2="0", k18="1"
                        // and k28="1". Each value is a one-character string, not a number or
                        // boolean.
                        purview.Add(operatorkind.k1.ToString(), strPIn[0].ToString());
                        purview.Add(operatorkind.k2.ToString(), strPIn[1].ToString());
                        purview.Add(operatorkind.k18.ToString(), strPIn[2].ToString());
                        purview.Add(operatorkind.k28.ToString(), strPIn[3].ToString());
                        purview.Add(operatorkind.k30.ToString(), strPIn[4].ToString());
                        purview.Add(operatorkind.k61.ToString(), strPIn[5].ToString());

                        purview.Add(operatorkind.k10.ToString(), strPIn[6].ToString());

                        purview.Add(operatorkind.k11.ToString(), strPIn[7].ToString());
                        purview.Add(operatorkind.k13.ToString(), strPIn[8].ToString());
                        purview.Add(operatorkind.k15.ToString(), strPIn[9].ToString());
                        purview.Add(operatorkind.k17.ToString(), strPIn[10].ToString());

                        purview.Add(operatorkind.k20.ToString(), strPIn[11].ToString());

                        purview.Add(operatorkind.k27.ToString(), strPIn[12].ToString());
                        purview.Add(operatorkind.k29.ToString(), strPIn[13].ToString());

                        purview.Add(operatorkind.k35.ToString(), strPIn[14].ToString());

                        purview.Add(operatorkind.k36.ToString(), strPIn[15].ToString());

                        purview.Add(operatorkind.k37.ToString(), strPIn[16].ToString());

                        purview.Add(operatorkind.k38.ToString(), strPIn[17].ToString());

                        purview.Add(operatorkind.k39.ToString(), strPIn[18].ToString());

                        purview.Add(operatorkind.k43.ToString(), strPIn[19].ToString());

                        purview.Add(operatorkind.k44.ToString(), strPIn[20].ToString());

                        purview.Add(operatorkind.k46.ToString(), strPIn[21].ToString());

                        purview.Add(operatorkind.k49.ToString(), strPIn[22].ToString());

                        purview.Add(operatorkind.k50.ToString(), strPIn[23].ToString());

                        purview.Add(operatorkind.k54.ToString(), strPIn[24].ToString());

                        purview.Add(operatorkind.k55.ToString(), strPIn[25].ToString());

                        purview.Add(operatorkind.k60.ToString(), strPIn[26].ToString());
                        // The keys jump back to lower numbers here: index 27 feeds k4 and index 28
                        // feeds k8, so reordering these lines changes which character each key
                        // reads.
                        purview.Add(operatorkind.k4.ToString(), strPIn[27].ToString());
                        purview.Add(operatorkind.k8.ToString(), strPIn[28].ToString());
                        purview.Add(operatorkind.k12.ToString(), strPIn[29].ToString());
                        purview.Add(operatorkind.k21.ToString(), strPIn[30].ToString());
                        purview.Add(operatorkind.k16.ToString(), strPIn[31].ToString());
                        purview.Add(operatorkind.k24.ToString(), strPIn[32].ToString());
                        purview.Add(operatorkind.k34.ToString(), strPIn[33].ToString());
                        purview.Add(operatorkind.k41.ToString(), strPIn[34].ToString());
                        purview.Add(operatorkind.k58.ToString(), strPIn[35].ToString());

                        // Index 36 is the last position read, which is why the length check
                        // requires at least 37 characters.
                        purview.Add(operatorkind.k63.ToString(), strPIn[36].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // JObject.Add throws on a repeated key, so two members whose ToString gives the
                // same name would end up here.
                MyDeBug.debug("PurviewHelper-GetPurview:" + ex.ToString());
            }
            return purview;
        }
    }
}

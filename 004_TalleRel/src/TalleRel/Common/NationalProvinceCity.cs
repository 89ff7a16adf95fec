/*
 * Translates between region codes and region names using a JSON array of objects with "adcode" and
 * "name" fields. Both methods reread and reparse the file on every call and scan it in order for
 * the first match. Each returns its input unchanged when the file is missing, nothing matches, or
 * any exception occurs.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TalleRel.Common
{
    public class NationalProvinceCity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PlaceName(string pinyin)
        {
            string province = pinyin;
            try
            {
                // The path is relative, so it resolves against the process's current working
                // directory.
                if (!File.Exists("配置文件/Config/NationalMapApi/zh-CN.json"))
                {
                    return pinyin;
                }

                // The file is read with Encoding.Default, so its bytes must be in that encoding
                // for names to compare correctly.
                string data = File.ReadAllText("配置文件/Config/NationalMapApi/zh-CN.json", Encoding.Default);

                JArray jToken = JArray.Parse(data);

                int i = 0;
                while (i < jToken.Count)
                {
                    // Only the input is lower-cased; the stored adcode is compared exactly. An
                    // entry without "adcode" throws here and the input is returned.
                    if (jToken[i]["adcode"].ToString().Equals(pinyin.ToLower()))
                    {
                        province = jToken[i]["name"].ToString();
                        break;
                    }
                    i++;
                }
            }
            catch
            {
            }

            return province;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PlaceNamePinYin(string name)
        {
            try
            {
                if (!File.Exists("配置文件/Config/NationalMapApi/zh-CN.json"))
                {
                    return name;
                }

                string data = File.ReadAllText("配置文件/Config/NationalMapApi/zh-CN.json", Encoding.Default);

                JArray jToken = JArray.Parse(data);

                int i = 0;

                while (i < jToken.Count)
                {
                    // Names are compared exactly, with no case folding, unlike the code lookup
                    // above.
                    if (jToken[i]["name"].ToString().Equals(name))
                    {
                        name = jToken[i]["adcode"].ToString();
                        break;
                    }

                    i++;
                }
            }
            catch
            {

            }

            return name;
        }
    }
}

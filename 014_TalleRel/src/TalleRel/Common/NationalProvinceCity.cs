/*
 * Converts place names between pinyin and display names by reading a JSON array from City.txt
 * under the main source folder and scanning its entries in order. Each call rereads and reparses
 * the file; if the file is missing, parsing throws or nothing matches, the input is returned
 * unchanged.
 */
using LRWarpCore.Common;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
namespace TalleRel.Common
{
    //国家/省份/城市对照
    public class NationalProvinceCity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PlaceName(string pinyin)
        {
            // Starts as the input, so a failed lookup returns the pinyin as given.
            string str = pinyin;

            try
            {
                string path = hard.Path_MainSourceFile + "\\TextFiles\\" + "City.txt";
                if (File.Exists(path))
                {
                    string string_ = File.ReadAllText(path, Encoding.Default);
                    JArray jsonData = JArray.Parse(string_);
                    for (int i = 0; i < jsonData.Count; i++)
                    {
                        // Only the input is lowercased, so input "Xian" matches an entry whose 拼音
                        // is exactly "xian". The first match wins.
                        if (jsonData[i]["拼音"].ToString().Equals(pinyin.ToLower()))
                        {
                            str = jsonData[i]["名称"].ToString();
                            break;
                        }
                    }
                }
            }
            catch { }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PlaceNamePinYin(string name)
        {

            try
            {
                string path = hard.Path_MainSourceFile + "\\TextFiles\\" + "City.txt";
                if (File.Exists(path))
                {
                    string string_ = File.ReadAllText(path, Encoding.Default);
                    JArray jsonData = JArray.Parse(string_);

                    for (int i = 0; i < jsonData.Count; i++)
                    {
                        // Unlike the pinyin lookup, this comparison is exact and case-sensitive.
                        // The first match wins.
                        if (jsonData[i]["名称"].ToString().Equals(name))
                        {
                            name = jsonData[i]["拼音"].ToString();
                            break;
                        }
                    }
                }
            }
            catch { }
            return name;
        }
    }
}

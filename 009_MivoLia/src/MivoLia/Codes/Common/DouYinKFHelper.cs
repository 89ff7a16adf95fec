/*
 * Converts chat text between two forms of Douyin emoticons: bracketed text tokens and HTML img
 * tags whose class names a face key. A static table maps each key to its token. ReplaceHtmlToFace
 * scans img tags, pulls the key out of the class attribute and swaps in the token, and
 * ReplaceFaceToHtml goes the other way, turning each token found into an img tag. Errors in the
 * HTML-to-token direction are logged through ErrorLog, and the input comes back unchanged.
 */
using NPOI.HSSF.Util;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Web;

namespace MivoLia.Codes.Common
{
    public static class DouYinKFHelper
    {
        /// <summary>  
        /// 抖音表情对应符号  
        /// </summary>  
        public static Dictionary<string, string> m_Faces = new Dictionary<string, string>()
        {
            { "dyface1", "[微笑]" },
            { "dyface2", "[爱慕]" },
            { "dyface3", "[发呆]" },
            { "dyface4", "[酷拽]" },
            { "dyface5", "[抠鼻]" },
            { "dyface6", "[流泪]" },
            { "dyface7", "[发怒]" },
            { "dyface8", "[呲牙]" },
            { "dyface9", "[鼾睡]" },
            { "dyface10", "[害羞]" },
            { "dyface11", "[调皮]" },
            { "dyface12", "[晕]" },
            { "dyface13", "[衰]" },
            { "dyface14", "[闭嘴]" },
            { "dyface15", "[机智]" },
            { "dyface16", "[来看我]" },
            { "dyface17", "[灵光一闪]" },

            { "dyface18", "[耶]" },
            { "dyface19", "[捂脸]" },
            { "dyface20", "[打脸]" },
            { "dyface21", "[大笑]" },
            { "dyface22", "[哈欠]" },
            { "dyface23", "[震惊]" },
            { "dyface24", "[送心]" },
            { "dyface25", "[困]" },
            { "dyface26", "[what]" },
            { "dyface27", "[泣不成声]" },
            { "dyface28", "[小鼓掌]" },
            { "dyface29", "[大金牙]" },
            { "dyface30", "[偷笑]" },
            { "dyface31", "[石化]" },
            { "dyface32", "[思考]" },
            { "dyface33", "[吐血]" },
            { "dyface34", "[可怜]" },
            { "dyface35", "[嘘]" },
            { "dyface36", "[撇嘴]" },
            { "dyface37", "[黑线]" },
            { "dyface38", "[笑哭]" },
            { "dyface39", "[雾霾]" },
            { "dyface40", "[奸笑]" },
            { "dyface41", "[得意]" },
            { "dyface42", "[坏笑]" },
            { "dyface43", "[抓狂]" },
            { "dyface44", "[泪奔]" },
            { "dyface45", "[钱]" },
            { "dyface46", "[吻]" },
            { "dyface47", "[恐惧]" },
            { "dyface48", "[笑]" },
            { "dyface49", "[快哭了]" },
            { "dyface50", "[翻白眼]" },
            { "dyface51", "[互粉]" },
            { "dyface52", "[赞]" },
            { "dyface53", "[鼓掌]" },
            { "dyface54", "[祈祷]" },
            { "dyface55", "[kiss]" },
            { "dyface56", "[去污粉]" },
            { "dyface57", "[666]" },
            { "dyface58", "[玫瑰]" },
            { "dyface59", "[胡瓜]" },
            { "dyface60", "[啤酒]" },
            { "dyface61", "[我想静静]" },
            { "dyface62", "[委屈]" },
            { "dyface63", "[舔屏]" },
            { "dyface64", "[鄙视]" },
            { "dyface65", "[飞吻]" },
            { "dyface66", "[再见]" },
            { "dyface67", "[紫薇别走]" },
            { "dyface68", "[听歌]" },
            { "dyface69", "[求抱抱]" },
            { "dyface70", "[绝望的凝视]" },
            { "dyface71", "[不失礼貌的微笑]" },
            { "dyface72", "[吐舌]" },
            { "dyface73", "[呆无辜]" },
            { "dyface74", "[看]" },
            { "dyface75", "[白眼]" },
            { "dyface76", "[熊吉]" },
            { "dyface77", "[骷髅]" },
            { "dyface78", "[黑脸]" },
            { "dyface79", "[吃瓜群众]" },
            { "dyface80", "[绿帽子]" },
            { "dyface81", "[汗]" },
            { "dyface82", "[摸头]" },
            { "dyface83", "[皱眉]" },
            { "dyface84", "[擦汗]" },
            { "dyface85", "[红脸]" },
            { "dyface86", "[尬笑]" },
            { "dyface87", "[做鬼脸]" },
            { "dyface88", "[强]" },
            { "dyface89", "[如花]" },
            { "dyface90", "[吐]" },
            { "dyface91", "[惊喜]" },
            { "dyface92", "[敲打]" },
            { "dyface93", "[奋斗]" },
            { "dyface94", "[吐彩虹]" },
            { "dyface95", "[大哭]" },
            { "dyface96", "[比心]" },
            { "dyface97", "[加油]" },
            { "dyface98", "[碰拳]" },
            { "dyface99", "[ok]" },
            { "dyface100", "[击掌]" },
            { "dyface101", "[左上]" },
            { "dyface102", "[握手]" },
            { "dyface103", "[18禁]" },
            { "dyface104", "[刀]" },
            { "dyface105", "[V5]" },
            { "dyface106", "[给力]" },
            { "dyface107", "[心]" },
            { "dyface108", "[伤心]" },
            { "dyface109", "[屎]" },
            { "dyface110", "[礼物]" },
            { "dyface111", "[蛋糕]" },
            { "dyface112", "[撒花]" },
            { "dyface113", "[不看]" },
            { "dyface114", "[炸弹]" },
            { "dyface115", "[憨笑]" },
            { "dyface116", "[悠闲]" },
            { "dyface117", "[嘿哈]" },
            { "dyface118", "[加好友]" },
            { "dyface119", "[惊讶]" },
            { "dyface120", "[囧]" },
            { "dyface121", "[阴险]" },
            { "dyface122", "[惊恐]" },
            { "dyface123", "[难过]" },
            { "dyface124", "[斜眼]" },
            { "dyface125", "[左哼哼]" },
            { "dyface126", "[右哼哼]" },
            { "dyface127", "[咒骂]" },
            { "dyface128", "[咖啡]" },
            { "dyface129", "[西瓜]" },
            { "dyface130", "[太阳]" },
            { "dyface131", "[月亮]" },
            { "dyface132", "[发]" },
            { "dyface133", "[猪头]" },
            { "dyface134", "[凋谢]" },
            { "dyface135", "[红包]" },
            { "dyface136", "[拳头]" },
            { "dyface137", "[勾引]" },
            { "dyface138", "[胜利]" },
            { "dyface139", "[抱拳]" },
            { "dyface140", "[弱]" },
            { "dyface141", "[左边]" },
            { "dyface142", "[右边]" }
        };


        /// <summary>  
        /// 将字符串中存在的html表情代码格式成抖音网站可用的表情文本  
        /// </summary>  
        /// <param name="txt">要格式化的html代码</param>  
        /// <returns></returns>  
        public static string ReplaceHtmlToFace(string txt)
        {
            string imgString, newText;
            bool result;
            string faceStr;
            try
            {
                // Null or empty input yields an empty string rather than null.
                if (string.IsNullOrEmpty(txt)) return "";
                // Replacements go into a copy while the matches are still taken from the original
                // txt.
                newText = txt;
                // Matches whole img tags that carry a src attribute, allowing optional quotes and
                // whitespace around the equals sign; the entire tag text is what later gets
                // replaced.
                Regex re = new Regex("<img\\b[^<>]*?\\bsrc[\\s\\t\\r\\n]*=[\\s\\t\\r\\n]*[\"']?[\\s\\t\\r\\n]*(?<imgUrl>[^\\s\\t\\r\\n\"'<>]*)[^<>]*?/?[\\s\\t\\r\\n]*>", RegexOptions.IgnoreCase);
                MatchCollection matchs = re.Matches(txt);
                if (matchs.Count > 0)
                {
                    foreach (Match item in matchs)
                    {
                        imgString = item.ToString();
                        // The tag is URL-decoded before it is inspected, so percent-encoded class
                        // text is still recognised; the undecoded match text is what is searched
                        // for in newText.
                        imgString = HttpUtility.UrlDecode(imgString);
                        // Only tags whose text contains "dyface dyface" count as faces; every
                        // other image passes through untouched.
                        result = imgString.Contains("dyface dyface");//是否是有效抖音表情
                        if (result)
                        {
                            // Everything up to and including the last class=" is removed, then the
                            // closing quote-bracket and the "dyface " prefix. For example, <img
                            // class="dyface dyface42"> becomes dyface dyface42">, then dyface
                            // dyface42, then dyface42.
                            faceStr = imgString.Replace(imgString.Substring(0, imgString.LastIndexOf("class=\"") + 7), "").Replace("\">", "").Replace("dyface ", "");//class="dyface dyface42" 获取 dyface42
                            // Every identical copy of this tag is replaced at once. A key missing
                            // from m_Faces throws KeyNotFoundException, which the catch below
                            // handles, so one unrecognised face makes the whole call return the
                            // original text.
                            newText = newText.Replace(item.ToString(), m_Faces[faceStr]);
                        }
                    }
                }
                return newText;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "ReplaceHtmlToWXFace");
                // The unconverted input is returned instead of a partial result, so callers always
                // get usable text.
                return txt;
            }
        }

        /// <summary>  
        /// 将符号格式的字符替换成html表情的字符  
        /// </summary>  
        /// <param name="txt"></param>  
        /// <returns></returns>  
        public static string ReplaceFaceToHtml(string txt)
        {
            bool isEmpty = string.IsNullOrEmpty(txt);
            string newTxt = "";

            // Empty or null input returns an empty string, as ReplaceHtmlToFace does.
            if (isEmpty)
            {
                return newTxt;
            }
            // Each entry's token is replaced everywhere in txt by an img tag that carries the key
            // in its class; for example, "[赞]" becomes an img with class "dyface dyface52".
            foreach (KeyValuePair<string, string> item_str in m_Faces)
            {
                // Skipping tokens that are absent avoids a needless Replace; the result is the
                // same either way.
                if (!txt.Contains(item_str.Value))
                {
                    continue;
                }
                txt = txt.Replace(item_str.Value, "<img src=\"/image/spacer.gif\" class=\"dyface " + item_str.Key + "\" />");//html表情字符替换
            }

            // At this point txt holds every replacement made in the loop.
            newTxt = txt;

            return newTxt;
        }

    }
}

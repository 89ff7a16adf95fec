/*
 * Static string helpers on the shared partial utility class turn raw text into display-ready
 * values, and each one works on its own with no shared state or call order. RemoveHtmlTag strips
 * markup by running a fixed series of regex removals. AnalyzNMAMWuLiaoMsg spots a pipe-delimited
 * tagged message, decodes its JSON payload into a product, coupon or diary model, and renders it
 * through FTS. CheckLngKey folds several input codes into one key for each group.
 */
using HistoryRecord.Model.BaiduNM;
using Newtonsoft.Json;
using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 类别描述：静态公共类
    /// </summary>
    public static partial class PublicClass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatMargin(string text)
        {
            // Null or empty input gives "" rather than a null result.
            if (!text.StrIsNullOrEmpty())
            {
                // The search text and the replacement are built by the same placeholder
                // substitution on the same template.
                return text.Replace(TemplateForTmallDefaultByLike.Replace("[字符]", "50[%]"), TemplateForTmallDefaultByLike.Replace("[字符]", "50[%]"));
            }
            else
            {
                return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveHtmlTag(string msg)
        {
            // The eleven patterns run in this order, and each one sees what the earlier ones left,
            // so moving or removing a step can change what later patterns match. Regex.Replace
            // throws on a null msg, so callers must pass a string.
            msg = Regex.Replace(msg, RemoveHtmlTagNoCommonByLike, string.Empty, RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagFromNoQuotByLike, string.Empty, RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagFromQuotButCommonByLike, string.Empty, RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat1ByLike, string.Empty, RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat2ByLike, "", RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat3ByLike, "", RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat4ByLike, "", RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat5ByLike, "", RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat6ByLike, "", RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat7ByLike, "", RegexOptions.IgnoreCase);
            msg = Regex.Replace(msg, RemoveHtmlTagNOFormat8ByLike, "", RegexOptions.IgnoreCase);
            return msg;
        }

        /// <summary>
        /// An input without the tag comes back unchanged. Tagged input comes back as the rendered
        /// model, or as "" when the type is unknown or the payload can't be parsed. Any exception
        /// also returns the original text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AnalyzNMAMWuLiaoMsg(string text)
        {
            string msg = string.Empty;
            try
            {
                if (!text.StrIsNullOrEmpty() && text.IsContains(AnalyzNMAMWuLiaoMsgTagStrByLike))
                {
                    // For a message like "a|T|P", the split gives the type T at index 1 and the
                    // payload P at index 2. The check below needs at least three fields.
                    var datas = text.Split('|');
                    if (datas != null && datas.Length > 2)
                    {
                        var typeStr = datas[1];
                        if (typeStr == AnalyzNMAMWuLiaoMsgTagStrByBaiduByLike)
                        {
                            // The payload is URL-decoded twice, so percent-escapes left after the
                            // first pass are decoded too.
                            var json = (datas[2].UrlDecode()).UrlDecode();
                            if (!json.StrIsNullOrEmpty())
                            {
                                BaiduNM_ProductData objData = null;
                                try
                                {
                                    // Parse errors are swallowed here, so bad JSON leaves objData
                                    // null and msg stays "".
                                    objData = JsonConvert.DeserializeObject<BaiduNM_ProductData>(json);
                                }
                                catch
                                {
                                }
                                // A model that deserializes but is empty is treated like a failed
                                // parse.
                                if (objData != null && !objData.IsNullOrEmpty())
                                {
                                    msg = FTS(typeStr, objData).ToString();
                                }
                            }
                        }
                        else if (typeStr == AnalyzNMAMWuLiaoMsgTagStrByQuanByLike)
                        {
                            // This branch matches the product branch but deserializes into the
                            // coupon model.
                            var json = (datas[2].UrlDecode()).UrlDecode();
                            if (!json.StrIsNullOrEmpty())
                            {
                                BaiduNM_CouponData objData = null;
                                try
                                {
                                    objData = JsonConvert.DeserializeObject<BaiduNM_CouponData>(json);
                                }
                                catch
                                {
                                }
                                if (objData != null && !objData.IsNullOrEmpty())
                                {
                                    msg = FTS(typeStr, objData).ToString();
                                }
                            }
                        }
                        else if (typeStr == AnalyzNMAMWuLiaoMsgTagStrByJournalByLike)
                        {
                            // This branch matches the product branch but deserializes into the
                            // diary model.
                            var json = (datas[2].UrlDecode()).UrlDecode();
                            if (!json.StrIsNullOrEmpty())
                            {
                                BaiduNM_DiaryBookData objData = null;
                                try
                                {
                                    objData = JsonConvert.DeserializeObject<BaiduNM_DiaryBookData>(json);
                                }
                                catch
                                {
                                }
                                if (objData != null && !objData.IsNullOrEmpty())
                                {
                                    msg = FTS(typeStr, objData).ToString();
                                }
                            }
                        }
                    }
                }
                else msg = text;
            }
            catch
            {
                // Decode or split failures fall back to showing the raw text.
                msg = text;
            }
            return msg;
        }

        /// <summary>
        /// Null becomes "" so callers can concatenate without null checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToObjectString(object obj) =>
            obj == null ? "" : obj.ToString();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CheckLngKey(string lng)
        {
            if (lng != null)
            {
                // Trimming first lets padded input such as " X " match the same group as "X".
                lng = lng.Trim();
            }
            string key;
            // Each group maps to one of its own members, so a key this method returns for the
            // first four groups maps back to itself.
            if (lng == PIS_ByLike || lng == CH_ByLike || lng == SZ_ByLike || lng == IT_ByLike || lng == LW_ByLike)
            {
                key = LW_ByLike;
            }
            else if (lng == GR_ByLike || lng == CE_ByLike || lng == COS_ByLike || lng == MPBH_ByLike || lng == PZ_ByLike)
            {
                key = MPBH_ByLike;
            }
            else if (lng == CZ_ByLike || lng == PriceZdSL_ByLike || lng == TH_ByLike)
            {
                key = PriceZdSL_ByLike;
            }
            else if (lng == PI_ByLike || lng == Pz_ByLike)
            {
                key = PI_ByLike;
            }
            else
            {
                // Any value that matches no group falls through to this default, including null
                // whenever no compared constant is null.
                key = DZY_ByLike;
            }
            return key;
        }
    }
}

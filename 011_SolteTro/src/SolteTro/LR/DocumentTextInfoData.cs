/*
 * Builds complete page strings for the live chat view, the history report views and the HTML
 * export by joining fragments fetched by numeric ID through LookupString with runtime values.
 * Those values are the caller's font name, entries of the font list, the start-up path, the audio
 * identifier, localized domain and session text, chat text and
 * PeldetraManager.peldetraResourceDomain. Most methods first derive rootPath and a tab script
 * chosen by the enum argument, then splice them into one long concatenation, add a tail, and close
 * with a final fragment. Each method loads the font list on its own and keeps nothing between
 * calls. Every method catches any exception and returns what it had built so far.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR
{
    /// <summary>
    /// The class has only static builders and a private lookup helper and no fields, so its methods
    /// can be called in any order and from any caller without setup.
    /// </summary>
    public class DocumentTextInfoData
    {
        /// <summary>
        /// 获取显示【工作交流->实时聊天】的HTML文档的显示信息
        /// </summary>
        public static string GetDocumentTextForShiShiChat(string fontName, CommonEnum.DocumentTextJSChangeTabFuncType changeTabTypeEnum)
        {
            // Starting from the empty string means that a failure before the first assignment
            // below returns an empty string, not null.
            string documentTextValue = string.Empty;

            try
            {
                // The list must hold at least six entries, because indices 0 to 5 are read below.
                // A shorter array throws inside the main concatenation, so that assignment never
                // completes and the method returns the empty string.
                string[] dataArray_Font = BrowserLaunch.AppHelper.LoadFontList();
                // Application.StartupPath is the folder of the running executable. Every directory
                // separator in it is then replaced with a looked-up fragment, and the result is
                // spliced twice into the tab script and once more near the end of the body.
                string rootPath = Application.StartupPath;
                // 去除掉路径中的字符为\的路径
                rootPath = rootPath.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), LookupString(25304));

                // Only V4 and V6 build a script. Any other enum value leaves this empty, and the
                // empty value is still passed through CheckData.Check_String into the page.
                string tabScriptValue = string.Empty;
                if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V4)
                {
                    // Both branches share the leading fragment 845254 and the fragment 571676
                    // between the two copies of rootPath. They differ only in the fragments around
                    // the path: 846080 and 846524 here, 846738 and 847306 for V6.
                    tabScriptValue = LookupString(845254) +
                        LookupString(846080) + rootPath + LookupString(571676) + rootPath + LookupString(846524);
                }
                else if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V6)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846738) + rootPath + LookupString(571676) + rootPath + LookupString(847306);
                }

                // 播放音频标识符
                string playAudioIdentifying = PublicData.Instance.strAudioIdentifying;

                // The whole body is one expression, so the string is assigned only if every lookup
                // and call succeeds. The audio identifier appears twice. The font section pairs
                // fontName with font entries in the order 4, 1, 0, 3, 3, 2, 2, 5, and rootPath
                // appears once more before the chat text.
                documentTextValue = LookupString(847520) + playAudioIdentifying + LookupString(848644) + playAudioIdentifying +
                    LookupString(848906) + LocalizedText.DialogMessages.GetDomainName() + LookupString(13172) +
                    LocalizedText.DialogMessages.GetSessionText() + LookupString(851884) + CheckData.Check_String(tabScriptValue) +
                    LookupString(851896) + fontName + LookupString(13628) + fontName + LookupString(207978) + fontName +
                    LookupString(13774) + fontName + LookupString(13864) + dataArray_Font[4] + LookupString(13922) +
                    fontName + LookupString(13864) + dataArray_Font[1] + LookupString(13992) +
                    fontName + LookupString(13864) + dataArray_Font[0] + LookupString(14054) +
                    fontName + LookupString(13864) + dataArray_Font[3] + LookupString(14120) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14242) +
                    fontName + LookupString(13864) + dataArray_Font[2] + LookupString(14300) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14360) +
                    fontName + LookupString(14188) + dataArray_Font[5] + LookupString(572372) + rootPath +
                    LookupString(852498) + AppLabels.ClientInfoProvider.GetChatText() + LookupString(886924) +
                    PeldetraManager.peldetraResourceDomain + LookupString(890516) + PeldetraManager.peldetraResourceDomain + LookupString(893738);

                // The Chart_Style setting decides the tail. If it differs from the looked-up
                // fragment 6962, one fixed fragment is appended. If it matches, a block naming
                // fontName and font entry 0 twice is appended. An exception here leaves the body
                // already built, so the caller gets a page without tail or closing fragment.
                if (!Properties.Settings.Default.Chart_Style.Equals(LookupString(6962)))
                {
                    documentTextValue += LookupString(899102);
                }
                else
                {
                    documentTextValue = documentTextValue + LookupString(898336) + fontName + LookupString(898816) + dataArray_Font[0] +
                        LookupString(898856) + fontName + LookupString(898816) + dataArray_Font[0] + LookupString(899048);
                }

                // Five of the six builders end with this same closing fragment.
                // GetDocumentTextForExportHistoryHtmlData_HasJSFunc ends instead with bodyData
                // wrapped between two other fragments.
                documentTextValue += LookupString(899756);
            }
            catch
            {
            }

            // Any exception inside the try falls through to here, so the result is one of three
            // things: empty, the body without the tail, or the complete page.
            return documentTextValue;
        }

        /// <summary>
        /// 获取显示【工作交流->历史数据->历史报告】的HTML文档的显示信息(带js方法)
        /// </summary>
        public static string GetDocumentTextForHistoryChat_HasQuoteJS(string fontName, CommonEnum.DocumentTextJSChangeTabFuncType changeTabTypeEnum)
        {
            // Empty by default for the same reason as in GetDocumentTextForShiShiChat. A failure
            // before or during the main concatenation returns an empty string.
            string documentTextValue = string.Empty;

            try
            {
                string[] dataArray_Font = BrowserLaunch.AppHelper.LoadFontList();
                // Unlike GetDocumentTextForShiShiChat, the separator char goes through
                // CheckData.Check_String instead of ToString before the replacement. The
                // replacement fragment 25304 is the same in both.
                string rootPath = Application.StartupPath;
                // 去除掉路径中的字符为\的路径
                rootPath = rootPath.Replace(CheckData.Check_String(System.IO.Path.DirectorySeparatorChar), LookupString(25304));

                string tabScriptValue = string.Empty;
                // The tab script is built the same way as in every other builder that takes the
                // enum. Only V4 and V6 produce text.
                if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V4)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846080) + rootPath + LookupString(571676) + rootPath + LookupString(846524);
                }
                else if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V6)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846738) + rootPath + LookupString(571676) + rootPath + LookupString(847306);
                }

                // 播放音频标识符
                string playAudioIdentifying = PublicData.Instance.strAudioIdentifying;

                // This body is the same as GetDocumentTextForHistoryChat_NoQuoteJS's, fragment for
                // fragment, except for the opening fragment: 899836 here, 930108 there. It differs
                // from the live chat page in several ways: the audio identifier appears once,
                // rootPath is not spliced into the body, and the fonts are inserted in the order
                // 4, 1, 0, 3, 2, 3, 2, 5.
                documentTextValue = LookupString(899836) + playAudioIdentifying + LookupString(901350) +
                    CheckData.Check_String(tabScriptValue) + LookupString(903376) + LocalizedText.DialogMessages.GetDomainName() +
                    LookupString(13172) + LocalizedText.DialogMessages.GetSessionText() + LookupString(903674) +
                    fontName + LookupString(160418) + fontName + LookupString(160600) + fontName + LookupString(160744) +
                    fontName + LookupString(14188) + dataArray_Font[4] + LookupString(13922) +
                    fontName + LookupString(14188) + dataArray_Font[1] + LookupString(13992) +
                    fontName + LookupString(14188) + dataArray_Font[0] + LookupString(14054) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14242) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14120) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14300) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14360) +
                    fontName + LookupString(160830) + dataArray_Font[5] + LookupString(904134) +
                    AppLabels.ClientInfoProvider.GetChatText() + LookupString(924676) + PeldetraManager.peldetraResourceDomain + LookupString(928260);

                // This tail is appended unconditionally. It has the same shape as the
                // Chart_Style-matching branch of GetDocumentTextForShiShiChat, but opens with
                // 929444 and uses 929920 in the middle. No setting is read here.
                documentTextValue = documentTextValue + LookupString(929444) + fontName + LookupString(898816) + dataArray_Font[0] +
                    LookupString(929920) + fontName + LookupString(898816) + dataArray_Font[0] + LookupString(899048);

                // The page is complete only if this line runs. An exception in the tail line above
                // returns the body alone.
                documentTextValue += LookupString(899756);
            }
            catch
            {
            }

            return documentTextValue;
        }

        /// <summary>
        /// 获取显示【工作交流->历史数据->历史报告】的HTML文档的显示信息(不带js方法)
        /// </summary>
        public static string GetDocumentTextForHistoryChat_NoQuoteJS(string fontName, CommonEnum.DocumentTextJSChangeTabFuncType changeTabTypeEnum)
        {
            string documentTextValue = string.Empty;

            try
            {
                // Indices up to 5 are read here as well, so the font list needs at least six
                // entries for anything but an empty result.
                string[] dataArray_Font = BrowserLaunch.AppHelper.LoadFontList();
                string rootPath = Application.StartupPath;
                // 去除掉路径中的字符为\的路径
                rootPath = rootPath.Replace(CheckData.Check_String(System.IO.Path.DirectorySeparatorChar), LookupString(25304));

                string tabScriptValue = string.Empty;
                // The tab script is still built and embedded here, even though this variant
                // differs from the HasQuoteJS one only in its opening fragment.
                if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V4)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846080) + rootPath + LookupString(571676) + rootPath + LookupString(846524);
                }
                else if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V6)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846738) + rootPath + LookupString(571676) + rootPath + LookupString(847306);
                }

                // 播放音频标识符
                string playAudioIdentifying = PublicData.Instance.strAudioIdentifying;

                // Fragment 930108 opens the page. Apart from that, the body and the tail below
                // match GetDocumentTextForHistoryChat_HasQuoteJS exactly, so a change to the
                // shared fragments or font order needs to be made in both.
                documentTextValue = LookupString(930108) + playAudioIdentifying + LookupString(901350) +
                    CheckData.Check_String(tabScriptValue) + LookupString(903376) + LocalizedText.DialogMessages.GetDomainName() +
                    LookupString(13172) + LocalizedText.DialogMessages.GetSessionText() + LookupString(903674) +
                    fontName + LookupString(160418) + fontName + LookupString(160600) + fontName + LookupString(160744) +
                    fontName + LookupString(14188) + dataArray_Font[4] + LookupString(13922) +
                    fontName + LookupString(14188) + dataArray_Font[1] + LookupString(13992) +
                    fontName + LookupString(14188) + dataArray_Font[0] + LookupString(14054) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14242) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14120) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14300) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14360) +
                    fontName + LookupString(160830) + dataArray_Font[5] + LookupString(904134) +
                    AppLabels.ClientInfoProvider.GetChatText() + LookupString(924676) + PeldetraManager.peldetraResourceDomain + LookupString(928260);

                documentTextValue = documentTextValue + LookupString(929444) + fontName + LookupString(898816) + dataArray_Font[0] +
                    LookupString(929920) + fontName + LookupString(898816) + dataArray_Font[0] + LookupString(899048);

                documentTextValue += LookupString(899756);
            }
            catch
            {
            }

            return documentTextValue;
        }

        /// <summary>
        /// This builder follows GetDocumentTextForHistoryChat_NoQuoteJS, including its opening
        /// fragment 930108 and its tail. It differs only in the font section, which is described at
        /// the main concatenation.
        /// </summary>
        public static string GetDocumentTextForHistoryChat_NoQuoteJS_ForViewNote(string fontName, CommonEnum.DocumentTextJSChangeTabFuncType changeTabTypeEnum)
        {
            string documentTextValue = string.Empty;

            try
            {
                string[] dataArray_Font = BrowserLaunch.AppHelper.LoadFontList();
                string rootPath = Application.StartupPath;
                // 去除掉路径中的字符为\的路径
                rootPath = rootPath.Replace(CheckData.Check_String(System.IO.Path.DirectorySeparatorChar), LookupString(25304));

                string tabScriptValue = string.Empty;
                if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V4)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846080) + rootPath + LookupString(571676) + rootPath + LookupString(846524);
                }
                else if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V6)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846738) + rootPath + LookupString(571676) + rootPath + LookupString(847306);
                }

                // 播放音频标识符
                string playAudioIdentifying = PublicData.Instance.strAudioIdentifying;

                // The font section starts with two extra pairings of fontName and font entry 0,
                // closed by 931406 and 207870. Then come two fontName-only slots using 931448 and
                // 931590. After that, 160830 joins every fontName and font entry pair where the
                // other history builders use 14188.
                documentTextValue = LookupString(930108) + playAudioIdentifying + LookupString(901350) +
                    CheckData.Check_String(tabScriptValue) + LookupString(903376) + LocalizedText.DialogMessages.GetDomainName() +
                    LookupString(13172) + LocalizedText.DialogMessages.GetSessionText() + LookupString(903674) +
                    fontName + LookupString(160830) + dataArray_Font[0] + LookupString(931406) +
                    fontName + LookupString(160830) + dataArray_Font[0] + LookupString(207870) +
                    fontName + LookupString(931448) + fontName + LookupString(931590) +
                    fontName + LookupString(160830) + dataArray_Font[4] + LookupString(13922) +
                    fontName + LookupString(160830) + dataArray_Font[1] + LookupString(13992) +
                    fontName + LookupString(160830) + dataArray_Font[0] + LookupString(14054) +
                    fontName + LookupString(160830) + dataArray_Font[3] + LookupString(14242) +
                    fontName + LookupString(160830) + dataArray_Font[2] + LookupString(14120) +
                    fontName + LookupString(160830) + dataArray_Font[3] + LookupString(14300) +
                    fontName + LookupString(160830) + dataArray_Font[2] + LookupString(14360) +
                    fontName + LookupString(160830) + dataArray_Font[5] + LookupString(904134) +
                    AppLabels.ClientInfoProvider.GetChatText() + LookupString(924676) + PeldetraManager.peldetraResourceDomain + LookupString(928260);

                documentTextValue = documentTextValue + LookupString(929444) + fontName + LookupString(898816) + dataArray_Font[0] +
                    LookupString(929920) + fontName + LookupString(898816) + dataArray_Font[0] + LookupString(899048);

                documentTextValue += LookupString(899756);
            }
            catch
            {
            }

            return documentTextValue;
        }

        /// <summary>
        /// 获取显示【工作交流->历史数据->历史报告‘导出(Html)’按钮按下之后的Html文档的显示信息(不带显示相对应的历史数据的js方法)
        /// </summary>
        public static string GetDocumentTextForExportHistoryHtmlData_NoJSFunc(string fontName)
        {
            string documentTextValue = string.Empty;

            try
            {
                // No start-up path, tab script, audio identifier or domain and session text is
                // read here, so the enum is not needed. Only the font list can make this method
                // return empty.
                string[] dataArray_Font = BrowserLaunch.AppHelper.LoadFontList();

                // The page opens with 931674. From the font section on, the body, the tail and the
                // closing fragment match the history builders, with font order 4, 1, 0, 3, 2, 3,
                // 2, 5.
                documentTextValue = LookupString(931674) +
                    fontName + LookupString(160418) + fontName + LookupString(160600) + fontName + LookupString(160744) +
                    fontName + LookupString(14188) + dataArray_Font[4] + LookupString(13922) +
                    fontName + LookupString(14188) + dataArray_Font[1] + LookupString(13992) +
                    fontName + LookupString(14188) + dataArray_Font[0] + LookupString(14054) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14242) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14120) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14300) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14360) +
                    fontName + LookupString(160830) + dataArray_Font[5] + LookupString(904134) +
                    AppLabels.ClientInfoProvider.GetChatText() + LookupString(924676) + PeldetraManager.peldetraResourceDomain + LookupString(928260);

                documentTextValue = documentTextValue + LookupString(929444) + fontName + LookupString(898816) + dataArray_Font[0] +
                    LookupString(929920) + fontName + LookupString(898816) + dataArray_Font[0] + LookupString(899048);

                documentTextValue += LookupString(899756);
            }
            catch
            {
            }

            return documentTextValue;
        }

        /// <summary>
        /// 获取显示【工作交流->历史数据->历史报告‘导出(Html)’按钮按下之后的Html文档的显示信息(带显示相对应的历史数据的js方法)
        /// </summary>
        public static string GetDocumentTextForExportHistoryHtmlData_HasJSFunc(string fontName, CommonEnum.DocumentTextJSChangeTabFuncType changeTabTypeEnum, string bodyData)
        {
            // This is the only builder that embeds caller-supplied content. bodyData is spliced in
            // near the end after passing through CheckData.Check_String.
            string documentTextValue = string.Empty;

            try
            {
                string[] dataArray_Font = BrowserLaunch.AppHelper.LoadFontList();
                string rootPath = Application.StartupPath;
                // 去除掉路径中的字符为\的路径
                rootPath = rootPath.Replace(CheckData.Check_String(System.IO.Path.DirectorySeparatorChar), LookupString(25304));

                string tabScriptValue = string.Empty;
                // The tab script is chosen by the enum exactly as in the other builders. Any value
                // other than V4 and V6 leaves it empty.
                if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V4)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846080) + rootPath + LookupString(571676) + rootPath + LookupString(846524);
                }
                else if (changeTabTypeEnum == CommonEnum.DocumentTextJSChangeTabFuncType.V6)
                {
                    tabScriptValue = LookupString(845254) +
                        LookupString(846738) + rootPath + LookupString(571676) + rootPath + LookupString(847306);
                }

                // Fragment 932308 opens the page. There is no audio identifier, and 160038 follows
                // the session text where the history builders use 903674. The font section and
                // chat text match GetDocumentTextForExportHistoryHtmlData_NoJSFunc.
                documentTextValue = LookupString(932308) + CheckData.Check_String(tabScriptValue) + LookupString(903376) +
                    LocalizedText.DialogMessages.GetDomainName() + LookupString(13172) +
                    LocalizedText.DialogMessages.GetSessionText() + LookupString(160038) +
                    fontName + LookupString(160418) + fontName + LookupString(160600) + fontName + LookupString(160744) +
                    fontName + LookupString(14188) + dataArray_Font[4] + LookupString(13922) +
                    fontName + LookupString(14188) + dataArray_Font[1] + LookupString(13992) +
                    fontName + LookupString(14188) + dataArray_Font[0] + LookupString(14054) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14242) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14120) +
                    fontName + LookupString(14188) + dataArray_Font[3] + LookupString(14300) +
                    fontName + LookupString(14188) + dataArray_Font[2] + LookupString(14360) +
                    fontName + LookupString(160830) + dataArray_Font[5] + LookupString(904134) +
                    AppLabels.ClientInfoProvider.GetChatText() + LookupString(924676) + PeldetraManager.peldetraResourceDomain + LookupString(928260);

                // The same unconditional tail as the other history and export builders: fontName
                // and font entry 0, each inserted twice.
                documentTextValue = documentTextValue + LookupString(929444) + fontName + LookupString(898816) + dataArray_Font[0] +
                    LookupString(929920) + fontName + LookupString(898816) + dataArray_Font[0] + LookupString(899048);

                // bodyData goes between fragments 548454 and 59580 in place of the closing
                // fragment 899756. If this step throws, the caller gets the head and tail without
                // any body content.
                documentTextValue = documentTextValue + LookupString(548454) + CheckData.Check_String(bodyData) + LookupString(59580);
            }
            catch
            {
            }

            return documentTextValue;
        }

        /// <summary>
        /// Every fixed fragment in this class comes through this single pass-through. What each ID
        /// yields is decided entirely by Resources2.StringTable, so changing a fragment means
        /// changing the table or the ID passed here.
        /// </summary>
        private static string LookupString(int id)
        {
            return Resources2.StringTable.GetString(id);
        }
    }
}

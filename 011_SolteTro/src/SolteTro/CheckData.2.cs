using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web;
using SolteTro.LR;

namespace SolteTro
{
    public partial class CheckData
    {
        /// <summary>
        /// The NoInlining attribute keeps each accessor as a separate call, so the JIT never folds
        /// it into its caller. The cast throws InvalidCastException if the argument is not a
        /// QuickAppUserInfo, and member access on null throws NullReferenceException. Both rules
        /// apply to every typed accessor in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetQuickAppScreenWidth(object a) => ((SolteTro.LR.QuickAppUserInfo)a).screenwidth;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetQuickAppScreenHeight(object a) => ((SolteTro.LR.QuickAppUserInfo)a).screenheight;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetQuickAppPositionX(object a) => ((SolteTro.LR.QuickAppUserInfo)a).positionx;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetQuickAppPositionY(object a) => ((SolteTro.LR.QuickAppUserInfo)a).positiony;
        /// <summary>
        /// string.Concat treats a null argument as an empty string, so ConcatObjects(null, "x")
        /// returns "x" rather than throwing. Both values go through ToString, for example Concat(3,
        /// "px") gives "3px".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a, object b) => string.Concat(a, b);
        /// <summary>
        /// Every BdApp accessor needs a BdAppUserInfo instance. A WkbtinyAppUserInfo passed here
        /// fails the cast even though it has fields with the same names, so the caller must choose
        /// the Bd or Wkbtiny family by the visitor's source type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppCity(object a) => ((SolteTro.LR.BdAppUserInfo)a).city;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppIp(object a) => ((SolteTro.LR.BdAppUserInfo)a).ip;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppMobile(object a) => ((SolteTro.LR.BdAppUserInfo)a).mobile;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppAge(object a) => ((SolteTro.LR.BdAppUserInfo)a).age;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppGender(object a) => ((SolteTro.LR.BdAppUserInfo)a).gender;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppRemark(object a) => ((SolteTro.LR.BdAppUserInfo)a).remark;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppQq(object a) => ((SolteTro.LR.BdAppUserInfo)a).qq;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppSource(object a) => ((SolteTro.LR.BdAppUserInfo)a).source;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppLastCustomerName(object a) => ((SolteTro.LR.BdAppUserInfo)a).lastcustomername;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBdAppNowCustomerName(object a) => ((SolteTro.LR.BdAppUserInfo)a).nowcustomername;
        /// <summary>
        /// This family mirrors the BdApp accessors field for field but casts to WkbtinyAppUserInfo.
        /// Keep the two lists in step when a field is added to one source type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyCity(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).city;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyIp(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).ip;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyMobile(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).mobile;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyAge(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).age;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyGender(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).gender;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyRemark(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).remark;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyQq(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).qq;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinySource(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).source;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyLastCustomerName(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).lastcustomername;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWkbtinyNowCustomerName(object a) => ((SolteTro.LR.WkbtinyAppUserInfo)a).nowcustomername;
        /// <summary>
        /// Argument a must be a string[] and b and c must be strings. Any other type throws at the
        /// cast before MakeInfoFilterStr runs. A null reference casts to these types without error
        /// and is passed on as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BuildInfoFilterString(object a, object b, object c) => MakeInfoFilterStr((string[])a, (string)b, (string)c);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CleanEndLibr(object a) => ClearEndLIBR((string)a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeXfs() => ApiFacade.SessionProvider.XfSFUzrkwCI();

        /// <summary>
        /// ArrayList.Contains compares with Equals, so a boxed int 5 matches another boxed 5. It
        /// scans the list linearly, so each call costs time in proportion to the list's length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ArrayListContains(object a, object b) => ((ArrayList)a).Contains(b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeHq1() => ApiFacade.SessionProvider.HQ1QzvUM1yy();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeYct() => ApiFacade.SessionProvider.YctQznVg2YR();
        /// <summary>
        /// ArrayList.Add returns the zero-based index of the new element. For example, adding to a
        /// list of 3 items returns 3. Duplicates are not rejected, so call ArrayListContains first
        /// if the list must stay unique.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ArrayListAdd(object a, object b) => ((ArrayList)a).Add(b);
        /// <summary>
        /// The comparison mode is passed through unchanged, so OrdinalIgnoreCase makes "A.TXT" end
        /// with ".txt". A null suffix makes string.EndsWith throw ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEndsWithComparison(object a, object b, System.StringComparison c) => ((string)a).EndsWith((string)b, c);
        /// <summary>
        /// The timepm flag is a value-type bool and is passed straight through. The other arguments
        /// are cast to string[] and string, as in BuildInfoFilterString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BuildSessionInfoHtml(object a, bool timepm, object b, object c, object d) => MakeSessionInfoHtml((string[])a, timepm, (string)b, (string)c, (string)d);
        /// <summary>
        /// Argument a must be an already constructed Regex. IsMatch throws ArgumentNullException
        /// when the input string is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RegexIsMatch(object a, object b) => ((System.Text.RegularExpressions.Regex)a).IsMatch((string)b);
        /// <summary>
        /// This returns a DateTime value, not a boxed object, so callers get the struct directly
        /// from Date_ToLocalTime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime ParseLocalDateTime(object a) => Date_ToLocalTime((string)a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeW5V() => ApiFacade.SessionProvider.W5VFFpHbWAP();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeQ32() => ApiFacade.SessionProvider.q32FFiQDwW4();
        /// <summary>
        /// The result is the plain int from Check_Int. Unlike the object-returning helpers in this
        /// class, it is not boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CheckInt(object a) => Check_Int(a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeT5d() => ApiFacade.SessionProvider.t5dQHDdJk6v();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeBQd() => ApiFacade.SessionProvider.bQdQHmeYjZR();

        /// <summary>
        /// IsAdmin is read from the PublicData instance it is given. The value reflects that
        /// instance at the time of the call and is not cached here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetPublicDataIsAdmin(object a) => ((SolteTro.LR.PublicData)a).IsAdmin;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeLnj() => ApiFacade.SessionProvider.LnjQjEbp0sd();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingsLng(object a) => ((SolteTro.LR.Properties.Settings)a).lng;
        /// <summary>
        /// HttpUtility.UrlEncode encodes spaces as "+" rather than "%20" and returns null for a
        /// null input. Callers that build query strings should expect both behaviours.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UrlEncodeString(object a) => System.Web.HttpUtility.UrlEncode((string)a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertViaConversionApi(object a) => Access.BrowserStartupHelper.MapLabel(a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUtilityApiFdd() => LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText3();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeL8A() => ApiFacade.SessionProvider.l8AQjgomax0();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiQ5b() => AgentHost.EBmpi97ZaGct8XywNxp.Q5bybdRyLNU();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUtilityApiQjM() => LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText4();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeRNw() => ApiFacade.SessionProvider.RNwQjzUFgWX();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConnTypeFromString(object a) => GetConnType((string)a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeYlL() => ApiFacade.SessionProvider.YlLQLJDI4rW();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeRBu() => ApiFacade.SessionProvider.rBuQzMvl3Xq();
        /// <summary>
        /// colorDepth is a plain int, so no cast can fail here. Every possible int value is handed
        /// to colorDepthTostring.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ColorDepthToString(int colorDepth) => colorDepthTostring(colorDepth);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadePFe() => ApiFacade.SessionProvider.pFeFUukUbmw();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeGI5() => ApiFacade.SessionProvider.GI5FUGsPTKO();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TimeZoneToString(object a) => TimeZonetoString(a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeQjO() => ApiFacade.SessionProvider.qjOFUEpfJ4B();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeVOg() => ApiFacade.SessionProvider.VOgFUp9N0jI();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeMk5() => ApiFacade.SessionProvider.Mk5FUJghbWV();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeVarFF() => ApiFacade.SessionProvider.varFFukxSYh();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRobotSystemMsgText(object a) => GetTuoGuanRobotSystemMsgText((string)a);
        /// <summary>
        /// This overload takes the format as a string. It is cast from object, so a non-string
        /// format throws InvalidCastException before formatting starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DateTimeToFormattedString(object a, object b) => DateTime_ToString(a, (string)b);
        /// <summary>
        /// The argument must be an object[]. Null elements become empty strings, so { "a", null,
        /// "b" } gives "ab".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjectArray(object a) => string.Concat((object[])a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatMarginText(object a) => FormatMargin((string)a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiYMp() => AgentHost.EBmpi97ZaGct8XywNxp.yMpyC8VD1kQ();
        /// <summary>
        /// This has the same null handling as ConcatObjects, but with three parts. For example,
        /// ("x", 1, null) gives "x1".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeObjects(object a, object b, object c) => string.Concat(a, b, c);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiDr4() => AgentHost.EBmpi97ZaGct8XywNxp.dr4yb5EZ1K2();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiZtJ() => AgentHost.EBmpi97ZaGct8XywNxp.ztJybBBe5qb();
        /// <summary>
        /// object.Equals(a, b) returns true when both are null and false when only one is null.
        /// Otherwise it defers to a.Equals(b), so a boxed 1 equals another boxed 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ObjectEquals(object a, object b) => object.Equals(a, b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiVyC() => AgentHost.EBmpi97ZaGct8XywNxp.VyCynFKn6rj();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeZ7a() => ApiFacade.SessionProvider.z7aQLOMKs0o();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiGm3() => AgentHost.EBmpi97ZaGct8XywNxp.gm3ytf1Mdgn();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiCkS() => AgentHost.EBmpi97ZaGct8XywNxp.ckSytsjjuGX();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiFAe() => AgentHost.EBmpi97ZaGct8XywNxp.FAeyn6lS2vi();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeAna() => ApiFacade.SessionProvider.anaQLxqkwoT();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeQhB() => ApiFacade.SessionProvider.QhBQzKX8wkC();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeC0X() => ApiFacade.SessionProvider.c0XQLjGlQLU();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeVMe() => ApiFacade.SessionProvider.vMeQLmQFOn7();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeSrk() => ApiFacade.SessionProvider.srkFUrBBYuh();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetByteDanceTgValue(object a) => ByteDanceTGManage.gBmc9H4sZON(a);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFacadeOQ9() => ApiFacade.SessionProvider.OQ9FUQyF0Gi();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiGNV() => AgentHost.EBmpi97ZaGct8XywNxp.gNVyM0oajvh();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiD5k() => AgentHost.EBmpi97ZaGct8XywNxp.d5kyMZjRZqo();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiSHG() => AgentHost.EBmpi97ZaGct8XywNxp.sHGyM9dgaF4();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiAOa() => AgentHost.EBmpi97ZaGct8XywNxp.aOaytR1xLR5();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiMyJ() => AgentHost.EBmpi97ZaGct8XywNxp.myJyt5mcxsU();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiHTR() => AgentHost.EBmpi97ZaGct8XywNxp.hTRytdQuCAU();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiWnN() => AgentHost.EBmpi97ZaGct8XywNxp.wnNytPBoke5();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExtensionApiBGl() => AgentHost.EBmpi97ZaGct8XywNxp.BGlyk8Itebs();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSunApiU77() => CacheServices.CacheHelper.u77yyePNSw6();
        /// <summary>
        /// Both arguments are cast to string before the chat-main notice HTML is built, so a
        /// non-string value throws at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MakePopStyleNoticeHtml(object a, object b) => MakePopStyleSystemNoticeHtmlForChatMain((string)a, (string)b);
        /// <summary>
        /// AppendFormat returns the same StringBuilder, so calls can be chained. It throws
        /// FormatException when the format string references an index beyond the length of the args
        /// array c. For example, "{1}" with one argument throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendFormatToStringBuilder(object a, object b, object c) => ((System.Text.StringBuilder)a).AppendFormat((string)b, (object[])c);
        /// <summary>
        /// These product accessors require a BaiduNM_ProductData instance. goodsId, goodsUrl,
        /// goodsCover and goodsName are returned as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduGoodsId(object a) => ((SolteTro.LR.BaiduNM_ProductData)a).goodsId;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduGoodsUrl(object a) => ((SolteTro.LR.BaiduNM_ProductData)a).goodsUrl;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduGoodsCover(object a) => ((SolteTro.LR.BaiduNM_ProductData)a).goodsCover;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduGoodsName(object a) => ((SolteTro.LR.BaiduNM_ProductData)a).goodsName;
        /// <summary>
        /// goodsPrice is an int field and is returned as int without boxing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBaiduGoodsPrice(object a) => ((SolteTro.LR.BaiduNM_ProductData)a).goodsPrice;
        /// <summary>
        /// These coupon accessors require a BaiduNM_CouponData instance. A product or diary-book
        /// object passed here fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduCouponId(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).couponId;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduCouponUrl(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).couponUrl;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduCouponName(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).couponName;
        /// <summary>
        /// preferentialAmount and threshold are both int fields and are returned unboxed. They are
        /// read independently, and nothing here checks one against the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBaiduCouponPreferentialAmount(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).preferentialAmount;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBaiduCouponThreshold(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).threshold;
        /// <summary>
        /// The begin and end times come back as object. Pass them to DateTimeToStringWithEnum or
        /// DateTimeToFormattedString for display text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduCouponBeginDateTime(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).beginDateTime;
        /// <summary>
        /// This overload chooses the DateTime_ToString variant that takes an Enum kind, not a
        /// format string. Passing a string here would not compile, so the overload is fixed by
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DateTimeToStringWithEnum(object a, System.Enum kind) => DateTime_ToString(a, kind);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduCouponEndDateTime(object a) => ((SolteTro.LR.BaiduNM_CouponData)a).endDateTime;
        /// <summary>
        /// This requires a BaiduNM_DiaryBookData instance, which is a separate type from the
        /// product and coupon data above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaiduDiaryBookId(object a) => ((SolteTro.LR.BaiduNM_DiaryBookData)a).diaryBookId;
    }
}

/*
 * Gathers small static adapters on MainFrm that take loosely typed object arguments, cast them to
 * concrete types such as ModChatMsgItem, KYJ_Info, ModByteDanceTGInfo, the QuickApp types,
 * DataRow, JArray, JToken or string, and then either read or write one property or forward the
 * call to a static helper (CheckData, XstManager, the TG managers, KYJManage, WeiboManage,
 * ApiFacade.SessionProvider, DataServices). None of the adapters reads or writes a field of
 * MainFrm, so they share no state and can be called in any order as far as this class is
 * concerned. A wrong argument type shows up as an InvalidCastException at the cast inside the
 * adapter. A null argument passes a string cast unchanged but fails with NullReferenceException
 * where a member of it is accessed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Sockets;
using System.Data;

using Microsoft.VisualBasic;
using SHDocVw;
using System.Security.Policy;
using ICSharpCode.SharpZipLib.GZip;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using NPOI.HSSF.UserModel;
using System.Windows.Forms.Design;

using SolteTro.LR;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using NPOI.POIFS.Properties;
using System.CodeDom;
using System.Security.Cryptography;
using System.Data.SQLite;
using NPOI.HPSF;
using System.Runtime.CompilerServices;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Casts the item and stores the type. NoInlining keeps this and every other adapter here
        /// as a real call frame, so each one appears by name in stack traces when a cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatMsgType(object a, CommonEnum.EnumMsgType value) => ((ModChatMsgItem)a).MsgType = value;
        /// <summary>
        /// Both casts are evaluated before the assignment. A non-string content therefore throws
        /// InvalidCastException and leaves the item untouched, while a null content is stored as
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatMsgContent(object a, object b) => ((ModChatMsgItem)a).MsgContent = (string)b;
        /// <summary>
        /// DateTime is a value type, so the item gets its own copy of the time, and later changes
        /// to the caller's variable do not reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatMsgTime(object a, DateTime value) => ((ModChatMsgItem)a).MsgTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatMsgOperator(object a, object b) => ((ModChatMsgItem)a).MsgOperator = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatIsSystemAutoMsg(object a, bool value) => ((ModChatMsgItem)a).IsSystemAutoMsg = value;

        /// <summary>
        /// Casts the first two arguments to string and hands them, with the time and audio kind
        /// unchanged, to CheckData.MakeServiceAudioHtml. Its result is returned typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildServiceAudioHtml(object a, object b, DateTime time, CommonEnum.AudioType audioType)
        {
            return CheckData.MakeServiceAudioHtml((string)a, (string)b, time, audioType);
        }

        /// <summary>
        /// The cast accepts only BaiduNM_ProductData, so coupon or diary-book data passed here
        /// throws InvalidCastException; the coupon and diary-book readers below are the matching
        /// accessors for those types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaiduGoodsId(object a)
        {
            return ((BaiduNM_ProductData)a).goodsId;
        }

        /// <summary>
        /// Only the fourth argument is cast, to string. The first, second and fifth go through as
        /// object, so any type check on them happens inside CheckData. The pop-style variant below
        /// takes the same argument shape and differs only in which CheckData builder it calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildBaiduChatHtml(int kind, object a, object b, object c, object d)
        {
            return CheckData.MakeBaiduNMDataChatHtml(kind, a, b, (string)c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildBaiduChatHtmlWithPopStyle(int kind, object a, object b, object c, object d)
        {
            return CheckData.MakeBaiduNMDataChatHtmlWithPopStyle(kind, a, b, (string)c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaiduCouponId(object a)
        {
            return ((BaiduNM_CouponData)a).couponId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaiduDiaryBookId(object a)
        {
            return ((BaiduNM_DiaryBookData)a).diaryBookId;
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here. It also accepts a numeric string, so "3" yields the
        /// value 3 even when no named member has that value. An unknown name or an empty string
        /// throws ArgumentException, and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseEnumValue(Type a, object b)
        {
            return Enum.Parse(a, (string)b);
        }

        /// <summary>
        /// DateTime comparison uses ticks alone and ignores DateTimeKind, so a Local and a Utc
        /// value with the same clock reading count as equal. Equal times return true here and in
        /// the mirrored IsDateAfterOrEqual below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateBeforeOrEqual(DateTime a, DateTime b)
        {
            return a <= b;
        }

        /// <summary>
        /// The argument must be a DataRow; anything else throws InvalidCastException before the
        /// SoGou check runs. The UCTG, 360 and TX advert checks below have the same shape and the
        /// same cast rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSoGouTgVisitorSwtChat(object a)
        {
            return  SoGouTGManage.IsSoGouTGVisitorSwtChat((DataRow)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUctgVisitorSwtChat(object a)
        {
            return UCTGManager.IsUCTGVisitorSwtChat((DataRow)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool Is360TgVisitorSwtChat(object a)
        {
            return TG360Manager.Is360TGVisitor_SWTChat((DataRow)a);
        }

        /// <summary>
        /// Returns the list's Count, so an empty list gives 0 and a null list throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMobileItemCount(object a)
        {
            return ((List<MobileItem>)a).Count;
        }

        /// <summary>
        /// Looks up a price on an LRSettingsCache instance by a string key. The instance itself
        /// must not be null, or the call throws before any lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMobilePrice2(object a, object b)
        {
            return ((LRSettingsCache)a).GetMobilePrice((string)b);
        }

        /// <summary>
        /// Each GetProviderItem adapter forwards one parameterless member of
        /// ApiFacade.SessionProvider and returns its result typed as object, with no caching in
        /// this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemOne()
        {
            return ApiFacade.SessionProvider.r3WQzjHGeQO();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemTwo()
        {
            return ApiFacade.SessionProvider.KA6QzzUfuTD();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCityRelocation(object a, object b)
        {
            return ((PublicData)a).FindCityRelocation((string)b);
        }

        /// <summary>
        /// Passes the two strings to SearchIPLocation in the order received, so swapping them at
        /// the call site is not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SearchIpLocation(object a, object b, object c)
        {
            return ((IPManager.IPManageData)a).SearchIPLocation((string)b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemThree()
        {
            return ApiFacade.SessionProvider.kKmQzXkF81F();
        }

        /// <summary>
        /// Routes through XstManager.GetMd5Value, while ComputeMd5Hash further down routes through
        /// CommonClass.LREncrypt.SetMD5. A caller switching from one to the other changes which
        /// helper produces the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMd5Value(object a)
        {
            return XstManager.GetMd5Value((string)a);
        }

        /// <summary>
        /// Both times are DateTime, so passing thetime and thetime0 in swapped order compiles and
        /// is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildTrackHtml(object a, DateTime thetime, DateTime thetime0, object b)
        {
            return CheckData.MakeTrackHtml((string)a, thetime, thetime0, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsXstVisitorSwtChat(object a)
        {
            return XstManager.IsXSTVisitor_SWT((DataRow)a);
        }

        /// <summary>
        /// Both flags pass straight through. BuildXstVisitorExplanAfter further down takes the same
        /// encodeType and isLandingPage pair at the two ends of its argument list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstVisitorExplanBefore(bool encodeType, bool isLandingPage)
        {
            return XstManager.XstVisitorExplan_SWTZX_Before(encodeType, isLandingPage);
        }

        /// <summary>
        /// The argument is forwarded uncast as object, so a type mismatch surfaces inside
        /// XstManager, not here. The Bdi, ByteDance, SoGou, UCTG and TX advert value adapters that
        /// follow do the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstMarkValue(object a)
        {
            return XstManager.MK6y7bfvLPV(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstBdiValue(object a)
        {
            return XstManager.BDIy7n6LbKg(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseByteDanceRecord(object a)
        {
            return ByteDanceTGManage.RNXc99NfJ6j(a);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceRecord(object a)
        {
            return ByteDanceTGManage.gjtc9xUMP5x(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoGouTgRecord(object a)
        {
            return SoGouTGManage.tlLF63onlZB(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoGouTgMogValue(object a)
        {
            return SoGouTGManage.mogF6cZFBrS(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUctgKcxyValue(object a)
        {
            return UCTGManager.KcxyGg4cTJj(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUctgPuyyValue(object a)
        {
            return UCTGManager.PuyyG6m2lyB(a);
        }

        
        /// <summary>
        /// Same uncast pattern as above: the argument reaches TXAdvertTGManager unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTxAdvertWcwValue(object a)
        {
            return TXAdvertTGManager.WCwyLx03kv6(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTxAdvertL7yValue(object a)
        {
            return TXAdvertTGManager.L7YyLmWvDo1(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTxAdvertVisitorSwtChat(object a)
        {
            return TXAdvertTGManager.IsTXAdvertVisitor_SWTChat((DataRow)a);
        }

        /// <summary>
        /// The string cast lets null through to CheckData.GetLastTrackTitle, so null handling is up
        /// to that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLastTrackTitle(object a)
        {
            return CheckData.GetLastTrackTitle((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemFour()
        {
            return ApiFacade.SessionProvider.R4uQzg3QeAB();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLastUrl(object a)
        {
            return CheckData.GetLastUrl((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemFive()
        {
            return ApiFacade.SessionProvider.RelQzDwsynu();
        }

        /// <summary>
        /// Reads the static ParamsSetting.sMiniDialogNode on every call instead of keeping a copy,
        /// so each caller sees the value held at that moment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMiniDialogNode()
        {
            return SolteTro.LR.Res.ParamsSetting.sMiniDialogNode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NeedDealKeyWordByBaidu(object a)
        {
            return XstManager.CheckIsNeedDealKeyWordByBaiduInfo((string)a);
        }

        /// <summary>
        /// The DataServices adapters take no arguments and return what the forwarded member
        /// returns, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTValueOne()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.o63yYIog3w1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTValueTwo()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.yMpyC8VD1kQ();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTEsaValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.EsaynRoduEh();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTVyValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.VyCynFKn6rj();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTAlValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.alCyn4vDkcO();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemSix()
        {
            return ApiFacade.SessionProvider.z7aQLOMKs0o();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTGmValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.gm3ytf1Mdgn();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTCkValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.ckSytsjjuGX();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTFaeValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.FAeyn6lS2vi();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemSeven()
        {
            return ApiFacade.SessionProvider.anaQLxqkwoT();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemEight()
        {
            return ApiFacade.SessionProvider.QhBQzKX8wkC();
        }
       
        /// <summary>
        /// String.IndexOf with a start index compares by the current culture and returns -1 when
        /// there is no match. For example, IndexOfFrom("a=1&amp;b=2", "&amp;", 2) returns 3, and a
        /// start of 4 returns -1. A negative start, or one past the string length, throws
        /// ArgumentOutOfRangeException, and a null search string throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfFrom(object a, object b, int c)
        {
            return ((string)a).IndexOf((string)b, c);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemNine()
        {
            return ApiFacade.SessionProvider.c0XQLjGlQLU();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemTen()
        {
            return ApiFacade.SessionProvider.vMeQLmQFOn7();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTFwValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.fwFyn1ou0WA();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTBgValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.BGlyk8Itebs();
        }
       
        /// <summary>
        /// Hands the argument uncast to WebDataClient.ApiRequestHelper.ProcessDataRow and returns
        /// nothing, so any effect lives entirely in that helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseResource2(object a)
        {
            WebDataClient.ApiRequestHelper.ProcessDataRow(a);
        }

        /// <summary>
        /// The int id passes through unchanged, and the result comes back typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaiduVisitorMsgShowInfo(int visitorMsgID)
        {
            return XstManager.GetBaiduVisitorMsgIDShowInfo(visitorMsgID);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTQ5Value()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.Q5bybdRyLNU();
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderItemEleven()
        {
            return ApiFacade.SessionProvider.srkFUrBBYuh();
        }

        /// <summary>
        /// Calls the instance's FenPeiCSParam parser and discards any result. ParseKeShiParam below
        /// does the same with its own parser, while ParseAwakeParam returns what its parser gives
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseFenPeiCsParam(object a, object b)
        {
            ((ModByteDanceTGInfo)a).ParseDataToModelFromFenPeiCSParam((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseAwakeParam(object a, object b)
        {
            return ((ModByteDanceTGInfo)a).ParseDataToModelFromAwakeParam((string)b);
        }
       
        /// <summary>
        /// Returns the int property directly, so no unboxing or conversion happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAwakeFlag(object a)
        {
            return ((ModByteDanceTGInfo)a).AwakeFlag;
        }
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseKeShiParam(object a, object b)
        {
            ((ModByteDanceTGInfo)a).ParseDataToModelFromKeShiParam((string)b);
        }
       
        /// <summary>
        /// This getter and the two that follow read properties of a ModByteDanceTGInfo instance as
        /// they stand when called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSwtCid(object a)
        {
            return ((ModByteDanceTGInfo)a).SWTCID;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceUserName(object a)
        {
            return ((ModByteDanceTGInfo)a).ByteDanceUserName;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceUserRegion(object a)
        {
            return ((ModByteDanceTGInfo)a).ByteDanceUserRegion;
        }
      
        /// <summary>
        /// Without a target type, JsonConvert.DeserializeObject yields a JObject for a JSON object,
        /// a JArray for an array and a JValue for a primitive. For example, "[1,2]" becomes a
        /// JArray that GetJArrayItem can index. Malformed text throws JsonReaderException, and a
        /// null string throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DeserializeJsonObject(object a)
        {
            return JsonConvert.DeserializeObject((string)a);
        }
 
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppUser(object a)
        {
            return ((QuickAppJsonBody)a).user;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppLastCustomerName(object a)
        {
            return ((QuickAppUserInfo)a).lastcustomername;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppRemarkName(object a)
        {
            return ((QuickAppUserInfo)a).remarkname;
        }
   
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppMsg2(object a)
        {
            return ((QuickAppJsonBody)a).msg;
        }
     
        /// <summary>
        /// The source field goes through CheckInt rather than a direct cast; GetQuickAppMsgType
        /// below treats msgtype the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQuickAppSource(object a)
        {
            return CheckInt(((QuickAppReceivedMessage)a).source);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppContent(object a)
        {
            return ((QuickAppReceivedMessage)a).content;
        }
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQuickAppMsgType(object a)
        {
            return CheckInt(((QuickAppReceivedMessage)a).msgtype);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildYuYueMessage(object a)
        {
            return CheckData.MakeYuYue((string)a);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPhoneCallBackMessage(object a)
        {
            return CheckData.GetPhoneCallBackMsg((string)a);
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeaveMessage(object a)
        {
            return CheckData.GetLeaveMessage((string)a);
        }
      
        /// <summary>
        /// The JArray indexer accepts 0 through Count - 1. On a two-element array, index 1 is the
        /// last item and index 2 throws ArgumentOutOfRangeException. The item comes back as a
        /// JToken typed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJArrayItem(object a, int b)
        {
            return ((JArray)a)[b];
        }
      
        /// <summary>
        /// Mirror of IsDateBeforeOrEqual: true when the times are equal, and the comparison is by
        /// ticks, ignoring DateTimeKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateAfterOrEqual(DateTime a, DateTime b)
        {
            return a >= b;
        }
      
        /// <summary>
        /// The key stays object and goes to JToken's object-keyed indexer. On a JObject it must be
        /// a string and the property is added or replaced; on a JArray it must be an int. Otherwise
        /// Json.NET throws ArgumentException, and setting on a JValue throws
        /// InvalidOperationException. The value must already be a JToken, so a plain string throws
        /// InvalidCastException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetJTokenItem(object a, object b, object c)
        {
            ((JToken)a)[b] = (JToken)c;
        }

        /// <summary>
        /// The three strings are forwarded to WeiboManage.DealAfterDeleteComment in the order
        /// received.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DealAfterDeleteComment(object a, object b, object c)
        {
            return WeiboManage.DealAfterDeleteComment((string)a, (string)b, (string)c);
        }
      
        /// <summary>
        /// The enum getters below return the enum type itself, so callers get the value with no
        /// boxing or conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CommonEnum.EnumMsgSource GetChatMsgSource(object a)
        {
            return ((ModChatMsgItem)a).MsgSource;
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CommonEnum.EnumMsgType GetChatMsgType(object a)
        {
            return ((ModChatMsgItem)a).MsgType;
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatMsgContent(object a)
        {
            return ((ModChatMsgItem)a).MsgContent;
        }

       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKyjDisplayName(object a, object b)
        {
            return KYJManage.DisplayName((string)a, (string)b);
        }
       
        /// <summary>
        /// The cast requires a JObject, so a JArray or JValue produced by DeserializeJsonObject
        /// throws InvalidCastException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildKyjInfo(object a)
        {
            return KYJManage.BuildInfo((JObject)a);
        }
       
        /// <summary>
        /// Each KYJ setter assigns one string property of the same KYJ_Info instance. A null value
        /// is stored as null, and a non-string value throws before the property changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjRemarkName(object a, object b)
        {
            ((KYJ_Info)a).RemarkName = (string)b;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjWeChatName(object a, object b)
        {
            ((KYJ_Info)a).WeChatName = (string)b;
        }
  
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjDisplayName(object a, object b)
        {
            ((KYJ_Info)a).DisplayName = (string)b;
        }
  
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjAppId(object a, object b)
        {
            ((KYJ_Info)a).AppId = (string)b;
        }
 
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjTicks(object a, object b)
        {
            ((KYJ_Info)a).Ticks = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjFansId(object a, object b)
        {
            ((KYJ_Info)a).FansId = (string)b;
        }
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjSessionId(object a, object b)
        {
            ((KYJ_Info)a).SessionId = (string)b;
        }
     
        /// <summary>
        /// Passes the string to CommonClass.LREncrypt.SetMD5 and returns that method's result typed
        /// as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ComputeMd5Hash(object a)
        {
            return CommonClass.LREncrypt.SetMD5((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKyjSign(object a, object b)
        {
            ((KYJ_Info)a).Sign = (string)b;
        }
      
        /// <summary>
        /// Takes no input, so the answer depends only on whatever state
        /// CustomMadeMethod.JudgeSiteId_PDT consults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIdPdt()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_PDT();
        }
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTAoValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.AOWybIBvHtw();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTQtValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.QTQybljDkLq();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIoTDoValue()
        {
            return DataServices.EBmpi97ZaGct8XywNxp.dOvyMHpTkp2();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstVisitorChannel(object a)
        {
            return XstManager.GetXstVisitorChannel((string)a);
        }
        
        /// <summary>
        /// The nine object arguments are cast to string and forwarded by position. The names skip f
        /// and j, so a through k fill the nine string slots in order. Any single non-string throws
        /// InvalidCastException before XstManager is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildXstVisitorExplanAfter(bool encodeType, object a, object b, object c, object d, object e, object g, object h, object i, object k, bool isLandingPage)
        {
            return XstManager.XstVisitorExplan_SWTZX_After(encodeType, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i, (string)k, isLandingPage);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHrefValueFromALabel(object a)
        {
            return XstManager.GetHrefValueFromALabel((string)a);
        }
        
        /// <summary>
        /// Convert.ToDateTime turns null into DateTime.MinValue and passes a DateTime through. It
        /// parses a string with the current culture, throwing FormatException on bad text. DBNull,
        /// or any value that cannot convert, throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ToDateTime(object a)
        {
            return Convert.ToDateTime(a);
        }
        
        /// <summary>
        /// Reads the cid field of a QuickAppUserInfo; any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickAppCid(object a)
        {
            return ((QuickAppUserInfo)a).cid;
        }
    }
}

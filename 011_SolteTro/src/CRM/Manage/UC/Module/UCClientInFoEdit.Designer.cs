using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace CRM.Manage.UC.Module
{
    /// <summary>
    /// 客户信息编辑类
    /// </summary>
    public partial class UCClientInFoEdit : UCEditBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetUpdateTime(object a) => ((CRM.Models.ClientInFo)a).UpdateTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetKeWordSwitch() {
            return Global.KeWord;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientKeyWord(object a) => ((CRM.Models.ClientInFo)a).KeyWord;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object a, object b) {
            return (string)a != (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object a, object b) {
            return (string)a + (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCurrentUserAdmin() {
            return Global.IsAdmin;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreateUserId(object a) => ((CRM.Models.ClientInFo)a).CreateUserID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAuthorizeUsers(object a) => ((CRM.Models.ClientInFo)a).AuthorizeUsers;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitByChars(object a, object b, StringSplitOptions c) => ((string)a).Split((char[])b, c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientCode(object a) => ((CRM.Models.ClientInFo)a).Code;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeiXinTokenCode(object a) => ((CRM.Models.ClientInFo)a).WeiXinTokenCode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeiXinGlobalByCode(object a) {
            return WeiXin.Common.SiteManager.GetWeiXinGlobalByCode((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeiXinGlobalName(object a) => ((WeiXin.Models.WeiXinGlobal)a).WeiXinName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object a, object b, object c) {
            return (string)a + (string)b + (string)c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object a, object b, object c, object d) {
            return (string)a + (string)b + (string)c + (string)d;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetPurview() {
            return Global.Purview;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientSourceUrl(object a) => ((CRM.Models.ClientInFo)a).SourceUrl;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomainFromUrl(object a) {
            return SolteTro.CheckData.Getdomain((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamPhoneNumber(object a) => ((ClientInFoParam)a).PhoneNumber;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringContains(object a, object b) => ((string)a).Contains((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteCommitDataToCustomCrm() {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_CommitDataToCustomCRM();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamVisitorContactInfo(object a) => ((ClientInFoParam)a).VisitorContactInfoFromMsg;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorMobilePhone(object a) => ((SolteTro.LR.ModVisitorContactInfoFromMsg)a).MobilePhone;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorLandlineTelephone(object a) => ((SolteTro.LR.ModVisitorContactInfoFromMsg)a).LandlineTelephone;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorQqNumber(object a) => ((SolteTro.LR.ModVisitorContactInfoFromMsg)a).QQNum;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorWeiXinNumber(object a) => ((SolteTro.LR.ModVisitorContactInfoFromMsg)a).WeiXinNum;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorBaiduIntermediaryId(object a) => ((SolteTro.LR.ModVisitorContactInfoFromMsg)a).BaiduZhongJianHao;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorBaiduVoiceUrl(object a) => ((SolteTro.LR.ModVisitorContactInfoFromMsg)a).BaiduLingYinUrl;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid NewGuidValue() {
            return Guid.NewGuid();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientId(object a, object b) => ((CRM.Models.ClientInFo)a).ID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientCode(object a, object b) => ((CRM.Models.ClientInFo)a).Code = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamWeiXinTokenCode(object a) => ((ClientInFoParam)a).WeiXinTokenCode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientWeiXinTokenCode(object a, object b) => ((CRM.Models.ClientInFo)a).WeiXinTokenCode = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientCreateUserId(object a, object b) => ((CRM.Models.ClientInFo)a).CreateUserID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientCreateUserName(object a, object b) => ((CRM.Models.ClientInFo)a).CreateUserName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientCreateTime(object a, DateTime value) => ((CRM.Models.ClientInFo)a).CreateTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamAddress(object a) => ((ClientInFoParam)a).Address;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamKeyWord(object a) => ((ClientInFoParam)a).KeyWord;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientKeyWord(object a, object b) => ((CRM.Models.ClientInFo)a).KeyWord = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamSe(object a) => ((ClientInFoParam)a).SE;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSourceUrl(object a, object b) => ((CRM.Models.ClientInFo)a).SourceUrl = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamBaiduVoiceUrl(object a) => ((ClientInFoParam)a).BaiduLingYinUrl;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamClientName(object a) => ((ClientInFoParam)a).ClientName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamComment(object a) => ((ClientInFoParam)a).Comment;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object a) => ((string)a).ToLower();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSourceInfoComment(object a) => ((CRM.Models.SourceInFo)a).Comment;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCategoryInfoComment(object a) => ((CRM.Models.CategoryInFo)a).Comment;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetControlVisible(object a) => ((Control)a).Visible;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamTrack(object a) => ((ClientInFoParam)a).Track;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object a) => ((Control)a).Focus();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxPasswordChar(object a, char b) => ((TextBox)a).PasswordChar = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object a, object b) => ((string)a).StartsWith((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MatchRegexCollection(object a, object b) => ((Regex)a).Matches((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchEnumerator(object a) => ((MatchCollection)a).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a) => ((IEnumerator)a).Current;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchGroups(object a) => ((Match)a).Groups;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupByName(object a, object b) => ((GroupCollection)a)[(string)b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveToNextItem(object a) => ((IEnumerator)a).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(object a) => ((IDisposable)a).Dispose();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientLabelConfigCache(object a) => ((CRM.Manage.DataManage.ICacheDataManageBase<CRM.Models.ClientLabelConfig>)a).Get();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetClientLabelConfigStatus(object a) => ((CRM.Models.ClientLabelConfig)a).Status;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientLabelConfigComment(object a) => ((CRM.Models.ClientLabelConfig)a).Comment;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object a, object b) => ((string)a).EndsWith((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelConfigComment(object a, object b) => ((CRM.Models.ClientLabelConfig)a).Comment = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonFlatStyle(object a, FlatStyle b) => ((ButtonBase)a).FlatStyle = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientLabelConfigTitle(object a) => ((CRM.Models.ClientLabelConfig)a).Title;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object a, object b) => ((Control)a).Tag = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientLabelConfigColorValue(object a) => ((CRM.Models.ClientLabelConfig)a).ColorValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientLabelConfigId(object a) => ((CRM.Models.ClientLabelConfig)a).ID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object a) {
            return string.Concat((string[])a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCacheCrmBaseDbContext() {
            return CRM.Manage.DataManage.DataEntitysManage.CacheCRMBaseDbContext;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoId(object a, object b) => ((CRM.Models.ClientLabelInFo)a).ID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoTokenTime(object a, long value) => ((CRM.Models.ClientLabelInFo)a).TokenTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetClientLabelInfoCount(object a) => ((List<CRM.Models.ClientLabelInFo>)a).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetClientLabelInfoCreateTime(object a) => ((CRM.Models.ClientLabelInFo)a).CreateTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoClientId(object a, object b) => ((CRM.Models.ClientLabelInFo)a).ClientID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoLabelId(object a, object b) => ((CRM.Models.ClientLabelInFo)a).LabelID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoComment(object a, object b) => ((CRM.Models.ClientLabelInFo)a).Comment = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoCreateUserId(object a, object b) => ((CRM.Models.ClientLabelInFo)a).CreateUserID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoCreateUserName(object a, object b) => ((CRM.Models.ClientLabelInFo)a).CreateUserName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientLabelInfoCreateTime(object a, DateTime value) => ((CRM.Models.ClientLabelInFo)a).CreateTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SaveDbChanges(object a) => ((CRM.SQLiteDataHelper.SQLiteDbContext)a).SaveChanges();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object a, object b, MessageBoxButtons c, MessageBoxIcon d) {
            return MessageBox.Show((string)a, (string)b, c, d);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCategoryInfoTitle(object a) => ((CRM.Models.CategoryInFo)a).Title;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b) {
            return (string)a == (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteIsCrmOnly() {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_CRM_Only();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetClientInfoListCount(object a) => ((List<CRM.Models.ClientInFo>)a).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientUpdateUserId(object a, object b) => ((CRM.Models.ClientInFo)a).UpdateUserID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientUpdateUserName(object a, object b) => ((CRM.Models.ClientInFo)a).UpdateUserName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientUpdateTime(object a, DateTime value) => ((CRM.Models.ClientInFo)a).UpdateTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHttpPostKey(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostKey((string)b, (string)c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingsDefault() {
            return SolteTro.LR.Properties.Settings.Default;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingsLoginName(object a) => ((SolteTro.LR.Properties.Settings)a).loginname;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance() {
            return SolteTro.LR.PublicData.Instance;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSnInfo(object a) => ((SolteTro.LR.PublicData)a).GetSNInfo();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValue() {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpUrlStream(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrlStream((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientTokenTime(object a, long value) => ((CRM.Models.ClientInFo)a).TokenTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetClientTokenTime(object a) => ((CRM.Models.ClientInFo)a).TokenTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyDataBaseChange(object a) => ((CRM.SQLiteDataHelper.ISyncDataBase)a).DataBaseChange();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolTipIcon(object a, ToolTipIcon b) => ((ToolTip)a).ToolTipIcon = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowToolTip(object a, object b, object c, int d) => ((ToolTip)a).Show((string)b, (IWin32Window)c, d);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParamClientSid(object a) => ((ClientInFoParam)a).ClientSid;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTxAdvertMatch(object a, object b) {
            return SolteTro.LR.TXAdvertTGManager.IsMatch(a, b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChattbTable(object a) => ((SolteTro.LR.DS.OperatorDS)a).Chattb;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindChattbBySessionId(object a, object b) => ((SolteTro.LR.DS.OperatorDS.ChattbDataTable)a).FindBysessionid((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJToken(object a) {
            return (Newtonsoft.Json.Linq.JToken)(string)a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddJsonToken(object a, object b, object c) => ((Newtonsoft.Json.Linq.JObject)a).Add((string)b, (Newtonsoft.Json.Linq.JToken)c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object a, object b) => ((DataRow)a)[(string)b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckStringValue(object a) {
            return SolteTro.CheckData.Check_String(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object a) {
            return HttpUtility.UrlDecode((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QueueThreadPoolWorkItem(object a, object b) {
            return ThreadPool.QueueUserWorkItem((WaitCallback)a, b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTxAdvertValid(object a) {
            return SolteTro.LR.TXAdvertTGManager.ParseAdvertDetails(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DebugLog(object a) {
            SolteTro.LR.DebugLogger.debug((string)a);
        }
    }
}

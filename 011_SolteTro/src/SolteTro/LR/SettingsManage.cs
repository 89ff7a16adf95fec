using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class SettingsManage
    {
        /// <summary>
        /// Runs on the BackgroundWorker thread, so it must not touch controls. The `action` field
        /// chooses the branch, and `e.Argument` carries that branch's inputs in order. On a normal
        /// return, `e.Result` is a two-element array holding the branch result and `hasper`.
        /// </summary>
        private void worker_DoDowork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // If the argument is not an `object[]`, this cast throws and the catch block fills
                // `e.Result`. Branches index into `items` without checking its length, so a short
                // array throws `IndexOutOfRangeException`, which is caught the same way.
                object[] items = (object[])e.Argument;
                Newtonsoft.Json.Linq.JObject data = null;
                // A nonzero return counts as holding the k2 right.
                bool hasPermission = CommonUtil.CheckPermission(SetOperatorFrm.operatorkind.k2) != 0L;
                // The user's raw rights value is read as flags so that single bits can be tested
                // below.
                SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)ApplicationObject.CurrentUser.quanxianint;
                // Access needs either the k2 check to pass or the k62 bit to be set in the user's
                // rights. `LoginSendCode` and `LoginVerify` are let through whatever the rights
                // are. Any other action is refused before the switch, so no branch work runs.
                if (!hasPermission && (kind & SetOperatorFrm.operatorkind.k62) == 0 && action != "LoginSendCode" && action != "LoginVerify")
                {
                    // A denied call returns `Code` -1000 in the same result shape as a normal
                    // call, so the screen reads it through its usual path.
                    data = new JObject();
                    data.Add("Code", -1000);
                    e.Result = new object[] { data, hasper };
                    return;
                }
                // An action with no matching case falls to `default`, leaves `data` null, and
                // still returns the usual two-element result.
                switch (action)
                {
                    case "GetLandingPageInfo":
                        {
                            data = GetLandingPageInfo();
                            break;
                        }
                    case "SetLandingPageInfo":
                        {
                            // `as string` gives null when the item is missing a string value or
                            // holds another type. Null is passed on to the called method as is.
                            string keyword = items[0] as string;
                            data = SetLandingPageInfo(keyword);
                            break;
                        }
                    #region 渠道域名管理

                    case "LRCAsyn_SaveDomainsData":
                        {
                            string domain = items[0] as string;
                            string type = items[1] as string;
                            data = LRCAsyn_SaveDomainsData(domain, type);
                            break;
                        }
                    case "LRCAsyn_GetPCData":
                        {
                            string account = items[0] as string;
                            data = LRCAsyn_GetPCData(account);
                            break;
                        }
                    case "LRCAsyn_AuthDataInfo_SaveData":
                        {
                            string account = items[0] as string;
                            string lkbdomain = items[1] as string;
                            data = LRCAsyn_AuthDataInfo_SaveData(account, lkbdomain);
                            break;
                        }
                    case "LRCAsyn_AuthDataInfo_GetData":
                        {
                            string account = items[0] as string;
                            data = LRCAsyn_AuthDataInfo_GetData(account);
                            break;
                        }
                    case "GetDefaultSettings":
                        {
                            // `as List<string>` gives null for any other collection type, such as
                            // an array of strings.
                            List<string> men = items[0] as List<string>;
                            data = GetDefaultSettings(men);
                            break;
                        }
                    case "ManualChooseBlockIP_GetData":
                        {
                            // Branches that call `ToString()` on an item throw
                            // `NullReferenceException` if that item is null. The catch block
                            // handles it, so the branch result is replaced by the error-log
                            // result.
                            data = ManualChooseBlockIP_GetData(items[0].ToString());
                            break;
                        }
                    case "Getflowing":
                        {
                            var yx = items[0] as string;
                            data = Getflowing(yx);
                            break;
                        }
                    case "GetNickname":
                        {
                            data = GetNickname();
                            break;
                        }
                    case "GetLKBAuthData":
                        {
                            data = GetLKBAuthData();
                            break;
                        }
                    case "AhWcfD3HS18":
                        {
                            // A non-`JObject` argument becomes null here and reaches
                            // `SubmitSettings` as null.
                            var obj = items[0] as JObject;
                            data = SubmitSettings(obj);
                            break;
                        }
                    case "LoginSendCode":
                        {
                            // Needs at least three items, read in order as passed by the caller.
                            data = LoginSendCode(items[0].ToString(), items[1].ToString(), items[2].ToString());
                            break;
                        }
                    case "GetSettings":
                        {
                            List<string> men = items[0] as List<string>;
                            data = GetSettings(men);
                            break;
                        }
                    case "GetTest":
                        {
                            data = GetTest();
                            break;
                        }
                    #endregion
                    #region 自动回复域名管理
                    case "LRCAsyn_CustomerRecvDomain_GetData":
                        {
                            data = LRCAsyn_CustomerRecvDomain_GetData();
                            break;
                        }
                    case "LRCAsyn_CustomerRecvDomain_DeleteData":
                        {
                            // The id is taken as text whatever type the caller supplied, so a
                            // number is also accepted.
                            string id = items[0].ToString();
                            data = LRCAsyn_CustomerRecvDomain_DeleteData(id);
                            break;
                        }
                    case "LRCAsyn_CustomerRecvDomain_AddData":
                        {
                            string domain = items[0].ToString();
                            data = LRCAsyn_CustomerRecvDomain_AddData(domain);
                            break;
                        }
                    case "LRCAsyn_CustomerRecvDomain_UpdateData":
                        {
                            string id = items[0].ToString();
                            data =
                                LRCAsyn_CustomerRecvDomain_UpdateData(id);
                            break;
                        }
                    #endregion
                    #region 后台授权码

                    case "LRCAsyn_Auth_GetData":
                        {
                            string authcode = items[0] as string;
                            data = LRCAsyn_Auth_GetData(authcode);
                            break;
                        }
                    case "GetAuthData":
                        {
                            string account = items[0] as string;
                            data = GetAuthData(account);
                            break;
                        }

                    #endregion
                    #region UCTZYH

                    case "UCTGAutoReplyConfigData":
                        {
                            // The configuration is passed on as a single string, taken from
                            // whatever the caller placed first.
                            data = UCTGAutoReplyConfigData(items[0].ToString());
                            break;
                        }
                    case "UCTGCommonConfigData":
                        {
                            data = UCTGCommonConfigData(items[0].ToString());
                            break;
                        }
                    case "UCTGSecurityData_Get":
                        {
                            data = UCTGSecurityData_Get();
                            break;
                        }
                    case "UCTGSecurityData_Set":
                        {
                            data = UCTGSecurityData_Set(items[0].ToString());
                            break;
                        }
                    #endregion
                    #region SoGou

                    case "SoGouAutoReplyConfigData":
                        {
                            data = SoGouAutoReplyConfigData(items[0].ToString());
                            break;
                        }
                    case "SoGouCommonConfigData":
                        {
                            data = SoGouCommonConfigData(items[0].ToString());
                            break;
                        }
                    case "SoGouSecurityData_Get":
                        {
                            data = SoGouSecurityData_Get();
                            break;
                        }
                    case "SoGouSecurityData_Set":
                        {
                            data = SoGouSecurityData_Set(items[0].ToString());
                            break;
                        }
                    #endregion
                    #region BaiduNM_SELREVIK

                    case "BaiduNMData":
                        {
                            data = BaiduNMData(items[0].ToString());
                            break;
                        }
                    case "BaiduNMCommonConfigData":
                        {
                            data = BaiduNMCommonConfigData(items[0].ToString());
                            break;
                        }
                    case "BaiduNMItemTypeInfoData":
                        {
                            data = BaiduNMItemTypeInfoData(items[0].ToString());
                            break;
                        }
                    #endregion
                    #region BaiduXYL

                    case "BaiduAutoReplyConfigData":
                        {
                            data = BaiduAutoReplyConfigData(items[0].ToString());
                            break;
                        }
                    case "BaiduXYLCommonConfigData":
                        {
                            data = BaiduXYLCommonConfigData(items[0].ToString());
                            break;
                        }
                    case "BaiduXYLSecurityData_Get":
                        {
                            data = BaiduXYLSecurityData_Get();
                            break;
                        }
                    case "BaiduXYLSecurityData_Set":
                        {
                            data = BaiduXYLSecurityData_Set(items[0].ToString());
                            break;
                        }
                    #endregion
                    // Unlike the other branches, this stores the `GetOperators` result directly
                    // and returns early, so the result's first element is not a `JObject`.
                    case "Operator":
                        {
                            e.Result = new object[] { GetOperators() ,hasper };
                            return;
                        }
                    case "SaveSettingsDomain":
                        {
                            // `SaveSettingsDomain` receives null if the first item is not a
                            // `JObject`.
                            JObject obj = items[0] as JObject;
                            data = SaveSettingsDomain(obj);
                            break;
                        }
                    case "SortKeys":
                        {
                            // The `SortKeys` action is handled by `SaveSettings`.
                            JObject obj = items[0] as JObject;
                            data = SaveSettings(obj);
                            break;
                        }
                    case "UploadImage":
                        {
                            // The name comes first and the value second, matching the parameter
                            // order of `UploadImage`.
                            string name = items[0].ToString();
                            string value = items[1].ToString();
                            data = UploadImage(name, value);
                            break;
                        }
                    case "GetPicture":
                        {
                            string first = items[0] as string;
                            string second = items[1] as string;
                            data = GetPicture(first, second);
                            break;
                        }
                    case "GetDaySummary":
                        {
                            string day = items[0] as string;
                            data = GetDaySummary(day);
                            break;
                        }
                    #region Bind
                    case "BindAdminSendCode":
                        {
                            var phone = items[0].ToString();
                            data = BindAdminSendCode(phone);
                            break;
                        }
                    case "BindAdminBind":
                        {
                            // Order is code, phone, auth code. Swapping the caller's items would
                            // pass the phone where the code is expected.
                            var code = items[0].ToString();
                            var phone = items[1].ToString();
                            var authcode = items[2].ToString();
                            data = BindAdminBind(code, phone, authcode);
                            break;
                        }
                    #endregion
                    #region OAuthBind

                    case "OAuthGetBinds":
                        {
                            data = OAuthGetBinds();
                            break;
                        }
                    case "OAuthDelBind":
                        {
                            data = OAuthDelBind(items[0].ToString());
                            break;
                        }
                    case "OAuthEditBind":
                        {
                            // Anything other than a `JArray` reaches `OAuthEditBind` as null.
                            data = OAuthEditBind(items[0] as Newtonsoft.Json.Linq.JArray);
                            break;
                        }
                    case "OAuthSetAdmin":
                        {
                            data = OAuthSetAdmin(items[0].ToString());
                            break;
                        }
                    case "OAuthGetBindLogs":
                        {
                            data = OAuthGetBindLogs();
                            break;
                        }
                    case "SaveBindDomain":
                        {
                            data = SaveBindDomain(items[0].ToString());
                            break;
                        }
                    #endregion
                    #region WXSafeCodeBind
                    case "WXSefetyCodeGetBinds":
                        {
                            data = WXSefetyCodeGetBinds();
                            break;
                        }
                    case "WXSefetyCodeUnBind":
                        {
                            data = WXSefetyCodeUnBind(items[0].ToString());
                            break;
                        }
                    case "WXSefetyCodeGetBindLogs":
                        {
                            data = WXSefetyCodeGetBindLogs();
                            break;
                        }
                    case "DelWechat":
                        {
                            // The `as` cast keeps a null or non-string item from throwing here,
                            // unlike the `ToString()` branches.
                            var wx = items[0] as string;
                            data = DelWechat(wx);
                            break;
                        }
                    #endregion
                    case "GetPageTitle":
                        {
                            data = GetPageTitle();
                            break;
                        }
                    case "SavePageTitle":
                        {
                            data = SavePageTitle(items[0].ToString());
                            break;
                        }
                    #region 游客扫码授权
                    case "ExportKeyword":
                        {
                            string keyword = items[0] as string;
                            string lkbdomain = items[1] as string;
                            data = ExportKeyword(keyword, lkbdomain);
                            break;
                        }
                    #endregion
                    case "Getcontack":
                        {
                            List<string> isEditList = items[0] as List<string>;
                            data = GetContack(isEditList);
                            break;
                        }
                    case "CreateQrcode":
                        {
                            data = CreateQrcode();
                            break;
                        }
                    case "LoginVerify":
                        {
                            // Four items are required, in the order mail, password, verification
                            // type, code.
                            string mail = items[0].ToString();
                            string pwd = items[1].ToString();
                            string verifytype = items[2].ToString();
                            string code = items[3].ToString();
                            data = LoginVerify(mail, pwd, verifytype, code);
                            break;
                        }
                    case "EndALL":
                        {
                            // `Convert.ToInt32` turns null into 0. A non-numeric string throws
                            // `FormatException`, and a value outside the `int` range throws
                            // `OverflowException`. Both are caught below.
                            int i = Convert.ToInt32(items[0]);
                            data = EndALL(i);
                            break;
                        }
                    case "SetBindState":
                        {
                            // The `SetBindState` action is served by `GetBindState`, using the
                            // first item read as a string.
                            data = GetBindState(items[0] as string);
                            break;
                        }
                    default:
                        break;
                }
                // Every case that ends with `break` reaches this point, including an unknown
                // action. The result's first element may therefore be null.
                e.Result = new object[] { data, hasper };
            }
            catch (Exception ex)
            {
                // After any exception, `e.Result` holds whatever `WriteErrorLog` returns instead
                // of the two-element array. The completion handler has to accept both shapes.
                e.Result = CommonUtil.WriteErrorLog(ex);
            }
        }
    }
}

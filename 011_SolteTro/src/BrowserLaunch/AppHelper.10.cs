/*
 * Works out the primary, fallback and backup server addresses. Each result is built by trimming,
 * checking or adding a suffix, then normalizing. Exceptions are swallowed, and later steps or
 * finally blocks fill in another source when the result is still empty. The file also loads
 * customer-owned domains into the shared PublicData object, keeping a domain only when one of its
 * external addresses matches the local address. It keeps a pipe-separated list in
 * PublicData.fonts, rebuilding a six-entry default when fewer than six parts are stored, and turns
 * a comma-separated invite-count string into a Hashtable keyed by integer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using System.Security.Cryptography;
using C1.C1Zip;
using Newtonsoft.Json.Linq;
using Microsoft.VisualBasic.Devices;
using SolteTro.LR;
namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        /// <summary>
        /// 获取服务地址
        /// </summary>
        /// <returns></returns>
        public static string ResolveServerAddress()
        {
            // Starts as an empty string, so a failure swallowed by the empty catch returns an
            // empty string and not null.
            String str = "";
            try
            {
                // The configured host gets a suffix taken from the current configuration; with no
                // host, str stays empty and the trim and normalize steps are skipped.
                string host = (string)ReadConfiguredAddress();
                if (!string.IsNullOrEmpty(host))
                {
                    str = (string)CombineAddress(host, GetAddressSuffix(GetCurrentConfig()));
                }
                if (!string.IsNullOrEmpty(str))
                {
                    str = str.Trim();
                }
                if (!string.IsNullOrEmpty(str))
                {
                    // Normalization runs only on a trimmed, non-empty address; if it throws, str
                    // keeps the trimmed combined value because the assignment never happens.
                    str = (string)NormalizeAddress(str);
                }
            }
            catch
            {
            }
            return str;
        }
        /// <summary>
        /// 获取备用地址
        /// </summary>
        /// <returns></returns>
        public static string ResolveFallbackAddress()
        {
            String str = "";
            try
            {
                // The fallback comes from the current configuration, is trimmed, and is cleared if
                // IsValidAddress rejects it, so a rejected value falls through to the finally
                // block.
                str = (string)GetFallbackAddress(GetCurrentConfig());
                if (!string.IsNullOrEmpty(str))
                {
                    str = str.Trim();
                }
                if (!string.IsNullOrEmpty(str) && !IsValidAddress(str))
                {
                    str = string.Empty;
                }
                if (!string.IsNullOrEmpty(str))
                {
                    str = (string)NormalizeAddress(str);
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // The finally block runs even after an exception, so an empty or rejected
                    // fallback is replaced by the configured address, which is returned without
                    // trimming or normalization.
                    if (string.IsNullOrEmpty(str))
                    {
                        str = (string)ReadConfiguredAddress();
                    }
                }
                catch
                {
                }
            }
            return str;
        }
        /// <summary>
        /// 获取后备地址
        /// </summary>
        /// <returns></returns>
        public static string ResolveBackupAddress()
        {
            String str = "";
            try
            {
                // Follows the same steps as ResolveServerAddress, but the host comes from
                // ReadBackupAddress and is trimmed before the suffix is added.
                string host = (string)ReadBackupAddress();
                if (!string.IsNullOrEmpty(host))
                {
                    host = host.Trim();
                }
                if (!string.IsNullOrEmpty(host))
                {
                    str = (string)CombineAddress(host, GetAddressSuffix(GetCurrentConfig()));
                }
                if (!string.IsNullOrEmpty(str))
                {
                    str = str.Trim();
                }
                if (!string.IsNullOrEmpty(str))
                {
                    str = (string)NormalizeAddress(str);
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // If any step failed or gave nothing, GetDefaultAddress supplies the result; a
                    // failure there is swallowed as well, leaving an empty string.
                    if (string.IsNullOrEmpty(str))
                    {
                        str = (string)GetDefaultAddress();
                    }
                }
                catch
                {
                }
            }
            return str;
        }

        /// <summary>
        /// 加载专属域名
        /// </summary>
        /// <param name="enable">是否强制重新加载域名</param>
        public static void LoadCustomerDomains(bool enable)
        {
            try
            {
                // The domain count is read first; it is taken from CustomerRecvDomainInfo only
                // when the settings call reports ErrorCode "0", otherwise it is set to zero.
                SolteTro.LR.SettingsManage mgr_Set = new SolteTro.LR.SettingsManage();
                System.Collections.Generic.List<string> keys = new List<string>();
                keys.Add("CustomerRecvDomainCount");
                var cus = mgr_Set.GetSettings(keys);

                if (cus != null && cus.Count > 0 && cus["ErrorCode"].ToString() =="0")
                {
                    // Convert.ToInt32 throws on a non-numeric count, which the outer catch logs,
                    // leaving the previous count in place.
                    SolteTro.LR.PublicData.customerRecvDomainCount = Convert.ToInt32(cus["CustomerRecvDomainInfo"]["CustomerRecvDomainCount"]);//域名数量
                }
                else
                    SolteTro.LR.PublicData.customerRecvDomainCount = 0;
                if (SolteTro.LR.PublicData.customerRecvDomainCount > 0)
                {
                    // The domain info is fetched every time the count is positive, but the
                    // owner-domain list is rebuilt only when it is null, empty, or enable forces a
                    // reload.
                    SolteTro.LR.PublicData.customerRecvDomainInfo = mgr_Set.GetOwnerDomains();
                    if (((SolteTro.LR.PublicData)GetPublicData()).ownerdomains == null || ((SolteTro.LR.PublicData)GetPublicData()).ownerdomains.Length <= 0 || enable)
                    {
                        if (SolteTro.LR.PublicData.customerRecvDomainInfo != null && SolteTro.LR.PublicData.customerRecvDomainInfo.Count > 0 && SolteTro.LR.PublicData.customerRecvDomainInfo["ErrorCode"].ToString() =="0")
                        {
                            List<string> ownerdomains = new List<string>();

                            // ItemList is parsed again from its string form into a JArray; an item
                            // is used only if both domainName and extranetAddr are present and
                            // non-empty after trimming.
                            Newtonsoft.Json.Linq.JArray items = Newtonsoft.Json.Linq.JArray.Parse(SolteTro.LR.PublicData.customerRecvDomainInfo["ItemList"].ToString());
                            if (items != null && items.Count > 0)
                                foreach (JObject item in items)
                                {
                                    string domain = string.Empty;
                                    string extranetAddr = string.Empty;
                                    if (item["domainName"] != null)
                                    {
                                        domain = item["domainName"].ToString().Trim();
                                    }
                                    if (item["extranetAddr"] != null)
                                    {
                                        extranetAddr = item["extranetAddr"].ToString().Trim().ToLower();
                                    }
                                    if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(extranetAddr))
                                    {
                                        continue;
                                    }
                                    // Splitting on commas drops empty entries, so "a,,b" gives
                                    // ["a","b"]; entries are not trimmed, so "a, b" gives " b",
                                    // which does not match "b".
                                    string[] ipPorts = extranetAddr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (ipPorts == null || ipPorts.Length <= 0)
                                    {
                                        continue;
                                    }
                                    for (int i = 0; i < ipPorts.Length; i++)
                                    {
                                        string ipPort = ipPorts[i];
                                        // The entry is compared with the lowercased local address;
                                        // the break adds the domain once even if several entries
                                        // match.
                                        if (ipPort == ((string)GetLocalAddress(GetCurrentConfig())).ToLower())
                                        {
                                            ownerdomains.Add(domain);
                                            break;
                                        }
                                    }
                                }
                            // No match stores an empty array, and a count of zero stores null;
                            // both cause a rebuild on the next call through the check above.
                            if (ownerdomains != null && ownerdomains.Count > 0)
                            {
                                ((SolteTro.LR.PublicData)GetPublicData()).ownerdomains = ownerdomains.ToArray();
                            }
                            else
                            {
                                ((SolteTro.LR.PublicData)GetPublicData()).ownerdomains = new string[] { };
                            }
                        }
                    }
                }
                else
                {
                    ((SolteTro.LR.PublicData)GetPublicData()).ownerdomains = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a JSON parse failure, is logged, and PublicData keeps
                // whatever values were already assigned.
                LogHander.WriteToLocal("获取专属域名异常:" + ex.ToString());
            }
        }

        /// <summary>
        /// 获取字体列表
        /// </summary>
        /// <returns></returns>
        public static string[] LoadFontList()
        {
            string[] info = null;
            try
            {
                // fonts is stored as one pipe-separated string; fewer than six parts counts as
                // unusable.
                if (!string.IsNullOrEmpty(((SolteTro.LR.PublicData)GetPublicData()).fonts))
                {
                    info = ((SolteTro.LR.PublicData)GetPublicData()).fonts.Split('|');
                }
                // Clearing fonts first means the re-split below finds an empty string and does not
                // run, so a short info is left to the default built in finally.
                if (!(info != null && info.Length > 5))
                {
                    ((SolteTro.LR.PublicData)GetPublicData()).fonts = "";
                    if (!string.IsNullOrEmpty(((SolteTro.LR.PublicData)GetPublicData()).fonts))
                    {
                        info = ((SolteTro.LR.PublicData)GetPublicData()).fonts.Split('|');
                    }
                }
                if (info != null && info.Length > 5)
                {
                    // Slot 5 is overwritten on every call with the ResolveString result, so the
                    // stored value in that slot is never returned.
                    info[5] = (string)ResolveString(361022);
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // Repeats the length check in case an exception in the try block skipped it.
                    if (!(info != null && info.Length > 5))
                    {
                        ((SolteTro.LR.PublicData)GetPublicData()).fonts = "";
                        if (!string.IsNullOrEmpty(((SolteTro.LR.PublicData)GetPublicData()).fonts))
                        {
                            info = ((SolteTro.LR.PublicData)GetPublicData()).fonts.Split('|');
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // Builds the six-entry default and writes it back to fonts in the same pipe
                    // format, so the next call splits it into six parts and passes the length
                    // check.
                    if (!(info != null && info.Length > 5))
                    {
                        info = new string[6];
                        info[0] = "MAC";
                        info[1] = "CPU序列";
                        info[2] = (string)ResolveString(361068);
                        info[3] = string.Empty;
                        info[4] = "最好能获取系统";
                        info[5] = (string)ResolveString(361022);
                        ((SolteTro.LR.PublicData)GetPublicData()).fonts = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", info[0], info[1], info[2], info[3], info[4], info[5]);
                    }
                }
                catch
                {
                }
            }
            return info;
        }
        /// <summary>
        /// 设置邀请间隔
        /// </summary>
        /// <param name="Interval"></param>
        public static void SetInviteInterval(int Interval)
        {
            try
            {
                // Assigns only when the value differs; an exception from GetPublicData is
                // swallowed.
                if (((SolteTro.LR.PublicData)GetPublicData()).InviteInterval != Interval)
                    ((SolteTro.LR.PublicData)GetPublicData()).InviteInterval = Interval;
            }
            catch { }
        }
        /// <summary>
        /// 初始化邀请次数缓存
        /// </summary>
        /// <param name="data"></param>
        public static void LoadInviteCounts(object data)
        {
            try
            {
                // The Hashtable is replaced before the empty check, so null or empty data leaves
                // an empty table and discards the earlier counts.
                SolteTro.LR.PublicData.htInviteCount = new System.Collections.Hashtable();
                string[] model_list;
                string model;
                string[] arrModel;

                if (string.IsNullOrEmpty((string)data))
                {
                    return;
                }
                // A non-string data throws on the cast and is logged; each comma-separated entry
                // is then split on spaces, with repeated spaces ignored.
                model_list = ((string)data).Split(',');
                foreach (string model_str in model_list)
                {
                    model = model_str as string;
                    arrModel = model.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // "3 a b" maps 3 to "a", a newline and "b"; "4 c" maps 4 to "c"; a single
                    // token is skipped, and tokens after the third are dropped.
                    if (arrModel.Length > 2)
                    {
                        // Hashtable.Add throws on a duplicate key, and Convert.ToInt32 throws on a
                        // non-numeric first token; either ends the loop at that entry, keeps the
                        // entries added so far, and is logged.
                        SolteTro.LR.PublicData.htInviteCount.Add(Convert.ToInt32(arrModel[0]), arrModel[1] + Environment.NewLine + arrModel[2]);
                    }
                    else if (arrModel.Length > 1)
                    {
                        SolteTro.LR.PublicData.htInviteCount.Add(Convert.ToInt32(arrModel[0]), arrModel[1]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHander.WriteToLocal("初始化判断限制图片网站异常:" + ex.ToString());
            }
        }
    }
}

/*
 * Builds a JSON report of the client record being edited and posts it to RevURL from a
 * BackgroundWorker, reporting the outcome as a string in the worker's Result. It first refuses to
 * save when nothing was modified or when the record no longer matches the snapshot held in the
 * editor's Tag. It then maps CurrentClientInFo fields into a JObject. Which extra fields get
 * filled depends on the talent and visitor modes and on whether the current chat session row
 * belongs to the same company: a matching session supplies live data, otherwise the history cache,
 * a call-history lookup and saved values are used. Last, it normalizes the source label, strips
 * AddInfo from visitor-mode URLs and sends the body as application/json.
 */
#region
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Forms;
using CRM.Manage;
using CRM.Models;
using SolteTro.LR;
using Newtonsoft.Json.Linq;

#endregion

namespace CRM.Manage.UC
{
    public partial class UCClientInFoMainPage : UCEditBase
    {
        /// <summary>
        /// DoWork handler. Every exit path sets backgroundWorkerDoWork.Result. It is either a fixed
        /// message ("no data modified, no need to save", "data error, cannot save", "save parameter
        /// illegal", "save failed") or whatever HttpUtil.SendHttpPost returns. Any exception in the
        /// body is logged and turned into the "save failed" message, so the handler does not
        /// rethrow.
        /// </summary>
        private void PostClientInfoReport(object sender, DoWorkEventArgs backgroundWorkerDoWork)
        {
            try
            {
                // A blank RevURL means there is no target to post to, so the outer else reports
                // the parameter message without building anything.
                if (!string.IsNullOrWhiteSpace(RevURL))
                {
                    if (CurrentClientInFo != null)
                    {
                        var AddSuccess = true;
                        // An unmodified editor ends the save early with an informational message,
                        // so no request is sent.
                        if (!clientInfoEdit.Modified)
                        {
                            backgroundWorkerDoWork.Result = "你未修改任何数据，无需保存！";
                            return;
                        }
                        // The Tag holds the previous ClientInFo snapshot. A null Tag skips the
                        // comparison entirely and lets the save continue.
                        var lastCustomerDetail = (ClientInFo) clientInfoEdit.Tag;
                        // The save proceeds only if the snapshot is null or every listed field
                        // equals the current value. If one field differs (for example C4),
                        // AddSuccess becomes false and the data-error message is returned. Fields
                        // outside this list, such as C1, C2, C8 or C9, are not compared.
                        if (
                            !(lastCustomerDetail == null ||
                              (lastCustomerDetail.CResName == CurrentClientInFo.CResName &&
                               lastCustomerDetail.CreTel == CurrentClientInFo.CreTel &&
                               lastCustomerDetail.AreaId == CurrentClientInFo.AreaId &&
                               lastCustomerDetail.C3 == CurrentClientInFo.C3 &&
                               lastCustomerDetail.CreTel2 == CurrentClientInFo.CreTel2 &&
                               lastCustomerDetail.DtsAssignEmpid == CurrentClientInFo.DtsAssignEmpid &&
                               lastCustomerDetail.ClientCate == CurrentClientInFo.ClientCate &&
                               lastCustomerDetail.ClientSubCate == CurrentClientInFo.ClientSubCate &&
                               lastCustomerDetail.C4 == CurrentClientInFo.C4 &&
                               lastCustomerDetail.C5 == CurrentClientInFo.C5 &&
                               lastCustomerDetail.CNum == CurrentClientInFo.CNum &&
                               lastCustomerDetail.C6 == CurrentClientInFo.C6 &&
                               lastCustomerDetail.C7 == CurrentClientInFo.C7 &&
                               lastCustomerDetail.imaccount1 == CurrentClientInFo.imaccount1 &&
                               lastCustomerDetail.imaccount2 == CurrentClientInFo.imaccount2)))
                        {
                            AddSuccess = false;
                        }
                        if (!AddSuccess)
                        {
                            backgroundWorkerDoWork.Result = "数据错误，无法保存！";
                            return;
                        }

                        // DataRowCollection.Find looks up the chat table row by its primary key
                        // and returns null when no row has the current session id. The null case
                        // is handled at the branch further down.
                        var currentSession =
                            ((PublicData) _DBPublicData).ods.Chattb.Rows.Find(((PublicData) _DBPublicData).currentsessionid);
                        // The company value serves as a lookup key: it is compared with the
                        // session's marketjob, searched in the history cache and passed to the
                        // call-history query.
                        var company = (string) CurrentClientInFo.Company;
                        // The JSON key names differ from the property names (for example CResName
                        // goes to "aid" and CNum to "mobile"), so a change on either side must
                        // keep this mapping in step with the receiving service.
                        var job = new JObject();
                        job["aid"] = ToSafeString(CurrentClientInFo.CResName);
                        job["oid"] = ToSafeString(CurrentClientInFo.CreTel);
                        job["districtId"] = CurrentClientInFo.AreaId;
                        job["hid"] = ToSafeString(CurrentClientInFo.CreTel2);
                        job["idctrl"] = ToSafeString(CurrentClientInFo.DtsResourceID);
                        job["grade"] = ToSafeString(CurrentClientInFo.CRespName);
                        job["ocName"] = ToSafeString(CurrentClientInFo.C1);
                        job["hContacts"] = ToSafeString(CurrentClientInFo.C2);
                        job["depart"] = ToSafeString(CurrentClientInFo.C4);
                        job["title"] = ToSafeString(CurrentClientInFo.C5);
                        job["mobile"] = ToSafeString(CurrentClientInFo.CNum);
                        job["phone"] = ToSafeString(CurrentClientInFo.C6);
                        job["mail"] = ToSafeString(CurrentClientInFo.C7);
                        job["imaccount1"] = ToSafeString(CurrentClientInFo.imaccount1);
                        job["imaccount2"] = ToSafeString(CurrentClientInFo.imaccount2);
                        job["addr"] = ToSafeString(CurrentClientInFo.C8);
                        // Both call dates are sent as date-only strings in yyyy-MM-dd form, with
                        // no time of day.
                        job["dts1"] = CurrentClientInFo.DtsCallFirstDate.ToString("yyyy-MM-dd");
                        job["memo"] = ToSafeString(CurrentClientInFo.C9);
                        job["dts2"] = CurrentClientInFo.DtsCallLastDate.ToString("yyyy-MM-dd");
                        // These keys start as empty strings so they are always present in the
                        // body, even when none of the later branches fill them.
                        job["zip"] = "";
                        job["state"] = "";
                        job["city"] = "";
                        job["webSite"] = "";
                        job["followState"] = "";
                        job["underTaker"] = "";
                        job["clickans"] = "";
                        // Talent mode and visitor mode are checked in this order, so if both
                        // report true only the talent fields are set up.
                        if (IsTalentMode())
                        {
                            job["applyfor"] = "";
                            job["lastjob"] = "";
                            job["achievement"] = "";
                            job["currsalary"] = "";
                            job["career"] = "";
                            job["fax"] = "";
                        }
                        else
                        {
                            if (IsVisitorMode())
                            {
                                // In visitor mode "aid" is replaced by the company value instead
                                // of the CResName value written above.
                                job["aid"] = company;
                                job["homePhone"] = "";
                                job["pager"] = "";
                                job["fax"] = "";
                                job["desc"] = "";
                                job["AddInfo"] = "";
                                // The AddInfo query parameter of RevURL is URL-decoded and
                                // filtered before going into the body. This is why the parameter
                                // can later be removed from the URL without losing its value.
                                var addInfo = GetUrlParam(RevURL, "AddInfo");
                                addInfo = HttpUtility.UrlDecode(addInfo);
                                addInfo = FilterText(addInfo);
                                if (!string.IsNullOrWhiteSpace(addInfo))
                                {
                                    job["AddInfo"] = addInfo;
                                }
                                // The "phone" field already holds the ToSafeString form of C6.
                                // Only a non-blank result of FormatPhoneNumber replaces the empty
                                // homePhone.
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(job["phone"])))
                                {
                                    var homePhone = FormatPhoneNumber(Convert.ToString(job["phone"]), false, false);
                                    if (!string.IsNullOrWhiteSpace(homePhone))
                                    {
                                        job["homePhone"] = homePhone;
                                    }
                                }
                                // If the phone number gave nothing, the header phone of
                                // CurrentClientInFoParam is the fallback. Each link of the chain
                                // is null-checked first.
                                if (string.IsNullOrWhiteSpace(Convert.ToString(job["homePhone"])))
                                {
                                    if (CurrentClientInFoParam != null && CurrentClientInFoParam.Head != null &&
                                        !string.IsNullOrWhiteSpace(CurrentClientInFoParam.Head.Phone))
                                    {
                                        job["homePhone"] = CurrentClientInFoParam.Head.Phone;
                                    }
                                }
                            }
                        }

                        // A missing session, or a session whose marketjob differs from this
                        // company, means there is no live chat for this client. In that case the
                        // phone fields and tracking fields come from cached and saved data instead
                        // of the session row.
                        if (currentSession == null || Convert.ToString(currentSession["marketjob"]) != company)
                        {
                            // The call-history query covers the ten years up to now.
                            var from = DateTimeHelper.GetNow().AddYears(-10);
                            var now = DateTimeHelper.GetNow();
                            // When the cache table is empty, neither the cache nor the call
                            // history is consulted, and zip, state and city stay empty.
                            if (historyCacheDS.Tables[0].Rows.Count > 0)
                            {
                                // A cached row for the company wins over a fresh query. Its
                                // extension, toPhone and creTel columns fill zip, state and city
                                // in that order.
                                var row2 = historyCacheDS.Tables[0].Rows.Find(company);
                                if (row2 != null)
                                {
                                    job["zip"] = FormatPhone(Convert.ToString(row2["extension"]));
                                    job["state"] = FormatPhone(Convert.ToString(row2["toPhone"]));
                                    job["city"] = FormatPhone(Convert.ToString(row2["creTel"]));
                                }
                                else
                                {
                                    // The first three numbers returned fill zip, state and city by
                                    // position. For example, a result of two numbers sets zip and
                                    // state and leaves city empty, and a null or empty result
                                    // leaves all three empty.
                                    var array4 = GetCallHistory(company, null, null, from, now, htTel);
                                    if (array4 != null && array4.Length > 0)
                                    {
                                        if (array4.Length > 0)
                                        {
                                            job["zip"] = FormatPhone(array4[0]);
                                        }
                                        if (array4.Length > 1)
                                        {
                                            job["state"] = FormatPhone(array4[1]);
                                        }
                                        if (array4.Length > 2)
                                        {
                                            job["city"] = FormatPhone(array4[2]);
                                        }
                                    }
                                }
                            }
                            if (IsTalentMode())
                            {
                                job["applyfor"] = savedApplyFor;
                                job["lastjob"] = savedLastJob;
                                job["achievement"] = savedAchievement;
                                job["currsalary"] = savedCurrSalary;
                                job["career"] = savedCareer;
                                job["fax"] = savedFax;
                                // When no last job was saved but a career value was, the career
                                // value is copied into "lastjob" so that field is not sent empty.
                                if (string.IsNullOrWhiteSpace(savedLastJob) && !string.IsNullOrWhiteSpace(savedCareer))
                                {
                                    job["lastjob"] = job["career"];
                                }
                            }
                            else
                            {
                                if (IsVisitorMode())
                                {
                                    job["pager"] = savedPager;
                                    job["fax"] = savedFax;
                                    job["desc"] = savedDesc;
                                }
                            }
                            // The four tracking fields are taken from saved values in every mode
                            // when there is no matching session.
                            job["webSite"] = savedWebSite;
                            job["followState"] = savedFollowState;
                            job["underTaker"] = savedUnderTaker;
                            job["clickans"] = savedClickans;
                        }
                        else
                        {
                            // With a matching session, the phone fields come from the session row
                            // and CurrentClientInFoParam.Mobile. This line reads
                            // CurrentClientInFoParam without a null check.
                            job["zip"] = FormatPhone(Convert.ToString(currentSession["telephone"]));
                            job["state"] = FormatPhone(FormatClientRow(currentSession));
                            job["city"] = FormatPhone(CurrentClientInFoParam.Mobile);
                            job["webSite"] = Convert.ToString(currentSession["source"]);
                            // The online time is the elapsed time since the session's start time,
                            // sent as whole seconds; the "0" format rounds, so 95.6 seconds is
                            // sent as "96".
                            var onlineTime = DateTimeHelper.GetNow() - Convert.ToDateTime(currentSession["starttime"]);
                            job["followState"] = onlineTime.TotalSeconds.ToString("0");
                            job["underTaker"] = Convert.ToString(currentSession["sourcename"]);
                            job["clickans"] = Convert.ToString(currentSession["clicknum"]);
                            // An empty source falls back to a name looked up from the source-name
                            // column, if that column is not blank.
                            if (string.IsNullOrWhiteSpace(Convert.ToString(job["webSite"])))
                            {
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(job["underTaker"])))
                                {
                                    job["webSite"] = GetSourceName(Convert.ToString(job["underTaker"]));
                                }
                            }
                            if (IsTalentMode())
                            {
                                // In talent mode "lastjob" carries the session start date, or an
                                // empty string when the start time is blank.
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(currentSession["starttime"])))
                                {
                                    job["lastjob"] = Convert.ToDateTime(currentSession["starttime"]).ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    job["lastjob"] = "";
                                }
                                job["applyfor"] = Convert.ToString(currentSession["applyfor"]);
                                job["achievement"] = Convert.ToString(currentSession["achievement"]);
                                job["currsalary"] = Convert.ToString(currentSession["currsalary"]);
                                job["career"] = Convert.ToDateTime(currentSession["lastdate"]).ToString("yyyy-MM-dd");
                                // Convert.ToString of a null or DBNull value gives an empty
                                // string, and Split always returns at least one element. So
                                // firstName is the text before the first space, for example "Ann"
                                // from "Ann Lee".
                                var names = Convert.ToString(currentSession["nickname"]).Split(' ');
                                var firstName = string.Empty;
                                if (names != null && names.Length > 0)
                                {
                                    firstName = names[0];
                                }
                                job["fax"] = firstName;
                            }
                            else
                            {
                                if (IsVisitorMode())
                                {
                                    var firstName = string.Empty;
                                    var lastName = string.Empty;
                                    try
                                    {
                                        // The nickname gives the first name (the text before the
                                        // first space) and a URL-decoded second part. For example
                                        // "Ann Lee%20Jr" gives "Ann" and "Lee Jr". Any exception
                                        // leaves both names empty instead of failing the save.
                                        var names = Convert.ToString(currentSession["nickname"]).Split(' ');
                                        if (names != null && names.Length > 0)
                                        {
                                            firstName = names[0];
                                            if (names.Length > 1)
                                            {
                                                lastName = HttpUtility.UrlDecode(names[1]);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    var address = string.Empty;
                                    try
                                    {
                                        // Only the text before the first comma of the address is
                                        // kept, for example "Town" from "Town,Region". An
                                        // exception leaves the address empty.
                                        var parts = Convert.ToString(currentSession["address"]).Split(",".ToCharArray());
                                        if (parts != null && parts.Length > 0)
                                        {
                                            address = parts[0];
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    job["pager"] = address;
                                    job["fax"] = firstName;
                                    job["desc"] = lastName;
                                }
                            }
                        }
                        // Three fixed source labels are cleared from "webSite". Because this runs
                        // before the visitor-mode default below, a visitor whose source was one of
                        // these labels gets the placeholder label.
                        var lastVisited = Convert.ToString(job["webSite"]);
                        if (!string.IsNullOrWhiteSpace(lastVisited))
                        {
                            if (lastVisited == "微信" || lastVisited == "QQ" || lastVisited == "快捷")
                            {
                                job["webSite"] = "";
                            }
                        }
                        // The report timestamp includes the time of day, unlike the date-only call
                        // dates.
                        job["datetarget"] = TimeHelper.GetCurrentTime().ToString("yyyy-MM-dd HH:mm:ss");
                        var url = RevURL;
                        var contentType = "application/json";
                        var timeout = 30;
                        // For visitors an empty source is replaced by a fixed "customer
                        // self-filled" label.
                        if (IsVisitorMode())
                        {
                            if (string.IsNullOrWhiteSpace(Convert.ToString(job["webSite"])))
                            {
                                job["webSite"] = "客户自填";
                            }
                            // For two specific hosts the AddInfo parameter is removed from the
                            // URL, because its value is already in the body. One host expects it
                            // after "&" and the other after "?", so only that exact "name=value"
                            // text, with the value as GetUrlParam returns it, is replaced.
                            if (url.Contains("ws.service-one.example") ||
                                url.Contains("hw.service-one.example"))
                            {
                                var addInfo = GetUrlParam(url, "AddInfo");
                                if (url.Contains("ws.service-one.example"))
                                {
                                    url = url.Replace("&AddInfo=" + addInfo, "");
                                }
                                else
                                {
                                    if (url.Contains("hw.service-one.example"))
                                    {
                                        url = url.Replace("?AddInfo=" + addInfo, "");
                                    }
                                }
                            }
                        }
                        // These ref variables are passed to SendHttpPost but are not read
                        // afterwards here. Only the call's return value becomes the worker's
                        // Result.
                        var revict = false;
                        var ErrInfo = string.Empty;
                        var Result = string.Empty;
                        var content = job.ToString();
                        backgroundWorkerDoWork.Result = HttpUtil.SendHttpPost(url, content, timeout, contentType,
                            PublicData.IsUseGlobalProxyValue, true, ref revict, ref ErrInfo, ref Result);
                    }
                    else
                    {
                        // A null CurrentClientInFo is reported with the same data-error message as
                        // a snapshot mismatch.
                        backgroundWorkerDoWork.Result = "数据错误，无法保存！";
                    }
                }
                else
                {
                    backgroundWorkerDoWork.Result = "保存参数非法";
                }
            }
            catch (Exception ex)
            {
                backgroundWorkerDoWork.Result = "保存失败";
                Log.Write(ex);
            }
        }
    }
}

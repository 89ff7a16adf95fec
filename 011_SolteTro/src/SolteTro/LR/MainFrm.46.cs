/*
 * Lets the operator pick products, coupons or diary-book entries in a modal dialog and sends them
 * into the current chat session. FlushPDDData checks the dialog result and the session's row, and
 * works out from that row whether the first item may go out directly through
 * SendVisitorStateMessage. For each picked item it then either queues an HttpRequestPM in the
 * shared TaskList or sends it directly, and echoes each accepted item into the chat view as HTML.
 * The same per-item loop is repeated for each of the three result lists, picked by the result type
 * the dialog reports.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Web;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using mshtml;
using SHDocVw;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// The form argument is not read; the dialog is owned by this instance, and all session
        /// state comes from PublicData.Instance.
        /// </summary>
        private void FlushPDDData(MainFrm form)
        {
            BaiduNMDataFrm baiduNMDataFrm = new BaiduNMDataFrm();
            SetFormOwner(baiduNMDataFrm, this);
            // When IsHelperReady reports true, the method stops before the dialog is ever shown.
            if (IsHelperReady(baiduNMDataFrm))
            {
                return;
            }
            // Only an OK close goes on; cancelling or closing the dialog leaves the chat
            // untouched.
            DialogResult dr1 = ShowFormDialog(baiduNMDataFrm);
            if (dr1 != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // The session id is captured once, so every queued task carries the session that was
            // current when the dialog closed.
            string sid = PublicData.Instance.currentsessionid;
            if (IsEmptyText(sid))
            {
                return;
            }
            // A missing row, or one that IsXstVisitorRow2 rejects, ends the method and discards
            // the dialog's selection.
            DataRow row = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), sid);
            if (row == null || !IsXstVisitorRow2(row))
            {
                return;
            }
            // This status drives the branch used for the first item: 3 queues it under a separate
            // command, and 5 can allow a direct send.
            int status = CheckInt(GetRowValue(row, LookupById(16118)));
            string val = string.Empty;
            string second = string.Empty;
            bool direct = false;
            // The direct path needs all three checks to pass: status 5 and two more column values
            // matching the expected ones.
            if (status == 5
                && StringEquals(CheckStringValue(GetRowValue(row, LookupById(16166))), GetProviderValue7())
                && StringEquals(CheckStringValue(GetRowValue(row, LookupById(17776))), LookupById(10860)))
            {
                direct = true;
                // The column is URL-decoded before it is split, so an encoded separator character
                // also counts as a field break.
                string ua = (string)UrlDecodeText(CheckStringValue(GetRowValue(row, LookupById(17290))));
                if (IsXstVisitor2(row) && !IsEmptyText(ua))
                {
                    string[] arr = (string[])SplitByChars(ua, new char[] { '\u001A' });
                    if (arr != null)
                    {
                        if (arr.Length > 1)
                        {
                            second = arr[1];
                        }
                        if (arr.Length > 16)
                        {
                            val = arr[16];
                        }
                    }
                }
            }
            // The result type chooses which of the dialog's lists is read and is also passed into
            // the payload and the chat HTML.
            string requesturl = (string)GetResultType(baiduNMDataFrm);
            if (StringEquals(requesturl, LookupById(10860)))
            {
                if (baiduNMDataFrm.ResultProductData != null && baiduNMDataFrm.ResultProductData.Count > 0)
                {
                    // i counts the items accepted so far, so only the first accepted item takes
                    // the status 3 or direct path; every later item takes the last branch.
                    int i = 0;
                    foreach (BaiduNM_ProductData data in baiduNMDataFrm.ResultProductData)
                    {
                        // Items with no id are skipped without counting, so the next valid item
                        // can still be treated as the first.
                        if (data == null || IsEmptyText(GetBaiduGoodsId(data))) continue;
                        bool b1 = false;
                        // The item is serialized to JSON and URL-encoded twice before being
                        // formatted with the result type into the task payload.
                        string otherdata = (string)FormatThreeArgs(LookupById(1108808), requesturl, UrlEncodeText(UrlEncodeText(SerializeToJson(data))));
                        // If an equal task is already in TaskList, nothing is added and i stays 0,
                        // so the next item tries this branch again.
                        if (status == 3 && i == 0)
                        {
                            HttpRequestPM task1 = new HttpRequestPM();
                            task1.sid = sid;
                            task1.cmd = (string)LookupById(1013112);
                            task1.otherdata = otherdata;
                            if (!TaskList.Contains(task1))
                            {
                                TaskList.Add(task1);
                                i++;
                                b1 = true;
                            }
                        }
                        else if (direct && i == 0)
                        {
                            // A failed direct send leaves i at 0, so the next item retries the
                            // direct path rather than falling back to queueing.
                            b1 = SendVisitorStateMessage(row, otherdata, val, second);
                            if (b1)
                            {
                                i++;
                            }
                        }
                        else
                        {
                            // Any item that is not the first accepted one is queued under a
                            // different command from the first-item path.
                            HttpRequestPM task1 = new HttpRequestPM();
                            task1.sid = sid;
                            task1.cmd = (string)LookupById(218008);
                            task1.otherdata = otherdata;
                            if (!TaskList.Contains(task1))
                            {
                                TaskList.Add(task1);
                                i++;
                                b1 = true;
                            }
                        }
                        // Items that were neither queued nor sent are not echoed, so the chat view
                        // only shows what actually went out.
                        if (!b1) continue;
                        string html = string.Empty;
                        // The configured chat style chooses between the two HTML builders; both
                        // receive the same arguments.
                        if (TextEquals(GetChartStyle(GetSettingsDefault()), LookupById(6962)))
                        {
                            html = (string)BuildBaiduChatHtml(3, GetCurrentTime(), GetLoginName(GetSettingsDefault()), requesturl, data);
                        }
                        else
                        {
                            html = (string)BuildBaiduChatHtmlWithPopStyle(3, GetCurrentTime(), GetLoginName(GetSettingsDefault()), requesturl, data);
                        }
                        // If the user switched sessions in the meantime, the task is still queued,
                        // but the HTML is not written into another visitor's chat view.
                        if (!StringEquals(sid, PublicData.Instance.currentsessionid)) continue;
                        AppendChatHtml((string)ConcatStrings(GetChatHtmlPrefix(), html));
                    }
                }
            }
            else if (StringEquals(requesturl, LookupById(49816)))
            {
                // Coupons follow the same per-item rules as products; only the list and the id
                // check differ.
                if (baiduNMDataFrm.ResultCouponData != null && baiduNMDataFrm.ResultCouponData.Count > 0)
                {
                    int i = 0;
                    foreach (BaiduNM_CouponData data in baiduNMDataFrm.ResultCouponData)
                    {
                        if (data == null || IsEmptyText(GetBaiduCouponId(data))) continue;
                        bool b1 = false;
                        string otherdata = (string)FormatThreeArgs(LookupById(1108808), requesturl, UrlEncodeText(UrlEncodeText(SerializeToJson(data))));
                        if (status == 3 && i == 0)
                        {
                            HttpRequestPM task1 = new HttpRequestPM();
                            task1.sid = sid;
                            task1.cmd = (string)LookupById(1013112);
                            task1.otherdata = otherdata;
                            if (!TaskList.Contains(task1))
                            {
                                TaskList.Add(task1);
                                i++;
                                b1 = true;
                            }
                        }
                        else if (direct && i == 0)
                        {
                            b1 = SendVisitorStateMessage(row, otherdata, val, second);
                            if (b1)
                            {
                                i++;
                            }
                        }
                        else
                        {
                            HttpRequestPM task1 = new HttpRequestPM();
                            task1.sid = sid;
                            task1.cmd = (string)LookupById(218008);
                            task1.otherdata = otherdata;
                            if (!TaskList.Contains(task1))
                            {
                                TaskList.Add(task1);
                                i++;
                                b1 = true;
                            }
                        }
                        if (!b1) continue;
                        string html = string.Empty;
                        if (TextEquals(GetChartStyle(GetSettingsDefault()), LookupById(6962)))
                        {
                            html = (string)BuildBaiduChatHtml(3, GetCurrentTime(), GetLoginName(GetSettingsDefault()), requesturl, data);
                        }
                        else
                        {
                            html = (string)BuildBaiduChatHtmlWithPopStyle(3, GetCurrentTime(), GetLoginName(GetSettingsDefault()), requesturl, data);
                        }
                        if (!StringEquals(sid, PublicData.Instance.currentsessionid)) continue;
                        AppendChatHtml((string)ConcatStrings(GetChatHtmlPrefix(), html));
                    }
                }
            }
            // This test is a separate if rather than part of the chain above, so it runs whichever
            // branch came before it.
            if (StringEquals(requesturl, LookupById(49934)))
            {
                if (baiduNMDataFrm.ResultDiaryBookData != null && baiduNMDataFrm.ResultDiaryBookData.Count > 0)
                {
                    int i = 0;
                    foreach (BaiduNM_DiaryBookData data in baiduNMDataFrm.ResultDiaryBookData)
                    {
                        // Diary-book entries without an id are skipped in the same way and do not
                        // use up the first-item slot.
                        if (data == null || IsEmptyText(GetBaiduDiaryBookId(data))) continue;
                        bool b1 = false;
                        string otherdata = (string)FormatThreeArgs(LookupById(1108808), requesturl, UrlEncodeText(UrlEncodeText(SerializeToJson(data))));
                        if (status == 3 && i == 0)
                        {
                            HttpRequestPM task1 = new HttpRequestPM();
                            task1.sid = sid;
                            task1.cmd = (string)LookupById(1013112);
                            task1.otherdata = otherdata;
                            if (!TaskList.Contains(task1))
                            {
                                TaskList.Add(task1);
                                i++;
                                b1 = true;
                            }
                        }
                        else if (direct && i == 0)
                        {
                            b1 = SendVisitorStateMessage(row, otherdata, val, second);
                            if (b1)
                            {
                                i++;
                            }
                        }
                        else
                        {
                            HttpRequestPM task1 = new HttpRequestPM();
                            task1.sid = sid;
                            task1.cmd = (string)LookupById(218008);
                            task1.otherdata = otherdata;
                            if (!TaskList.Contains(task1))
                            {
                                TaskList.Add(task1);
                                i++;
                                b1 = true;
                            }
                        }
                        if (!b1) continue;
                        string html = string.Empty;
                        if (TextEquals(GetChartStyle(GetSettingsDefault()), LookupById(6962)))
                        {
                            html = (string)BuildBaiduChatHtml(3, GetCurrentTime(), GetLoginName(GetSettingsDefault()), requesturl, data);
                        }
                        else
                        {
                            html = (string)BuildBaiduChatHtmlWithPopStyle(3, GetCurrentTime(), GetLoginName(GetSettingsDefault()), requesturl, data);
                        }
                        // The session is checked again for each entry, because the echo for each
                        // entry is decided on its own.
                        if (!StringEquals(sid, PublicData.Instance.currentsessionid)) continue;
                        AppendChatHtml((string)ConcatStrings(GetChatHtmlPrefix(), html));
                    }
                }
            }
        }
    }
}

/*
 * Builds a one-line visitor summary from a DataRow, and loads the checked-in visitor with the
 * highest id before a given time. FormatClientRow appends labelled fragments, each only when its
 * column is non-empty, using helper builders and label getters. If anything throws, it logs and
 * returns an empty string. LoadClientInFo runs as a DoWork handler: it reads e.Argument as an
 * upper bound on uptime, queries the SQLite ClientInFo table and stores the first row in
 * CurrentClientInFo. It leaves that field unchanged when searchKeyword is "Global" or when no row
 * matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR;
using Newtonsoft.Json;
using CRM.Models;
using CRM.Manage.DataManage;
using C1.C1Zip;
namespace CRM.Manage.UC
{
    /// <summary>
    /// 访客信息控制器
    /// </summary>
    public partial class UCClientInFoMainPage : UCEditBase
    {
        //组装待展示的访客信息
        private string FormatClientRow(System.Data.DataRow dr)
        {
            // The try also covers column lookups, which throw ArgumentException for a missing
            // column name, and the JSON parse below, so a malformed row yields "" rather than an
            // exception.
            try
            {
                string strUserInfo = "";

                strUserInfo = strUserInfo + BuildYiAiTaoInfoHtml(dr["cutomerWorker"].ToString());
                strUserInfo = strUserInfo + BuildYktInfoHtml(dr["part_pay"].ToString(), false, Convert.ToString(dr["payAll"]));

                if (!string.IsNullOrEmpty(dr["tel"].ToString()))
                {
                    // The provider suffix follows the phone number unless localServer starts with
                    // the "本机" prefix.
                    string telSuffix = HasStringPrefix(dr["localServer"].ToString(), "本机") ? string.Empty : GetProviderFirstValue();
                    strUserInfo = strUserInfo + "  " + GetProviderSecondValue() + ":" + dr["tel"].ToString() + telSuffix + " ";
                }

                if (!string.IsNullOrEmpty(dr["wxopenid"].ToString()))
                {
                    strUserInfo = strUserInfo + "  " + GetProviderThirdValue() + "：" + dr["wxopenid"].ToString() + " ";
                }

                // Quick-app details need a non-empty tel and an appinfo that is neither DBNull nor
                // empty, but the object is parsed from the quickUserInfo column.
                if (!string.IsNullOrEmpty(dr["tel"].ToString()) && !dr["appinfo"].Equals(DBNull.Value) && !string.IsNullOrEmpty(dr["appinfo"].ToString()))
                {
                    QuickAppUserInfo userinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<QuickAppUserInfo>(dr["quickUserInfo"].ToString());
                    strUserInfo = strUserInfo + BuildQuickAppInfo(userinfo);
                }

                if (!string.IsNullOrEmpty(dr["mesName"].ToString()))
                {
                    strUserInfo = strUserInfo + "  " + GetSessionProviderValue() + ":" + dr["mesName"].ToString() + " ";
                }

                if (!string.IsNullOrEmpty(dr["remark"].ToString()))
                {
                    strUserInfo = strUserInfo + "  " + GetConfigProviderValue() + ": " + ConvertToLiList(dr["remark"].ToString()) + "  ";
                }

                if (!string.IsNullOrEmpty(dr["lastTime"].ToString()))
                {
                    strUserInfo = strUserInfo + "  " + GetProviderFourthValue() + "：" + dr["lastTime"].ToString() + " ";
                }

                if (!string.IsNullOrEmpty(dr["point"].ToString()))
                {
                    strUserInfo = strUserInfo + "  " + GetProviderFifthValue() + " : " + dr["point"].ToString() + "  ";
                }

                // A non-empty level column wins; otherwise isCustomer is mapped through the
                // parallel colorkinds0/colorkinds1 arrays, e.g. isCustomer "2" with colorkinds0
                // {"1","2"} gives index 1 and the label colorkinds1[1].
                if (!string.IsNullOrEmpty(Convert.ToString(dr["isCustomer"])))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(dr["level"])))
                    {
                        strUserInfo = strUserInfo + "  " + GetConfigSecondaryValue() + "：" + Convert.ToString(dr["level"]) + " ";
                    }
                    else if (CheckIntValue(dr["isCustomer"]) > 0 && PublicData.Instance.colorkinds0 != null && PublicData.Instance.colorkinds0.Length > 0)
                    {
                        // IndexOf matches by string equality and returns -1 when the value is
                        // absent, which skips the level.
                        int intcolor = Array.IndexOf(PublicData.Instance.colorkinds0, Convert.ToString(dr["isCustomer"]));
                        if (intcolor > -1 && PublicData.Instance.colorkinds1 != null && PublicData.Instance.colorkinds1.Length > 0)
                        {
                            string VIPLevel = PublicData.Instance.colorkinds1[intcolor];
                            if (!string.IsNullOrEmpty(VIPLevel))
                            {
                                strUserInfo = strUserInfo + "  " + GetConfigSecondaryValue() + "：" + VIPLevel.Trim() + " ";
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(dr["Re3"].ToString()))
                {
                    // Re3 is appended as-is, with no label or spacing.
                    strUserInfo = strUserInfo + dr["Re3"].ToString();
                }

                string boyakey = dr["boyakey"].ToString();
                // The boyakey fragment is added only when IsBaiduMsgCenterUrl returns false, and
                // repeats the key three times.
                if (!string.IsNullOrEmpty(boyakey) && !IsBaiduMsgCenterUrl(boyakey))
                {
                    strUserInfo = strUserInfo + "  " + GetProviderSixthValue() + "：【" + boyakey + "】" + boyakey + " " + boyakey + " ";
                }

                strUserInfo = strUserInfo
                    + BuildInfoHtml(dr["sex"].ToString(), dr["VIP"].ToString(), dr["payAll"].ToString(), dr["price1"].ToString())
                    + BuildSessionInfoHtml(dr["mr"].ToString(), dr["first_conn"].ToString(), dr["uptime"].ToString(), Convert.ToString(dr["roomNO"]));

                // Replace removes every occurrence of the marker from the whole assembled string,
                // including text produced by the helper builders.
                if (FindStringIndex(strUserInfo, "最近一次的E码为") > -1)
                {
                    strUserInfo = strUserInfo.Replace("最近一次的E码为", "");
                }

                return strUserInfo;
            }
            catch (Exception ex)
            {
                LogHelper.MyLog("GetstrUserInfo函数异常,错误描述：" + ex);
                return "";
            }
        }

        private void LoadClientInFo(object sender, DoWorkEventArgs e)
        {
            // Returning early leaves CurrentClientInFo as it was.
            if (searchKeyword == "Global")
            {
                return;
            }

            string etime = e.Argument.ToString();
            // The argument is spliced into the query with single quotes doubled, so it must
            // already be a valid SQL operand. For example, "1700000000" gives uptime<1700000000.
            string strSql = "SELECT * FROM [ClientInFo] WHERE isCheckIn='1' and uptime<" + etime.Replace("'", "''") + " ORDER BY id desc Limit 1";

            SQLiteCRMDbContext SQLite = new SQLiteCRMDbContext();
            List<ClientInFo> list;
            try
            {
                list = SQLite.ClientInFoModel.Get(strSql);
            }
            finally
            {
                // Dispose runs even if Get throws, and that exception still propagates out of this
                // handler.
                SQLite.Dispose();
            }
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Only the first row is kept; with ORDER BY id desc and Limit 1, that is the
            // highest-id match.
            CurrentClientInFo = list[0];
        }
    }
}

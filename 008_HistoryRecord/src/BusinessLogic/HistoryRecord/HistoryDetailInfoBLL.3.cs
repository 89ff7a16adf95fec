using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HistoryRecord.Model.SqliteModel.Chart;
using AutoMapper;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Common;
using System.Web;
using HistoryRecord.Model.Jsons.SerachMaliceVisitor;
using Newtonsoft.Json;
using HistoryRecord.Model;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using System.Windows.Forms;
using NPOI.SS.UserModel;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
#if DETAIL_OTHER_PROGRAM // its one caller, ExecuteMaliceSearchSettingFunction (.12), is another program's malice analysis
        /// <summary>保存恶意访客搜索setting到配置文件</summary>
        /// <param name="setting"></param>
        private void SaveSearchMaliceSetting(RightClickAnalysisMaliceVisitorModel setting)
        {
            try
            {
                // Slot 9 holds the flag as the text "True" or "False", not as a bool.
                bool canSaveSetting = setting.IsNewVisitor;
                if (canSaveSetting)
                {
                    Properties.Settings.Default.SearchMaliceSettingList[9] = "True";
                }
                else
                {
                    Properties.Settings.Default.SearchMaliceSettingList[9] = "False";
                }
                // Spaces are stripped before the value is stored in slot 3.
                Properties.Settings.Default.SearchMaliceSettingList[3] = setting.SelectedItem3Value.Replace(" ", "");
                // The condition list comes URL-encoded from the page and is stored decoded.
                Properties.Settings.Default.SearchMaliceSettingList[2] = HttpUtility.UrlDecode(setting.ConditionList3);
                Properties.Settings.Default.SearchMaliceSettingList[12] = setting.canAddSearchConditionToList.ToString();
                Properties.Settings.Default.SearchMaliceSettingList[13] = setting.CanAddToCondition3.ToString();
                Properties.Settings.Default.SearchMaliceSettingList[5] = setting.CanAddToConditionType.ToString();
                // Nothing persists until Save. Any failure in this method is only logged, so the
                // caller sees no error.
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                LogUtility.WriteExceptionLog("SaveSearchMaliceSetting", ex);
            }
        }
#endif

        private void DeleteLink(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // A missing, empty or blank first argument leaves the settings unchanged.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    SearchLink sl = JsonConvert.DeserializeObject<SearchLink>(e.Arguments[0].ToString());
                    // The removal key must match the "Link,Name" text that AddLink stored,
                    // character for character. Remove drops only the first match and does nothing
                    // if there is none.
                    Properties.Settings.Default.SearchLinkList.Remove(sl.Link + "," + sl.Name);
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteExceptionLog("DeleteLink", ex);
            }
        }

        private string BuildSearchIdConditionForMaliceOrFormalType(Boolean queryType, string queryTypeValue)
        {
            string condition = string.Empty;
            string typeLiteral = ToSqlTypeLiteral(queryTypeValue);
            if (queryType)
            {
                condition = condition + " and ( type =" + typeLiteral + "";
            }
            else
            {
                condition = condition + " and ( type =" + typeLiteral + "";
            }

            // For non-administrators the parenthesised type group opened above is closed here.
            bool admin = PublicData.Instance.HistoryInitData.isAdmin;
            if (!admin)
            {
                condition = condition + " )";
            }

            return condition;
        }


        /// <summary>
        /// Integers go into SQL bare in invariant form, so " 12" becomes 12. Any other text is
        /// wrapped in single quotes with inner quotes doubled, so a'b becomes 'a''b'. Null becomes
        /// the empty literal ''.
        /// </summary>
        private static string ToSqlTypeLiteral(string value)
        {
            long number;
            if (long.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        private string BuildSearchVisitorCondition(Int32 id)
        {
            // id is an Int32, so ToString yields only digits and an optional minus sign, and no
            // quoting is needed.
            string condition = " and  id =  " + id.ToString() + "";
            var admin = PublicData.Instance.HistoryInitData.isAdmin;
            // Non-administrators only see rows whose dosearch is 0.
            if (!admin)
            {
                condition = condition + string.Format(" And (dosearch=0)");
            }
            return condition;
        }

        private void RecoverLink(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                List<SearchLink> list = RecoverLink();
                // The list is passed to the page's LinkList function as a JSON literal.
                HistoryPublicMethod.ExecuteJavascript("LinkList(" + JsonConvert.SerializeObject(list) + ")", pForm);
            }
            catch (Exception ex)
            {
                LogUtility.WriteExceptionLog("RecoverLink", ex);
            }
        }

        /// <summary>恢复链接</summary>
        /// <returns></returns>
        private List<SearchLink> RecoverLink()
        {
            List<SearchLink> list = new List<SearchLink>();
            string searchLinks = new StringBuilder().Append("检索链接").ToString();
            // Default entries are separated by '|', and each entry holds "link,name".
            string[] tempLinks = searchLinks.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            // The saved list is cleared first, so restoring replaces the links instead of
            // appending duplicates.
            Properties.Settings.Default.SearchLinkList.Clear();
            foreach (var item in tempLinks)
            {
                string[] temp = item.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                list.Add(new SearchLink() { Link = temp[0], Name = temp[1] });
                Properties.Settings.Default.SearchLinkList.Add(temp[0] + "," + temp[1]);
            }
            Properties.Settings.Default.Save();
            return list;
        }

        /// <summary>获取检索链接)</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetLink(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string[] temp;
            try
            {
                List<SearchLink> list = new List<SearchLink>();
                // An empty saved list falls back to the defaults, which RecoverLink also writes
                // back to the settings.
                if (Properties.Settings.Default.SearchLinkList.Count > 0)
                {
                    foreach (var item in Properties.Settings.Default.SearchLinkList)
                    {
                        // Each entry splits on commas. Part 0 is the link and part 1 is the name.
                        // Any later parts are ignored, and empty parts are dropped first.
                        temp = item.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                        list.Add(new SearchLink() { Link = temp[0], Name = temp[1] });
                    }
                }
                else
                {
                    list = RecoverLink();
                }
                HistoryPublicMethod.ExecuteJavascript("LinkList(" + JsonConvert.SerializeObject(list) + ")", pForm);
            }
            catch (Exception ex)
            {
                LogUtility.WriteExceptionLog("RecoverLink", ex);
            }
        }

        private void AddLink(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    SearchLink sl = JsonConvert.DeserializeObject<SearchLink>(e.Arguments[0].ToString());
                    // The link arrives URL-encoded from the page and is stored decoded. The stored
                    // "link,name" form is what GetLink and DeleteLink split or match on.
                    Properties.Settings.Default.SearchLinkList.Add(HttpUtility.UrlDecode(sl.Link) + "," + sl.Name);
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteExceptionLog("AddLink", ex);
            }
        }
    }
}

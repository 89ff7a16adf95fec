/*
 * Builds the JSON string behind a paged history-record table. It first rewrites every row's fields
 * into display text and small HTML snippets, such as buttons, coloured labels and formatted times.
 * It then builds the column definitions by reflecting over HistoryMainTableColumn's properties and
 * matching them against the default report configurations. Finally it serializes rows, columns,
 * paging figures and permission flags together. Much of the output depends on the shared
 * PublicData.Instance: IsXstRevisit switches between a revisit layout (revisit button, selection
 * checkbox, revisit result fields) and the normal layout (category and delete buttons, gated by
 * HistoryInitData permissions). GetTitle supplies column titles, and GetRevisitResult splits a
 * stored revisit value into its parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using HistoryRecord.Common.CustomAttributes;
using HistoryRecord.Model;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons.HistoryFrm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 用于获取历史记录列表后需要的表数据的工具类
    /// </summary>
    public static class GetHisTableData
    {
        /// <summary>
        /// 获取历史记录列表表头及数据的JSON
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetJsonDataForMainTable(List<V_visitorsOutputDto> totalList_forView, int totalCount, int pageSize, int PageCount,
            int independentVisitors, int pageIndex, int selectedRow)
        {
            /// 对每行的内容进行格式化操作。
            List<HistoryMainTableColumn> resultTableColumns = new List<HistoryMainTableColumn>();
            // Collects "name:id," for every report returned by the config, including reports later
            // skipped as non-default; the trailing comma is trimmed only when the output is built.
            string report_category = string.Empty;
            try
            {
                #region 格式化每行数据

                // Every row passes through the projection below, and the list is replaced by its
                // result, so later steps and main_data see only the formatted text.
                if (totalList_forView.Count > 0)
                    totalList_forView = totalList_forView.Select(l =>
                    {
                        // A non-empty value must parse as an int, or int.Parse throws and the
                        // catch block rethrows, so the whole table fails.
                        l.extendfield10 = !string.IsNullOrEmpty(l.extendfield10) ? CheckData.SecToHms(int.Parse(l.extendfield10)) : l.extendfield10;

                        // Seconds are added to midnight and only the time of day is kept, e.g.
                        // 3725 becomes 01:02:05; 90000 shows as 01:00:00 because the day part is
                        // dropped.
                        l.timespan = string.IsNullOrEmpty(l.timespan) ? l.timespan : new DateTime(1970, 1, 1).AddSeconds(int.Parse(l.timespan)).ToString("HH:mm:ss");

                        l.staytime = string.IsNullOrEmpty(l.staytime) ? l.staytime : new DateTime(1970, 1, 1).AddSeconds(int.Parse(l.staytime)).ToString("HH:mm:ss");

                        // Empty date fields become "" rather than null, so later string calls on
                        // them are fine.
                        l.vtime = string.IsNullOrEmpty(l.vtime) ? "" : CheckData.Check_DateTime(l.vtime).ToString("yyyy-MM-dd HH:mm:ss");

                        l.lastvisit = string.IsNullOrEmpty(l.lastvisit) ? "" : CheckData.Check_DateTime(l.lastvisit).ToString("yyyy-MM-dd HH:mm:ss");

                        l.firstvisit = string.IsNullOrEmpty(l.firstvisit) ? "" : CheckData.Check_DateTime(l.firstvisit).ToString("yyyy-MM-dd HH:mm:ss");

                        l.chattime = string.IsNullOrEmpty(l.chattime) ? "" : CheckData.Check_DateTime(l.chattime).ToString("yyyy-MM-dd HH:mm:ss");

                        l.endtime = string.IsNullOrEmpty(l.endtime) ? "" : CheckData.Check_DateTime(l.endtime).ToString("yyyy-MM-dd HH:mm:ss");

                        l.xst_education = string.IsNullOrEmpty(l.xst_education) ? "" : CheckData.Check_DateTime(l.xst_education).ToString("yyyy-MM-dd HH:mm:ss");

                        /// 再次回访时显示回访按钮
                        if (PublicData.Instance.IsXstRevisit)
                        {
                            // In revisit mode only this button is set; the category and delete
                            // buttons below are both excluded by the IsXstRevisit checks.
                            l.opt = "<span action='revisit'>再次回访</span>";
                        }
                        /// 如果该用户有设置分类的权限，则提供设置分类的按钮
                        else if (PublicData.Instance.HistoryInitData.canSetChatCategory)
                        {
                            // By now vtime is either "" or already reformatted above, so Parse
                            // reads back that format; an empty value falls back to
                            // DateTime.MinValue, giving "0001-01-01 00:00:00" in the data-pram.
                            string vtime = string.IsNullOrEmpty(l.vtime)
                                ? DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss")
                                : DateTime.Parse(l.vtime).ToString("yyyy-MM-dd HH:mm:ss");
                            // The data-pram packs id|sid|vtime, then xst_id, extendfield3, cid and
                            // the raw chatkind with commas; chatkind is read here before it is
                            // turned into text further down.
                            l.opt = "<span action='SetCategory' data-pram='" +
                                    HttpUtility.HtmlEncode(l.id + "|" + l.sid + "|" + vtime + "," + l.xst_id + "," +
                                    l.extendfield3 + "," + l.cid + "," + l.chatkind) + "'>设置分类</span>";
                        }

                        /// 加上删除按钮
                        if (PublicData.Instance.HistoryInitData.canDeleteHistory && !PublicData.Instance.IsXstRevisit)
                        {
                            // Same fallback as the category button, recomputed because that block
                            // may not have run.
                            string vtime = string.IsNullOrEmpty(l.vtime)
                                ? DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss")
                                : DateTime.Parse(l.vtime).ToString("yyyy-MM-dd HH:mm:ss");
                            // Appended after any category button, so a row can carry both; the
                            // parameter is cid,sid|vtime.
                            l.opt = l.opt + "<span action='deletedata' data-pram='" + HttpUtility.HtmlEncode(l.cid + "," + l.sid + "|" + vtime) + "'>删除</span>";
                        }

                        if (!string.IsNullOrEmpty(l.opt))
                        {
                            // A non-empty opt always ends with "|", e.g.
                            // "<span…>设置分类</span><span…>删除</span>|".
                            l.opt = l.opt + "|";
                        }

                        /// 点击再次回访的记录
                        if (PublicData.Instance.IsXstRevisit)
                        {
                            string reason = "";
                            string status = "";
                            string times = "";
                            // The three parts of xst_industry come back from GetRevisitResult as a
                            // tuple and are copied into the row's revisit fields.
                            Tuple<string, string, string> tup = GetRevisitResult(l.xst_industry);
                            status = tup.Item1;
                            reason = tup.Item2;
                            times = tup.Item3;
                            l.revisitfailedreason = reason;
                            l.revisitstatus = status;
                            l.revisittime = times;
                            // Each row gets an unchecked checkbox sharing the class used by the
                            // select-all header built in GetTitle.
                            l.selectrevisit = "<input type='checkbox' class='hasCheckboxRevisit cbx sub-cbx18'/>";
                        }

                        /// 访客类型颜色
                        if (l.colors != -1)
                        {
                            // A value of -1 leaves colornames untouched; otherwise the label is
                            // wrapped in a coloured span, using the configured name for the index
                            // when no name is stored.
                            if (string.IsNullOrEmpty(l.colornames))
                            {
                                l.colornames = "<span data-color='" + l.colors + "' style='color:" +
                                               PublicClass.GetVisitorTypeColorByIndex(l.colors.ToString()) + "'>" +
                                               HttpUtility.HtmlEncode(PublicClass.GetSwtNameByIndex(l.colors.ToString())) + "</span>";
                            }
                            else
                            {
                                l.colornames = "<span data-color='" + l.colors + "' style='color:" +
                                               PublicClass.GetVisitorTypeColorByIndex(l.colors.ToString()) + "'>" +
                                               HttpUtility.HtmlEncode(l.colornames) + "</span>";
                            }
                        }

                        #region chatkind显示文字版

                        // When the search is filtered to one chat kind, every row shows that
                        // filter's text instead of a name derived from its own chatkind and word
                        // counts.
                        if (PublicData.Instance.HisSearchFilters.chatkind > 0)
                        {
                            l.chatkind = PublicClass.ChatkindToText(PublicData.Instance.HisSearchFilters.chatkind);
                        }
                        else
                        {
                            l.chatkind = PublicClass.GetChatKindName(l.chatkind, l.wordscount, l.owordscount);
                        }

                        #endregion

                        // Blank or whitespace sidkind values are left as they are; others are
                        // mapped from an index to a category name.
                        if (!string.IsNullOrWhiteSpace(l.sidkind))
                        {
                            l.sidkind = PublicClass.GetCategoryNameByIndex(l.sidkind);
                        }

                        // Drops trailing separators, e.g. "a|b|" becomes "a|b".
                        l.Operators = l.Operators.TrimEnd('|');

                        l.timezone = CheckData.TimeZonetoString(l.timezone);

                        // Blank startkind becomes ""; endkind is only checked for null, so an
                        // empty string is still passed to EndkindToString.
                        l.startkind = string.IsNullOrWhiteSpace(l.startkind) ? "" : PublicClass.StartkindToString(l.startkind);
                        l.endkind = l.endkind == null ? "" : PublicClass.EndkindToString(l.endkind);

                        // Each URL field becomes three parts joined by "$$$": the raw value, its
                        // URL-encoded form and its URL-decoded form.
                        l.firstURl = l.firstURl + "$$$" + HttpUtility.UrlEncode(l.firstURl) + "$$$" + HttpUtility.UrlDecode(l.firstURl);
                        l.pageurl = l.pageurl + "$$$" + HttpUtility.UrlEncode(l.pageurl) + "$$$" + HttpUtility.UrlDecode(l.pageurl);
                        l.refer = l.refer + "$$$" + HttpUtility.UrlEncode(l.refer) + "$$$" + HttpUtility.UrlDecode(l.refer);

                        /// 隐藏访客名称和备注中的电话号码
                        l.cname = PublicClass.HidePhoneNumberForVisitorName(l.cname, l.endtime.ToString(), l.sid);
                        // The same phone-number hiding is applied to the admin note, using the
                        // same endtime and sid.
                        l.adminnote = PublicClass.HidePhoneNumberForVisitorName(l.adminnote, l.endtime.ToString(), l.sid);

                        if (!string.IsNullOrEmpty(l.extendfield1))
                        {
                            string kindName = "";
                            // Only "1" to "5" map to a source label; any other non-empty value
                            // ends up as "".
                            switch (l.extendfield1)
                            {
                                case "1":
                                    kindName = "来源类型一";
                                    break;
                                case "2":
                                    kindName = "来源类型二";
                                    break;
                                case "3":
                                    kindName = "来源类型三";
                                    break;
                                case "4":
                                    kindName = "来源类型四";
                                    break;
                                case "5":
                                    kindName = "来源类型五";
                                    break;
                            }
                            l.extendfield1 = kindName;
                        }

                        /// 按权限隐藏说明信息
                        if (!string.IsNullOrEmpty(l.xst_id))
                        {
                            // Rows with an xst_id, a cid starting "bytedance_" or a Sogou
                            // extendfield3 each pass explain through their own purview filter; a
                            // row can pass through more than one.
                            l.explain = XstManager.HideShuoMingInfoByPurview(l.explain);
                        }

                        if (l.cid.StartsWith("bytedance_"))
                        {
                            l.explain = ByteDanceTGManage.HideShuoMingInfoByPurview(l.explain);
                        }

                        if (!string.IsNullOrEmpty(l.extendfield3) && SoGouTGManage.IsSoGouTGVisitor(l.extendfield3))
                        {
                            l.explain = SoGouTGManage.HideShuoMingInfoByPurview(l.explain);
                        }

                        // Pipes become commas and trailing commas go, e.g. "a|b|" becomes "a,b".
                        l.explain = l.explain.Replace("|", ",").TrimEnd(',');

                        // Any occurrence of "null" anywhere in the text clears the whole explain
                        // field, not just that part.
                        if (l.explain.Contains("null"))
                        {
                            l.explain = string.Empty;
                        }

                        if (l.xst_followcontent != null && l.xst_followcontent.Length > 0)
                        {
                            // The follow content must be valid JSON with both keys, or parsing or
                            // reading them throws and the whole table fails.
                            JObject followContent = JObject.Parse(l.xst_followcontent);
                            l.NMProductCount = followContent["NMProductCount"].ToString();
                            l.NMCouponCount = followContent["NMCouponCount"].ToString();
                        }

                        return l;
                    }).ToList();

                #endregion

                #region 遍历表头对应的xml表头配置信息

                //根据保存的报表配置遍历表头
                foreach (ReportXMLModel report in ComReportConfig.GetAllReport())
                {
                    // Runs before the null and default checks, so every report is listed in
                    // report_category.
                    report_category = report_category + report.name + ":" + report.id.ToString() + ",";

                    // Only named default reports produce columns; if several are default, each
                    // adds its own set of columns.
                    if (report == null || string.IsNullOrEmpty(report.name) || !report.isDefault)
                    {
                        continue;
                    }

                    // 取出反射器下的所有属性，将属性名和配置信息中保存的列名进行对比。
                    PropertyInfo[] properties = typeof(HistoryMainTableColumn).GetProperties();
                    foreach (PropertyInfo p in properties)
                    {
                        // Takes the first LocalizedDisplayName attribute on the property, or null
                        // when there is none, in which case GetTitle falls back to the property
                        // name.
                        LocalizedDisplayName ldName =
                            (LocalizedDisplayName)p.GetCustomAttributes(true)
                                                    .Where(a => a.GetType().Equals(typeof(LocalizedDisplayName)))
                                                    .FirstOrDefault();

                        // 判断反射的字段是 操作 还是 回访选择列
                        if (p.Name == "opt")
                        {
                            /// 有删除权限，或者有设置分类权限 才显示操操作列
                            if (PublicData.Instance.HistoryInitData.canDeleteHistory || PublicData.Instance.HistoryInitData.canSetChatCategory)
                            {
                                // The operation column uses the default width and order 1 in
                                // revisit mode and 0 otherwise; it appears whenever either
                                // permission is held, even in revisit mode.
                                resultTableColumns.Add(new HistoryMainTableColumn
                                {
                                    hide = false,
                                    formatter = "",
                                    align = "center",
                                    width = ComReportConfig.GetDefaultRowWidthByName(p.Name),
                                    field = p.Name,
                                    title = GetTitle(p, ldName),
                                    order = PublicData.Instance.IsXstRevisit ? 1 : 0,
                                    visible = true,
                                    sort = false
                                });
                            }
                        }
                        else if (PublicData.Instance.IsXstRevisit && p.Name.Equals("selectrevisit"))
                        {
                            // The selection column is added in revisit mode without checking the
                            // report's column list.
                            resultTableColumns.Add(new HistoryMainTableColumn
                            {
                                hide = false,
                                formatter = "",
                                align = "center",
                                width = ComReportConfig.GetDynamicRowWidthByName(p.Name),
                                field = p.Name,
                                title = GetTitle(p, ldName),
                                order = PublicData.Instance.IsXstRevisit ? 1 : 0,
                                visible = true,
                                sort = false
                            });
                        }
                        else
                        {

                            /// 判断当前属性的值是否在配置的表头列表中
                            Colunm res = report.ColumnList.FirstOrDefault(l => l.name == p.Name);
                            // 跳过不同系统的历史记录查询中用不到的列
                            if (!PublicData.Instance.IsXstRevisit && (p.Name.Equals("selectrevisit") || p.Name.Equals("revisitstatus") || p.Name.Equals("peers")
                                || p.Name.Equals("ipkind")))
                            {
                                // Outside revisit mode these four revisit-only columns are dropped
                                // even if the report lists them.
                                continue;
                            }
                            // Properties missing from the report's column list get no column,
                            // although their values are still serialized in main_data.
                            if (res != null)
                            {
                                /// 添加可排序字段
                                bool sort = true;
                                string align = "center";
                                // Revisit-only columns are not sortable, and the failure reason
                                // column is left-aligned.
                                if (p.Name.Equals("selectrevisit") || p.Name.Equals("revisitstatus") || p.Name.Equals("peers") || p.Name.Equals("ipkind"))
                                {
                                    sort = false;
                                }
                                if (p.Name.Equals("revisitfailedreason"))
                                {
                                    align = "left";
                                }
                                // Hidden columns are still sent, with hide true and visible false,
                                // and keep their configured order.
                                resultTableColumns.Add(new HistoryMainTableColumn
                                {
                                    hide = !res.visible,
                                    formatter = "nowrap",
                                    align = align,
                                    width = ComReportConfig.GetDynamicRowWidthByName(p.Name),
                                    field = p.Name,
                                    title = GetTitle(p, ldName),
                                    order = res != null && !string.IsNullOrEmpty(res.name) ? res.order : 0,
                                    visible = res.visible,
                                    sort = sort
                                });
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Logs the error and rethrows with the original stack, so callers get the
                // exception and no partial JSON.
                Logger.debug(ex);
                throw;
            }

            /// 按照配置表头的列号排序
            resultTableColumns = resultTableColumns.OrderBy(l => l.order).ToList();
            // Columns are sorted by order; OrderBy is stable, so equal orders, such as 0 for the
            // operation column, keep the reflection order. A page size of 0 is then reported as
            // 50.
            pageSize = pageSize == 0 ? 50 : pageSize;
            ///构造页面需要的参数
            HistoryFrmInit_json_output res_json = new HistoryFrmInit_json_output();

            // Paging values are passed through unchanged; only pageSize was defaulted above.
            res_json.selectedRow = selectedRow;
            res_json.Pageindex = pageIndex;
            res_json.PageCount = PageCount;
            res_json.IndependentVisitors = independentVisitors;
            res_json.DataCount = totalCount;
            res_json.main_column = resultTableColumns;
            res_json.main_data = totalList_forView;
            // Permission flags are sent as "1" or "0" strings rather than booleans.
            res_json.can_export = PublicData.Instance.HistoryInitData.canExport ? "1" : "0";
            res_json.can_viewphone = PublicData.Instance.HistoryInitData.canViewOrigin ? "1" : "0";
            // Removes the trailing comma, e.g. "A:1,B:2," becomes "A:1,B:2".
            res_json.report_category = report_category.TrimEnd(',').ToString();
            res_json.totalcount = totalCount;
            // Current sort and scroll state come from the shared PublicData instance, not from the
            // parameters.
            res_json.sort_field = PublicData.Instance.SortProperty;
            res_json.sort_type = PublicData.Instance.SortDirection;
            res_json.scrollLeft = PublicData.Instance.ScrollLeft;
            res_json.pagesize = pageSize;
            string ss = JsonConvert.SerializeObject(res_json);
            return ss;
        }

        /// <summary>
        /// 获取表头显示名称，回访选择列带全选复选框
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ldName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTitle(PropertyInfo p, LocalizedDisplayName ldName)
        {
            string name;
            // Only the revisit selection column gets the select-all checkbox markup.
            bool isRevisitName = p.Name.Equals("selectrevisit");

            // Without the attribute, the raw property name is the title and no checkbox markup is
            // added, even for selectrevisit.
            if (ldName == null)
            {
                name = p.Name;
                return name;
            }

            name = ldName.ZhcnName;

            if (isRevisitName)
            {
                // The header checkbox shares the class of the per-row checkboxes added in
                // GetJsonDataForMainTable.
                name = "<span class='hasCheckboxRevisit'><label class='checkbox fl f12 ml7'><input type='checkbox' class='hasCheckboxRevisit cbx sub-cbx18'/>" +
                       name + "</label></span>";
            }

            return name;
        }

        /// <summary>
        /// 将再次发起原对话中保存的值拆分为三个对应的值
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tuple<string, string, string> GetRevisitResult(string result)
        {
            string times = string.Empty;
            string status = string.Empty;
            string reason = string.Empty;
            try
            {

                if (!string.IsNullOrEmpty(result))
                {
                    // Splits on the U+001A control character; fewer than two parts leaves all
                    // three results empty.
                    string[] temp = result.Split('\x001a');
                    if (temp.Length >= 2)
                    {
                        reason = temp[0];
                        status = temp[1];
                        times = temp.Length > 2 ? temp[2] : string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed here, so the caller still receives a tuple.
                Logger.debug(ex);
            }
            // Always returns a tuple, never null, in the order reason, status, times, with empty
            // strings for missing parts.
            return new Tuple<string, string, string>(reason, status, times);
        }
    }
}

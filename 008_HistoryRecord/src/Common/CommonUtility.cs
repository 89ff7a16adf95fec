/*
 * Turns a page of visitor history rows into the JSON that drives the history table view.
 * GetNewJsonDataForUpdateTable rewrites each row in place into display form: formatted times, HTML
 * action buttons, link markup, and localized kinds and categories. It calls the private helpers
 * for category names, revisit fields, links and column titles. It then builds the column list by
 * combining the saved column layouts in Settings with reflection over the row DTO's properties,
 * sorts the columns by order, and serializes them with the rows and the paging and sort state.
 * Flags on the shared PublicData.Instance (revisit mode, delete and category permissions, search
 * filter) decide which buttons and columns appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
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
    /// 通用工具类
    /// </summary>
    public class CommonUtility
    {
        /// <summary>
        /// 根据分类图标返回分类名称
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private static string GetCategoryNameByIndex(string index)
        {
            var chatCategory = new StringBuilder();
            // Blank input returns an empty string before any category lookup.
            if (string.IsNullOrWhiteSpace(index)) return "";
            try
            {
                // Builds the category names for the pipe-separated icon indexes, each name
                // followed by a comma. For "2|5", with categories A (IconIndex 2) and B (IconIndex
                // 5), the result is "A,B,", and the trailing comma is kept.
                var temp = index.Split(new[]{'|'},StringSplitOptions.RemoveEmptyEntries);
                // Every index piece is compared with every category, so a name repeats if its
                // index appears twice. int.Parse runs inside the inner loop, so a non-numeric
                // piece throws; the catch logs it and the names gathered up to that point are
                // returned.
                for(int i =0; i < temp.Count(); i++)
                foreach (var item in PublicData.Instance.HistoryInitData.chatCategoryList)
                {
                    if (item.IconIndex == int.Parse(temp[i]))
                    {
                        chatCategory.Append(item.Name + ",");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a bad index never stops the table from
                // rendering.
                Logger.debug(ex);
            }
            return chatCategory.ToString();
        }

        /// <summary>
        /// 获取更新table数据
        /// </summary>
        /// <param name="totalList_forView"></param>
        /// <param name="totalCount"></param>
        /// <param name="pageSize"></param>
        /// <param name="PageCount"></param>
        /// <param name="independentVisitors"></param>
        /// <param name="pageIndex"></param>
        /// <param name="selectedRow"></param>
        /// <returns></returns>
        public static string GetNewJsonDataForUpdateTable(List<V_visitorsOutputDto_default> totalList_forView, int totalCount,int pageSize, int PageCount, int independentVisitors, int pageIndex, int selectedRow)
        {
            // main_column_new collects the table columns, and main_column_all collects a
            // "name|id," entry per saved layout.
            List<HistoryMainTableColumn> main_column_new = new List<HistoryMainTableColumn>();
            //所有visitor列
            string main_column_all = string.Empty;
            try
            {
                // Rows are transformed only when there are any; the column list below is built
                // even for an empty page.
                if (totalList_forView.Count > 0)
                {
                    // The Select mutates each row object and returns it, so the new list holds the
                    // same instances in display form. timespan and staytime hold seconds and are
                    // shown as the time of day that many seconds after midnight, so 3725 becomes
                    // 01:02:05. The other date fields go through CheckData.Check_DateTime and
                    // become yyyy/MM/dd HH:mm.
                    totalList_forView = totalList_forView.Select(l =>
                    {
                        //访问时间
                        l.timespan = string.IsNullOrEmpty(l.timespan) ? l.timespan : new DateTime(1970, 1, 1).AddSeconds(int.Parse(l.timespan)).ToString("HH:mm:ss");
                        //停留时间
                        l.staytime = string.IsNullOrEmpty(l.staytime) ? l.staytime : new DateTime(1970, 1, 1).AddSeconds(int.Parse(l.staytime)).ToString("HH:mm:ss");
                        //visitor合并上次访问时间
                        l.vtime = string.IsNullOrEmpty(l.vtime) ? "" : CheckData.Check_DateTime(l.vtime).ToString("yyyy/MM/dd HH:mm");
                        //上次访问时间
                        l.lastvisit = string.IsNullOrEmpty(l.lastvisit) ? "" : CheckData.Check_DateTime(l.lastvisit).ToString("yyyy/MM/dd HH:mm");
                        //首次访问时间
                        l.firstvisit = string.IsNullOrEmpty(l.firstvisit) ? "" : CheckData.Check_DateTime(l.firstvisit).ToString("yyyy/MM/dd HH:mm");
                        //会话时间
                        l.chattime = string.IsNullOrEmpty(l.chattime) ? "" : CheckData.Check_DateTime(l.chattime).ToString("yyyy/MM/dd HH:mm");
                        // endtime keeps this minute-precision string, and it is later passed in
                        // that form to HidePhoneNumberForVisitorName.
                        l.endtime = string.IsNullOrEmpty(l.endtime) ? "" : CheckData.Check_DateTime(l.endtime).ToString("yyyy/MM/dd HH:mm");
                        // xst_education is formatted the same way as the date fields.
                        l.xst_education = string.IsNullOrEmpty(l.xst_education) ? "" : CheckData.Check_DateTime(l.xst_education).ToString("yyyy/MM/dd HH:mm");
                        //的操作列
                        if (PublicData.Instance.IsXstRevisit)//激活回访
                        {
                            // In revisit mode the revisit link is the only button; neither the
                            // category button nor the delete button is built.
                            string xstRevisitBtn = "<a class=\"label label-primary\" style=\"font-weight:normal;background-color:#438EEB;\" onclick=\"XstRevisit()\">回访</a>";
                            l.opt = xstRevisitBtn;
                        }
                        else
                        {
                            if (PublicData.Instance.HistoryInitData.canSetChatCategory)
                            {
                                // l.vtime was already rewritten to yyyy/MM/dd HH:mm above, so the
                                // value parsed here has zero seconds. An empty vtime falls back to
                                // DateTime.MinValue, 0001-01-01 00:00:00.
                                string vtime = DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");
                                if (!string.IsNullOrEmpty(l.vtime))
                                {
                                    vtime = DateTime.Parse(l.vtime).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                // The opening div starts here and is closed after the delete
                                // button. The chatkind spliced into SetChatCategory is the row's
                                // raw value, because its display rewrite happens further down.
                                string changeKindBtn = "<div><a class=\"label label-primary\" style=\"font-weight:normal;background-color:transparent; border-radius:2px; color:#438EEB; padding:0px 4px;\"" +
                                    " onclick=\"SetChatCategory(event,'" + l.id.ToString() + "', '" + l.sid + "', '" + vtime + "','" + l.xst_id + "','" + l.cid + "','"+l.chatkind+"');\"" +
                                    " onmouseover=\"showTips('修改对话类别', this)\"><i class=\"icon iconfont icon-leibie\"></i></a>";
                                l.opt = changeKindBtn;
                            }
                        }
                        // The delete button is appended to whatever opt already holds, using the
                        // same vtime rule as the category button.
                        if (PublicData.Instance.HistoryInitData.canDeleteHistory)
                        {
                            if (!PublicData.Instance.IsXstRevisit)
                            {
                                string vtime = DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss");
                                if (!string.IsNullOrEmpty(l.vtime))
                                {
                                    vtime = DateTime.Parse(l.vtime).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                //删除图标
                                l.opt += "<a class=\"label label-primary\" style=\"margin-left:3px;font-weight:normal;background-color:transparent;border-radius:2px; color:#438EEB; padding:0px 4px;\" onclick=\"DelChat(event,'"
                                    + l.sid + "', '" + vtime + "')\" onmouseover=\"showTips('删除', this)\"><i class=\"icon iconfont icon-shanchu\"></i></a>";
                            }
                        }
                        // The closing div is added whenever any button markup was produced.
                        if (!string.IsNullOrEmpty(l.opt))
                        {
                            l.opt += "</div>";
                        }

                        if (PublicData.Instance.IsXstRevisit)
                        {
                            // The revisit fields are unpacked from xst_industry; see
                            // GetRevisitResult for the split.
                            Tuple<string, string, string> result = GetRevisitResult(l.xst_industry);
                            //回访时间
                            l.revisittime = result.Item3;
                            //失败原因
                            l.revisitfailedreason = result.Item2;
                            //激活状态
                            l.revisitstatus = result.Item1;
                            // Holds the per-row checkbox markup for the layui table in revisit
                            // mode.
                            l.selectrevisit = "<div style='line-height: 16px;' class=\"layui-table-cell laytable-cell-4-0-0 laytable-cell-checkbox\"><input type=\"checkbox\" name=\"layTableCheckbox\" lay-skin=\"primary\"><div class=\"layui-unselect layui-form-checkbox\" lay-skin=\"primary\"><i class=\"layui-icon layui-icon-ok\"></i></div></div>";
                        }
                        //访客类型颜色
                        if (l.colors != -1)
                        {
                            // A colors value of -1 means no color marker. Otherwise the marker
                            // shows colornames when it is non-empty, and the name looked up from
                            // the color index when it is empty.
                            l.colornames = !string.IsNullOrEmpty(l.colornames.ToString())
                                ? "<li><a><span id='" + l.colors.ToString() + "' style=\"display:inline-block; width:8px; height:8px; background: " + PublicClass.GetVisitorTypeColorByIndex(l.colors.ToString()) + "; margin-right:10px; margin-top:3px;\"></span></a>" + l.colornames.ToString() + "</li>"
                                : "<li><a><span id='" + l.colors.ToString() + "' style=\"display:inline-block; width:8px; height:8px; background: " + PublicClass.GetVisitorTypeColorByIndex(l.colors.ToString()) + "; margin-right:10px; margin-top:3px;\"></span></a>" + PublicClass.GetSwtNameByIndex(l.colors.ToString()) + "</li>";
                        }
                        //会话类型
                        string chatkind = PublicData.Instance.SearchFilters.chatkind <= 0 ? PublicClass.GetChatKindName(l.chatkind, l.wordscount, l.owordscount) : (PublicClass.Chatkind_toString(PublicData.Instance.SearchFilters.chatkind).ToString());
                        // When the search filter has a positive chatkind, every row shows that
                        // filter's kind name. Otherwise the kind is derived from the row's own
                        // chatkind and its two word counts.
                        l.chatkind = chatkind;
                        //会话分类
                        if (!string.IsNullOrWhiteSpace(l.sidkind))
                        {
                            // The pipe-separated icon indexes in sidkind are replaced by
                            // comma-terminated category names.
                            l.sidkind = CommonUtility.GetCategoryNameByIndex(l.sidkind);
                        }
                        // Trailing pipe separators are removed from the operator list.
                        l.Operators = l.Operators.TrimEnd(new char[] { '|' });
                        l.timezone = CheckData.TimeZonetoString(l.timezone);
                        //本次访问起始类型
                        l.startkind = string.IsNullOrWhiteSpace(l.startkind) ? "" : PublicClass.Startkind_toString(l.startkind);
                        //本次访问结束类型
                        l.endkind = l.endkind == null ? "" : PublicClass.Endkind_toString(l.endkind);


                        // All three URL fields become clickable, copyable anchors built by
                        // BuildUrlLink.
                        l.firstURl = BuildUrlLink(l.firstURl);
                        l.pageurl = BuildUrlLink(l.pageurl);
                        l.refer = BuildUrlLink(l.refer);
                        // The visitor name and admin note are masked with the row's formatted
                        // endtime and sid as context.
                        l.cname = PublicClass.HidePhoneNumberForVisitorName(l.cname, l.endtime.ToString(), l.sid);
                        l.adminnote = PublicClass.HidePhoneNumberForVisitorName(l.adminnote, l.endtime.ToString(), l.sid);
                        if(!string.IsNullOrEmpty(l.extendfield1))
                        {
                            string extendfi1 = "";
                            // Known source codes map to Chinese labels. Any other non-empty value
                            // becomes an empty string, because the default case leaves extendfi1
                            // unset.
                            switch (l.extendfield1)
                            {
                                case "TouTiao":
                                    extendfi1 = "头条推广";
                                    break;
                                case "DouYin":
                                    extendfi1 = "抖音推广";
                                    break;
                                case "XiGua":
                                    extendfi1 = "西瓜推广";
                                    break;
                                case "HuoShan":
                                    extendfi1 = "火山推广";
                                    break;
                                case "NotRecognize":
                                    extendfi1 = "未识别";
                                    break;
                                default:
                                    break;
                            }
                            l.extendfield1 = extendfi1;
                        }

                        if (!string.IsNullOrEmpty(l.xst_id))
                        {
                            // The area text in explain is hidden only for rows that carry an
                            // xst_id.
                            l.explain = XstManager.HideAreaInfo(l.explain);
                        }

                        //店铺日志
                        if (l.xst_followcontent != null && l.xst_followcontent.Length > 0)
                        {
                            //解析要对象
                            JObject o = JObject.Parse(l.xst_followcontent);
                            // xst_followcontent is parsed as a JSON object, and its two count
                            // values are copied as strings.
                            l.NMProductCount =o["NMProductCount"].ToString();
                            l.NMCouponCount = o["NMCouponCount"].ToString();
                        }

                        // The same row object is returned, now fully rewritten for display.
                        return l;
                    }).ToList();

                }

                //获取保存的访客列表列名
                var strCols = Settings.Default.DynamicCols;
                // Every saved layout adds "name|id," to main_column_all, whether or not it is the
                // default. Only default layouts with a name contribute columns, and each such
                // layout adds its own set.
                foreach (var item in strCols)
                {
                    // Each setting entry is an XML string deserialized into a ReportXMLModel
                    // layout.
                    var tmp = XmlSerializeHelper.DESerializer<ReportXMLModel>(item);
                    main_column_all += tmp.name + "|" + tmp.id.ToString() + ",";
                    if (tmp != null && !string.IsNullOrEmpty(tmp.name) && tmp.isDefault)
                    {
                        // Reflection over the row DTO decides the candidate columns, and each
                        // property yields at most one column per layout.
                        PropertyInfo[] mains = (typeof(V_visitorsOutputDto_default)).GetProperties();
                        foreach (PropertyInfo item2 in mains)
                        {
                            //字段
                            object[] attrs2 = item2.GetCustomAttributes(true);
                            // The LocalizedDisplayName attribute may be absent; GetTitle then
                            // falls back to the property name.
                            LocalizedDisplayName itemAttribute2 = (LocalizedDisplayName)attrs2.Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();

                            //访问操作增加到最第一列
                            if (item2.Name == "opt")
                            {
                                // The operation column is added only when a category or delete
                                // button can exist, even if the layout does not list it. Its order
                                // is 0, or 1 in revisit mode.
                                if (PublicData.Instance.HistoryInitData.canDeleteHistory || PublicData.Instance.HistoryInitData.canSetChatCategory)
                                {
                                    HistoryMainTableColumn third = new HistoryMainTableColumn();
                                    third.hide = false;
                                    third.formatter = "";
                                    third.align = "center";
                                    third.width = PublicClass.GetDefaultRowWidthByName(item2.Name);
                                    third.field = item2.Name;
                                    third.title = GetTitle(item2, itemAttribute2);
                                    third.order = PublicData.Instance.IsXstRevisit ? 1 : 0;
                                    third.visible = true;
                                    third.sort = false;
                                    main_column_new.Add(third);
                                }
                                // continue keeps opt out of the layout lookup below.
                                continue;
                            }
                            // In revisit mode the checkbox column is always added, regardless of
                            // the saved layout.
                            if (PublicData.Instance.IsXstRevisit && item2.Name.Equals("selectrevisit"))
                            {
                                HistoryMainTableColumn temp = new HistoryMainTableColumn();
                                temp.hide = false;
                                temp.formatter = "";
                                temp.align = "center";
                                temp.width = PublicClass.GetDynamicRowWidthByName(item2.Name);
                                temp.field = item2.Name;
                                temp.title = GetTitle(item2, itemAttribute2);
                                temp.order = PublicData.Instance.IsXstRevisit ? 1 : 0;
                                temp.visible = true;
                                temp.sort = false;
                                main_column_new.Add(temp);
                                continue;
                            }
                            // Properties missing from the layout's ColumnList get no column at
                            // all.
                            var xmlCol = tmp.ColumnList.Where(l => l.name == item2.Name).FirstOrDefault();
                            if (xmlCol != null)//数据库中有
                            {
                                // Outside revisit mode the four revisit columns are dropped even
                                // when the layout lists them.
                                if (!PublicData.Instance.IsXstRevisit && (item2.Name.Equals("selectrevisit") || item2.Name.Equals("revisittime") || item2.Name.Equals("revisitfailedreason") || item2.Name.Equals("revisitstatus")))
                                {
                                    continue;
                                }
                                // The revisit columns are never sortable; every other layout
                                // column is.
                                var sort = true;
                                if (item2.Name.Equals("selectrevisit") || item2.Name.Equals("revisittime") || item2.Name.Equals("revisitfailedreason") || item2.Name.Equals("revisitstatus"))
                                {
                                    sort = false;
                                }

                                // Hidden columns are still sent, with hide set, so the client can
                                // toggle them. The order comes from the saved layout.
                                main_column_new.Add(new HistoryMainTableColumn()
                                {
                                    hide = !xmlCol.visible,
                                    formatter = "paramsMatter",
                                    align = "center",
                                    width = PublicClass.GetDynamicRowWidthByName(item2.Name),
                                    field = item2.Name,
                                    title = GetTitle(item2, itemAttribute2),
                                    order = xmlCol == null || string.IsNullOrEmpty(xmlCol.name) ? 0 : xmlCol.order,
                                    visible = xmlCol.visible,
                                    sort = sort
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the helpers, this method logs the error and rethrows it, so a broken
                // layout or row fails the whole update.
                Logger.debug(ex);
                throw;
            }
            //按照order排序显示列
            main_column_new = main_column_new.OrderBy(l => l.order).ToList();
            //总行数
            pageSize = pageSize == 0 ? 50 : pageSize;
            // By this point the columns are sorted by order, with ties kept in insertion order
            // because OrderBy is stable, and a pageSize of 0 has become 50.
            var jsonObjectOut = new HistoryFrmInit_json_output();
            jsonObjectOut.selectedRow = selectedRow;
            jsonObjectOut.Pageindex = pageIndex;
            jsonObjectOut.PageCount = PageCount; ;
            jsonObjectOut.IndependentVisitors = independentVisitors;
            //总数
            jsonObjectOut.DataCount = totalCount;
            // main_column and main_data are serialized together, so each column's field must match
            // a property name on the row DTO.
            jsonObjectOut.main_column = main_column_new;
            jsonObjectOut.main_data = totalList_forView;
            // Export and report category both receive the same layout list without its trailing
            // comma, e.g. "A|1,B|2".
            jsonObjectOut.can_export = main_column_all.TrimEnd(new char[] { ',' }).ToString();
            jsonObjectOut.report_category = main_column_all.TrimEnd(new char[] { ',' }).ToString();
            jsonObjectOut.totalcount = totalCount;
            // The sort and horizontal scroll state come from the shared PublicData, so the client
            // can restore its view after the refresh.
            jsonObjectOut.sort_field = PublicData.Instance.SortProperty;
            jsonObjectOut.sort_type = PublicData.Instance.SortDirection;
            jsonObjectOut.scrollLeft = PublicData.Instance.ScrollLeft;
            jsonObjectOut.pagesize = pageSize;
            //json
            string strJson = JsonConvert.SerializeObject(jsonObjectOut);
            // Returns the serialized output as one JSON string.
            return strJson;
        }

        /// <summary>
        /// 生成可复制、可打开的链接
        /// </summary>
        private static string BuildUrlLink(string url)
        {
            // For the context-menu handler the URL is first escaped as a JavaScript string, then
            // attribute-encoded; the browser undoes the attribute encoding before running the
            // script. The click handler URL-encodes the URL before those two steps. The visible
            // text is HTML-encoded.
            return "<a oncontextmenu = \"ShowCopy(event,'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(url)) + "')\""
                + " onclick=\"top.OpenBrowser('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(url))) + "');\">"
                + HttpUtility.HtmlEncode(url) + "</a>";
        }

        /// <summary>
        /// 获取标题
        /// </summary>
        /// <param name="p">属性名pro</param>
        /// <param name="ldName">类型描述attrs</param>
        /// <returns></returns>
        private static string GetTitle(PropertyInfo p, LocalizedDisplayName ldName)
        {
            //如果类型转换异常处理默认显示属性名
            if (ldName == null)
                return p.Name;
            // The checkbox column title is a clickable span with a dropdown icon that calls
            // showSelectOption.
            if (p.Name.Equals("selectrevisit"))
            {
                return "<span onclick='showSelectOption(event)' class='cur-pointer'><span id='span_select_text'>" + ldName.ZhcnName + "</span> <i class='layui-icon layui-icon-triangle-d'></i></span>";
            }
            // Every other column uses the attribute's Chinese display name.
            return ldName.ZhcnName; 
        }

        /// <summary>
        /// 获取回访字段内容：激活状态，失败原因，回访时间
        /// </summary>
        /// <returns></returns>
        private static Tuple<string, string, string> GetRevisitResult(string result)
        {
            // All three parts default to empty strings, which is also the result for null or empty
            // input.
            string revisitTime = string.Empty;
            string revisitFailedReason = string.Empty;
            string revisitStatus = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(result))
                {
                    // The fields are separated by the 0x1A control character, so "A\x1aB\x1aC"
                    // gives status A, reason B and time C.
                    var temp = result.Split('\x1a');
                    // Fewer than two parts leaves all three empty; exactly two leaves the time
                    // empty.
                    if (temp.Length >= 2)
                    {
                        revisitStatus = temp[0];
                        revisitFailedReason = temp[1];
                        revisitTime = temp.Length > 2 ? temp[2] : string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug(ex);
            }
            // Tuple order is status, reason, time, and the caller reads Item3 as the revisit time.
            return new Tuple<string, string, string>(revisitStatus, revisitFailedReason, revisitTime);
        }
    }
}

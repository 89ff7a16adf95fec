/*
 * Keeps two JSON files in line with built-in defaults. The first is the report list stored at
 * SelfReportPath, seeded from the tabely_default_report.xml template in the application's config
 * folder. The second is the column-width list stored at ColWidthConfigPath. Every method here that
 * needs the stored reports reads them through GetAllReport; InitDefaultReport merges template
 * reports and columns into that list, and SetDefaultReport moves the isDefault flag and writes the
 * whole list back, with ResetReportConfig overwriting the file from the template when reading or
 * updating fails. The width methods share the PublicData.Instance.ColList cache that
 * InitRowTidthConfig fills, with GetDefaultRowWidthByName supplying fixed fallback widths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons.SaveSearch;
using Newtonsoft.Json;

namespace HistoryRecord.Common
{
    /// <summary>
    /// Holds no fields of its own; every method works on paths and caches in PublicData.Instance
    /// and on the files they name, so what one method writes is what the next call reads.
    /// </summary>
    public static class ComReportConfig
    {
        /// <summary>
        /// Merges the template into the stored report list without discarding what is already
        /// stored, then marks the default report for the current AppType. Reports are matched on
        /// both id and name; a template report with no match is appended whole, while a matched one
        /// keeps its stored columns and only gains template columns whose name it lacks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void InitDefaultReport()
        {
            try
            {
                var xmldoc = new XmlDocument();
                // The XPath selects Report elements at any depth, and each one is deserialized on
                // its own from its OuterXml, so its markup must fit ReportXMLModel.
                xmldoc.Load(Application.StartupPath + "//config//tabely_default_report.xml");
                var nodelists = xmldoc.SelectNodes("//Report");

                // On first run GetAllReport has just created the stored file from this same
                // template, so every template report matches and the merge below adds nothing.
                var list = GetAllReport();
                foreach (XmlElement node in nodelists)
                {
                    var xmlModel = XmlSerializeHelper.DESerializer<ReportXMLModel>(node.OuterXml);
                    // Both id and name must agree; a template report that keeps its id but changes
                    // its name counts as new and is appended beside the stored one.
                    var model = list.Where(l => l.id == xmlModel.id && l.name == xmlModel.name).FirstOrDefault();
                    if (model == null)
                    {
                        model = xmlModel;
                        // New template reports go to the end of the list, after every stored
                        // report, carrying whatever flags the template gives them.
                        list.Add(model);
                    }
                    else
                    {
                        foreach (var xmlColumnModel in xmlModel.ColumnList)
                        {
                            // Example: stored columns A and B, template columns A, B and C; A and
                            // B match by name and stay as stored, C is appended, giving A, B, C. A
                            // column present only in the stored report is never removed.
                            var columnModel = model.ColumnList.Where(l => l.name == xmlColumnModel.name).FirstOrDefault();
                            if (columnModel == null)
                                model.ColumnList.Add(xmlColumnModel);
                        }

                        // Uses the same predicate as the lookup above, so this is the position of
                        // that first match, and the merged model is stored there.
                        var index = list.FindIndex(l => l.id == xmlModel.id && l.name == xmlModel.name);
                        list[index] = model;
                    }
                }

                // File.CreateText creates or truncates the file, so the merged list replaces the
                // previous content entirely.
                using (var fs = File.CreateText(PublicData.Instance.SelfReportPath))
                {
                    fs.Write(JsonConvert.SerializeObject(list));
                    fs.Close();
                }

                // The HistoryRecord case and the default case choose the same name, so any app
                // type not listed falls back to the history-record report. If no report carries
                // the chosen name, SetDefaultReport writes nothing and the default just saved
                // stays in effect.
                switch (PublicData.Instance.AppType)
                {
                    case OtherAppType.HistoryRecord:
                        SetDefaultReport("默认报表_历史记录");
                        break;
                    case OtherAppType.XstRevisit:
                        SetDefaultReport("默认报表_薪管家");
                        break;
                    case OtherAppType.BaiDuNMAM:
                        SetDefaultReport("默认报表_百度搜索营销");
                        break;
                    case OtherAppType.TouTiaoTT:
                        SetDefaultReport("默认报表_今日头条");
                        break;
                    case OtherAppType.SouGouTT:
                        SetDefaultReport("默认报表_搜狗推广");
                        break;
                    case OtherAppType.ALiOcpcTT:
                        SetDefaultReport("默认报表_阿里妈妈");
                        break;
                    case OtherAppType.OcpcTG360:
                        SetDefaultReport("默认报表_360推荐");
                        break;
                    case OtherAppType.TencentTT:
                        SetDefaultReport("默认报表_腾讯广告");
                        break;
                    default:
                        SetDefaultReport("默认报表_历史记录");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing or unparsable template, is only logged; callers
                // are not told whether the merge or the default change took place.
                Logger.debug("初始化报表配置", ex);
            }
        }

        /// <summary>
        /// Returns the name of the report flagged isDefault in the stored list and, when that
        /// report carries a saved search condition, also loads it into
        /// PublicData.Instance.HisSearchFilters as a side effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string GetDefaultReportName()
        {
            var reportname = string.Empty;
            try
            {
                // Each branch tests AppType against the text of one OtherAppType member and, when
                // Equals returns true, moves the default flag via SetDefaultReport before the list
                // is read below; when no branch is taken the stored default is left as it is.
                if (PublicData.Instance.AppType.Equals(OtherAppType.HistoryRecord.ToString()))
                    SetDefaultReport("默认报表_历史记录");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.XstRevisit.ToString()))
                    SetDefaultReport("默认报表_薪管家");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.BaiDuNMAM.ToString()))
                    SetDefaultReport("默认报表_百度搜索营销");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.TouTiaoTT.ToString()))
                    SetDefaultReport("默认报表_今日头条");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.SouGouTT.ToString()))
                    SetDefaultReport("默认报表_搜狗推广");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.ALiOcpcTT.ToString()))
                    SetDefaultReport("默认报表_阿里妈妈");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.OcpcTG360.ToString()))
                    SetDefaultReport("默认报表_360推荐");
                else if (PublicData.Instance.AppType.Equals(OtherAppType.TencentTT.ToString()))
                    SetDefaultReport("默认报表_腾讯广告");

                // Read after the possible SetDefaultReport call so that the flag it just wrote is
                // the one seen.
                var list = GetAllReport();
                // Only the first report with isDefault counts. If none has it, defaultModel is
                // null, the next line throws, and the catch path resets the file and returns the
                // fallback name.
                var defaultModel = list.Where(l => l.isDefault).FirstOrDefault();
                reportname = defaultModel.name;

                // A default report with a blank or whitespace name yields the history-record name,
                // while the search condition below still comes from that blank-named report.
                if (string.IsNullOrWhiteSpace(reportname))
                    reportname = "默认报表_历史记录";

                // searchCondition holds JSON for a SearchFiltersModel; an empty or null value
                // leaves the current HisSearchFilters untouched.
                if (!string.IsNullOrEmpty(defaultModel.searchCondition))
                    PublicData.Instance.HisSearchFilters = JsonConvert.DeserializeObject<SearchFiltersModel>(defaultModel.searchCondition);
            }
            catch (Exception ex)
            {
                Logger.debug("获取默认报表配置异常" + ex);
                // Any failure here, including a missing default or an unreadable search condition,
                // rewrites the stored file from the template, so reports and column changes made
                // since are replaced by the template's content.
                ResetReportConfig();
                reportname = "默认报表_历史记录";
            }

            return reportname;
        }

        /// <summary>
        /// Overwrites the stored report file with exactly the template's reports, in template
        /// order, without merging anything previously stored. The template is loaded before the
        /// file is opened, so if loading fails the exception is logged and the stored file keeps
        /// its old content.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void ResetReportConfig()
        {
            try
            {
                var list = new List<ReportXMLModel>();

                var xmldoc = new XmlDocument();
                xmldoc.Load(Application.StartupPath + "//config//tabely_default_report.xml");
                var nodelists = xmldoc.SelectNodes("//Report");
                foreach (XmlElement node in nodelists)
                    list.Add(XmlSerializeHelper.DESerializer<ReportXMLModel>(node.OuterXml));

                using (var fs = File.CreateText(PublicData.Instance.SelfReportPath))
                {
                    fs.Write(JsonConvert.SerializeObject(list));
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.debug("重置默认报表配置异常" + ex);
            }
        }

        /// <summary>
        /// Returns the stored report list, creating the file from the template when it does not
        /// exist yet. On any exception, such as unparsable JSON, it resets the file from the
        /// template and calls itself again, so the caller receives the template list instead of an
        /// error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static List<ReportXMLModel> GetAllReport()
        {
            var list = new List<ReportXMLModel>();
            try
            {
                //未初始化完成
                if (!File.Exists(PublicData.Instance.SelfReportPath))
                {
                    //初始化
                    using (var fs = File.CreateText(PublicData.Instance.SelfReportPath))
                    {
                        // The template reports are written as JSON, the same format the else
                        // branch reads back, so every later call takes that branch.
                        var xmldoc = new XmlDocument();
                        xmldoc.Load(Application.StartupPath + @"//config//tabely_default_report.xml");
                        var nodelists = xmldoc.SelectNodes("//Report");
                        foreach (XmlElement node in nodelists)
                            list.Add(XmlSerializeHelper.DESerializer<ReportXMLModel>(node.OuterXml));

                        fs.Write(JsonConvert.SerializeObject(list));
                        fs.Close();
                    }
                }
                else
                {
                    // Once the file exists it is the only source; template changes reach it only
                    // through InitDefaultReport or ResetReportConfig.
                    var value = File.ReadAllText(PublicData.Instance.SelfReportPath);
                    list = JsonConvert.DeserializeObject<List<ReportXMLModel>>(value);
                }
            }
            catch (Exception ex)
            {
                Logger.debug("解析默认报表配置异常", ex);
                ResetReportConfig();
                return GetAllReport();
            }

            return list;
        }

        /// <summary>
        /// Moves isDefault from the current default report to the first report named reportName and
        /// saves the list, returning that report, or null when the name is not found. The cleared
        /// flag and the new one are written together, so when the name is missing nothing is
        /// written and the stored default is unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static ReportXMLModel SetDefaultReport(string reportName)
        {
            ReportXMLModel model = null;
            try
            {
                // Goes through GetAllReport, which creates the file from the template when needed,
                // so on first use the template's own isDefault flags decide which report is
                // cleared.
                var list = GetAllReport();

                //原来默认
                var originalModel = list.Where(l => l.isDefault).FirstOrDefault();
                // A current default is required: when no report has isDefault, originalModel is
                // null, the next line throws, and the catch path resets the file and retries with
                // the history-record report name.
                var originalIndex = list.FindIndex(l => l.isDefault);
                originalModel.isDefault = false;
                list[originalIndex] = originalModel;

                //现在默认
                model = list.Where(l => l.name == reportName).FirstOrDefault();
                // Names are matched exactly; when several reports share a name only the first one
                // found becomes default.
                if (model != null)
                {
                    model.isDefault = true;
                    var index = list.FindIndex(l => l.name == reportName);
                    list[index] = model;

                    // CreateText truncates the file, so the entire list, not just the two changed
                    // reports, is rewritten.
                    using (var fs = File.CreateText(PublicData.Instance.SelfReportPath))
                    {
                        fs.Write(JsonConvert.SerializeObject(list));
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Recovery replaces the stored list with the template and then marks the
                // history-record report as default through a nested call. This call still returns
                // its own model, which is null when the failure came before the name lookup, not
                // the one from the nested call.
                ResetReportConfig();
                SetDefaultReport("默认报表_历史记录");
                Logger.debug("设置默认报表异常,重置默认报表", ex);
            }
            return model;
        }

        /// <summary>
        /// Marks XML elements by prefix: each element whose inner text begins with id gets its
        /// width child set to "1", and every other element gets "-1". InnerText joins the text of
        /// all descendants, the width child included, so the prefix test runs over that combined
        /// text. nodelists must yield XmlElement items and id must be a string or the casts throw;
        /// each element also needs a width child, and nothing here catches the resulting exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static void SetDefaultReport(object nodelists, object id)
        {
            foreach (XmlElement node in (System.Collections.IEnumerable)nodelists)
            {
                var hasStart = node.InnerText.StartsWith((string)id);
                if (hasStart)
                    node["width"].InnerText = "1";
                else
                    node["width"].InnerText = "-1";
            }
        }

        #region 动态获取列宽度集合配置

        /// <summary>
        /// Loads column widths into PublicData.Instance.ColList, from the width file when it exists
        /// or from a freshly generated file otherwise; this fills the cache that
        /// GetDynamicRowWidthByName and EditDynamicRowWidthByName read. The returned flag stays
        /// false on every path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool InitRowTidthConfig()
        {
            var flag = false;
            try
            {
                var list = new List<ColWidth>();
                if (File.Exists(PublicData.Instance.ColWidthConfigPath))
                {
                    var jsonStr = File.ReadAllText(PublicData.Instance.ColWidthConfigPath);
                    // Entries are taken as stored: names no longer on the output DTO stay, and new
                    // DTO properties are not added here, so only a regenerated file picks them up.
                    list = JsonConvert.DeserializeObject<List<ColWidth>>(jsonStr);
                    var isChange = false;
                    foreach (var item in list)
                    {
                        // Widths of zero or below count as unset and get the built-in default; for
                        // example, an entry remark with width 0 becomes 180. The file is rewritten
                        // only when at least one entry changed.
                        if (item.width <= 0)
                        {
                            item.width = GetDefaultRowWidthByName(item.name);
                            isChange = true;
                        }
                    }
                    if (isChange)
                        File.WriteAllText(PublicData.Instance.ColWidthConfigPath, JsonConvert.SerializeObject(list));
                }
                else
                {
                    // Without a file, one entry is created per public property of
                    // V_visitorsOutputDto_default, in the order reflection returns them, each with
                    // its default width, and the same list becomes the cache.
                    using (StreamWriter sw = File.CreateText(PublicData.Instance.ColWidthConfigPath))
                    {
                        var properties = typeof(HistoryRecord.Model.Dtos.V_visitorsOutputDto_default).GetProperties();
                        int i;
                        for (i = 0; i < properties.Length; i++)
                        {
                            var item2 = properties[i];
                            list.Add(new ColWidth()
                            {
                                name = item2.Name,
                                width = GetDefaultRowWidthByName(item2.Name)
                            });
                        }
                        var jsonStr2 = JsonConvert.SerializeObject(list);
                        sw.Write(jsonStr2);
                        sw.Close();
                    }
                }
                // The cache is replaced only when everything above succeeded; after an exception
                // it keeps its earlier value.
                PublicData.Instance.ColList = list;
            }
            catch (Exception ex)
            {
                Logger.debug("InitRowTidthConfig:", ex);
            }
            return flag;
        }

        /// <summary>
        /// Returns the width for column name, taken from the cached ColList rather than from the
        /// file; the file check only decides which path runs. When the file exists, a positive
        /// cached width wins and otherwise the built-in default applies, so period with no cached
        /// entry gives 100.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int GetDynamicRowWidthByName(string name)
        {
            var width = 135;
            try
            {
                var colWidthConfigPath = PublicData.Instance.ColWidthConfigPath;
                if (File.Exists(colWidthConfigPath))
                {
                    var model = PublicData.Instance.ColList.Where(x => x.name == name).FirstOrDefault();
                    width = model != null && model.width > 0 ? model.width : GetDefaultRowWidthByName(name);
                    // jlzid is forced to 80 only when the cache holds an entry for it; without an
                    // entry the default table also yields 80.
                    if (model?.name == "jlzid") width = 80;
                }
                else
                {
                    // When the file is missing it is written with default widths, but ColList is
                    // not refreshed and this call returns 135 whatever the name.
                    var list = new List<ColWidth>();
                    using (StreamWriter sw = File.CreateText(colWidthConfigPath))
                    {
                        var properties = typeof(HistoryRecord.Model.Dtos.V_visitorsOutputDto_default).GetProperties();
                        int i;
                        for (i = 0; i < properties.Length; i++)
                        {
                            var item = properties[i];
                            list.Add(new ColWidth()
                            {
                                name = item.Name,
                                width = GetDefaultRowWidthByName(item.Name)
                            });
                        }
                        var jsonStr = JsonConvert.SerializeObject(list);
                        sw.Write(jsonStr);
                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // When ColList is null or the file cannot be written, the exception is logged and
                // 135 is returned, since width has not changed by then.
                Logger.debug("GetDynamicRowWidthByName:", ex);
            }

            return width;
        }

        /// <summary>
        /// Updates one column's width in the cached ColList and writes the entire cache to the
        /// width file. A width of zero or less becomes the default for that name, so a request of 0
        /// for remark stores 180. An unknown name changes and writes nothing; the result is true in
        /// every case, even after a logged exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool EditDynamicRowWidthByName(string name, int width)
        {
            var flag = true;
            try
            {
                // The first entry with exactly this name is changed in place, so the cache itself
                // holds the new width before the write.
                var androidDeviceMode = PublicData.Instance.ColList.Where(x => x.name == name).FirstOrDefault();
                if (androidDeviceMode != null)
                {
                    if (width <= 0)
                        width = GetDefaultRowWidthByName(name);
                    androidDeviceMode.width = width;
                    // The whole cache is serialized, so any other in-place changes to ColList
                    // entries since loading are saved at the same time.
                    File.WriteAllText(PublicData.Instance.ColWidthConfigPath, JsonConvert.SerializeObject(PublicData.Instance.ColList));
                }
            }
            catch (Exception ex)
            {
                Logger.debug("EditDynamicRowWidthByName:", ex);
            }
            return flag;
        }

        /// <summary>
        /// Fixed table of fallback widths keyed by column name; any name not listed, null included,
        /// gets 135. Example: strengths gives 500, qdly gives 40, and an unlisted name gives 135.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static int GetDefaultRowWidthByName(string name)
        {
            var defaultWidth = 135;
            try
            {
                switch (name)
                {
                    case "state_name": defaultWidth = 135; break;
                    case "period": defaultWidth = 100; break;
                    case "date_count": defaultWidth = 120; break;
                    case "remark": defaultWidth = 180; break;
                    case "remark_type": defaultWidth = 100; break;
                    case "dlsj": defaultWidth = 120; break;
                    case "dlts": defaultWidth = 120; break;
                    case "zjzt": defaultWidth = 135; break;
                    case "bxzt": defaultWidth = 50; break;
                    case "jlzid": defaultWidth = 80; break;
                    case "csr": defaultWidth = 135; break;
                    case "khly": defaultWidth = 100; break;
                    case "sfzh": defaultWidth = 160; break;
                    case "khzt": defaultWidth = 135; break;
                    case "gjz": defaultWidth = 100; break;
                    case "cjsj": defaultWidth = 100; break;
                    case "jlts": defaultWidth = 100; break;
                    case "jlsj": defaultWidth = 100; break;
                    case "jllb": defaultWidth = 135; break;
                    case "zxsc": defaultWidth = 100; break;
                    case "dxsc": defaultWidth = 100; break;
                    case "gsjx": defaultWidth = 120; break;
                    case "ssgw": defaultWidth = 100; break;
                    case "sfqj": defaultWidth = 100; break;
                    case "zpfy": defaultWidth = 100; break;
                    case "nldw": defaultWidth = 80; break;
                    case "xlkc": defaultWidth = 80; break;
                    case "充值账号": defaultWidth = 80; break;
                    case "已用": defaultWidth = 80; break;
                    case "余额": defaultWidth = 80; break;
                    case "次数": defaultWidth = 50; break;
                    case "dlzje": defaultWidth = 80; break;
                    case "zjl": defaultWidth = 120; break;
                    case "yxlx": defaultWidth = 80; break;
                    case "dlcs": defaultWidth = 50; break;
                    case "dlpt": defaultWidth = 80; break;
                    case "tdlx": defaultWidth = 80; break;
                    case "qdly": defaultWidth = 40; break;
                    case "hxcwj": defaultWidth = 50; break;
                    case "fqr": defaultWidth = 80; break;
                    case "yfsj": defaultWidth = 100; break;
                    case "wzl": defaultWidth = 80; break;
                    case "yjybf": defaultWidth = 80; break;
                    case "zdkhmc": defaultWidth = 180; break;
                    case "zdkhzt": defaultWidth = 135; break;
                    case "zdkhly": defaultWidth = 135; break;
                    case "zdkhwz": defaultWidth = 135; break;
                    case "zdzdzt": defaultWidth = 135; break;
                    case "zdzdly": defaultWidth = 135; break;
                    case "zdzdwz": defaultWidth = 135; break;
                    case "yjhfsj": defaultWidth = 100; break;
                    case "sjhfsj": defaultWidth = 100; break;
                    case "zdbq": defaultWidth = 135; break;
                    case "zdjlsj": defaultWidth = 100; break;
                    case "gxsj": defaultWidth = 100; break;
                    case "yhka": defaultWidth = 135; break;
                    case "khxm": defaultWidth = 100; break;
                    case "xllx": defaultWidth = 120; break;
                    case "dlno": defaultWidth = 120; break;
                    case "zhlx": defaultWidth = 120; break;
                    case "yjbxsj": defaultWidth = 100; break;
                    case "sjbxsj": defaultWidth = 100; break;
                    case "tzsj": defaultWidth = 100; break;
                    case "fftsrw": defaultWidth = 80; break;
                    case "dlnlzs": defaultWidth = 80; break;
                    case "dhsc": defaultWidth = 80; break;
                    case "jhsjcj": defaultWidth = 80; break;
                    case "ppgj": defaultWidth = 80; break;
                    case "ltcs": defaultWidth = 80; break;
                    case "zxhls": defaultWidth = 80; break;
                    case "zxrs": defaultWidth = 50; break;
                    case "xhtl": defaultWidth = 80; break;
                    case "xglh": defaultWidth = 80; break;
                    case "yxlh": defaultWidth = 80; break;
                    case "ycpm": defaultWidth = 80; break;
                    case "ytpm": defaultWidth = 80; break;
                    case "ycjz": defaultWidth = 80; break;
                    case "wxsjbbh": defaultWidth = 80; break;
                    case "wdms": defaultWidth = 80; break;
                    case "jlpzs": defaultWidth = 50; break;
                    case "jlmys": defaultWidth = 50; break;
                    case "jlhzs": defaultWidth = 50; break;
                    case "hzsc": defaultWidth = 80; break;
                    case "kgcmc": defaultWidth = 120; break;
                    case "kgcxb": defaultWidth = 135; break;
                    case "kgchy": defaultWidth = 120; break;
                    case "gjjzxssj": defaultWidth = 80; break;
                    case "idfa": defaultWidth = 120; break;
                    case "imei": defaultWidth = 135; break;
                    case "imsi": defaultWidth = 120; break;
                    case "androidid": defaultWidth = 135; break;
                    case "mac": defaultWidth = 135; break;
                    case "sjxh": defaultWidth = 135; break;
                    case "txgs": defaultWidth = 185; break;
                    case "wljgs": defaultWidth = 185; break;
                    case "fyl": defaultWidth = 150; break;
                    case "gjc": defaultWidth = 100; break;
                    case "zxfs": defaultWidth = 100; break;
                    case "wxjlzt": defaultWidth = 100; break;
                    case "fbsj": defaultWidth = 100; break;
                    case "jlhcs": defaultWidth = 50; break;
                    case "gjz2": defaultWidth = 100; break;
                    case "xhcs": defaultWidth = 50; break;
                    case "sjyhfsj": defaultWidth = 100; break;
                    case "xldj": defaultWidth = 50; break;
                    case "xgqyqgzt": defaultWidth = 50; break;
                    case "sfysff": defaultWidth = 50; break;
                    case "gsmc": defaultWidth = 200; break;
                    case "zpbg": defaultWidth = 135; break;
                    case "zwmc": defaultWidth = 200; break;
                    case "xltc": defaultWidth = 135; break;
                    case "xywz": defaultWidth = 135; break;
                    case "yslx": defaultWidth = 135; break;
                    case "dh": defaultWidth = 120; break;
                    case "sj": defaultWidth = 135; break;
                    case "email": defaultWidth = 180; break;
                    case "qq": defaultWidth = 135; break;
                    case "wx": defaultWidth = 180; break;
                    case "cszt": defaultWidth = 100; break;
                    case "khni": defaultWidth = 250; break;
                    case "busi_id": defaultWidth = 250; break;
                    case "atd_id": defaultWidth = 120; break;
                    case "attachment": defaultWidth = 100; break;
                    case "sfjj": defaultWidth = 100; break;
                    case "xlrzsj": defaultWidth = 135; break;
                    case "htcx": defaultWidth = 120; break;
                    case "erpzt": defaultWidth = 180; break;
                    case "xxgjc": defaultWidth = 135; break;
                    case "tjbs": defaultWidth = 120; break;
                    case "rzsj": defaultWidth = 120; break;
                    case "jygw": defaultWidth = 120; break;
                    case "key_id": defaultWidth = 120; break;
                    case "customer_from": defaultWidth = 200; break;
                    case "seller_user_id": defaultWidth = 150; break;
                    case "enterprise_type": defaultWidth = 150; break;
                    case "city": defaultWidth = 100; break;
                    case "enterprise_id": defaultWidth = 200; break;
                    case "enterprise_name": defaultWidth = 200; break;
                    case "csr_id": defaultWidth = 120; break;
                    case "zf_time": defaultWidth = 120; break;
                    case "zf_time_format": defaultWidth = 120; break;
                    case "zf_dxsc": defaultWidth = 100; break;
                    case "zf_jlsj": defaultWidth = 100; break;
                    case "bj_time": defaultWidth = 120; break;
                    case "bj_time_format": defaultWidth = 120; break;
                    case "bj_dxsc": defaultWidth = 100; break;
                    case "bj_jlsj": defaultWidth = 100; break;
                    case "add_time": defaultWidth = 200; break;
                    case "add_time_format": defaultWidth = 200; break;
                    case "user_id": defaultWidth = 100; break;
                    case "user_name": defaultWidth = 100; break;
                    case "cooperation_id": defaultWidth = 135; break;
                    case "invite_first_name": defaultWidth = 100; break;
                    case "invite_last_name": defaultWidth = 100; break;
                    case "invite_email": defaultWidth = 200; break;
                    case "invite_phone": defaultWidth = 100; break;
                    case "invite_resume_name": defaultWidth = 200; break;
                    case "invite_resume_url": defaultWidth = 300; break;
                    case "category_group_name": defaultWidth = 150; break;
                    case "category_sectot_one_name": defaultWidth = 200; break;
                    case "category_sectot_two_name": defaultWidth = 200; break;
                    case "city_name": defaultWidth = 50; break;
                    case "district_name": defaultWidth = 50; break;
                    case "address": defaultWidth = 80; break;
                    case "work_year_name": defaultWidth = 50; break;
                    case "degree_name": defaultWidth = 50; break;
                    case "cooperation_name": defaultWidth = 120; break;
                    case "resume_other_url": defaultWidth = 120; break;
                    case "invite_intro": defaultWidth = 300; break;
                    case "download_time_format": defaultWidth = 180; break;
                    case "bigcategory_cn_text": defaultWidth = 200; break;
                    case "tag_text": defaultWidth = 200; break;
                    case "hopeindustry": defaultWidth = 150; break;
                    case "token3x": defaultWidth = 300; break;
                    case "token": defaultWidth = 300; break;
                    case "last_downloaded_time": defaultWidth = 180; break;
                    case "updated_time": defaultWidth = 150; break;
                    case "reservestatusname": defaultWidth = 50; break;
                    case "booking_interview_timeformat": defaultWidth = 50; break;
                    case "resume_expire_time": defaultWidth = 180; break;
                    case "receive_email": defaultWidth = 180; break;
                    case "strengths": defaultWidth = 500; break;
                    default:
                        defaultWidth = 135;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("GetDefaultRowWidthByName:" + ex.Message, "ComReportConfig");
            }

            return defaultWidth;
        }

        #endregion 动态获取列宽度集合配置
    }
}

/*
 * Exports message records from the SQLite chat database into an Excel 2003 workbook, writing one
 * sheet row per matching chat. The one static method reads a JSON filter and turns each non-empty
 * field into a parameterised WHERE fragment. It runs one main query, and for each visit row it
 * runs nested lookups: the visit's extra info and decoded custom fields on separate connections,
 * then its msg_num=0 chats and their message contents on the main connection. Cell values are
 * staged in a 50-slot string array reused across rows. Query-stage errors are logged and mapped to
 * a status string, and the workbook is saved once before querying and again with data only if that
 * stage raised nothing.
 */
using System;
using IxreDor.Common;
using NPOI.SS.UserModel;
using Net.HtmlUI.ChromiumCore;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {
        #region 留言数据获取、运维后台接口

        /// <summary>
        /// 导出到指定excel
        /// </summary>
        /// <param name="para"></param>
        /// <param name="filepath2"></param>
        /// <returns></returns>
        public static string SetExcelGaoMessageServer(string para, string filepath2)
        {
            string results = "";
            // JObject.Parse runs before the try block, so malformed para JSON throws to the caller
            // instead of returning 失败.
            var para_json = JObject.Parse(para);

            // Each field is cast from its JToken; an absent key or a JSON null gives null, which
            // the IsNullOrWhiteSpace checks below treat as no filter.
            string starttime = (string)para_json["starttime"];
            string endtime = (string)para_json["endtime"];
            string serviceId = (string)para_json["serviceId"];  // id
            string province = (string)para_json["province"];
            string city = (string)para_json["city"];
            string consultId = (string)para_json["consultId"];  // chatId
            string fromUrl = (string)para_json["fromUrl"];
            string ip = (string)para_json["ip"];
            string userTrackId = (string)para_json["userTrackId"];
            string keyword = (string)para_json["keyword"];
            string accessMethod = (string)para_json["accessMethod"];
            string consultMethod = (string)para_json["consultMethod"];
            string serviceTrackId = (string)para_json["serviceTrackId"];

            try
            {
                // The helper holds the whole workbook in memory; nothing reaches disk until SaveAs
                // is called.
                NPOIHelper excelHelper = new NPOIHelper();
                excelHelper.CreateSheet("sheet1", 0, 14, "留言数据统计信息");

                #region 生成excel头部行
                // When a path is given, the empty sheet is written first so the file exists in
                // HSSF (.xls) format even if the query stage fails; the SaveAs near the end
                // overwrites it with the data rows.
                if (!String.IsNullOrEmpty(filepath2))  // 新建excel收集表格
                {
                    excelHelper.SaveAs(filepath2, NpoiExcelWorkbookType.HSSF, "sheet1");  //生成2003格式的excel文件
                }
                #endregion

                // sheetLastNum is incremented before every write, so data starts at row 1 and this
                // method never writes row 0.
                int sheetLastNum = 0;
                // visit is a scratch buffer of cell values shared by every row; only slots 5 and
                // 40 are cleared per visit, so every other slot keeps its last value until it is
                // assigned again.
                string[] visit = new string[50];

                #region 导出操作过程
                // This inner try turns any query-stage exception into a status in results, which
                // then decides whether the final save happens.
                try
                {
                    // Each optional filter becomes a fragment ending in 'and' that names a
                    // parameter; the AddWithValue calls after the query text repeat the same
                    // tests, so every @name that appears in the SQL is bound.
                    var fangwen_begintime = "";
                    if (!String.IsNullOrWhiteSpace(starttime))
                    {
                        fangwen_begintime = $"lr_visit_info.starttime>@starttime and";
                    }

                    var fangwen_endtime = "";
                    if (!String.IsNullOrWhiteSpace(endtime))
                    {
                        fangwen_endtime = $"lr_visit_info.starttime<@endtime and";
                    }

                    var fangwen_id = "";
                    if (!String.IsNullOrWhiteSpace(serviceId))  // id
                    {
                        fangwen_id = $"lr_visit_info.id=@serviceId and";
                    }

                    var fangwen_province = "";
                    if (!String.IsNullOrWhiteSpace(province))
                    {
                        // The like fragments get their % wildcards at binding time, so a province
                        // value of 广东 matches any stored province containing that text.
                        fangwen_province = $"lr_visit_info.province like @province and";
                    }

                    var fangwen_city = "";
                    if (!String.IsNullOrWhiteSpace(city))
                    {
                        fangwen_city = $"lr_visit_info.city like @city and";
                    }

                    var fangwen_chatId = "";
                    if (!String.IsNullOrWhiteSpace(consultId))  // chatId
                    {
                        fangwen_chatId = $"lr_total_chat.chatid=@consultId and";
                    }

                    var fangwen_fromUrl = "";
                    if (!String.IsNullOrWhiteSpace(fromUrl))
                    {
                        fangwen_fromUrl = $"lr_visit_info.fromurl like @fromUrl and";
                    }

                    var fangwen_ip = "";
                    if (!String.IsNullOrWhiteSpace(ip))
                    {
                        fangwen_ip = $"lr_visit_info.ip=@ip and";
                    }

                    var fangwen_userTrackId = "";
                    if (!String.IsNullOrWhiteSpace(userTrackId))
                    {
                        fangwen_userTrackId = $"lr_visit_info.usertrackid=@userTrackId and";
                    }

                    var fangwen_keyword = "";
                    if (!String.IsNullOrWhiteSpace(keyword))
                    {
                        fangwen_keyword = $"lr_visit_info.keyword like @keyword and";
                    }

                    var fangwen_accessMethod = "";
                    // accessMethod is inlined as a literal instead of bound, and only the exact
                    // values 1 and 2 add a filter; any other value, null included, leaves access
                    // method unfiltered.
                    if (accessMethod == "1")
                    {
                        fangwen_accessMethod = $"lr_visit_info.accessmethod='1' and";
                    }
                    else if (accessMethod == "2")
                    {
                        fangwen_accessMethod = $"lr_visit_info.accessmethod='2' and";
                    }

                    var fangwen_consultMethod = "";
                    if (!String.IsNullOrWhiteSpace(consultMethod))
                    {
                        fangwen_consultMethod = $"lr_total_chat.consultmethod like @consultMethod and";
                    }

                    var fangwen_serviceTrackId = "";
                    if (!String.IsNullOrWhiteSpace(serviceTrackId))
                    {
                        fangwen_serviceTrackId = $"lr_total_chat.track=@serviceTrackId and";
                    }

                    // The leading 1=1 and the trailing msg_num=0 give each 'and' from the
                    // fragments an operand on both sides, so any mix of empty fragments still
                    // forms valid SQL; with only city set, whereTj is 1=1 and, spaces,
                    // lr_visit_info.city like @city and, spaces, then lr_total_chat.msg_num=0.
                    string begin_whereTj = "1=1 and";
                    // The joined chat columns are NULL for visits with no msg_num=0 chat, so the
                    // final msg_num=0 term drops those visits and the LEFT JOIN to lr_total_chat
                    // behaves like an inner join.
                    string main_whereTj = $"{fangwen_begintime} {fangwen_endtime} {fangwen_id} {fangwen_province} {fangwen_city} {fangwen_chatId} {fangwen_fromUrl} {fangwen_ip} {fangwen_userTrackId} {fangwen_keyword} {fangwen_accessMethod} {fangwen_consultMethod} {fangwen_serviceTrackId} lr_total_chat.msg_num=0";

                    string whereTj = $"{begin_whereTj} {main_whereTj}";

                    #region sqlite数据读取
                    string connStringIxreDor = string.Format((string)"Data Source={0}", (string)(PublicClass.chatAndMsgDbFileName));
                    using (SQLiteConnection connIxreDor = new SQLiteConnection(connStringIxreDor))
                    {
                        connIxreDor.Open();

                        // The transaction only wraps reads and is committed after the loop; an
                        // exception skips Commit, and disposing the uncommitted transaction rolls
                        // it back.
                        using (SQLiteTransaction tranIxreDor = connIxreDor.BeginTransaction())
                        {

                            using (SQLiteCommand cmdSelect = new SQLiteCommand(connIxreDor))
                            {
                                #region 主检索
                                // The subquery limits lr_total_chat to msg_num=0 rows before
                                // joining on chatId = visit id, and the descending visit id order
                                // sets the order of rows in the sheet.
                                cmdSelect.CommandText = $"SELECT * FROM lr_visit_info LEFT JOIN (SELECT lr_total_chat.* FROM lr_total_chat WHERE lr_total_chat.msg_num=0) as lr_total_chat ON lr_total_chat.chatId=lr_visit_info.id LEFT JOIN lr_kehu_info ON lr_total_chat.kehuid=lr_kehu_info.id WHERE {whereTj} ORDER BY lr_visit_info.id DESC";
                                // Binding mirrors the fragment tests exactly; starttime and
                                // endtime are bound as plain text, and both comparisons exclude
                                // the boundary values.
                                if (!String.IsNullOrWhiteSpace(starttime)) cmdSelect.Parameters.AddWithValue("@starttime", starttime);
                                if (!String.IsNullOrWhiteSpace(endtime)) cmdSelect.Parameters.AddWithValue("@endtime", endtime);
                                if (!String.IsNullOrWhiteSpace(serviceId)) cmdSelect.Parameters.AddWithValue("@serviceId", serviceId);
                                if (!String.IsNullOrWhiteSpace(province)) cmdSelect.Parameters.AddWithValue("@province", $"%{province}%");
                                if (!String.IsNullOrWhiteSpace(city)) cmdSelect.Parameters.AddWithValue("@city", $"%{city}%");
                                if (!String.IsNullOrWhiteSpace(consultId)) cmdSelect.Parameters.AddWithValue("@consultId", consultId);
                                if (!String.IsNullOrWhiteSpace(fromUrl)) cmdSelect.Parameters.AddWithValue("@fromUrl", $"%{fromUrl}%");
                                if (!String.IsNullOrWhiteSpace(ip)) cmdSelect.Parameters.AddWithValue("@ip", ip);
                                if (!String.IsNullOrWhiteSpace(userTrackId)) cmdSelect.Parameters.AddWithValue("@userTrackId", userTrackId);
                                if (!String.IsNullOrWhiteSpace(keyword)) cmdSelect.Parameters.AddWithValue("@keyword", $"%{keyword}%");
                                if (!String.IsNullOrWhiteSpace(consultMethod)) cmdSelect.Parameters.AddWithValue("@consultMethod", $"%{consultMethod}%");
                                if (!String.IsNullOrWhiteSpace(serviceTrackId)) cmdSelect.Parameters.AddWithValue("@serviceTrackId", serviceTrackId);
                                using (SQLiteDataReader reader = (SQLiteDataReader)cmdSelect.ExecuteReader())
                                {
                                    // The main reader stays open on connIxreDor for the whole loop
                                    // while the nested commands below also run on that connection.
                                    while (reader.Read())
                                    {
                                        #region 以简化主循环的赋值取名简化
                                        // From here the filter variables are reused for the
                                        // current row's values; this works only because every
                                        // parameter was bound before ExecuteReader. fangwen_id now
                                        // holds the visit id that keys each lookup below.
                                        fangwen_id = reader["id"].ToString();
                                        ip = reader["ip"].ToString();
                                        fromUrl = reader["fromurl"].ToString();
                                        keyword = reader["keyword"].ToString();
                                        city = reader["city"].ToString();
                                        province = reader["province"].ToString();
                                        starttime = reader["starttime"].ToString();
                                        // country is province followed by city, e.g. 广东省 and 广州市
                                        // give 广东省广州市, which the region parsing below splits apart
                                        // again.
                                        var country = $"{province}{city}";
                                        #endregion
                                        // userTrackId is not reassigned from the row, so this test
                                        // uses the filter value from para: when it contains
                                        // session_, every row gets this fixed placeholder line and
                                        // the detail lookups are skipped.
                                        if (!String.IsNullOrEmpty(userTrackId) && userTrackId.Contains("session_"))
                                        {
                                            // Placeholder rows use the same counter as data rows,
                                            // keeping the sheet contiguous.
                                            sheetLastNum++;
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 0, "-6", null, null);//工单
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 1, "-5", null, null);//总计
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 2, $"{visit[0]}", null, null);//留言信息
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 3, "-4", null, null);//咨询方式
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 4, "-3", null, null);//业务类型
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 5, "-2", null, null);//聊天内容
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 6, "-1", null, null);//客户留言信息
                                            excelHelper.SetCellValue("sheet1", sheetLastNum, 7, $"Session用户，无留言资料。", null, null);//客户信息
                                            continue;
                                        }

                                        #region 辅助数组初始化
                                        // Slots 5 (chat content) and 40 (custom fields) are built
                                        // with += below, so they are cleared per visit to keep the
                                        // previous visit's text from carrying over.
                                        visit[5] = "";
                                        visit[40] = "";

                                        visit[10] = ip;
                                        // visit[6] holds the combined region text that the region
                                        // parsing rewrites.
                                        visit[6] = country;
                                        visit[8] = fromUrl;
                                        visit[11] = keyword;

                                        #endregion
                                        #region 主入口表数据获取
                                        // The detail lookups open their own connections while the
                                        // outer reader is still open on connIxreDor. These reads
                                        // are outside the outer transaction.
                                        using (SQLiteConnection conn2 = new SQLiteConnection(connStringIxreDor))
                                        {
                                            conn2.Open();
                                            using (SQLiteCommand cmdSelect2 = new SQLiteCommand(conn2))
                                            {
                                                // Looks up the same visit by id to build column 2
                                                // from its starttime and addinfoJson joined by a
                                                // space; if several rows matched, the last one would
                                                // win.
                                                cmdSelect2.CommandText = "SELECT * FROM lr_visit_info WHERE id=@id";
                                                cmdSelect2.Parameters.AddWithValue("@id", fangwen_id);

                                                // The reader is disposed in finally instead of a
                                                // using block, so it closes before conn2 is disposed
                                                // even when decoding throws.
                                                SQLiteDataReader reader2_detail = (SQLiteDataReader)cmdSelect2.ExecuteReader();
                                                try
                                                {
                                                    while (reader2_detail.Read())
                                                    {
                                                        visit[7] = string.Concat(reader2_detail["starttime"].ToString(), " ", reader2_detail["addinfoJson"].ToString());

                                                        #region 22
                                                        using (SQLiteConnection conn3 = new SQLiteConnection(connStringIxreDor))
                                                        {
                                                            conn3.Open();
                                                            using (SQLiteCommand cmdSelect3 = new SQLiteCommand(conn3))
                                                            {
                                                                // This query is not keyed by the visit: it reads
                                                                // every lr_external_field row whose objectName is
                                                                // lr_visit_info, oldest createTime first, so each
                                                                // visit gets the same list, rebuilt once per
                                                                // matching detail row.
                                                                cmdSelect3.CommandText = "SELECT * FROM lr_external_field WHERE objectName='lr_visit_info' ORDER BY createTime ASC;";
                                                                SQLiteDataReader reader3_detail = (SQLiteDataReader)cmdSelect3.ExecuteReader();
                                                                try
                                                                {
                                                                    while (reader3_detail.Read())
                                                                    {
                                                                        visit[41] = $"{reader3_detail["fieldName"]}";
                                                                        visit[42] = $"{reader3_detail["fieldValue"]}";
                                                                        // Field names and values are stored as Base64 of
                                                                        // UTF-8 and decoded here; input that is not valid
                                                                        // Base64 makes Convert.FromBase64String throw
                                                                        // FormatException, which ends the export in the
                                                                        // outer catch with 失败 and no final save.
                                                                        visit[41] = Encoding.UTF8.GetString(Convert.FromBase64String(visit[41]));
                                                                        visit[42] = Encoding.UTF8.GetString(Convert.FromBase64String(visit[42]));

                                                                        // Each pair is appended as name:value plus a
                                                                        // carriage return, e.g. fields a=1 then b=2 give
                                                                        // a:1, CR, b:2, CR in column 7.
                                                                        visit[40] += $"{visit[41]}:{visit[42]}\r";
                                                                    }
                                                                }
                                                                finally
                                                                {
                                                                    reader3_detail?.Dispose();
                                                                }
                                                            }
                                                        }
                                                        #endregion 22
                                                    }
                                                }
                                                finally
                                                {
                                                    reader2_detail?.Dispose();
                                                }
                                            }
                                        }
                                        #endregion 主入口表数据获取
                                        #region 主留言表操作
                                        // This command runs on connIxreDor while the main reader
                                        // is still open there, unlike the detail lookups above
                                        // that open their own connections.
                                        using (SQLiteCommand cmdSelect3 = new SQLiteCommand(connIxreDor))
                                        {
                                            // Splits the region at the first 省: for 广东省广州市, pos is
                                            // 2, oldprovince is 广东, IndexOf(广东省) is 0, so the city
                                            // starts at 0+1+2=3 and is 广州市. When pos is 0 or -1,
                                            // oldprovince is empty and the city is the text after
                                            // the first 省, or all of it if there is none.
                                            var pos = visit[6].IndexOf("省");
                                            var oldprovince = pos<=0 ? "" : visit[6].Substring(0,pos);
                                            var newcity = visit[6].Substring(visit[6].IndexOf(oldprovince + "省")+1 + oldprovince.Length);

                                            var province2 = oldprovince;
                                            var city2 = newcity;
                                            // Rebuilds the province label: the four municipality
                                            // names get 市, 香港 and 澳门 get their 特别行政区 names and
                                            // lose the city, and any other name, the empty one
                                            // included, gets 省 appended. The special cases match
                                            // only when the text before 省 is exactly that name.
                                            switch (province2)
                                            {
                                                case "北京":
                                                    province2 = "北京市";
                                                    break;
                                                case "上海":
                                                    province2 = "上海市";
                                                    break;
                                                case "天津":
                                                    province2 = "天津市";
                                                    break;
                                                case "重庆":
                                                    province2 = "重庆市";
                                                    break;
                                                case "香港":
                                                    province2 = "香港特别行政区";
                                                    city2 = "";
                                                    break;
                                                case "澳门":
                                                    province2 = "澳门特别行政区";
                                                    city2 = "";
                                                    break;
                                                default:
                                                    province2 = $"{province2}省";
                                                    break;
                                            }

                                            visit[6] = $"{province2}{city2}";
                                            // Reads the visit's msg_num=0 chats; each matching row
                                            // becomes one sheet row, so a visit with none adds no
                                            // row here and a visit with several adds several.
                                            cmdSelect3.CommandText = "SELECT * FROM lr_total_chat LEFT JOIN lr_kehu_info  ON lr_total_chat.kehuId=lr_kehu_info.kehuId WHERE msg_num=0 and lr_total_chat.chatId=@chatId";
                                            cmdSelect3.Parameters.AddWithValue("@chatId", fangwen_id);
                                            SQLiteDataReader reader3_detail = (SQLiteDataReader)cmdSelect3.ExecuteReader();
                                            try
                                            {
                                                while (reader3_detail.Read())
                                                {
                                                    // The row's fields are staged into fixed slots: 9
                                                    // consult method, 43 validity flag, 44 encoded
                                                    // question, 45 msg_num, 47 question2 and 46 answer
                                                    // URL.
                                                    visit[9] = reader3_detail["consultmethod"].ToString();
                                                    visit[43] = reader3_detail["IsInvalideMsg"].ToString();
                                                    visit[44] = reader3_detail["question"].ToString();
                                                    visit[45] = reader3_detail["msg_num"].ToString();

                                                    visit[47] = reader3_detail["question2"].ToString();

                                                    visit[46] = reader3_detail["answersUrl"].ToString();
                                                    using (SQLiteCommand cmdSelect3_detail = new SQLiteCommand(connIxreDor))
                                                    {
                                                        cmdSelect3_detail.CommandText = "SELECT * FROM lr_total_kehu_msg WHERE chatId=@chatId and msg_num=@msgNum";
                                                        cmdSelect3_detail.Parameters.AddWithValue("@chatId", fangwen_id);
                                                        // Leading and trailing double quotes are trimmed
                                                        // from msg_num, so a stored value of "0" in quotes
                                                        // and a plain 0 both bind as 0.
                                                        cmdSelect3_detail.Parameters.AddWithValue("@msgNum", visit[45].TrimStart('\"').TrimEnd('\"'));
                                                        SQLiteDataReader reader4_detail = (SQLiteDataReader)cmdSelect3_detail.ExecuteReader();
                                                        try
                                                        {
                                                            while (reader4_detail.Read())
                                                            {
                                                                // Message contents are appended one per line with a
                                                                // carriage return; visit[5] is cleared per visit,
                                                                // not per chat row.
                                                                visit[5] += $"{reader4_detail["content"].ToString()}\r";
                                                            }
                                                        }
                                                        finally
                                                        {
                                                            reader4_detail?.Dispose();
                                                        }
                                                    }
                                                    sheetLastNum++;
                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 0, $"{visit[49]}", null, null);//工单
                                                    // The validity flag is read again from the reader:
                                                    // exactly 0 gives 正常, and any other value, including
                                                    // the empty string from a NULL, gives 无效.
                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 1, reader3_detail["IsInvalideMsg"].ToString() == "0" ? "正常" : "无效", null, null);//总计
                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 2, $"{visit[7]}", null, null);//留言信息

                                                    var consultMethodType = "";
                                                    // Known consultmethod codes map to display labels;
                                                    // any other code leaves column 3 empty.
                                                    if (visit[9] == "webRealTimeMsg")
                                                    {
                                                        consultMethodType = "实时咨询";
                                                    }
                                                    else if (visit[9] == "phoneRealTimeMsg")
                                                    {
                                                        consultMethodType = "电话留言";
                                                    }
                                                    else if (visit[9] == "webDirectMsg")
                                                    {
                                                        consultMethodType = "在线留言";
                                                    }
                                                    else if (visit[9] == "offlineMsg")
                                                    {
                                                        consultMethodType = "离线留言";
                                                    }

                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 3, $"{consultMethodType}", null, null);//咨询方式
                                                    // Column 4 takes the raw accessmethod value from the
                                                    // joined row without any mapping.
                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 4, $"{reader3_detail["accessmethod"].ToString()}", null, null);//业务类型
                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 5, $"{visit[5]}", null, null);//聊天内容

                                                    // Column 6 shows question2 when answersUrl starts
                                                    // with http, otherwise the text Base64Decode returns
                                                    // for the stored question.
                                                    var question_common = Base64Decode(visit[44]);
                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 6, visit[46].StartsWith("http") ? visit[47] : question_common, null, null);//客户留言信息

                                                    excelHelper.SetCellValue("sheet1", sheetLastNum, 7, $"{visit[40]}", null, null);//客户信息

                                                    // The same http prefix test decides column 8: the
                                                    // URL itself, or 无图片 when there is none.
                                                    if(visit[46].StartsWith("http")){
                                                        excelHelper.SetCellValue("sheet1", sheetLastNum, 8, visit[46], null, null);
                                                    }else{
                                                        excelHelper.SetCellValue("sheet1", sheetLastNum, 8, "无图片", null, null);
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                reader3_detail?.Dispose();
                                            }
                                        }
                                        #endregion 主留言表操作
                                    }
                                }
                                #endregion 主检索
                            }
                            // Commit runs only after every row has been read and written to the
                            // sheet.
                            tranIxreDor.Commit();
                        }
                    }
                    #endregion sqlite数据读取
                }
                catch (Exception exinitfresh)
                {
                    // When the exception message contains the text 因为它正由另一个进程使用 (the file is being
                    // used by another process), results gets the separate code 7878787878 instead
                    // of 失败.
                    WriteLog("sql执行出错:", exinitfresh);
                    if (exinitfresh.Message.Contains("因为它正由另一个进程使用"))
                    {
                        results = "7878787878";
                    }
                    else
                    {
                        results = "失败";
                    }

                }
                #endregion 导出操作过程

                var excelfilepath = filepath2;
                #region 导出excel
                // Data is saved only when the query stage left results empty and a path was given;
                // after an error the file keeps the empty sheet written at the start.
                if (results == "" && !String.IsNullOrEmpty(excelfilepath))
                {
                    excelHelper.SaveAs(excelfilepath, NpoiExcelWorkbookType.HSSF, "sheet1");
                }
                // An empty results here means success, so the method returns 成功 even when
                // filepath2 is empty and nothing was written.
                results = results == "" ? "成功" : results;
                #endregion 导出excel

                return results;
            }
            catch (Exception exinitfresh)
            {
                // This outer catch covers failures from sheet creation and either SaveAs call,
                // returning 失败 with no separate code for a file in use.
                WriteLog("导出excel文件报错：", exinitfresh);
                results = "失败";
                return results;
            }
        }

        #endregion 留言数据获取、运维后台接口
    }
}

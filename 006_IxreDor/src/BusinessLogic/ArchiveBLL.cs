/*
 * Answers a paged request from the embedded browser page for rows of T_Assay in a date range, with
 * optional filters on name, age and type, and sends the result back to the page's script. The
 * constructor registers GetArchiveWithPaging under that name, so page JavaScript calls it with
 * eight positional arguments. The handler runs a limited page query and a matching count query on
 * one SQLite connection and transaction. It serializes the rows to JSON and calls
 * currentPagerView.setTableDataFromCShape in the frame named Main with the rows, the total count
 * and a page tag.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Net.HtmlUI.ChromiumCore;
using IxreDor.Common;
using TalleRel.Model.Jsons.AsycArchiveData;
using Newtonsoft.Json;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 档案相关业务逻辑
    /// </summary>
    public partial class ArchiveBLL : JSObject
    {
        /// <summary>
        /// Binds the handler to the name the page script uses, and keeps the main form so the
        /// handler can later reach its Chromium browser frame.
        /// </summary>
        internal ArchiveBLL(frmMain parentForm)
        {
            pForm = parentForm;  //主窗体
            AddFunction("GetArchiveWithPaging").Execute += GetArchiveWithPaging;
        }

        /// <summary>
        /// 分页显示用户档案数据
        /// </summary>
        private void GetArchiveWithPaging(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // With no arguments, or an empty first argument (start date), the handler returns
            // before any query, and the page receives no callback at all.
            if (e.Arguments == null || e.Arguments.Length == 0) return;
            if (string.IsNullOrEmpty(e.Arguments[0].ToString())) return;
            var startDate = e.Arguments[0].ToString();//开始时间
            var endDate = e.Arguments[1].ToString();//结束时间
            var currentPageIndex = e.Arguments[2].ToString();//当前页数
            var pageSize = e.Arguments[3].ToString();//分页行数
            var searchName = e.Arguments[4].ToString().Trim();//搜索老人名称
            var age = e.Arguments[5].ToString().Trim();
            var assayTypeId = e.Arguments[6].ToString().Trim();
            var pageTag = e.Arguments[7].ToString();
            pageTag = "";
            var archiveList = new List<ArchiveModel>();
            // Stays 0 if the count query returns no row; it is sent to the page as a quoted
            // string.
            int count = 0;
            // The database file is found per site: the current site id plus a backslash forms the
            // folder part, joined with the clients database file name.
            var dbfileFullName =
                PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "\\", PublicClass.clientsDbFileName);
            try
            {
                using (var conn = new SQLiteConnection("data source=" + dbfileFullName))
                {
                    conn.Open();
                    // Both the page query and the count query run inside this one transaction on
                    // the same connection, and it is committed only after the count has been read.
                    using (var commandTransaction = conn.BeginTransaction())
                    {
                        using (var cmd = new SQLiteCommand(conn))
                        {
                            // The three placeholders are replaced with either an empty string or a
                            // fixed filter clause whose values are still bound as parameters. The
                            // same three clauses are repeated in the count query so the total
                            // matches the filtered rows. SQLite's "limit a, b" takes an offset
                            // followed by a row count.
                            cmd.CommandText =string.Format(
                                @"select assay.assayid,assay.remarkname,assay.age,assay.bisval,assay.cid,assay.createtime,assay.devbrand,assay.devcode,
                                                                 assay.devfactor,assay.devmac,assay.devver,assay.groupid,assay.mobile,assay.positionx,assay.qq,assay.remark,
                                                                 assay.rpname,assay.rpver,assay.screenheight,assay.screenwidth,assay.sex,assay.sysarea,assay.syslng,
                                                                 assay.sysname,assay.sysver,assay.tagval,assay.tick,assay.wechatcode
                                                          from T_Assay assay where assay.createtime between
                                                                 @StartDate and @EndDate {0} {1} {2} order by assay.createtime desc limit 
                                                                 @CurrentPageIndex ,@PageSize",
                                    string.IsNullOrEmpty(searchName) ? "" : "and (assay.oldname like @SearchName or assay.remarkname like @SearchName or assay.rpname like @SearchName)",
                                    string.IsNullOrEmpty(age) ? "" : "and assay.age=@age",
                                    string.IsNullOrEmpty(assayTypeId) ? "" : "and assay.rpid=@AssayTypeId");
                            // Convert.ToDateTime parses the page's text using the current culture;
                            // a string it cannot parse throws, and the catch below logs it.
                            var paramStartDate = new SQLiteParameter("@StartDate", System.Convert.ToDateTime(startDate));
                            var paramEndDate = new SQLiteParameter("@EndDate", System.Convert.ToDateTime(endDate));
                            //分页条件
                            var paramCurrentPageIndex = new SQLiteParameter("@CurrentPageIndex", ((int.Parse(currentPageIndex) - 1) * int.Parse(pageSize)));
                            var paramPageSize = new SQLiteParameter("@PageSize", pageSize);
                            // Parameters are matched by name, so the order they are added in does
                            // not affect the query.
                            cmd.Parameters.Add(paramPageSize);
                            cmd.Parameters.Add(paramStartDate);
                            cmd.Parameters.Add(paramEndDate);
                            cmd.Parameters.Add(paramCurrentPageIndex);
                            if (!string.IsNullOrEmpty(searchName))
                            {
                                // Wrapping the term in % makes LIKE match it anywhere in the old
                                // name, remark name or rp name. One parameter serves all three
                                // comparisons.
                                var paramSearchName = new SQLiteParameter("@SearchName", "%" + searchName + "%");
                                cmd.Parameters.Add(paramSearchName);
                            }
                            if (!string.IsNullOrEmpty(age))
                            {
                                var paramAge = new SQLiteParameter("@age", age);
                                cmd.Parameters.Add(paramAge);
                            }
                            if (!string.IsNullOrEmpty(assayTypeId))
                            {
                                var paramAssayTypeId = new SQLiteParameter("@AssayTypeId", assayTypeId);
                                cmd.Parameters.Add(paramAssayTypeId);
                            }
                            using (var oleDataReader = cmd.ExecuteReader())
                            {
                                while (oleDataReader.Read())
                                {
                                    // Every column is read by name and turned into a string, so a
                                    // NULL column becomes an empty string rather than null in the
                                    // JSON.
                                    var archive = new ArchiveModel
                                    {
                                        id = oleDataReader["assayid"].ToString(),
                                        remarkname = oleDataReader["remarkname"].ToString(),
                                        createtime = oleDataReader["createtime"].ToString(),
                                        sex = oleDataReader["sex"].ToString(),
                                        age = oleDataReader["age"].ToString(),
                                        remark = oleDataReader["remark"].ToString(),
                                        cid = oleDataReader["cid"].ToString(),
                                        devbrand = oleDataReader["devbrand"].ToString(),
                                        devcode = oleDataReader["devcode"].ToString(),
                                        devfactor = oleDataReader["devfactor"].ToString(),
                                        devmac = oleDataReader["devmac"].ToString(),
                                        devver = oleDataReader["devver"].ToString(),
                                        groupid = oleDataReader["groupid"].ToString(),
                                        bisval = oleDataReader["bisval"].ToString(),
                                        sysarea = oleDataReader["sysarea"].ToString(),
                                        syslng = oleDataReader["syslng"].ToString(),
                                        sysname = oleDataReader["sysname"].ToString(),
                                        sysver = oleDataReader["sysver"].ToString(),
                                        screenwidth = oleDataReader["screenwidth"].ToString(),
                                        screenheight = oleDataReader["screenheight"].ToString(),
                                        tagval = oleDataReader["tagval"].ToString(),
                                        mobile = oleDataReader["mobile"].ToString(),
                                        qq = oleDataReader["qq"].ToString(),
                                        wechatcode = oleDataReader["wechatcode"].ToString(),
                                        tick = oleDataReader["tick"].ToString(),
                                        positionx = oleDataReader["positionx"].ToString(),
                                        rpname = oleDataReader["rpname"].ToString(),
                                        rpver = oleDataReader["rpver"].ToString()
                                    };
                                    archiveList.Add(archive);
                                }
                            }
                        }

                        // Same filters without ordering or limit, giving the total number of
                        // matching rows that the pager needs beside the single page.
                        using (var cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = string.Format(
                                @"select count(1) c from T_Assay assay where assay.createtime between
                                                                 @StartDate and @EndDate {0} {1} {2}",
                                    string.IsNullOrEmpty(searchName) ? "" : "and (assay.oldname like @SearchName or assay.remarkname like @SearchName or assay.rpname like @SearchName)",
                                    string.IsNullOrEmpty(age) ? "" : "and assay.age=@age",
                                    string.IsNullOrEmpty(assayTypeId) ? "" : "and assay.rpid=@AssayTypeId");
                            var paramStartDate = new SQLiteParameter("@StartDate", System.Convert.ToDateTime(startDate));
                            var paramEndDate = new SQLiteParameter("@EndDate", System.Convert.ToDateTime(endDate));
                            cmd.Parameters.Add(paramStartDate);
                            cmd.Parameters.Add(paramEndDate);
                            if (!string.IsNullOrEmpty(searchName))
                            {
                                var paramSearchName = new SQLiteParameter("@SearchName", "%" + searchName + "%");
                                cmd.Parameters.Add(paramSearchName);
                            }
                            if (!string.IsNullOrEmpty(age))
                            {
                                var paramAge = new SQLiteParameter("@age", age);
                                cmd.Parameters.Add(paramAge);
                            }
                            if (!string.IsNullOrEmpty(assayTypeId))
                            {
                                var paramAssayTypeId = new SQLiteParameter("@AssayTypeId", assayTypeId);
                                cmd.Parameters.Add(paramAssayTypeId);
                            }
                            using (var oleDataReader = cmd.ExecuteReader())
                            {
                                while (oleDataReader.Read())
                                {
                                    // The count query yields one row; the loop keeps the last
                                    // value read.
                                    count = int.Parse(oleDataReader["c"].ToString());
                                }
                            }
                            // After this commit the connection is still open while the results are
                            // pushed to the page. The rows JSON and the page tag are each wrapped
                            // by JsonConvert.ToString as single-quoted, escaped JavaScript
                            // literals, so quotes in the data cannot break the script call.
                            commandTransaction.Commit();
                        }
                    }
                    (pForm.Chromium.Browser.GetFrame("Main")).ExecuteJavaScript("currentPagerView.setTableDataFromCShape(" + JsonConvert.ToString(JsonConvert.SerializeObject(archiveList), '\'') + ",'" + count + "'," + JsonConvert.ToString(pageTag, '\'') + ")");
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing, the database or the script call is only logged under
                // this method's name. The page then gets no update and keeps showing its previous
                // data.
                ErrorLog.AddDebug("GetArchiveWithPaging", ex);
            }
        }
    }
}

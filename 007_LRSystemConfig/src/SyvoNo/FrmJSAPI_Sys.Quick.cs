/*
 * Imports and exports quick-reply phrase trees between spreadsheet files and JSON for the settings
 * page. Each entry point returns a JSON envelope that names a callback method and carries a
 * serialized data object with success and errormsg. Both imports and the export pick a file
 * through an NPOIHelper dialog run on the frmMain UI thread, then read rows with NPOI or
 * NPOIHelper.Import, or write cells with WriteToCell. The first import builds a three-level tree
 * of a dated root, categories and replies, with ids counting up from args[1] plus one, and passes
 * it to getChildArrynews, which reparents entries whose titles hold '/' paths using the shared
 * fields ssss, jaflg and jss. fnQueryQuick, getChildArry and fnQuickRenderWork flatten a parentid
 * tree depth-first into the shared datalist field, which the import methods reset.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
namespace LRSystemConfig
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Data;

    partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// 导入科室通快捷语
        /// </summary>
        /// <param name="args"></param>
        /// <param name="fm"></param>
        public string SysImportKSTQuickReplyListnew(List<string> args, frmMain fm)
        {
            // Resets the shared fields used by getChildArry and fnQuickRenderWork; those methods
            // only ever append to datalist, so without this reset entries from an earlier run
            // would remain.
            dataarry = new JArray();
            datalist = new JArray();
            pidnumber = 0;
            // args[1] is taken as the current highest id, and numbering starts one above it.
            // Example: args[1] = "10" gives bigid 11, so the dated root gets 11, the first new
            // category 12 and its first reply 13.
            int bigid = CheckData.Check_Int(args[1]) + 1;
            dictionary = new Dictionary<int, int>();
            string foldPath = "";

            string errorMsg = "";
            JObject objS = new JObject();
            JObject objssub = new JObject();
            bool isCancel = false;
            bool ret = false;

            List<QuickReply> clildren = new List<QuickReply>();
            try
            {
                // The file dialog has to run on the form's UI thread; Invoke blocks until it
                // closes, so foldPath and the static NPOIHelper.isCancel flag are read only after
                // the user has chosen or cancelled.
                fm.Invoke(new Action(delegate()
                {
                    foldPath = NPOIHelper.OpenFile("常用语数据.xls");
                    isCancel = NPOIHelper.isCancel;
                }));
                // An empty path means the user either cancelled or gave no usable file; the else
                // branch tells these apart with isCancel.
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JArray quickjarr = new JArray();
                    int id = bigid;
                    // Rows are read by column header: 分类名称 for the category, 常用语标题 for the reply
                    // title and 常用语内容 for its content. A sheet lacking one of these headers makes
                    // the lookup throw, which ends in the damaged-file message.
                    DataTable dt = NPOIHelper.Import(foldPath);
                    bool isFrist = true;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var item = dt.Rows[i];
                        string strTypeName = item["分类名称"].ToString();
                        JObject objquickli = new JObject();
                        // A category written by an earlier import carries a prefix segment
                        // containing 导入, so everything up to and including the first '/' is
                        // dropped. Example: "X导入/A/B" becomes "A/B", which getChildArrynews later
                        // resolves as a path.
                        if (strTypeName.IndexOf("导入") != -1 && strTypeName.IndexOf("/") != -1)
                        {
                            strTypeName = strTypeName.Substring(strTypeName.ToString().Split('/')[0].Length + 1);
                        }
                        // Rows with a blank category are skipped before the root is created, so an
                        // all-blank sheet adds nothing to quickjarr.
                        if (strTypeName == null
                            || strTypeName.Trim().Length == 0)
                            continue;
                        int parentidnow = bigid;
                        // The dated root node is added once, on the first row that has a category.
                        // It uses bigid itself and parentid -1, and id then moves past it.
                        if (isFrist)
                        {
                            JObject objquick = new JObject();
                            objquick.Add("id", bigid);
                            objquick.Add("title", DateTime.Now.ToString("yyyy-MM-dd") + "导入");
                            objquick.Add("parentid", -1);
                            objquick.Add("code", "");
                            objquick.Add("modifiers", -1);
                            objquick.Add("keys", -1);
                            objquick.Add("html", "");
                            objquick.Add("level", 0);
                            quickjarr.Add(objquick);


                            QuickReply quickReply1 = new QuickReply();
                            quickReply1.id = bigid;
                            quickReply1.title = DateTime.Now.ToString("yyyy-MM-dd") + "导入";
                            quickReply1.parentid = -1;
                            clildren.Add(quickReply1);
                            id++;
                            isFrist = false;
                        }
                        // Category lookup is by exact title over every node collected so far in
                        // clildren, including the root and replies already added, not only
                        // categories. A match reuses that node's id as the parent.
                        bool isfine = clildren.Exists(a => a.title == strTypeName);
                        if (!isfine)
                        {
                            //将类型加入 并将parentidnow修改
                            QuickReply q = new QuickReply();
                            q.id = id;
                            q.title = strTypeName;
                            q.parentid = bigid;

                            objquickli.Add("id", id);
                            objquickli.Add("title", strTypeName);
                            objquickli.Add("parentid", bigid);
                            objquickli.Add("code", "");
                            objquickli.Add("modifiers", 0);
                            objquickli.Add("keys", 0);
                            objquickli.Add("html", "");
                            objquickli.Add("level", 1);
                            quickjarr.Add(objquickli);
                            clildren.Add(q);
                            // The new category claims its id and the counter advances before the
                            // reply below takes the next id.
                            parentidnow = id;
                            id++;
                        }
                        else
                        {
                            QuickReply q = clildren.Find(a => a.title == strTypeName);
                            parentidnow = q.id;
                        }
                        QuickReply quickReply = new QuickReply();
                        quickReply.id = id;
                        quickReply.parentid = parentidnow;
                        JObject jObject = new JObject();
                        var title = item["常用语标题"].ToString();
                        var html = item["常用语内容"].ToString();
                        // A row with a blank title is skipped after its category may already have
                        // been created. id is not advanced, so the next reply reuses that number.
                        if (title == null
                            || title.Trim().Length == 0)
                            continue;
                        if (html == null)
                            html = "";
                        jObject.Add("id", id);
                        jObject.Add("title", title);
                        jObject.Add("parentid", parentidnow);
                        jObject.Add("code", "");
                        jObject.Add("modifiers", 0);
                        jObject.Add("keys", 0);
                        jObject.Add("html", html);
                        // Replies sit at level 2. parentidnow was set above to either the newly
                        // created node or the found one.
                        jObject.Add("level", 2);
                        quickjarr.Add(jObject);
                        quickReply.title = title;
                        clildren.Add(quickReply);
                        id++;
                    }
                    ret = true;

                    // Rewrites title and parentid in place on the JObjects inside quickjarr, so
                    // the array returned below already carries the reparented entries.
                    getChildArrynews(quickjarr);




                    objssub.Add("quick", quickjarr);
                    
                
                }
                else
                {
                    // A cancelled dialog counts as success with the message 已取消. A missing path
                    // without a cancel is reported as failure.
                    if (isCancel)
                    {
                        ret = true;
                        errorMsg = "已取消";
                    }
                    else
                    {
                        errorMsg = "无效路径";
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.ToString();
                // The exception text is searched for 正由另一进程使用 to tell a file held open by another
                // process from any other failure. In both cases ret stays false and the detailed
                // exception text is replaced by a short message.
                if (ex.ToString().Contains("正由另一进程使用"))
                {
                    errorMsg = "导入过程中出现错误，请查看文件是否被占用";
                }
                else
                {
                    errorMsg = "导入过程中出现错误，请查看文件是否损坏";
                }
            }
            // The data object is serialized to a string and nested as a string value inside the
            // envelope, whose method field names the callback.
            objssub.Add("success", ret);
            objssub.Add("errormsg", errorMsg);
            objS.Add("method", "SysImportKSTQuickReplyCallBack");
            objS.Add("data", JsonConvert.SerializeObject(objssub));
            return JsonConvert.SerializeObject(objS);
        }

        /// <summary>
        /// 迭代目录结构
        /// </summary>
        /// <param name="tmpQuickLists"></param>
        public void getChildArrynews(JArray tmpQuickLists)
        {
            // Each pass looks at path segment number ssss, counted from 1, of titles containing
            // '/'. Neither this method nor SysImportKSTQuickReplyListnew resets ssss, jaflg or
            // jss, so they carry over from any earlier call.
            for (int i = 0; i < tmpQuickLists.Count; i++)
            {
                if (tmpQuickLists[i]["title"].ToString().IndexOf("/") != -1)
                {
                    if (tmpQuickLists[i]["title"].ToString().Split(new char[] { '/' }).Length >= ssss)
                    {
                        try
                        {
                            for (int indes = 0; indes < tmpQuickLists.Count; indes++)
                            {
                                if (tmpQuickLists[i]["title"].ToString().Split(new char[] { '/' }).Length >= ssss)
                                {
                                    // A match is found when segment ssss-1 contains another
                                    // entry's whole title; the entry is then renamed to that
                                    // segment and attached to the matched entry's id. Example:
                                    // with ssss 2, title "A/B" has segment "B"; if an entry titled
                                    // "B" has id 15, the title becomes "B" and parentid becomes
                                    // 15. Later checks in this scan see the shortened title.
                                    if (tmpQuickLists[i]["title"].ToString().Split(new char[] { '/' })[ssss - 1].Contains(tmpQuickLists[indes]["title"].ToString()))
                                    {
                                        tmpQuickLists[i]["title"] = tmpQuickLists[i]["title"].ToString().Split(new char[] { '/' })[ssss - 1];
                                        tmpQuickLists[i]["parentid"] = tmpQuickLists[indes]["id"];
                                        jaflg.Add(tmpQuickLists[i]["id"]);
                                        jss.Add(tmpQuickLists[i]);
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            string str = ex.ToString();
                        }
                    }
                }
                else if (!jaflg.Contains(tmpQuickLists[i]["id"]))
                {
                    jaflg.Add(tmpQuickLists[i]["id"]);
                    jss.Add(tmpQuickLists[i]);
                }
            }
            // The method calls itself with ssss one higher until the number of tokens appended to
            // jss equals the array length. This is its only stop condition.
            if (tmpQuickLists.Count != jss.Count)
            {
                ssss++;
                getChildArrynews(tmpQuickLists);
            }
        }

        /// <summary>
        /// 导入科研通快捷语
        /// </summary>
        /// <param name="args"></param>
        /// <param name="fm"></param>
        public string Sys_ImportKYLQuickReply(List<string> args, frmMain fm)
        {
            dataarry = new JArray();
            datalist = new JArray();
            pidnumber = 0;
            int bigid = CheckData.Check_Int(args[1]) + 1;
            dictionary = new Dictionary<int, int>();
            string foldPath = "";

            string errorMsg = "";
            JObject objS = new JObject();
            JObject objssub = new JObject();
            bool isCancel = false;
            bool ret = false;

            List<QuickReply> clildren = new List<QuickReply>();
            string fast_serch_ls = "";
            string returnstr = string.Empty;
            try
            {
                // As in the other import, the dialog runs on the UI thread. Here OpenFile is
                // called without a suggested file name.
                fm.Invoke(new Action(delegate()
                {
                    foldPath = NPOIHelper.OpenFile();
                    isCancel = NPOIHelper.isCancel;
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JArray quickjarr = new JArray();
                    int id = bigid;

                    // The file is opened for reading up front, and the .xlsx branch reads the
                    // workbook from this stream.
                    using (FileStream stream = new FileStream(@foldPath, FileMode.Open, FileAccess.Read))
                    {
                        // The format is chosen by whether the path text contains "xlsx" anywhere,
                        // not by checking the extension.
                        if (foldPath.Contains("xlsx"))
                        {
                            NPOI.XSSF.UserModel.XSSFWorkbook xssfworkbook = new NPOI.XSSF.UserModel.XSSFWorkbook(stream);
                            NPOI.SS.UserModel.ISheet cursheet = (NPOI.SS.UserModel.ISheet)xssfworkbook.GetSheetAt(0);
                            // If the first sheet has no row 0, GetRow returns null and the GetCell
                            // call throws, which ends in the damaged-file message.
                            NPOI.SS.UserModel.IRow firstrow = cursheet.GetRow(0);
                            if (firstrow.GetCell(0) != null)
                            {
                                for (int i = cursheet.FirstRowNum; i <= cursheet.LastRowNum; i++)
                                {
                                    NPOI.SS.UserModel.IRow row = cursheet.GetRow(i);
                                    //如果该行为空则下一行
                                    if (row == null) continue;

                                    // First-column cell texts are trimmed and joined with no
                                    // separator, so cells "ab" and "cd" give "abcd". Null rows and
                                    // null first cells are skipped.
                                    if (row.GetCell(0) != null) fast_serch_ls += row.GetCell(0).ToString().Trim();
                                }
                            }

                            // type 0 tells the caller that quick holds this plain string rather
                            // than an array.
                            objssub.Add("type", 0);
                            objssub.Add("quick", fast_serch_ls);
                        }
                        else
                        {
                            DataTable dt = NPOIHelper.Import(foldPath);
                            if (dt != null && dt.Rows.Count != 0)
                            {
                                // The table needs at least five columns named exactly id, 分类名称,
                                // 父id, 标题 and 内容, in that order. Fewer columns throw. A different
                                // order or an empty table leaves type and quick unset while ret
                                // still becomes true.
                                if (dt.Columns[0].ColumnName == "id"
                                    && dt.Columns[1].ColumnName == "分类名称"
                                    && dt.Columns[2].ColumnName == "父id"
                                    && dt.Columns[3].ColumnName == "标题"
                                    && dt.Columns[4].ColumnName == "内容")
                                {

                                    foreach (DataRow item in dt.Rows)
                                    {
                                        JObject objquickli = new JObject();
                                        // id and parentid are copied as strings from the sheet
                                        // rather than renumbered from bigid, and every node gets
                                        // level 0.
                                        objquickli.Add("id", item["id"].ToString());
                                        // A row with an empty title is taken as a category node,
                                        // and the category name is shown instead.
                                        if (item["标题"].ToString() == "")
                                        {
                                            objquickli.Add("title", item["分类名称"].ToString());
                                        }
                                        else
                                        {
                                            objquickli.Add("title", item["标题"].ToString());
                                        }
                                        objquickli.Add("keys", 0);
                                        objquickli.Add("modifiers", 0);
                                        objquickli.Add("level", 0);
                                        objquickli.Add("code", "");
                                        objquickli.Add("parentid", item["父id"].ToString());
                                        objquickli.Add("html", item["内容"].ToString());

                                        quickjarr.Add(objquickli);
                                    }

                                    // type 1 marks quick as an array of node objects.
                                    objssub.Add("type", 1);
                                    objssub.Add("quick", quickjarr);
                                }

                            }
                        }
                    }

                    ret = true;
                }
                else
                {
                    if (isCancel)
                    {
                        ret = true;
                        errorMsg = "已取消";
                    }
                    else
                    {
                        errorMsg = "无效路径";
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.ToString();
                if (ex.ToString().Contains("正由另一进程使用"))
                {
                    errorMsg = "导入过程中出现错误，请查看文件是否被占用";
                }
                else
                {
                    errorMsg = "导入过程中出现错误，请查看文件是否损坏";
                }
            }
            objssub.Add("success", ret);
            objssub.Add("errormsg", errorMsg);
            objS.Add("method", "SysImportKYLQuickReplyCallBack");
            objS.Add("data", JsonConvert.SerializeObject(objssub));
            return JsonConvert.SerializeObject(objS);
        }

        /// <summary>
        /// 查询下级快捷语
        /// </summary>
        /// <param name="quicklist"></param>
        /// <param name="key"></param>
        /// <param name="contains_value"></param>
        /// <returns></returns>
        public JArray fnQueryQuick(JArray quicklist, string key, string contains_value)
        {
            // Matching is by substring on the value's string form, not by equality: a
            // contains_value of "1" also selects values "11" and "21". Every entry must have the
            // key, because a missing one makes ToString fail on null.
            JArray jAry = new JArray();
            for (int i = 0; i < quicklist.Count; i++)
            {
                bool sw = quicklist[i][key].ToString().Contains(contains_value);
                if (sw)
                {
                    jAry.Add(quicklist[i]);
                }
            }
            return jAry;
        }

        /// <summary>
        /// 获添加树递归
        /// </summary>
        /// <param name="quicklist">科室通快捷语数组</param>
        /// <param name="id">父级节点id</param>
        public void getChildArry(JArray quicklist , string id)
        {
            //得到当前小子节点
            JArray returnarry = fnQueryQuick(quicklist, "parentid", id);
            // Depth-first: each child is appended to the shared datalist and immediately followed
            // by its own descendants. The result lists a node, then its whole subtree, then its
            // next sibling.
            for (int i = 0; i < returnarry.Count; i++)
            {
                datalist.Add(returnarry[i]);
                //查询下级
                getChildArry(quicklist, returnarry[i]["id"].ToString());
            }
        }


        /// <summary>
        /// 迭代工作
        /// </summary>
        /// <param name="quicklist"> 快捷语数组</param>
        /// <param name="parentidg">父级id</param>
        /// <returns></returns>
        public JArray fnQuickRenderWork(JArray quicklist, int parentidg)
        {
               // Roots are entries whose parentid text contains "-1". Each root is appended,
               // followed by its subtree from getChildArry, giving a depth-first flat list.
               JArray pidarry = fnQueryQuick(quicklist, "parentid", "-1");
                for (int i = 0; i < pidarry.Count; i++)
                {
                    datalist.Add(pidarry[i]);
                    getChildArry(quicklist, pidarry[i]["id"].ToString());

                }


            // Returns the shared datalist itself, so entries from earlier calls stay in front
            // unless datalist was reset, as the import methods do.
            return (JArray)datalist;
        }

        /// <summary>
        /// 导出科室通快捷语
        /// </summary>
        /// <param name="args"></param>
        /// <param name="fm"></param>
        public string SysExportQuickReply(List<string> args, frmMain fm)
        {
            string errorMsg = "";
            JObject objS = new JObject();
            JObject objS1 = new JObject();
            bool isCancel = false;
            bool ret = false;
            try
            {
                string foldPath = "";
                // args[1] must be a JSON array of node objects carrying id, title, parentid, code,
                // modifiers, keys, html and level.
                JArray tmpQuickLists = JArray.Parse(args[1]);
                fm.Invoke(new Action(delegate()
                {
                    foldPath = NPOIHelper.SaveAs("常用语数据.xls");
                    isCancel = NPOIHelper.isCancel;
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    NPOIHelper npoi = new NPOIHelper();
                    npoi.SaveFile = foldPath;
                    // Header row 0 uses these names. Modifiers and Keys are capitalized here,
                    // while the per-row reads below use lowercase keys.
                    string[] fields = new string[] { "id", "title", "parentid", "code", "Modifiers", "Keys", "html", "level" };
                    for (int j = 0; j < fields.Length; j++)
                    {
                        try
                        {
                            npoi.WriteToCell("sheet1", 0, j, fields[j].ToString());
                        }
                        catch (Exception e1)
                        {
                            MyDeBug.debug("FrmJSAPI_Sys-SysExportQuickReply" + e1.ToString());
                            errorMsg = "导出错误";
                        }
                    }
                    // kk counts rows written and advances only after all eight cells of an entry
                    // succeed. A failing entry leaves its partly written row to be overwritten by
                    // the next entry, so output rows stay contiguous.
                    int kk = 0;
                    for (int ik = 0; ik < tmpQuickLists.Count; ik++)
                    {
                        try
                        {
                            JObject obj = JObject.Parse(tmpQuickLists[ik].ToString());
                            // Each value is URL-decoded before writing, so percent escapes become
                            // plain characters and '+' becomes a space.
                            npoi.WriteToCell("sheet1", kk + 1, 0, HttpUtility.UrlDecode(obj["id"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 1, HttpUtility.UrlDecode(obj["title"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 2, HttpUtility.UrlDecode(obj["parentid"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 3, HttpUtility.UrlDecode(obj["code"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 4, HttpUtility.UrlDecode(obj["modifiers"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 5, HttpUtility.UrlDecode(obj["keys"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 6, HttpUtility.UrlDecode(obj["html"].ToString()));
                            npoi.WriteToCell("sheet1", kk + 1, 7, HttpUtility.UrlDecode(obj["level"].ToString()));
                            kk++;
                        }
                        catch (Exception e1)
                        {
                            // Only the 1-based number of the last failing entry survives in
                            // errorMsg, and the loop continues with the remaining entries.
                            errorMsg = "第" + (ik + 1).ToString() + "条数据超长请修改后重新导出";
                            MyDeBug.debug("FrmJSAPI_Sys-SysExportQuickReply1" + e1.ToString());
                        }
                    }
                    npoi.SaveAsFile();


                       

                    // ret is set true once the file is saved, even when some cells failed, so the
                    // caller can see success together with an errormsg set above.
                    ret = true;
                }
                else
                {
                    if (isCancel)
                    {
                        ret = true;
                        errorMsg = "已取消";
                    }
                    else
                    {
                        errorMsg = "无效路径";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-cell handlers, such as an unparseable args[1], are
                // logged and reported with a general message while ret stays false.
                MyDeBug.debug("FrmJSAPI_Sys-SysExportQuickReply" + ex.ToString());
                errorMsg = "导出过程中出现错误";
            }
            objS1.Add("success", ret);
            objS1.Add("errormsg", errorMsg);
            objS.Add("method", "SysExportQuickReplyCallBack");
            objS.Add("data", JsonConvert.SerializeObject(objS1));
            return JsonConvert.SerializeObject(objS);
        }
    }
}

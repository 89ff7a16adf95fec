/*
 * Handles quick-reply requests from the embedded browser page: it saves the reply list to the
 * server, and it imports replies from an .xls workbook in either of two layouts. Each of the three
 * request methods reads its input from args[1]. Each returns either null or a JSON string that
 * names a page callback, and that JSON's data member is itself a serialized JSON string. The
 * import methods reset the shared fields dataarry, datalist, pidnumber and dictionary. The two
 * getChildArry2 overloads walk datalist by parentid and append to dataarry. File dialogs run
 * through frmMain.Invoke, so they open on the UI thread while the calling thread waits.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Management;

namespace LRSystemConfig
{
    partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// 设置快捷回复
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内敛,实测添加后可提高异常提示精准度
        public string SysSetQuickReply(List<string> args)
        {
            // The whole list is sent as one compressed upload. The method returns null once the
            // server confirms the save, and the change is then announced through
            // SendProcessMessage. An error-callback JSON is returned only when something failed.
            string strerrormsg = "";
            JObject json = new JObject();
            JObject errdata = new JObject();
            bool iserr = false;
            bool flag = false;
            string action = "";
            try
            {
                //获取收到的json数据
                JObject jb = JObject.Parse(args[1]);
                //1.格式化C#List数据
                JArray jsonobj1 = JArray.Parse(jb["data"].ToString());
                // Any ispublic value whose text is not exactly "1" selects the private save. The
                // same test later decides loaduserid.
                action = jb["ispublic"].ToString() == "1" ? "save public" : "save private";
                // A StreamWriter created without an encoding writes UTF-8. Both the writer and ms
                // stay open because ms is handed to the compressor afterwards.
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                char c = ' ';
                string strallrow1 = null;
                for (int i = 0; i < jsonobj1.Count; i++)
                {
                    JObject jsonobj2 = JObject.Parse(jsonobj1[i].ToString());
                    strallrow1 = null;
                    // Every field is URL-encoded before joining. UrlEncode turns spaces into '+'
                    // and encodes line breaks, so each item stays on one line and splits back on
                    // the single space into exactly eight parts. The fourth part is always empty,
                    // at the code position of the id,title,parentid,code,modifiers,keys,html,level
                    // order. A missing key throws here and ends in the edit-failed reply.
                    strallrow1 = HttpUtility.UrlEncode(jsonobj2["id"].ToString()) + c
                      + HttpUtility.UrlEncode(jsonobj2["title"].ToString()) + c
                      + HttpUtility.UrlEncode(jsonobj2["parentid"].ToString()) + c
                      + string.Empty + c
                      + HttpUtility.UrlEncode(jsonobj2["modifiers"].ToString()) + c
                      + HttpUtility.UrlEncode(jsonobj2["keys"].ToString()) + c
                      + HttpUtility.UrlEncode(jsonobj2["html"].ToString()) + c
                      + HttpUtility.UrlEncode(jsonobj2["level"].ToString());
                    sw.WriteLine(strallrow1);
                }
                // Flush moves the buffered characters into ms. Without it, the compressor could
                // see a partial or empty stream.
                sw.Flush();
                //2.压缩
                MemoryStream cqbmsgzip = new MemoryStream();
                ZipClass.CompressStream(ms, cqbmsgzip);
                //3.POST后台
                string lastck = string.Empty;
                // The first three characters of SITEID are dropped for the query string; for
                // example, "abc123" becomes "123". A non-empty SITEID shorter than three
                // characters makes Remove throw, and the catch turns that into the edit-failed
                // reply.
                if ((string)PeldaRio.SITEID != "")
                    lastck = ((string)PeldaRio.SITEID).Remove(0, 3);
                HttpHandler ht = new HttpHandler();
                ht.PostMode = 2;
                ht.KeepAlive = true;
                ht.AddPostKey("sn", (string)PeldaRio.SN);
                ht.AddPostZipFile("cann", cqbmsgzip);
                // The URL carries the site, the save kind, the current tick count, the user id and
                // the page's lang value. A missing lang key throws while the URL is being built,
                // before GetUrl runs.
                ht.GetUrl((string)PeldaRio.SWT_SERVER_HOST + "oc/OperatorCann.aspx" + CommonClass.CdnQuery() + "siteid=" + lastck + "&act=" + action + "&tick=" + DateTime.Now.Ticks + "&oname=" + (string)PeldaRio.USERID + "&lng=" + jb["lang"].ToString());
                cqbmsgzip.Close();
                // A transport error reports HttpHandler's own message. An answered request counts
                // as saved only when response header r equals exactly "save ok".
                if (ht.Error)
                {
                    strerrormsg = ht.ErrorMsg;
                    flag = false;
                    iserr = true;
                }
                else
                {
                    string r = ht.Headers["r"];
                    if (r == "save ok")
                    {
                        flag = true;
                        //发送消息(数据代理插件->弹窗插件)
                        JObject jValue = new JObject();
                        jValue["action"] = "set_quick";
                        JObject jValue2 = new JObject();
                        jValue2.Add("siteid", (string)PeldaRio.SITEID);
                        jValue2.Add("userid", (string)PeldaRio.USERID);
                        // content repeats the page's original data array, not the encoded lines.
                        // loaduserid is empty for a public save and the current user id for a
                        // private one.
                        jValue2.Add("content", jsonobj1.ToString(Formatting.None));
                        jValue2.Add("loaduserid", (string)(jb["ispublic"].ToString() == "1" ? string.Empty : PeldaRio.USERID));
                        jValue["text"] = jValue2.ToString(Formatting.None);
                        ProcessMessage pmg = new ProcessMessage();
                        pmg.msgtype = "LRSystemConfig";//用于标识类型(所有消息中需一致)
                        pmg.msgtext = JsonConvert.SerializeObject(jValue);
                        // The sender is identified by this process's main window handle, given as
                        // text.
                        pmg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                        pmg.callbackfunction = "SysSetQuickReplyCallBack";
                        SendProcessMessage.Send(pmg);
                    }
                    else
                    {
                        flag = false;
                        strerrormsg = "编辑失败";
                        iserr = true;
                    }
                }
            }
            catch (System.Exception excption)
            {
                // Any failure inside the try, from a short args list to a missing JSON key, is
                // logged and reported with the same generic edit-failed message.
                MyDeBug.debug("FrmJSAPI_Sys-SysSetQuickReply:" + excption.ToString());
                flag = false;
                strerrormsg = "编辑失败";
                iserr = true;
            }
            finally
            {
            }
            // iserr, not flag, decides whether the page gets a reply. errdata is serialized before
            // it goes into json, so the receiver must parse data a second time.
            if (iserr)
            {
                errdata.Add("success", flag);
                errdata.Add("errormsg", strerrormsg);
                json.Add("method", "SysSetQuickReplyErrCallBack");
                json.Add("data", JsonConvert.SerializeObject(errdata));
                return JsonConvert.SerializeObject(json);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 导入快捷回复
        /// </summary>
        /// <param name="args">javascript参数</param>
        /// <param name="fm">父窗体对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内敛,实测添加后可提高异常提示精准度
        public string SysImportQuickReply(List<string> args, frmMain fm)
        {
            string foldPath = "";
            // These shared fields are reset so that state from an earlier call does not carry over
            // into this import.
            dataarry = new JArray();
            datalist = new JArray();
            pidnumber = 0;
            // args[1] is read before the try, so a list with fewer than two items throws to the
            // caller instead of producing a reply.
            int bigid = CheckData.Check_Int(args[1]);//客户端获取到最大编号
            dictionary = new Dictionary<int, int>();
            foldPath = "";
            string strerrormsg = "";
            JObject json = new JObject();
            JObject errdata = new JObject();
            bool isCancel = false;
            bool iserr = false;
            bool flag = true;
            try
            {
                // Invoke blocks this thread until the dialog closes on the UI thread, so foldPath,
                // captured by the lambda, is already set when the check below runs.
                fm.Invoke(new Action(() =>
                {
                    // 实例化API弹框对象
                    SaveFileDialog Openfile = new SaveFileDialog();
                    // 设置弹框的格式为excel类型
                    Openfile.Filter = "Excel 97-2003 工作簿 (*.xls)|*.xls";
                    // 设置弹框是否自动添加拓展名
                    Openfile.AddExtension = true;
                    // 添加打开的文件名
                    Openfile.FileName = DateTime.Now.ToString("yyyy-MM-dd") + "快捷回复";
                    // 判断是否弹框
                    if (Openfile.ShowDialog() == DialogResult.OK)
                    {
                        // 如果获取路径信息则赋值
                        foldPath = Openfile.FileName;
                    }
                    else
                    {
                        foldPath = "";
                    }
                }));
                // A cancelled dialog leaves foldPath empty and takes the else branch, where the
                // reply carries success false.
                if (!string.IsNullOrEmpty(foldPath))
                {
                    DataTable dt = NPOIHelper.Import(foldPath);
                    if (dt != null && dt.Rows.Count != 0)
                    {
                        try
                        {
                            JArray jsonarry = new JArray();
                            // bigid is moved one past the client's largest id and kept in the
                            // shared idnumber field. The rows built below keep the id and parentid
                            // values from the file.
                            bigid = bigid + 1;
                            idnumber = bigid;
                            //数据列检查(id,title,parentid,code,Modifiers,Keys,html,level)
                            if (dt.Columns.Count == 8 && (dt.Columns[0].ColumnName == "id" && dt.Columns[1].ColumnName == "title" && dt.Columns[2].ColumnName == "parentid" && dt.Columns[3].ColumnName == "code" && dt.Columns[4].ColumnName == "Modifiers" && dt.Columns[5].ColumnName == "Keys" && dt.Columns[6].ColumnName == "html") && (dt.Columns[7].ColumnName == "level"))
                            {
                                // 加载等待提示...
                                fm.Chromium.Browser.GetFrame("_iframe").ExecuteJavaScript($"OpenWaitWindow()");
                                // The lookups below use lowercase keys and modifiers.
                                // DataColumnCollection falls back to a case-insensitive name
                                // match, so they still find the Modifiers and Keys columns.
                                foreach (DataRow dr in dt.Rows)
                                {
                                    //json数据:id,title,parentid,code,modifiers,keys,html,level
                                    JObject jobj = new JObject();
                                    // id and parentid go through CheckData.Check_Int and the other
                                    // cells are copied as text. level is set to 0 for every row,
                                    // whatever the file holds.
                                    jobj.Add("id", CheckData.Check_Int(dr["id"].ToString()));
                                    jobj.Add("title", dr["title"].ToString());
                                    jobj.Add("keys", dr["keys"].ToString());
                                    jobj.Add("modifiers", dr["modifiers"].ToString());
                                    jobj.Add("level", 0);
                                    jobj.Add("code", dr["code"].ToString());
                                    jobj.Add("parentid", CheckData.Check_Int(dr["parentid"].ToString()));
                                    jobj.Add("html", dr["html"].ToString());
                                    jsonarry.Add(jobj);
                                }
                                // iserr is what the reply sends as success, so setting it true
                                // marks a finished import whose rows travel in the quick member.
                                iserr = true;
                                errdata.Add("quick", jsonarry);
                            }
                            else
                            {
                                flag = false;
                                strerrormsg = "格式不匹配";
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure during conversion keeps success false and gives the
                            // generic import-error message. Rows built so far are dropped because
                            // quick is added only after the loop.
                            MyDeBug.debug("FrmJSAPI_Sys-SysExportQuickReply" + e.ToString());
                            strerrormsg = "导入过程中出现错误";
                        }
                    }
                    else
                    {
                        // A null table, or one with no rows, gives the no-valid-data message.
                        strerrormsg = "无有效数据";
                    }
                }
                else
                {
                    if (isCancel)
                    {
                        iserr = true;
                        strerrormsg = "已取消";
                    }
                    else
                    {
                        strerrormsg = "无效路径";
                    }
                }
            }
            catch (Exception e)
            {
                // The message is chosen by searching the exception text for the file-in-use
                // phrase. Every other exception is reported as a possibly damaged file.
                strerrormsg = e.ToString();
                if (e.ToString().Contains("正由另一进程使用"))
                {
                    strerrormsg = "导入过程中出现错误，请查看文件是否被占用";
                }
                else
                {
                    strerrormsg = "导入过程中出现错误，请查看文件是否损坏";
                }
            }
            // Every path ends here, so the page always receives SysImportQuickReplyCallBack. Its
            // data holds success and errormsg, plus the quick array after a good import.
            errdata.Add("success", iserr);
            errdata.Add("errormsg", strerrormsg);
            json.Add("method", "SysImportQuickReplyCallBack");
            json.Add("data", JsonConvert.SerializeObject(errdata));
            return JsonConvert.SerializeObject(json);
        }

        /// <summary>
        /// 获取所有子分类数据(id=-1,导入)
        /// </summary>
        /// <param name="bigoldpid"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内敛,实测添加后可提高异常提示精准度
        public void getChildArry2(int bigoldpid)//导入
        {
            try
            {
                // This is a depth-first walk: each datalist item whose parentid equals bigoldpid
                // is appended, and then its own children are collected, so parents always come
                // before their children. For example, with items 1 (parent -1), 2 (parent 1) and 3
                // (parent 2), a call with -1 appends 1, 2 and 3 in that order.
                var newlist = ((JToken)datalist).Children().Where(
                (data) => CheckData.Check_Int(data["parentid"].ToString()) == bigoldpid).ToList();
                if (newlist != null)
                {
                    for (int i = 0; i < newlist.Count; i++)
                    {
                        ((JArray)dataarry).Add(newlist[i]);
                        getChildArry2(CheckData.Check_Int(newlist[i]["id"]));
                    }
                }
            }
            catch (Exception excption)
            {
                // A failure stops the walk where it is and is only logged. Items appended before
                // it stay in dataarry.
                MyDeBug.debug(("FrmJSAPI_Sys-SysExportQuickReply-getChildArry2" + excption.ToString()));
            }
        }

        /// <summary>
        /// 获取所有子分类数据
        /// </summary>
        /// <param name="bigid"></param>
        /// <param name="bigoldpid"></param>
        /// <param name="bignewpid"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内敛,实测添加后可提高异常提示精准度
        public void getChildArry2(int bigid, int bigoldpid, int bignewpid)//除导入另一种情况
        {
            try
            {
                int curid = 0;
                // dictionary maps an old parent id to its new id. The first visit to an old id
                // records bignewpid, and later visits reuse the stored value, so all its children
                // point at the same new parent.
                bool isfind = dictionary.Keys.Contains(bigoldpid);
                if (isfind)
                {
                    curid = dictionary[bigoldpid];
                }
                else
                {
                    curid = bignewpid;
                    dictionary.Add(bigoldpid, bignewpid);
                }
                // Children are found by their current parentid. The id and parentid assignments
                // below rewrite these same tokens inside datalist.
                List<JToken> newlist = ((JToken)datalist).Children().Where((data) => CheckData.Check_Int(data["parentid"].ToString()) == bigoldpid).ToList();
                if (newlist != null)
                {
                    for (int i = 0; i < newlist.Count; i++)
                    {
                        // bigoldpid is reused to hold this child's old id before that id is
                        // replaced, because the recursive call needs the old id to find the
                        // child's own children.
                        bigoldpid = CheckData.Check_Int(newlist[i]["id"]);
                        // Each new id is one more than the largest id already in dataarry, so ids
                        // follow visit order. Only when dataarry is empty does Max return null,
                        // and then the child takes bigid.
                        JToken curmaxid = ((JToken)dataarry).Children().Select(d => d["id"]).Max();
                        if (curmaxid != null)
                        {
                            // For example, with a largest id of 10, a child whose old id is 4,
                            // under a parent mapped to 7, becomes id 11 with parentid 7. The
                            // recursive call then maps 4 to 11 for that child's own children.
                            newlist[i]["id"] = CheckData.Check_Int(curmaxid) + 1;
                        }
                        else
                        {
                            newlist[i]["id"] = bigid;
                        }
                        newlist[i]["parentid"] = curid;
                        bignewpid = CheckData.Check_Int(curmaxid) + 1;
                        ((JArray)dataarry).Add(newlist[i]);
                        getChildArry2(CheckData.Check_Int(curmaxid) + 1, bigoldpid, bignewpid);
                    }
                }
            }
            catch (Exception excption)
            {
                MyDeBug.debug(("FrmJSAPI_Sys-SysExportQuickReply-getChildArry2" + excption.ToString()));
            }
        }

        /// <summary>
        /// 导入快捷回复(快捷侠格式)
        /// </summary>
        /// <param name="args">javascript参数</param>
        /// <param name="fm">父窗体对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内敛,实测添加后可提高异常提示精准度
        public string SysImportKSTQuickReply(List<string> args, frmMain fm)
        {
            int bigid = 0;
            string foldPath = "";
            dataarry = new JArray();
            datalist = new JArray();
            pidnumber = 0;
            // Numbering starts one past the client's largest id. The root gets bigid, and curid
            // counts upward from it for every node created afterwards.
            bigid = CheckData.Check_Int(args[1]) + 1;
            dictionary = new Dictionary<int, int>();
            foldPath = "";
            string strerrormsg = "";
            JObject json = new JObject();
            JObject errdata = new JObject();
            bool isCancel = false;
            bool iserr = false;
            // quicklist mirrors each node added to jsonarry, so existing categories can be found
            // by title.
            List<QuickReply> quicklist = new List<QuickReply>();//快捷回复
            try
            {
                //使用Form.Invoke可以确保当前线程在使用窗体控件之前需要等待UI线程处理完，这样处理窗体和控件时出现的问题减少
                fm.Invoke(new Action(() =>
                {
                    // 实例化API弹框对象
                    SaveFileDialog Openfile = new SaveFileDialog();
                    // 设置弹框的格式为excel类型
                    Openfile.Filter = "Excel 97-2003 工作簿 (*.xls)|*.xls";
                    // 设置弹框是否自动添加拓展名
                    Openfile.AddExtension = true;
                    // 添加打开的文件名
                    Openfile.FileName = DateTime.Now.ToString("yyyy-MM-dd") + "快捷回复";
                    // 判断是否弹框
                    if (Openfile.ShowDialog() == DialogResult.OK)
                    {
                        // 如果获取路径信息则赋值
                        foldPath = Openfile.FileName;
                    }
                    else
                    {
                        foldPath = "";
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JArray jsonarry = new JArray();
                    int curid = bigid;
                    // The sheet is read by the headers 分类名称, 标题 and 内容 (category name, title,
                    // content). A missing column or a null table throws and ends in the
                    // damaged-file message.
                    DataTable dt = NPOIHelper.Import(foldPath);
                    bool isCreateRoot = true;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Blank cells come back as DBNull, whose text is empty, so rows without a
                        // category are skipped before anything is created.
                        string strTypeName = dr["分类名称"].ToString();//一级目录名称
                        if (strTypeName == null || strTypeName.Trim().Length == 0)
                        {
                            continue;
                        }
                        int pid = bigid;
                        QuickReply quick;
                        JObject cjson;
                        string strTitle;
                        string strContent;
                        // The root is built only once, on the first row that has a category:
                        // parentid -1, modifiers and keys -1, level 0, titled with today's date. A
                        // sheet with no such rows returns success with an empty quick array.
                        if (isCreateRoot)
                        {
                            //创建根目录
                            JObject rootjson = new JObject();
                            rootjson.Add("id", bigid);
                            rootjson.Add("title", DateTime.Now.ToString("yyyy-MM-dd") + "导入");
                            rootjson.Add("parentid", -1);
                            rootjson.Add("code", "");
                            rootjson.Add("modifiers", -1);
                            rootjson.Add("keys", -1);
                            rootjson.Add("html", "");
                            rootjson.Add("level", 0);
                            jsonarry.Add(rootjson);
                            QuickReply rootquick = new QuickReply();
                            rootquick.id = bigid;
                            rootquick.title = DateTime.Now.ToString("yyyy-MM-dd") + "导入";
                            rootquick.parentid = -1;
                            quicklist.Add(rootquick);
                            curid++;
                            isCreateRoot = false;
                        }
                        // Categories are level 1 under the root and are deduplicated by title.
                        // Exists and Find search every entry in quicklist, root and replies
                        // included, so the first entry with a matching title supplies pid.
                        if (!quicklist.Exists(d => d.title == strTypeName))
                        {
                            QuickReply quick1 = new QuickReply();
                            quick1.id = curid;
                            quick1.title = strTypeName;
                            quick1.parentid = bigid;
                            JObject cjson1 = new JObject();
                            cjson1.Add("id", curid);
                            cjson1.Add("title", strTypeName);
                            cjson1.Add("parentid", bigid);
                            cjson1.Add("code", "");
                            cjson1.Add("modifiers", 0);
                            cjson1.Add("keys", 0);
                            cjson1.Add("html", "");
                            cjson1.Add("level", 1);
                            jsonarry.Add(cjson1);
                            quicklist.Add(quick1);
                            pid = curid;
                            curid = curid + 1;
                        }
                        else
                        {
                            QuickReply temp = quicklist.Find(d => d.title == strTypeName);
                            pid = temp.id;
                        }
                        quick = new QuickReply();
                        quick.id = curid;
                        quick.parentid = pid;
                        cjson = new JObject();
                        strTitle = dr["标题"].ToString();
                        strContent = dr["内容"].ToString();
                        // A row with an empty title is skipped after its category may already have
                        // been created. curid does not advance for it, so a category can end up
                        // with no replies.
                        if (strTitle == null || strTitle.Trim().Length == 0)
                        {
                            continue;
                        }
                        if (strContent == null)
                            strContent = "";
                        // Replies are level 2 and carry the content as html. Worked through with
                        // args[1] = "5": the root is 6, the first category 7 and its first reply
                        // 8. A second reply in that category gets 9, and a new category then takes
                        // 10, with its reply at 11.
                        cjson.Add("id", curid);
                        cjson.Add("title", strTitle);
                        cjson.Add("parentid", pid);
                        cjson.Add("code", "");
                        cjson.Add("modifiers", 0);
                        cjson.Add("keys", 0);
                        cjson.Add("html", strContent);
                        cjson.Add("level", 2);
                        jsonarry.Add(cjson);
                        quick.title = strTitle;
                        quicklist.Add(quick);
                        curid++;
                    }
                    // Reaching the end of the sheet counts as success, so iserr, sent as the
                    // success value, becomes true here.
                    iserr = true;
                    errdata.Add("quick", jsonarry);
                }
                else
                {
                    if (isCancel)
                    {
                        iserr = true;
                        strerrormsg = "已取消";
                    }
                    else
                    {
                        strerrormsg = "无效路径";
                    }
                }
            }
            catch (Exception e)
            {
                // As in the other import, the exception text picks either the file-in-use message
                // or the damaged-file message.
                strerrormsg = e.ToString();
                if (e.ToString().Contains("正由另一进程使用"))
                {
                    strerrormsg = "导入过程中出现错误，请查看文件是否被占用";
                }
                else
                {
                    strerrormsg = "导入过程中出现错误，请查看文件是否损坏";
                }
            }
            // The reply always names SysImportKSTQuickReplyCallBack. Its data is a serialized
            // string holding success and errormsg, plus quick on success.
            errdata.Add("success", iserr);
            errdata.Add("errormsg", strerrormsg);
            json.Add("method", "SysImportKSTQuickReplyCallBack");
            json.Add("data", JsonConvert.SerializeObject(errdata));
            return JsonConvert.SerializeObject(json);
        }
    }
}

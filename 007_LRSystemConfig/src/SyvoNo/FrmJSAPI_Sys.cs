/*
 * Bridge methods called with a list of string arguments, each returning a JSON envelope whose
 * "method" names a script callback and whose "data" holds a second, separately serialized JSON
 * object, so callers must parse twice. Operation logs are downloaded from the server one calendar
 * month at a time, saved into the local log store through Log, and then searched locally. Several
 * exporters write JSON rows to an .xlsx file through NPOIHelper after a save dialog is shown on
 * the UI thread via fm.Invoke. Invite counts travel as one site setting string, permissions are
 * bit tests on PeldaRio flags, and IP-address edits are packed into positional arrays for
 * AddressDoval.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.SQLite;
using System.Web;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace LRSystemConfig
{
    partial class FrmJSAPI_Sys
    {
        #region 环境设置
        /// <summary>
        /// 操作日志
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetLog(List<string> args)
        {
            // Every exit path, including the early failure returns, puts "GetUse_logCallBack" in
            // "method" and the serialized data1 in "data", so the script side always gets the same
            // callback.
            JObject ret = new JObject();
            JObject retjs = new JObject();
            
            JArray data = new JArray();
            JObject data1 = new JObject();
            Log log = new Log();
            string errormsg = "";
            string currentid = string.Empty;
            // The first three characters of SITEID are dropped before sending, so "abc123" becomes
            // "123"; an empty SITEID leaves currentid empty.
            if (PeldaRio.SITEID != "") currentid = ((string)PeldaRio.SITEID).Remove(0, 3);
          
            // Declared outside the try so the finally block can close the response stream even
            // when a return happens inside the loop.
            StreamReader res = null;
            // Written as the third request line; it also decides whether the two tick values are
            // sent and is part of the "oact ok" status checked later.
            string kind = "oact";
            try
            {
                JObject stores = JObject.Parse(args[1].ToString());
                // The check below treats DateTime.MinValue as a date that could not be parsed, and
                // either bad date ends the call with success "false".
                DateTime dtBegin = CheckData.Check_DateTime(stores["dtBegin"].ToString());
                DateTime dtEnd = CheckData.Check_DateTime(stores["dtEnd"].ToString());
                if (dtBegin == DateTime.MinValue || dtEnd == DateTime.MinValue)
                {
                    data1.Add("success", "false");
                    ret.Add("method", "GetUse_logCallBack");
                    ret.Add("data", JsonConvert.SerializeObject(data1));

                    return JsonConvert.SerializeObject(ret); 
                }

                string resp = null;
                // Runs once for each calendar month from dtBegin's month through dtEnd's month. A
                // begin in month 3 and an end in month 5 fetch months 3, 4 and 5. The second
                // condition lets a begin day later than the end day in the same month (day 20
                // against day 10) still fetch that month. After the first pass dtBegin is always
                // day 1, so the first condition alone ends the loop.
                while (dtBegin <= dtEnd || (dtBegin.Year == dtEnd.Year && dtBegin.Month <= dtEnd.Month))
                {
                    // Snapping to day 1 keys each request by month start; its Ticks value is sent
                    // to the server and used for GetDownTicks and updatelogintick.
                    dtBegin = new DateTime(dtBegin.Year, dtBegin.Month, 1);
                    {
                        HttpHandler httpHandler = null;
                        if (httpHandler == null)
                        {
                            // A fresh handler is built for each month with a 180 timeout, PostMode
                            // 2 and keep-alive.
                            httpHandler = new HttpHandler();
                            httpHandler.Timeout = 180;
                            httpHandler.PostMode = 2;
                            httpHandler.KeepAlive = true;
                        }
                        else
                        {
                            httpHandler.AddPostKey("RESET", string.Empty);
                        }
                        // The request body is newline-separated text built in memory, then
                        // compressed and attached as the post file field "d".
                        using (MemoryStream request = new MemoryStream())
                        {
                            using (StreamWriter n = new StreamWriter(request))
                            {
                                // The line order is encrypted site id, encrypted month-start
                                // ticks, kind, two tick values, then the serial number; the server
                                // reads it by position.
                                n.WriteLine(TorvoNo.Encrypt(currentid, SystemPara.EncryptKey));
                                n.WriteLine(TorvoNo.Encrypt(dtBegin.Ticks.ToString(), SystemPara.EncryptKey));
                                n.WriteLine(kind);
                                // Gets the stored tick values for this month; null ends the whole
                                // call with success "false", while months already saved stay in
                                // the local store.
                                object[] tick = Log.GetDownTicks(dtBegin);
                                if (tick == null)
                                {
                                    data1.Add("success", "false");
                                    ret.Add("method", "GetUse_logCallBack");
                                    ret.Add("data", JsonConvert.SerializeObject(data1));
                                    return JsonConvert.SerializeObject(ret); 
                                }
                                if (kind == "oact")
                                {
                                    // Element 6 is written before element 5; the server reads the
                                    // two by position.
                                    n.WriteLine(tick[6]);
                                    n.WriteLine(tick[5]);
                                }
                                n.WriteLine(PeldaRio.SN);
                                // Flushing pushes the writer's buffered text into request before
                                // it is compressed; without it the compressed body could be short
                                // or empty.
                                n.Flush();
                                MemoryStream ms = new MemoryStream();
                                ZipClass.CompressStream(request, ms);
                                httpHandler.AddPostZipFile("d", ms);
                            }
                        }
                        // The CdnQuery() suffix is appended to this address for the request.
                        string url = PeldaRio.SWT_SERVER_HOST + "oc/LoadActList1.aspx";

                        res = httpHandler.GetUrlStream(url + CommonClass.CdnQuery());
                        // A transport error stops the month loop and returns success "false".
                        if (httpHandler.Error)
                        {
                            data1.Add("success", "false");
                            ret.Add("method", "GetUse_logCallBack");
                            ret.Add("data", JsonConvert.SerializeObject(data1));
                            return JsonConvert.SerializeObject(ret); 
                        }

                        // The response header "r" carries the status text; a missing or empty
                        // value is a failure.
                        resp = httpHandler.Headers["r"];
                        if (string.IsNullOrEmpty(resp))
                        {
                            data1.Add("success", "false");
                            ret.Add("method", "GetUse_logCallBack");
                            ret.Add("data", JsonConvert.SerializeObject(data1));
                            return JsonConvert.SerializeObject(ret); 
                        }
                        // Any status ending in " ok" or " finished" is accepted; every other
                        // status stops the loop with success "false".
                        if (resp.EndsWith(" ok") || resp.EndsWith(" finished"))
                        {
                            // An empty decompressed body is skipped, so nothing is saved for that
                            // month.
                            MemoryStream buffer = httpHandler.jieya_Stream(res, false);
                            if (buffer.Length > 0)
                            {
                                Log.savelogin(buffer);
                                // Only the exact status "oact ok" stores new tick values for the
                                // month, taken from the response headers "l" (int) and "d" (long).
                                if (resp == "oact ok")
                                {
                                    Log.updatelogintick(dtBegin, new object[]{
                                    CheckData.Check_Int(httpHandler.Headers["l"]), 
                                    CheckData.Check_Long(httpHandler.Headers["d"]) });
                                }
                            }
                        }
                        else
                        {
                            data1.Add("success", "false");
                            ret.Add("method", "GetUse_logCallBack");
                            ret.Add("data", JsonConvert.SerializeObject(data1));
                            return JsonConvert.SerializeObject(ret); 
                        }
                    }
                    // Because dtBegin is day 1, AddMonths never has to clamp a day, so each pass
                    // lands on the next month start.
                    dtBegin = dtBegin.AddMonths(1);
                }

                // The original dates are parsed again because the loop has moved dtBegin; the
                // local search uses the requested range plus the type, operatorname and loginip
                // filters, and its result becomes the returned data.
                DateTime dt1 = CheckData.Check_DateTime(stores["dtBegin"].ToString());
                DateTime dt2 = CheckData.Check_DateTime(stores["dtEnd"].ToString());
                data1 = Log.SearchLocal(dt1, dt2, stores["type"].ToString(), stores["operatorname"].ToString(), stores["loginip"].ToString());
                
            }
            catch (Exception ex)
            {
                // The exception is written to the debug log and the callback still goes out, with
                // data1 as it stood (empty unless a filled result had already been assigned).
                errormsg = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysGetLog:" + ex.ToString());
            }
            finally
            {
                // Also runs after the early returns inside the try; it closes the stream from the
                // last request made.
                if (res != null)
                {
                    res.Close();
                }
            }
            ret.Add("method", "GetUse_logCallBack");

            ret.Add("data", JsonConvert.SerializeObject(data1));
            return JsonConvert.SerializeObject(ret);
        }
        /// <summary>
        /// 操作日志导出
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysLogExport(List<string> args , frmMain fm)
        {
            // args[1] is a JSON array of row objects, args[2] the column titles, and
            // args[3]/args[4] the start and end times, used only for the default file name.
            string strStrTime = "";
            string strEndTime = "";
            // These parses happen before the try block, so malformed JSON or too few arguments
            // throw to the caller instead of returning a callback.
            JArray datalist = JArray.Parse(args[1]);
            JArray title = JArray.Parse(args[2]);
            strStrTime=args[3];
            strEndTime=args[4];
            NPOIHelper npoiHelper = new NPOIHelper();
            JObject ret = new JObject();
            JObject data = new JObject();
            bool success = false;
            string errormsg = "";
            try
            {
                string fileName = "";
                // The dialog must run on the UI thread; Invoke blocks until it closes, so fileName
                // is set before the check below reads it.
                fm.Invoke(new Action(() =>
                {
                    System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                    sfd.RestoreDirectory = true;
                    sfd.Filter = "Excel文件(*.xlsx)|*.xlsx";
                    string logfilename = "";
                    if (strStrTime != "")
                    {
                        // Colons are not allowed in Windows file names, so "08:30" and "17:45"
                        // give the default name "08-30~17-45".
                        logfilename = strStrTime.Replace(":", "-");
                    }
                    if (strEndTime != "")
                    {
                        logfilename += "~" + strEndTime.Replace(":", "-");
                    }
                    sfd.FileName = logfilename;

                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        fileName = sfd.FileName;
                    }
                }));
                // A cancelled dialog leaves fileName empty; nothing is written and the callback
                // returns success false with an empty errormsg.
                if (!string.IsNullOrEmpty(fileName))
                {
                    npoiHelper.SaveFile = fileName;

                    int i1 = 0;
                    // Row 0 holds the titles, one column each, in array order.
                    for (int j = 0; j < title.Count; j++)
                    {
                        npoiHelper.WriteToCell("sheet1", 0, i1, title[j].ToString());
                        i1++;
                    }
                    // Each row object goes to row i+1, below the header, with columns in the
                    // object's own property order and not matched to the titles, so rows must list
                    // their fields in title order.
                    for (int i = 0; i < datalist.Count; i++)
                    {
                        i1 = 0;
                        foreach (KeyValuePair<string, JToken> colum in JObject.Parse(datalist[i].ToString()))
                        {
                            npoiHelper.WriteToCell("sheet1", i + 1, i1, colum.Value.ToString());
                            i1++;
                        }
                    }

                    // Column width 17 is set for the one sheet used here.
                    npoiHelper.SetDefaultColumnWidth("sheet1", 17);
                    // A failed save is only written to the debug log; success stays false and
                    // errormsg stays empty because this inner catch does not set it.
                    try
                    {
                       npoiHelper.SaveAsFile();
                        success = true;
                    }
                    catch (Exception e)
                    {
                        MyDeBug.debug("操作日志导出：" + e.ToString());
                    }
                   
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetEngine:" + ex.ToString());
            }
            finally
            {
                
            }
            // success is a JSON boolean here, while the invite and permission methods send the
            // strings "true"/"false".
            data.Add("success",success);
            data.Add("errormsg", errormsg);
            ret.Add("method", "SysLogExportCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret); 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysLogExports(List<string> args, frmMain fm)
        {
            // Only args[1], the title array, is read; no data rows are written and the default
            // file name is fixed.
            JArray title = JArray.Parse(args[1]);
            NPOIHelper npoiHelper = new NPOIHelper();
            JObject ret = new JObject();
            JObject data = new JObject();
            bool success = false;
            string errormsg = "";
            try
            {
                string fileName = "";
                fm.Invoke(new Action(() =>
                {
                    System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                    sfd.RestoreDirectory = true;
                    sfd.Filter = "Excel文件(*.xlsx)|*.xlsx";
                    string logfilename = "登录日志";
                   
                    sfd.FileName = logfilename;

                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        fileName = sfd.FileName;
                    }
                }));
                if (!string.IsNullOrEmpty(fileName))
                {
                    npoiHelper.SaveFile = fileName;

                    int i1 = 0;
                    for (int j = 0; j < title.Count; j++)
                    {
                        // i1 is reset to 0 before each write, so title j lands in row j, column 0
                        // and the titles run down the first column.
                        i1=0;
                        npoiHelper.WriteToCell("sheet1",j, i1, title[j].ToString());
                        i1++;
                    }

                    npoiHelper.SetDefaultColumnWidth("sheet1", 17);
                    try
                    {
                        npoiHelper.SaveAsFile();
                        success = true;
                    }
                    catch (Exception e)
                    {
                        MyDeBug.debug("操作日志导出：" + e.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetEngine:" + ex.ToString());
            }
            finally
            {

            }
            data.Add("success", success);
            data.Add("errormsg", errormsg);
            // Uses the same callback name as SysLogExport, so the script side handles both results
            // the same way.
            ret.Add("method", "SysLogExportCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetLogdengluExport(List<string> args, frmMain fm)
        {
            string strStrTime = "";
            string strEndTime = "";
            NPOIHelper npoiHelper = new NPOIHelper();
            JObject ret = new JObject();
            JObject data = new JObject();
            bool success = false;
            string errormsg = "";
            try
            {
                string fileName = "";
                // Parsing here sits inside the try, so bad input yields a callback whose errormsg
                // holds the exception message.
                JArray datalist = JArray.Parse(args[1]);
                JArray title = JArray.Parse(args[2]);
                strStrTime = args[3];
                strEndTime = args[4];
                fm.Invoke(new Action(() =>
                {
                    System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                    sfd.RestoreDirectory = true;
                    sfd.Filter = "Excel文件(*.xlsx)|*.xlsx";
                    string logfilename = "";
                    if (strStrTime != "")
                    {
                        logfilename = strStrTime.Replace(":", "-");
                    }
                    if (strEndTime != "")
                    {
                        logfilename += "~" + strEndTime.Replace(":", "-");
                    }
                    sfd.FileName = logfilename;

                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        fileName = sfd.FileName;
                    }
                }));
                if (!string.IsNullOrEmpty(fileName))
                {
                    npoiHelper.SaveFile = fileName;

                    // mou is the current sheet number starting at 1; chishu counts data rows
                    // written to that sheet and sets the next row index.
                    int mou=1;
                    int chishu = 0;
                    int i2 = 0;
                    for (int j = 0; j < title.Count; j++)
                    {
                       
                        npoiHelper.WriteToCell("sheet" + mou.ToString(), 0, i2, title[j].ToString());
                        i2++;
                    }
                    for (int i = 0; i < datalist.Count; i++)
                    {
                        // After 59999 data rows a new sheet is started with its own header row.
                        // For 120000 rows: the 1st sheet gets rows 1 to 59999, the 2nd the next
                        // 59999, and the 3rd the last 2, each below a header at row 0.
                        if (chishu % 59999 == 0 && chishu != 0)
                        {
                            mou++;
                            int col = 0;
                            chishu = 0;
                            for (int j = 0; j < title.Count; j++)
                            {

                                npoiHelper.WriteToCell("sheet" + mou.ToString(), 0, col, title[j].ToString());
                                col++;
                            }
                        }
                        i2 = 0;
                        foreach (KeyValuePair<string, JToken> colum in JObject.Parse(datalist[i].ToString()))
                        {
                            // chishu + 1 keeps data under the header, so the highest row index on
                            // a full sheet is 59999.
                            npoiHelper.WriteToCell("sheet" + mou.ToString(), chishu + 1, i2, colum.Value.ToString());
                            i2++;
                        }
                        chishu++;
                        // Sets the column width for the current sheet, so every sheet that gets
                        // data rows has width 17.
                        npoiHelper.SetDefaultColumnWidth("sheet" + mou.ToString(), 17);
                    }

                    try
                    {
                        npoiHelper.SaveAsFile();
                        success = true;
                    }
                    catch (Exception e)
                    {
                        MyDeBug.debug("操作日志导出：" + e.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetEngine:" + ex.ToString());
            }
            finally
            {

            }
            data.Add("success", success);
            data.Add("errormsg", errormsg);
            ret.Add("method", "SysLogExportCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);
        }

        #endregion

        #region //员工邀请码
        /// <summary>
        /// 获取邀请码数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetInviteCount(List<string> args)
        {
            JObject ret = new JObject();
            JObject data = new JObject();
            JObject invitcount = new JObject();
            string success = "false";
            string errormsg = "";
            string currentId = string.Empty;
            // The same three-character prefix is removed from SITEID as in the log download.
            if (PeldaRio.SITEID != "") currentId = ((string)PeldaRio.SITEID).Remove(0, 3);
            // Posted with an empty value to request this setting; the server returns it in a
            // response header with the same name.
            string settingName = "opm_operatorinvitecount_share"; //邀请码
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = true;
                httpHandler.AddPostKey("sn", PeldaRio.SN);
                httpHandler.AddPostKey(settingName, string.Empty);
                // siteid and act=load are added after the CdnQuery() suffix; act=load reads the
                // setting, while the save method uses act=save.
                httpHandler.GetUrl(PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting.aspx" + CommonClass.CdnQuery() + "siteid=" + currentId + "&act=load");
                if (httpHandler.Error)
                {
                    errormsg = httpHandler.ErrorMsg;
                }
                else
                {
                    string resp = httpHandler.Headers["r"];
                    // Only the exact status "load ok" is processed; any other status text is
                    // returned as errormsg with success "false".
                    if (resp == "load ok")
                    {
                        string settingsValue = "";
                        // Looks for an exact, case-sensitive header key match and URL-decodes it;
                        // if none matches, settingsValue stays empty, no entries are parsed and
                        // every operator gets zeros.
                        foreach (string key in httpHandler.Headers.AllKeys)
                        {
                            if (settingName.Equals(key))
                            {
                                settingsValue = HttpUtility.UrlDecode(httpHandler.Headers[key]);
                                break;
                            }
                        }
                         
                        // With PeldaRio.OPERATORS empty the setting is not used and the fixed
                        // no-data message is returned with success "false".
                        if (!string.IsNullOrEmpty(PeldaRio.OPERATORS))
                        {
                            // The setting is comma-separated entries, each space-separated as
                            // encoded name, yq and an optional dh. "op1 5 2,op2 3" maps op1 to
                            // "5,2" and op2 to "3".
                            string[] spvstrs = settingsValue.Split(',');
                            Hashtable hst = new Hashtable();
                            foreach (string item in spvstrs)
                            {
                                // Entries with a single token are skipped, tokens past the third
                                // are ignored, and a repeated name makes Hashtable.Add throw,
                                // which ends in the catch.
                                string[] keyValues = item.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                if (keyValues.Length > 1)
                                {
                                    if (keyValues.Length > 2)
                                    {
                                        hst.Add(HttpUtility.UrlDecode(keyValues[0]), keyValues[1] + "," + keyValues[2]);
                                    }
                                    else
                                    {
                                        hst.Add(HttpUtility.UrlDecode(keyValues[0]), keyValues[1]);
                                    }
                                }
                            }

                           
                            // The local operator list drives the output: each operator gets an
                            // entry keyed by name, and names present only in the setting are
                            // dropped.
                            SettingsManage sys = new SettingsManage();
                            OperatorsDS_Ext operator_Ds = null;
                            operator_Ds = sys.GetOperators();						
                            if (operator_Ds != null && operator_Ds.Operators != null)
                            {
                                // An empty filter string selects every row of the Operators table.
                                DataRow[] drs = operator_Ds.Operators.Select("");
                                foreach (DataRow dr in drs)
                                {
                                    JObject datas = new JObject();
                                    string c_key = dr["name"].ToString();
                                    datas.Add("name", c_key);
                                    // Stored "yq,dh" is split again; a stored single value gives
                                    // dh "0", and an operator missing from the setting gets "0"
                                    // for both.
                                    if (hst.ContainsKey(c_key))
                                    {
                                        string value = hst[c_key].ToString();
                                        string[] strs = value.Split(',');
                                        if (strs.Length > 1)
                                        {
                                            datas.Add("yq", strs[0]);
                                            datas.Add("dh", strs[1]);
                                        }
                                        else
                                        {
                                            datas.Add("yq", strs[0]);
                                            datas.Add("dh", "0");
                                        } 
                                    }
                                    else
                                    {
                                        datas.Add("yq", "0");
                                        datas.Add("dh", "0");
                                    }
                                    // A duplicate operator name makes JObject.Add throw, sending
                                    // the call to the catch with the exception text.
                                    invitcount.Add(c_key, datas);
                                }
                            }
                            // Set even when no operator data set was returned, in which case
                            // invitcount is an empty object.
                            success = "true";
                        }
                        else
                        {
                            errormsg = "没有获取到数据";
                        }
                    }
                    else
                    {
                        errormsg = resp;
                    }
                }
            }
            catch (Exception ex)
            {
                // Here errormsg carries the full exception text, stack trace included, not just
                // the message.
                errormsg = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-SysGetInviteCount:" + ex.ToString());
            }
            data.Add("success", success);
            data.Add("errormsg", errormsg);
            data.Add("invitcount", invitcount);
            ret.Add("method", "SysGetInviteCountCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);
        }
        /// <summary>
        /// 设置邀请码数据
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetInviteCount(List<string> args)
        {
            JObject ret = new JObject();
            JObject data = new JObject();
            string success = "false";
            string errormsg = "";
            string currentId = string.Empty;
            try
            {
                // args[1] holds an "invitcount" object whose values each have name, yq and dh; the
                // object keys are ignored and the name comes from each value.
                JObject arg2 = JObject.Parse(args[1]);
                JObject hst = JObject.Parse(arg2["invitcount"].ToString());
                if (PeldaRio.SITEID != "") currentId = ((string)PeldaRio.SITEID).Remove(0, 3);
                string sValue;
                StringBuilder sb = new StringBuilder();
                char spl = ' ';
                // Builds the format the load method parses, one "name yq dh" entry per operator.
                // Names are URL-encoded so commas and spaces inside them cannot split entries:
                // name "a,b" with yq 5 and dh 2 becomes "a%2cb 5 2".
                foreach (KeyValuePair<string,JToken> jpair in hst)
                {
                    sb.Append(HttpUtility.UrlEncode(jpair.Value["name"].ToString()) + spl.ToString() + jpair.Value["yq"].ToString()
                        + spl.ToString() + jpair.Value["dh"].ToString());
                    sb.Append(",");
                }
                // Removes the trailing comma; an empty invitcount object posts an empty value.
                sValue = sb.ToString().TrimEnd(new char[] { ',' });
                
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = true;
                httpHandler.AddPostKey("sn", PeldaRio.SN);
                httpHandler.AddPostKey("opm_operatorinvitecount_share", sValue);
                httpHandler.GetUrl(PeldaRio.SWT_SERVER_HOST + "oc/SiteSetting.aspx" + CommonClass.CdnQuery() + "siteid=" + currentId + "&act=save");
                if (httpHandler.Error)
                {
                    errormsg = httpHandler.ErrorMsg;
                }
                else
                {
                    string resp = httpHandler.Headers["r"];
                    // Only the exact status "ok" counts as saved; any other reply returns a fixed
                    // retry message.
                    if (resp == "ok")
                    {
                        success = "true";
                    }
                    else
                    {
                        errormsg = "操作失败，请重试。如果多次重试仍出现此提示，请联系服务商！";
                    }
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-SysSetInviteCount:" + ex.ToString());
            }
            data.Add("success", success);
            data.Add("errormsg", errormsg);
            ret.Add("method", "SysSetInviteCountCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);
        }
        #endregion

        #region 权限判断
        /// <summary>
        /// 权限判断SitePurview--系统管理员
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strSitepv"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetPermissionone(List<string> args, SitePurview strSitepv)
        {
            JObject ret = new JObject();
            JObject data = new JObject();
            string errormsg = "";
            string success = "false";
            string strPermission = "false";
            try
            {
                // The enum value is cast to long and ANDed with the site purview flags; any shared
                // bit grants permission. success is "true" whether or not permission is granted.
                if ((PeldaRio.SITEPV& (long)strSitepv)  > 0)
                {
                    strPermission = "true";
                }
                success = "true";
            }
            catch (Exception ex)
            {
                errormsg = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-SysGetPermissionone:" + ex.ToString());
            }
            // SITEID is returned unchanged, prefix included, unlike the trimmed id sent to the
            // server.
            data.Add("sid", (string)PeldaRio.SITEID);
            data.Add("permission", strPermission);
            data.Add("success", success);
            data.Add("errormsg", errormsg);
            ret.Add("method", "SysGetPermissionOneCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);
        }
        /// <summary>
        /// 权限判断类型两个
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strSitepv1"></param>
        /// <param name="strSitepv2"></param>
        /// <param name="strSitepv3"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetPermissiontwo(List<string> args, SitePurview strSitepv1, operatorkind strSitepv2, operatorkind strSitepv3)
        {
            JObject ret = new JObject();
            JObject data = new JObject();
            string errormsg = "";
            string success = "false";
            string strPermission = "false";
            try
            {
                // Needs a site purview bit from strSitepv1 and an operator purview bit from
                // strSitepv3 or strSitepv2; the site bit alone is not enough.
                if ((PeldaRio.SITEPV & (long)strSitepv1) > 0
                    && ((PeldaRio.OPERATOR_PURVIEW & (long)strSitepv3) > 0
                    || (PeldaRio.OPERATOR_PURVIEW & (long)strSitepv2) != 0))
                {
                    strPermission = "true";
                }
                 success = "true";
            }
            catch (Exception ex)
            {
                errormsg = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-SysGetPermissiontwo:" + ex.ToString());
            }
            data.Add("permission", strPermission);
            data.Add("success", success);
            data.Add("errormsg", errormsg);
            ret.Add("method", "SysGetPermissionTwoCallBack");
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);
        }
        #endregion

        #region //获取本地配置地址
        /// <summary>
        /// Reads the operation type from args[1] and, for add, edit, del and load, packs the fields
        /// into an object array for AddressDoval, whose result becomes the returned data; the
        /// callback name is then chosen from the type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetConfigAddress(List<string> args, frmMain fm)
        {
            JObject ret = new JObject();
            JObject data = new JObject();
            string errormsg = "";
            string type = "";
            try
            {
                object[] objs1 = new object[] { };
                // "type", "language" and "tbSearch" are read for every type, so a missing key
                // throws and the call returns only errormsg.
                JObject objson = JObject.Parse(args[1]);

                type = objson["type"].ToString(); //操作类别
                string la = objson["language"].ToString(); //(4*)后2位
                string searchNr = objson["tbSearch"].ToString(); //搜索内容
                //增加
                if (type == "add")
                {
                    // Add sends five values in this order: start ip, end ip, the two location
                    // fields and the language value.
                    objs1 = new object[]
                    {
                       objson["ip3"].ToString(), //开始ip
                       objson["ip4"].ToString(), //结束ip
                       objson["ipfrom1"].ToString(), //省市
                       objson["ipfrom2"].ToString(), //地区
                       objson["lng"].ToString(),  //区分入库语言(*3)
                    };
                }
                //编辑
                if (type == "edit")
                {
                    // Edit puts the id first and adds state before the language value, so its
                    // array has seven items.
                    objs1 = new object[]
                    {
                       objson["id"].ToString(),        //id
                       objson["ip3"].ToString(), //开始ip
                       objson["ip4"].ToString(), //结束ip
                       objson["ipfrom1"].ToString(), //省市
                       objson["ipfrom2"].ToString(), //地区
                       objson["state"].ToString(),   /*2-本地,3-用户导入*/
                       objson["lng"].ToString(),  //区分入库语言(*3)
                    };
                }
                //删除
                if (type == "del")
                {
                    objs1 = new object[]
                    {
                        objson["id"].ToString(), //id
                        objson["state"].ToString()   /*2-本地,3-用户导入*/
                    };
                }
                //导出
                if (type == "export")
                {
                    // Export only shows the save dialog on the UI thread; objs1 stays empty, so
                    // AddressDoval is not called for it.
                    string foldPath = "";
                    fm.Invoke(new Action(() =>
                    {
                        System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                        sfd.RestoreDirectory = true;
                        sfd.Filter = "Excel文件(*.xlsx)|*.xlsx";
                        sfd.FileName = "IP数据库导出";
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            foldPath = sfd.FileName;
                        }
                    }));
                }
                //查询
                if (type == "load")
                {
                    // Single quotes are doubled so each value stays inside its quoted literal in
                    // the WHERE text built below.
                    string safeLa = la.Replace("'", "''");
                    string safeSearch = searchNr.Replace("'", "''");
                     // With language "xx" and search "1.2" the clause is "lng='xx'" plus an AND
                     // group matching "%1.2%" with LIKE on ip3, ip4, ipfrom1 or ipfrom2; an empty
                     // search leaves only the language test.
                     string where = string.Empty;
                    where = "lng='" + safeLa + "' ";
                    //搜索参数
                    if (searchNr != "")
                    {
                         where = where + " AND (ip3 LIKE '%" + safeSearch + "%' OR ip4 LIKE '%" + safeSearch + "%' OR " + " ipfrom1 LIKE '%" + safeSearch + "%' OR ipfrom2 LIKE '%" + safeSearch + "%') ";
                    }

                    // Load passes the current page, total row count, the built WHERE text and a
                    // descending id ORDER BY clause.
                    objs1 = new object[]
                    {
                        objson["dpage"].ToString(),      //当前页数
                        objson["zrows"].ToString(),      //总条数
                        where,//(条件)
                        " ORDER BY id DESC " ,      //排序字段

                    };
                }
                // Only add, edit, del and load fill objs1, so export and unknown types skip
                // AddressDoval and return just errormsg.
                if(objs1.Length > 0)
                {
                data = AddressDoval(type,la,searchNr,objs1);
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-SysGetConfigAddress:" + ex.ToString());
            }
            // errormsg is added after AddressDoval's result, and a type outside the five known
            // ones leaves the envelope without a "method" key.
            data.Add("errormsg", errormsg);
            if (type == "load")
            {
                ret.Add("method", "SysConfigAddressCallBack");
            }
            else if (type == "add")
            {
                ret.Add("method", "SysConfigAddressAddCallBack");
            }
            else if (type == "edit")
            {
                ret.Add("method", "SysConfigAddressEditCallBack");
            }
            else if (type == "del")
            {
                ret.Add("method", "SysConfigAddressDelCallBack");
            }
            else if (type == "export")
            {
                ret.Add("method", "SysConfigAddressExportCallBack");
            }
            ret.Add("data", JsonConvert.SerializeObject(data));
            return JsonConvert.SerializeObject(ret);

        }
        #endregion
    }
}

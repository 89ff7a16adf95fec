/*
 * Partial-class handlers answer JSON requests from a script client: each takes a string list whose
 * second item, when read, is a JSON payload, and most return a JSON envelope naming a client
 * callback in "method" with a second serialized JSON object in "data". The department handlers
 * edit rows of the shared Serverkind table in SystemPara.operatorsDS_Ext in memory and return
 * null. SysGetDistribution loads distribution settings and an operator DataSet from the server and
 * keeps that DataSet in datavalue. SysSetDistribution writes the client's edits into that DataSet,
 * so a load must come before a save. The engine handlers load and save one keyword setting as
 * delimited text, and the export handler builds a phone-field list on the UI thread before writing
 * a spreadsheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    internal partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// 修改部门
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysUpddepartment(List<string> args)
        {
            JObject jo = new JObject();
            JObject jotb = new JObject();
            try
            {
                // Only args[1] is read, as a JSON object with id, name and lng. A missing key
                // makes ToString run on null, and the resulting exception is logged and turned
                // into a null return.
                JObject obj = JObject.Parse(args[1].ToString());
                string id = obj["id"].ToString();
                string name = obj["name"].ToString();
                string lng = obj["lng"].ToString();                
                // Rows.Find searches on the table's primary key. If no row has this id it returns
                // null, so the next assignment throws and ends in the catch block.
                DataRow rowSs = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Rows.Find(id);
                // The edit changes only the shared in-memory row. This method makes no network
                // call itself.
                rowSs["name"] = name;
                rowSs["lng"] = lng;               
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysUpddepartment" + ex.Message);
                return null;
            }        
            // Success and failure both return null, so a caller cannot tell them apart from the
            // result. A failure shows only in the debug log.
            return null;
        }
        /// <summary>
        /// 修改部门
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysUpdmaxocount(List<string> args)
        {
            JObject jo = new JObject();
            JObject jotb = new JObject();
            try
            {
                // args[1] carries id and maxocount. The count stays text here and is written to
                // the row as a string.
                JObject obj = JObject.Parse(args[1].ToString());
                string id = obj["id"].ToString();
                string maxocount = obj["maxocount"].ToString();             
                DataRow rowSs = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Rows.Find(id);
                // If the maxocount column has a non-string type, the text is converted when it is
                // assigned. Text that cannot be converted throws, and the catch block logs it.
                rowSs["maxocount"] = maxocount;
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_SysUpdmaxocount" + ex.Message);
                return null;
            }       
            return null;
        }
        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysDeldepartment(List<string> args)
        {
            JObject jo = new JObject();
            JObject jotb = new JObject();
            try
            {
                JObject jopara = JObject.Parse(args[1].ToString());
                string id = jopara["id"].ToString();              
                DataRow rowSs = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Rows.Find(id);
                // Delete marks the department row as deleted, or removes it at once if it was
                // added since the last AcceptChanges. The operators are cleaned up next.
                rowSs.Delete();
                // An empty filter, an empty sort and CurrentRows select every operator that is not
                // deleted, in table order.
                DataRow[] noData = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Select("", "", DataViewRowState.CurrentRows);
                foreach (DataRow row in noData)
                {
                    if (!row["Serverkind"].Equals(DBNull.Value) && row["Serverkind"].ToString() is object)
                    {
                        // An operator's Serverkind holds department ids enclosed by pipes. For
                        // example, "|3|7|" with id "3" becomes "|7|". An id that is not enclosed
                        // by pipes on both sides is not matched.
                        string strServerkind = row["Serverkind"].ToString().Replace("|" + id + "|", "|");
                        // Only rows whose text really changed are assigned. This keeps operators
                        // that never listed the department out of the modified set.
                        if (row["Serverkind"].ToString() != strServerkind)
                        {
                            row["Serverkind"] = strServerkind;
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("SystemConfig_SysDeldepartment" + ex.Message);
                return null;
            }       
            return null;
        }
        /// <summary>
        /// 获取分单设置信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetDistribution(List<string> args)
        {
            JObject jo = new JObject();
            JObject jotb = new JObject();
            // The four setting names are posted to the server with empty values and are then
            // filled from the response headers of the same name. A name missing from the headers
            // stays "".
            Hashtable HT = new Hashtable();
            HT.Add("autodistribute_order_share", "");
            HT.Add("autodistribute_kindlist_share", "");
            HT.Add("autoacceptbylastoname_share", "");
            HT.Add("invite_to_all_share", "");
            bool boolKindPurview;
            MemoryStream ms = new MemoryStream();
            string strError = string.Empty;//错误信息
            // This method sets 1 on success, 2 for an empty body, 3 when the r header is not "load
            // ok" and 4 on a transport error. An exception thrown before any of these leaves the
            // code at 0.
            int code = 0;//返回结果(0:函数未执行,1:请求成功,2:不是合法的用户账户,3:http请求错误,4:超时,-1:未知错误).
            int invitcode = 0;
            string siteID = string.Empty;
            // The first three characters of SITEID are dropped before it goes into the query. This
            // runs outside the try block, so a non-empty SITEID shorter than three characters
            // throws straight to the caller.
            if ((string)PeldaRio.SITEID != "") siteID = ((string)PeldaRio.SITEID).Remove(0, 3);
            StreamReader sr = null;
            OperatorsDS_Ext ds_Operator = new OperatorsDS_Ext();
            Type toperatorkind = typeof(operatorkind);
            JObject invitcount = new JObject();
            try
            {
                bool boolSitePurview = CommonClass.GetPurview(PeldaRio.OPERATOR_PURVIEW, (long)(operatorkind)Enum.Parse(toperatorkind, "k2")) != 0L;
                operatorkind kindPurview = (operatorkind)PeldaRio.OPERATOR_PURVIEW;
                if (!boolSitePurview && (kindPurview & operatorkind.k18) != 0)
                {
                    boolKindPurview = false;
                }
                else
                {
                    if (boolSitePurview || (kindPurview & operatorkind.k32) != 0)
                    {
                        boolKindPurview = true;
                    }
                    else
                    {
                        boolKindPurview = false;
                    }
                }

                // The request is posted with mode 2 and keep-alive, carrying sn plus the four
                // empty setting keys from HT.
                HttpHandler objHttpHandle = new HttpHandler();
                objHttpHandle.PostMode = 2;
                objHttpHandle.KeepAlive = true;
                objHttpHandle.AddPostKey("sn", (string)PeldaRio.SN);
                foreach (DictionaryEntry de in HT)
                {
                    objHttpHandle.AddPostKey((string)de.Key, de.Value == null ? "" : de.Value.ToString());
                }
                // The load request goes to oc/SetDistribute.aspx with act=load and the trimmed
                // site id in the query.
                sr = objHttpHandle.GetUrlStream((string)PeldaRio.SWT_SERVER_HOST +
                               "oc/SetDistribute.aspx" + CommonClass.CdnQuery() + "siteid=" + siteID + "&act=load");
                // A transport error returns at once with code 4. The finally block still closes
                // sr, and this path returns the envelope whatever args holds.
                if (objHttpHandle.Error)
                {
                    strError = objHttpHandle.ErrorMsg;//错误信息
                    code = 4;//返回结果(0:函数未执行,1:请求成功,2:不是合法的用户账户,3:http请求错误,4:超时,-1:未知错误).
                    jotb.Add("code", code);
                    jotb.Add("strError", strError);
                    jo.Add("method", "SelfGetFriendNameCallBack");
                    jo.Add("data", JsonConvert.SerializeObject(jotb));
                    return JsonConvert.SerializeObject(jo);
                }

                // The server reports the outcome in the response header r. The body is read only
                // when that header is "load ok".
                string strReturn = objHttpHandle.Headers["r"];
                switch (strReturn)
                {
                    case "load ok":
                        foreach (string key in objHttpHandle.Headers.AllKeys)
                        {
                            // Header values are URL-decoded. Only headers whose names are already
                            // keys of HT are copied, and all other headers are ignored.
                            if (HT.ContainsKey(key)) HT[key] = HttpUtility.UrlDecode(objHttpHandle.Headers[key]);
                        }
                        // The response stream is turned into a MemoryStream that holds the XML
                        // read below. An empty result gives code 2.
                        ms = objHttpHandle.jieya_Stream(sr, false);
                        if (ms.Length > 0)
                        {
                            ds_Operator.ReadXml(ms);
                            ms.Close();
                            // AcceptChanges marks every loaded row as unchanged. Because of this,
                            // the DiffGram that SysSetDistribution later writes from datavalue
                            // reflects only edits made after this load.
                            ds_Operator.AcceptChanges();
                            // The loaded DataSet is kept for SysSetDistribution, which finds
                            // operators in it by name and posts it back.
                            this.datavalue = ds_Operator;
                            // Operators are listed by the order column, highest first. The
                            // brackets quote the column name inside the sort expression.
                            DataRow[] contacts = ds_Operator.Operators.Select("", "[order] desc");
                            DataRow[] rowSs = ds_Operator.Serverkind.Select("", "");
                            JArray ja = new JArray();
                            JArray jaza = new JArray();
                            // Each department row becomes an object with id, name, note, lng and
                            // maxocount, collected into data1.
                            foreach (DataRow row in rowSs)
                            {
                                JObject jotbsa = new JObject();
                                jotbsa.Add("id", row["id"].ToString());
                                jotbsa.Add("name", row["name"].ToString());
                                jotbsa.Add("note", row["note"].ToString());
                                jotbsa.Add("lng", row["lng"].ToString());                              
                                jotbsa.Add("maxocount", row["maxocount"].ToString());                              
                                jaza.Add(jotbsa);
                            }
                            foreach (DataRow row in contacts)
                            {
                                JObject jotbs = new JObject();
                                jotbs.Add("id", row["id"].ToString());
                                jotbs.Add("name", row["name"].ToString());
                                jotbs.Add("password", row["password"].ToString());
                                jotbs.Add("maxline", row["maxline"].ToString());
                                jotbs.Add("friends", row["friends"].ToString());
                                jotbs.Add("Serverkind", row["Serverkind"].ToString());
                                jotbs.Add("notetick", row["notetick"].ToString());
                                jotbs.Add("smstick", row["smstick"].ToString());
                                jotbs.Add("duanxinid", row["duanxinid"].ToString());
                                jotbs.Add("telid", row["telid"].ToString());
                                jotbs.Add("friendname", row["friendname"].ToString());
                                jotbs.Add("noteduanxin", row["noteduanxin"].ToString());
                                jotbs.Add("order", row["order"].ToString());
                                // Multi-line fields are sent to the client with each CRLF replaced
                                // by "|". SysSetDistribution turns "|" back into CRLF, so a
                                // literal pipe in a value comes back as a line break.
                                jotbs.Add("areakey", row["areakey"].ToString().Replace("\r\n", "|"));
                                jotbs.Add("urlkey", row["urlkey"].ToString().Replace("\r\n", "|"));
                                jotbs.Add("areakey1", row["areakey1"].ToString().Replace("\r\n", "|"));
                                jotbs.Add("urlkey1", row["urlkey1"].ToString().Replace("\r\n", "|"));
                                jotbs.Add("iplist", row["iplist"].ToString().Replace("\r\n", "|"));
                                jotbs.Add("uploadsize", row["uploadsize"].ToString());
                                jotbs.Add("maclist", row["maclist"].ToString().Replace("\r\n", "|"));
                                jotbs.Add("quanzhong", row["quanzhong"].ToString());
                                jotbs.Add("order2", row["order2"].ToString());
                                ja.Add(jotbs);
                            }
                            JObject jotb1 = new JObject();
                            // The settings read from the headers are returned under tb, the same
                            // shape SysSetDistribution expects.
                            jotb1.Add("autodistribute_order_share", (string)HT["autodistribute_order_share"]);
                            jotb1.Add("autodistribute_kindlist_share", (string)HT["autodistribute_kindlist_share"]);
                            jotb1.Add("autoacceptbylastoname_share", (string)HT["autoacceptbylastoname_share"]);
                            jotb1.Add("invite_to_all_share", (string)HT["invite_to_all_share"]);
                            jotb.Add("tb", jotb1);
                            bool boolact23 = CommonClass.CheckSitePurview(SitePurview.k23);
                            // act32 can be true only when act23 is false, so at most one of the
                            // two flags is set.
                            bool boolact32 = (!boolact23) && (CommonClass.CheckSitePurview(SitePurview.k32));
                            // act27 needs the k27 site flag and the language "cn".
                            bool boolact27 = (CommonClass.CheckSitePurview(SitePurview.k27) && (string)PeldaRio.LNG == "cn");

                            jotb.Add("act23", boolact23);
                            jotb.Add("act32", boolact32);
                            jotb.Add("act27", boolact27);
                            jotb.Add("data", ja);
                            jotb.Add("data1", jaza);
                            jotb.Add("invitcount", invitcount);
                            jotb.Add("invitcode", invitcode);
                            // ColorCategory is split on pipes into category1. An empty string
                            // yields one empty entry.
                            string[] strCategoryTemp = ((string)PublicDataString.ColorCategory).Split('|');
                            JArray Category = new JArray();
                            for (int Category_i = 0; Category_i < strCategoryTemp.Length; Category_i++)
                            {
                                Category.Add(strCategoryTemp[Category_i]);
                            }
                            jotb.Add("category1", Category);
                            SettingsManage s = new SettingsManage();
                            jotb.Add("check", s.LRCAsyn_CustomerRecvDomain_GetData());

                            JArray array3 = new JArray();
                            code = 1;
                        }
                        else
                        {
                            code = 2;
                        }
                        break;
                    default:
                        // Any other r value goes to default and gives code 3. This includes a
                        // missing header, which reads as null.
                        code = 3;//返回结果(0:函数未执行,1:请求成功,2:不是合法的用户账户,3:http请求错误,4:超时,-1:未知错误).
                        break;
                }
            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SelfGetFriendName:" + ex.ToString());
            }
            finally
            {
                // sr is closed on every exit from the try block, including the early return for a
                // transport error.
                if (sr != null)
                {
                    sr.Close();
                }
            }
            // code and strError are added on every path that reaches here, so the client always
            // finds both keys.
            jotb.Add("code", code);
            jotb.Add("strError", strError);
            jo.Add("method", "SelfGetFriendNameCallBack");
            jo.Add("data", JsonConvert.SerializeObject(jotb));
            // With an empty args list, the load still runs and still fills datavalue, but the
            // method returns null instead of the envelope.
            if (args.Count > 0)
            {
                return JsonConvert.SerializeObject(jo);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 保存分单设置信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetDistribution(List<string> args)
        {
            bool boolSetSAVE = false;
            List<string> list_ipips = new List<string>();
            JObject jo = new JObject();
            JObject jotb = new JObject();
            string strError = string.Empty;//错误信息
            try
            {
                // args[1] holds data (an operator array), data1 (a department array) and tb (the
                // four shared settings), matching the shape that SysGetDistribution returns.
                JObject jopara = JObject.Parse(args[1].ToString());
                JArray ja = JArray.Parse(jopara["data"].ToString());
                JArray jaza = JArray.Parse(jopara["data1"].ToString());
                JObject jotbso = JObject.Parse(jopara["tb"].ToString());
                Hashtable strHT = new Hashtable();
                // A missing settings key gives null and then throws on ToString. The catch turns
                // this into success false with the exception message.
                strHT.Add("autodistribute_order_share", ((string)jotbso["autodistribute_order_share"]).ToString());
                strHT.Add("autodistribute_kindlist_share", ((string)jotbso["autodistribute_kindlist_share"]).ToString());
                strHT.Add("autoacceptbylastoname_share", ((string)jotbso["autoacceptbylastoname_share"]).ToString());
                strHT.Add("invite_to_all_share", ((string)jotbso["invite_to_all_share"]).ToString());

                // Operators are matched by name in datavalue. Entries with no matching row are
                // skipped and no rows are added, so names must match those returned by the last
                // load.
                foreach (JToken jtItems in ja)
                {
                    DataRow rowSs = ((OperatorsDS_Ext)datavalue).Operators.FindByname(((string)jtItems["name"]));
                    if (rowSs != null)
                    {
                        rowSs["id"] = CheckData.Check_Int(((string)jtItems["id"]));
                        rowSs["name"] = ((string)jtItems["name"]).ToString();
                        rowSs["password"] = ((string)jtItems["password"]).ToString();
                        rowSs["maxline"] = CheckData.Check_Int(((string)jtItems["maxline"]));
                        rowSs["friends"] = ((string)jtItems["friends"]).ToString();
                        rowSs["Serverkind"] = ((string)jtItems["Serverkind"]).ToString();
                        // An empty notetick, smstick or friendname keeps the stored value rather
                        // than clearing it.
                        if (((string)jtItems["notetick"]).ToString() != "") rowSs["notetick"] = CheckData.Check_DateTime(((string)jtItems["notetick"]).ToString());
                        if (((string)jtItems["smstick"]).ToString() != "") rowSs["smstick"] = CheckData.Check_DateTime(((string)jtItems["smstick"]).ToString());
                        rowSs["duanxinid"] = ((string)jtItems["duanxinid"]).ToString();
                        rowSs["telid"] = ((string)jtItems["telid"]).ToString();
                        if (((string)jtItems["friendname"]).ToString() != "") rowSs["friendname"] = ((string)jtItems["friendname"]).ToString();
                        // noteduanxin changes only for the exact text "False" or "True", the form
                        // that SysGetDistribution sends for a boolean. Any other text leaves it
                        // unchanged.
                        if (((string)jtItems["noteduanxin"]).ToString() != "" && ((string)jtItems["noteduanxin"]).ToString() == "False") rowSs["noteduanxin"] = false;
                        if (((string)jtItems["noteduanxin"]).ToString() != "" && ((string)jtItems["noteduanxin"]).ToString() == "True") rowSs["noteduanxin"] = true;
                        rowSs["order"] = CheckData.Check_Int(((string)jtItems["order"]));
                        // This reverses the load step: each "|" from the client becomes a CRLF
                        // before storage.
                        rowSs["areakey"] = ((string)jtItems["areakey"]).ToString().Replace("|", "\r\n");
                        rowSs["urlkey"] = ((string)jtItems["urlkey"]).ToString().Replace("|", "\r\n");
                        rowSs["areakey1"] = ((string)jtItems["areakey1"]).ToString().Replace("|", "\r\n");
                        rowSs["urlkey1"] = ((string)jtItems["urlkey1"]).ToString().Replace("|", "\r\n");
                        rowSs["iplist"] = ((string)jtItems["iplist"]).ToString().Replace("|", "\r\n");
                        rowSs["uploadsize"] = CheckData.Check_Int(((string)jtItems["uploadsize"]));
                        rowSs["maclist"] = ((string)jtItems["maclist"]).ToString().Replace("|", "\r\n");
                        rowSs["quanzhong"] = ((string)jtItems["quanzhong"]).ToString();
                        rowSs["order2"] = ((string)jtItems["order2"]).ToString();
                    }
                }

                MemoryStream ms = new MemoryStream();
                ((DataSet)datavalue).WriteXml(ms, XmlWriteMode.DiffGram);
                MemoryStream ms1 = new MemoryStream();
                ZipClass.CompressStream(ms, ms1);
                MemoryStream ss = ms1;
                HttpHandler objHttpHandle = new HttpHandler();
                objHttpHandle.PostMode = 2;
                objHttpHandle.KeepAlive = true;
                objHttpHandle.AddPostKey("sn", (string)PeldaRio.SN);
                // The compressed DiffGram is posted as the file field operator, together with sn
                // and the four settings.
                objHttpHandle.AddPostZipFile("operator", ss);
                foreach (DictionaryEntry de in strHT)
                {
                    objHttpHandle.AddPostKey((string)de.Key, de.Value == null ? "" : de.Value.ToString());
                }
                string siteID = string.Empty;
                // The site id is trimmed the same way as in the load. Here it runs inside the try
                // block, so a short SITEID ends in the catch block.
                if ((string)PeldaRio.SITEID != "") siteID = ((string)PeldaRio.SITEID).Remove(0, 3);
                objHttpHandle.GetUrl((string)PeldaRio.SWT_SERVER_HOST +
                   "oc/SetDistribute.aspx" + CommonClass.CdnQuery() + "siteid=" + siteID + "&act=save");
                string strReturn = objHttpHandle.Headers["r"];
                // Only the r header "save ok" counts as saved. Any other reply gives success false
                // with an empty strError.
                if (strReturn == "save ok")
                {
                    boolSetSAVE = true;
                }
            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetDistribution:" + ex.ToString());
            }
            // The envelope is returned on every path, with success as a boolean.
            jotb.Add("success", boolSetSAVE);
            jotb.Add("strError", strError);
            jo.Add("method", "SysSetDistributionCallBack");
            jo.Add("data", JsonConvert.SerializeObject(jotb));
            return JsonConvert.SerializeObject(jo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysGetEngine(List<string> args)
        {
            JObject jo = new JObject();

            JObject jotbs = new JObject();
            JArray consumekeywords = new JArray();
            string res = "false";
            string strError = "";
            string siteID = string.Empty;
            // The site id is trimmed outside the try block, so a non-empty SITEID shorter than
            // three characters throws to the caller.
            if ((string)PeldaRio.SITEID != "") siteID = ((string)PeldaRio.SITEID).Remove(0, 3);
            StreamReader sr = null;
            try
            {
                HttpHandler objHttpHandle = new HttpHandler();

                objHttpHandle.PostMode = 2;
                objHttpHandle.KeepAlive = true;
                objHttpHandle.AddPostKey("sn", (string)PeldaRio.SN);
                // Only the consumekeywords_share setting is requested, posted with an empty value.
                objHttpHandle.AddPostKey("consumekeywords_share", "");
                // The load request goes to oc/SiteSetting1.aspx with act=load.
                sr = objHttpHandle.GetUrlStream((string)PeldaRio.SWT_SERVER_HOST +
                                  "oc/SiteSetting1.aspx" + CommonClass.CdnQuery() + "siteid=" + siteID + "&act=load");
                if (objHttpHandle.Error)
                {
                    // A transport message stored here is replaced at the end of the try block by
                    // the r header value.
                    strError = objHttpHandle.ErrorMsg;//错误信息         
                }
                string strReturn = objHttpHandle.Headers["r"];

                if (strReturn == "load ok")
                {
                    MemoryStream ms = objHttpHandle.jieya_Stream(sr, false);
                    if (ms.Length > 0)
                    {
                        StreamReader _clsStreamReader = new StreamReader(ms);
                        string strLine;
                        string[] arrLine;
                        const char _cDeaLLimiter = ' ';
                        string strconsumekeywords_share = "";
                        // The body is read as lines of the form "key value" split on one space.
                        // Only the consumekeywords_share line is used, its value URL-decoded, and
                        // a later such line overwrites an earlier one.
                        while ((strLine = _clsStreamReader.ReadLine()) != null)
                        {
                            arrLine = strLine.Split(_cDeaLLimiter);
                            if (arrLine[0] == "consumekeywords_share")
                            {
                                strconsumekeywords_share = HttpUtility.UrlDecode(arrLine[1]);
                            }
                        }
                        // Records are separated by "|" and fields by spaces. For example, "n1 u1
                        // k1 1.5 i1 |n2 u2 k2 2 i2 " gives two records. Because SysSetEngine
                        // URL-encodes every field, spaces and pipes inside values are escaped and
                        // never split a record.
                        string[] str_one = strconsumekeywords_share.Split('|');
                        int n = 0;
                        for (int i = 0; i < str_one.Length; i++)
                        {
                            string[] str_two = str_one[i].Split(_cDeaLLimiter);
                            // A record needs at least five fields. An empty setting or a shorter
                            // fragment is skipped, and the trailing space left by SysSetEngine
                            // adds only an empty sixth field.
                            if (str_two.Length > 4)
                            {
                                JObject consumekeywords_item = new JObject();
                                // ID counts accepted records only, starting at 0, so skipped
                                // fragments leave no gaps.
                                consumekeywords_item.Add("ID", n.ToString());
                                consumekeywords_item.Add("UrlName", HttpUtility.UrlDecode(str_two[0]));
                                consumekeywords_item.Add("Url", HttpUtility.UrlDecode(str_two[1]));
                                consumekeywords_item.Add("SearchKey", HttpUtility.UrlDecode(str_two[2]));
                                // The price is parsed as a float using the current culture. A
                                // value that cannot be parsed throws, and the reply then carries
                                // success "false" with only the records added before it.
                                consumekeywords_item.Add("ConsumePrice", float.Parse(HttpUtility.UrlDecode(str_two[3])));
                                consumekeywords_item.Add("Icons", HttpUtility.UrlDecode(str_two[4]));
                                consumekeywords.Add(consumekeywords_item);
                                n++;
                            }
                        }
                        // success is the text "true" or "false", not a JSON boolean.
                        res = "true";
                    }
                }
                // errormsg therefore holds the r header text even on success, such as "load ok",
                // unless an exception occurs.
                strError = strReturn;
            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysGetOperator:" + ex.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            jotbs.Add("success", res);
            jotbs.Add("errormsg", strError);
            jotbs.Add("keyword", consumekeywords);

            jo.Add("method", "SysGetEngineCallBack");
            jo.Add("data", JsonConvert.SerializeObject(jotbs));
            return JsonConvert.SerializeObject(jo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetEngine(List<string> args)
        {
            JObject jo = new JObject();
            JObject jotb = new JObject();
            string boolSetSAVE = "false";
            string strError = "";
            string siteID = string.Empty;
            if ((string)PeldaRio.SITEID != "") siteID = ((string)PeldaRio.SITEID).Remove(0, 3);
            StreamReader sr = null;
            string pqq = "";
            try
            { 
                // Here args[1] is the keyword array itself, with each item holding UrlName, Url,
                // SearchKey, ConsumePrice and Icons.
                JArray ConsumeKeyWords = JArray.Parse(args[1]);
                for (int j = 0; j < ConsumeKeyWords.Count; j++)
                {
                    const char _cDeaLLimiter = ' ';
                    JObject temp = JObject.Parse(ConsumeKeyWords[j].ToString());
                    // Each record is its five URL-encoded fields joined by spaces and followed by
                    // " |". This is the format that SysGetEngine splits when it reads the setting.
                    pqq = pqq + HttpUtility.UrlEncode(((string)temp["UrlName"]).ToString()) + _cDeaLLimiter + HttpUtility.UrlEncode(((string)temp["Url"]).ToString()) + _cDeaLLimiter + HttpUtility.UrlEncode(((string)temp["SearchKey"]).ToString()) + _cDeaLLimiter + HttpUtility.UrlEncode(((string)temp["ConsumePrice"]).ToString()) + _cDeaLLimiter +HttpUtility.UrlEncode(((string)temp["Icons"]).ToString()) + " |";
                }
                if (pqq != "")
                {
                    // Only the last "|" is removed, so the string keeps a trailing space. An empty
                    // array posts an empty setting.
                    pqq = pqq.Substring(0, pqq.Length - 1);
                }
                HttpHandler objHttpHandle = new HttpHandler();
                objHttpHandle.PostMode = 2;
                objHttpHandle.KeepAlive = true;
                objHttpHandle.AddPostKey("sn", (string)PeldaRio.SN);
                objHttpHandle.AddPostKey("consumekeywords_share", pqq);

                // The save request goes to oc/SiteSetting.aspx with act=save.
                objHttpHandle.GetUrl((string)PeldaRio.SWT_SERVER_HOST +
                               "oc/SiteSetting.aspx" + CommonClass.CdnQuery() + "siteid=" + siteID + "&act=save");
                if (objHttpHandle.Error)
                {
                    strError = objHttpHandle.ErrorMsg;//错误信息         
                }
                string strReturn = objHttpHandle.Headers["r"];
                // Only the r header "ok" counts as saved, and success is sent as text.
                if (strReturn == "ok")
                {
                    boolSetSAVE = "true";
                }
                // As in the load, errormsg ends up as the r header text unless an exception
                // occurs.
                strError = strReturn;

            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetEngine:" + ex.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            jotb.Add("success", boolSetSAVE);
            jotb.Add("errormsg", strError);

            jo.Add("method", "SysSetEngineCallBack");
            jo.Add("data", JsonConvert.SerializeObject(jotb));
            return JsonConvert.SerializeObject(jo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetEngineImport(List<string> args, frmMain fm)
        {
            RequestContext res = new RequestContext();
            res.Items = new JArray();
            NPOIHelper poiHelper = new NPOIHelper();
            JObject jo = new JObject();
            res.obj = new JObject();//创建对象
            res.resStr = false;
            res.nase = 0;
            string strError = "";
            try
            {
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                }));
            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetEngine:" + ex.ToString());
            }
            // The reply carries success, errormsg and nase under the SysSetEngineImportCallBack
            // method.
            res.obj.Add("success", res.resStr);
            res.obj.Add("errormsg", strError);
            res.obj.Add("nase", res.nase);

            jo.Add("method", "SysSetEngineImportCallBack");
            jo.Add("data", JsonConvert.SerializeObject(res.obj));
            return JsonConvert.SerializeObject(jo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SysSetEngineExport(List<string> args, frmMain fm)
        {
            ExcelOutRES eRes = new ExcelOutRES();
            // args[1] must be a JSON array. It is parsed before the try block, so invalid JSON
            // throws to the caller.
            eRes.ja = JArray.Parse(args[1]);
            eRes.poiHelper = new NPOIHelper();
            JObject jo = new JObject();

            JObject reObj = new JObject();//创建对象
            eRes.code = 1;
            string strError = "";
            try
            {
                string foldPath = "";
                // Control.Invoke runs the delegate on the thread that owns fm and waits for it to
                // finish. An exception thrown inside is rethrown here and handled by the catch
                // below.
                fm.Invoke(new Action(() =>
                {
                    SettingsManage setting = new SettingsManage();
                    DataSet ds11 = setting.GetPhoneField();
                    JObject phonefield = new JObject();
                    // The phone fields come from the note table of the DataSet returned by
                    // GetPhoneField.
                    DataTable ds = ds11.Tables["note"];
                    JArray ja1 = new JArray();
                    for (var i = 0; i < ds.Rows.Count; i++)
                    {
                        // A field is kept only if isShow is true and Index is between 2 and 8
                        // inclusive. A null or non-numeric cell throws from the conversion.
                        if (Convert.ToBoolean(ds.Rows[i]["isShow"]) && Convert.ToInt32(ds.Rows[i]["Index"]) > 1 && Convert.ToInt32(ds.Rows[i]["Index"]) < 9)
                        {
                            JObject o = new JObject();
                            o.Add("text", ds.Rows[i]["text"].ToString());
                            o.Add("isShow", ds.Rows[i]["isShow"].ToString());
                            o.Add("Index", ds.Rows[i]["Index"].ToString());
                            ja1.Add(o);
                        }
                    }
                    phonefield.Add("note", ja1);
                    // The rows from args[1], the value false and the filtered field list under
                    // note are passed to NPOIHelper.Export.
                    eRes.poiHelper.Export(eRes.ja, false, phonefield);
                    eRes.code = 1;

                }));
            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                MyDeBug.debug("FrmJSAPI_Sys-SysSetEngine:" + ex.ToString());
            }
            finally
            {
            }
            reObj.Add("code", eRes.code);
            reObj.Add("errormsg", strError);
            jo.Add("method", "SysSetEngineExportCallBack");
            jo.Add("data", JsonConvert.SerializeObject(reObj));
            return JsonConvert.SerializeObject(jo);
        }

    }
}

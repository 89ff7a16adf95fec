/*
 * Bridges a hosted HTML page and a remote settings server for system configuration. Each public
 * method takes the page's argument list, where args[1] is usually a JSON string. Most methods
 * either return a JSON reply shaped as {"method": "<Name>CallBack", "data": {...}} or hand the
 * request to another window through SendProcessMessage. Server calls share one pattern: an
 * HttpHandler posts "sn" plus setting names, requests an .aspx page with a siteid and an act such
 * as load, save, loadparm or saveparm, and reads the outcome from the "r" response header. The
 * site id is PublicData.LrID with its first three characters removed, and all other shared state
 * comes from the static PublicData and PublicClass members.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Xml.Serialization;
using System.Web;
using System.Net.Mail;
using System.Security.Cryptography;


namespace LRSystemConfig
{
    /// <summary>
    /// Holds no fields of its own. Every method works only from its arguments and the static
    /// PublicData and PublicClass values, so an instance carries no state between calls.
    /// </summary>
    class FrmJavaScriptAPI_Sys
    {
        /// <summary>
        /// Builds the permission checklist for one operator. It walks PublicClass.Premission, a '|'
        /// separated list of "code,label" entries, and drops entries by language and site-purview
        /// rules. It tests each remaining code's operatorkind flag against the purview bitmask sent
        /// by the page. The result maps each kind's numeric value, as a string, to
        /// "order,label|checked|kCode". No try block is used, so a parse failure or a missing enum
        /// name propagates to the caller.
        /// </summary>
        public string SysGetPermission(List<string> args)
        {
            // args[1] must be a JSON object with a "purview" member. If the member is absent,
            // ep["purview"] is null and the ToString call throws before any output is built.
            JObject ep = JObject.Parse(args[1]);

            // The bitmask stays a string here and is converted by CheckData.Check_Long on each
            // pass of the loop at 136, so the same value is parsed once per surviving entry.
            string PowerPassword = ep["purview"].ToString();

            //JavaScript不认识long，转为字符（坑死人啊坑死人。）

            JObject allret = new JObject();

            // ret becomes the "data" object of the reply; allret wraps it together with the
            // callback name.
            JObject ret = new JObject();
            string resultcode = "false";
            string errormsg = "";

            // The name of the reply member that holds the checklist, which matches the enum's type
            // name.
            string key = "operatorkind";
            JObject oymesg = new JObject();
            // Empty entries are removed, so a trailing bar does no harm: "6,Edit|22,Auto|" gives
            // ["6,Edit", "22,Auto"]. Every entry kept must contain a comma, because fz2[1] is read
            // at 140.
            string[] fz1 = PublicClass.Premission.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // Cached so that each Enum.Parse in the loop can look up names in operatorkind.
            Type EnumDestType = typeof(operatorkind);
            // Numbers only the entries that survive filtering, starting at 1, so the order numbers
            // sent to the page have no gaps where codes were skipped. For example, if the second
            // of three entries is filtered out, the others get 1 and 2.
            int syx = 1;
            // The loop body is a chain of conditions whose empty branches mean "skip this entry";
            // only an entry that passes every test reaches the add at 140.
            foreach (string s in fz1)
            {
                // fz2[0] is the numeric code and fz2[1] the display label; any text after a second
                // comma is ignored.
                string[] fz2 = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Language and site filters on the raw code: 23 and 50 are kept only when Lng is
                // "cn" or "ja"; 26 is always dropped; 47, 48 and 59 need site purview k28 and Lng
                // "cn"; 51 needs BrilaDorUser and Lng "cn"; 64 is always dropped.
                if (string.Compare("23", fz2[0]) == 0 && ((PublicData.Lng != "cn") && (PublicData.Lng != "ja")))
                {

                }
                else
                    if (string.Compare("26", fz2[0]) == 0)
                    {

                    }
                    else
                        if ((string.Compare("50", fz2[0]) == 0) && ((PublicData.Lng != "cn") && (PublicData.Lng != "ja")))
                        {

                        }
                        else
                            if ((string.Compare("47", fz2[0]) == 0) && ((PublicClass.CheckSitePurview(SitePurview.k28) == false) || (PublicData.Lng != "cn")))
                            {

                            }
                            else
                                if ((string.Compare("48", fz2[0]) == 0) && ((PublicClass.CheckSitePurview(SitePurview.k28) == false) || (PublicData.Lng != "cn")))
                                {

                                }
                                else
                                    if ((string.Compare("59", fz2[0]) == 0) && ((PublicClass.CheckSitePurview(SitePurview.k28) == false) || (PublicData.Lng != "cn")))
                                    {

                                    }
                                    else
                                        if ((string.Compare("51", fz2[0]) == 0) && ((PublicData.BrilaDorUser == false) || (PublicData.Lng != "cn")))
                                        {

                                        }
                                        else
                                            if (fz2[0] != "64")
                                            {
                                                // The code is turned into an operatorkind member by
                                                // name, so code 6 becomes k6. A code with no
                                                // matching member makes Enum.Parse throw
                                                // ArgumentException, which nothing here catches. The
                                                // tests that follow drop particular kinds when a
                                                // site purview flag is off. For example, k56 is
                                                // dropped only when both k36 and k33 are off, and
                                                // k57 only when k36 is off.
                                                operatorkind strOperkind = (operatorkind)Enum.Parse(EnumDestType, ("k" + fz2[0]));
                                                //避免侮辱
                                                //如果开启了该功能，也隐藏“违规字修改”，这是一个不常用的功能
                                                if (PublicClass.simplefunction0 == "1" && (strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k6") || strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k9") || strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k19")))
                                                {
                                                }
                                                else
                                                    if (PublicClass.CheckSitePurview(SitePurview.k18) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k22"))//自动口令
                                                    {
                                                    }
                                                    else
                                                        if (PublicClass.CheckSitePurview(SitePurview.k17) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k26"))//栏目口令
                                                        {
                                                        }
                                                        else
                                                            if (PublicClass.CheckSitePurview(SitePurview.k15) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k27"))//资源下载
                                                            {
                                                            }
                                                            else
                                                                if (PublicClass.CheckSitePurview(SitePurview.k25) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k28"))//关键词提醒
                                                                {
                                                                }
                                                                else
                                                                    if (PublicClass.CheckSitePurview(SitePurview.k22) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k31"))//访问IP地区
                                                                    {
                                                                    }
                                                                    else
                                                                        if (PublicClass.CheckSitePurview(SitePurview.k22) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k52"))//访问IP地区
                                                                        {
                                                                        }
                                                                        else
                                                                            if (PublicClass.CheckSitePurview(SitePurview.k19) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k42"))//缓冲备份
                                                                            {
                                                                            }
                                                                            else
                                                                                if (PublicClass.CheckSitePurview(SitePurview.k22) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k52") && ((PublicData.Lng != "cn") && (PublicData.Lng != "big5")))//访问IP地区
                                                                                {
                                                                                }
                                                                                else
                                                                                    if ((PublicClass.CheckSitePurview(SitePurview.k36) == false) && (PublicClass.CheckSitePurview(SitePurview.k33) == false) && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k56"))
                                                                                    {
                                                                                    }
                                                                                    else
                                                                                        if (PublicClass.CheckSitePurview(SitePurview.k36) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k57"))
                                                                                        {
                                                                                        }
                                                                                        else
                                                                                            if (PublicClass.CheckSitePurview(SitePurview.k32) == false && strOperkind == (operatorkind)Enum.Parse(EnumDestType, "k58"))
                                                                                            {
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // The boxed enum is unboxed straight to long, which
                                                                                                // the language allows only when long is
                                                                                                // operatorkind's underlying type. The decimal string
                                                                                                // of that value becomes the JSON key. If two codes
                                                                                                // map to the same value, oymesg.Add throws
                                                                                                // ArgumentException on the second one.
                                                                                                string sysnum = ((long)Enum.Parse(EnumDestType, ("k" + fz2[0]))).ToString();
                                                                                                // The page's bitmask is parsed again for each entry.
                                                                                                // The AND below tests the single flag for this
                                                                                                // entry.
                                                                                                operatorkind destp = (operatorkind)CheckData.Check_Long(PowerPassword);
                                                                                                bool ismj = false;
                                                                                                // Example: with a bitmask of 6 (binary 110), a kind
                                                                                                // whose value is 4 gives 4 & 6 = 4, which is greater
                                                                                                // than 0, so it is marked checked. A kind worth 1
                                                                                                // gives 0 and stays unchecked.
                                                                                                if ((destp & (operatorkind)Enum.Parse(EnumDestType, ("k" + fz2[0]))) > 0)
                                                                                                    ismj = true;
                                                                                                // Example value for code 6 labelled "Edit" in third
                                                                                                // position with its flag set: "3,Edit|True|k6".
                                                                                                // bool.ToString yields "True" or "False" with a
                                                                                                // capital letter.
                                                                                                oymesg.Add(sysnum, syx.ToString() + "," + fz2[1] + "|" + ismj.ToString() + "|k" + fz2[0]);
                                                                                                syx += 1;
                                                                                            }
                                            }
            }


            // Success is reported unconditionally because any failure inside the loop has already
            // thrown out of the method.
            resultcode = "true";
            errormsg = "";
            ret.Add(key, oymesg);
            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);

            // The same envelope is used by every string-returning method in the class: "method"
            // names the callback and "data" carries success, errormsg and the payload.
            allret.Add("method", "SysGetPermissionCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Saves the page's operator and service-kind edits. It first downloads the current
        /// operator dataset. It then applies each page row by its rowstate ("1" add, "2" update,
        /// "3" delete) and refuses to save unless some operator still holds the k2 flag. Next it
        /// uploads the changes as a compressed DiffGram. On "save ok" it sends the logged-in
        /// operator's refreshed settings, plus the names of deleted operators, to another window
        /// through SendProcessMessage.
        /// </summary>
        public string SysSaveOperator(List<string> args)
        {
            // args[1] must hold {"data": {"operator": [...], "serverkind": [...]}}. These parses
            // happen before the try block, so malformed input throws to the caller instead of
            // being logged.
            JObject ep = JObject.Parse(args[1]);
            JObject date = JObject.Parse(ep["data"].ToString());
            JArray opert = JArray.Parse(date["operator"].ToString());
            JArray setkind = JArray.Parse(date["serverkind"].ToString());
            JObject allret = new JObject();
            //JArray列表保存要删除的人员的名字
            JArray delop = new JArray();

            string errormsg = "";
            string s1 = "false";
            // Declared outside the try block so that the finally block can close the download
            // stream on every path.
            StreamReader sr = null;
            try
            {
                // One HttpHandler serves both the load request and the later save request.
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;

                lht.AddPostKey("sn", PublicData.Sn);

                // Removes the first three characters, so an LrID of "abc123" gives "123"; an LrID
                // shorter than three characters makes Remove throw, and the catch block at 389
                // reports it.
                string siteid = PublicData.LrID.Remove(0, 3);
                // act=load returns the current operator and service-kind tables as a stream. The
                // stream is kept in sr until the finally block.
                sr = lht.GetUrlStream(PublicData.ServerUrl + "oc/OperatorTB.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=load");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string s;
                    // The server reports its outcome in the "r" header rather than in the body;
                    // any value other than "load ok" is copied into errormsg by the default
                    // branch.
                    s = lht.Headers["r"];


                    switch (s)
                    {
                        case "load ok":
                            {
                                // An empty result stream is treated as a load failure and reported
                                // through the message at 377.
                                MemoryStream m = lht.jieya_Stream(sr, false);

                                if (m.Length > 0)
                                {

                                    // The typed dataset holds an Operators table and a Serverkind
                                    // table; the edits below go into these loaded rows so that the
                                    // DiffGram written at 333 carries them.
                                    OperatorsDS_Ext odse = new OperatorsDS_Ext();

                                    // Both tables must be filled before any rowstate is applied,
                                    // because updates and deletes look up existing rows by id.
                                    odse.ReadXml(m);
                                    // Each page row carries a rowstate: "1" means a new row, "2"
                                    // an edited row and "3" a deleted row; rows with any other
                                    // state are ignored.
                                    for (int i = 0; i < opert.Count; i++)
                                    {
                                        // Every column name read below must be present in the page
                                        // object: a missing member makes the ToString call fail,
                                        // and the outer catch reports the error.
                                        if (opert[i]["rowstate"].ToString() == "1")
                                        {
                                            // Typed columns (purview, maxline, notetick, smstick,
                                            // noteduanxin, order, uploadsize) are converted only
                                            // when the page sends a non-empty string. Otherwise
                                            // they keep whatever NewRow gave them.
                                            DataRow newopera = odse.Operators.NewRow();
                                            // The id comes from the page, so the page is
                                            // responsible for choosing an id that does not clash
                                            // with a loaded row.
                                            newopera["id"] = Convert.ToInt32(opert[i]["id"]);
                                            newopera["name"] = opert[i]["name"];
                                            newopera["password"] = opert[i]["password"];
                                            if (!string.IsNullOrEmpty(opert[i]["purview"].ToString()))
                                                newopera["purview"] = Convert.ToInt64((opert[i]["purview"]));
                                            if (!string.IsNullOrEmpty(opert[i]["maxline"].ToString()))
                                                newopera["maxline"] = Convert.ToInt32(opert[i]["maxline"]);
                                            newopera["friends"] = opert[i]["friends"];
                                            newopera["serverkind"] = opert[i]["serverkind"];
                                            if (!string.IsNullOrEmpty(opert[i]["notetick"].ToString()))
                                                newopera["notetick"] = Convert.ToDateTime(opert[i]["notetick"]);
                                            if (!string.IsNullOrEmpty(opert[i]["smstick"].ToString()))
                                                newopera["smstick"] = Convert.ToDateTime(opert[i]["smstick"]);
                                            newopera["duanxinid"] = opert[i]["duanxinid"];
                                            newopera["telid"] = opert[i]["telid"];
                                            newopera["friendname"] = opert[i]["friendname"];
                                            if (!string.IsNullOrEmpty(opert[i]["noteduanxin"].ToString()))
                                                newopera["noteduanxin"] = Convert.ToBoolean(opert[i]["noteduanxin"]);
                                            newopera["html"] = opert[i]["html"];
                                            if (!string.IsNullOrEmpty(opert[i]["order"].ToString()))
                                                newopera["order"] = Convert.ToInt32(opert[i]["order"]);
                                            newopera["areakey"] = opert[i]["areakey"];
                                            newopera["urlkey"] = opert[i]["urlkey"];
                                            newopera["areakey1"] = opert[i]["areakey1"];
                                            newopera["urlkey1"] = opert[i]["urlkey1"];
                                            newopera["iplist"] = opert[i]["iplist"];
                                            if (!string.IsNullOrEmpty(opert[i]["uploadsize"].ToString()))
                                                newopera["uploadsize"] = Convert.ToInt32(opert[i]["uploadsize"]);
                                            newopera["maclist"] = opert[i]["maclist"];
                                            newopera["quanzhong"] = opert[i]["quanzhong"];
                                            newopera["order2"] = opert[i]["order2"];
                                            // The new row joins the table only here, after all its
                                            // columns are set.
                                            odse.Operators.Rows.Add(newopera);
                                        }
                                        else if (opert[i]["rowstate"].ToString() == "2")
                                        {
                                            // The row is found by a quoted id in a DataTable
                                            // filter expression. First throws
                                            // InvalidOperationException when no row matches, and
                                            // the outer catch turns that into errormsg.
                                            DataRow updateope = odse.Operators.Select("id='" + opert[i]["id"].ToString() + "'").First();
                                            if (updateope != null)
                                            {
                                                // The update copies the same columns as the add
                                                // branch, with the same rule that typed columns
                                                // change only when the page sends a non-empty value.
                                                updateope["name"] = opert[i]["name"];
                                                updateope["password"] = opert[i]["password"];
                                                if (!string.IsNullOrEmpty(opert[i]["purview"].ToString()))
                                                    updateope["purview"] = Convert.ToInt64((opert[i]["purview"]));
                                                if (!string.IsNullOrEmpty(opert[i]["maxline"].ToString()))
                                                    updateope["maxline"] = Convert.ToInt32(opert[i]["maxline"]);
                                                updateope["friends"] = opert[i]["friends"];
                                                updateope["serverkind"] = opert[i]["serverkind"];
                                                if (!string.IsNullOrEmpty(opert[i]["notetick"].ToString()))
                                                    updateope["notetick"] = Convert.ToDateTime(opert[i]["notetick"]);
                                                if (!string.IsNullOrEmpty(opert[i]["smstick"].ToString()))
                                                    updateope["smstick"] = Convert.ToDateTime(opert[i]["smstick"]);
                                                updateope["duanxinid"] = opert[i]["duanxinid"];
                                                updateope["telid"] = opert[i]["telid"];
                                                updateope["friendname"] = opert[i]["friendname"];
                                                if (!string.IsNullOrEmpty(opert[i]["noteduanxin"].ToString()))
                                                    updateope["noteduanxin"] = Convert.ToBoolean(opert[i]["noteduanxin"]);
                                                updateope["html"] = opert[i]["html"];
                                                if (!string.IsNullOrEmpty(opert[i]["order"].ToString()))
                                                    updateope["order"] = Convert.ToInt32(opert[i]["order"]);
                                                updateope["areakey"] = opert[i]["areakey"];
                                                updateope["urlkey"] = opert[i]["urlkey"];
                                                updateope["areakey1"] = opert[i]["areakey1"];
                                                updateope["urlkey1"] = opert[i]["urlkey1"];
                                                updateope["iplist"] = opert[i]["iplist"];
                                                if (!string.IsNullOrEmpty(opert[i]["uploadsize"].ToString()))
                                                    updateope["uploadsize"] = Convert.ToInt32(opert[i]["uploadsize"]);
                                                updateope["maclist"] = opert[i]["maclist"];
                                                updateope["quanzhong"] = opert[i]["quanzhong"];
                                                updateope["order2"] = opert[i]["order2"];
                                            }
                                        }
                                        else if (opert[i]["rowstate"].ToString() == "3")
                                        {
                                            // The name is read before Delete because a row that
                                            // has been deleted no longer allows its current values
                                            // to be read.
                                            DataRow delop1 = odse.Operators.Select("id='" + opert[i]["id"].ToString() + "'").First();
                                            // The names of deleted operators are returned to the
                                            // other window at 350 after a successful save.
                                            delop.Add(delop1["name"].ToString());
                                            delop1.Delete();
                                        }
                                    }


                                    // Service kinds follow the same rowstate scheme, but rows are
                                    // found by their primary key through FindByid instead of a
                                    // filter expression.
                                    for (int i = 0; i < setkind.Count; i++)
                                    {
                                        // This if and the one at 300 are independent tests, so a
                                        // row with rowstate "1" is still compared against "2" and
                                        // "3"; it cannot match them.
                                        if (setkind[i]["rowstate"].ToString() == "1")
                                        {
                                            DataRow newearcher = odse.Serverkind.NewRow();
                                            newearcher["id"] = Convert.ToInt32(setkind[i]["id"]);
                                            newearcher["name"] = setkind[i]["name"];
                                            newearcher["note"] = setkind[i]["note"];
                                            newearcher["lng"] = setkind[i]["lng"];
                                            if (!string.IsNullOrEmpty(setkind[i]["maxocount"].ToString()))
                                                newearcher["maxocount"] = Convert.ToInt32(setkind[i]["maxocount"]);
                                            // maxocount, like the typed operator columns, is set
                                            // only when the page sends a non-empty value.
                                            odse.Serverkind.Rows.Add(newearcher);
                                        }
                                        if (setkind[i]["rowstate"].ToString() == "2")
                                        {
                                            // Updates overwrite name, note and lng
                                            // unconditionally; maxocount is overwritten only when
                                            // it is non-empty.
                                            DataRow upserkind = odse.Serverkind.FindByid(Convert.ToInt32(setkind[i]["id"]));
                                            upserkind["name"] = setkind[i]["name"];
                                            upserkind["note"] = setkind[i]["note"];
                                            upserkind["lng"] = setkind[i]["lng"];
                                            if (!string.IsNullOrEmpty(setkind[i]["maxocount"].ToString()))
                                                upserkind["maxocount"] = Convert.ToInt32(setkind[i]["maxocount"]);
                                        }
                                        else if (setkind[i]["rowstate"].ToString() == "3")
                                        {
                                            DataRow delserkind = odse.Serverkind.FindByid(Convert.ToInt32(setkind[i]["id"]));
                                            delserkind.Delete();
                                        }
                                    }
                                    // Guard: after all edits, at least one remaining operator must
                                    // hold the k2 flag, or the save is refused.
                                    bool mustok = false;
                                    // Restricts the scan to current rows, so operators deleted at
                                    // 282 no longer count and operators added at 239 do.
                                    DataRow[] rows = odse.Operators.Select("", "", DataViewRowState.CurrentRows);
                                    foreach (DataRow t in rows)
                                    {
                                        // Rows whose purview was never set are still passed to
                                        // Check_Long; only a set k2 bit satisfies the guard.
                                        operatorkind destp = (operatorkind)CheckData.Check_Long(t["purview"]);
                                        if ((destp & operatorkind.k2) != 0)
                                        {
                                            mustok = true;
                                            break;
                                        }
                                    }
                                    if (!mustok)
                                    {
                                        errormsg = "必须保留最后一个管理员，请重新设置！";
                                        // This break leaves the switch statement, so nothing is
                                        // posted; control passes to the finally block and the
                                        // return.
                                        break;
                                    }
                                    // The same endpoint is called again with act=save.
                                    string actionname = "save";
                                    MemoryStream ms = new MemoryStream();
                                    // DiffGram mode writes each row's current values together with
                                    // its original values and row state, which lets the receiving
                                    // side see which rows were added, changed or deleted.
                                    odse.WriteXml(ms, XmlWriteMode.DiffGram);
                                    MemoryStream mss = new MemoryStream();
                                    // The DiffGram is compressed into mss before being attached as
                                    // the "operator" file; oname identifies the operator making
                                    // the save.
                                    ZipClass.CompressStream(ms, mss);
                                    lht.AddPostKey("oname", PublicData.LoginName);
                                    lht.AddPostZipFile("operator", mss);

                                    // The handler that made the load request is reused for the
                                    // save request.
                                    lht.GetUrl(PublicData.ServerUrl + "oc/OperatorTB.aspx" + PublicData.CndQuery()+ "siteid=" + siteid + "&act=" + actionname);
                                    if (lht.Error)
                                    {
                                        errormsg = lht.ErrorMsg;
                                    }

                                    // The reply header is read even after an error is recorded at
                                    // 342, and its value decides the branch below.
                                    s = lht.Headers["r"];


                                    if (s == "save ok")
                                    {
                                        // allret is reused as the payload of the outgoing message
                                        // here, not as the method's return value.
                                        allret.Add("del", delop);


                                        //返回登录人的操作权限、行数、可访问密码、可查询的关键词
                                        DataRow drop = odse.Operators.FindByname(PublicData.LoginName);
                                        // These four values come from the saved dataset row for
                                        // PublicData.LoginName, so the other window receives the
                                        // values as they stand after the save.
                                        allret.Add("purview", drop["purview"].ToString());
                                        allret.Add("friends", drop["friends"].ToString());
                                        // The column is named "Serverkind" here and "serverkind"
                                        // at 216; DataRow lookup by name falls back to a
                                        // case-insensitive match when no column matches exactly.
                                        allret.Add("Serverkind", drop["Serverkind"].ToString());
                                        allret.Add("uploadsize", drop["uploadsize"].ToString());

                                        JObject ds = new JObject();
                                        // text holds allret serialized as a JSON string, which is
                                        // then embedded in another serialized object, so the
                                        // receiver has to parse the JSON twice.
                                        ds["action"] = "syssaveoperator";
                                        ds["text"] = JsonConvert.SerializeObject(allret);
                                        ProcessMessage msg = new ProcessMessage();
                                        msg.msgtype = "LRSystemConfig";
                                        msg.msgtext = JsonConvert.SerializeObject(ds);
                                        // sendid is this process's main window handle written as a
                                        // decimal string. It is sent with every message built in
                                        // this class.
                                        msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                                        SendProcessMessage.Send(msg);
                                    }
                                    else
                                    {
                                        // Any reply other than "save ok" is kept in s1.
                                        s1 = s;
                                    }

                                }
                                else
                                {
                                    errormsg = "加载数据出错";
                                }
                            }
                            break;
                        default:
                            errormsg = s;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, goes into errormsg and the
                // debug log alike.
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysSaveOperator:" + e.ToString());
            }
            finally
            {
                // Closes the load stream whether the method finished normally, returned early
                // through the break at 329, or failed.
                if (sr != null)
                    sr.Close();
            }

            // The returned string is "{}" on every path that reaches this line.
            JObject allret1 = new JObject();
            return JsonConvert.SerializeObject(allret1);
        }

        /// <summary>
        /// Loads the language-specific purview list, named "purviewlist_" plus PublicData.Lng, from
        /// the site settings. If the server holds no value, the local PublicClass.Purview is used
        /// instead. The "code,name" pairs are returned as an object keyed by name.
        /// </summary>
        public string SysGetPurview(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            string resultcode = "false";
            string errormsg = "";

            string siteid = PublicData.LrID.Remove(0, 3);

            // The hashtable lists the setting names to request. The same names are posted and then
            // looked up among the response headers, and each matching header's value replaces the
            // empty entry.
            Hashtable ht = new Hashtable();
            // For Lng "cn" the requested name is "purviewlist_cn".
            ht.Add("purviewlist_" + PublicData.Lng, "");

            HttpHandler lht = new HttpHandler();
            lht.PostMode = 2;
            lht.KeepAlive = true;

            lht.AddPostKey("sn", PublicData.Sn);

            //操作コードの取得
            foreach (DictionaryEntry d in ht)
            {
                // Values are URL-encoded before posting; the empty request value stays empty.
                string strtemp = HttpUtility.UrlEncode(d.Value.ToString());
                lht.AddPostKey(d.Key.ToString(), strtemp);
            }
            // act=load on the settings endpoint.
            lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=load");
            if (lht.Error)
            {
                errormsg = lht.ErrorMsg;
            }
            else
            {
                string nr = lht.Headers["r"];
                if (nr == "load ok")
                {
                    // Only headers whose names are in ht are taken; any other response headers are
                    // ignored.
                    foreach (string s in lht.Headers.AllKeys)
                    {
                        if (ht.ContainsKey(s))
                        {
                            string strtemp;
                            // The header is URL-decoded twice: "%2541" becomes "%41" after the
                            // first pass and "A" after the second.
                            strtemp = HttpUtility.UrlDecode(HttpUtility.UrlDecode(lht.Headers[s]));
                            if (strtemp == "")
                            {
                                // An empty server value falls back to the purview list held in
                                // PublicClass.Purview.
                                ht[s] = PublicClass.Purview;
                            }
                            else
                            {
                                ht[s] = strtemp;
                            }
                        }
                    }
                    string purviewlist = ht["purviewlist_" + PublicData.Lng].ToString();
                    // Split keeps empty entries, so "6,Edit|9,View|" gives three parts. The
                    // trailing empty part has one field and is skipped by the length test.
                    string[] strRe = purviewlist.Split('|');
                    JObject jobje = new JObject();
                    foreach (string ss in strRe)
                    {
                        string[] sss = ss.Split(',');
                        if (sss != null)
                        {
                            // Only entries with exactly one comma are used; an entry such as
                            // "6,Edit,x" is skipped.
                            if (sss.Length == 2)
                            {
                                if (string.IsNullOrEmpty(sss[0]))
                                {
                                    continue;
                                }
                                try
                                {
                                    // The name becomes the key and the code the value, the reverse
                                    // of their order in the list. JObject.Add throws on a repeated
                                    // name and the empty catch ignores it, so "6,Edit|7,Edit"
                                    // gives {"Edit": "6"}.
                                    jobje.Add(sss[1], sss[0].ToString());
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    ret.Add("purview", jobje);
                    // Success requires only the "load ok" reply; an empty or entirely malformed
                    // list still succeeds with an empty purview object.
                    resultcode = "true";
                }
                else
                {
                    // Any other reply text is passed back to the page unchanged as errormsg.
                    errormsg = nr;
                }
            }
            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);

            allret.Add("method", "SysGetPurviewCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Reads the chattype_rentevan_share setting, a list of "key,value|" pairs, into an object
        /// returned under "Empty".
        /// </summary>
        public string SysGetscoreTypenn(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            // Computed before the try block, so a short LrID throws to the caller instead of being
            // reported in errormsg.
            string siteid = PublicData.LrID.Remove(0, 3);

            string errormsg = "";
            string resultcode = "false";            
            try
            {              
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                // The setting is requested by posting its name with an empty value; its content
                // comes back in a header with the same name.
                lht.AddPostKey("chattype_rentevan_share", string.Empty);
                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=load");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string chattype_policy = string.Empty;
                    // Both a transport error and a reply other than "load ok" leave success as
                    // "false".
                    string nr = lht.Headers["r"];                
                    if (nr == "load ok")
                    {
                        JObject Empty = new JObject();
                        // The scan stops at the first matching header name, and the value is
                        // decoded only once, unlike the double decode in SysGetPurview.
                        foreach (string s in lht.Headers.AllKeys)
                        {
                            if (s == "chattype_rentevan_share")
                            {
                                chattype_policy = HttpUtility.UrlDecode(lht.Headers["chattype_rentevan_share"]);
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(chattype_policy))
                        {
                            // Empty entries are dropped, so a stored "a,1|b,2|" yields two pairs,
                            // and an empty setting yields an empty object that still counts as
                            // success.
                            string[] ch_ty = chattype_policy.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string key in ch_ty)
                            {
                                string[] Stemp = key.Split(',');
                                // Each entry needs a comma, or Stemp[1] throws. A repeated key
                                // makes Add throw. Either exception reaches the catch block at
                                // 551, so the whole reply fails, whereas SysGetPurview ignores
                                // repeated keys.
                                Empty.Add(Stemp[0],Stemp[1]);
                            }
                        }
                        ret.Add("Empty", Empty);
                        resultcode = "true";
                    }
                    else
                    {
                        errormsg = nr;
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetscoreTypenn:" + e.ToString());
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysGetscoreTypennCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Saves chattype_rentevan_share. The page's object {"a":"1","b":"2"} is stored as "a,1|b,2|";
        /// the trailing bar is dropped again by the loader's RemoveEmptyEntries.
        /// </summary>
        public string SysSetscoreTypenn(List<string> args)
        {
            JObject allret = new JObject();
            // args[1] is parsed before the try block, so invalid JSON throws to the caller.
            JObject types = JObject.Parse(args[1]);
            string ty_str = string.Empty;
            foreach (KeyValuePair<string, JToken> t in types)
            {
                // JToken.ToString on a string value gives the bare text. Nothing is escaped, so a
                // key or value containing ',' or '|' would split into extra fields when
                // SysGetscoreTypenn reads it back, and a part without a comma makes that read
                // fail.
                ty_str = ty_str + t.Key + "," + t.Value + "|";
            }            
            JObject ret = new JObject();
            string siteid = PublicData.LrID.Remove(0, 3);
            
            string errormsg = "";
            string resultcode = "false";
            try
            {
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                // The whole setting is replaced by this string. An empty object posts an empty
                // string.
                lht.AddPostKey("chattype_rentevan_share", ty_str);
                // act=save on the settings endpoint, which answers "ok" on success rather than
                // "save ok".
                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=save");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string ss = string.Empty;
                    string nr = lht.Headers["r"];
                    if (nr == "ok")
                    {                       
                        resultcode = "true";
                    }
                    else
                    {
                        // The server's reply text is returned unchanged as the error.
                        errormsg = nr;
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysSetscoreTypenn:" + e.ToString());
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysSetscoreTypennCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Downloads the compressed page-title list and parses it line by line. Fields are
        /// separated by spaces. Lines with four or more fields use fields 2 and 3 as name and
        /// value, and lines with two or three fields use fields 0 and 1. Names must be longer than
        /// three characters in their encoded form. The first occurrence of a name wins, and the
        /// pairs go back to the page as an array of {name, value} objects.
        /// </summary>
        public string SysGetPageTitle(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            string resultcode = "false";
            string errormsg = "";

            string siteid = PublicData.LrID.Remove(0, 3);

            StreamReader sr = null;
            try
            {

                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                // Unlike most calls here, siteid and oname are also posted as form keys, besides
                // siteid appearing in the query string.
                lht.AddPostKey("sn", PublicData.Sn);
                lht.AddPostKey("siteid", siteid);
                lht.AddPostKey("oname", PublicData.LoginName);

                // The PageTitle endpoint returns the list as a stream. The stream is closed in the
                // finally block.
                sr = lht.GetUrlStream(PublicData.ServerUrl + "oc/PageTitle.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=load");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string nr = lht.Headers["r"];
                    if (nr == "load ok")
                    {
                        // An empty result still counts as success at 705, but the reply then has
                        // no "textds" member.
                        MemoryStream m = lht.jieya_Stream(sr, false);
                        if (m.Length > 0)
                        {
                            string strstemp;
                            string[] tempstr;
                            // Splitting on a single space keeps empty fields, so two spaces in a
                            // row shift the field positions.
                            char tempchar = ' ';
                            StreamReader sry = new StreamReader(m);
                            Dictionary<string, string> mytitle = new Dictionary<string, string>();
                            while ((strstemp = sry.ReadLine()) != null)
                            {
                                tempstr = strstemp.Split(tempchar);

                                // Example: "x y abcd v" has four fields and gives the name "abcd"
                                // with the value "v". "abcd%2fe v" has two fields and gives
                                // "abcd/e" with "v". A line with three fields uses fields 0 and 1.
                                if (tempstr.Length > 3)
                                {
                                    // The length test applies to the encoded text, so a name such
                                    // as "ab" is ignored while its encoded form is three
                                    // characters or shorter.
                                    if (tempstr[2].Length > 3)
                                    {
                                        string keyname = HttpUtility.UrlDecode(tempstr[2]);
                                        // The check keeps the first value seen for each name.
                                        if (!mytitle.ContainsKey(keyname))
                                        {
                                            mytitle.Add(keyname, HttpUtility.UrlDecode(tempstr[3]));
                                        }
                                    }
                                }
                                else
                                    if (tempstr.Length > 1)
                                    {
                                        if (tempstr[0].Length > 3)
                                        {
                                            string keyname = HttpUtility.UrlDecode(tempstr[0]);
                                            if (!mytitle.ContainsKey(keyname))
                                            {
                                                mytitle.Add(keyname, HttpUtility.UrlDecode(tempstr[1]));
                                            }
                                        }
                                    }
                            }

                            // Closing the reader also closes m; the extra Close on m has no
                            // further effect.
                            sry.Close();
                            m.Close();


                            // Each dictionary entry becomes a {"name", "value"} object in the
                            // array sent to the page.
                            JArray myarray = new JArray();
                            foreach (string key in mytitle.Keys)
                            {
                                JObject myone = new JObject();
                                myone.Add("name", key);
                                myone.Add("value", mytitle[key]);
                                myarray.Add(myone);
                            }

                            ret.Add("textds", myarray);
                        }
                        else
                        {
                            // No result data is not treated as an error.
                            errormsg = "";
                        }
                        resultcode = "true";
                    }
                    else
                    {
                        errormsg = nr;
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetPageTitle:" + e.ToString());
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysGetPageTitleCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Reads the single auto_pagetitle_share setting through act=loadparm and returns it as
        /// text. If the server sends no matching header, the value stays "".
        /// </summary>
        public string SysGetPageTitleParm(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            string resultcode = "false";
            string errormsg = "";

            string siteid = PublicData.LrID.Remove(0, 3);

            Hashtable ht = new Hashtable();
            // The hashtable starts with an empty value, which is returned when no matching header
            // arrives.
            ht.Add("auto_pagetitle_share", "");

            try
            {

                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                lht.AddPostKey("siteid", siteid);
                lht.AddPostKey("oname", PublicData.LoginName);
                lht.AddPostKey("auto_pagetitle_share", "");

                // loadparm, unlike the plain load used elsewhere, is paired with saveparm in
                // SysSavePageTitleParm.
                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=loadparm");

                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string nr = lht.Headers["r"];
                    // Headers are copied into ht before the reply code is checked, but their
                    // values are used only after a "load ok" reply.
                    foreach (string s in lht.Headers.AllKeys)
                    {
                        if (ht.ContainsKey(s))
                            ht[s] = HttpUtility.UrlDecode(lht.Headers[s]);
                    }
                    if (nr == "load ok")
                    {
                        ret.Add("auto_pagetitle_share", ht["auto_pagetitle_share"].ToString());
                        resultcode = "true";
                    }
                    else
                    {
                        errormsg = nr;
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetPageTitleParm:" + e.ToString());
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysGetPageTitleParmCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Writes the auto_pagetitle_share value from the page through act=saveparm. Success
        /// requires an "ok" reply; any other reply leaves success "false" with an empty errormsg.
        /// </summary>
        public string SysSavePageTitleParm(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            // Parsed before the try block, so invalid JSON throws to the caller. A missing
            // auto_pagetitle_share member fails inside the try block and is reported in errormsg.
            JObject obj = JObject.Parse(args[1]);

            string resultcode = "false";
            string errormsg = "";
            string siteid = PublicData.LrID.Remove(0, 3);
            try
            {
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                lht.AddPostKey("siteid", siteid);
                lht.AddPostKey("oname", PublicData.LoginName);
                // The value is posted exactly as the page sent it.
                lht.AddPostKey("auto_pagetitle_share", obj["auto_pagetitle_share"].ToString());

                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=saveparm");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string nr = lht.Headers["r"];
                    if (nr == "ok")
                    {
                        resultcode = "true";
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysSavePageTitleParm:" + e.ToString());
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysSavePageTitleParmCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Rebuilds the page-title list from the page's textds array of {name, value} objects. It
        /// writes one line per item, compresses the text and uploads it to the PageTitle endpoint.
        /// The endpoint answers "save ok" on success.
        /// </summary>
        public string SysSavePageTitle(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            JObject obj = JObject.Parse(args[1]);
            // The array is parsed before the try block; a missing textds member throws to the
            // caller.
            JArray opert = JArray.Parse(obj["textds"].ToString());

            string resultcode = "false";
            string errormsg = "";
            string siteid = PublicData.LrID.Remove(0, 3);
            try
            {
                // The text is written first to an uncompressed buffer and then compressed into m.
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                char dengf = ' ';
                for (int i = 0; i < opert.Count; i++)
                {
                    JObject temp = JObject.Parse(opert[i].ToString());
                    // Each line is "encodedName encodedValue". URL-encoding turns spaces into '+',
                    // so a field never contains the separator, and the line takes the two-field
                    // form that SysGetPageTitle reads. Both fields must be non-null, or ToString
                    // throws.
                    sw.WriteLine(HttpUtility.UrlEncode(temp["name"].ToString()) + dengf + HttpUtility.UrlEncode(temp["value"].ToString()));
                }
                // Flush pushes the writer's buffered text into ms; without it, the compressed copy
                // could miss the end of the list.
                sw.Flush();

                MemoryStream m = new MemoryStream();
                ZipClass.CompressStream(ms, m);
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                lht.AddPostKey("siteid", siteid);
                lht.AddPostKey("oname", PublicData.LoginName);
                // The compressed list is attached as the "pagetitle" file.
                lht.AddPostZipFile("pagetitle", m);

                lht.GetUrl(PublicData.ServerUrl + "oc/PageTitle.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=save");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string nr = lht.Headers["r"];
                    // Any reply other than "save ok" leaves success "false" with an empty
                    // errormsg.
                    if (nr == "save ok")
                    {
                        resultcode = "true";
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysSavePageTitle:" + e.ToString());
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysSavePageTitleCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Builds the per-operator invite counts. It reads the opm_operatorinvitecount_share
        /// setting, which holds ','-separated entries of "encodedName yq dh", and merges it with
        /// the operator list in PublicData.Operatortb. Every operator gets a row, and counts
        /// missing from the setting default to "0".
        /// </summary>
        public string SysGetInviteCount(List<string> args)
        {
            JObject allret = new JObject();
            JObject obj = new JObject();
            JArray arr = new JArray();
            string resultcode = "false";
            string errormsg = "";

            string siteid = PublicData.LrID.Remove(0, 3);

            // The same setting name is posted as the request and matched against the response
            // headers.
            string policy = "opm_operatorinvitecount_share";

            try
            {
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                lht.AddPostKey(policy, "");

                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=load");

                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string nr = lht.Headers["r"];
                    if (nr == "load ok")
                    {

                        string getstr = "";
                        foreach (string s in lht.Headers.AllKeys)
                        {
                            // The scan stops at the first header with the requested name.
                            if (policy.Equals(s))
                            {
                                getstr = HttpUtility.UrlDecode(lht.Headers[s]);
                                break;
                            }

                        }
                        // An empty operator list is reported as an error with no rows, even when
                        // the setting itself holds data.
                        if (!string.IsNullOrEmpty(PublicData.Operatortb))
                        {
                            string[] prefix = getstr.Split(',');
                            
                            Hashtable hastemp= new Hashtable();
                            foreach (string ss in prefix)
                            {
                                // Runs of spaces are ignored, and a part with only a name and no
                                // counts is skipped.
                                string[] sStemp = ss.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
                                if (sStemp.Length > 1)
                                {
                                    // Example: the setting "op1 3 1,op2 2" gives op1 → "3,1" and
                                    // op2 → "2". Fields after the third are ignored.
                                    if (sStemp.Length > 2)
                                    {
                                        // Names are decoded before becoming keys, matching how
                                        // SysSetInviteCount encodes them. A repeated name makes
                                        // Add throw, and the whole reply then fails through the
                                        // catch block.
                                        hastemp.Add(HttpUtility.UrlDecode(sStemp[0]), sStemp[1] + "," + sStemp[2]);
                                    }
                                    else
                                    {
                                        hastemp.Add(HttpUtility.UrlDecode(sStemp[0]), sStemp[1]);
                                    }
                                }
                            }
                            // Operatortb holds '|' separated "name,..." entries; only the part
                            // before the first comma is used.
                            string[] strtemp = PublicData.Operatortb.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string t in strtemp)
                            {
                                string[] ssstemp = t.Split(',');

                                JObject aa = new JObject();

                                aa.Add("name", ssstemp[0]);


                                // Continuing the example with Operatortb "op1,a|op2,b|op3,c": op1
                                // gets yq "3" and dh "1", op2 gets yq "2" and dh "0", and op3 gets
                                // yq "0" and dh "0".
                                if (hastemp.ContainsKey(ssstemp[0]))
                                {
                                    string ss1 = hastemp[ssstemp[0]].ToString();
                                    string[] sStemp1 = ss1.Split(',');
                                    if (sStemp1.Length > 1)
                                    {
                                        aa.Add("yq", sStemp1[0]);
                                        aa.Add("dh", sStemp1[1]);
                                    }
                                    else
                                    {
                                        aa.Add("yq", sStemp1[0]);
                                        aa.Add("dh", "0");
                                    }
                                }
                                else
                                {
                                    aa.Add("yq", "0");
                                    aa.Add("dh", "0");
                                }
                                // The array keeps the order of Operatortb, not the order of the
                                // stored setting.
                                arr.Add(aa);
                            }
                            resultcode = "true";

                        }
                        else
                        {
                            errormsg = "没有获取到数据";
                        }

                    }
                    else
                    {
                        errormsg = nr;
                    }
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetInviteCount:" + e.ToString());
            }

            obj.Add("success", resultcode);
            obj.Add("errormsg", errormsg);
            // invitcount is always present in the reply, as an empty array when loading failed.
            obj.Add("invitcount", arr);
            allret.Add("method", "SysGetInviteCountCallBack");
            allret.Add("data", obj);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Writes the invite counts back as ','-separated "encodedName yq dh" entries, the format
        /// SysGetInviteCount reads. The server answers "ok" on success.
        /// </summary>
        public string SysSetInviteCount(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            JObject ep = JObject.Parse(args[1]);
            // Parsed before the try block, so a missing invitcount member or invalid JSON throws
            // to the caller.
            JArray invit = JArray.Parse(ep["invitcount"].ToString());

            string resultcode = "false";
            string errormsg = "";
            string siteid = PublicData.LrID.Remove(0, 3);

            StringBuilder sb = new StringBuilder();
            char data = ' ';
            for (int i = 0; i < invit.Count; i++)
            {
                JObject temp = JObject.Parse(invit[i].ToString());
                // Only the name is URL-encoded. yq and dh go in as their raw text, so they must
                // contain no space or comma, or the reader's split shifts. Example: {"name":
                // "op1", "yq": "3", "dh": "1"} becomes "op1 3 1".
                sb.Append(HttpUtility.UrlEncode(temp["name"].ToString()) + data + temp["yq"].ToString() + data + temp["dh"].ToString());
                sb.Append(",");
            }
            // Removes the trailing comma, so two items become "op1 3 1,op2 2 0". An empty array
            // posts an empty string.
            string t1 = sb.ToString().TrimEnd(',');
            try
            {
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                lht.AddPostKey("opm_operatorinvitecount_share", t1);

                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=save");
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                else
                {
                    string nr = lht.Headers["r"];
                    if (nr == "ok")
                    {
                        resultcode = "true";
                    }
                    else
                    {
                        // Every reply other than "ok" is replaced by this fixed message; the
                        // server's own text is not returned.
                        errormsg = "操作失败，请重试。如果多次重试仍出现此提示，请联系服务商！";
                    }                   
                }
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysSetInviteCount:" + e.ToString());
            }

            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysSetInviteCountCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Loads the search-engine keyword list. The result of SiteSetting1.aspx is decompressed
        /// into lines of "name value". The line named consumekeywords_share holds '|' separated
        /// entries, each with five space-separated encoded fields. These fields are UrlName, Url,
        /// SearchKey, ConsumePrice and Icons, and each complete entry becomes a keyword row with a
        /// sequential ID.
        /// </summary>
        public string SysGetEngine(List<string> args)
        {
            JObject allret = new JObject();
            JObject obj = new JObject();
            JArray arr = new JArray();
            string resultcode = "false";
            string errormsg = "";

            string siteid = PublicData.LrID.Remove(0, 3);

            StreamReader sr = null;
            try
            {
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);                                 
                lht.AddPostKey("consumekeywords_share", "");   
                                                         
                // This call goes to SiteSetting1.aspx, while SysSetEngine saves through
                // SiteSetting.aspx.
                sr = lht.GetUrlStream(PublicData.ServerUrl + "oc/SiteSetting1.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=load"); 
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }
                // The header is read whether or not lht.Error was set at 1099.
                string nr = lht.Headers["r"];
                if (nr == "load ok")
                {
                    MemoryStream m = lht.jieya_Stream(sr, false);
                    if (m.Length > 0)
                    {
                        StreamReader mm = new StreamReader(m);
                        

                        string mmr;
                        string[] strtemp;
                        char splitchar = ' ';
                        string result = "";
                        // No break follows a match, so if the setting appears on several lines the
                        // last one wins.
                        while ((mmr = mm.ReadLine()) != null)
                        {
                            strtemp = mmr.Split(splitchar);                            
                            if (strtemp[0] == "consumekeywords_share")
                            {
                                // A line holding only the setting name makes strtemp[1] throw. The
                                // value is decoded here once, and each field is decoded again
                                // below. For example, a stored "A%2520B" becomes "A%20B" here and
                                // "A B" after the second decode.
                                result = HttpUtility.UrlDecode(strtemp[1]);
                            }
                        }

                        // A trailing bar or trailing space gives extra empty parts, which the
                        // field-count test discards.
                        string[] tempstr = result.Split('|');
                        int count = 0;
                        for (int i = 0; i < tempstr.Length; i++)
                        {
                            string[] tempstrtemp = tempstr[i].Split(splitchar);
                            // Only entries with at least five fields become rows. ID counts
                            // accepted rows from 0, so skipped entries leave no gap.
                            if (tempstrtemp.Length > 4)
                            {
                                JObject temp = new JObject();
                                temp.Add("ID", count.ToString());
                                temp.Add("UrlName", HttpUtility.UrlDecode(tempstrtemp[0]));
                                temp.Add("Url", HttpUtility.UrlDecode(tempstrtemp[1]));
                                temp.Add("SearchKey", HttpUtility.UrlDecode(tempstrtemp[2]));
                                // float.Parse uses the current culture's number format. Text it
                                // cannot parse throws, and the catch block reports only the
                                // exception message.
                                temp.Add("ConsumePrice", float.Parse(HttpUtility.UrlDecode(tempstrtemp[3])));
                                temp.Add("Icons", HttpUtility.UrlDecode(tempstrtemp[4]));
                                arr.Add(temp);
                                count++;
                            }                                                        
                        }
                        resultcode = "true";
                    }
                }
                errormsg = nr;
            }
            catch (Exception e)
            {
                errormsg = e.Message;
                MyDeBug.debug("LRSystemConfig-SysGetOperator:" + e.ToString());
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            
            obj.Add("success", resultcode);
            obj.Add("errormsg", errormsg);
            obj.Add("keyword", arr);
            allret.Add("method", "SysGetEngineCallBack");
            allret.Add("data", obj);
            return JsonConvert.SerializeObject(allret);
        }

        /// <summary>
        /// Saves the search-engine keyword list sent by the page as a JSON array of objects. Each
        /// object needs UrlName, Url, SearchKey, ConsumePrice and Icons. The fields are URL-encoded
        /// and joined in the layout SysGetEngine reads back.
        /// </summary>
        public string SysSetEngine(List<string> args)
        {
            // Unlike most methods here, args[1] is the array itself, not an object wrapping it. It
            // is parsed outside the try block.
            JArray setengin = JArray.Parse(args[1]);
            string t1 = "";
            char dengf = ' ';
                    
            for (int i = 0; i < setengin.Count; i++)
            {
                JObject temp = JObject.Parse(setengin[i].ToString());
                
                // Each entry becomes five encoded fields joined by spaces and ends with " |".
                // Example: two rows give "A U K 1 I |B V L 2 J |". Because encoding turns spaces
                // into '+', no field adds extra separators.
                t1 = t1 + HttpUtility.UrlEncode(temp["UrlName"].ToString()) + dengf + 
                    HttpUtility.UrlEncode(temp["Url"].ToString()) + dengf +
                    HttpUtility.UrlEncode(temp["SearchKey"].ToString()) + dengf +
                    HttpUtility.UrlEncode(temp["ConsumePrice"].ToString()) + dengf +
                    HttpUtility.UrlEncode(temp["Icons"].ToString()) + " |";
            }
            if (t1 != "")
            {
                // Only the last '|' is removed, which leaves a trailing space: "A U K 1 I |B V L 2
                // J ". The reader's split then produces a sixth, empty field, which still passes
                // its test for more than four fields.
                t1 = t1.Substring(0, t1.Length - 1);
            }
            
            
            JObject allret = new JObject();
            JObject ret = new JObject();
            string resultcode = "false";
            string errormsg = "";

            string siteid = PublicData.LrID.Remove(0, 3);

            StreamReader sr = null;
            try
            {
                HttpHandler lht = new HttpHandler();
                lht.PostMode = 2;
                lht.KeepAlive = true;
                lht.AddPostKey("sn", PublicData.Sn);
                // The whole list is replaced; an empty array posts an empty string.
                lht.AddPostKey("consumekeywords_share", t1); 

                lht.GetUrl(PublicData.ServerUrl + "oc/SiteSetting.aspx" + PublicData.CndQuery() + "siteid=" + siteid + "&act=save"); 
                if (lht.Error)
                {
                    errormsg = lht.ErrorMsg;
                }

                string nr = lht.Headers["r"];
                // success depends only on an "ok" reply.
                if (nr == "ok")
                {
                    resultcode = "true";
                }
                errormsg = nr;
            }
            catch (Exception e)
            {
                errormsg = e.Message;
                MyDeBug.debug("LRSystemConfig-SysSetEngine:" + e.ToString());
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysSetEngineCallBack");
            allret.Add("data", ret);

            return JsonConvert.SerializeObject(allret);
        }
        /// <summary>
        /// Lets the user choose an .xls file to import keywords from and passes its path to another
        /// window under action "sysengineloadexl". Nothing is sent when the dialog is cancelled.
        /// </summary>
        public void SysEngineloadExl(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysengineloadexl";
                string foldPath = "";
                // Invoke runs the dialog on frmMain's UI thread and waits for it to close, so
                // foldPath is already set when the check below runs.
                fm.Invoke(new Action(() =>
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;

                    }
                }));
                // An empty path means the dialog was cancelled, and the method ends without
                // sending anything.
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("foldpath", foldPath);
                    // text holds the inner object already serialized, so the receiver parses the
                    // JSON twice.
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysEngineloadExl:" + e.ToString());
            }
        }
        /// <summary>
        /// Asks for a save location for the keyword export. The chosen path and the page's data
        /// string go to another window under action "sysengineexport".
        /// </summary>
        public void SysEngineExport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysengineexport";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("foldpath", foldPath);
                    // args[1] is passed along as a plain string, without being parsed here.
                    ss.Add("data", args[1]);
                     
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysEngineExport:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes the page's log query in args[1] to another window under action "sysgetlog", with
        /// no dialog. Any failure, including an args list shorter than two items, is only logged.
        /// </summary>
        public void SysGetlog(List<string> args, frmMain fm)
        {
            try
            {
                JObject mm = new JObject();
                mm["action"] = "sysgetlog";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                mm["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                // The extra semicolon is an empty statement and has no effect.
                msg.msgtext = JsonConvert.SerializeObject(mm); ;
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetlog:" + e.ToString());
            }
        }
        /// <summary>
        /// Asks for an .xls save path for the log export. The path, the data in args[1] and the
        /// column header text in args[2] are sent under action "sysgetlogexport", so args must hold
        /// at least three items.
        /// </summary>
        public void SysGetlogexport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysgetlogexport";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;                      
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("foldpath", foldPath);
                    ss.Add("data", args[1]);
                    ss.Add("head", args[2]);
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetlogexport:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] to another window under action "sysgetconfigaddress" without a dialog.
        /// </summary>
        public void SysGetConfigAddress(List<string> args, frmMain fm)
        {
            try
            {
                JObject mm = new JObject();
                mm["action"] = "sysgetconfigaddress";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                mm["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(mm); ;
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetConfigAddress:" + e.ToString());
            }
        }
        /// <summary>
        /// Asks for an .xls save path and sends it with args[1] under the same
        /// "sysgetconfigaddress" action as SysGetConfigAddress. The text here carries the path
        /// under "filename", whereas the other exports use "foldpath".
        /// </summary>
        public void SysGetConfigAddressexport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysgetconfigaddress";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                        
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("data", args[1]);
                    ss.Add("filename", foldPath);
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-GetSoundType:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysgetconfigaddressamendment". It takes no form parameter
        /// because it shows no dialog.
        /// </summary>
        public void SysGetConfigAddressAmendment(List<string> args)
        {
            try
            {
                JObject mm = new JObject();
                mm["action"] = "sysgetconfigaddressamendment";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                mm["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(mm); 
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetConfigAddressAmendment:" + e.ToString());
            }
        }
        /// <summary>
        /// Reports whether the site holds one purview flag by ANDing PublicData.Sitepv with the
        /// flag. For example, with Sitepv 5 (binary 101), flag 4 gives true and flag 2 gives false.
        /// args is not used.
        /// </summary>
        public string SysGetPermissionone(List<string> args, SitePurview strSitepv)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            string errormsg = "";
            string resultcode = "false";
            string Permission = "false";
            try
            {
                // The enum is cast to long so that it can be ANDed with the site's 64-bit mask.
                if ((PublicData.Sitepv & (long)(strSitepv)) > 0)
                {
                    Permission = "true";
                }
                resultcode = "true";
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetPermissionone:"+e.ToString());
            }
            ret.Add("permission", Permission);            
            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);       
            allret.Add("method", "SysGetPermissionOneCallBack");
            allret.Add("data",ret);
            return JsonConvert.SerializeObject(allret);
        }


        /// <summary>
        /// Grants permission when the site holds strSitepv1 and the operator's mask
        /// PublicData.Quanxian holds either of the two operatorkind flags. Example: with Sitepv 8,
        /// strSitepv1 8, Quanxian 3, strSitepv3 4 and strSitepv2 1, the site test passes, 3 &amp; 4
        /// gives 0 and 3 &amp; 1 gives 1, so permission is "true".
        /// </summary>
        public string SysGetPermissiontwo(List<string> args, SitePurview strSitepv1, operatorkind strSitepv2, operatorkind strSitepv3)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            string errormsg = "";
            string resultcode = "false";
            string Permission = "false";
            try
            {
                if (((PublicData.Sitepv & (long)(strSitepv1)) > 0) && (((PublicData.Quanxian & (long)strSitepv3) > 0) || ((PublicData.Quanxian & (long)strSitepv2) != 0)))
                {

                    Permission = "true";

                }
                resultcode = "true";
            }
            catch (Exception e)
            {
                errormsg = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetPermissiontwo:" + e.ToString());
            }
            ret.Add("permission", Permission);
            ret.Add("success", resultcode);
            ret.Add("errormsg", errormsg);
            allret.Add("method", "SysGetPermissionTwoCallBack");
            allret.Add("data", ret);
            return JsonConvert.SerializeObject(allret);
        }
        /// <summary>
        /// Returns the full LrID, not the trimmed site id, together with one object per '|'
        /// separated entry of PublicData.Operatortb.
        /// </summary>
        public string SysGetMakecode(List<string> args)
        {
            JObject allret = new JObject();
            JObject ret = new JObject();
            JArray ja = new JArray();
            string errStr = "";
            try
            {
                string id = PublicData.LrID;
                string oper = PublicData.Operatortb;
                // Split keeps empty parts, so "op1,a|op2,b|" gives [{"name": "op1"}, {"name":
                // "op2"}, {}]. Any entry without exactly one comma also becomes an empty object.
                string[] oper1 = oper.Split('|');
                foreach (string s in oper1)
                {
                    string[] oper2 = s.Split(',');
                    JObject jo = new JObject();
                    if (oper2.Length == 2)
                    {
                        jo.Add("name", oper2[0]);
                    }
                    ja.Add(jo);
                }
                ret.Add("id", id);

            }
            catch (Exception e)
            {
                errStr = e.ToString();
                MyDeBug.debug("LRSystemConfig-SysGetMakecode:" + e.ToString());
                // The exception is rethrown after logging, so on failure the caller receives the
                // exception rather than a JSON reply.
                throw;
            }
            ret.Add("name", ja);
            allret.Add("method", "SysGetMakecodeCallBack");
            allret.Add("data", ret);
            allret.Add("errStr", errStr);
            return JsonConvert.SerializeObject(allret);
        }
        /// <summary>
        /// Sends the full LrID under action "sysmakecodeurl"; the page's arguments are not used.
        /// </summary>
        public void SysGetMakecodeurl(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysmakecodeurl";
                JObject temp = new JObject();
                temp.Add("data", PublicData.LrID);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetMakecodeurl:" + e.ToString());
            }
        }
        /// <summary>
        /// Sends the trimmed site id as "sid" together with the data in args[1], under action
        /// "sysgetconfigknowledge".
        /// </summary>
        public void SysGetConfigKnowledge(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                string siteid = PublicData.LrID.Remove(0, 3);
                obj["action"] = "sysgetconfigknowledge";
                JObject temp = new JObject();
                temp.Add("sid", siteid);
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetConfigKnowledge:" + e.ToString());
            }
        }

        /// <summary>
        /// Lets the user choose an .xls file to import and sends its path under "filename", with
        /// args[1], using the same "sysgetconfigknowledge" action as SysGetConfigKnowledge but
        /// without "sid".
        /// </summary>
        public void SysConfigKnowImport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysgetconfigknowledge";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                       
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("filename", foldPath);
                    ss.Add("data", args[1]);
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysConfigKnowImport:" + e.ToString());
            }
        }

        /// <summary>
        /// Asks for an .xls save path and sends it with args[1] under action "sysknowledgeexport".
        /// </summary>
        public void SysConfigKnowExport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysknowledgeexport";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                        
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("filename", foldPath);
                    ss.Add("data", args[1]);
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysConfigKnowExport:" + e.ToString());
            }
        }

        /// <summary>
        /// Passes args[1] to another window under action "sysgetdisplay".
        /// </summary>
        public void SysGetDisplay(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                string siteid = PublicData.LrID.Remove(0, 3);
                obj["action"] = "sysgetdisplay";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetDisplay:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "syssetdisplay"; the site id computed first is not part of
        /// the message.
        /// </summary>
        public void SysSetDisplay(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                string siteid = PublicData.LrID.Remove(0, 3);
                obj["action"] = "syssetdisplay";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysSetDisplay:" + e.ToString());
            }
        }

        /// <summary>
        /// Passes args[1] under action "sysconfigcanfrm"; the import and export methods below use
        /// the same action.
        /// </summary>
        public void SysCanfrm(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysconfigcanfrm";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysCanfrm:" + e.ToString());
            }
        }
        /// <summary>
        /// Lets the user choose an .xls file and sends its path under "filename", with args[1],
        /// using action "sysconfigcanfrm".
        /// </summary>
        public void SysCanfrmImport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysconfigcanfrm";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                        
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("filename", foldPath);
                    ss.Add("data", args[1]);
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysCanfrmImport:" + e.ToString());
            }
        }
        /// <summary>
        /// Same as the import above, but with a save dialog.
        /// </summary>
        public void SysCanfrmExport(List<string> args, frmMain fm)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysconfigcanfrm";
                string foldPath = "";
                fm.Invoke(new Action(() =>
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel File(*.xls)|*.xls";

                    // Pre-fills the save dialog with a default file name, which the user can
                    // change.
                    dialog.FileName = "CannFile.xls";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foldPath = dialog.FileName;
                        
                    }
                }));
                if (!string.IsNullOrEmpty(foldPath))
                {
                    JObject ss = new JObject();
                    ss.Add("filename", foldPath);
                    ss.Add("data", args[1]);
                    obj["text"] = JsonConvert.SerializeObject(ss);
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = JsonConvert.SerializeObject(obj);
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    SendProcessMessage.Send(pm);
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysCanfrmExport:" + e.ToString());
            }
        }

        /// <summary>
        /// Passes args[1] under action "sysdistribution".
        /// </summary>
        public void SysDistribution(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysdistribution";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysDistribution:" + e.ToString());
            }
        }
        /// <summary>
        /// Requests the operator list under action "sysgetoperstor". It always sends an empty data
        /// string and ignores args.
        /// </summary>
        public void SysGetOperstor(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysgetoperstor";
                JObject temp = new JObject();
                temp.Add("data", "");
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysGetOperstor:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysupdoperatorscells".
        /// </summary>
        public void SysUpdOperatorsCells(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysupdoperatorscells";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysUpdOperatorsCells:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysupdusernameandpwd"; the add and delete methods below
        /// differ only in their action names.
        /// </summary>
        public void SysUpdUserNameAndPwd(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysupdusernameandpwd";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysUpdUserNameAndPwd:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysaddusernameandpwd".
        /// </summary>
        public void SysAddUserNameAndPwd(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysaddusernameandpwd";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysAddUserNameAndPwd:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysdelusernameandpwd".
        /// </summary>
        public void SysDelUserNameAndPwd(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysdelusernameandpwd";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysDelUserNameAndPwd:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysadddepartment"; the update and delete methods below
        /// follow the same pattern.
        /// </summary>
        public void SysAdddepartment(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysadddepartment";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysAdddepartment:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysupddepartment".
        /// </summary>
        public void SysUpddepartment(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysupddepartment";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysUpddepartment:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysdeldepartment".
        /// </summary>
        public void SysDeldepartment(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysdeldepartment";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysDeldepartment:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "syspermissionsvalue".
        /// </summary>
        public void SysPermissionsvalue(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "syspermissionsvalue";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysPermissionsvalue:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysupdip_mac".
        /// </summary>
        public void SysUpdip_mac(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysupdip_mac";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysUpdip_mac:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "syssetoperstorrole".
        /// </summary>
        public void SysSetOperstorRole(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "syssetoperstorrole";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysSetOperstorRole:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "syssetoperstor".
        /// </summary>
        public void SysSetOperstor(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "syssetoperstor";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysSetOperstor:" + e.ToString());
            }
        }
        /// <summary>
        /// Passes args[1] under action "sysupdoperatorscellstwo", kept separate from
        /// "sysupdoperatorscells" so that the receiver can tell the two requests apart.
        /// </summary>
        public void SysUpdOperatorsCellstwo(List<string> args)
        {
            try
            {
                JObject obj = new JObject();
                obj["action"] = "sysupdoperatorscellstwo";
                JObject temp = new JObject();
                temp.Add("data", args[1]);
                obj["text"] = JsonConvert.SerializeObject(temp);
                ProcessMessage msg = new ProcessMessage();
                msg.msgtype = "LRSystemConfig";
                msg.msgtext = JsonConvert.SerializeObject(obj);
                msg.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(msg);
            }
            catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-SysUpdOperatorsCellstwo:" + e.ToString());
            }
        }
        
    }
}

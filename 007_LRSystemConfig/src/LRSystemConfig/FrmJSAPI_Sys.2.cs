/*
 * Handles permission and operator-account requests that arrive as string argument lists, reading
 * and editing rows of the shared Operators and Serverkind tables held in
 * SystemPara.operatorsDS_Ext. SysGetPermission turns a user's stored rights into grouped JSON. For
 * a user whose rights exist only as a purview bit mask, it also writes a positional userauth
 * string back into the row's html column. SysSetPermission then flips single positions of that
 * string, together with the matching purview bits. The other methods add, rename, delete or edit
 * operators, keeping every row's friends list in step, and GetUserNameOnline forwards a state
 * query to another process. Each method takes its payload from args[1] and logs exceptions through
 * MyDeBug.debug, and most of them return null instead of a reply.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Data;
using System.Web;
using Net;
using System.Windows.Forms;
using System.IO.Compression;
using System.Diagnostics;
using System.Xml;
using LRSystemConfig;

namespace LRSystemConfig
{
    internal partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// Builds the permission reply for the user named in args[1]. Rights come from one of two
        /// sources. If the row's html column holds JSON, its userauth string gives one '0'/'1'
        /// character per PublicDataString.Premission entry. Otherwise the purview column is read as
        /// a bit mask and tested for each entry. Entries are then hidden, evaluated, or routed into
        /// the nine group arrays k1..k9. On an exception, success is false and errormsg holds the
        /// exception text. operatorkind stays empty if the failure came before the groups were
        /// attached after the loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysGetPermission(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            bool opResult = false;
            string errMsg = "";
            // Collects one character per Premission entry in the bit-mask path. It is written into
            // html only for those users, so they have a userauth string from then on.
            string _userauth = "";
            // 0 means rights are read from the purview bit mask; 1 means they come from the
            // userauth string parsed out of the html column.
            int user_parsehtmlkind = 0;
            string html = "";
            // Pairs build up in this object across loop iterations. It is pushed and replaced only
            // when a code belongs to a permission group, so pairs from ungrouped entries land in
            // the next grouped object.
            Newtonsoft.Json.Linq.JObject permissionInfo = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject userauth = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject permissionGroup = new Newtonsoft.Json.Linq.JObject();
            string uploadsize = "";
            Newtonsoft.Json.Linq.JArray userinfo = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray usersetting = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray settingRemind = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray settingLNG = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray presentingRoom = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray fatherRoom = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray program = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray toolbar = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JArray exitPath = new Newtonsoft.Json.Linq.JArray();
            DataRow dr;
            try
            {
                // args[1] is the operator name. If no row is found, user_parsehtmlkind stays 0 and
                // html stays empty.
                string OnlineUser = args[1].ToString();
                dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname(OnlineUser);
                if (dr != null)
                {
                    // The row is used only after its stored name is compared to the requested name
                    // by exact string equality.
                    if (!dr["name"].Equals(System.DBNull.Value) && dr["name"].ToString() != null)
                    {
                        if (dr["name"].ToString() == OnlineUser)
                        {
                            // A non-empty html column is taken as JSON with a userauth member. An
                            // empty one falls back to the purview column, which is later converted
                            // by CheckData.Check_Long.
                            if (!String.IsNullOrEmpty(dr["html"].ToString()))
                            {
                                html = dr["html"].ToString();
                                // Invalid JSON here throws and ends the request through the catch
                                // block.
                                userauth = Newtonsoft.Json.Linq.JObject.Parse(html);
                                user_parsehtmlkind = 1;
                            }
                            else
                            {
                                html = dr["purview"].ToString();
                            }
                        }
                    }
                }
                char[] sArray;
                if (user_parsehtmlkind == 1)
                {
                    // For mask-path users sArray stays empty and is never indexed, because every
                    // read of sArray[tempi] sits inside a user_parsehtmlkind == 1 branch.
                    sArray = userauth["userauth"].ToString().ToCharArray();
                }
                else
                {
                    sArray = "".ToCharArray();
                }
                // Each entry has the form "code,name", and entries are separated by '|'. An
                // entry's position in this array is the position of its character in userauth.
                string[] PremissionArray = ((string)PublicDataString.Premission).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (user_parsehtmlkind == 1)
                {
                    // Pads a userauth string that is shorter than the entry list with '0' so every
                    // index is valid. Example: 5 entries and stored "101" give "10100". A longer
                    // string is kept as it is, and its extra characters are ignored.
                    if (sArray.Length < PremissionArray.Length)
                    {
                        string sArray_remain = "";
                        for (int i = 0; i < PremissionArray.Length - sArray.Length; i++)
                        {
                            sArray_remain += "0";
                        }
                        sArray = (userauth["userauth"].ToString() + sArray_remain).ToCharArray();
                    }
                }
                string lng = (string)PeldaRio.LNG;
                for (int tempi = 0; tempi < PremissionArray.Length; tempi++)
                {
                    int permissionValue = 0;
                    string[] splist = PremissionArray[tempi].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    string code = splist[0];
                    // No operatorkind member is parsed for these codes. In the mask path they all
                    // depend on the single bit set operatorkind.k2; in the userauth path each
                    // depends on its own character.
                    bool fixedPermission = code == "222" || code == "333" || code == "64" || code == "65" || code == "66" || code == "67" || code == "68" || code == "69";
                    // Hiding rules checked before any enum parse. For example, code 23 is hidden
                    // unless lng is "cn" or "ja", and code 26 is always hidden.
                    bool hidden = (code == "23" && lng != "cn" && lng != "ja")
                        || code == "26"
                        || (code == "50" && lng != "cn" && lng != "ja")
                        || ((code == "47" || code == "48" || code == "59") && (!CommonClass.CheckSitePurview(SitePurview.k28) || lng != "cn"))
                        || (code == "51" && (!PeldaRio.ISBRILADORUSER || lng != "cn"));
                    operatorkind kind = default(operatorkind);
                    if (!hidden && !fixedPermission)
                    {
                        // Enum.Parse throws for a code with no matching k-member, which aborts the
                        // whole request through the catch block.
                        kind = (operatorkind)Enum.Parse(typeof(operatorkind), "k" + code);
                        // Further hiding by site purview. For example, operatorkind.k22 is hidden
                        // when SitePurview.k18 is absent, and k56 only when both k36 and k33 are
                        // absent. k44, k18 and k30 are always hidden.
                        hidden = (!CommonClass.CheckSitePurview(SitePurview.k18) && kind == operatorkind.k22)
                            || (!CommonClass.CheckSitePurview(SitePurview.k17) && kind == operatorkind.k26)
                            || (!CommonClass.CheckSitePurview(SitePurview.k15) && kind == operatorkind.k27)
                            || (!CommonClass.CheckSitePurview(SitePurview.k25) && kind == operatorkind.k28)
                            || (!CommonClass.CheckSitePurview(SitePurview.k22) && kind == operatorkind.k31)
                            || (!CommonClass.CheckSitePurview(SitePurview.k22) && kind == operatorkind.k52)
                            || (!CommonClass.CheckSitePurview(SitePurview.k19) && kind == operatorkind.k42)
                            || (!CommonClass.CheckSitePurview(SitePurview.k36) && !CommonClass.CheckSitePurview(SitePurview.k33) && kind == operatorkind.k56)
                            || (!CommonClass.CheckSitePurview(SitePurview.k36) && kind == operatorkind.k57)
                            || kind == operatorkind.k44 || kind == operatorkind.k18 || kind == operatorkind.k30;
                    }
                    // A hidden entry still appends '0' so later characters of _userauth keep their
                    // positions. It skips grouping entirely.
                    if (hidden)
                    {
                        if (user_parsehtmlkind == 1)
                        {
                            permissionInfo.Remove(splist[1]);
                        }
                        _userauth += "0";
                        continue;
                    }
                    // Keys look like k<code>|<name>; for example, the entry "19,x" gives "k19|x".
                    string key = "k" + code + "|" + splist[1];
                    if (fixedPermission)
                    {
                        if (user_parsehtmlkind == 0)
                        {
                            // In the mask path a fixed entry is granted when the purview shares
                            // any bit with operatorkind.k2.
                            operatorkind userPurview = (operatorkind)CheckData.Check_Long(html);
                            if (((long)userPurview & (long)operatorkind.k2) > 0L)
                            {
                                permissionInfo.Add(key, 1);
                                permissionValue = 1;
                                _userauth += "1";
                            }
                            else
                            {
                                permissionInfo.Add(key, 0);
                            }
                        }
                        else if (user_parsehtmlkind == 1)
                        {
                            // In the userauth path the value is the stored character as a string.
                            // The JSON therefore holds "0"/"1" strings here but the numbers 0/1 in
                            // the mask path.
                            permissionInfo.Add(key, sArray[tempi].ToString());
                        }
                    }
                    else if (user_parsehtmlkind == 0)
                    {
                        operatorkind userPurview = (operatorkind)CheckData.Check_Long(html);
                        // Any bit shared between the purview and the entry's operatorkind value
                        // grants the entry.
                        if (((long)userPurview & (long)kind) > 0L)
                        {
                            permissionValue = 1;
                            _userauth += "1";
                        }
                        if (code == "19")
                        {
                            // Code 19's result is also copied to PeldaRio.Purview_new19, in both
                            // paths.
                            PeldaRio.Purview_new19 = permissionValue;
                        }
                        permissionInfo.Add(key, permissionValue);
                    }
                    else if (user_parsehtmlkind == 1)
                    {
                        if (code == "19")
                        {
                            PeldaRio.Purview_new19 = CheckData.Check_Int(sArray[tempi].ToString());
                        }
                        permissionInfo.Add(key, sArray[tempi].ToString());
                    }
                    // Appends '0' when nothing was granted, so each non-hidden entry adds exactly
                    // one character in the mask path. This also runs in the userauth path, but
                    // there the string is never saved.
                    if (permissionValue == 0)
                    {
                        _userauth += "0";
                    }
                    // PermissionGroup maps a code to one of k1..k9. The current object, including
                    // any pairs carried over from ungrouped entries, is appended to that group's
                    // array and a fresh object is started. A group value outside k1..k9 drops
                    // those pairs.
                    if (PublicDataString.PermissionGroup.ContainsKey(code))
                    {
                        switch (PublicDataString.PermissionGroup[code])
                        {
                            case "k1":
                                userinfo.Add(permissionInfo);
                                break;
                            case "k2":
                                usersetting.Add(permissionInfo);
                                break;
                            case "k3":
                                settingLNG.Add(permissionInfo);
                                break;
                            case "k4":
                                presentingRoom.Add(permissionInfo);
                                break;
                            case "k5":
                                exitPath.Add(permissionInfo);
                                break;
                            case "k6":
                                fatherRoom.Add(permissionInfo);
                                break;
                            case "k7":
                                program.Add(permissionInfo);
                                break;
                            case "k8":
                                toolbar.Add(permissionInfo);
                                break;
                            case "k9":
                                settingRemind.Add(permissionInfo);
                                break;
                        }
                        permissionInfo = new Newtonsoft.Json.Linq.JObject();
                    }
                }
                // Groups are attached in a fixed order, and a group with no entries appears as an
                // empty array.
                permissionGroup.Add("k1", userinfo);
                permissionGroup.Add("k2", usersetting);
                permissionGroup.Add("k3", settingLNG);
                permissionGroup.Add("k4", presentingRoom);
                permissionGroup.Add("k5", exitPath);
                permissionGroup.Add("k6", fatherRoom);
                permissionGroup.Add("k7", program);
                permissionGroup.Add("k8", toolbar);
                permissionGroup.Add("k9", settingRemind);
                // Mask-path users get their html column written with the computed userauth string
                // and the current uploadsize. Their next call, and SysSetPermission, then take the
                // userauth path.
                if (dr != null && user_parsehtmlkind == 0)
                {
                    if (!dr["name"].Equals(System.DBNull.Value) && dr["name"].ToString() != null)
                    {
                        if (dr["name"].ToString() == OnlineUser)
                        {
                            Newtonsoft.Json.Linq.JObject newauth = new Newtonsoft.Json.Linq.JObject();
                            newauth.Add("userauth", _userauth);
                            newauth.Add("filesize", dr["uploadsize"].ToString());
                            dr["html"] = newauth.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
                        }
                    }
                }
                if (dr != null)
                {
                    uploadsize = dr["uploadsize"].ToString();
                }
                opResult = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                MyDeBug.debug("FrmJSAPI_Sys-SysGetPermission:" + ex.ToString());
            }
            // data is serialized separately, so the caller parses the outer JSON and then the data
            // string inside it.
            JsonData.Add("operatorkind", permissionGroup);
            JsonData.Add("uploadsize", uploadsize);
            JsonData.Add("success", opResult);
            JsonData.Add("errormsg", errMsg);
            JsonResult.Add("method", "SysGetPermissionCallBack");
            JsonResult.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(JsonData));
            return Newtonsoft.Json.JsonConvert.SerializeObject(JsonResult);
        }

        /// <summary>
        /// Applies one permission change from args[1]: JSON with name and purview, where purview is
        /// a two-item array ["k&lt;code&gt;", "0" or "1"]. Only the Premission entry whose code
        /// matches is considered, and only when the new value differs from its current userauth
        /// character. The html column is rewritten with the resulting string, and the purview mask
        /// is also updated except for the fixed codes. Errors are only logged, and null is always
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysSetPermission(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            try
            {
                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(args[1]);
                string name = jo["name"].ToString();
                Newtonsoft.Json.Linq.JArray purview = Newtonsoft.Json.Linq.JArray.Parse(jo["purview"].ToString());
                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname(name);
                string jo_html = "";
                Newtonsoft.Json.Linq.JObject userauth = new Newtonsoft.Json.Linq.JObject();
                if (dr != null)
                {
                    // When the row has no html text, userauth stays an empty JObject.
                    if (dr["html"].ToString() != "" && dr["html"] != null)
                    {
                        jo_html = dr["html"].ToString();
                        userauth = Newtonsoft.Json.Linq.JObject.Parse(jo_html);
                    }
                }
                char[] sArray = userauth["userauth"].ToString().ToCharArray();
                string[] PremissionArray = ((string)PublicDataString.Premission).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // Same '0' padding as in SysGetPermission, so index i always lines up with entry
                // i.
                if (sArray.Length < PremissionArray.Length)
                {
                    string sArray_remain = "";
                    for (int i = 0; i < PremissionArray.Length - sArray.Length; i++)
                    {
                        sArray_remain += "0";
                    }
                    sArray = (userauth["userauth"].ToString() + sArray_remain).ToCharArray();
                }
                Type t = typeof(operatorkind);
                for (int i = 0; i < PremissionArray.Length; i++)
                {
                    string[] splist = PremissionArray[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Every entry is scanned. An entry matches when purview[0] equals "k" followed
                    // by its code.
                    if (purview[0].ToString() == "k" + splist[0])
                    {
                        if (purview[1].ToString() != sArray[i].ToString())
                        {
                            // Fixed codes change only their character; the purview column is left
                            // as it is for them.
                            if (splist[0] == "222" || splist[0] == "333" || splist[0] == "64" || splist[0] == "65" || splist[0] == "66" || splist[0] == "67" || splist[0] == "68" || splist[0] == "69")
                            {
                                if (purview[1].ToString() == "0")
                                {
                                    // A value other than "0" or "1" leaves the character
                                    // unchanged.
                                    sArray[i] = char.Parse("0");
                                }
                                else if (purview[1].ToString() == "1")
                                {
                                    sArray[i] = char.Parse("1");
                                }
                            }
                            else
                            {
                                // The code's operatorkind value, taken as a long, is the bit set
                                // passed to CommonClass.RemovePurview or CommonClass.AddPurview
                                // along with the row's current purview.
                                string permissionstr = ((long)Enum.Parse(t, "k" + splist[0])).ToString();
                                if (purview[1].ToString() == "0")
                                {
                                    // The character and the purview column are updated together,
                                    // so both forms of the right stay in agreement.
                                    long purview_new = CommonClass.RemovePurview(long.Parse(dr["purview"].ToString()), long.Parse(permissionstr));
                                    sArray[i] = char.Parse("0");
                                    dr["purview"] = purview_new;
                                }
                                else if (purview[1].ToString() == "1")
                                {
                                    long purview_new = CommonClass.AddPurview(long.Parse(dr["purview"].ToString()), long.Parse(permissionstr));
                                    sArray[i] = char.Parse("1");
                                    dr["purview"] = purview_new;
                                }
                            }
                        }
                    }
                }
                // The padded string is what gets saved, so a short stored userauth grows to the
                // full entry count here.
                string newsArray = new string(sArray);
                Newtonsoft.Json.Linq.JObject newauth = new Newtonsoft.Json.Linq.JObject();
                newauth.Add("userauth", newsArray);
                newauth.Add("filesize", dr["uploadsize"].ToString());
                dr["html"] = newauth.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_SysSetPermission:" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Sets one column of an operator row from JSON with name, cellkey (the column name) and
        /// cellvalue, writing only when the text differs. Changing friends on the row whose name
        /// equals PeldaRio.USERID also sets save_friend_toswt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysUpdOperatorsCells(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            // This parse sits outside the try block, so malformed JSON throws to the caller
            // instead of being logged.
            Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(args[1].ToString());
            try
            {
                string name = jo["name"].ToString();
                string columnname = jo["cellkey"].ToString();
                string cellvalue = jo["cellvalue"].ToString();
                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname(name);
                if (dr != null)
                {
                    // An unknown column name throws here, and the exception is only logged.
                    if (dr[columnname].ToString() != cellvalue)
                    {
                        dr[columnname] = cellvalue;
                        if (columnname == "friends" && name == (string)PeldaRio.USERID)
                        {
                            save_friend_toswt = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysUpdOperatorsCells" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Overwrites iplist and maclist of the named operator with url and mac. Both come from the
        /// data member of args[1], which is itself a JSON string and is parsed a second time. If no
        /// row is found, the assignment throws and the exception is only logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysUpdip_mac(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            try
            {
                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(args[1].ToString());
                Newtonsoft.Json.Linq.JObject jodata = Newtonsoft.Json.Linq.JObject.Parse(jo["data"].ToString());
                string name = jodata["name"].ToString();
                string url = jodata["url"].ToString();
                string mac = jodata["mac"].ToString();
                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname(name);
                dr["iplist"] = url;
                dr["maclist"] = mac;
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysUpdip_mac" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Renames an operator and stores its password. A rename first rewrites every row's friends
        /// entries from |old| to |new|, then records old→new in SystemPara.SynOnames, and only then
        /// changes the name. This order matters because both earlier steps read dr["name"] as the
        /// old name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysUpdUserNameAndPwd(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            try
            {
                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(args[1].ToString());
                Newtonsoft.Json.Linq.JObject jodata = Newtonsoft.Json.Linq.JObject.Parse(jo["data"].ToString());
                string oldname = jodata["oldname"].ToString();
                string name = jodata["name"].ToString();
                string pwd = jodata["password"].ToString();
                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname(oldname);
                if (dr != null)
                {
                    if (dr["name"].ToString() != name)
                    {
                        //先修改依赖此账号显示名称的资料
                        DataRow[] drarray = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Select("", "", DataViewRowState.CurrentRows);
                        foreach (DataRow tempdr in drarray)
                        {
                            if (!tempdr["friends"].Equals(System.DBNull.Value) && tempdr["friends"].ToString() != null)
                            {
                                // Example: friends "|a|b|" with b renamed to c becomes "|a|c|".
                                // Only names wrapped in '|' on both sides match.
                                string newfriends = tempdr["friends"].ToString().Replace("|" + dr["name"] + "|", "|" + name + "|");
                                if (tempdr["friends"].ToString() != newfriends)
                                {
                                    tempdr["friends"] = newfriends;
                                }
                            }
                        }
                        // An existing entry for the old name is updated instead of added again, so
                        // each old name has one target.
                        if (SystemPara.SynOnames.ContainsKey(dr["name"].ToString()))
                        {
                            SystemPara.SynOnames[dr["name"].ToString()] = name;
                        }
                        else
                        {
                            SystemPara.SynOnames.Add(dr["name"].ToString(), name);
                        }
                        dr["name"] = name;
                    }
                    // The password is stored only as TorvoNo.Encrypt output, keyed by SITEID minus
                    // its first three characters. Remove throws when SITEID is shorter than three
                    // characters. The row is written only when the encrypted text differs.
                    string oldpwd = TorvoNo.Encrypt(pwd, ((string)PeldaRio.SITEID).Remove(0, 3));
                    if (dr["password"].ToString() != oldpwd)
                    {
                        dr["password"] = oldpwd;
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysUpdUserNameAndPwd" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Appends a new operator row with the given name, the encrypted password and fixed
        /// starting values: purview 705, a preset html userauth string, maxline 20 and Serverkind
        /// "|0|". If Rows.Add rejects the row, the exception is only logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysAddUserNameAndPwd(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            try
            {
                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(args[1].ToString());
                Newtonsoft.Json.Linq.JObject jodata = Newtonsoft.Json.Linq.JObject.Parse(jo["data"].ToString());
                string name = jodata["name"].ToString();
                string pwd = jodata["password"].ToString();
                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.NewRow();
                dr["name"] = name;
                dr["password"] = TorvoNo.Encrypt(pwd, ((string)PeldaRio.SITEID).Remove(0, 3));
                dr["purview"] = 705;
                // The preset userauth string is positional like the ones SysGetPermission writes.
                // If it is shorter than the Premission list, readers pad it with '0'.
                string html = "{\"userauth\":\"1000001000000000000000000000100000000\",\"filesize\":\"0\"}";
                dr["html"] = html;
                dr["maxline"] = 20;
                dr["Serverkind"] = "|0|";
                ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysAddUserNameAndPwd" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// 获取房间内账户状态
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUserNameOnline(List<string> args)
        {
            // Asks for an account's state by sending a get_operatorstate message, with this site,
            // the current user and the target user id, to another process through
            // SendProcessMessage. When a send is made, null is returned, and
            // GetUserNameOnlineCallBack is named as the callback. When PeldaRio.SWT_APPID is 0,
            // nothing is sent and an ErrCallBack reply with empty data is returned instead. An
            // exception leaves JsonResult empty, so "{}" is returned.
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject onlyJsonData = new Newtonsoft.Json.Linq.JObject();
            try
            {
                Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();
                onlyJsonData.Add("siteid", (string)PeldaRio.SITEID);
                onlyJsonData.Add("userid", (string)PeldaRio.USERID);
                onlyJsonData.Add("guserid", args[1].ToString());

                data["action"] = "get_operatorstate";
                data["text"] = onlyJsonData;
                if (PeldaRio.SWT_APPID == 0)
                {
                    JsonResult.Add("method", "ErrCallBack");
                    JsonResult.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(JsonData));
                }
                else
                {
                    ProcessMessage pm = new ProcessMessage();
                    pm.msgtype = "LRSystemConfig";
                    pm.msgtext = Newtonsoft.Json.JsonConvert.SerializeObject(data);
                    // The current process's main window handle, written as a string, identifies
                    // the sender in the message.
                    pm.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                    pm.callbackfunction = "GetUserNameOnlineCallBack";

                    SendProcessMessage.Send(pm);
                    return null;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys-GetUserNameOnline:" + ex.ToString());
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(JsonResult);
        }

        /// <summary>
        /// Deletes the named operator after removing it from every row's friends list; for example,
        /// "|a|b|c|" without b becomes "|a|c|". success is true only when the row was found and
        /// deleted, so an unknown name reports false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysDelUserNameAndPwd(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            bool success = false;
            try
            {
                string name = args[1].ToString();

                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.FindByname(name);
                if (dr != null)
                {
                    //先修改依赖此账号的资料
                    DataRow[] drarray = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Operators.Select("", "", DataViewRowState.CurrentRows);
                    foreach (DataRow tempdr in drarray)
                    {
                        if (!tempdr["friends"].Equals(System.DBNull.Value) && tempdr["friends"].ToString() != null)
                        {
                            // The friends pass runs before Delete because it reads dr["name"], and
                            // a deleted row's current values can no longer be read.
                            string newfriends = tempdr["friends"].ToString().Replace("|" + dr["name"] + "|", "|");
                            if (tempdr["friends"].ToString() != newfriends)
                            {
                                tempdr["friends"] = newfriends;
                            }
                        }
                    }
                    // DataRow.Delete marks a row that is already stored as Deleted until changes
                    // are accepted; a row that was only added is removed at once.
                    dr.Delete();
                    success = true;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysDelUserNameAndPwd" + ex.Message);
            }
            JsonData.Add("success", success);
            JsonResult.Add("method", "SysDelUserNameAndPwdCallBack");
            JsonResult.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(JsonData));
            return Newtonsoft.Json.JsonConvert.SerializeObject(JsonResult);
        }

        /// <summary>
        /// Appends a Serverkind row with the name and lng from args[1]. Errors are only logged, and
        /// no reply is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SysAdddepartment(List<string> args)
        {
            Newtonsoft.Json.Linq.JObject JsonData = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject JsonResult = new Newtonsoft.Json.Linq.JObject();
            try
            {
                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(args[1].ToString());

                string depName = jo["name"].ToString();
                string lng = jo["lng"].ToString();
                DataRow dr = ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.NewRow();
                dr["name"] = depName;
                dr["lng"] = lng;
                ((OperatorsDS_Ext)SystemPara.operatorsDS_Ext).Serverkind.Rows.Add(dr);

            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Sys_SysAdddepartment" + ex.Message);
            }
            return null;
        }
    }
}

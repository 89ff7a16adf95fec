/*
 * Handles requests from an embedded page. Each public method takes a list of string arguments, and
 * some read a JSON payload at index 1. Each returns a compact JSON string of the form {action,
 * text}, where action names the page callback and text is itself a serialized JSON object. SetCrad
 * and GetQrImgData post JSON to remote endpoints through HttpUtil.SendHttpPost. GetHomeData and
 * GetAysDataHead run aggregate queries over two SQLite files that CommonClass.GetDataPath resolves
 * under the site's BDTiny folder, and the remaining methods read values held in PeldaRio. SetCrad
 * and GetHomeData log and rethrow failures, while the others report them through a flag, an error
 * action or partial data.
 */
namespace ObdaNor
{

    internal partial class FrmJSAPI_Info
    {
        /// <summary>
        /// 设置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SetCrad(System.Collections.Generic.List<string> args)
        {
            // The text wrapped in the callback is the server's parsed reply. Every failure
            // rethrows before the return, so on error the caller gets the exception rather than a
            // callback.
            Newtonsoft.Json.Linq.JObject textResult = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject datatResult = new Newtonsoft.Json.Linq.JObject();
            string strName = string.Empty;
            string strHead = string.Empty;
            string strTel = string.Empty;
            string strQQ = string.Empty;
            string strWeChat = string.Empty;
            string strNetAddr = string.Empty;
            try
            {
                Newtonsoft.Json.Linq.JObject jobj = new Newtonsoft.Json.Linq.JObject();
                // An empty payload leaves jobj empty, so the indexers below return null and the
                // first ToString throws, which the catch logs and rethrows; a payload missing any
                // of the six keys fails the same way.
                if (!string.IsNullOrEmpty(args[1]))
                {
                    jobj = Newtonsoft.Json.Linq.JObject.Parse(args[1]);
                }
                // Incoming keys are mixed case (Tel, QQ, Wechat, Remark) and are sent on under
                // lowercase names; Remark travels through strNetAddr into the remark field.
                strName = jobj["name"].ToString();
                strHead = jobj["headurl"].ToString();
                strTel = jobj["Tel"].ToString();
                strQQ = jobj["QQ"].ToString();
                strWeChat = jobj["Wechat"].ToString();
                strNetAddr = jobj["Remark"].ToString();
                //base64编码的头像
                if (strHead.Contains("data:image/jpeg;base64,") || strHead.Contains("data:image/png;base64") || strHead.Contains(" data:image/jpg;base64") || strHead.Contains("data:image/gif;base64"))
                {
                    // Reached only when headurl carries one of the listed data URI prefixes. The
                    // value is split at its first comma, so for "data:image/png;base64,AAAA" only
                    // "AAAA" is kept as the image payload.
                    int firstImgHeadIndex = strHead.IndexOf(",");
                    string stringImgHead = strHead.Substring(firstImgHeadIndex + 1);
                    // The extension defaults to .jpg and is replaced by the first match in the
                    // order jpeg, png, gif, so a jpeg header gives .jpeg rather than .jpg.
                    string imgExt = ".jpg";
                    if (strHead.Contains("data:image/jpeg;base64,"))
                    {
                        imgExt = ".jpeg";
                    }
                    else if (strHead.Contains("data:image/png;base64"))
                    {
                        imgExt = ".png";
                    }
                    else if (strHead.Contains("data:image/gif;base64"))
                    {
                        imgExt = ".gif";
                    }
                    // UploadImg receives the extension, the site id and the bare base64 text, and
                    // the imgurl it returns becomes the stored avatar path instead of the inline
                    // data.
                    ModUploadImg mo1 = UploadImg(imgExt, PeldaRio.SITEID, stringImgHead);
                    // Replace swaps the api segment of the service base path for cimg, so the
                    // avatar is saved as an absolute address on the image host rather than the API
                    // host.
                    strHead = "https://service.example/api/".Replace("api", "cimg") + mo1.imgurl;
                }

                // The request body pairs the card fields with the current site and user ids from
                // PeldaRio, so the card is stored against the signed-in user.
                Newtonsoft.Json.Linq.JObject dtJobj = new Newtonsoft.Json.Linq.JObject();
                dtJobj.Add("siteid", PeldaRio.SITEID);
                dtJobj.Add("userid", PeldaRio.USERID);
                dtJobj.Add("name", strName);
                dtJobj.Add("headurl", strHead);
                dtJobj.Add("tel", strTel);
                dtJobj.Add("qq", strQQ);
                dtJobj.Add("wechat", strWeChat);
                dtJobj.Add("remark", strNetAddr);
                string pathUrl = "https://service.example/api/MnSettings.ashx?action=upcard";
                string retVal = HttpUtil.SendHttpPost(pathUrl, dtJobj.ToString());
                // The reply must be a JSON object; any other body makes Parse throw, and the catch
                // logs and rethrows it.
                datatResult = Newtonsoft.Json.Linq.JObject.Parse(retVal);
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_SetCrad" + ex.ToString());
                throw;
            }
           // datatResult is never null here, because Parse either returns an object or throws, so
           // text is always the reply serialized without indentation.
           textResult.Add ("action", "SetInfoCallBack");
           textResult.Add ("text", (datatResult == null ? "" : datatResult.ToString(Newtonsoft.Json.Formatting.None)));
            //回调
            return textResult.ToString(Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// 获取客服列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCusInfor(System.Collections.Generic.List<string> args)
        {
            // Collects one {"username": name} object per non-empty operator name, in the order
            // they appear.
            Newtonsoft.Json.Linq.JArray jarrayCuslist = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JObject textResult = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject datatResult = new Newtonsoft.Json.Linq.JObject();
            try
            {
                // PeldaRio.OPERATORS must hold JSON array text; for ["a","","b"] the loop yields
                // two entries, a then b, and the empty element is skipped.
                Newtonsoft.Json.Linq.JArray jarray = Newtonsoft.Json.Linq.JArray.Parse(PeldaRio.OPERATORS);
                for (int i = 0; i < jarray.Count; i++)
                {
                    // Elements are compared by their ToString form, so a non-string element such
                    // as a number is kept as its text.
                    if (jarray[i].ToString() != "")
                    {
                        Newtonsoft.Json.Linq.JObject jobj = new Newtonsoft.Json.Linq.JObject();
                        jobj.Add("username", jarray[i].ToString());
                        jarrayCuslist.Add(jobj);
                    }
                }

            }
            catch (System.Exception ex)
            {
                // When OPERATORS is empty, Parse fails and the method returns the error action
                // with text "{}", since datatResult is still empty. Any other failure is logged
                // and falls through to the normal callback with whatever names were collected
                // before the fault.
                if (PeldaRio.OPERATORS == "")
                {
                    textResult.Add("action", "GetCusInforErrCallBack");
                    textResult.Add("text", (datatResult == null ? "" : datatResult.ToString(Newtonsoft.Json.Formatting.None)));
                    return textResult.ToString(Newtonsoft.Json.Formatting.None);
                }
                MyDebug.debug("FrmJSAPI_GetCusInfor" + ex.ToString());
            }
            // On success text is {"list":[...]}. An array with no non-empty names yields an empty
            // list, not the error action.
            datatResult.Add("list", jarrayCuslist);
            //操作成功
            textResult.Add("action", "GetCusInforCallBack");
            textResult.Add("text", (datatResult == null ? "" : datatResult.ToString(Newtonsoft.Json.Formatting.None)));
            //回调
            return textResult.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// /获取渠道二维码/
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetQrImgData(System.Collections.Generic.List<string> args)
        {
            // Reports a success flag plus, only when the server reports success, its list; every
            // failure path ends with success false and no list.
            Newtonsoft.Json.Linq.JObject Returnjobj = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject Jobjtext = new Newtonsoft.Json.Linq.JObject();
            var Bsuccess = false;
            try
            {
                Newtonsoft.Json.Linq.JObject jObject = new Newtonsoft.Json.Linq.JObject();
                jObject.Add("siteid", PeldaRio.SITEID);
                jObject.Add("cusname", "");
                // The site id goes both in the query string and in the body, and cusname is sent
                // empty.
                string url = "https://service.example/api/QrCode.ashx?action=getqransdata&siteid="+PeldaRio.SITEID;
                string result = HttpUtil.SendHttpPost(url, jObject.ToString());
                // The cast requires the reply to be a JSON object. An array or malformed text
                // throws and is logged, leaving success false.
                Newtonsoft.Json.Linq.JObject paras = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                // success is read through its text, so true in any letter case passes. A missing
                // success key yields a null token whose ToString throws, which is caught and
                // reported as false.
                if (System.Convert.ToBoolean(paras["success"].ToString()))
                {
                    Bsuccess = true;
                    // The list is stored as the token's JSON text, so the page receives it as a
                    // string nested inside text and must parse it a second time.
                    Jobjtext.Add("list", paras["list"].ToString());
                }
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("FrmJSAPI_GetQrImgData" + ex.ToString());
            }
            // Added after the try, so success appears on failure too, and follows list when list
            // is present.
            Jobjtext.Add("success", Bsuccess);
            Returnjobj.Add("action", "GetQrImgDataCallBack");
            Returnjobj.Add("text", (Jobjtext == null ? "" : Jobjtext.ToString(Newtonsoft.Json.Formatting.None)));
            return Returnjobj.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 获取首页统计数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetHomeData(System.Collections.Generic.List<string> args)
        {
            // Parsed outside the try, so a missing or malformed payload throws here without being
            // logged.
            Newtonsoft.Json.Linq.JObject jobj = Newtonsoft.Json.Linq.JObject.Parse(args[1]);
            Newtonsoft.Json.Linq.JObject Returnjobj = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JObject jObjtext = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JArray jarray = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JObject jObject = new Newtonsoft.Json.Linq.JObject();
            bool Bsuccess = false;
            try
            {
                var starttime = jobj["starttime"].ToString();
                var endtime = jobj["endtime"].ToString();
                // The window defaults to today from midnight to 23:59:00 only when both bounds are
                // empty. A single empty bound reaches Convert.ToDateTime and throws
                // FormatException, which is logged and rethrown.
                if (starttime.Length == 0 && endtime.Length == 0)
                {
                    starttime = System.DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                    endtime = System.DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:00";
                }
                var GroupID = "";
                var sqlwhere = "";
                // Client records live in tb_clients.config and chat records in baiduapp.config,
                // both resolved per site through CommonClass.GetDataPath.
                var filepath = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("data source=" + filepath))
                {
                    conn.Open();
                    // Each read runs inside a transaction committed after the reader closes, so
                    // the connection is closed with no transaction left open.
                    using (System.Data.SQLite.SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                        {
                            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                            strSQL.Append(@" select ");
                            // Counts clients with a non-empty mobile and with a non-empty
                            // wechatcode. A NULL value makes the comparison NULL, so the case
                            // falls to 0, and ifnull turns the NULL sum over zero rows into 0.
                            strSQL.Append(@" ifnull(sum((case when mobile != ''  then 1 else 0 end)),0) as mobilenum, ");
                            strSQL.Append(@" ifnull(sum((case when wechatcode != '' then 1 else 0 end)),0) as wechatcodenum ");
                            strSQL.Append(@" from tb_clients");
                            // Only the start bound filters clients; the end bound plays no part in
                            // this query.
                            strSQL.Append(" where datetime(createtime) > @starttime ");
                            cmd.CommandText = strSQL.ToString();
                            System.Data.SQLite.SQLiteParameter parameter = null;
                            parameter = new System.Data.SQLite.SQLiteParameter("@starttime", System.Convert.ToDateTime(starttime));
                            cmd.Parameters.Add(parameter);
                            using (System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader())
                            {
                                // An aggregate without GROUP BY returns exactly one row, so this
                                // adds one object, always first in the list, with the two counts
                                // as strings.
                                while (dataReader.Read())
                                {
                                    Newtonsoft.Json.Linq.JObject jObj = new Newtonsoft.Json.Linq.JObject();
                                    jObj.Add("forelectricitynum", dataReader["mobilenum"].ToString());
                                    jObj.Add("wxcodenum", dataReader["wechatcodenum"].ToString());
                                    jarray.Add(jObj);
                                }
                            }
                            trans.Commit();
                        }
                    }
                    conn.Close();
                }
                filepath = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "baiduapp.config");
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("data source=" + filepath))
                {
                    conn.Open();
                    using (System.Data.SQLite.SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                        {
                            sqlwhere = "";
                            // GroupID is set to empty above, so as written the chat query runs
                            // without the nowcusname filter.
                            if (GroupID != "")
                            {
                                sqlwhere += " AND  nowcusname in(" + GroupID + ")";
                            }

                            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                            strSQL.Append(@" select ");
                            strSQL.Append(@" count(*) as totalcall, ");
                            // Chats are bucketed by customer message count, each bucket requiring
                            // at least one visitor message: 9 or more is rattlingtalk, 5 to 8 is
                            // preferablytalk, and 2 to 4 is generaltalk. A chat with cusmsgcount 1
                            // and vismsgcount 3 lands in none of these three but still counts as
                            // valid.
                            strSQL.Append(@" ifnull(sum((case when cusmsgcount >= 9 and vismsgcount > 0 then 1 else 0 end)),0) as rattlingtalk, ");
                            strSQL.Append(@" ifnull(sum((case when cusmsgcount >= 5 and cusmsgcount < 9 and vismsgcount > 0 then 1 else 0 end)),0) as preferablytalk, ");
                            strSQL.Append(@" ifnull(sum((case when cusmsgcount >= 2 and cusmsgcount< 5 and vismsgcount > 0 then 1 else 0 end)),0) as generaltalk, ");
                            // validtalk needs both counts non-zero, while invalidtalk covers every
                            // case where at least one count is zero. For non-null counts,
                            // validtalk plus invalidtalk therefore equals totalcall.
                            strSQL.Append(@" ifnull(sum((case when cusmsgcount != 0 and vismsgcount != 0 then 1 else 0 end)),0) as validtalk, ");
                            strSQL.Append(@" ifnull(sum((case when (cusmsgcount=0 and vismsgcount != 0)or(cusmsgcount!=0 and vismsgcount = 0)or(cusmsgcount = 0 and vismsgcount = 0) then 1 else 0 end)),0) as invalidtalk ");
                            strSQL.Append(@" from tb_chat");
                            // A chat counts only if it was created after the start bound and ended
                            // before the end bound, both comparisons exclusive.
                            strSQL.Append(" where datetime(createtime) > @starttime and datetime(endtime) < @endtime " + sqlwhere);
                            cmd.CommandText = strSQL.ToString();
                            System.Data.SQLite.SQLiteParameter parameterStartTime = new System.Data.SQLite.SQLiteParameter("@startTime", System.Convert.ToDateTime(starttime));
                            System.Data.SQLite.SQLiteParameter parameterEndTime = new System.Data.SQLite.SQLiteParameter("@endTime", System.Convert.ToDateTime(endtime));
                            cmd.Parameters.Add(parameterStartTime);
                            cmd.Parameters.Add(parameterEndTime);
                            using (System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    Newtonsoft.Json.Linq.JObject jObj = new Newtonsoft.Json.Linq.JObject();
                                    // totalcall passes through int.Parse before being turned back
                                    // into text, while the other columns are passed on directly as
                                    // their text.
                                    int rt = int.Parse(dataReader["totalcall"].ToString());
                                    jObj.Add("totalcall", rt.ToString());
                                    jObj.Add("rattlingtalk", dataReader["rattlingtalk"].ToString());
                                    jObj.Add("preferablytalk", dataReader["preferablytalk"].ToString());
                                    jObj.Add("generaltalk", dataReader["generaltalk"].ToString());
                                    jObj.Add("validtalk", dataReader["validtalk"].ToString());
                                    jObj.Add("invalidtalk", dataReader["invalidtalk"].ToString());
                                    // This second object follows the client counts, so the page's
                                    // list holds two entries in that fixed order.
                                    jarray.Add(jObj);
                                }
                            }
                            trans.Commit();
                        }
                    }
                    conn.Close();
                }
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("FrmJSAPI_GetHomeData" + ex.ToString());
                throw;
            }
            jObjtext.Add("list", jarray);
            //操作成功
            Returnjobj.Add("action", "GetHomeDataCallBack");
            Returnjobj.Add("text", (jObjtext == null ? "" : jObjtext.ToString(Newtonsoft.Json.Formatting.None)));
            //回调
            return Returnjobj.ToString(Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// 获取权限
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCusAuth(System.Collections.Generic.List<string> args)
        {
            // text is {"data":true} only when PeldaRio.ISADMIN equals "1"; any other value,
            // including null, gives false.
            Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();//json对象
            Newtonsoft.Json.Linq.JObject Returnjobj = new Newtonsoft.Json.Linq.JObject();
            var flg = false;
            try
            {
                if (PeldaRio.ISADMIN == "1") flg = true;
            }
            catch
            {
                // Any exception while reading ISADMIN is swallowed without logging and reported as
                // false.
                flg = false;
            }
            Returnjobj.Add("data", flg);
            data.Add("action", "GetCusAuthCallBack");
            data.Add("text", (Returnjobj == null ? "" : Returnjobj.ToString(Newtonsoft.Json.Formatting.None)));
            return data.ToString(Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// 获取站点信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSiteMessage(System.Collections.Generic.List<string> args)
        {
            // Returns a single-entry list with the site id, PeldaRio.AuthMaxTime and the
            // application's product version, flagged data true. A failure leaves data false with
            // an empty list.
            Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();//json对象
            Newtonsoft.Json.Linq.JObject Returnjobj = new Newtonsoft.Json.Linq.JObject();
            Newtonsoft.Json.Linq.JArray jarray = new Newtonsoft.Json.Linq.JArray();
            var Success = false;
            try
            {
                Newtonsoft.Json.Linq.JObject jObjtext = new Newtonsoft.Json.Linq.JObject();
                jObjtext.Add("siteid", PeldaRio.SITEID);
                jObjtext.Add("endtime", PeldaRio.AuthMaxTime);
                jObjtext.Add("version", System.Windows.Forms.Application.ProductVersion.ToString());
                jarray.Add(jObjtext);
                Success = true;
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_GetAysDataHead" + ex.ToString());
            }
            Returnjobj.Add("data", Success);
            Returnjobj.Add("list", jarray);
            // This action name has no CallBack suffix, so the page handler must match
            // SynGetSiteMessage exactly.
            data.Add("action", "SynGetSiteMessage");
            data.Add("text", (Returnjobj == null ? "" : Returnjobj.ToString(Newtonsoft.Json.Formatting.None)));
            return data.ToString(Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// 获取统计头部数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetAysDataHead(System.Collections.Generic.List<string> args)
        {
            Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();//json对象
            Newtonsoft.Json.Linq.JObject Returnjobj = new Newtonsoft.Json.Linq.JObject();
            bool Success = false;
            Newtonsoft.Json.Linq.JArray jarray = new Newtonsoft.Json.Linq.JArray();
            try
            {
                string filepath = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
                string filepathik = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "baiduapp.config");
                //获取当前周的日期
                var dtime = System.DateTime.Parse(System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day + " 00:00:00");
                //当前日期是星期几
                int weekday = System.Convert.ToInt32(dtime.DayOfWeek);
                // DayOfWeek counts from Sunday as 0, so this maps Monday to 0 through Sunday to 6.
                // On a Wednesday the value 3 becomes 2.
                weekday = weekday == 0 ? 6 : weekday - 1;
                // The negated offset steps back to this week's Monday, and adding 7 gives the next
                // Monday as the exclusive end of the week.
                int weddaynum = -1 * weekday;
                //周一日期
                System.DateTime weekdaystart = dtime.AddDays(weddaynum);
                //下周一日期
                System.DateTime weekdayend = weekdaystart.AddDays(7);
                //本月的第一天
                System.DateTime firstDay = dtime.AddDays(1 - dtime.Day).Date;
                //本月的最后一天
                System.DateTime lastDay = dtime.AddDays(1 - dtime.Day).Date.AddMonths(1).AddSeconds(-1);
                // firstDay steps back Day minus 1 days, and lastDay adds a month and subtracts one
                // second, so any day in March gives March 1 00:00:00 to March 31 23:59:59. This
                // first query reads only the chat file.
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("data source=" + filepathik))
                {
                    conn.Open();
                    using (System.Data.SQLite.SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                        {
                            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                            strSQL.Append(@" select ");
                            // Both counts come from one pass over tb_chat. The comparisons are
                            // exclusive, so a chat created exactly at Monday midnight or exactly
                            // at the first of the month falls outside its window.
                            strSQL.Append(@" ifnull(sum((case when createtime > @dtweekfist AND createtime < @dtweeklast  then 1 else 0 end)),0) as weektalkcount,");
                            strSQL.Append(@" ifnull(sum((case when createtime > @dtmonthstart AND createtime < @dtmonthend  then 1 else 0 end)),0) as monthtalkcount  ");
                            strSQL.Append(@" FROM tb_chat ");
                            cmd.CommandText = strSQL.ToString();
                            System.Data.SQLite.SQLiteParameter parameterdata1 = new System.Data.SQLite.SQLiteParameter("@dtweekfist", System.Convert.ToDateTime(weekdaystart));
                            System.Data.SQLite.SQLiteParameter parameterdata2 = new System.Data.SQLite.SQLiteParameter("@dtweeklast", System.Convert.ToDateTime(weekdayend));
                            System.Data.SQLite.SQLiteParameter parameterdata3 = new System.Data.SQLite.SQLiteParameter("@dtmonthstart", System.Convert.ToDateTime(firstDay));
                            System.Data.SQLite.SQLiteParameter parameterdata4 = new System.Data.SQLite.SQLiteParameter("@dtmonthend", System.Convert.ToDateTime(lastDay));
                            cmd.Parameters.Add(parameterdata1);
                            cmd.Parameters.Add(parameterdata2);
                            cmd.Parameters.Add(parameterdata3);
                            cmd.Parameters.Add(parameterdata4);
                            using (System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader())
                            {
                                // The aggregate returns a single row, which becomes the first
                                // entry of jarray.
                                while (dataReader.Read())
                                {
                                    Newtonsoft.Json.Linq.JObject jObj = new Newtonsoft.Json.Linq.JObject();
                                    jObj.Add("weektalkcount", dataReader["weektalkcount"].ToString());
                                    jObj.Add("monthtalkcount", dataReader["monthtalkcount"].ToString());
                                    jarray.Add(jObj);
                                }
                            }
                            trans.Commit();
                        }
                    }
                    conn.Close();
                }
                // The second connection opens the chat file again and attaches the client file
                // inside the statement, so one query can test clients against tb_chat.
                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("data source=" + filepathik))
                {
                    conn.Open();
                    using (System.Data.SQLite.SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                        {
                            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                            // @path is bound to the tb_clients.config path, and its tables are
                            // addressed through the client schema. The attachment belongs to this
                            // connection only.
                            strSQL.Append(@"ATTACH DATABASE @path AS client;");
                            strSQL.Append(@"select ");
                            // visitorcount counts every client row with a non-null cid, with no
                            // date filter.
                            strSQL.Append(@" count(client.tb_clients.cid) AS visitorcount,");
                            // The four gender counts cover clients with gender '1' or '2' whose
                            // cid appears in a chat created inside the week or the month window.
                            // The test is made per client row, so a client with several chats in
                            // the window counts once.
                            strSQL.Append(@" ifnull(sum((case when client.tb_clients.gender = '1' and client.tb_clients.cid IN(select cid from tb_chat where createtime > @dtweekfist AND createtime < @dtweeklast ) then 1 else 0 end)),0) AS weekmancount,");
                            strSQL.Append(@" ifnull(sum((case when client.tb_clients.gender = '2' and client.tb_clients.cid IN(select cid from tb_chat where createtime > @dtweekfist AND createtime < @dtweeklast ) then 1 else 0 end)),0) AS weekwomancount,");
                            strSQL.Append(@" ifnull(sum((case when client.tb_clients.gender = '1' and client.tb_clients.cid IN(select cid from tb_chat where createtime > @dtmonthstart AND createtime < @dtmonthend ) then 1 else 0 end)),0) AS monthmancount,");
                            strSQL.Append(@" ifnull(sum((case when client.tb_clients.gender = '2' and client.tb_clients.cid IN(select cid from tb_chat where createtime > @dtmonthstart AND createtime < @dtmonthend ) then 1 else 0 end)),0) AS monthwomancount");
                            strSQL.Append(@" from client.tb_clients ");
                            cmd.CommandText = strSQL.ToString();
                            System.Data.SQLite.SQLiteParameter path = new System.Data.SQLite.SQLiteParameter("@path", filepath);
                            System.Data.SQLite.SQLiteParameter parameterdata1 = new System.Data.SQLite.SQLiteParameter("@dtweekfist", System.Convert.ToDateTime(weekdaystart));
                            System.Data.SQLite.SQLiteParameter parameterdata2 = new System.Data.SQLite.SQLiteParameter("@dtweeklast", System.Convert.ToDateTime(weekdayend));
                            System.Data.SQLite.SQLiteParameter parameterdata3 = new System.Data.SQLite.SQLiteParameter("@dtmonthstart", System.Convert.ToDateTime(firstDay));
                            System.Data.SQLite.SQLiteParameter parameterdata4 = new System.Data.SQLite.SQLiteParameter("@dtmonthend", System.Convert.ToDateTime(lastDay));
                            cmd.Parameters.Add(path);
                            cmd.Parameters.Add(parameterdata1);
                            cmd.Parameters.Add(parameterdata2);
                            cmd.Parameters.Add(parameterdata3);
                            cmd.Parameters.Add(parameterdata4);
                            using (System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    Newtonsoft.Json.Linq.JObject jObj = new Newtonsoft.Json.Linq.JObject();
                                    jObj.Add("weekmancount", dataReader["weekmancount"].ToString());
                                    jObj.Add("weekwomancount", dataReader["weekwomancount"].ToString());
                                    jObj.Add("monthmancount", dataReader["monthmancount"].ToString());
                                    jObj.Add("monthwomancount", dataReader["monthwomancount"].ToString());
                                    jObj.Add("visitorcount", dataReader["visitorcount"].ToString());
                                    // This second entry follows the chat counts, so jalist always
                                    // holds the two objects in that order when the method
                                    // succeeds.
                                    jarray.Add(jObj);
                                }
                            }
                            trans.Commit();
                        }
                    }
                    conn.Close();
                }
                // jalist is added only after both queries succeed, so after any failure text
                // carries only success false.
                Returnjobj.Add("jalist", jarray);
                Success = true;
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_GetAysDataHead" + ex.ToString());
            }
            // success is added on every path, after jalist when that is present.
            Returnjobj.Add("success", Success);
            data.Add("action", "GetAysDataHeadCallBack");
            data.Add("text", (Returnjobj == null ? "" : Returnjobj.ToString(Newtonsoft.Json.Formatting.None)));
            return data.ToString(Newtonsoft.Json.Formatting.None);
        }

    }
}

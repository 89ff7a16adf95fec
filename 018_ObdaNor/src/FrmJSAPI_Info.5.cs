/*
 * Handles requests from an embedded page. Each public handler takes a list of string arguments
 * whose second element is usually a JSON payload, and returns a JSON envelope: an "action" field
 * names the page callback, and a "text" field holds a serialized result object with a "success"
 * flag. One handler builds a dashboard summary from four read-only queries against two
 * site-specific SQLite files. The others manage QR code records by posting JSON to a remote HTTP
 * service, draw QR images locally with QRCoder as base64 data URIs, or download an image by URL
 * and let the user save it through a dialog on the UI thread. Each handler catches exceptions,
 * logs them, and reports success false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;
using System.Drawing.Imaging;
using QRCoder;
using System.Drawing;

namespace ObdaNor
{
    //局部类：数据概览、二维码
    partial class FrmJSAPI_Info
    {
        //数据概览
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAysData(List<string> args)
        {
            // JObj is the outer envelope and obj the inner payload. bol stays false unless all
            // four queries finish, so a partial failure is reported as a failure.
            JObject JObj = new JObject();
            JObject obj = new JObject();
            bool bol = false;
            // Despite the single label, this array receives two objects in order: first the
            // contact counts from the client file, then the chat statistics from the second file.
            JArray arry = new JArray();//质量
            JArray arry1 = new JArray();//来源
            JArray arry2 = new JArray();//会话

            try
            {
                // Every key read below must be present, because a missing key gives null and the
                // ToString call throws. That is caught and reported as success false.
                JObject obj2 = JObject.Parse(args[1]);
                string starttime = obj2["starttime"].ToString();
                string endtime = obj2["endtime"].ToString();
                string cusname = obj2["cusname"].ToString();
                string qrguid = obj2["qrguid"].ToString();
                // Today's range is used only when both bounds are empty. If just one is empty,
                // Convert.ToDateTime throws on the empty string and the request ends with success
                // false.
                if (starttime.Length == 0 && endtime.Length == 0)
                {
                    starttime = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                    // The end bound stops at 23:59:00, so chats ending in the last minute of the
                    // day fail the strict end comparison used later.
                    endtime = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:00";
                }
                // Both database files sit under the same site-specific subfolder. The first holds
                // tb_clients and the second holds tb_chat.
                string strFilePath = CommonClass.GetDataPath(PeldaRio.SITEID + @"\BDTiny", "tb_clients.config");
                string baiduFilePath = CommonClass.GetDataPath(PeldaRio.SITEID + @"\BDTiny", "baiduapp.config");
                // The filter clause is rebuilt for each command, because GetSourceCondition binds
                // its parameters to the command it is given and the clause is only valid there.
                string condition = "";
                using (SQLiteConnection conn = new SQLiteConnection("data source=" + strFilePath))
                {
                    conn.Open();
                    using (SQLiteTransaction strans = conn.BeginTransaction())
                    using (SQLiteCommand scmd = new SQLiteCommand(conn))
                    {
                        // An empty cusname means no source filter, so all sources are counted.
                        if (cusname != "")
                        {

                            condition = GetSourceCondition(cusname, scmd);
                        }
                        StringBuilder strSql1 = new StringBuilder();
                        strSql1.Append(" select ");
                        // A client with a mobile number counts only as mobilenum. wechatcodenum
                        // counts only rows with a WeChat code and an empty mobile, so no row is
                        // counted in both columns.
                        strSql1.Append(" ifnull(sum((case when mobile != ''  then 1 else 0 end)),0) as mobilenum, ");
                        strSql1.Append(" ifnull(sum((case when wechatcode != '' and mobile ='' then 1 else 0 end)),0) as wechatcodenum");
                        strSql1.Append(" from tb_clients ");
                        // Only the start bound applies to this query. Clients created after
                        // endtime are still counted.
                        strSql1.Append(" where createtime > @starttime" + condition);
                        scmd.CommandText = strSql1.ToString();
                        SQLiteParameter[] spara = new SQLiteParameter[] { new SQLiteParameter("@starttime", Convert.ToDateTime(starttime)) };
                        scmd.Parameters.Add(spara[0]);
                        using (SQLiteDataReader dr = scmd.ExecuteReader())
                        {
                            // An aggregate without GROUP BY returns exactly one row, and ifnull
                            // turns an empty match into zeros, so one object is added here.
                            while (dr.Read())
                            {
                                JObject obj1 = new JObject();
                                obj1.Add("forelectricitynum", dr["mobilenum"].ToString());
                                obj1.Add("wxcodenum", dr["wechatcodenum"].ToString());
                                arry.Add(obj1);
                            }
                        }
                        // The transaction wraps only a read. Committing simply ends it before the
                        // connection closes.
                        strans.Commit();
                    }
                    conn.Close();
                }
                using (SQLiteConnection baiduConn = new SQLiteConnection("data source=" + baiduFilePath))
                {
                    baiduConn.Open();
                    using (SQLiteTransaction baiduTrans = baiduConn.BeginTransaction())
                    using (SQLiteCommand baiduCmd = new SQLiteCommand(baiduConn))
                    {
                        // This reset drops the clause built for the earlier command. Its parameter
                        // names were bound to that command and are not defined on baiduCmd.
                        condition = "";
                        if (cusname != "")
                        {
                            condition += GetSourceCondition(cusname, baiduCmd);
                        }
                        StringBuilder baiduStr = new StringBuilder();
                        baiduStr.Append(" select ");
                        baiduStr.Append(" count(*) as totalcall, ");
                        // Three depth buckets are set by the customer message count: 10 or more, 5
                        // to 9, and 2 to 4. Each requires at least one visitor message. For
                        // example, 7 customer and 3 visitor messages count as preferablytalk and
                        // also as validtalk, while 1 customer message with visitors counts only as
                        // validtalk.
                        baiduStr.Append(" ifnull(sum((case when CAST(cusmsgcount AS int) >= 10 and CAST(vismsgcount AS int) > 0 then 1 else 0 end)),0) as rattlingtalk, ");
                        baiduStr.Append(" ifnull(sum((case when CAST(cusmsgcount AS int) >= 5 and CAST(cusmsgcount AS int) < 10 and CAST(vismsgcount AS int) > 0 then 1 else 0 end)),0) as preferablytalk, ");
                        baiduStr.Append(" ifnull(sum((case when CAST(cusmsgcount AS int) >= 2 and CAST(cusmsgcount AS int)< 5 and CAST(vismsgcount AS int) > 0 then 1 else 0 end)),0) as generaltalk, ");
                        // validtalk needs both counts nonzero and invalidtalk covers every case
                        // where either is zero. For rows where both counts are present, the two
                        // therefore add up to totalcall.
                        baiduStr.Append(" ifnull(sum((case when CAST(cusmsgcount AS int) != 0 and CAST(vismsgcount AS int) != 0 then 1 else 0 end)),0) as validtalk, ");
                        baiduStr.Append(" ifnull(sum((case when (CAST(cusmsgcount AS int)=0 and CAST(vismsgcount AS int) != 0)or(CAST(cusmsgcount AS int)!=0 and CAST(vismsgcount AS int) = 0)or(CAST(cusmsgcount AS int) = 0 and CAST(vismsgcount AS int) = 0) then 1 else 0 end)),0) as invalidtalk ");
                        baiduStr.Append(" from tb_chat");
                        // A chat counts only if it starts after the start bound and ends before
                        // the end bound.
                        baiduStr.Append(" where createtime > @starttime and endtime < @endtime " + condition);
                        baiduCmd.CommandText = baiduStr.ToString();
                        SQLiteParameter[] baiduSpara = new SQLiteParameter[] { new SQLiteParameter("@starttime", Convert.ToDateTime(starttime)) ,
                                                                            new SQLiteParameter("@endtime", Convert.ToDateTime(endtime))};
                        baiduCmd.Parameters.Add(baiduSpara[0]);
                        baiduCmd.Parameters.Add(baiduSpara[1]);
                        using (SQLiteDataReader dr = baiduCmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                JObject obj1 = new JObject();
                                // Parsing and re-serializing the count keeps totalcall a plain
                                // integer string, the same as the other fields.
                                int count = int.Parse(dr["totalcall"].ToString());
                                obj1.Add("totalcall", count.ToString());
                                obj1.Add("rattlingtalk", dr["rattlingtalk"].ToString());
                                obj1.Add("preferablytalk", dr["preferablytalk"].ToString());
                                obj1.Add("generaltalk", dr["generaltalk"].ToString());
                                obj1.Add("validtalk", dr["validtalk"].ToString());
                                obj1.Add("invalidtalk", dr["invalidtalk"].ToString());
                                // This row goes into the same array as the client counts, so the
                                // page finds the chat statistics as the second element.
                                arry.Add(obj1);
                            }
                        }
                        baiduTrans.Commit();
                    }
                    baiduConn.Close();
                }
                using (SQLiteConnection conn1 = new SQLiteConnection("data source=" + strFilePath))
                {
                    conn1.Open();
                    using (SQLiteTransaction strans1 = conn1.BeginTransaction())
                    using (SQLiteCommand scmd1 = new SQLiteCommand(conn1))
                    {
                        if (cusname != "")
                        {
                            // When cusname is empty, condition is still the empty string from the
                            // reset above, so no clause referring to another command's parameters
                            // is appended.
                            condition = GetSourceCondition(cusname, scmd1);
                        }
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append(" select ");
                        strSql.Append(" province, COUNT(*) AS num FROM tb_clients");
                        // Both bounds apply here and are bound as the raw strings, while the
                        // earlier queries bind DateTime values.
                        strSql.Append(" where createtime > @starttime and createtime < @endtime" + condition);
                        // Provinces are returned from most clients to fewest, which gives the
                        // order of the "source" array.
                        strSql.Append(" GROUP BY province  Order by num desc");
                        scmd1.CommandText = strSql.ToString();
                        scmd1.Parameters.Add(new SQLiteParameter("@starttime", starttime));
                        scmd1.Parameters.Add(new SQLiteParameter("@endtime", endtime));
                        using (SQLiteDataReader dr = scmd1.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                JObject obj1 = new JObject();
                                obj1.Add("province", dr["province"].ToString());
                                obj1.Add("num", dr["num"].ToString());
                                arry1.Add(obj1);
                            }
                        }
                        strans1.Commit();
                    }
                    conn1.Close();
                }
                DateTime dt = Convert.ToDateTime(starttime);
                DateTime dt1 = Convert.ToDateTime(endtime);
                // len is a whole-month difference that ignores days. For example, a start in
                // November and an end in February of the next year gives 1*12 + (2 - 11) = 3, so
                // the loop emits four month labels.
                int len = (dt1.Year - dt.Year) * 12 + (dt1.Month - dt.Month);
                using (SQLiteConnection conn2 = new SQLiteConnection("data source=" + strFilePath))
                {
                    conn2.Open();
                    using (SQLiteTransaction strans2 = conn2.BeginTransaction())
                    using (SQLiteCommand scmd2 = new SQLiteCommand(conn2))
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append(" select a.month,ifnull(b.num,0) as num FROM( ");
                        // When both bounds fall in the same month, a single-row derived table
                        // holds just that month.
                        if (len == 0)
                        {
                            strSql.Append("select '" + dt.ToString("yyyy-MM") + "' AS month");
                        }
                        else
                        {
                            for (int i = 0; i <= len; i++)
                            {
                                if (i == 0)
                                {
                                    strSql.Append(" select '" + dt.AddMonths(i).ToString("yyyy-MM") + "' AS month");
                                }
                                else
                                {
                                    // UNION ALL stacks one literal row per month. The labels are
                                    // formatted from dt by this code, not taken from the request
                                    // text.
                                    strSql.Append(" UNION all select '" + (dt.AddMonths(i).ToString("yyyy-MM")) + "' AS month");
                                }
                            }
                        }
                        // A LEFT JOIN against the per-month counts keeps months that have no
                        // clients, and ifnull reports them as 0.
                        strSql.Append(" ) a LEFT JOIN");
                        strSql.Append(" (SELECT strftime('%Y-%m', createtime) AS month,count(*) as num from tb_clients");
                        // This monthly count has no source filter, and its bounds are inlined as
                        // day-only strings compared against createtime as text.
                        strSql.Append(" WHERE createtime > '" + dt.ToString("yyyy-MM-dd") + "' and createtime <  '" + dt1.ToString("yyyy-MM-dd") + "' ");
                        strSql.Append(" GROUP BY strftime('%Y-%m', createtime) )b ON a.month = b.month");

                        scmd2.CommandText = strSql.ToString();
                        using (SQLiteDataReader dr = scmd2.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                JObject obj1 = new JObject();
                                obj1.Add("month", dr["month"].ToString());
                                obj1.Add("num", dr["num"].ToString());
                                arry2.Add(obj1);
                            }
                        }
                        strans2.Commit();
                    }
                    conn2.Close();
                }
                // The three arrays are attached only when every query succeeded. On failure the
                // payload holds just the success flag.
                obj.Add("quality", arry);
                obj.Add("source", arry1);
                obj.Add("month", arry2);
                bol = true;
            }
            catch (Exception x)
            {
                // The method name is prefixed to the exception text so the log shows which handler
                // failed.
                MyDebug.debug("FrmJSAPI_Info_GetAysData" + x.ToString());
            }
            obj.Add("success", bol);
            JObj.Add("action", "GetAysDataCallBack");
            // "text" carries the payload as a JSON string nested inside the envelope, so the page
            // has to parse it a second time.
            JObj.Add("text", obj == null ? "" : obj.ToString(Newtonsoft.Json.Formatting.None));
            return JObj.ToString(Newtonsoft.Json.Formatting.None);
        }

        //按来源筛选，来源值以参数传入
        private static string GetSourceCondition(string cusname, SQLiteCommand cmd)
        {
            // Splits a comma-separated source list and binds each item as its own parameter. For
            // example, "a, 'b'" binds @source0 = a and @source1 = b and returns " AND source
            // in(@source0,@source1)".
            List<string> names = new List<string>();
            string[] items = cusname.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string name = "@source" + i;
                // Surrounding whitespace is trimmed first, then single or double quotes, so quoted
                // and unquoted items bind the same value.
                cmd.Parameters.Add(new SQLiteParameter(name, items[i].Trim().Trim('\'', '"')));
                names.Add(name);
            }
            // The clause refers to parameters just added to cmd, so it must be used only with that
            // same command, and only once per command so the names stay unique.
            return " AND source in(" + string.Join(",", names) + ")";
        }

        //初始化二维码信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string InitQrCodeInfo(List<string> args)
        {
            JObject JObj = new JObject();
            JObject obj = new JObject();
            bool bol = false;
            JObject retmsg = new JObject();

            try
            {
                // All six keys must be present. They are forwarded as strings, including the
                // paging values.
                JObject obj2 = JObject.Parse(args[1]);
                string guid = obj2["guid"].ToString();
                string name = obj2["name"].ToString();
                string remark = obj2["remark"].ToString();
                string userids = obj2["userids"].ToString();
                string curpage = obj2["curpage"].ToString();
                string pagesize = obj2["pagesize"].ToString();

                // Despite its name, this variable holds the service endpoint for the list query,
                // not a result.
                string result = "https://miniapp-service.example/api/QrCode.ashx?action=getqrcode";

                // The request body is the caller's filter and paging fields plus this site's id,
                // so the remote service scopes the list to the site.
                JObject obj3 = new JObject();
                obj3.Add("siteid", PeldaRio.SITEID);
                obj3.Add("guid", guid);
                obj3.Add("name", name);
                obj3.Add("remark", remark);
                obj3.Add("userids", userids);
                obj3.Add("curpage", curpage);
                obj3.Add("pagesize", pagesize);

                string retmsg0 = HttpUtil.SendHttpPost(result, obj3.ToString());
                // An empty reply, or a reply whose success is false, leaves bol false and data as
                // an empty object.
                if (retmsg0.Length > 0 && retmsg0 != null)
                {
                    JObject retObj = JObject.Parse(retmsg0);
                    if (Convert.ToBoolean(retObj["success"].ToString()))
                    {
                        bol = true;
                        retmsg.Add("total", retObj["total"].ToString());
                        retmsg.Add("totalPage", retObj["totalPage"].ToString());
                        // Each value is converted with ToString, so the list reaches the page as a
                        // JSON text string inside data rather than as a nested array.
                        retmsg.Add("list", retObj["list"].ToString());
                    }
                }
            }
            catch (Exception x)
            {
                MyDebug.debug("FrmJSAPI_Info_InitQrCodeInfo" + x.ToString());
            }

            // The site id is returned even on failure, so the page can still build site-specific
            // links.
            obj.Add("siteid", PeldaRio.SITEID);
            obj.Add("success", bol);
            obj.Add("data", retmsg);
            JObj.Add("action", "InitQrCodeInfoCallBack");
            JObj.Add("text", obj == null ? "" : obj.ToString(Newtonsoft.Json.Formatting.None));
            return JObj.ToString(Newtonsoft.Json.Formatting.None);
        }

        //获取guid和图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetGuidAndQrImg(List<string> args)
        {
            JObject JObj = new JObject();
            JObject obj = new JObject();
            bool bol = false;
            JObject retmsg = new JObject();
            string imgUrl = "";

            string website = string.Empty;
            string openGuid = string.Empty;
            string guid = string.Empty;
            string qrimgname = string.Empty;

            try
            {
                // args[1] and args[2] are plain strings here, not a JSON payload.
                openGuid = args[1];
                website = args[2];
                // The supplied website value becomes the image key. When it is empty, a fresh GUID
                // in "N" format (32 hex digits, no hyphens) is used instead.
                qrimgname = website;
                if (website.Length == 0 || website == "")
                {
                    qrimgname = Guid.NewGuid().ToString("N");
                }
                // The key is returned to the page as guid, so a later save can refer to the same
                // code.
                guid = qrimgname;
                if (qrimgname.Length > 0)
                {
                    string site = (string)PeldaRio.SITEID;
                    // The encoded content is the service base, the site id, an uppercased
                    // URL-encoded pipe ("%7C"), and then the key.
                    string content = @"https://miniapp-service.example/" + site + HttpUtility.UrlEncode("|").ToUpper() + qrimgname;

                    // Each module is drawn 7 pixels wide without a quiet zone. If CreateQrCode
                    // returns null, the Save call below throws and the handler reports failure.
                    Bitmap bitmap = CreateQrCode(content, 5, 7, false);
                    MemoryStream ms = new MemoryStream();
                    // The bitmap is encoded to JPEG in memory, then copied out whole after
                    // rewinding the stream.
                    bitmap.Save(ms, ImageFormat.Jpeg);
                    byte[] arr = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(arr, 0, (int)ms.Length);
                    ms.Close();
                    // The bytes are wrapped as a base64 data URI, so the page can show the image
                    // without a file.
                    imgUrl = "data:image/jpg;base64," + Convert.ToBase64String(arr);

                    bol = true;
                }
                
            }
            catch (Exception x)
            {
                MyDebug.debug("FrmJSAPI_Info_GetGuidAndQrImg" + x.ToString());
            }

            obj.Add("success", bol);
            obj.Add("url", imgUrl);
            obj.Add("guid", guid);
            JObj.Add("action", "GetGuidAndQrImgCallBack");
            JObj.Add("text", obj == null ? "" : obj.ToString(Newtonsoft.Json.Formatting.None));
            return JObj.ToString(Newtonsoft.Json.Formatting.None);
        }

        //编辑二维码信息添加
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string editQrCodeInfo(List<string> args)
        {
            JObject JObj = new JObject();
            JObject obj = new JObject();
            bool bol = false;
            JObject obj1 = new JObject();
            string strError = "";

            try
            {
                JObject obj2 = JObject.Parse(args[1]);

                string url = "";
                string name = obj2["name"].ToString();
                string remark = obj2["remark"].ToString();
                string qaid = obj2["qaid"].ToString();
                string userid = obj2["userid"].ToString();
                string qrimg = obj2["qrimg"].ToString();
                string type = obj2["type"].ToString();
                // A type of "0" creates a new record. Any other value edits the record identified
                // by qaid.
                if(type == "0")
                {
                    url = "https://miniapp-service.example/api/QrCode.ashx?action=addqrcode";
                }
                else
                {
                    url = "https://miniapp-service.example/api/QrCode.ashx?action=editqrcode";
                }

                //上传二维码图片
                if (qrimg.Contains("data:image/jpg;base64"))
                {
                    // Only a base64 data URI is uploaded. A qrimg that is already a URL passes
                    // through unchanged as imgurl.
                    string qrimg2 = qrimg.Replace("data:image/jpg;base64,", "");
                    ModUploadImg modUploadImg = UploadImg(".jpg", PeldaRio.SITEID, qrimg2);
                    // A failed upload only sets strError. Execution continues, and the record is
                    // still posted with the URL built from whatever the upload returned.
                    if (modUploadImg.success == false)
                    {
                        strError = "上传二维码图片失败";
                    }
                    // The image address is formed by swapping the "api" segment of the service
                    // base for "cimg" and appending the returned relative path.
                    string imgUrl = "https://miniapp-service.example/api/".Replace("api", "cimg") + modUploadImg.imgurl;
                    // Backslashes in the returned path are turned into forward slashes so the
                    // result is a usable URL.
                    qrimg = imgUrl.Replace("\\", "/"); 
                }
                
                
                JObject obj3 = new JObject();
                obj3.Add("imgurl", qrimg);
                // The remote service expects the record id under "guid" and the user list under
                // "userids".
                obj3.Add("guid", qaid);
                obj3.Add("userids", userid);
                obj3.Add("name", name);
                obj3.Add("remark", remark);
                obj3.Add("siteid", PeldaRio.SITEID);
                string result = HttpUtil.SendHttpPost(url, obj3.ToString());
                var jObjects = (JObject)JsonConvert.DeserializeObject(result);
                // success comes straight from the remote reply. A reply without it throws and is
                // reported as failure.
                bol = Convert.ToBoolean(jObjects["success"].ToString());

                
            }
            catch (Exception x)
            {
                MyDebug.debug("FrmJSAPI_Info_editQrCodeInfo" + x.ToString());
            }
            obj.Add("success", bol);
            obj.Add("strError", strError);
            JObj.Add("action", "editQrCodeInfoCallBack");
            JObj.Add("text", obj == null ? "" : obj.ToString(Newtonsoft.Json.Formatting.None));
            return JObj.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 删除二维码信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string deleteBindInfo(List<string> args)
        {
            JObject JObj = new JObject();
            JObject obj = new JObject();
            bool bol = false;
            JObject retmsg = new JObject();

            try
            {
                JObject obj2 = new JObject();
                // args[1] is the record guid itself, not a JSON payload.
                obj2.Add("guid", args[1]);
                obj2.Add("siteid", PeldaRio.SITEID);
                string url = "https://miniapp-service.example/api/QrCode.ashx?action=delqrcode";
                string res = HttpUtil.SendHttpPost(url,obj2.ToString());
                JObject jobj = (JObject)JsonConvert.DeserializeObject(res);
                // Only an explicit true in the reply marks the delete as successful.
                if(Convert.ToBoolean(jobj["success"].ToString()))
                {
                    bol = true;
                }
            }
            catch (Exception x)
            {
                MyDebug.debug("FrmJSAPI_Info_deleteBindInfo" + x.ToString());
            }
            obj.Add("success", bol);
            JObj.Add("action", "deleteBindInfoCallBack");
            JObj.Add("text", obj == null ? "" : obj.ToString(Newtonsoft.Json.Formatting.None));
            return JObj.ToString(Newtonsoft.Json.Formatting.None);
        }

        //绑定编辑模块下载二维码
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string downLoadImg(List<string> args, frmMain fm)
        {
            bool bol = false;
            string err = string.Empty;
            JObject obj = new JObject();
            JObject objRes = new JObject();

            try
            {
                // The payload must contain both imgurl and name.
                JObject jobj = JObject.Parse(args[1]);
                string imgurl = jobj["imgurl"].ToString();
                string qrimgName = jobj["name"].ToString();
                // An empty name is replaced by the same text used for the error message below,
                // which then becomes the suggested file name.
                if (qrimgName == "") qrimgName = "二维码图片地址错误";
                string strFileDefaultName = qrimgName;
                byte[] bytes = null;
                bytes = GetBytesFromUrl(imgurl);
                // A failed download only sets err here, and the save dialog is still shown
                // afterwards.
                if (bytes == null)
                {
                    err = "二维码图片地址错误";
                }
                // Invoke runs the dialog on the thread that owns fm and blocks until it closes, so
                // bol as set inside the delegate is visible when the result is built.
                fm.Invoke(new Action(() =>
                {

                    //写入文件(在主线程上)
                    SaveFileDialog dialog = new SaveFileDialog();
                    // The filter offers JPG first, with an all-files fallback.
                    dialog.Filter = "JPG 文件(*.jpg)|*.jpg|所有文件(*.*)|*.*";
                    dialog.FileName = strFileDefaultName;// 不选择默认以此名称命名
                    // Cancelling the dialog leaves bol false and err empty, so the page sees
                    // failure with no message.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        using (Stream s = dialog.OpenFile())
                        {
                            s.Write(bytes, 0, bytes.Length);
                            bol = true;
                        }
                    }
                }));
            }
            catch (Exception x)
            {
                MyDebug.debug("FrmJSAPI_Info_downLoadImg" + x.ToString());
            }
            objRes.Add("success", bol);
            objRes.Add("err", err);
            obj.Add("action", "downLoadImgCallBack");
            obj.Add("text", objRes == null ? "" : objRes.ToString(Newtonsoft.Json.Formatting.None));
            return obj.ToString(Newtonsoft.Json.Formatting.None);
        }

        //下载二维码图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetBytesFromUrl(object url)
        {
            byte[] b = null;
            try
            {
                // The url argument is converted with ToString, so any object whose text is a URL
                // can be passed.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url.ToString());
                WebResponse resp = req.GetResponse();
                Stream stream = resp.GetResponseStream();
                using (BinaryReader br = new BinaryReader(stream))
                {
                    // At most 500000 bytes are read. Anything past that limit is not returned.
                    b = br.ReadBytes(500000);
                    br.Close();
                }
                resp.Close();
                return b;
            }
            catch (Exception)
            {
                // Any request or read failure returns null, which downLoadImg checks for.
                return b;
            }
        }

        //生成QR二维码-彩色
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap CreateQrCode(object msg, int version, int pixel, bool white_edge)
        {
            try
            {
                //生成二维码                
                QRCodeGenerator QC = new QRCodeGenerator();
                QRCodeData data;
                // ECC level Q is used, with no forced UTF-8, no BOM and the default ECI mode. A
                // requested version of -1 lets the library pick the smallest symbol that fits.
                data = QC.CreateQrCode(msg.ToString(), QRCodeGenerator.ECCLevel.Q, false, false, QRCodeGenerator.EciMode.Default, -1);

                QRCode qrcode = new QRCode(data);
                Bitmap bt;
                // pixel sets the width of each module. The code is drawn dark on a near-white
                // background, and white_edge decides whether a quiet zone is added around it.
                bt = qrcode.GetGraphic(pixel, Color.FromArgb(255, 46, 55, 61), Color.FromArgb(255, 248, 248, 255),
                                            white_edge);  //生成彩色二维码,传参为（...,直径p,前景颜色,背景颜色,是否包含边框）
                return bt;
            }
            catch (Exception x)
            {
                // On failure the error is shown to the user and null is returned, so callers must
                // be ready for a null bitmap.
                ThreadSafe.ShowMsg("FrmJSAPI_Info_CreateQrCode-生成二维码失败：" + x.ToString());
                return null;
            }
        }

    }
}

/*
 * Writes mass-message records and their sub-records into a SQLite file through
 * Common.SQLiteDataHelper, building the SQL text by hand and holding Common.LockHistoryClass's
 * lock flag until each write ends. Several handlers called from browser script wrap their argument
 * in a ModThreadBack naming the work, then queue it on the chat form's background worker.
 * GetMessageRecordData answers a paging request synchronously. It opens the chat database, reads
 * one page of customer records and a total count, and returns both as a JSON string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SQLite;
namespace IxreDor.BusinessLogic
{
    public partial class ClientVisitBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Every sub-record becomes one parenthesised value tuple, and all tuples go to the
        /// helper's Insert in a single call against the customers table. Whatever happens,
        /// LockFlagExit runs in the finally block.
        /// </summary>
        private static void InsertCustomsMassSub(List<Model.Jsons.CustomsMass.CustomsMassSubModel> list, object filepath)
        {
            try
            {
                // filepath is an object, so its ToString text becomes the database path in the
                // connection string.
                var smart = Common.SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);
                Common.LockHistoryClass.LockFlagEnter();
                StringBuilder sb = new StringBuilder();
                foreach (Model.Jsons.CustomsMass.CustomsMassSubModel model in list)
                {
                    // Values go in a fixed order: id, massid, cid, isopen, opentime, ticks,
                    // huifangtime. massid and ticks have single quotes removed before quoting; the
                    // rest keep them, doubled by ToSqlLiteral. A null massid or ticks throws here,
                    // the catch below logs it, and no row is inserted.
                    sb.Append("(" + ToSqlLiteral(model.id) + "," + ToSqlLiteral(model.massid.Replace("'", "")) + "," + ToSqlLiteral(model.cid) + "," +
                                          ToSqlLiteral(model.isopen) + "," + ToSqlLiteral(model.opentime) + "," +
                                          ToSqlLiteral(model.ticks.Replace("'", "")) + "," + ToSqlLiteral(model.huifangtime) + "),");
                }
                // The builder ends with a comma after the last tuple, so TrimEnd drops it:
                // "('1',...),('2',...)," becomes "('1',...),('2',...)". An empty list passes an
                // empty string.
                int result = smart.Insert("customers", sb.ToString().TrimEnd(','), "Data Source=" + filepath);

                // A zero count from the helper is treated as failure and only logged; nothing is
                // retried or rethrown.
                if (result == 0)//存储失败
                {
                    Common.ErrorLog.AddDebug("置顶插入数据不成功,siteid:" + Common.PublicClass.currentSiteId);
                }
            }
            catch (Exception ex)
            {
                Common.ErrorLog.AddDebug("置顶内部其他信息队列,insertdetail插入用户:", ex);
            }
            finally
            {
                Common.LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Null becomes the bare word NULL. Anything else becomes its ToString text in single
        /// quotes, with inner quotes doubled. For example, O'Neil becomes 'O''Neil' and the number
        /// 5 becomes '5'.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            if (value == null)
            {
                return "NULL";
            }
            return "'" + value.ToString().Replace("'", "''") + "'";
        }
        /// <summary>
        /// model is cast to CustomsMassModel for each field. A wrong type throws
        /// InvalidCastException, which is logged, and no update runs. The ten columns form one SET
        /// list applied to massdetail rows whose id matches the model's id.
        /// </summary>
        private static void UpdateCustomsMass(Object model, Object filepath)
        {
            try
            {
                var smart = (Common.SQLiteDataHelper)Common.SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);
                Common.LockHistoryClass.LockFlagEnter();
                StringBuilder sb = new StringBuilder();
                sb.Append(" isend=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).isend) + ",opentime=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).opentime) +
                " ,personvisitcount =" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).personvisitcount) + ",personmesgcount=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).personmesgcount) +
                 ",personopencount=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).personOpenCount) + ",successmsgcount=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).successmsgcount) +
                 ",successreplycount=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).successreplycount) + ",errorcount=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).errorcount) +
                 ",sendtype=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).sendtype) + ",plantime=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).plantime));
                // The where clause quotes the id through ToSqlLiteral. A null id gives "id=NULL",
                // which matches no row in SQL, so the helper's result would be zero.
                int result = smart.Update("massdetail", sb.ToString().TrimEnd(','), " id=" + ToSqlLiteral(((Model.Jsons.CustomsMass.CustomsMassModel)model).id), "Data Source=" + filepath);

                if (result == 0)//存储失败
                {
                    Common.ErrorLog.AddDebug("置顶更新数据不成功,siteid:" + Common.PublicClass.currentSiteId);
                }
            }
            catch (Exception ex)
            {
                Common.ErrorLog.AddDebug("置顶内部其他信息队列,insertdetail更新:", ex);
            }
            finally
            {
                Common.LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Each sub-record gets its own statement through UpdateNew. A zero result for one record
        /// is logged and the loop goes on. An exception ends the loop, and any updates already sent
        /// are not undone here.
        /// </summary>
        private static void UpdateCustomsMassSub(List<Model.Jsons.CustomsMass.CustomsMassSubModel> list, object filepath)
        {
            try
            {
                var smart = Common.SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);
                Common.LockHistoryClass.LockFlagEnter();
                StringBuilder sb = new StringBuilder();
                foreach (Model.Jsons.CustomsMass.CustomsMassSubModel model in list)
                {
                    // A fresh builder each pass keeps the previous record's text out of the
                    // current statement.
                    sb = new StringBuilder();
                    // Null fields are written as empty strings ('') rather than NULL, unlike
                    // ToSqlLiteral. The text holds the column assignments and the where clause
                    // together, and is handed to UpdateNew as one string.
                    sb.Append(" isopen='" + (model.isopen ?? "").Replace("'", "''") + "'," +
                               "opentime='" + (model.opentime ?? "").Replace("'", "''") + "'," +
                                      "ticks='" + (model.ticks ?? "").Replace("'", "''") + "'," +
                                           "huifangtime='" + (model.huifangtime ?? "").Replace("'", "''") + "' where  id=" + ToSqlLiteral(model.id));
                    int result = smart.UpdateNew(sb.ToString(), "Data Source=" + filepath);

                    if (result == 0)//存储失败
                    {
                        Common.ErrorLog.AddDebug("置顶子表更新数据不成功,siteid:" + Common.PublicClass.currentSiteId);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorLog.AddDebug("置顶内部子信息队列,insertdetail更新:", ex);
            }
            finally
            {
                Common.LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// 获取留言信息
        /// </summary>
        private void GetCommentInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The first script argument is taken as text. A call with no arguments throws
            // IndexOutOfRangeException here, before anything is queued.
            string msg = ((object[])e.Arguments)[0].ToString();

            ModThreadBack mtb = new ModThreadBack();
            frmChat frm = GetFromChat();
            mtb.MethodName = "GetCommentInfo";
            mtb.Param = msg;
            // The work is queued and the handler returns at once. MethodName is what tells the
            // worker which operation to run.
            frm.bw.RunWorkerAsync(mtb);
        }

        /// <summary>
        /// 获取留言信息根据id
        /// </summary>
        private void GetCommentInfoById(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // This is the same hand-off as GetCommentInfo; only the MethodName string differs.
            string msg = ((object[])e.Arguments)[0].ToString();
            ModThreadBack mtb = new ModThreadBack();
            frmChat frm = GetFromChat();
            mtb.MethodName = "GetCommentInfoById";
            mtb.Param = msg;
            frm.bw.RunWorkerAsync(mtb);
        }
        /// <summary>
        /// 获取留言信息
        /// </summary>
        private void GetCommentInfoGao(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Same pattern again, queued under the name "GetCommentInfoGao".
            string msg = ((object[])e.Arguments)[0].ToString();
            ModThreadBack mtb = new ModThreadBack();
            frmChat frm = GetFromChat();
            mtb.MethodName = "GetCommentInfoGao";
            mtb.Param = msg;
            frm.bw.RunWorkerAsync(mtb);
        }

        /// <summary>
        /// 获取留言信息
        /// </summary>
        private void GetCommentMain(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // No script argument is read, and Param is left at its default.
            ModThreadBack mtb = new ModThreadBack();
            frmChat frm = GetFromChat();
            mtb.MethodName = "GetCommentMain";
            frm.bw.RunWorkerAsync(mtb);
        }

        /// <summary>
        /// The input must be a JSON object with channel, vendorid, pagesize and pageindex. The
        /// result is always a JSON string with status, error, data and totalcount. On failure
        /// status is false, and data keeps any rows read before the failure.
        /// </summary>
        public static string GetMessageRecordData(string para)
        {

            Newtonsoft.Json.Linq.JArray array = new Newtonsoft.Json.Linq.JArray();
            Newtonsoft.Json.Linq.JObject m = new Newtonsoft.Json.Linq.JObject();
            string error = "";
            bool flag = false;
            string totalcount = "0";
            string resstr;
            try
            {
                // A missing key makes json[key] null, and ToString then throws. Input that is not
                // a JSON object fails the cast. Both cases land in the outer catch.
                Newtonsoft.Json.Linq.JObject json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(para);
                string channel = json["channel"].ToString();
                string vendorid = json["vendorid"].ToString();
                string pagesize = json["pagesize"].ToString();
                string pageindex = json["pageindex"].ToString();
                // The path is relative: a folder named by the current site id, holding the chat
                // and message database file.
                string filepath = Common.PublicClass.currentSiteId + "\\" + Common.PublicClass.chatAndMsgDbFileName;
                SQLiteConnection con = new SQLiteConnection("Data Source=" + filepath);
                try
                {
                    con.Open();//打开数据库，若文件不存在会自动创建  
                    // The transaction only wraps reads; it is committed after both queries
                    // succeed.
                    SQLiteTransaction trans = con.BeginTransaction();
                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(con);
                        try
                        {
                            System.Text.StringBuilder sbc = new System.Text.StringBuilder();
                            sbc.Append(@"select * from customers where channel = @channel and vendorid = @vendorid ");
                            // The subquery keeps only rows carrying the largest uniqueid for that
                            // channel and vendor, so a page never mixes rows from different
                            // uniqueid values.
                            sbc.Append(@"and uniqueid = (select max(uniqueid) from  customers where channel = @channel and vendorid = @vendorid) ");
                            // In SQLite, "limit a,b" means skip a rows, then return b rows.
                            // @pageindex is bound to the page size.
                            sbc.Append(@"limit @indexstr,@pageindex");
                            command.CommandText = sbc.ToString();
                            // channel and vendorid arrive encrypted and are passed through
                            // StrDecrypt before binding.
                            SQLiteParameter pr1 = new SQLiteParameter("@channel", Common.PublicClass.StrDecrypt(channel));
                            SQLiteParameter pr2 = new SQLiteParameter("@vendorid", Common.PublicClass.StrDecrypt(vendorid));
                            // The offset is (pageindex - 1) × pagesize. For example, page 3 with
                            // size 20 gives offset 40, so rows 41 to 60 come back. Non-numeric
                            // text makes Convert.ToInt32 throw FormatException.
                            SQLiteParameter pr3 = new SQLiteParameter("@indexstr", (Convert.ToInt32(pageindex) - 1) * Convert.ToInt32(pagesize));
                            SQLiteParameter pr4 = new SQLiteParameter("@pageindex", Convert.ToInt32(pagesize));
                            command.Parameters.Add(pr1);
                            command.Parameters.Add(pr2);
                            command.Parameters.Add(pr3);
                            command.Parameters.Add(pr4);
                            SQLiteDataReader r = command.ExecuteReader();
                            try
                            {
                                while (r.Read())
                                {
                                    // Each row becomes an object with nine string fields.
                                    // container and nickname use ToString directly, which turns
                                    // DBNull into "". The other seven fields check IsDBNull
                                    // explicitly and also fall back to "".
                                    Newtonsoft.Json.Linq.JObject childobject = new Newtonsoft.Json.Linq.JObject();
                                    childobject.Add("container", r.GetValue(r.GetOrdinal("container")).ToString());
                                    childobject.Add("nickname", r.GetValue(r.GetOrdinal("nickname")).ToString());
                                    if (r.IsDBNull(r.GetOrdinal("messagecontent")))
                                    {
                                        childobject.Add("messagecontent", "");
                                    }
                                    else
                                    {
                                        childobject.Add("messagecontent", r.GetValue(r.GetOrdinal("messagecontent")).ToString());
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("container2")))
                                    {
                                        childobject.Add("container2", r.GetValue(r.GetOrdinal("container2")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("container2", "");
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("time")))
                                    {
                                        childobject.Add("time", r.GetValue(r.GetOrdinal("time")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("time", "");
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("time2")))
                                    {
                                        childobject.Add("time2", r.GetValue(r.GetOrdinal("time2")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("time2", "");
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("type")))
                                    {
                                        childobject.Add("type", r.GetValue(r.GetOrdinal("type")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("type", "");
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("itemid")))
                                    {
                                        childobject.Add("itemid", r.GetValue(r.GetOrdinal("itemid")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("itemid", "");
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("closetime")))
                                    {
                                        childobject.Add("closetime", r.GetValue(r.GetOrdinal("closetime")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("closetime", "");
                                    }
                                    if (!r.IsDBNull(r.GetOrdinal("awaittime")))
                                    {
                                        childobject.Add("awaittime", r.GetValue(r.GetOrdinal("awaittime")).ToString());
                                    }
                                    else
                                    {
                                        childobject.Add("awaittime", "");
                                    }

                                    array.Add(childobject);
                                }
                            }
                            finally { if (r != null) r.Dispose(); }
                            // The same command object is reused. This count covers every row for
                            // the channel and vendor, not just the largest uniqueid. So totalcount
                            // can exceed the number of rows that paging can reach.
                            command.CommandText = "select count(0) as totalcount from customers where channel = @channel and vendorid = @vendorid";
                            SQLiteParameter pr11 = new SQLiteParameter("@channel", Common.PublicClass.StrDecrypt(channel));
                            SQLiteParameter pr12 = new SQLiteParameter("@vendorid", Common.PublicClass.StrDecrypt(vendorid));
                            command.Parameters.Add(pr11);
                            command.Parameters.Add(pr12);
                            SQLiteDataReader r1 = command.ExecuteReader();
                            try
                            {
                                while (r1.Read())
                                {
                                    // The count query returns a single row, so the loop assigns
                                    // totalcount once, as text such as "57".
                                    totalcount = r1.GetValue(r1.GetOrdinal("totalcount")).ToString();
                                }
                            }
                            finally { if (r1 != null) r1.Dispose(); }
                            trans.Commit();//事务提交
                            // flag becomes true only after the commit, so any earlier exception
                            // leaves status false.
                            flag = true;
                        }
                        finally { if (command != null) command.Dispose(); }
                    }
                    finally { if (trans != null) trans.Dispose(); }
                }
                finally { if (con != null) con.Dispose(); }
            }
            catch (Exception)
            {
                // The exception object is not passed to the log, so only this fixed message is
                // recorded.
                Common.ErrorLog.AddDebug("客户端插入操作数据库失败");
            }
            m.Add("status", Convert.ToBoolean(flag));
            // error keeps its initial empty value on every path, including failure.
            m.Add("error", error);
            m.Add("data", array);
            m.Add("totalcount", totalcount);
            // JObject.ToString produces indented JSON text.
            resstr = m.ToString();
            return resstr;
        }
    }
}

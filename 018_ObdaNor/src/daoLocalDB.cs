/*
 * Stores and reads the local SQLite records of clients, chats, chat messages and left messages,
 * using one static method per query or change. Each method takes the database file path, binds
 * every value as a named SQLiteParameter, and passes the SQL text to SqliteHelper, so the class
 * keeps no state and its methods can be called in any order. Write methods return true when
 * SqliteHelper.ExecuteNonQuery reports more than zero affected rows. Read methods return what
 * SqliteHelper.GetDataTable or GetDataSet produce.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;


namespace ObdaNor
{
    /// <summary>
    /// Static data-access methods over the tb_clients, tb_chat, tb_msg and tb_message tables, where
    /// path names the database file that each call hands to SqliteHelper.
    /// </summary>
    public class DaoLocalDB
    {
        /// <summary>
        /// Looks up client rows by cid. When no row matches, the result is whatever SqliteHelper
        /// returns for an empty query.
        /// </summary>
        public static DataTable Get(string path, string cid)
        {
            string sql;
            SQLiteParameter[] par;

                // The cid is bound as a parameter rather than pasted into the SQL, so quotes in
                // the value cannot change the statement.
                sql = "SELECT * FROM [tb_clients] WHERE [cid]=@cid";
                par = new SQLiteParameter[]{
                    new SQLiteParameter("@cid", cid)
            };
                return SqliteHelper.GetDataTable(path,sql, CommandType.Text, par);
        }

        /// <summary>
        /// Adds one client row built from a ModArchive and returns true if the helper reports at
        /// least one inserted row.
        /// </summary>
        public static bool Insert(string path, ModArchive item)
        {
            string sql;
            SQLiteParameter[] par;
                // Parameter names must match the placeholders in the INSERT text below. Note that
                // @mark2 carries item.wakeuser and fills the [wakeuser] column, while @mark1 fills
                // [mark1].
                par = new SQLiteParameter[]{
                   new SQLiteParameter("@cid", item.cid),
                  new SQLiteParameter("@swanid", item.swanid),
                  new SQLiteParameter("@openid", item.openid),
                  new SQLiteParameter("@username", item.username),
                  new SQLiteParameter("@userheadurl", item.userheadurl),
                  new SQLiteParameter("@gender", item.gender),
                  new SQLiteParameter("@brand", item.brand),
                  new SQLiteParameter("@model", item.model),
                  new SQLiteParameter("@pixelratio", item.pixelratio),
                  new SQLiteParameter("@screenwidth", item.screenwidth),
                  new SQLiteParameter("@screenheight", item.screenheight),
                  new SQLiteParameter("@windowwidth", item.windowwidth),
                  new SQLiteParameter("@windowheight", item.windowheight),
                  new SQLiteParameter("@statusbarheight", item.statusbarheight),
                  new SQLiteParameter("@language", item.language),
                  new SQLiteParameter("@version", item.version),
                  new SQLiteParameter("@system", item.system),
                  new SQLiteParameter("@platform", item.platform),
                  new SQLiteParameter("@fontsizesetting", item.fontsizesetting),
                  new SQLiteParameter("@latitude", item.latitude),
                  new SQLiteParameter("@longitude", item.longitude),
                  new SQLiteParameter("@speed", item.speed),
                  new SQLiteParameter("@accuracy", item.accuracy ),
                  new SQLiteParameter("@altitude", item.altitude),
                  new SQLiteParameter("@verticalaccuracy", item.verticalaccuracy),
                  new SQLiteParameter("@horizontalaltitude", item.horizontalaltitude),
                  new SQLiteParameter("@street", item.street),
                  new SQLiteParameter("@citycode", item.citycode),
                  new SQLiteParameter("@city", item.city),
                  new SQLiteParameter("@country", item.country),
                  new SQLiteParameter("@province", item.province),
                  new SQLiteParameter("@streetnumber", item.streetnumber),
                  new SQLiteParameter("@district", item.district),
                  new SQLiteParameter("@tick", item.tick),
                  new SQLiteParameter("@mobile", item.mobile),
                  new SQLiteParameter("@remark", item.remark),
                  new SQLiteParameter("@wechatcode", item.wechatcode),
                  new SQLiteParameter("@createtime", item.createtime),
                  new SQLiteParameter("@age", item.age),
                  new SQLiteParameter("@qq", item.qq),
                  new SQLiteParameter("@position", item.position),
                  new SQLiteParameter("@createtime", item.createtime),
                  new SQLiteParameter("@mark1", item.mark1),
                  new SQLiteParameter("@mark2", item.wakeuser)
                         };

                // [huifangcount] gets the literal '0' instead of a parameter, so every new client
                // starts with that value regardless of the ModArchive contents.
                sql = @"INSERT INTO [tb_clients]([cid],[swanid],[openid],[username],[userheadurl],
                        [gender],[brand],[model],[pixelratio],[screenwidth],[screenheight],[windowwidth]
                         ,[windowheight],[statusbarheight],[language],[version],[system],[platform]
                        ,[fontsizesetting],[latitude],[longitude],[speed],[accuracy],[altitude]
                        ,[verticalaccuracy],[horizontalaltitude],[street],[citycode],[city],[country],[province]
                        ,[streetnumber],[district],[tick],[mobile],[remark],[wechatcode],[createtime],[age],[qq],[position],[createtime],[mark1],[huifangcount],[wakeuser]) 
                        VALUES(@cid,@swanid,@openid,@username,@userheadurl,
                        @gender,@brand,@model,@pixelratio,@screenwidth,@screenheight,@windowwidth,@windowheight
                        ,@statusbarheight,@language,@version,@system,@platform,@fontsizesetting,@latitude,@longitude
                        ,@speed,@accuracy,@altitude,@verticalaccuracy,@horizontalaltitude,@street,@citycode,@city
                        ,@country,@province,@streetnumber,@district,@tick,@mobile,@remark,@wechatcode,@createtime,@age,@qq,@position,@createtime,@mark1,'0',@mark2)";

            // Any failure inside SqliteHelper is not caught here, so it reaches the caller.
            return SqliteHelper.ExecuteNonQuery(path,sql, CommandType.Text, par) > 0;
        }


        public static bool UpdateDocForid(string path, ModArchive item)
        {
            string sql;
            SQLiteParameter[] par;
                par = new SQLiteParameter[]{
                    new SQLiteParameter("@cid", item.cid),
                  new SQLiteParameter("@swanid", item.swanid),
                  new SQLiteParameter("@openid", item.openid),
                  new SQLiteParameter("@username", item.username),
                  new SQLiteParameter("@userheadurl", item.userheadurl),
                  new SQLiteParameter("@gender", item.gender),
                  new SQLiteParameter("@brand", item.brand),
                  new SQLiteParameter("@model", item.model),
                  new SQLiteParameter("@pixelratio", item.pixelratio),
                  new SQLiteParameter("@screenwidth", item.screenwidth),
                  new SQLiteParameter("@screenheight", item.screenheight),
                  new SQLiteParameter("@windowwidth", item.windowwidth),
                  new SQLiteParameter("@windowheight", item.windowheight),
                  new SQLiteParameter("@statusbarheight", item.statusbarheight),
                  new SQLiteParameter("@language", item.language),
                  new SQLiteParameter("@version", item.version),
                  new SQLiteParameter("@system", item.system),
                  new SQLiteParameter("@platform", item.platform),
                  new SQLiteParameter("@fontsizesetting", item.fontsizesetting),
                  new SQLiteParameter("@latitude", item.latitude),
                  new SQLiteParameter("@longitude", item.longitude),
                  new SQLiteParameter("@speed", item.speed),
                  new SQLiteParameter("@accuracy", item.accuracy ),
                  new SQLiteParameter("@altitude", item.altitude),
                  new SQLiteParameter("@verticalaccuracy", item.verticalaccuracy),
                  new SQLiteParameter("@horizontalaltitude", item.horizontalaltitude),
                  new SQLiteParameter("@street", item.street),
                  new SQLiteParameter("@citycode", item.citycode),
                  new SQLiteParameter("@city", item.city),
                  new SQLiteParameter("@country", item.country),
                  new SQLiteParameter("@province", item.province),
                  new SQLiteParameter("@streetnumber", item.streetnumber),
                  new SQLiteParameter("@district", item.district),
                  new SQLiteParameter("@tick", item.tick),
                  new SQLiteParameter("@mobile", item.mobile),
                  new SQLiteParameter("@remark", item.remark),
                  new SQLiteParameter("@wechatcode", item.wechatcode),
                  new SQLiteParameter("@createtime", item.createtime),
                  new SQLiteParameter("@age", item.age),
                  new SQLiteParameter("@qq", item.qq),
                  new SQLiteParameter("@position", item.position),
                  new SQLiteParameter("@createtime", item.createtime),
                  new SQLiteParameter("@mark1", item.mark1),
                  new SQLiteParameter("@mark2", item.wakeuser)
            };

                // Like Insert, [wakeuser] is set from @mark2, which holds item.wakeuser. Columns
                // not listed here, such as [huifangcount], keep their stored values.
                sql = @"UPDATE [tb_clients] SET [cid]=@cid,[swanid]=@swanid,[openid]=@openid,[username]=@username,
                            [userheadurl]=@userheadurl,[gender]=@gender,[brand]=@brand,[model]=@model,[pixelratio]=@pixelratio,
                            [screenwidth]=@screenwidth,[screenheight]=@screenheight,[windowwidth]=@windowwidth,[windowheight]=@windowheight,[statusbarheight]=@statusbarheight
                            ,[language]=@language,[version]=@version,[system]=@system,[platform]=@platform,[fontsizesetting]=@fontsizesetting,[latitude]=@latitude
                            ,[longitude]=@longitude,[speed]=@speed,[accuracy]=@accuracy,[altitude]=@altitude,[verticalaccuracy]=@verticalaccuracy,[horizontalaltitude]=@horizontalaltitude
                            ,[street]=@street,[citycode]=@citycode,[city]=@city,[country]=@country,[province]=@province,[streetnumber]=@streetnumber,[district]=@district
                            ,[tick]=@tick,[position]=@position,[createtime]=@createtime,[mark1]=@mark1,[mobile]=@mobile,[remark]=@remark,[wechatcode]=@wechatcode,[createtime]=@createtime,[age]=@age,[qq]=@qq,[wakeuser]=@mark2
                            WHERE [cid]=@cid";

            // True only if at least one row with the given cid was updated.
            return SqliteHelper.ExecuteNonQuery(path,sql, CommandType.Text, par) > 0;
        }


        /// <summary>
        /// Stores one chat keyed by sid, replacing any earlier chat with the same sid instead of
        /// adding a duplicate.
        /// </summary>
        public static bool InsertChat(string path, ModChat item)
        {
            string sql;
            SQLiteParameter[] par;
                // Single quotes are stripped from the keyword, time, IP, IP mark and trails
                // strings before binding. Calling Replace on a null field throws
                // NullReferenceException, and nothing in this method catches it.
                par = new SQLiteParameter[]{
                    new SQLiteParameter("@sid", item.Sid),
                    new SQLiteParameter("@tick", item.Tick),
                    new SQLiteParameter("@cid", item.Cid),
                    new SQLiteParameter("@keyword", item.Keyword.Replace("'","")),
                    new SQLiteParameter("@createtime", item.CreateTime.Replace("'","")),
                    new SQLiteParameter("@endtime", item.EndTime.Replace("'","")),
                    new SQLiteParameter("@ip", item.IP.Replace("'","")),
                    new SQLiteParameter("@ipmark", item.IPMark.Replace("'","")),
                    new SQLiteParameter("@trails", item.Trails.Replace("'","")),
                    new SQLiteParameter("@lastcusname", item.LastCusName),
                    new SQLiteParameter("@nowcusname", item.NowCusName),
                    new SQLiteParameter("@cusmsgcount", item.CusMsgCount),
                    new SQLiteParameter("@vismsgcount", item.VisMsgCount),
                    new SQLiteParameter("@sysmsgcount", item.Sysmsgcount),
                    new SQLiteParameter("@ismobile", item.IsMobile),
                    new SQLiteParameter("@viscount", item.VisCount),
                    new SQLiteParameter("@ots", item.Ots),
                     new SQLiteParameter("@siteid", item.Siteid),
                      new SQLiteParameter("@source", item.Source),
                       new SQLiteParameter("@scene", item.Scene)
            };

                // The batch first deletes the rows with this sid and then inserts the new row.
                // Both statements use the same parameter set, so re-saving a chat with sid "A"
                // leaves exactly one "A" row, provided both statements succeed.
                sql = @"delete from [tb_chat] where sid=@sid; INSERT INTO [tb_chat]([sid],[tick],[cid],[keyword],[createtime],[endtime],[ip],[ipmark],[trails],[lastcusname],[nowcusname],[cusmsgcount],[vismsgcount],[sysmsgcount],[ismobile],[viscount],[ots],[siteid],[source],[scene]) 
                            VALUES(@sid,@tick,@cid,@keyword,@createtime,@endtime,@ip,@ipmark,@trails,@lastcusname,@nowcusname,@cusmsgcount,@vismsgcount,@sysmsgcount,@ismobile,@viscount,@ots,@siteid,@source,@scene)";

            // The result reads the affected-row count that SqliteHelper.ExecuteNonQuery returns
            // for the whole two-statement batch.
            return SqliteHelper.ExecuteNonQuery(path,sql, CommandType.Text, par) > 0;
        }

        /// <summary>
        /// Inserts one chat message and returns false, instead of throwing, when anything inside
        /// fails.
        /// </summary>
        public static bool InsertMsg(string path, ModMsg item)
        {
            // The try block also covers the parameter building, so a null createtime, source,
            // msgtype or content makes Replace throw and the method returns false.
            try
            {
                string sql;
                SQLiteParameter[] par;
                    par = new SQLiteParameter[]{
                    new SQLiteParameter("@msgid", item.msgid),
                    new SQLiteParameter("@sid", item.sid),
                    new SQLiteParameter("@cid", item.cid),
                    new SQLiteParameter("@tick", item.tick),
                    new SQLiteParameter("@createtime", item.createtime.Replace("'","")),
                    new SQLiteParameter("@source", item.source.Replace("'","")),
                    new SQLiteParameter("@msgtype", item.msgtype.Replace("'","")),
                    new SQLiteParameter("@content", item.content.Replace("'","")),
                    new SQLiteParameter("@username", item.username)
                    };

                sql = @"INSERT INTO [tb_msg]([msgid],[sid],[cid],[tick],[createtime],[source],[msgtype],[content],[username]) 
                            VALUES(@msgid,@sid,@cid,@tick,@createtime,@source,@msgtype,@content,@username)";

                // Writes the message's createtime to the debug log before the insert, so a failed
                // insert can be matched to its time.
                MyDebug.debug("准备插入数据库消息时间："+item.createtime);
                return SqliteHelper.ExecuteNonQuery(path,sql, CommandType.Text, par) > 0;
            }
            catch(Exception ex)
            {
                // Logs the exception message and reports failure as false; the exception itself is
                // not passed on.
                MyDebug.debug("批量插入到数据失败" + ex.Message);

                return false;
            }

        }




        /// <summary>
        /// 插入留言
        /// </summary>
        /// <param name="id">留言ID</param>
        /// <param name="visitorid">访客ID</param>
        /// <param name="oname">访客姓名</param>
        /// <param name="appid">应用ID</param>
        /// <param name="apptype">类型</param>
        /// <param name="name">姓名</param>
        /// <param name="phone">手机</param>
        /// <param name="weixin">微信</param>
        /// <param name="qq">QQ</param>
        /// <param name="email">邮箱</param>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        /// <param name="device">设备</param>
        /// <param name="useragent">访客UA</param>
        /// <param name="ip">IP</param>
        /// <param name="region">地区</param>
        /// <param name="addtime">提交时间</param>
        /// <param name="status">状态</param>
        /// <param name="statuschangetime">状态变更时间</param>
        /// <param name="statuschangeuser">状态变更客服</param>
        /// <param name="tick">时间戳</param>
        /// <param name="remarks">备注</param>
        /// <param name="p1">备用描述</param>
        /// <param name="p2">备用描述</param>
        /// <param name="p3">备用描述</param>
        /// <param name="p4">备用描述</param>
        public static bool InsertMessAge(string path, string id, string visitorid, string oname, string appid,
            string apptype, string name, string phone, string weixin, string qq, string email, string title,
            string content, string device, string useragent, string ip, string region, string addtime, string status,
            string statuschangetime, string statuschangeuser, string tick, string remarks,
            string p1, string p2, string p3, string p4)
        {
            // Inserts one left-message row into tb_message from the separate string arguments,
            // with p1 to p4 stored as given.
            string sql;
            SQLiteParameter[] par;
            // addtime and statuschangetime are parsed with Convert.ToDateTime, which uses the
            // current culture. A text that cannot be parsed throws FormatException, which is not
            // caught here, while a null string becomes DateTime.MinValue.
            par = new SQLiteParameter[] { 
                new SQLiteParameter("@id",id),
                new SQLiteParameter("@visitorid",visitorid),
                new SQLiteParameter("@oname",oname),
                new SQLiteParameter("@appid",appid),
                new SQLiteParameter("@apptype",apptype),
                new SQLiteParameter("@name",name),
                new SQLiteParameter("@phone",phone),
                new SQLiteParameter("@weixin",weixin),
                new SQLiteParameter("@qq",qq),
                new SQLiteParameter("@email",email),
                new SQLiteParameter("@title",title),
                new SQLiteParameter("@content",content),
                new SQLiteParameter("@device",device),
                new SQLiteParameter("@useragent",useragent),
                new SQLiteParameter("@ip",ip),
                new SQLiteParameter("@region",region),
                new SQLiteParameter("@addtime",Convert.ToDateTime(addtime)),
                new SQLiteParameter("@status",status),
                new SQLiteParameter("@statuschangetime",Convert.ToDateTime(statuschangetime)),
                new SQLiteParameter("@statuschangeuser",statuschangeuser),
                new SQLiteParameter("@tick",tick),
                new SQLiteParameter("@remarks",remarks),
                new SQLiteParameter("@p1",p1),new SQLiteParameter("@p2",p2),
                new SQLiteParameter("@p3",p3),new SQLiteParameter("@p4",p4)
            };

            // The column order and the VALUES order match one to one. Adding a field means adding
            // it to both lists and to the parameter array.
            sql = @"INSERT INTO [tb_message]([id],[visitorid],[oname],[appid],[apptype],[name],[phone],[weixin],[qq],[email],[title],[content],[device],[useragent],[ip],[region],[addtime],[status],[statuschangetime],[statuschangeuser],[tick],[remarks],[p1],[p2],[p3],[p4]) 
                            VALUES(@id,@visitorid,@oname,@appid,@apptype,@name,@phone,@weixin,@qq,@email,@title,@content,@device,@useragent,@ip,@region,@addtime,@status,@statuschangetime,@statuschangeuser,@tick,@remarks,@p1,@p2,@p3,@p4)";
            // True if the helper reports a stored row; errors from the helper go to the caller.
            return SqliteHelper.ExecuteNonQuery(path, sql, CommandType.Text, par) > 0;
        }

        /// <summary>
        /// 更改留言状态
        /// </summary>
        /// <param name="id">留言ID</param>
        /// <param name="statuschangeuser">状态更改人员</param>
        /// <param name="remarks">备注</param>
        /// <param name="tick">时间戳</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        public static bool UpdateMessAge(string path, string id, string statuschangeuser, string remarks, string tick, string status)
        {
            // Changes status, handler, remarks and tick of the left message with this id, and
            // derives statuschangetime from tick.
            string sql;
            SQLiteParameter[] par;
            // tick is read as a count of DateTime ticks (100-nanosecond units since 0001-01-01)
            // and formatted as "yyyy-MM-dd HH:mm:ss". For example, "0" gives "0001-01-01 00:00:00"
            // and "10000000" gives "0001-01-01 00:00:01". Non-numeric text throws FormatException,
            // and a value outside the DateTime range throws ArgumentOutOfRangeException.
            par = new SQLiteParameter[] { 
                new SQLiteParameter("@id",id),
                new SQLiteParameter("@statuschangeuser",statuschangeuser),
                new SQLiteParameter("@remarks",remarks),
                new SQLiteParameter("@statuschangetime",new DateTime(long.Parse(tick)).ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@tick",tick),
                new SQLiteParameter("@status",status),
            };

            // Only these five columns change. An unknown id updates nothing, and the method then
            // returns false.
            sql = @"UPDATE [tb_message] SET [status]=@status,[statuschangeuser]=@statuschangeuser,[remarks]=@remarks,[statuschangetime]=@statuschangetime,[tick]=@tick
                            WHERE [id]=@id";
            return SqliteHelper.ExecuteNonQuery(path, sql, CommandType.Text, par) > 0;
        }

        /// <summary>
        /// 根据留言ID获取留言信息
        /// </summary>
        /// <param name="id">留言ID</param>
        public static DataTable getMessAge(string path, string id)
        {
            string sql;
            SQLiteParameter[] par;
                // Reads every column of the left message with the given id.
                sql = @"SELECT * FROM [tb_message] 
                            WHERE [id]=@id";
                par = new SQLiteParameter[] { 
                        new SQLiteParameter("@id",id)
                    };
                // With no matching id, the table comes back without rows, as SqliteHelper produces
                // it.
                return SqliteHelper.GetDataTable(path,sql, CommandType.Text, par);
        }

        /// <summary>
        /// 根据留言ID删除留言信息
        /// </summary>
        /// <param name="id">留言ID</param>
        public static bool delMessAge(string path, string id)
        {
            string sql;
            SQLiteParameter[] par;
                // Removes the left message by id. The result is false when no row had that id.
                sql = @"DELETE FROM [tb_message] WHERE [id]=@id";
         par = new SQLiteParameter[] {
                new SQLiteParameter("@id",id)
            };
            // True only if at least one row was deleted.
            return SqliteHelper.ExecuteNonQuery(path,sql, CommandType.Text, par) > 0;
        }

        /// <summary>
        /// 搜索留言数据
        /// </summary>
        /// <param name="visitorid">访客ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pagesize">每页显示条数</param>
        /// <param name="pageindex">当前页</param>
        /// <param name="status">留言状态</param>
        /// <param name="countmsg">搜索关键字</param>
        /// <param name="remarks">备注筛选：1 有备注，0 无备注</param>
        public static DataSet GetMessAge(string path, string visitorid, DateTime startTime, DateTime endTime,
                                            int pagesize, int pageindex, string status, string countmsg, string remarks)
        {
            // Runs a filtered, paged search over tb_message. It builds a count query and a page
            // query with the same optional filters, then runs both in one batch so the caller gets
            // the total and one page together.
            string str, sql, remarkstr;
            SQLiteParameter[] par;
                // remarks "1" adds a filter for rows with non-empty remarks, and "0" adds a filter
                // for rows with empty remarks. Any other value, or a null value, leaves remarkstr
                // empty and adds no remarks filter.
                remarkstr = "";
                if (remarks == "1")
                    remarkstr = "and remarks!=\"\"";
                if (remarks == "0")
                    remarkstr = "and remarks =\"\"";
                // In SQLite, "limit a, b" means skip a rows and return b rows. So @pageindex acts
                // as a row offset: pageindex 20 with pagesize 10 returns rows 21 to 30 of the
                // newest-first order. Both time bounds are exclusive.
                sql = @"SELECT * FROM [tb_message] WHERE visitorid like @visitorid AND datetime(addtime)>@startTime AND datetime(addtime)<@endTime {0} {1} {2} ORDER BY addtime desc limit @pageindex, @pagesize";
                str = @"SELECT count(1) FROM [tb_message] WHERE visitorid like @visitorid AND datetime(addtime)>@startTime AND datetime(addtime)<@endTime {0} {1} {2};";
                // Slot {0} adds the status filter only when status is non-empty. Slot {1} adds a
                // name, phone or content match only when countmsg is non-empty. Slot {2} adds the
                // remarks filter. The same arguments fill the count query, so the total and the
                // page always use identical conditions.
                sql = string.Format(sql, string.IsNullOrEmpty(status) ? "" : "and status = @status", string.IsNullOrEmpty(countmsg) ? "" : "and (name like @name or phone like @phone or content like @content)", string.IsNullOrEmpty(remarks) ? "" : remarkstr);
                str = string.Format(str, string.IsNullOrEmpty(status) ? "" : "and status = @status", string.IsNullOrEmpty(countmsg) ? "" : "and (name like @name or phone like @phone or content like @content)", string.IsNullOrEmpty(remarks) ? "" : remarkstr);
                // All parameters are bound every time, even when their filter was left out of the
                // SQL. countmsg is wrapped in % for a substring match, so "138" matches any name,
                // phone or content that contains "138".
                par = new SQLiteParameter[] { 
                    new SQLiteParameter("@visitorid","%"+visitorid+"%"),
                    new SQLiteParameter("@startTime",startTime),
                    new SQLiteParameter("@endTime",endTime),
                    new SQLiteParameter("@pagesize",pagesize),
                    new SQLiteParameter("@pageindex",pageindex),
                    new SQLiteParameter("@status",status),
                    new SQLiteParameter("@name","%"+countmsg+"%"),
                    new SQLiteParameter("@content","%"+countmsg+"%"),
                    new SQLiteParameter("@phone","%"+countmsg+"%")
                };
            // The count statement comes first in the batch text, ends with a semicolon, and is
            // followed by the page statement. The returned DataSet is whatever
            // SqliteHelper.GetDataSet builds from both.
            return SqliteHelper.GetDataSet(path,str + sql, CommandType.Text, par);
        }






    }
}

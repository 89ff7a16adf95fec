/*
 * Reads and writes per-site SQLite data for the chat UI: a conversation's ordered message history,
 * a service agent's chat log and a customer's archive record, plus a script-triggered handler that
 * saves edits to that archive. Each method opens its own SQLiteConnection on a database file under
 * a site folder, runs one parameterised statement and disposes everything before returning, so the
 * methods share no connection state. Readers copy each row into a model column by column, mostly
 * through ToString. UpdateCustomerArchive is the entry point from JavaScript: it builds an
 * UpdateCustomerArchiveModel from the page's object and passes it to UpdateArchiveDb, which writes
 * it to tb_IMclients keyed by cid. Errors are logged with ErrorLog.AddDebug;
 * SearchCustomsMassDetail then returns null, while GetChatData and GetArchiveData rethrow.
 */
#pragma warning disable
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using IxreDor.Common;
using IxreDor.Model;
using TalleRel.Model.Jsons.AsycArchiveData;
using IxreDor.Model.Jsons.CustomsMass;
using TalleRel.Model.Jsons.MakeRightHtml;
using TalleRel.Model.Jsons.UpdateCustomerArchive;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {
        #region 获取某个会话的内部聊天记录
        /// <summary>
        /// 获取内部聊天记录
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<CustomsDetailMassModel> SearchCustomsMassDetail(string cid)
        {
            // Created before the try, so a cid that matches no rows returns this empty list, while
            // any exception returns null instead; callers have to handle both results.
            var list = new List<CustomsDetailMassModel>();
            try
            {
                // The site folder comes from PublicClass.currentSiteId and the file name from
                // PublicClass.clientsDbFileName, whereas the other readers here use
                // PublicData.Instance.InitData.WebSiteID with a literal file name.
                var path = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + @"\", PublicClass.clientsDbFileName);
                // 获取聊天记录[通过会话的Cid进行检索]
                using (var conn = new SQLiteConnection(@"Data Source = " + path))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // Rows come back oldest first by crtime, so the list can be shown in
                        // conversation order without sorting it again.
                        cmd.CommandText = "SELECT * FROM CustomsDetailMass where cid = @cid order by crtime asc";
                        // cid is bound as a parameter rather than concatenated into the SQL, so
                        // quotes or other characters in it cannot change the statement.
                        cmd.Parameters.AddWithValue("@cid", cid);
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // One model per row; every column is turned into a string with
                                // ToString, so a NULL column becomes an empty string because
                                // DBNull.ToString returns empty.
                                var data = new CustomsDetailMassModel();
                                data.cid = reader["cid"].ToString();
                                data.crtime = reader["crtime"].ToString();
                                data.content = reader["content"].ToString();
                                data.vistype = reader["vistype"].ToString();
                                data.ticks = reader["ticks"].ToString();
                                list.Add(data);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and reported as null rather than rethrown, unlike
                // GetChatData and GetArchiveData.
                ErrorLog.AddDebug("搜索客服与客户对话出现异常", ex);
                return null;
            }

            return list;
        }
        #endregion

        #region 获取内部聊天记录
        /// <summary>
        /// 获取内部聊天记录
        /// </summary>
        /// <param name="sid">客服ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<MakeChatHtmlModel> GetChatData(string sid)
        {
            // The path is built before the try, so an exception while building it is not logged by
            // the catch below and reaches the caller directly.
            var path = PublicClass.GetTordeLioDataPath(PublicData.Instance.InitData.WebSiteID + @"\", "ServiceChat.db"); // 获取聊天记录
            var list = new List<MakeChatHtmlModel>();
            try
            {
                using (var conn = new SQLiteConnection(@"Data Source = " + path))
                {
                    conn.Open();
                    // The transaction wraps only a read; it is committed after the reader and
                    // command are disposed, so it ends before the connection closes.
                    using (var ts = conn.BeginTransaction())
                    {
                        using (var cmd = new SQLiteCommand(conn))
                        {
                            // Every LoginList row for the agent id is returned; the query has no
                            // ORDER BY, so the list follows the order in which SQLite yields the
                            // rows.
                            cmd.CommandText = "select * from LoginList where SID = @sid";
                            cmd.Parameters.AddWithValue("@sid", sid);
                            using (var reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    var data = new MakeChatHtmlModel();
                                    data.Time = reader["crtime"].ToString();
                                    // Convert.ToInt32 throws on a NULL or non-numeric type column,
                                    // which abandons the whole read and goes to the catch below.
                                    data.Type = Convert.ToInt32(reader["type"]);
                                    data.Message = reader["content"].ToString();
                                    data.VisitorName = reader["sendname"].ToString();
                                    data.ServiceName = reader["reTittle"].ToString();
                                    // 消息类型 0 文本 1 视频 2 图片 3 文件
                                    data.MsgType = int.Parse(reader["msgtype"].ToString());
                                    data.SWTUserName = reader["SWTUserName"].ToString();
                                    list.Add(data);
                                }
                            }
                        }
                        ts.Commit();
                    }
                }
                // Returned only after the commit; an empty list means the agent id matched no
                // rows.
                return list;
            }
            catch (Exception ex)
            {
                // Logged and then rethrown with a bare throw, so the caller sees the original
                // stack trace and never receives a partial list.
                ErrorLog.AddDebug("搜索聊天内容出现异常", ex);
                throw;
            }

        }
        #endregion

        #region 获取存档的数据
        /// <summary>
        /// 获取存档数据
        /// </summary>
        /// <param name="cid">CID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArchiveModel GetArchiveData(string cid)
        {
            var path = PublicClass.GetTordeLioDataPath(PublicData.Instance.InitData.WebSiteID + @"\", "UserInfo.db");
            // Created up front, so a cid with no matching row yields an ArchiveModel whose
            // properties keep their defaults rather than a null result.
            var data = new ArchiveModel();

            try
            {
                using (var conn = new SQLiteConnection(@"Data Source = " + path))
                {
                    conn.Open();
                    using (var ts = conn.BeginTransaction())
                    {
                        using (var cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = @"SELECT * FROM tb_IMclients where cid = @cid";
                            cmd.Parameters.AddWithValue("@cid", cid);
                            using (var reader = cmd.ExecuteReader())
                            {
                                // Each row overwrites the same object, so if several rows share
                                // the cid the last one read wins; with a single row this simply
                                // fills the model.
                                while (reader.Read())
                                {
                                    // Column and property names do not always line up: the Name
                                    // column fills CustomerName and the Tel column fills Mobile,
                                    // while UpdateArchiveDb writes Tel back from the model's Tel
                                    // field.
                                    data.CustomerName = reader["Name"].ToString();
                                    data.Qq = reader["Qq"].ToString();
                                    data.Email = reader["Email"].ToString();
                                    data.Mobile = reader["Tel"].ToString();
                                    data.Wechat = reader["Wechat"].ToString();
                                    data.Vip = reader["Vip"].ToString();
                                    data.Scrname = reader["scrname"].ToString();
                                    data.Backup = reader["Backup"].ToString();
                                    data.Searchword = reader["searchword"].ToString();
                                    data.Wxq = reader["Wxq"].ToString();
                                    data.Sex = reader["Sex"].ToString();
                                    data.Age = reader["Age"].ToString();
                                    data.City = reader["City"].ToString();
                                    data.AccountName = reader["AccountName"].ToString();
                                    data.Province = reader["Province"].ToString();
                                    data.SocietyNum = reader["SocietyNum"].ToString();
                                    data.Aliwangwang = reader["Aliwangwang"].ToString();
                                    data.Skype = reader["Skype"].ToString();
                                    data.Address = reader["Address"].ToString();
                                    data.Birthday = reader["Birthday"].ToString();
                                    data.DeladdressNow = reader["DeladdressNow"].ToString();
                                    data.Profession = reader["Profession"].ToString();
                                    data.Recvdate = reader["Recvdate"].ToString();
                                    data.Remark = reader["Remark"].ToString();
                                    data.SchoolDept = reader["SchoolDept"].ToString();
                                    data.Makesure = reader["Makesure"].ToString();
                                    data.Firstvisitdate = reader["Firstvisitdate"].ToString();
                                    data.sourceurl = reader["sourceurl"].ToString();
                                    data.sourceurlname = reader["sourceurlname"].ToString();
                                    data.Ordernum = reader["Ordernum"].ToString();
                                    data.visitnum = reader["visitnum"].ToString();

                                }
                            }
                        }
                        ts.Commit();
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so callers get an exception instead of a partly filled
                // model.
                ErrorLog.AddDebug("获取查找客户详情放生异常", ex);
                throw;
            }
        }
        #endregion

        #region 更新客户存档
        /// <summary>
        /// 更新客户存档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // 通过JS进行触发
        private async void UpdateCustomerArchive(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // 必须定义为一个字典数据，因为前端主要是字典数据来定义
            var functionName = (string)e.Arguments[0];
            // 利用解析码
            if (functionName == JsBindHelper.UpdateArchive)
            {
                // The second script argument is the page's object holding the archive fields; each
                // property below is read from it by key through DescriptName.
                var dict = e.Arguments[1] as CfrV8Value;
                var data = new UpdateCustomerArchiveModel();
                // Key strings have to match the names the page sends; most are capitalised, but
                // sourceurl, sourceurlname and visitnum are read in lowercase, and the province
                // value is read under Provice.
                data.Address = DescriptName(dict, "Address");
                data.Age = DescriptName(dict, "Age");
                data.AccountName = DescriptName(dict, "AccountName");
                data.Aliwangwang = DescriptName(dict, "Aliwangwang");
                data.SocietyNum = DescriptName(dict, "SocietyNum");
                data.Birthday = DescriptName(dict, "Birthday");
                // CId becomes the key of the later UPDATE; a value that matches no row in
                // tb_IMclients leaves the table unchanged.
                data.CId = DescriptName(dict, "CId");
                data.Wxq = DescriptName(dict, "Wxq");
                data.Sex = DescriptName(dict, "Sex");
                data.City = DescriptName(dict, "City");
                data.Name = DescriptName(dict, "Name");
                data.Makesure = DescriptName(dict, "Makesure");
                data.Scrname = DescriptName(dict, "Scrname");
                data.Firstvisitdate = DescriptName(dict, "Firstvisitdate");
                data.Email = DescriptName(dict, "Email");
                data.Provice = DescriptName(dict, "Provice");
                data.Profession = DescriptName(dict, "Profession");
                data.Qq = DescriptName(dict, "Qq");
                data.Recvdate = DescriptName(dict, "Recvdate");
                data.Remark = DescriptName(dict, "Remark");
                data.SchoolDept = DescriptName(dict, "SchoolDept");
                data.Searchword = DescriptName(dict, "Searchword");
                data.Backup = DescriptName(dict, "Backup");
                data.Skype = DescriptName(dict, "Skype");
                data.DeladdressNow = DescriptName(dict, "DeladdressNow");
                data.Tel = DescriptName(dict, "Tel");
                data.Wechat = DescriptName(dict, "Wechat");
                data.Vip = DescriptName(dict, "Vip");
                data.Sourceurl = DescriptName(dict, "sourceurl");
                data.Sourceurlname = DescriptName(dict, "sourceurlname");
                data.Ordernum = DescriptName(dict, "Ordernum");
                data.Visitnum = DescriptName(dict, "visitnum");
                // 更新会员数据库
                var num = await UpdateArchiveDb(data);
                // The script receives true once UpdateArchiveDb has returned; the count held in
                // num is not inspected.
                e.SetReturnValue(true);
            }
        }
        #endregion

        #region 更新存档到商户网站的数据库
        /// <summary>
        /// 更新客户档案到数据库
        /// </summary>
        /// <param name="archiveData">存档数据</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<int> UpdateArchiveDb(UpdateCustomerArchiveModel archiveData)
        {
            // This path is built directly from the site id and the file name, without
            // PublicClass.GetTordeLioDataPath.
            var path = PublicData.Instance.InitData.WebSiteID + @"\" + "UserInfo.db";
            // A fresh connection and transaction per call; the UPDATE and its commit run on this
            // one connection before it is disposed.
            using (var conn = new SQLiteConnection(@"Data Source = " + path))
            {
                conn.Open();
                using (var ts = conn.BeginTransaction())
                {
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // One UPDATE sets every archive column at once, so each column takes
                        // whatever value was read from the page for it, not only the fields the
                        // user changed.
                        cmd.CommandText = string.Format(
                            @"update tb_IMclients set 
                            Address = @Address" +
                                @",Age = @Age" +
                                @",AccountName = @AccountName" +
                                @",Aliwangwang = @Aliwangwang" +
                                @",SocietyNum = @SocietyNum" +
                                @",Birthday = @Birthday" +
                                @",Wxq = @Wxq" +
                                @",Sex = @Sex" +
                                @",City = @City" +
                                @",Name = @Name" +
                                @",Makesure = @Makesure" +
                                @",Scrname = @Scrname" +
                                @",Email = @Email" +
                                @",Province = @Province" +
                                @",Profession = @Profession" +
                                @",Qq = @Qq" +
                                @",Recvdate = @Recvdate" +
                                @",Remark = @Remark" +
                                @",SchoolDept = @SchoolDept" +
                                @",Searchword = @Searchword" +
                                @",Backup = @Backup" +
                                @",Skype = @Skype" +
                                @",DeladdressNow = @DeladdressNow" +
                                @",Tel = @Tel" +
                                @",Wechat = @Wechat" +
                                @",Vip = @Vip" +
                                @",sourceurl = @sourceurl" +
                                @",sourceurlname = @sourceurlname" +
                                @",Ordernum = @Ordernum" +
                                @",visitnum = @visitnum" +
                            @" where cid = @cid");
                        // Parameter names must match the @ placeholders above; binding is by name,
                        // so the order of these AddWithValue calls does not matter.
                        cmd.Parameters.AddWithValue("@Address", archiveData.Address);
                        cmd.Parameters.AddWithValue("@Age", archiveData.Age);
                        cmd.Parameters.AddWithValue("@AccountName", archiveData.AccountName);
                        cmd.Parameters.AddWithValue("@Aliwangwang", archiveData.Aliwangwang);
                        cmd.Parameters.AddWithValue("@SocietyNum", archiveData.SocietyNum);
                        cmd.Parameters.AddWithValue("@Birthday", archiveData.Birthday);
                        cmd.Parameters.AddWithValue("@Wxq", archiveData.Wxq);
                        cmd.Parameters.AddWithValue("@Sex", archiveData.Sex);
                        cmd.Parameters.AddWithValue("@City", archiveData.City);
                        cmd.Parameters.AddWithValue("@Name", archiveData.Name);
                        cmd.Parameters.AddWithValue("@Makesure", archiveData.Makesure);
                        cmd.Parameters.AddWithValue("@Scrname", archiveData.Scrname);
                        cmd.Parameters.AddWithValue("@Email", archiveData.Email);
                        // The Province column is filled from the model's Provice property, which
                        // UpdateCustomerArchive read under the key Provice.
                        cmd.Parameters.AddWithValue("@Province", archiveData.Provice);
                        cmd.Parameters.AddWithValue("@Profession", archiveData.Profession);
                        cmd.Parameters.AddWithValue("@Qq", archiveData.Qq);
                        cmd.Parameters.AddWithValue("@Recvdate", archiveData.Recvdate);
                        cmd.Parameters.AddWithValue("@Remark", archiveData.Remark);
                        cmd.Parameters.AddWithValue("@SchoolDept", archiveData.SchoolDept);
                        cmd.Parameters.AddWithValue("@Searchword", archiveData.Searchword);
                        cmd.Parameters.AddWithValue("@Backup", archiveData.Backup);
                        cmd.Parameters.AddWithValue("@Skype", archiveData.Skype);
                        cmd.Parameters.AddWithValue("@DeladdressNow", archiveData.DeladdressNow);
                        cmd.Parameters.AddWithValue("@Tel", archiveData.Tel);
                        cmd.Parameters.AddWithValue("@Wechat", archiveData.Wechat);
                        cmd.Parameters.AddWithValue("@Vip", archiveData.Vip);
                        cmd.Parameters.AddWithValue("@sourceurl", archiveData.Sourceurl);
                        cmd.Parameters.AddWithValue("@sourceurlname", archiveData.Sourceurlname);
                        cmd.Parameters.AddWithValue("@Ordernum", archiveData.Ordernum);
                        cmd.Parameters.AddWithValue("@visitnum", archiveData.Visitnum);
                        // cid picks the customer; the statement updates every tb_IMclients row
                        // carrying this cid.
                        cmd.Parameters.AddWithValue("@cid", archiveData.CId);

                        var re = cmd.ExecuteScalarAsync();
                        ts.Commit();
                        // The method reports 1 whenever no exception is thrown, independent of how
                        // many rows the UPDATE matched.
                        return 1;
                    }
                }
            }
        }
        #endregion
    }
}

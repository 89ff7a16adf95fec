/*
 * Reads and writes follower rows in a per-site SQLite file, table wx_fans. GetMaxTicks takes a
 * read lock, and AddBatch takes a write lock on the same shared ReaderWriterLock, so a batch write
 * never overlaps that read. Each method opens its connection through QueryString, which creates
 * the database file from a bundled template on first use. Failures in every method are logged and
 * turned into a default result (0, null or false) instead of being thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SQLite;
using ObviNo.Codes.Common;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Linq;
using ObviNo.Codes.Pool;
using System.Threading;
using System.Windows.Forms;

namespace ObviNo.Codes.Dal
{
    /// <summary>
    /// Holds no instance state; all members are static and share the one lock and the one database
    /// path.
    /// </summary>
    public class DaoFans
    {
        #region 读写锁
        /// <summary>
        /// Waits with a timeout of -1 throughout, so callers block until the lock is free rather
        /// than failing.
        /// </summary>
        private static ReaderWriterLock rwl = new ReaderWriterLock();
        #endregion

        /// <summary>
        /// Returns the Ticks column of the first row for the given AppId as a long, or 0 if the
        /// query throws.
        /// </summary>
        public static long GetMaxTicks(string appid)
        {
            long result = 0;
            try
            {
                rwl.AcquireReaderLock(-1);
                // Doubles single quotes in the AppId so the value stays inside the SQL string
                // literal; a null AppId becomes an empty literal.
                string sql = "select  Ticks from wx_fans where  AppId = '" + (appid ?? "").Replace("'", "''") + "'   ";
                result = SQLiteDataHelper.ExecuteScalar(QueryString(), sql).ToLong();
            }
            catch (Exception ep)
            {
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ep, "lrloadConfig 304033");
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
            return result;
        }

        /// <summary>
        /// Returns one page of followers, newest Ticks first, and sets totalcount to the number of
        /// rows matching the same filter; on error it returns null with totalcount 0.
        /// </summary>
        public static DataTable GetDataPager(out int totalcount, int pindex, int psize, string appid, string content, int subscribe, string openId, string subscribescene, string guishu, string mobile, string wxcode, string sex)
        {
            DataTable dt = null;
            totalcount = 0;

            DataSet ds = null;
            try
            {
                // Starting with 1=1 lets every optional filter be appended with a leading "and",
                // and keeps the where clause non-empty, so " where " is always prefixed below.
                string where = " 1=1 ";

                where += mobile.IsNotEmpty() ? " and mobile like @mobile " : "";
                where += wxcode.IsNotEmpty() ? " and wxcode like @wxcode " : "";
                where += guishu.IsNotEmpty() ? " and guishu = @guishu " : "";
                // A scene of -1 matches rows whose actualSource or subscribescene equals -1, or
                // whose subscribescene is 4, 5, 6 or 7; any other value must equal subscribescene
                // exactly.
                if (subscribescene.IsNotEmpty())
                {
                    where += subscribescene != "-1"
                        ? " and subscribescene = @subscribe_scene "
                        : " and (actualSource = @subscribe_scene or subscribescene = @subscribe_scene or subscribescene in (4, 5, 6, 7)) ";
                }
                if (sex.IsNotEmpty())
                {
                    where += sex != "-1" ? " and province = @sex " : " and 1=1 ";
                }
                where += openId.IsNotEmpty() ? " and wx like @wx " : "";
                where += appid.IsNotEmpty() ? " and AppId = @AppId " : "";
                where += content.IsNotEmpty() ? " and (nickname like @nickname or province like @nickname) " : "";
                where += subscribe != -1 ? " and subscribe = @subscribe " : "";

                // Every query is also limited to AppIds in the application's WeChat list, whatever
                // appid filter was passed.
                List<string> wechatids = AsApplication.WeChatList.GetList().Select(c => c.AppId).ToList();
                where += " and AppId in ('" + wechatids.ToListString("','") + "') ";

                // Offset is psize*(pindex-1), so pindex is 1-based: pindex 3 with psize 20 gives
                // "limit 40,20", rows 41 to 60. The second statement counts over the same where
                // clause.
                string TrueSql = string.Format("select * from wx_fans {0} order by Ticks desc limit {1},{2} ;select count(*) from wx_fans {0} ",
                    (where.Length > 0 ? " where " : "") + where, psize * (pindex - 1), psize);
                // All parameters are supplied every time, even when their filter was not added;
                // the like filters get % on both sides for substring matching.
                var parameters = new[]
                {
                    new SQLiteParameter("@AppId",appid),
                    new SQLiteParameter("@wx","%" + openId + "%"),
                    new SQLiteParameter("@nickname","%" + content + "%"),
                    new SQLiteParameter("@subscribe",subscribe),
                    new SQLiteParameter("@subscribe_scene",subscribescene),
                    new SQLiteParameter("@guishu",guishu),
                    new SQLiteParameter("@sex",sex),
                    new SQLiteParameter("@mobile","%" + mobile + "%"),
                    new SQLiteParameter("@wxcode","%" + wxcode + "%")
                };

                ds = SQLiteDataHelper.Query(QueryString(), TrueSql, parameters);

                // Two result tables are expected, the page and the count; any other shape leaves
                // dt null and totalcount 0.
                if (ds != null && ds.Tables.Count == 2)
                {
                    dt = ds.Tables[0];
                    totalcount = ds.Tables[1].Rows[0][0].ToInt();
                }
            }
            catch (Exception ep)
            {
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ep, "lrloadConfig 304033");
            }
            return dt;
        }

        /// <summary>
        /// Runs a select on wx_fans with the caller's raw where text appended after "where", with
        /// no lock and no parameters.
        /// </summary>
        public static DataTable GetByWhere(string where)
        {
            DataTable dt = null;
            try
            {
                where = "where " + (where.IsEmpty() ? "" : " " + where);
                string sql = string.Format("select * from wx_fans {0}", where);
                DataSet ds = SQLiteDataHelper.Query(QueryString(), sql);
                if (ds != null && ds.Tables.Count == 1)
                {
                    dt = ds.Tables[0];
                    return dt;
                }
            }
            catch (Exception ep)
            {
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ep, "lrloadConfig 304033");
            }
            return dt;
        }
        /// <summary>
        /// 批量添加粉丝
        /// </summary>
        public static bool AddBatch(string appid, JArray jaFans)
        {
            // A failed lock wait or statement leaves this false.
            bool b = false;
            try
            {
                rwl.AcquireWriterLock(-1);
                List<string> sqllist = new List<string>();
                List<SQLiteParameter[]> sllParm = new List<SQLiteParameter[]>();
                // Queues two statements per follower, a delete and then an insert, so 3 followers
                // give 6 statements; sqllist and sllParm stay index-aligned for the transaction
                // helper.
                for (int i = 0; i < jaFans.Count; i++)
                {
                    // The delete matches on wx only, so a row with that openid is removed whatever
                    // its AppId, before the fresh row is inserted.
                    sqllist.Add("delete from wx_fans where  wx=@wx");
                    sllParm.Add(new SQLiteParameter[] {
                         new SQLiteParameter("@AppId", appid),
                         new SQLiteParameter("@wx",jaFans[i]["openid"].ToString())
                    }
                 );

                    // Id comes from getnewid() inside SQLite; every other column comes from the
                    // JSON object's field of the same name, openid feeding wx.
                    sqllist.Add("INSERT INTO wx_fans "
                        + "(Id,  AppId, wx, nickname, subscribe, sex, subscribe_time, language, headimgurl, subscribe_scene, qr_scene_str, groupid, country , city  , actualSource  , tagname  ,  actualTime  , realname  , wuliuweb  , wuliucode  , wuliunumber  , guishu  , user  , wxcode  , mobile  , wxaid  , ctrl  , last  , Ticks )"
                        + " VALUES "
                        + "(getnewid(),@AppId,@wx,@nickname,@subscribe,@sex,@subscribe_time,@language,@headimgurl,@subscribe_scene,@qr_scene_str,@groupid,@country,@city,@actualSource,@tagname,@actualTime,@realname,@wuliuweb,@wuliucode,@wuliunumber,@guishu,@user,@wxcode,@mobile,@wxaid,@ctrl,@last,@Ticks)");
                    sllParm.Add(new SQLiteParameter[] {
                        new SQLiteParameter("@AppId", appid),
                        new SQLiteParameter("@wx", jaFans[i]["openid"].ToString()),
                        new SQLiteParameter("@nickname", jaFans[i]["nickname"].ToString()),
                        new SQLiteParameter("@subscribe", jaFans[i]["subscribe"].ToInt()),
                        new SQLiteParameter("@sex", jaFans[i]["sex"].ToInt()),
                        new SQLiteParameter("@subscribe_time", jaFans[i]["subscribe_time"].ToString()),
                        new SQLiteParameter("@language", jaFans[i]["language"].ToString()),
                        new SQLiteParameter("@headimgurl", jaFans[i]["headimgurl"].ToString()),
                        new SQLiteParameter("@subscribe_scene", jaFans[i]["subscribe_scene"].ToString()),
                        new SQLiteParameter("@qr_scene_str", jaFans[i]["qr_scene_str"].ToString()),
                        new SQLiteParameter("@groupid", jaFans[i]["groupid"].ToString()),
                        new SQLiteParameter("@country", jaFans[i]["country"].ToString()),
                        new SQLiteParameter("@city", jaFans[i]["city"].ToString()),
                        new SQLiteParameter("@actualSource", jaFans[i]["actualSource"].ToString()),
                        new SQLiteParameter("@tagname", jaFans[i]["tagname"].ToString()),
                        new SQLiteParameter("@actualTime", jaFans[i]["actualTime"].ToString()),
                        new SQLiteParameter("@realname", jaFans[i]["realname"].ToString()),
                        new SQLiteParameter("@wuliuweb", jaFans[i]["wuliuweb"].ToString()),
                        new SQLiteParameter("@wuliucode", jaFans[i]["wuliucode"].ToString()),
                        new SQLiteParameter("@wuliunumber", jaFans[i]["wuliunumber"].ToString()),
                        new SQLiteParameter("@guishu", jaFans[i]["guishu"].ToString()),
                        new SQLiteParameter("@guishu", jaFans[i]["guishu"].ToString()),
                        new SQLiteParameter("@user", jaFans[i]["user"].ToString()),
                        new SQLiteParameter("@mobile", jaFans[i]["mobile"].ToString()),
                        new SQLiteParameter("@wxcode", jaFans[i]["wxcode"].ToString()),
                        new SQLiteParameter("@wxaid", jaFans[i]["wxaid"].ToString()),
                        new SQLiteParameter("@ctrl", jaFans[i]["ctrl"].ToString()),
                        new SQLiteParameter("@last", jaFans[i]["last"].ToString()),
                        new SQLiteParameter("@Ticks", jaFans[i]["Ticks"].ToLong())
                         }
               );
                }

                // The whole batch goes through a single ExecuteSqlTran call, and its boolean
                // result is returned.
                b = SQLiteDataHelper.ExecuteSqlTran(QueryString(), sqllist, sllParm);
            }
            catch (Exception ep)
            {
                ObviNo.Codes.Common.ErrorLog.AddErrorLog(ep, "lrloadConfig 304033");
            }
            finally
            {
                // Released in finally so an exception while building or running the batch does not
                // leave writers and readers blocked.
                rwl.ReleaseWriterLock();

            }

            return b;
        }


        #region 私有方法

        /// <summary>
        /// Builds the connection string for this site's fans.db and returns an empty string if
        /// anything throws.
        /// </summary>
        private static string QueryString()
        {
            string sql = "";
            try
            {
                string path = PublicData.LrDataPath + PublicData.SiteID + @"\fans.db";
                // The database password is SiteID with its first three characters removed; a
                // SiteID shorter than three characters throws here and the method returns an empty
                // string.
                string pwd = "" + PublicData.SiteID.Remove(0, 3);
                // On first use for a site, the template database under the startup folder is
                // copied in, and its password is then reset to the site password.
                if (!File.Exists(path))
                {
                    File.Copy(Application.StartupPath + @"\Bin\Dat\fans.db", path, true);
                    SqlLiteUtil.ReSetPWD(path, pwd, "");
                }
                // Pooling is enabled, so repeated calls with this same string can reuse
                // connections.
                sql = string.Format(@"Data Source=" + path + ";Pooling=true;Password={0};", pwd);
            }
            catch (Exception ep)
            {
                ErrorLog.AddErrorLog(ep, "lrloadConfig 304011");
            }
            return sql;
        }

        #endregion
    }
}

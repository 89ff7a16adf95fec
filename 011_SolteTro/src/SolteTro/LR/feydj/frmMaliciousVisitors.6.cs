/*
 * Static helpers read and write a local SQLite database for the malicious-visitor form. LoadDS
 * copies the rows of any query into the first table of a new ds_gongji. InsertDatesToLocalDB
 * inserts or refreshes 恶意访客日志表 rows, once by login keyword and once by IP. DeleteIP removes an
 * address from black_ip, and BuildQuerySql builds a time-range query from the form's controls.
 * Each database method gets its connection string from
 * DBConnection.GetSysDBPathAndParamByReflection(true), opens its own connection, writes inside a
 * transaction, and shows exceptions in a MessageBox instead of throwing them.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using SolteTro;
using LiveReception.utility;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// Copies rows by position: reader column i goes into column i of ds.Tables[0], for as many
        /// columns as the typed table has. The query's select list must therefore match that
        /// table's column order and supply at least that many columns. If there are fewer,
        /// reader[i] throws, the message box appears, and the rows copied so far are still
        /// returned.
        /// </summary>
        public static ds_gongji LoadDS(string sqlcmdtext)
        {
            ds_gongji ds = new ds_gongji();
            string dbds = DBConnection.GetSysDBPathAndParamByReflection(true);
            int i;
            try
            {
                GC.WaitForPendingFinalizers();
                using (SQLiteConnection connection = new SQLiteConnection(dbds))
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())//开启事务，提升性能
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(connection))
                        {   //开启一个查询操作，可以返回DataReader

                            cmd.CommandText = sqlcmdtext;
                            using (SQLiteDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {

                                    // NewRow uses the typed table's schema, so every reader value
                                    // must convert to the type of its matching column.
                                    DataRow newRows = ds.Tables[0].NewRow();
                                    for (i = 0; i < ds.Tables[0].Columns.Count; i++)
                                    {
                                        //循环控制，将reader中的第i行内容，放在新的数据集的第i行

                                        newRows[i] = reader[i];

                                    }
                                    ds.Tables[0].Rows.Add(newRows);
                                }
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("查询并插入数据错误：" + ex.ToString()); }
            finally
            {
                GC.Collect();
                ds.Dispose();
            }

            // The dataset is returned even after a caught exception, so callers get an empty or
            // partly filled table, never null.
            return ds;
        }

        //记录恶意攻击者的登录关键字和ip
        public static string InsertDatesToLocalDB(string cid, string ip, string kind, string tishi, string url)
        {
            // Returns "insert成功" after the commit, "insert失败" after a caught exception, and null
            // when no connection string is found. A null result means nothing was attempted.
            string result;
            string dbds = DBConnection.GetSysDBPathAndParamByReflection(true);
            if (dbds == null)
            {
                return null;
            }
            try
            {
                GC.WaitForPendingFinalizers();
                using (SQLiteConnection connection = new SQLiteConnection(dbds))
                {
                    connection.Open();
                    // The next id comes from max(rowid), read before the transaction opens. On an
                    // empty table the result is NULL, so maxId stays 0 and the first insert gets
                    // id 1.
                    long maxId = 0L;
                    using (SQLiteCommand nonquerycmd = new SQLiteCommand(connection))
                    {
                        nonquerycmd.CommandText = "select max(rowid) AS new_id from 恶意访客日志表";
                        object odemax = nonquerycmd.ExecuteScalar();
                        if (odemax != null && odemax != DBNull.Value)
                        {
                            maxId = Convert.ToInt64(odemax);
                        }
                    }

                    using (var transaction = connection.BeginTransaction())//开启事务，提升性能
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(connection))
                        {
                            // The nine parameters are created once and reused by every statement
                            // below, and each branch sets only the values its own SQL needs.
                            SQLiteParameter rowidtype = new SQLiteParameter("@id", DbType.Int64);
                            SQLiteParameter neicidtype = new SQLiteParameter("@登录关键字", DbType.String);
                            SQLiteParameter sjtype = new SQLiteParameter("@时间", DbType.DateTime);
                            SQLiteParameter gostype = new SQLiteParameter("@类型1", DbType.Int64);
                            SQLiteParameter errortype = new SQLiteParameter("@类型2", DbType.String);
                            SQLiteParameter urltype = new SQLiteParameter("@详细", DbType.String);
                            SQLiteParameter iptype = new SQLiteParameter("@ip", DbType.String);
                            SQLiteParameter lasttimetype = new SQLiteParameter("@最后时间", DbType.String);
                            SQLiteParameter zttype = new SQLiteParameter("@状态", DbType.Int64);

                            cmd.Parameters.Add(rowidtype);
                            cmd.Parameters.Add(iptype);
                            cmd.Parameters.Add(neicidtype);
                            cmd.Parameters.Add(errortype);
                            cmd.Parameters.Add(urltype);
                            cmd.Parameters.Add(gostype);
                            cmd.Parameters.Add(sjtype);
                            cmd.Parameters.Add(lasttimetype);
                            cmd.Parameters.Add(zttype);

                            string insertSql = "Insert into 恶意访客日志表 (id, 登录关键字, 时间, 类型1, 类型2, 详细, IP, 状态) values (@id, @登录关键字, @时间, @类型1, @类型2, @详细, @IP, @状态)";

                            // The keyword pass and the IP pass below are independent, so a call
                            // with both a cid and an ip can write two rows.
                            if (!string.IsNullOrEmpty(cid) && cid != "")
                            {
                                //查询数据库中是否已经有该登录关键字的记录，有则更新，没有则插入数据
                                cmd.CommandText = "select count(*) from 恶意访客日志表 where 登录关键字 = @登录关键字";
                                neicidtype.Value = cid;
                                // number is the count of rows already holding this keyword.
                                int number = Convert.ToInt32(cmd.ExecuteScalar());

                                // Any count other than exactly one inserts. Zero adds the first
                                // row, and two or more also add another row instead of updating.
                                if (number != 1)
                                {
                                    cmd.CommandText = insertSql;
                                    rowidtype.Value = ++maxId;
                                    // Inserted values are HTML-encoded, for example "<a>" is
                                    // stored as "&lt;a&gt;". The count and the update filter use
                                    // the raw cid, so they match stored rows only when encoding
                                    // leaves the text unchanged.
                                    iptype.Value = HttpUtility.HtmlEncode(ip);
                                    neicidtype.Value = HttpUtility.HtmlEncode(cid);
                                    errortype.Value = HttpUtility.HtmlEncode(tishi);
                                    urltype.Value = HttpUtility.HtmlEncode(url);
                                    gostype.Value = HttpUtility.HtmlEncode(kind);
                                    sjtype.Value = DateTime.Now;
                                    lasttimetype.Value = DateTime.Now.ToString();
                                    // New rows start with 状态 0, and BuildQuerySql's filtered form
                                    // requires 状态 = 1, so that view does not show them.
                                    zttype.Value = 0;
                                    cmd.ExecuteNonQuery();
                                }
                                else
                                {
                                    // The update changes only the type columns, the detail and
                                    // 最后时间. The id, IP, 时间 and 状态 of the existing row are kept.
                                    cmd.CommandText = "update 恶意访客日志表 set 类型1 = @类型1, 类型2 = @类型2, 详细 = @详细, 最后时间 = @最后时间 where 登录关键字 = @登录关键字";
                                    neicidtype.Value = cid;
                                    errortype.Value = HttpUtility.HtmlEncode(tishi);
                                    urltype.Value = HttpUtility.HtmlEncode(url);
                                    gostype.Value = HttpUtility.HtmlEncode(kind);
                                    lasttimetype.Value = DateTime.Now.ToString();
                                    cmd.ExecuteNonQuery();
                                }
                            }

                            // Runs after the keyword pass within the same transaction. If both
                            // passes insert, the rows get ids maxId+1 and maxId+2, and each
                            // carries both the cid and the ip.
                            if (!string.IsNullOrEmpty(ip) && ip != "")
                            {
                                //查询数据库中是否已经有该ip的记录，有则更新，没有则插入数据
                                cmd.CommandText = "select count(*) from 恶意访客日志表 where IP = @ip";
                                iptype.Value = ip;
                                int number = Convert.ToInt32(cmd.ExecuteScalar());

                                if (number != 1)
                                {
                                    cmd.CommandText = insertSql;
                                    // The pre-increment continues from any id the keyword pass
                                    // already used, so the two inserts in one call never share an
                                    // id.
                                    rowidtype.Value = ++maxId;
                                    iptype.Value = HttpUtility.HtmlEncode(ip);
                                    neicidtype.Value = HttpUtility.HtmlEncode(cid);
                                    errortype.Value = HttpUtility.HtmlEncode(tishi);
                                    urltype.Value = HttpUtility.HtmlEncode(url);
                                    gostype.Value = HttpUtility.HtmlEncode(kind);
                                    sjtype.Value = DateTime.Now;
                                    lasttimetype.Value = DateTime.Now.ToString();
                                    zttype.Value = 0;
                                    cmd.ExecuteNonQuery();
                                }
                                else
                                {
                                    cmd.CommandText = "update 恶意访客日志表 set 类型1 = @类型1, 类型2 = @类型2, 详细 = @详细, 最后时间 = @最后时间 where IP = @ip";
                                    iptype.Value = ip;
                                    errortype.Value = HttpUtility.HtmlEncode(tishi);
                                    urltype.Value = HttpUtility.HtmlEncode(url);
                                    gostype.Value = HttpUtility.HtmlEncode(kind);
                                    lasttimetype.Value = DateTime.Now.ToString();
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                        // One commit covers both passes. An exception before this line skips it,
                        // and disposing the uncommitted transaction rolls back both writes.
                        transaction.Commit();
                    }

                    result = "insert成功";
                    return result;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("查询并插入数据错误：" + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
            result = "insert失败";
            return result;
        }

        //删除攻击IP
        public static void DeleteIP(string ip)
        {
            // Deletes every black_ip row whose ip equals the argument. If no row matches, nothing
            // changes and no message is shown.
            string dbp = DBConnection.GetSysDBPathAndParamByReflection(true);
            try
            {
                GC.WaitForPendingFinalizers();
                using (SQLiteConnection connection = new SQLiteConnection(dbp))
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())//开启事务，提升性能
                    {
                        string sql = "Delete From black_ip where ip = @ip";
                        using (SQLiteCommand nonquerycmd = new SQLiteCommand(connection))
                        {
                            SQLiteParameter Iptype = new SQLiteParameter("@ip", DbType.String);
                            nonquerycmd.Parameters.Add(Iptype);

                            Iptype.Value = ip;

                            //指定数据库命令为非查询性指令

                            nonquerycmd.CommandText = sql;

                            nonquerycmd.ExecuteNonQuery();
                        }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("删除IP数据错误：" + err.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds a select over 恶意访客日志表 between h83ScG47Zns.Value and m4dScaEL70o.Value, both
        /// inclusive and written as quoted yyyy-MM-dd HH:mm:ss text. When qhwScy7GXyX.SelectedIndex
        /// is not 0, it also requires 状态 = 1. condition is appended verbatim with no separator, so
        /// it must start with a space, for example " order by id".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildQuerySql(string condition)
        {
            string result = "";
            bool filtered = qhwScy7GXyX.SelectedIndex != 0;
            if (filtered)
            {
                result = string.Format("select * from 恶意访客日志表 where 时间 >= '{0}' and 时间 <= '{1}' and 状态 = 1",
                    h83ScG47Zns.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    m4dScaEL70o.Value.ToString("yyyy-MM-dd HH:mm:ss")) + condition;
            }
            else
            {
                result = string.Format("select * from 恶意访客日志表 where 时间 >= '{0}' and 时间 <= '{1}'",
                    h83ScG47Zns.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    m4dScaEL70o.Value.ToString("yyyy-MM-dd HH:mm:ss")) + condition;
            }
            return result;
        }
    }
}

/*
 * Writes contact and category changes to a local SQLite database file. One method updates a client
 * row from many field values, one deletes a client row by ID, and one inserts a row into
 * contactcategories. Each method resolves the file path with GetDbFilePath(true), opens its own
 * connection, binds named parameters and runs a single statement. Once the path is resolved,
 * failures are passed to WriteLog instead of reaching the caller, and EndDbAccess runs in a
 * finally block. Because the methods return void, a call returning does not confirm that anything
 * was written.
 */
using LiveReception;
using Microsoft.Reporting.WinForms;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        /// <summary>
        /// 客户信息写会
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdteContactToLocalDB(int id, String cid, String fname, String sex, string url, string im1, string im2, string tel, string mobile, String company, String address
            , String Operator, String lastoperator, String memo, String username, String userdata, String oname, String Email, int categoryid, String time2, String time3, int category1id, String ip, String ip1, String Info1, string Info2)
        {
            // The path is resolved before the try block, so an exception here goes straight to the
            // caller and the finally block with EndDbAccess is never entered.
            String dbFilePath = GetDbFilePath(true);
            try
            {
                Clock clock = new Clock();

                // The connection string is built only from the resolved file path, and the using
                // block closes the connection even when a later step throws.
                using (SQLiteConnection conn = new SQLiteConnection($@"data source={dbFilePath}"))
                {
                    conn.Open();

                    // The update runs inside this transaction; if anything throws before Commit,
                    // the transaction is disposed without committing and the update is rolled
                    // back.
                    using (SQLiteTransaction sqliteTransaction = conn.BeginTransaction())//	using 为关键字
                    {
                        #region sql语句
                        // The statement sets the listed columns of the client row whose ID
                        // matches, and an ID with no matching row updates nothing without error.
                        // The ip1 argument is stored in updatetime and ip in username2, while
                        // time2 and time3 go to changetime and createtime.
                        string strsql = @"update client set cid=:cid,oname=:oname,fname=:fname,Userdata=:Userdata,Info1=:Info1,Info2=:Info2,Tel=:Tel,Mobile=:Mobile,url=:url,im=:im1,im2=:im2,email=:Email,"
                                        + "sex=:sex,Address=:Address,Company=:Company,Operator=:Operator,LastOperator=:lastoperator,"
                                        + "changetime=:time2,memo=:memo,createtime=:time3,Username=:Username,categoryid=:categoryid,"
                                        + "categoryid1=:categoryid1,updatetime=:ip1,username2=:ip  where  ID=:id";

                        #endregion
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))//	using 为关键字
                        {
                            #region 参数
                            SQLiteParameter pid = new SQLiteParameter("@id", System.Data.DbType.Int32) { Value = id };

                            SQLiteParameter pcid = new SQLiteParameter("@cid", System.Data.DbType.String) { Value = cid };

                            SQLiteParameter pfname = new SQLiteParameter("@fname", System.Data.DbType.String) { Value = fname };

                            // Sex arrives as text and is stored as an integer: "1" becomes 1 and a
                            // null string becomes 0. Non-numeric text throws FormatException,
                            // which the catch below logs, so nothing is written.
                            SQLiteParameter psex = new SQLiteParameter("@sex", System.Data.DbType.Int32) { Value = Convert.ToInt32(sex) };

                            SQLiteParameter purl = new SQLiteParameter("@url", System.Data.DbType.String) { Value = url };

                            SQLiteParameter pim1 = new SQLiteParameter("@im1", System.Data.DbType.String) { Value = im1 };

                            SQLiteParameter pim2 = new SQLiteParameter("@im2", System.Data.DbType.String) { Value = im2 };

                            SQLiteParameter ptel = new SQLiteParameter("@tel", System.Data.DbType.String) { Value = tel };

                            SQLiteParameter pmobile = new SQLiteParameter("@mobile", System.Data.DbType.String) { Value = mobile };

                            SQLiteParameter pcompany = new SQLiteParameter("@company", System.Data.DbType.String) { Value = company };

                            SQLiteParameter paddress = new SQLiteParameter("@address", System.Data.DbType.String) { Value = address };

                            SQLiteParameter poperator = new SQLiteParameter("@operator", System.Data.DbType.String) { Value = Operator };

                            SQLiteParameter ptime1 = new SQLiteParameter("@time1", System.Data.DbType.DateTime) { Value = DateTime.Now };

                            SQLiteParameter plastoperator = new SQLiteParameter("@lastoperator", System.Data.DbType.String) { Value = lastoperator };

                            SQLiteParameter pticks = new SQLiteParameter("@ticks", System.Data.DbType.Int64) { Value = DateTime.Now.Ticks };

                            SQLiteParameter pmemo = new SQLiteParameter("@memo", System.Data.DbType.String) { Value = memo };

                            SQLiteParameter pusername = new SQLiteParameter("@username", System.Data.DbType.String) { Value = username };

                            SQLiteParameter pUserdata = new SQLiteParameter("@Userdata", System.Data.DbType.String) { Value = userdata };

                            SQLiteParameter pUserdataCode = new SQLiteParameter("@Userdata1", System.Data.DbType.String) { Value = JsonHelper.GetCodeString(userdata) };

                            SQLiteParameter pOname = new SQLiteParameter("@oname", System.Data.DbType.String) { Value = oname };

                            SQLiteParameter pEmail = new SQLiteParameter("@Email", System.Data.DbType.String) { Value = Email };

                            SQLiteParameter pcategoryid = new SQLiteParameter("@categoryid", System.Data.DbType.Int32) { Value = categoryid };

                            // time2 and time3 carry tick counts as strings, not formatted dates:
                            // "630000000000000000" is parsed to Int64 and becomes a DateTime of
                            // that many 100-nanosecond ticks. A null string gives 0 ticks, the
                            // minimum DateTime. Text that is not a number, or a count outside the
                            // DateTime tick range, throws and abandons the update.
                            SQLiteParameter ptime2 = new SQLiteParameter("@time2", System.Data.DbType.DateTime) { Value = new DateTime(Convert.ToInt64(time2)) };

                            SQLiteParameter ptime3 = new SQLiteParameter("@time3", System.Data.DbType.DateTime) { Value = new DateTime(Convert.ToInt64(time3)) };

                            SQLiteParameter pcategoryid1 = new SQLiteParameter("@categoryid1", System.Data.DbType.Int32) { Value = category1id };

                            SQLiteParameter pip = new SQLiteParameter("@ip", System.Data.DbType.String) { Value = ip };

                            SQLiteParameter pip1 = new SQLiteParameter("@ip1", System.Data.DbType.String) { Value = ip1 };

                            SQLiteParameter pInfo1 = new SQLiteParameter("@Info1", System.Data.DbType.String) { Value = Info1 };

                            SQLiteParameter pInfo2 = new SQLiteParameter("@Info2", System.Data.DbType.String) { Value = Info2 };

                            #endregion
                            // The command text is set before any parameter is attached; the
                            // parameters join the command's collection only after the loop below.
                            cmd.CommandText = strsql;
                            // The loop body runs exactly once and sets each parameter to the value
                            // its initializer already gave; only the DateTime.Now readings are
                            // taken again.
                            for (int i = 0; i < 1; i++)
                            {
                                #region 字段

                                pid.Value = id;

                                pcid.Value = cid;

                                poperator.Value = Operator;

                                ptime1.Value = DateTime.Now;

                                plastoperator.Value = lastoperator;

                                pticks.Value = DateTime.Now.Ticks;

                                ptime2.Value = new DateTime(Convert.ToInt64(time2));

                                pmemo.Value = memo;

                                ptime3.Value = new DateTime(Convert.ToInt64(time3));

                                pip.Value = ip;

                                pip1.Value = ip1;

                                pcompany.Value = company;

                                paddress.Value = address;

                                ptel.Value = tel;

                                pmobile.Value = mobile;

                                pusername.Value = username;

                                pUserdata.Value = userdata;

                                pUserdataCode.Value = JsonHelper.GetCodeString(userdata);

                                pOname.Value = oname;

                                pfname.Value = fname;

                                pcategoryid.Value = categoryid;

                                psex.Value = Convert.ToInt32(sex);

                                pim1.Value = im1;

                                pim2.Value = im2;

                                purl.Value = url;

                                pEmail.Value = Email;

                                pcategoryid1.Value = category1id;

                                pInfo1.Value = Info1;

                                pInfo2.Value = Info2;


                                #endregion
                            }

                            #region 写入
                            // Each of the 29 parameters built above is added once, before the
                            // single execution.
                            cmd.Parameters.Add(pid);
                            cmd.Parameters.Add(pcid);
                            cmd.Parameters.Add(poperator);
                            cmd.Parameters.Add(ptime1);
                            cmd.Parameters.Add(plastoperator);
                            cmd.Parameters.Add(pticks);
                            cmd.Parameters.Add(ptime2);
                            cmd.Parameters.Add(pmemo);
                            cmd.Parameters.Add(ptime3);
                            cmd.Parameters.Add(pip);
                            cmd.Parameters.Add(pip1);
                            cmd.Parameters.Add(pcompany);
                            cmd.Parameters.Add(paddress);
                            cmd.Parameters.Add(ptel);
                            cmd.Parameters.Add(pmobile);
                            cmd.Parameters.Add(pusername);
                            cmd.Parameters.Add(pUserdata);
                            cmd.Parameters.Add(pUserdataCode);
                            cmd.Parameters.Add(pOname);
                            cmd.Parameters.Add(pfname);
                            cmd.Parameters.Add(pcategoryid);
                            cmd.Parameters.Add(psex);
                            cmd.Parameters.Add(pim1);
                            cmd.Parameters.Add(pim2);
                            cmd.Parameters.Add(purl);
                            cmd.Parameters.Add(pEmail);
                            cmd.Parameters.Add(pcategoryid1);
                            cmd.Parameters.Add(pInfo1);
                            cmd.Parameters.Add(pInfo2);

                            // Runs the update once. The affected-row count is discarded, so an ID
                            // that matched no row is not reported.
                            cmd.ExecuteNonQuery();
                            #endregion
                        }

                        // Commit is reached only when ExecuteNonQuery returned without throwing.
                        sqliteTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure from opening, binding, executing or committing ends here: the full
                // exception text is logged and the method returns normally, so callers cannot tell
                // the write failed.
                WriteLog(ex.ToString());
            }
            finally
            {
                // Runs whether the update succeeded or failed and was logged, so each call that
                // got past GetDbFilePath reaches EndDbAccess exactly once.
                EndDbAccess();
            }
        }

        /// <summary>
        /// 客户删除
        /// </summary>
        /// <param name="id"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteContactToLocalDB(int id)
        {
            // As in the update, the path is resolved outside the try, so a failure here produces
            // no log entry and skips EndDbAccess.
            String dbFilePath = GetDbFilePath(true);
            try
            {
                Clock clock = new Clock();

                using (SQLiteConnection conn = new SQLiteConnection($@"data source={dbFilePath}"))
                {
                    conn.Open();


                    // Deletes every client row whose id matches. No transaction is opened, so the
                    // statement commits on its own, and an id with no row deletes nothing without
                    // error.
                    String strsql = @"delete from client where id=:id";

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))//	using 为关键字
                    {

                        #region 参数
                        SQLiteParameter pid = new SQLiteParameter("@id", System.Data.DbType.Int32) { Value = id };

                        #endregion

                        cmd.CommandText = strsql;

                        // Runs once and sets the id parameter to the value its initializer already
                        // gave.
                        for (int i = 0; i < 1; i++)
                        {
                            #region 字段

                            pid.Value = id;

                            #endregion
                        }

                        #region 写入
                        cmd.Parameters.Add(pid);


                        // The deleted-row count is discarded, so callers learn neither how many
                        // rows were removed nor whether any were.
                        cmd.ExecuteNonQuery();
                        #endregion


                    }
                }
            }
            catch (Exception ex)
            {

                // Failures are logged with a fixed prefix ahead of the exception text and are not
                // rethrown.
                WriteLog("写入失败:" + ex.ToString());
            }
            finally
            {

                // Matches the GetDbFilePath(true) call at the top and runs on both the success
                // path and the logged-failure path.
                EndDbAccess();
            }
        }


        /// <summary>
        /// 新增分类
        /// </summary>
        /// <param name="Categoryid"></param>
        /// <param name="Name"></param>
        /// <param name="lng"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddCategoryToLocalDB(Int32 Categoryid, String Name, String lng)
        {
            String dbFilePath = GetDbFilePath(true);
            try
            {
                Clock clock = new Clock();

                using (SQLiteConnection conn = new SQLiteConnection($@"data source={dbFilePath}"))
                {
                    conn.Open();


                    // Inserts one category row with the caller's id, display name and lngname
                    // value. The id is not generated here, so the caller must supply one that the
                    // table will accept.
                    String strsql = @"insert into  contactcategories (id,name,lngname) values(:id,:name,:lngname)";

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))//	using 为关键字
                    {

                        #region 参数
                        // The id parameter is declared Int64 although the argument is Int32; the
                        // 32-bit value widens without change, so 7 is bound as 7.
                        SQLiteParameter pid = new SQLiteParameter("@id", System.Data.DbType.Int64) { Value = Categoryid };

                        SQLiteParameter pname = new SQLiteParameter("@name", System.Data.DbType.String) { Value = Name };

                        SQLiteParameter plng = new SQLiteParameter("@lngname", System.Data.DbType.String) { Value = lng };


                        #endregion

                        cmd.CommandText = strsql;

                        // Runs once and reassigns the three values the initializers already set.
                        for (int i = 0; i < 1; i++)
                        {
                            #region 字段

                            pid.Value = Categoryid;

                            pname.Value = Name;

                            plng.Value = lng;

                            #endregion
                        }

                        #region 写入
                        cmd.Parameters.Add(pid);
                        cmd.Parameters.Add(pname);
                        cmd.Parameters.Add(plng);

                        // Runs outside any transaction, so the insert is committed as soon as it
                        // succeeds.
                        cmd.ExecuteNonQuery();
                        #endregion


                    }
                }
            }
            catch (Exception ex)
            {

                // A failed insert, for example one rejected by a constraint on the table, is only
                // logged; the caller gets neither an exception nor a return value.
                WriteLog("写入失败:" + ex.ToString());
            }
            finally
            {

                // Called on both outcomes, pairing with the GetDbFilePath(true) call at the top of
                // the method.
                EndDbAccess();
            }
        }
    }
}

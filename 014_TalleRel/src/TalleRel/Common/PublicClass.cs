/*
 * Builds per-site data paths, creates SQLite database files and tables on demand, maps DataTable
 * rows onto objects by reflection, and saves or reads UTF-8 text under the user's documents
 * folder. CheckDbFile drives the database side: it gets the path from GetTordeLioDataPath, makes
 * the directory, calls CreateDbFile and then NewTable. For the clients database it also uses
 * CheckExistsTable to add one extra table when it is absent. If setup fails with a null reference,
 * it tries EmpowerTheUser on the directory before giving up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Collections;
namespace TalleRel.Common
{
    public class PublicClass
    {
        /// <summary>
        /// Both file names are resolved from the resource table when the type is first used;
        /// CheckDbFile compares its fileName argument against clientsDbFileName to decide whether
        /// the extra table check runs.
        /// </summary>
        public static String chatAndMsgDbFileName = GetResourceString(13368);
        public static String clientsDbFileName = GetResourceString(13488);
        public static String maxAppCount;

        /// <summary>
        /// 获取数据文件路径
        /// </summary>
        /// <param name="webSiteId"></param>
        /// <param name="dbFileFullName"></param>
        /// <returns></returns>
        public static string GetTordeLioDataPath(string webSiteId, string dbFileFullName)
        {
            // Mixes separators, for example ErrorPath "C:\data", id "7", file "a.db" gives
            // "C:\data/7/a.db"; an empty file name leaves a trailing slash, which CheckDbFile uses
            // as the directory path.
            var errorPath = SystemPara.ErrorPath + string.Format("/{0}/{1}", webSiteId, dbFileFullName);
            return errorPath;
        }
        /// <summary>
        /// 与后台通信的voice目录
        /// </summary>
        /// <param name="webSiteId"></param>
        /// <returns></returns>
        public static string GetLrVoiceDataPath(string webSiteId)
        {
            // Uses backslashes, so ErrorPath "C:\data" and id "7" give "C:\data\Voice\7".
            var errorPath = SystemPara.ErrorPath + string.Format(@"\Voice\{0}", webSiteId);
            return errorPath;
        }
        /// <summary>
        /// 将一个DataTable 数据转到一个List中
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public static IList<T> ConvertTo<T>(DataTable table)
        {
            // A null table gives null rather than an empty list; an empty table gives an empty
            // list.
            if (table == null)
            {
                return null;
            }
            List<DataRow> rows = new List<DataRow>();

            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }

            return ConvertTo<T>(rows);
        }

        private static IList<T> ConvertTo<T>(IList<DataRow> rows)
        {
            IList<T> list = null;

            if (rows != null)
            {
                list = new List<T>();

                foreach (DataRow row in rows)
                {
                    T item = CreateItem<T>(row);
                    list.Add(item);
                }
            }

            return list;
        }

        private static T CreateItem<T>(object row)
        {
            // For a null row the result is default(T), which is null for reference types, and it
            // is still added to the list.
            T item = default(T);
            if (row != null)
            {
                item = Activator.CreateInstance<T>();

                foreach (DataColumn column in ((DataRow)row).Table.Columns)
                {
                    // When no public property matches the column name, prop is null and the
                    // SetValue call below throws; the empty catch then skips that column.
                    PropertyInfo prop = item.GetType().GetProperty(column.ColumnName);
                    //捕捉异常。
                    try
                    {
                        object value = ((DataRow)row)[column.ColumnName];
                        // A value that cannot be assigned, such as DBNull for an int property or a
                        // mismatched type, is also swallowed, so that property keeps its
                        // constructor value. For example, columns Id and Name mapped onto a class
                        // with only Id fill Id and ignore Name.
                        prop.SetValue(item, value, null);
                    }
                    catch { }

                }
            }
            return item;
        }
        /// <summary>
        /// 检查文件是否存在，如果不存在则创建
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="fileName"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool CheckDbFile(string websiteid, string fileName, string sql)
        {
            var dbPath = "";
            var dirPath = "";
            try
            {
                dbPath = GetTordeLioDataPath(websiteid, fileName);
                if (File.Exists(dbPath))
                {
                    // An existing clients database may lack the extra table, so it is checked and
                    // created here as well as after a fresh creation.
                    if (fileName == clientsDbFileName)
                    {
                        if (!CheckExistsTable(dbPath, GetResourceString(16104)))
                        {
                            NewTable(dbPath, GetResourceString(16130));
                        }
                    }
                }
                else
                {
                    dirPath = GetTordeLioDataPath(websiteid, "");
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    // The file must exist before NewTable opens it; the caller's sql builds the
                    // main schema, and only then is the clients-specific table added.
                    CreateDbFile(dbPath);
                    NewTable(dbPath, sql);
                    if (fileName == clientsDbFileName)
                    {
                        if (!CheckExistsTable(dbPath, GetResourceString(16104)))
                        {
                            NewTable(dbPath, GetResourceString(16130));
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Only a null reference triggers the permission path: after granting access it
                // recreates the directory and file and returns true without running the schema
                // sql. Every other exception, and a failed grant, falls through to the log, the
                // message box and false.
                if (e.GetType().ToString() == "System.NullReferenceException")
                {
                    if (EmpowerTheUser(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                        CreateDbFile(dbPath);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("请确认是否禁用了磁盘写入功能:");
                    }

                }

                MyDebug.debug("CheckDbFile:" + e.Message);
                MessageBox.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// 创建数据库表
        /// </summary>
        /// <param name="dbPath"></param>
        public static void NewTable(string dbPath, string sql)
        {
            try
            {
                // Opening a connection to this path creates a database if none is there, so the
                // file need not exist beforehand.
                SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath);
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    //创建数据库执行对象  
                    SQLiteCommand command = new SQLiteCommand();
                    command.Connection = conn;
                    command.CommandText = sql;
                    // Runs the whole sql text as one non-query; exceptions from open or execute
                    // are rethrown to the caller.
                    command.ExecuteNonQuery();

                }
                conn.Close();

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }
        }
        /// <summary>
        /// 创建数据库文件
        /// </summary>
        /// <param name="dbPath"></param>
        public static bool CreateDbFile(string dbPath)
        {
            try
            {
                // The file creation is wrapped in LockHistoryClass's enter and exit calls, and the
                // finally block makes sure the exit runs even when creation throws.
                LockHistoryClass.LockFlagEnter();
                SQLiteConnection.CreateFile(dbPath);
                return true;
            }
            catch (Exception e)
            {
                // The wrapped message carries the path and the original reason; CheckDbFile
                // catches it and shows it.
                throw new Exception("创建数据库：" + dbPath + "\r\n" + "失败原因:" + e.Message);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        #region 字符操作
        /**
         * <summary>
         * 完成字符的读取或者保存
         * </summary>
         */
        public static void Save(string str, string name)
        {
            // Files live under the user's Personal folder in a subfolder named by
            // SystemPara.Siteid, the same location Read uses.
            var dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(@"\{0}", SystemPara.Siteid);
            FileStream fs = null;
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (File.Exists(dir + @"\" + name))
                {
                    // The old file is deleted and an empty one created, so the write below always
                    // starts on a zero-length file and leaves no leftover bytes.
                    File.Delete(dir + @"\" + name);
                }
                fs = File.Create(dir + @"\" + name);
                fs.Close();
                UTF8Encoding utf8 = new System.Text.UTF8Encoding();
                // GetBytes emits no byte-order mark, so the file holds only the encoded text.
                byte[] bytes = utf8.GetBytes(str);
                fs = File.OpenWrite(dir + @"\" + name);
                fs.Position = 0;
                fs.Write(bytes, 0, bytes.Length);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
        /**
         * <summary>
         * 完成字符的读取或者保存
         * </summary>
         */
        public static string Read(string filename)
        {
            StreamReader sr = null;
            string responseString = "";
            try
            {
                var dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(@"\{0}", SystemPara.Siteid);
                sr = new StreamReader(dir + @"\" + filename, Encoding.UTF8);
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Lines are joined with no separator, so a file holding "a", a line break and
                    // "b" reads back as "ab".
                    responseString += line.ToString();
                }
            }
            catch
            {
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            return responseString;
        }
        #endregion
        /// <summary>
        /// 打开路径赋予读写删除权限
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool EmpowerTheUser(string path)
        {
            try
            {
                var dInfo = new DirectoryInfo(path);
                DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.All);

                InheritanceFlags flags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                // Both rules grant full control and are inherited by subfolders and files; they
                // are added to the existing access list, not in place of it.
                FileSystemAccessRule domainUserRule = new FileSystemAccessRule(@"DOMAIN\Users", FileSystemRights.FullControl, flags, PropagationFlags.None, AccessControlType.Allow);
                FileSystemAccessRule localUserRule = new FileSystemAccessRule(@"BUILTIN\Users", FileSystemRights.FullControl, flags, PropagationFlags.None, AccessControlType.Allow);
                dSecurity.ModifyAccessRule(AccessControlModification.Add, localUserRule, out bool resultValue);
                dSecurity.ModifyAccessRule(AccessControlModification.Add, domainUserRule, out resultValue);
                dInfo.SetAccessControl(dSecurity);
                return true;
            }
            catch (Exception e)
            {
                MyDebug.debug("修改权限失败：" + e.Message);
            }
            // Reached only after an exception has been logged; callers see false and the reason is
            // not passed back.
            return false;

        }

        /// <summary>
        /// 检查数据库是否存在指定的表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static bool CheckExistsTable(String path, String tablename)
        {
            bool res = false;
            SQLiteCommand command;
            try
            {
                // LIKE matches without regard to ASCII case and treats % and _ in the name as
                // wildcards, so a name containing them can match other tables.
                String sql = "select count(*) from sqlite_master where type='table' and name like @name;";
                using (SQLiteConnection Connection = new SQLiteConnection("Data Source=" + path))
                {
                    Connection.Open();
                    command = new SQLiteCommand(sql, Connection);
                    command.Parameters.AddWithValue("@name", tablename);
                    int count = Convert.ToInt32(command.ExecuteScalar());
                    if (count != 0)
                    {
                        res = true;
                    }
                    else
                    {
                        res = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and give false, the same result as a missing table, so a
                // caller that gets false will try to create the table.
                MyDebug.debug("检查数据表是否存在失败：" + e.Message);
            }
            return res;
        }

        internal static string GetResourceString(int id)
        {
            // Looks up the string for the given id in ResourceStrings.StringTable and casts the
            // result to string.
            return (string)ResourceStrings.StringTable.L8tSUGJeEM(id);
        }
    }
}

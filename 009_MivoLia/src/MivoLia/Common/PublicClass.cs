/*
 * Provides static helpers for a desktop client. They prepare a per-site SQLite database by copying
 * a shared template, which is first built from a .sql script if needed. They also map DataTable
 * rows onto objects by column name, save and read a text record under the user's Documents folder,
 * and widen a folder's access rules when creating it is refused. The last helper opens a URL in
 * the first browser it can find. CheckDbFile drives the database path: it calls
 * GetTordeLioDataPath, then CreateDbFile and NewTable, and falls back to EmpowerTheUser on an
 * access error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Data.SQLite;
using System.Security.AccessControl;
using System.Text;
using MivoLia.Codes;
using MivoLia.Codes.Common;
using Microsoft.Win32;

namespace MivoLia.Common
{
   public class PublicClass
    {

        #region  基本参数
        /// <summary>
        /// 固定抖音数据库名称
        /// </summary>
        public static string DouYinDBname="douyin_db.dll";
        #endregion 

        #region 复制模板数据库文件 获得数据访问文件路径
        /// <summary>
        /// Returns the site's database path, AsApplication.LocalDataPath + webSiteId +
        /// "\DouyinClient\" + dbFileFullName. If that file is missing, it first copies the shared
        /// template from the application's data folder. It returns "" only when no template exists
        /// and none can be built. When the copy throws, the error is logged and the path is still
        /// returned, so callers must check File.Exists themselves.
        /// </summary>
        public static string GetTordeLioDataPath(string webSiteId,string dbFileFullName)
        {
            var path = AsApplication.LocalDataPath + $"{webSiteId}\\DouyinClient";
            var source = $@"{AsApplication.LocalDataPath}{webSiteId}\DouyinClient\{dbFileFullName}";
            // The template lives beside the executable in "data", named by DouYinDBname; a .sql
            // file with the same base name can rebuild it.
            var target = $@"{Application.StartupPath}\data\{DouYinDBname}";
            try
            {
                // An existing site database is never overwritten; the template is copied only on
                // first use.
                if (!File.Exists(source))
                {
                    // The template is built only when the .dll file is absent and its .sql schema
                    // script is present. The script runs in one NewTable call against the freshly
                    // created empty file.
                    if (!File.Exists(target) && File.Exists(Path.ChangeExtension(target, ".sql")))
                    {
                        //由表结构脚本生成模板数据库
                        CreateDbFile(target);
                        NewTable(target, File.ReadAllText(Path.ChangeExtension(target, ".sql")));
                    }
                    if (!File.Exists(target))
                    {
                        MessageBox.Show("未找到模板数据库文件：请联系客服！");
                        return "";
                    }
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    // File.Copy without overwrite; the earlier existence check on source keeps it
                    // from failing on an existing file.
                    File.Copy(target,source);     
                }
            }
            catch(Exception ex)
            {
                // Exceptions from directory creation, copy or template build are logged, not
                // rethrown.
                ErrorLog.AddLog("CopyModalDatabase Error:"+ex.Message);
            }
            return source;
        } 
        #endregion

        #region  将DataTable数据转为泛型集合
        /// <summary>
        /// 将DataTable数据转为泛型集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        public static IList<T> ConvertTo<T>(DataTable table)
        {
            // A null table yields null rather than an empty list.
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
        /// <summary>
        /// Builds one T per row in order; a null row list gives null, an empty one gives an empty
        /// list.
        /// </summary>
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

        /// <summary>
        /// Creates T with its public parameterless constructor and copies each column value into
        /// the property with exactly the column's name. For example, column "Name" fills property
        /// Name. A column with no matching property gives a null PropertyInfo, and a value the
        /// property can't accept, such as DBNull for an int, throws. The empty catch skips both,
        /// leaving that property at its default.
        /// </summary>
        private static T CreateItem<T>(object row)
        {
            T item = default(T);
            if (row != null)
            {
                item = Activator.CreateInstance<T>();
                foreach (DataColumn column in ((DataRow)row).Table.Columns)
                {
                    PropertyInfo prop = item.GetType().GetProperty(column.ColumnName);
                    try
                    {
                        object value = ((DataRow)row)[column.ColumnName];
                        prop.SetValue(item, value, null);
                    }
                    catch { }
                }
            }
            return item;
        }
        #endregion

        #region 检查数据库文件是否存在
        /// <summary>
        /// 检查数据库文件是否存在
        /// </summary>
        public static bool CheckDbFile(string websiteid, string fileName, string sql)
        {
            string defaultFile = string.Empty;//系统默认指定目录下的
            string defaultPath = string.Empty;//系统默认指定目录
            try
            {
                // GetTordeLioDataPath copies the template database into place when the site file is
                // missing, so usually the file already exists by the next check.
                defaultFile = GetTordeLioDataPath(websiteid, fileName);
                // Reached only when the template step failed or returned "". The database is then
                // created directly from the caller's sql instead of the template.
                if (!File.Exists(defaultFile))
                {
                    // An empty file name makes GetTordeLioDataPath yield the site folder path
                    // ending in a separator, used here as the folder to create.
                    defaultPath = GetTordeLioDataPath(websiteid, string.Empty);
                    if (!Directory.Exists(defaultPath))
                    {
                        Directory.CreateDirectory(defaultPath);
                    }
                    CreateDbFile(defaultFile);
                    NewTable(defaultFile, sql);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Matched by full type name, so only UnauthorizedAccessException itself takes this
                // branch, not subclasses.
                if (ex.GetType().ToString() == "System.UnauthorizedAccessException")
                {
                    // After access rules are widened, the folder and an empty database file are
                    // created, but no table script is run on this path.
                    if (EmpowerTheUser(defaultPath))
                    {
                        Directory.CreateDirectory(defaultPath);
                        CreateDbFile(defaultFile);
                        return true;
                    }
                    MessageBox.Show("设置用户组权限失败,请联系客服人员！");
                }
                   
                // Any other failure, or a failed permission change, is logged and shown to the
                // user, and false is returned.
                ErrorLog.AddLog("CheckDbFile Error:" + ex.Message);
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        #endregion

        #region  新建数据表
        /// <summary>
        /// Runs the whole sql string as one ExecuteNonQuery, so a script with several CREATE
        /// statements executes in a single call. Errors propagate to the caller unchanged.
        /// </summary>
        public static void NewTable(string dbPath, string sql)
        {
            try
            {
                SQLiteConnection myConnection = new SQLiteConnection("data source=" + dbPath);
                // A newly constructed connection is closed, so this branch is taken on every call.
                if (myConnection.State != ConnectionState.Open)
                {
                    myConnection.Open();
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.Connection = myConnection;
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                myConnection.Close();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 添加新的数据库文件
        /// <summary>
        /// Creates an empty SQLite file at dbPath, replacing any file already there. The
        /// LockHistoryClass enter/exit pair brackets the creation, and the finally makes sure the
        /// exit runs even when creation fails.
        /// </summary>
        public static bool CreateDbFile(string dbPath)
        {
            try
            {
                LockHistoryClass.LockFlagEnter();
                SQLiteConnection.CreateFile(dbPath);
                return true;
            }
            catch (Exception ex)
            {
                // The failure is rethrown with the target path included in the message, so callers
                // see which file could not be created.
                throw new Exception($"新建数据库文件{dbPath}失败：{ex.Message}");
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        #endregion

        #region 保存续费记录
        /// <summary>
        /// Writes str as UTF-8 into the named file under Documents\LR_Data\{Siteid}\TikTokClient,
        /// replacing any earlier content. Exceptions reach the caller; the finally closes whichever
        /// stream is open.
        /// </summary>
        public static void Save(string str, string name)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + $"\\LR_Data\\{AsApplication.Siteid}\\TikTokClient";
            FileStream fileStream = null;

            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The old file is deleted and recreated empty first, so no bytes from a longer
                // previous content remain after writing.
                if (File.Exists($"{path}\\{name}"))
                {
                    File.Delete($"{path}\\{name}");
                }
                fileStream = File.Create($"{path}\\{name}");
                fileStream.Close();
                // Encoding.UTF8.GetBytes emits no byte-order mark, so the file holds only the
                // encoded text.
                byte[] bytes = Encoding.UTF8.GetBytes(str);
                fileStream = File.OpenWrite($"{path}\\{name}");
                fileStream.Position = 0;
                fileStream.Write(bytes, 0, bytes.Length);
            }
            catch
            {
                throw;
            }
            finally
            {
                if(fileStream != null)
                    fileStream.Close();
            }
        }
        #endregion

        #region 读取客户端续费记录
        /// <summary>
        /// Reads Report.txt from the same folder that Save writes to, whatever filename is passed.
        /// Lines are joined with no separator, so lines "ab" and "cd" give "abcd". A missing file
        /// or read error is swallowed and yields whatever was gathered, usually "".
        /// </summary>
        public static string Read(string filename)
        {
            StreamReader InFile = null;
            string data = "";
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + $"\\LR_Data\\{AsApplication.Siteid}\\TikTokClient\\Report.txt";
                InFile = new StreamReader(path, Encoding.GetEncoding("UTF-8"));
                string line;
                while ((line = InFile.ReadLine()) != null)
                {
                    data += line.ToString();
                }
            }
            catch
            {
                
            }
            finally
            {
                if (InFile != null)
                    InFile.Close();
            }
            
            return data;
        }
        #endregion
        /// <summary>
        /// 用户组添加文件的操作权限
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool EmpowerTheUser(string path)
        {
            // Stays false unless every step up to SetAccessControl succeeds.
            var returnFlag = false;
            #region  用户组添加文件的操作权限
            try
            {
                // Adds two allow rules granting full control, one for "Everyone" and one for
                // "Users". Both inherit to files and subfolders, so anything later created inside
                // the folder gets the same access.
                var thisSystemDir = new DirectoryInfo(path);
                var dirSecurity =thisSystemDir.GetAccessControl(AccessControlSections.All);
                //Users组完全控制权限
                var writeRule = new FileSystemAccessRule("Users",
                    FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, 
                    PropagationFlags.None,
                    AccessControlType.Allow);

                //Everyone完全控制权限
                var readRule = new FileSystemAccessRule("Everyone",
                    FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);
                // The rules are added to the in-memory security descriptor; nothing changes on
                // disk until SetAccessControl.
                dirSecurity.ModifyAccessRule(AccessControlModification.Add, readRule, out bool success);
                dirSecurity.ModifyAccessRule(AccessControlModification.Add, writeRule, out success);
                thisSystemDir.SetAccessControl(dirSecurity);
                returnFlag = true;
            }
            catch (Exception ex)
            {
                // Failures, such as a missing folder or lack of rights to change its rules, are
                // logged and reported as false.
                ErrorLog.AddLog("EmpowerTheUser Error:" + ex.Message);
            }
            #endregion
            return returnFlag;
        }

        #region  查看某个表在数据库中是否存在
        /// <summary>
        /// 检查sqlite中某个表是否存在
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="tablename">表名</param>
        /// <returns></returns>
        public static bool CheckExistsTable(string path,string tablename)
        {
            // Returns false both when the table is absent and when the database cannot be opened
            // or queried; the two cases are not told apart.
            var returnflag=false;
            // Queries SQLite's catalog for a table of that exact name; the name is bound as a
            // parameter, not spliced into the text.
            string sql = "select count(*)  from sqlite_master where type='table' and name = @tablename";
            try
            {
                using (SQLiteConnection myConnection = new SQLiteConnection("data source=" + path))
                {
                    myConnection.Open();
                    SQLiteCommand cmd = new SQLiteCommand(sql, myConnection);
                    cmd.Parameters.AddWithValue("@tablename", tablename);
                    int count = Convert.ToInt32(cmd.ExecuteScalar());//查询是否有指定名称的表
                    returnflag = count>0;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("CheckExistsTable Error:" + ex.Message);
            }
            return returnflag;
        } 
        #endregion

        #region 打开浏览器 开启视频
        /// <summary>
        /// 打开浏览器 开启视频
        /// </summary>
        /// <param name="sUrl">视频链接</param>
        /// <returns></returns>
        public static bool OpenBrowser(string sUrl)
        {
            // Each candidate below is tried in order in its own try block. A throw only moves on
            // to the next candidate, and the first Process.Start that returns makes the method
            // return true.
            bool rs;

            try
            {

                // Derives the user's profile folder by cutting "\Documents" out of the Documents
                // path, for example C:\Users\a\Documents to C:\Users\a. Every AppData path below
                // is built from it.
                string sPersonalPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace("\\Documents", "");//获取当前WINDOWS用户目录
                try
                {
                    // The default value of this shell-open command is read. A null result means
                    // the key or value is missing and sends control to the local-install check.
                    string path = Registry.GetValue(@"HKEY_CLASSES_ROOT\ChromeHTML\shell\open\command", null, null) as string;//谷歌浏览器
                    bool flag;
                    if (flag = (path != null))
                    {

                        // A registered command usually starts with the quoted executable path, as
                        // in "C:\x\app.exe" --arg "%1". Splitting on quotes gives "", C:\x\app.exe
                        // and the rest, so element 1 is the executable path. With fewer than two
                        // parts the path becomes null.
                        string[] array = path.Split(new char[]
                        {
                                '"'
                        });
                        string dy = default;
                        if (array.Length >= 2)
                        {
                            dy = array[1];
                        }
                        else
                        {
                            dy = null;
                        }

                        path = dy;
                        ProcessStartInfo processStartInfo = new ProcessStartInfo();
                        processStartInfo.FileName = "chrome.exe";
                        processStartInfo.Arguments = sUrl;
                        // The program is started by file name with the URL as its argument; the
                        // path taken from the registry is used only as the working directory.
                        processStartInfo.WorkingDirectory = path;
                        Process.Start(processStartInfo);
                        rs = true;
                        return rs;
                    }
                    else
                    {
                        // With no registry entry, a per-user install under AppData\Local is
                        // checked. If it is absent, control falls through to the next candidate.
                        bool flag2 = File.Exists(sPersonalPath + "\\AppData\\Local\\Google\\Chrome\\Application\\chrome.exe");
                        if (flag2)
                        {
                            Process.Start("chrome.exe", sUrl);
                            rs = true;
                            return rs;
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // Opened read-only under the machine-wide App Paths key. The browser is
                    // launched only when the key exists and its default value is a string.
                    using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\firefox.exe", false))//火狐浏览器
                    {
                        if (registryKey != null)
                        {
                            if (registryKey.GetValueKind(string.Empty) == RegistryValueKind.String)
                            {
                                Process.Start("firefox.exe", sUrl);
                                rs = true;
                                return rs;
                            }
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // Each of the file checks that follow starts its program only if the exact
                    // install path exists. Some start the program by file name, others by the full
                    // path just checked.
                    bool flag5 = File.Exists(sPersonalPath + "\\AppData\\Local\\Baidu\\BaiduBrowser\\8.7.5000.4980\\baidubrowser.exe");//百度浏览器
                    if (flag5)
                    {
                        Process.Start("baidubrowser.exe", sUrl);
                        rs = true;
                        return rs;
                    }
                }
                catch
                {
                }
                try
                {
                    bool flag5 = File.Exists(sPersonalPath + "\\AppData\\Local\\360Chrome\\Chrome\\Application\\360chrome.exe");//360浏览器
                    if (flag5)
                    {
                        Process.Start("360chrome.exe", sUrl);
                        rs = true;
                        return rs;
                    }
                }
                catch
                {
                }
                try
                {
                    bool flag5 = File.Exists(sPersonalPath + "\\AppData\\Roaming\\360se6\\Application\\360se.exe");
                    if (flag5)
                    {
                        Process.Start(sPersonalPath + "\\AppData\\Roaming\\360se6\\Application\\360se.exe", sUrl);
                        rs = true;
                        return rs;
                    }
                }
                catch
                {
                }
                try
                {
                    bool flag5 = File.Exists(sPersonalPath + "\\AppData\\Local\\SogouExplorer\\SogouExplorer.exe");//搜狗浏览器
                    if (flag5)
                    {
                        Process.Start(sPersonalPath + "\\AppData\\Local\\SogouExplorer\\SogouExplorer.exe", sUrl);
                        rs = true;
                        return rs;
                    }
                }
                catch
                {
                }
                try
                {
                    bool flag5 = File.Exists(sPersonalPath + "\\AppData\\Local\\liebao\\liebao.exe");//猎豹浏览器
                    if (flag5)
                    {
                        Process.Start(sPersonalPath + "\\AppData\\Local\\liebao\\liebao.exe", sUrl);
                        rs = true;
                        return rs;
                    }
                }
                catch
                {
                }
                try
                {
                    using (RegistryKey registryKey2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\qqbrowser.exe", false))//QQ浏览器 
                    {
                        bool flag6;
                        if (flag6 = (registryKey2 != null))
                        {
                            // The App Paths key only gates this candidate; the executable is
                            // looked for under Program Files (x86) first, then under Program
                            // Files.
                            bool flag7 = File.Exists("C:\\Program Files (x86)\\Tencent\\QQBrowser\\QQBrowser.exe");
                            if (flag7)
                            {
                                Process.Start("C:\\Program Files (x86)\\Tencent\\QQBrowser\\QQBrowser.exe", sUrl);
                                rs = true;
                                return rs;
                            }
                            else
                            {
                                bool flag8 = File.Exists("C:\\Program Files\\Tencent\\QQBrowser\\QQBrowser.exe");
                                if (flag8)
                                {
                                    Process.Start("C:\\Program Files\\Tencent\\QQBrowser\\QQBrowser.exe", sUrl);
                                    rs = true;
                                    return rs;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // Last resort: only a URL containing ".ogg" is launched, with every ".ogg"
                    // replaced by ".mp4". The method still reaches rs = false, so even a
                    // successful start here reports false.
                    bool flag12 = sUrl.Contains(".ogg");//IE
                    if (flag12)
                    {
                        sUrl = sUrl.Replace(".ogg", ".mp4");
                        Process.Start("IExplore.exe", sUrl);
                    }
                }
                catch
                {
                    // If that launch throws, the URL is put on the clipboard so the user can paste
                    // it manually.
                    Clipboard.SetDataObject(sUrl);
                }
                rs = false;
            }
            catch (Exception)
            {
                // Any exception outside the per-candidate blocks, such as reading the Documents
                // path, also results in false.
                rs = false;
            }
            return rs;
        }
        #endregion
    }
}

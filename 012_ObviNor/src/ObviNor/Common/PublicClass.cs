/*
 * Static helpers for a desktop forms program: they build paths under a per-site data folder,
 * create SQLite database files and tables, read and write small text and settings files, add
 * directory access rules, copy DataTable rows onto objects by reflection, and turn index codes
 * into names. CheckDbFile is the main path: it resolves a database file and a companion file
 * through GetTordeLioDataPath, creates whichever is missing with CreateDbFile, appends "1" to the
 * companion with WriteFile, and runs the given table script through NewTable. The two row mappers
 * differ: ConvertTo walks the table's columns, while TableToList walks the target type's
 * properties and skips DBNull. Several helpers catch errors and return a default (false, null or
 * an empty string), while NewTable, CreateDbFile and Save pass exceptions on to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;


namespace ObviNor.Common
{
    public partial class PublicClass
    {

        public const string title = "FormSystem";

        public const string mainDbFileName = "formsystem.config";
        public const string clientsDbFileName = "tb_clients.config";
        public static string maxAppCount;

        /// <summary>
        /// 获取极速数据云指定文件的路径
        /// </summary>
        /// <returns></returns>
        public static string GetTordeLioDataPath(string dbFileFullName)
        {
            // Plain concatenation with no separator added after ErrorPath: for site id 7 and
            // "a.db" the result is ErrorPath + "C7/a.db". An empty name, as CheckDbFile passes,
            // ends in "/" and names the site directory itself.
            return SystemPara.ErrorPath + string.Format("C{0}/{1}",SystemPara.Siteid, dbFileFullName);
        }
    


        /// <summary>
        /// A null table gives null; otherwise the rows are copied into a list for the private
        /// overload, so an empty table gives an empty list rather than null.
        /// </summary>
        public static IList<T> ConvertTo<T>(DataTable table)
        {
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
        /// Builds one item per row, keeping row order; the result is null only when rows itself is
        /// null.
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
        /// Creates T through its parameterless constructor and, for each column of the row's table,
        /// assigns the cell to the public property with the same name. A null row returns
        /// default(T) without creating anything.
        /// </summary>
        private static T CreateItem<T>(object row)
        {
            T obj = default(T);
            if (row != null)
            {
                obj = Activator.CreateInstance<T>();

                foreach (DataColumn column in ((DataRow)row).Table.Columns)
                {
                    // GetProperty returns null when no public property has the column's name.
                    PropertyInfo prop = obj.GetType().GetProperty(column.ColumnName);
                    // Any failure, including a null prop, a DBNull cell or a value that does not
                    // fit the property type, is swallowed, so that property keeps its default and
                    // the next column is tried.
                    try
                    {
                        object value = ((DataRow)row)[column.ColumnName];
                        prop.SetValue(obj, value, null);
                     }
                     catch
                    {
                        
                    }
                }
            }
            return obj;
        }


        /// <summary>
        /// 用于检查本地数据文件是否存在，如果不存在则创建数据文件和数据表.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool CheckDbFile(string websiteid,string fileName,string sql ,string fileName2)
        {
            // These start empty so the catch block can use whatever was reached; if
            // GetTordeLioDataPath throws before dirPath is set, the catch works on an empty
            // directory path.
            string path = "";
            string sPath = "";
            string dirPath = "";

            try
            {
                // path is the database itself; sPath is the companion file, made by CreateDbFile
                // and then given the text "1" by WriteFile, and its presence decides whether an
                // existing database is kept.
                path = GetTordeLioDataPath(fileName);
                sPath = GetTordeLioDataPath(fileName2);

                // Four cases: path and the site directory both missing creates the directory and
                // both files; path missing with sPath present creates only path; both files
                // missing in an existing directory creates both; path present without sPath
                // deletes path and recreates both. Each branch that creates path then runs sql on
                // it, and when both files exist nothing is touched.
                if (!File.Exists(path))
                {
                    dirPath = GetTordeLioDataPath("");

                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                        // The directory is created first because making the database file does not
                        // create its folder.
                        CreateDbFile(path);
                        CreateDbFile(sPath);
                        WriteFile("1", sPath);
                    }
                    else if (File.Exists(sPath))
                    {
                        CreateDbFile(path);
                    }
                    else
                    {
                        CreateDbFile(path);
                        CreateDbFile(sPath);
                        WriteFile("1", sPath);
                    }

                    NewTable(path, sql);
                }
                else if (!File.Exists(sPath))
                {
                    // A database whose companion file is missing is deleted and rebuilt with a
                    // fresh companion and table, so its earlier contents are lost.
                    DeleteDbFile(path);
                    CreateDbFile(path);
                    CreateDbFile(sPath);
                    WriteFile("1", sPath);
                    NewTable(path, sql);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only a SQLite exception, matched by its type name, leads to the retry:
                // EmpowerTheUser on the site directory, then the directory and database file are
                // created again. The retry neither recreates sPath nor runs sql. If adding the
                // rules fails, a message box appears and control falls through to the logging
                // below.
                if (ex.GetType().ToString() == "System.Data.SQLite.SQLiteException")
                {
                    if (EmpowerTheUser(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                        CreateDbFile(path);
                        return true;
                    }

                    MessageBox.Show("初始化数据失败!");
                }
                // Every other failure, and a SQLite failure whose retry could not add the rules,
                // is logged and shown to the user, and false is returned.
                MyDebug.debug(String.Concat("PublicClass.CheckDbFile{", ex.Message));
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 创建文本文件.
        /// </summary>
        /// <param name="sInput"></param>
        /// <param name="sPhysicsPath"></param>
        public static void WriteFile(string sInput, string sPhysicsPath)
        {
            try
            {
                // The folder is created first because AppendAllText does not create folders. Text
                // is appended, so repeated calls add to the same file; errors are only logged, and
                // the caller cannot tell whether the write happened.
                string sPath = PublicClass.GetFileDirectory(sPhysicsPath);

                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath);

                File.AppendAllText(sPhysicsPath, sInput);
            }
            catch (Exception ex)
            {
                MyDebug.debug(String.Concat("PublicClass.WriteFile:", ex.Message));
            }
        }

        /// <summary>
        /// 获取文件所在的目录.
        /// </summary>
        /// <param name="sPhysicsPath"></param>
        /// <returns></returns>
        public static String GetFileDirectory(String sPhysicsPath)
        {
            String result = string.Empty;

            // Trim is called on the argument, so a null path throws here; a path of only
            // whitespace gives an empty result.
            if (!string.IsNullOrEmpty(sPhysicsPath.Trim()))
            {
                // A path without an extension is taken as a directory and returned unchanged;
                // otherwise everything up to and including the last backslash is kept, so
                // C:\data\a.db gives C:\data\. A path with an extension but no backslash gives an
                // empty string, since LastIndexOf returns -1 and Substring(0, 0) follows.
                if (string.IsNullOrEmpty(GetFileExtension(sPhysicsPath)))
                    result = sPhysicsPath;
                else
                    result = sPhysicsPath.Substring(0, sPhysicsPath.LastIndexOf(@"\") + 1);
            }
            else
                result = string.Empty;

            return result;
        }


        /// <summary> 获取文件的扩展名 </summary>
        /// <param name="sPhysicsPath"></param>
        /// <returns></returns>
        public static String GetFileExtension(String sPhysicsPath)
        {
            var result = string.Empty;

            if (!string.IsNullOrEmpty(sPhysicsPath))
            {
                // A path with no dot gives empty at once; otherwise Path.GetExtension returns the
                // text from the last dot on, such as ".db", or empty when that dot is inside a
                // directory name or ends the path.
                if (sPhysicsPath.IndexOf('.') == -1)
                    result = string.Empty;
                else
                    result = Path.GetExtension(sPhysicsPath);
            }
            else
                result = string.Empty;


            return result;
        }

        /// <summary>
        /// 根据path创建数据表.
        /// </summary>
        /// <param name="dbPath">数据文件的路径</param>
        /// <param name="sql">创建表的脚本</param>
        public static void NewTable(string dbPath, string sql)
        {
            try
            {
                // A newly constructed connection is closed, so the state check passes and sql runs
                // once through ExecuteNonQuery. If Open or the command throws, Close is skipped
                // and the exception reaches the caller, as CheckDbFile expects.
                System.Data.SQLite.SQLiteConnection dt = new System.Data.SQLite.SQLiteConnection("Data Source=" + dbPath);

                if (dt.State != ConnectionState.Open)
                {
                    dt.Open();
                    System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand();
                    cmd.Connection = dt;
                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();
                }
                dt.Close();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 创建本地数据文件.
        /// </summary>
        /// <param name="dbPath">文件在本地的绝对路径</param>
        /// <returns></returns>
        public static bool CreateDbFile(string dbPath)
        {
            try
            {
                // The file creation is bracketed by LockFlagEnter and LockFlagExit, with the exit
                // in finally so it runs even when CreateFile fails. A failure is rethrown as a
                // plain Exception carrying the path and the original message, so the method
                // returns true or throws and never returns false.
                LockHistoryClass.LockFlagEnter();
                System.Data.SQLite.SQLiteConnection.CreateFile(dbPath);
                return true;
            }
            catch (System.Exception ex)
            {
                throw (new Exception("创建本地数据文件:" + dbPath + "失败!" + ex.Message));
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }


        public static bool DeleteDbFile(string dbpath)
        {
            try
            {
                // A file that does not exist counts as success; only an exception from the check
                // or the delete gives false, after it is logged.
                if (File.Exists(dbpath))
                    File.Delete(dbpath);

                return true;
            }
            catch (Exception e)
            {
                MyDebug.debug("删除文件" + e.Message, e);

                return false;
            }
            
        }
    
        /// <summary>
        /// 保存配置文件到用户文件夹中.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="name"></param>
        public static void Save(string str, string name)
        {
            // The folder is the user's Personal folder plus \Lrform and the site id, such as
            // \Lrform7 for site 7; name is the file inside it.
            string sPath = Environment.GetFolderPath(
                          Environment.SpecialFolder.Personal) + string.Format("\\Lrform{0}", SystemPara.Siteid);
            FileStream FStream = null;
            try
            {
                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath);
                // Any old file is deleted and an empty one created before the write, so the file
                // ends up holding exactly str as UTF-8 bytes; Encoding.UTF8.GetBytes adds no byte
                // order mark.
                if (File.Exists(sPath + "\\" + name))
                    File.Delete(sPath + "\\" + name);
                
                FStream = File.Create(sPath + "\\" + name);
                FStream.Close();
                Encoding en = Encoding.UTF8;
                byte[] b = en.GetBytes(str);
                FStream = File.OpenWrite(sPath + "\\" + name);
                FStream.Position = 0;
                FStream.Write(b, 0, b.Length);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Exceptions from the steps above pass to the caller; this closes the stream
                // opened for writing, since the one from File.Create was closed already.
                if (FStream != null)
                {
                    FStream.Close();
                }
            }

        }

        /// <summary>
        /// 从用户文件夹中读取配置文件.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string Read(string filename)
        {
            StreamReader sr = null;
            string dis = "";
            try
            {
                string sPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format("\\Lrform{0}", SystemPara.Siteid);
                
                sr = new StreamReader(sPath, Encoding.UTF8);
                string s;
                // Lines are joined with their line breaks dropped, so "a\nb" comes back as "ab";
                // any failure is swallowed and the caller gets an empty string or whatever was
                // read before the error.
                while ((s = sr.ReadLine()) != null)
                {
                    dis += s.ToString();
                }
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
            }
            return dis;
        }



        /// <summary>
        /// 在特定目录下授权目录安全.写权限
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool EmpowerTheUser(string path)
        {
            try
            {
                // Reads the directory's current access rules, adds two Allow rules granting
                // FullControl to Everyone and to users, inherited by subfolders and files through
                // ContainerInherit and ObjectInherit, then writes the rules back. The directory
                // must already exist; a missing path or lacking permission to change rules ends in
                // the catch, which logs and returns false.
                DirectoryInfo info = new DirectoryInfo(path);
                System.Security.AccessControl.DirectorySecurity security = info.GetAccessControl(System.Security.AccessControl.AccessControlSections.All);
                System.Security.AccessControl.InheritanceFlags inherits = System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit;
                System.Security.AccessControl.FileSystemAccessRule rule = new System.Security.AccessControl.FileSystemAccessRule(@"Everyone", System.Security.AccessControl.FileSystemRights.FullControl, inherits, System.Security.AccessControl.PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow);
                
                System.Security.AccessControl.FileSystemAccessRule rule2 = new System.Security.AccessControl.FileSystemAccessRule(@"users", System.Security.AccessControl.FileSystemRights.FullControl, inherits, System.Security.AccessControl.PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow);
                bool isModified;
                // ModifyAccessRule with Add merges each rule into the security object; isModified
                // is overwritten by the second call and not read.
                security.ModifyAccessRule(System.Security.AccessControl.AccessControlModification.Add, rule, out isModified);
                security.ModifyAccessRule(System.Security.AccessControl.AccessControlModification.Add, rule2, out isModified); ;
                info.SetAccessControl(security);
                return true;

            }
            catch (System.Exception ex)
            {
                MyDebug.debug("授权目录安全失败。全部失败" + ex.Message);
            }
            return false;
        }


        /// <summary>
        /// 验证数据库中是否包含某个表格
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static bool CheckExistsTable(string path, string tablename)
        {
            try
            {             
                // The table name is bound as a parameter, and the query counts sqlite_master rows
                // whose type is 'table', so a view or index with that name does not count.
                System.Data.SQLite.SQLiteConnection dt = new System.Data.SQLite.SQLiteConnection("Data Source=" + path);

                using (System.Data.SQLite.SQLiteConnection connection = dt)
                {
                    connection.Open();
                    System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("SELECT COUNT(*) FROM sqlite_master where type='table' and name=@tablename", connection);
                    cmd.Parameters.AddWithValue("@tablename", tablename);
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                 
                    // A count of zero returns false and any positive count returns true after the
                    // using block closes the connection. Errors are logged and also give false, so
                    // false does not separate a missing table from a failure.
                    if (count == 0)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("验证数据库中是否包含某个表格出错!" + ex.Message);
            }

            return false;
        }


        /// <summary>
        /// 检测任意类型的变量,将指定类型的数据转变为String 类型
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static String Check_String(Object _o)
        {
            string backvalue = "";

            // A non-null object gives its ToString text; null gives an empty string, and so does a
            // ToString that returns null or empty, so the result is never null.
            if (_o != null)
            {
                if (!string.IsNullOrEmpty(_o.ToString()))
                {
                    backvalue = _o.ToString();
                }
                else
                {
                    backvalue = "";
                }
            }
            else
            {
                backvalue = "";
            }
            return backvalue;
        }




        public static List<T> TableToList<T>(System.Data.DataTable dt)
                where T : new()
        {
            try
            {
                List<T> models = new List<T>();
                // Null or a table with no rows gives null, unlike ConvertTo, which gives an empty
                // list for an empty table.
                if (dt == null || dt.Rows.Count == 0) return null;

                // Only public properties of T whose names appear among the table's columns are
                // filled; the rest keep the values set by new T().
                PropertyInfo[] propertys = typeof(T).GetProperties();
                foreach (DataRow dr in dt.Rows)
                {
                    T model = new T();
                    foreach (PropertyInfo pi in propertys)
                    {
                        if (dt.Columns.Contains(pi.Name))
                        {

                            object objValue = dr[pi.Name];
                            {
                                // DBNull cells are skipped, so the property keeps its default
                                // instead of failing the assignment.
                                if (objValue != DBNull.Value)
                                {
                                    try
                                    {
                                        // Check_String on the property type gives the type's full
                                        // name, such as "System.String". String properties get the
                                        // cell through Check_String, so a cell holding 5 becomes
                                        // "5"; other properties get the raw cell value and stay
                                        // unset if SetValue rejects it.
                                        if (Check_String(pi.PropertyType) == typeof(System.String).ToString())
                                        {
                                            pi.SetValue(model, Check_String(objValue), null);
                                        }
                                        else
                                        {
                                            pi.SetValue(model, objValue, null);
                                        }
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                        }
                    }
                    models.Add(model);
                }
                return models;
            }
            catch
            {

                // Any other failure drops the partly built list and returns null.
                return null;
            }
        }



        /// <summary>
        /// 根据服务器的索引,获取当前用户类型的跟踪颜色
        /// </summary>
        /// <param name="index">服务器的返回值</param>
        /// <returns></returns>
        public static string GetSwtNameByIndex(string index)
        {
            string str = "";
            try
            {
                // Every entry of SystemPara.CustomerTypeList is scanned without stopping, so when
                // several entries share the index the last match's colorName wins. No match, or an
                // exception, which is logged, gives an empty string.
                for (int i = 0; i < SystemPara.CustomerTypeList.Count; i++)
                {
                    if (SystemPara.CustomerTypeList[i].colorIndex.Equals(index))
                        str = SystemPara.CustomerTypeList[i].colorName;
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("GetSwtNameByIndex", ex);
            }
            return str;
        }

        public static string GetVisitorTypeColorByIndex(string index)
        {
            // Null and any code not listed give "#ffffff"; a listed code gives its fixed name,
            // such as "8" giving "priv_8", and the "30" case leaves the default in place.
            string str = "#ffffff";

            if (index != null)
                switch (index)
                {
                    case "108":
                        str = "pei_98";
                        break;
                   
                    case "83":
                        str = "imples_1";
                        break;
                    case "88":
                        str = "spouse_6";
                        break;
                    case "86":
                        str = "pinc_5";
                        break;
                    case "84":
                        str = "priv_2";
                        break;
                    case "11":
                        str = "achs_11";
                        break;
                    case "20":
                        str = "acps_20";
                        break;
                    case "17":
                        str = "msw_17";
                        break;
                    case "79":
                        str = "priv_96";
                        break;
                    case "19":
                        str = "nc_14";
                        break;
                    case "15":
                        str = "gp_15";
                        break;
                    case "92":
                        str = "spli_92";
                        break;
                    case "22":
                        str = "ncps_22";
                        break;
                    case "8":
                        str = "priv_8";
                        break;
                    case "10":
                        str = "acro_10";
                        break;
                    case "1":
                        str = "priv_1";
                        break;
                    case "3":
                        str = "dhw_3";
                        break;
                    case "9":
                        str = "acps_9";
                        break;
                    case "21":
                        str = "spec_21";
                        break;
                    case "13":
                        str = "nurses_13";
                        break;
                    case "12":
                        str = "nss_12";
                        break;
                    case "16":
                        str = "notif_16";
                        break;
                    case "101":
                        str = "moh_95";
                        break;
                    case "18":
                        str = "chco_18";
                        break;
                    case "23":
                        str = "gov_23";
                        break;
                    case "7":
                        str = "trad_7";
                        break;
                    case "24":
                        str = "eye_24";
                        break;
                    case "14":
                        str = "nc_10";
                        break;
                    case "5":
                        str = "reha_5";
                        break;
                    case "6":
                        str = "hosp_6";
                        break;
                    case "29":
                        str = "trav_29";
                        break;
                    case "93":
                        str = "mhc_93";
                        break;
                    case "89":
                        str = "pmtct_7";
                        break;
                    case "0":
                        str = "less_0";
                        break;
                    case "26":
                        str = "ilng_26";
                        break;
                    case "30":
                        break;
                    case "25":
                        str = "tcm_25";
                        break;
                    case "32":
                        str = "arvcd_32";
                        break;
                    case "35":
                        str = "escm_35";
                        break;
                    case "27":
                        str = "smoc_27";
                        break;
                    case "36":
                        str = "ircm_36";
                        break;
                    case "99":
                        str = "no_95";
                        break;
                    case "34":
                        str = "hmtm_34";
                        break;
                    default:
                        str = "#ffffff";
                        break;
                }

            return str;
        }
    }
}

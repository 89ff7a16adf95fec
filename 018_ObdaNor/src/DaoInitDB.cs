/*
 * Creates the SQLite database files the program keeps under the site's BDTiny data folder, and
 * offers two small query helpers. CreateDB builds three batches of CREATE TABLE and CREATE INDEX
 * statements and passes each one, with a file name, to CheckDbFile. CheckDbFile acts only when
 * that file is missing: it makes the folder, asks CreateDbFile for an empty database file and runs
 * the batch on it. CreateDbFile holds the shared LockHistoryClass lock while it creates the file.
 * It turns any failure into an exception, which CheckDbFile catches, logs and reports as false.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace ObdaNor
{
    /// <summary>
    /// 初始化数据库实体
    /// </summary>
    public class DaoInitDB
    {
        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateDB()
        {
            StringBuilder sb = null;
            StringBuilder sb1 = null;
            StringBuilder sb2 = null;

            // The tb_message batch goes to tb_message.config. The tb_chat and tb_msg batch goes to
            // baiduapp.config, and the tb_clients batch goes to tb_clients.config.
            sb2 = new StringBuilder();
            sb2.Append(" CREATE TABLE tb_message (id TEXT PRIMARY KEY ,visitorid  TEXT NOT NULL,oname TEXT,appid  TEXT,apptype  TEXT,name  TEXT,phone  TEXT,weixin  TEXT,qq  TEXT,email  TEXT,title  TEXT,content  TEXT,useragent  TEXT,device  TEXT,ip  TEXT,region  TEXT,addtime  DATETIME,status  TEXT,statuschangetime  DATETIME,statuschangeuser  TEXT,tick TEXT,remarks TEXT,p1 TEXT,p2 TEXT,p3 TEXT,p4 TEXT);");
            sb2.Append(" CREATE INDEX cvisitorid ON tb_message (visitorid ASC);");
            sb2.Append(" CREATE INDEX ctick ON tb_message (tick ASC);");

            sb1 = new StringBuilder();
            sb1.Append(" CREATE TABLE tb_chat(id INTEGER PRIMARY KEY AUTOINCREMENT,sid TEXT,tick TEXT,cid TEXT,keyword TEXT,createtime TEXT,endtime TEXT,ip TEXT,ipmark TEXT,trails TEXT,lastcusname TEXT,nowcusname TEXT,cusmsgcount TEXT,vismsgcount TEXT,sysmsgcount TEXT,ismobile TEXT,viscount TEXT,ots TEXT,siteid TEXT,source TEXT,scene TEXT);");
            sb1.Append(" CREATE TABLE tb_msg(id INTEGER PRIMARY KEY AUTOINCREMENT,msgid TEXT,sid TEXT,cid TEXT,tick TEXT,createtime TEXT,source TEXT,msgtype TEXT,content TEXT,username TEXT);");
            sb1.Append(" CREATE INDEX msgsid ON tb_msg (msgid);");
            sb1.Append(" CREATE INDEX isid ON tb_chat (sid);");
            sb1.Append(" CREATE INDEX itime ON tb_chat (createtime);");

            sb=new StringBuilder();
            sb.Append(" CREATE TABLE tb_clients (id INTEGER PRIMARY KEY AUTOINCREMENT,cid  TEXT NOT NULL,swanid TEXT,openid  TEXT,username  TEXT,userheadurl  TEXT,gender  TEXT,brand  TEXT,model  TEXT,pixelratio  TEXT,screenwidth  TEXT,screenheight  TEXT,windowwidth  TEXT,windowheight  TEXT,statusbarheight  TEXT,language  TEXT,version  TEXT,system  TEXT,platform  TEXT,fontsizesetting  TEXT,latitude TEXT,longitude TEXT,speed TEXT,accuracy TEXT,altitude TEXT,verticalaccuracy TEXT,horizontalaltitude TEXT,street TEXT,citycode TEXT,city TEXT,country TEXT,province TEXT,streetnumber TEXT,district TEXT,tick TEXT,mobile TEXT,remark TEXT,wechatcode TEXT,createtime TEXT,position TEXT,age TEXT,qq TEXT,mark1 TEXT,huifangcount TEXT,wakeuser TEXT);");
            sb.Append(" CREATE INDEX ccid ON tb_clients (cid ASC);");
            // The index name ctick is also used for tb_message, which does not clash because each
            // batch runs in its own database file.
            sb.Append(" CREATE INDEX ctick ON tb_clients (tick ASC);");

            // Files are checked in the order baiduapp.config, tb_clients.config,
            // tb_message.config. The first failure returns false, and the later files are not
            // checked.
            if ( CheckDbFile(PeldaRio.SITEID, "baiduapp.config", sb1.ToString()) == false)
            {
                return false;
            }

            if (CheckDbFile(PeldaRio.SITEID, "tb_clients.config", sb.ToString())== false)
            {
                return false;
            }

            return CheckDbFile(PeldaRio.SITEID, "tb_message.config", sb2.ToString());
        }

        /// <summary>
        /// 检查数据库文件，不存在时创建目录、数据库文件及数据表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckDbFile(string websiteid, string fileName, string sql)
        {
            try
            {
                string dbPath = CommonClass.GetDataPath(websiteid + "\\BDTiny", fileName);
                // An existing file is taken as complete and its tables are not checked, so changes
                // to these batches reach only newly created files.
                if (!File.Exists(dbPath))
                {
                    string dirPath = CommonClass.GetDataPath(websiteid + "\\BDTiny", "");
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }

                    // If CreateDbFile throws, the batch is not run and the catch below returns
                    // false.
                    CreateDbFile(dbPath);

                    // 首次，创建表
                    SqliteHelper.ExecuteNonQuery(dbPath, sql);
                }
                return true;
            }
            catch (Exception e)
            {
                MyDebug.debug("ObdaNor-DaoInitDB-Exception:" + e.ToString());
                return false;
            }
        }


        //创建DB文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateDbFile(string dbPath)
        {
            try
            {
                // The lock covers only the creation of the empty file; the table SQL in
                // CheckDbFile runs after the lock is released.
                LockHistoryClass.LockFlagEnter();
                SQLiteConnection.CreateFile(dbPath);
                return true;
            }
            catch (Exception e)
            {
                MyDebug.debug("创建DB文件出现异常路径：" + dbPath);
                MyDebug.debug("ObdaNor-CreateDbFile:" + e.ToString());

                // The new exception carries the path and the original message, and the finally
                // block still releases the lock.
                throw new Exception("新建数据库文件" + dbPath + "失败：" + e.Message);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }

        //通用交互数据方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Object GetSql(string tableName, string field, string where)
        {
            // Example: GetSql("tb_msg", "id", "sid='a'") returns select id from tb_msg where
            // sid='a'. The pieces are inserted exactly as given.
            string sql = string.Format("select {0} from {1} where {2}", field, tableName, where);
            return sql;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Object GetQuery(string pathstring, string tablename, string tj)
        {
            // Returns the scalar result of the largest tick in tablename among the rows matching
            // tj, read from the database file at pathstring.
            string sql = string.Format("select MAX(tick) from {0} where  {1}", tablename, tj);
            return SqliteHelper.ExecuteScalar(pathstring, sql);
        }
    }
}

// Helpers the local contacts database statics of ContactsFrm call (Frm_MyContacts.5/.7/.8/.9 pieces and
// ContactsFrm.LocalDB) and no piece holds, written from their calls. One database file (GetFile) under the names the
// pieces use, one lock for its writers, the hidden-string lookups as markers (they decode nothing: the import's and
// the contact lookups' SQL are hidden, so those jobs do not work), and AddContactToLocalDB, the insert its callers
// (MainFrm.57, RecordsSqliteFrm.14, RENTEVAN_RecordsSqlite.13, ChangeCname.7) make and no file holds.
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        static readonly object localDbLock = new object();

        static string GetLocalDBPath(bool createfile) => GetFile(createfile);
        static string GetDatabasePath(bool createfile) => GetFile(createfile);
        static string GetDbFilePath(bool createfile) => GetFile(createfile);
        static string GetConnectionString(string path) => "data source=" + path;
        static string Get_cnnStr(bool createfile) => GetConnectionString(GetFile(createfile));
        static string CurrentLng => Properties.Settings.Default.lng;

        static void BeginLocalDBWork() => Monitor.Enter(localDbLock);
        static void EnterDatabaseLock() => Monitor.Enter(localDbLock);
        static void EndLocalDBWork() => EndDbAccess();
        static void ExitDatabaseLock() => EndDbAccess();
        static void EndDbAccess()
        {
            if (Monitor.IsEntered(localDbLock))
                Monitor.Exit(localDbLock);
        }

        static string LoadString(int id) => "[str:" + id + "]";
        static string DecryptString(int id) => "[str:" + id + "]";
        static string ToHallValue(string text) => text;
        static void WriteLog(string text) => PublicData.WriteLog(text);
        static void ShowMessage(string text) => MessageBox.Show(text);
        static void DthanhcongMessage(string text) => MessageBox.Show(text);

        /// <summary>The contacts database file: its path is the connection string's data source.</summary>
        static class Common
        {
            internal static string GetDecryptedContactsPath(string path) => GetConnectionString(path);
        }

        static class SimpleEncryptFile
        {
            /// <summary>Opens the connection the caller's commands then run on.</summary>
            internal static void Info(SQLiteConnection conn) => conn.Open();

            /// <summary>Replaces the file's backup copy (file + ".bak") with the file as it is now.</summary>
            internal static void DeleteAndCreateBak(string path)
            {
                string bak = path + ".bak";
                System.IO.File.Delete(bak);
                if (System.IO.File.Exists(path))
                    System.IO.File.Copy(path, bak);
            }
        }

        /// <summary>Times a database job from its creation.</summary>
        sealed class Clock : System.Diagnostics.Stopwatch
        {
            public Clock() => Start();
        }

        static class JsonHelper
        {
            /// <summary>The user data as its JSON string literal, the form it is searched in.</summary>
            internal static string GetCodeString(string text) => Newtonsoft.Json.JsonConvert.ToString(text ?? "");
        }

        static class LR_Setting
        {
            internal static Encoding Encoding => Encoding.UTF8;
        }

        /// <summary>The named texts of the level list (named resources: markers until the resources ship).</summary>
        static class My
        {
            internal static readonly MyResources Resources = new MyResources();
        }

        sealed class MyResources
        {
            internal MyResources Resources => this;
            internal string LiveReception_Text0 => Properties.Resources.ResourceManager.GetString("LiveReception_Text0");
            internal string LiveReception_Text32 => Properties.Resources.ResourceManager.GetString("LiveReception_Text32");
            internal string LiveReception_Text33 => Properties.Resources.ResourceManager.GetString("LiveReception_Text33");
        }

        /// <summary>
        /// Adds one contact row to the local database: the columns and argument order of UpdteContactToLocalDB with the
        /// row's ID, plus the contact's language last (the one value the update leaves as it is).
        /// </summary>
        public static void AddContactToLocalDB(int id, string cid, string fname, string sex, string url, string im1, string im2, string tel, string mobile, string company, string address,
            string Operator, string lastoperator, string memo, string username, string userdata, string oname, string Email, int categoryid, string time2, string time3, int category1id, string ip, string ip1, string Info1, string Info2, string lng)
        {
            string dbFilePath = GetDbFilePath(true);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(GetConnectionString(dbFilePath)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "insert into client (ID,cid,oname,fname,Userdata,Info1,Info2,Tel,Mobile,url,im,im2,email,sex,Address,Company,Operator,LastOperator,"
                            + "changetime,memo,createtime,Username,categoryid,categoryid1,updatetime,username2,Lng) values (@id,@cid,@oname,@fname,@Userdata,@Info1,@Info2,@tel,"
                            + "@mobile,@url,@im1,@im2,@Email,@sex,@address,@company,@operator,@lastoperator,@time2,@memo,@time3,@username,@categoryid,@categoryid1,@ip1,@ip,@lng)";
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.Parameters.AddWithValue("@cid", cid);
                        cmd.Parameters.AddWithValue("@oname", oname);
                        cmd.Parameters.AddWithValue("@fname", fname);
                        cmd.Parameters.AddWithValue("@Userdata", userdata);
                        cmd.Parameters.AddWithValue("@Info1", Info1);
                        cmd.Parameters.AddWithValue("@Info2", Info2);
                        cmd.Parameters.AddWithValue("@tel", tel);
                        cmd.Parameters.AddWithValue("@mobile", mobile);
                        cmd.Parameters.AddWithValue("@url", url);
                        cmd.Parameters.AddWithValue("@im1", im1);
                        cmd.Parameters.AddWithValue("@im2", im2);
                        cmd.Parameters.AddWithValue("@Email", Email);
                        cmd.Parameters.AddWithValue("@sex", Convert.ToInt32(sex));
                        cmd.Parameters.AddWithValue("@address", address);
                        cmd.Parameters.AddWithValue("@company", company);
                        cmd.Parameters.AddWithValue("@operator", Operator);
                        cmd.Parameters.AddWithValue("@lastoperator", lastoperator);
                        cmd.Parameters.AddWithValue("@time2", new DateTime(Convert.ToInt64(time2)));
                        cmd.Parameters.AddWithValue("@memo", memo);
                        cmd.Parameters.AddWithValue("@time3", new DateTime(Convert.ToInt64(time3)));
                        cmd.Parameters.AddWithValue("@username", username);
                        cmd.Parameters.AddWithValue("@categoryid", categoryid);
                        cmd.Parameters.AddWithValue("@categoryid1", category1id);
                        cmd.Parameters.AddWithValue("@ip1", ip1);
                        cmd.Parameters.AddWithValue("@ip", ip);
                        cmd.Parameters.AddWithValue("@lng", lng);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
            }
        }
    }
}

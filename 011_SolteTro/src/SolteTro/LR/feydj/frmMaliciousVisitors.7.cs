/*
 * Deletes and looks up visitor records kept in a per-user SQLite database file, and turns a found
 * record into labelled display text. GetFile builds the database path under the user's Personal
 * folder and, when asked, copies a template file from the application path into place. DeleteCid
 * uses that file and runs its command between LockDatabase and UnlockDatabase. MakeEydjInfo finds
 * a record by CID or by IP, maps its type and kind fields to display texts and joins all fields
 * with their labels. Errors are logged and become null or empty results instead of propagating.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// Binds cid as the only string parameter of a single non-query command; any exception is
        /// logged and swallowed, so the caller cannot tell whether a row was removed.
        /// </summary>
        public static void DeleteCid(string cid)
        {
            // Passing true lets GetFile copy the template database into place when the per-user
            // file does not exist yet.
            string file = GetFile(true);
            try
            {
                try
                {
                    // The lock is taken inside the outer try, so the finally releases it whether
                    // opening, executing or locking itself throws.
                    LockDatabase();
                    using (SQLiteConnection connection = new SQLiteConnection(GetConnectionString(file)))
                    {
                        connection.Open();
                        string sql = "";
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter parameter = new SQLiteParameter("", DbType.String);
                            command.Parameters.Add(parameter);
                            // Setting the value after adding the parameter is fine because it is
                            // only read when the command executes.
                            parameter.Value = cid;
                            command.CommandText = sql;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(string.Concat("", ex.ToString()));
                }
            }
            finally
            {
                UnlockDatabase();
            }
        }

        /// <summary>
        /// Returns the full database path, or null when the file is absent and createfile is false,
        /// or when any folder or copy step throws.
        /// </summary>
        public static string GetFile(bool createfile)
        {
            string result;
            try
            {
                // The folders are created one level at a time, first the application folder and
                // then the key-specific subfolder, so each exists before the next path is built on
                // it.
                string path = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "", AppFolderName(), "");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                // The subfolder name comes from CurrentKey(), so each key gets its own database
                // file.
                path = string.Concat(path, FolderName(CurrentKey()), "");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                path = string.Concat(path, "");

                // Three outcomes: file missing and creation allowed gives a copy and its path,
                // file missing otherwise gives null, and an existing file is returned as is.
                if (!File.Exists(path) && createfile)
                {
                    File.Copy(string.Concat(AppPath(), ""), path);
                    result = path;
                }
                else if (!File.Exists(path))
                {
                    result = null;
                }
                else
                {
                    result = path;
                }
            }
            catch (Exception ex)
            {
                WriteLog(string.Concat("", ex.ToString()));
                result = null;
            }
            return result;
        }

        private void OnReloadClick(object sender, EventArgs e)
        {
            ReloadList();
        }

        /// <summary>
        /// Record fields are read by position: 0 IP, 1 CID, 2 detail, 3 kind, 4 type, 5 extra, 7
        /// remark, 6 memo; a missing record returns NoRecordText().
        /// </summary>
        public static string MakeEydjInfo(string cid_ip, bool CID_Checked)
        {
            string result;
            try
            {
                string[] record;
                if (!CID_Checked)
                    record = FindByIp(cid_ip);
                else
                    record = FindByCid(cid_ip);

                if (record == null)
                    return NoRecordText();

                string detail = record[2];
                string kind = record[3];
                // The raw type code is replaced by a display text, and in some branches kind is
                // overwritten with MarkedKindText() depending on its stored value.
                string type = record[4].ToString();

                if (type == "")
                {
                    type = FirstTypeText();
                }
                else if (type == "")
                {
                    if (kind == "")
                    {
                        kind = MarkedKindText();
                        type = MarkedTypeText();
                    }
                    else
                    {
                        type = SecondTypeText();
                    }
                }
                else if (type == "")
                {
                    if (kind == "")
                    {
                        kind = MarkedKindText();
                        type = MarkedTypeText();
                    }
                    else
                    {
                        type = ThirdTypeText();
                    }
                }
                else if (type == "")
                {
                    // IsNullOrEmpty comes first so Contains is never called on a null kind.
                    if (string.IsNullOrEmpty(kind) || !kind.Contains(""))
                    {
                        type = FourthTypeText();
                    }
                    else
                    {
                        kind = MarkedKindText();
                        type = FourthMarkedTypeText();
                    }
                }
                else if (type == "")
                {
                    if (string.IsNullOrEmpty(kind) || !kind.Contains(""))
                    {
                        type = FifthTypeText();
                    }
                    else
                    {
                        kind = MarkedKindText();
                        type = FifthMarkedTypeText();
                    }
                }

                string extra = record[5];
                string remark = record[7];
                string memo = record[6];
                string ip = record[0];
                string cid = record[1];

                // The key line defaults to the IP label and value and is replaced by the CID pair
                // in CID mode.
                string key = string.Concat(new string[] { "", IpLabel(), "", ip, "" });
                if (CID_Checked)
                    key = string.Concat(new string[] { "", CidLabel(), "", cid, "" });

                result = string.Concat(new string[]
                {
                    "",
                    TitleText(),
                    "",
                    key,
                    "",
                    TypeLabel(),
                    "",
                    type,
                    "",
                    KindLabel(),
                    "",
                    kind,
                    "",
                    DetailLabel(),
                    "",
                    detail,
                    "",
                    InfoLabel(),
                    "",
                    extra,
                    "",
                    RemarkLabel(),
                    "",
                    remark,
                    "",
                    MemoLabel(),
                    "",
                    memo,
                    ""
                });
            }
            catch (Exception ex)
            {
                // For example, a record with fewer than eight fields throws on indexing and ends
                // here, yielding an empty string.
                LogError(ex.ToString());
                result = "";
            }
            return result;
        }

        private string GetEydjInfo(string cid_ip)
        {
            // Selected index 0 means lookup by CID; any other index means lookup by IP.
            return MakeEydjInfo(cid_ip, qhwScy7GXyX.SelectedIndex == 0);
        }
    }
}

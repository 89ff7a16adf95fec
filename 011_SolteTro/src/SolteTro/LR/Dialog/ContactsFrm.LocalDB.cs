// The local contacts database's file, download tick and tick update: ContactsFrm's statics (its own pieces and
// MainFrm.57/.58, RecordsSqliteFrm.14, RENTEVAN_RecordsSqlite.13/.14 call them as ContactsFrm.X), moved here unchanged
// from Frm_MyContacts.4.cs, the other version's piece that held them beside its own load routine (copied: .4 keeps them until
// this class lands, then they leave it).
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : Form
    {
        /// <summary>
        /// Returns null when the file cannot be found or read, an empty string when the tick table
        /// has no row, and otherwise the first column of its first row.
        /// </summary>
        public static string Getdowntick()
        {
            string text = GetFile(true);
            if (text == null)
            {
                return null;
            }
            try
            {
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(Common.GetDecryptedContactsPath(text)))
                {
                    SimpleEncryptFile.Info(sQLiteConnection);
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sQLiteConnection))
                    {
                        sQLiteCommand.CommandText = "Select * From tick ";
                        using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                        {
                            if (sQLiteDataReader.Read())
                            {
                                return sQLiteDataReader[0].ToString();
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                LR.MessageHelper.MessageHelper.MessageBox("Get Error:" + ex.ToString());
                return null;
            }
        }


        public static string GetFile(bool createfile)
        {
            string text = null;
            try
            {
                // The path is joined by plain concatenation, with no separator between the
                // Personal folder and "clientdata".
                text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "clientdata" + PublicData.sep + "myContacts.info";
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                text = text + Path.GetFileNameWithoutExtension(PublicData.siteid) + "clientdata";
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                text += "myContacts.db";
                // When the file exists, or creation is not asked for, this branch returns the path
                // or null and never copies. A missing file is copied from the template next to the
                // executable only when createfile is true.
                if (File.Exists(text) || !createfile)
                {
                    if (!File.Exists(text))
                    {
                        return null;
                    }
                    // A file with any attribute besides Normal, such as read-only, is reset so the
                    // later update can write to it.
                    if (File.GetAttributes(text) != FileAttributes.Normal)
                    {
                        File.SetAttributes(text, FileAttributes.Normal);
                    }
                    return text;
                }
                File.Copy(Application.StartupPath + "\\myContacts.db", text);
                return text;
            }
            catch (Exception ex)
            {
                LR.MessageHelper.MessageHelper.MessageBox("get clientdata error:" + ex.ToString());
                return null;
            }
        }

        public static string UpdateLoadTick(long updatetimetick)
        {
            string text = GetFile(true);
            if (text == null)
            {
                return null;
            }
            try
            {
                // Called here and again in finally, so the helper runs before the write and after
                // it, whether the write succeeds or throws.
                SimpleEncryptFile.DeleteAndCreateBak(text);
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(Common.GetDecryptedContactsPath(text)))
                {
                    SimpleEncryptFile.Info(sQLiteConnection);
                    using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sQLiteConnection))
                    {
                        SQLiteParameter sQLiteParameter = new SQLiteParameter("@updatetimetick", DbType.Int64);
                        sQLiteCommand.Parameters.Add(sQLiteParameter);
                        sQLiteParameter.Value = updatetimetick;
                        sQLiteCommand.CommandText = "Update tick set updatetimetick=@updatetimetick ";
                        int count = sQLiteCommand.ExecuteNonQuery();
                        // Zero rows updated means the tick table holds no row yet, so the first
                        // save inserts one.
                        if (count == 0)
                        {
                            sQLiteCommand.CommandText = "Insert Into tick (updatetimetick) values (@updatetimetick) ";
                            count = sQLiteCommand.ExecuteNonQuery();
                        }
                        // Empty string means exactly one row was written, and null means any other
                        // count or an error.
                        if (count == 1)
                        {
                            return "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LR.MessageHelper.MessageHelper.MessageBox("Write Error:" + ex.ToString());
            }
            finally
            {
                SimpleEncryptFile.DeleteAndCreateBak(text);
            }
            return null;
        }
    }
}

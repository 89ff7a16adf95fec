/*
 * Works out the last stored download tick, then starts a background load that receives the site id
 * and that tick. The tick lives in a per-site SQLite file, myContacts.db, under the user's
 * Personal folder: GetFile finds that file or creates it by copying a template, Getdowntick reads
 * the tick, and UpdateLoadTick writes it. fpProcessing advances a percentage value in steps that
 * get smaller as it rises.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.BaseClass;
using SolteTro.LR.MessageHelper; 

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : Form
    { 
        
        private void Frm_MyContacts_Load(object sender, EventArgs e)
        {
            IsLoad();
        }

        private void IsLoad()
        {
            // RunWorkerAsync throws if the worker is already running, so a second load request
            // while one is in progress is ignored.
            if (kFdEw9mbWmP.IsBusy)
            {
                return;
            }

            // An empty result means the file has no tick row yet. The load then starts from
            // DateTime.MinValue.Ticks, which is "0" as a string.
            if (Getdowntick() == "")
            {
                IyVElhHr6l3 = System.DateTime.MinValue.Ticks.ToString();
            }
            else
            {
                IyVElhHr6l3 = Getdowntick();
            }

            tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;

            // Controls are disabled for the duration of the load. Nothing shown here enables them
            // again.
            p8dEOsXku2e.Enabled = aUxEOO7mlLi.Enabled = false;

            dPiEwgPONKr.Enabled = BLAEwljMxC6.Enabled
               = kgnEwWG8Tfb.Enabled
               = op0EObroPq0.Enabled
               = gTjEOAAVLvB.Enabled
               = s1pEODguAcN.Enabled 
               = MbTEOpNpqDM.Enabled = false;

            ffhElnNCP4v = StringConstant.ActorType_Client;
            UseWaitCursor = true;

            // The worker receives an object array holding the site id and the tick string, in that
            // order.
            kFdEw9mbWmP.RunWorkerAsync(new object[] { PublicData.siteid, IyVElhHr6l3 });
        }

        /// <summary>
        /// Returns the first column of the first row of the tick table. It returns "" when the
        /// table has no rows, and null when the file can't be found or the read throws; the
        /// exception is shown in a message box.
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
                // The string that Common.GetDecryptedContactsPath returns for the file is used as
                // the connection string.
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


        /// <summary>
        /// Builds the path in three parts and creates each folder if it is missing: the Personal
        /// folder with the data folder name, then the site id without its extension, then the
        /// database file name. With createfile false and no file present, it returns null. If the
        /// file is missing and createfile is true, it copies the template myContacts.db from the
        /// application's startup folder. Any exception is shown in a message box and null is
        /// returned.
        /// </summary>
        public static string GetFile(bool createfile)
        {
            string text = null;
            try
            {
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
                if (File.Exists(text) || !createfile)
                {
                    if (!File.Exists(text))
                    {
                        return null;
                    }
                    // An existing file whose attributes are anything other than Normal, such as
                    // read-only, is reset to Normal before its path is returned.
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

        /// <summary>
        /// Returns "" when exactly one row was updated or inserted, and null otherwise. For
        /// example, if the tick table holds two rows, the update affects two rows and the method
        /// returns null.
        /// </summary>
        public static string UpdateLoadTick(long updatetimetick)
        {
            string text = GetFile(true);
            if (text == null)
            {
                return null;
            }
            try
            {
                // DeleteAndCreateBak runs before the connection opens and again in finally, so the
                // second call happens even when the write throws.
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
                        // If the update touched no rows, the table was empty, so the single tick
                        // row is inserted instead.
                        if (count == 0)
                        {
                            sQLiteCommand.CommandText = "Insert Into tick (updatetimetick) values (@updatetimetick) ";
                            count = sQLiteCommand.ExecuteNonQuery();
                        }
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

        /// <summary>
        /// Each call adds less as the value rises: 5.2 below 65, 1.6 below 85, 0.2 below 95, 0.04
        /// below 100. For example, starting from 0, thirteen calls reach 67.6, which shows as 68.
        /// The value is only copied while the accumulator is at most 100.
        /// </summary>
        private void fpProcessing()
        {
            if (tk2EOLMZKjP.Value >= 65)
            {
                if (tk2EOLMZKjP.Value >= 85)
                {
                    if (tk2EOLMZKjP.Value >= 95)
                    {
                        if (tk2EOLMZKjP.Value >= 100)
                        {
                            return;
                        }
                        PgvElLCBxyb += 0.04;
                    }
                    else
                    {
                        PgvElLCBxyb += 0.2;
                    }
                }
                else
                {
                    PgvElLCBxyb += 1.6;
                }
            }
            else
            {
                PgvElLCBxyb += 5.2;
            }
            if (PgvElLCBxyb <= 100.0)
            {
                tk2EOLMZKjP.Value = Convert.ToInt32(PgvElLCBxyb);
            }
        }

    }
}

/*
 * Two handlers of a partial class that the browser page calls. getTypePhone reads every ChatType
 * row from a SQLite file next to the executable and sends the rows back to the page as a JSON list
 * of Chat objects. talkexcelall takes a personnel ID from the call's arguments and asks the user
 * where to save an .xls file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net.HtmlUI.ChromiumCore;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.Data.SQLite;
using Newtonsoft.Json;
using IxreDor.Model;
using C1.C1Zip;
namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getTypePhone(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The path is built from the executable's folder, so the database must sit in a
            // ChatContent subfolder beside it.
            string str = Application.StartupPath + "\\ChatContent\\huser_sms.db";
            List<Chat> chatlist = new List<Chat>();

            using (SQLiteConnection sqliteconnection = new SQLiteConnection("Data Source=" + str))
            {
                sqliteconnection.Open();
                using (SQLiteTransaction transaction = (SQLiteTransaction)sqliteconnection.BeginTransaction())
                {
                    using (SQLiteCommand sqlitecmd = new SQLiteCommand(sqliteconnection))
                    {
                        sqlitecmd.CommandText = string.Format("select * from ChatType");
                        using (SQLiteDataReader sqlite = sqlitecmd.ExecuteReader())
                        {
                            // Each row becomes one Chat with only Type set, taken from the Lable
                            // column; an empty table sends "[]".
                            while (sqlite.Read())
                            {
                                Chat chat = new Chat();
                                chatlist.Add(chat);
                                chat.Type = sqlite["Lable"].ToString();

                            }

                        }
                    }
                    transaction.Commit();
                }
            }
            // The result reaches the page through the stored jsCallBack rather than as the
            // handler's return value.
            pForm.ExcuteCallback(jsCallBack, JsonConvert.SerializeObject(chatlist));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void talkexcelall(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The first argument is required; an empty argument array makes this index throw.
            string personnelID = ((object[])e.Arguments)[0].ToString();
            bool isSaved = false;
            SaveFileDialog saveDialog = new SaveFileDialog();
            string fileName = "";

            // The default file name is the current date followed by a fixed text suffix.
            string strfile = DateTime.Now.ToString("yyy年MM月dd") + "话务_客服_";
            saveDialog.Filter = "excel文件|*.xls";
            saveDialog.FileName = strfile;
            // Only OK goes on; on cancel, fileName stays empty and the handler does nothing more.
            isSaved = saveDialog.ShowDialog() == DialogResult.OK;
            if (isSaved)
            {
                fileName = saveDialog.FileName;
                ModThreadBack chat = new ModThreadBack();
            }
        }
    }
}

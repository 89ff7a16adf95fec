// The history file upgrade's steps that the history download (HistoryDownloader.SyncController) calls after Compare and
// no file holds, written from that caller: Carry makes the upgraded copy (GetTempDBFilePath) of the file with the columns
// Compare found missing added to it; the caller swaps it in. The visitor fix-up (GetContactList, GetMistakeChatList,
// UpdateVisitors) are STAND-INS: the table and the two columns it reads and rewrites are hidden strings, and it runs only
// when Compare (a stand-in too) lists both of those columns as added, so they find nothing and update nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;

namespace SolteTro.LR.HistoryData
{
    public static partial class DBFileUpdate
    {
        /// <summary>Copies the file at path to the upgrade copy and adds the columns the corrections name to its tables.</summary>
        public static void Carry(string path, Dictionary<string, List<TableCorrect>> corrections)
        {
            string temp = GetTempDBFilePath();
            File.Copy(path, temp, true);
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + temp))
            {
                connection.Open();
                foreach (KeyValuePair<string, List<TableCorrect>> table in corrections)
                    foreach (TableCorrect correct in table.Value)
                        if (correct.Type == CorrectType.AddColumn)
                            using (SQLiteCommand command = new SQLiteCommand("ALTER TABLE [" + table.Key + "] ADD COLUMN [" + correct.Column.name + "] " + correct.Column.type, connection))
                                command.ExecuteNonQuery();
            }
        }

        public static Dictionary<int, int> GetContactList(string path, BackgroundWorker worker) => new Dictionary<int, int>();

        public static List<int> GetMistakeChatList(string path, BackgroundWorker worker) => new List<int>();

        public static int UpdateVisitors(string path, Dictionary<int, int> contacts, List<int> mistakeChats, BackgroundWorker worker) => 0;
    }
}

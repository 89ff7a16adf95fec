// The chat words cached while chats run (MainFrm saves them every few minutes on a background thread and
// frmMsgManage_ lists them), written from those callers: one item per session, kept as JSON in the site folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SolteTro.LR.HistoryData
{
    public class TmpHistoryItem
    {
        public string cid;
        public string sid;
        public string sessionid;
        public string words;
        public DateTime vtime;
        public DateTime addtime;
        public string operatorname;
        public string visitorname;
    }

    public static class TmpHistory
    {
        public static DateTime LastSaveTime = DateTime.MinValue;
        static readonly object fileLock = new object();

        static string FilePath => Path.Combine(PublicData.SiteFolder(Properties.Settings.Default.websiteid ?? ""), "tmphistory.json");

        public static List<TmpHistoryItem> GetTmpList()
        {
            lock (fileLock)
                return File.Exists(FilePath) ? JsonConvert.DeserializeObject<List<TmpHistoryItem>>(File.ReadAllText(FilePath)) ?? new List<TmpHistoryItem>() : new List<TmpHistoryItem>();
        }

        /// <summary>Thread start: saves the given List&lt;TmpHistoryItem&gt;, each replacing the saved item of its session.</summary>
        public static void SaveTmpWords(object items)
        {
            lock (fileLock)
            {
                List<TmpHistoryItem> list = GetTmpList();
                foreach (TmpHistoryItem item in (List<TmpHistoryItem>)items)
                {
                    list.RemoveAll(x => x.sessionid == item.sessionid);
                    list.Add(item);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(list));
            }
        }
    }
}

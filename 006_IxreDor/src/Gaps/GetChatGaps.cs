// Members the chat-archive pieces of GetChatBLL call that no file holds, written from their callers.
using System;
using System.Data;
using IxreDor.Common;
using Newtonsoft.Json.Linq;

namespace IxreDor.BusinessLogic
{
    partial class GetChatBLL
    {
        /// <summary>表的每行变成一个 {列名: 值} 对象</summary>
        private static JArray FormatDataTableToJsonarray(DataTable table)
        {
            var array = new JArray();
            foreach (DataRow row in table.Rows)
            {
                var item = new JObject();
                foreach (DataColumn column in table.Columns) item.Add(column.ColumnName, Convert.ToString(row[column]));
                array.Add(item);
            }
            return array;
        }
    }

    internal static class LogHelper
    {
        public static void WriteLog(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);
        public static void WriteError(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);
    }

    /// <summary>主界面的后台任务执行者：frmMain 的页面任务队列</summary>
    internal static class MainUI
    {
        public static class RunThread
        {
            public static void Add(ModThreadBack mod) => PublicData.Instance._SystemBackgroundThread.AddTask(mod);
        }
    }

    internal static class ChatValueExtensions
    {
        /// <summary>有值（非 null、非空）</summary>
        public static bool IsNor(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>文本中含有 key</summary>
        public static bool IsA0(this object value, string key) => Convert.ToString(value).Contains(key);
    }
}

namespace IxreDor
{
    partial class ModThreadBack
    {
        /// <summary>任务名（"/talkexcelall" 之类）</summary>
        public string Uri { get => TaskName; set => TaskName = value; }
        public string Content { get => Para; set => Para = value; }
        public string SavePath { get => Para1; set => Para1 = value; }
    }
}

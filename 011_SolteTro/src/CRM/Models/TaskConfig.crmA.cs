// The rest of TaskConfig that the task screens read and set (task editor, task list, run window).
using System;
using Newtonsoft.Json;

namespace CRM.Models
{
    public partial class TaskConfig
    {
        /// <summary>When the task was actually done (MinValue: not yet).</summary>
        public DateTime ActualTime { get; set; }

        [JsonIgnore] public string TaskConfigID { get => ID; set => ID = value; }

        /// <summary>Whether the task is done (Status 3).</summary>
        [JsonIgnore] public bool IsFinished => Status == 3;

        /// <summary>The task's place in a list as shown (not stored).</summary>
        [JsonIgnore] public int RowNumber { get; set; }

        /// <summary>The task's key in a list: the MD5 of its id, as hex.</summary>
        [JsonIgnore]
        public string MD5EncryString => (string)Access.BrowserStartupHelper.ComputeHashString(ID);
    }
}

// The rest of TaskConfig that the task screens read and set (task editor, task list, run window).
using System;
using System.Security.Cryptography;
using System.Text;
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
        public string MD5EncryString
        {
            get
            {
                using (var md5 = MD5.Create())
                {
                    var sb = new StringBuilder();
                    foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(ID ?? string.Empty))) sb.Append(b.ToString("x2"));
                    return sb.ToString();
                }
            }
        }
    }
}

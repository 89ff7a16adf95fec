// The task fields the task editor (ClientGTaskInFoEdit) and the task run window (DoTaskManage) set and read.
namespace CRM.Models
{
    public partial class TaskConfig
    {
        public string DoUserName { get; set; }
        public string ContactID { get; set; }
        public string ContactName { get; set; }
        /// <summary>The planned length in hours.</summary>
        public decimal TaskTime { get; set; }
        /// <summary>What the handling recorded: text, an amount or a date as the handling type asks.</summary>
        public string TaskResult { get; set; }
        public string RecoveryState { get; set; }
    }
}

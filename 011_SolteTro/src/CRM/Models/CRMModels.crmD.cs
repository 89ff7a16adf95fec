// The task and media-file fields that the task screens (UCTaskConfigManage, UCTaskInFoAdvancedManage) read and set
// and the records lacked. A task's state is Status (0 open, 1 and 2 in hand, 3 done, -1 deleted); the task list reads
// it as BaseConfig.State, the record itself.
using Newtonsoft.Json;

namespace CRM.Models
{
    public partial class TaskConfig
    {
        public int Status { get; set; }
        public string ClientID { get; set; }
        public string DoUserID { get; set; }
        public string CreateUserID { get; set; }
        /// <summary>The task's number; 0 for a task the program made itself.</summary>
        public long TaskCode { get; set; }
        [JsonIgnore] public int State { get => Status; set => Status = value; }
        [JsonIgnore] public TaskConfig BaseConfig => this;
    }

    public partial class MediaFileConfig
    {
        /// <summary>The number of the task the file belongs to.</summary>
        public long TaskCode { get; set; }
        /// <summary>The record (a task's id, a client's id) the file belongs to, as the task editor counts its files.</summary>
        public string MR_DataInfoID { get; set; }
        /// <summary>0 kept, -1 deleted.</summary>
        public int State { get; set; }
        [JsonIgnore] public MediaFileConfig BaseConfig => this;
    }

    public partial class TaskDoTypeInFo
    {
        [JsonIgnore] public string Name { get => Title; set => Title = value; }
    }
}

// The client card's child panels (tasks, extend items, attachments, chat history) that the card creates and no
// file holds, written with the members the card sets and calls; each lists its rows of the current client.
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using WeiXin.Models;

namespace CRM.Manage.UC.Module
{
    /// <summary>A panel listing rows in a read-only grid.</summary>
    public partial class UCGridViewBase : UCViewBase
    {
        protected readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        public UCGridViewBase() { Controls.Add(Grid); }
    }

    public partial class UCClientTaskInFoView : UCGridViewBase
    {
        public object AccountInFo { get; set; }
        public ClientInFo ClientInFo { get => CurrentClientInFo; set => CurrentClientInFo = value; }
        public ContactInFo ContactInFo { get; set; }
        public bool IsOnlyCanView { get; set; }
        public PagingParam PagingParam { get; set; }

        public void ShowEditView(ClientInFo client) { CurrentClientInFo = client; }

        public override void RefreshDataView()
        {
            var client = CurrentClientInFo;
            using (var db = new SQLiteCRMDbContext())
                Grid.DataSource = db.TaskConfigModel.Get().Where(t => client != null && t.ClientName == client.Name).ToList();
        }
    }

    public partial class UCExtendItemInFoView : UCGridViewBase
    {
        public ExtendDataType DataType { get; set; }
        public string RelationCode { get; set; }

        public void InitData()
        {
            using (var db = new SQLiteCRMDbContext())
                Grid.DataSource = db.ExtendItemInFoModel.Get().Where(i => i.RelationCode == RelationCode).ToList();
        }
    }

    public partial class UCAppendixManageView : UCGridViewBase
    {
        public MediaFileConfigType ConfigType { get; set; }
        public MediaFileConfigType DataCategory { get; set; }
        public string DataCode { get; set; }
        /// <summary>The kind and the record under the names the task editor (ClientGTaskInFoEdit) sets them.</summary>
        public MediaFileConfigType CurrentMediaFileConfigType { get => DataCategory; set => DataCategory = value; }
        public string AppendixDataKey { get => DataCode; set => DataCode = value; }
        /// <summary>RowTotal: the number of files listed.</summary>
        public PagingParam PagingParam { get; set; } = new PagingParam();

        public void ShowEditView(string code) { DataCode = code; }

        public override void RefreshDataView()
        {
            using (var db = new SQLiteCRMDbContext())
            {
                var files = db.MediaFileConfigModel.Get().Where(m => m.DataCode == DataCode && m.DataCategory == DataCategory).ToList();
                PagingParam.RowTotal = files.Count;
                Grid.DataSource = files;
            }
        }
    }

    public partial class UCClientHistoryInFoView : UCGridViewBase
    {
        public ClientInFo ClientInFo { get; set; }
    }
}

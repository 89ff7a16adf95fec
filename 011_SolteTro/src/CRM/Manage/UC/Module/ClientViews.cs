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
    public class UCGridViewBase : UCViewBase
    {
        protected readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        public UCGridViewBase() { Controls.Add(Grid); }
    }

    public class UCClientTaskInFoView : UCGridViewBase
    {
        public object AccountInFo { get; set; }
        public ClientInFo ClientInFo { get; set; }
        public ContactInFo ContactInFo { get; set; }
        public bool IsOnlyCanView { get; set; }
        public PagingParam PagingParam { get; set; }

        public void ShowEditView(ClientInFo client) { ClientInFo = CurrentClientInFo = client; }

        public override void RefreshDataView()
        {
            using (var db = new SQLiteCRMDbContext())
                Grid.DataSource = db.TaskConfigModel.Get().Where(t => ClientInFo != null && t.ClientName == ClientInFo.Name).ToList();
        }
    }

    public class UCExtendItemInFoView : UCGridViewBase
    {
        public ExtendDataType DataType { get; set; }
        public string RelationCode { get; set; }

        public void InitData()
        {
            using (var db = new SQLiteCRMDbContext())
                Grid.DataSource = db.ExtendItemInFoModel.Get().Where(i => i.RelationCode == RelationCode).ToList();
        }
    }

    public class UCAppendixManageView : UCGridViewBase
    {
        public MediaFileConfigType ConfigType { get; set; }
        public MediaFileConfigType DataCategory { get; set; }
        public string DataCode { get; set; }

        public void ShowEditView(string code) { DataCode = code; }

        public override void RefreshDataView()
        {
            using (var db = new SQLiteCRMDbContext())
                Grid.DataSource = db.MediaFileConfigModel.Get().Where(m => m.DataCode == DataCode && m.DataCategory == DataCategory).ToList();
        }
    }

    public class UCClientHistoryInFoView : UCGridViewBase
    {
        public ClientInFo ClientInFo { get; set; }
    }
}

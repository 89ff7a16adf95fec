// The client editor window the client list hands itself to (UCClientInFoManage.SetCacheManage) and the WeChat
// follower list opens for a follower (UCWeiXinClientInFoManage): the client editor panel on the client the
// parameter names (its code) or a new one made from it; a save reloads the list that opened it.
using System;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Manage.UC;
using CRM.Manage.UC.Module;
using CRM.Models;

namespace CRM.Manage
{
    public partial class ClientInFoAdvancedEdit : Form
    {
        /// <summary>The client list to reload after a save.</summary>
        public UCClientInFoManage CacheUCClientInFoManage { get; set; }

        private readonly UCClientInFoEdit clientEdit = new UCClientInFoEdit { Dock = DockStyle.Fill };
        private readonly Button saveButton = new Button { Text = "OK", Dock = DockStyle.Bottom };

        public ClientInFoAdvancedEdit(ClientInFoParam param)
        {
            Controls.Add(clientEdit);
            Controls.Add(saveButton);
            Width = 900;
            Height = 500;
            ClientInFo client = null;
            if (!string.IsNullOrEmpty(param?.ClientCode))
                using (var db = new SQLiteCRMDbContext())
                    client = db.ClientInFoModel.Get().FirstOrDefault(c => c.Code == param.ClientCode);
            clientEdit.CurrentClientInFoParam = param;
            clientEdit.CurrentClientInFo = client;
            clientEdit.CurrentOperationType = client == null ? DataOperationType.Create : DataOperationType.Update;
            Load += (s, e) => clientEdit.LoadData();
            saveButton.Click += (s, e) =>
            {
                if (!clientEdit.Save()) return;
                CacheUCClientInFoManage?.RefreshDataView();
                DialogResult = DialogResult.OK;
            };
        }
    }
}

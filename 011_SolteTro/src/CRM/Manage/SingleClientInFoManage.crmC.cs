// The single-client window the client lists open on the selected client (UCClientInFoManage.ShowSingleClient,
// UCClientInFoAdvancedManage.LoadClientInFoPage), written from their calls: the list's query (DefaultSql, a
// condition without WHERE), the clients the list already read, the row to open at and the number of rows; it
// shows one client at a time in the client editor and steps through the list's rows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Manage.UC.Module;
using CRM.Models;
using WeiXin.Models;

namespace CRM.Manage
{
    public partial class SingleClientInFoManage : Form
    {
        public string DefaultSql { get; set; }
        /// <summary>The row (from 1) of the list's query shown.</summary>
        public int RowIndex { get; set; } = 1;
        /// <summary>The clients the list read (each carries its RowIndex); rows not among them are read with DefaultSql.</summary>
        public List<ClientInFo> CacheClientInFos { get; set; }
        public PagingParam PagingParam { get; set; } = new PagingParam();
        public ClientInFo CurrentClientInFo { get; private set; }

        private readonly UCClientInFoEdit clientEdit = new UCClientInFoEdit { Dock = DockStyle.Fill, IsBrowse = true };
        private readonly Button previousButton = new Button { Text = "<", Dock = DockStyle.Left };
        private readonly Button nextButton = new Button { Text = ">", Dock = DockStyle.Right };

        public SingleClientInFoManage()
        {
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bar.Controls.Add(previousButton);
            bar.Controls.Add(nextButton);
            Controls.Add(clientEdit);
            Controls.Add(bar);
            Width = 900;
            Height = 500;
            previousButton.Click += (s, e) => { if (RowIndex > 1) { RowIndex--; LoadData(); } };
            nextButton.Click += (s, e) => { if (PagingParam.RowTotal <= 0 || RowIndex < PagingParam.RowTotal) { RowIndex++; LoadData(); } };
        }

        /// <summary>Shows the client of row RowIndex.</summary>
        public void LoadData()
        {
            var client = CacheClientInFos?.FirstOrDefault(c => c.RowIndex == RowIndex);
            if (client == null)
            {
                try
                {
                    using (var db = new SQLiteCRMDbContext())
                        client = db.ClientInFoModel.Get(string.IsNullOrEmpty(DefaultSql) ? "" : "WHERE " + DefaultSql, RowIndex - 1, 1).FirstOrDefault();
                }
                catch (Exception ex) { SolteTro.LR.DebugLogger.debug(ex.ToString()); }
            }
            CurrentClientInFo = client;
            previousButton.Enabled = RowIndex > 1;
            nextButton.Enabled = PagingParam.RowTotal <= 0 || RowIndex < PagingParam.RowTotal;
            if (client == null) return;
            Text = client.Name;
            clientEdit.CurrentClientInFo = client;
            clientEdit.CurrentOperationType = DataOperationType.View;
            clientEdit.LoadData();
        }
    }
}

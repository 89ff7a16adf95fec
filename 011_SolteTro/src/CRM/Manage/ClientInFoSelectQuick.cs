// The quick client search that the CRM's client list and the chat client open and no file holds, written from
// their calls: type part of a name, phone or QQ, and double-click a client to open its card.
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public class ClientInFoSelectQuick : Form
    {
        private readonly TextBox keyBox = new TextBox { Dock = DockStyle.Top };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public ClientInFoSelectQuick()
        {
            Controls.Add(grid);
            Controls.Add(keyBox);
            keyBox.TextChanged += (s, e) => Search(keyBox.Text.Trim());
            grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && grid.Rows[e.RowIndex].DataBoundItem is ClientInFo c)
                    Common.API.ShowClientInFo(new ClientInFoParam { ClientCode = c.Code, ClientName = c.Name });
            };
        }

        /// <summary>Lists the clients whose name, phone or QQ holds the text (all for an empty text).</summary>
        public void Search(string key)
        {
            using (var db = new SQLiteCRMDbContext())
                grid.DataSource = db.ClientInFoModel.Get().Where(c => key.Length == 0 || (c.Name ?? "").Contains(key)
                    || (c.Phone ?? "").Contains(key) || (c.QQ ?? "").Contains(key)).ToList();
        }
    }
}

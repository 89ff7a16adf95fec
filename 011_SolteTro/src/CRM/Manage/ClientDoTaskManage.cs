// The task window of the task list and the client card, written from what they set and call: it lists the task
// rows that its query (DefaultSql, a WHERE clause, with DefaultOrderBy) selects.
using System.Windows.Forms;
using CRM.Manage.DataManage;

namespace CRM.Manage
{
    public class ClientDoTaskManage : Form
    {
        public string DefaultSql;
        public string DefaultOrderBy;
        public UC.UCEditBase CacheUCTaskConfigManage;
        /// <summary>Set once the window has been closed.</summary>
        public bool IsClose;
        /// <summary>The row number (from 1) of the task to select after a load.</summary>
        public int TaskIndex;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public ClientDoTaskManage()
        {
            Controls.Add(grid);
            FormClosed += (s, e) => IsClose = true;
        }

        public void InitData() => LoadData();

        public void LoadData()
        {
            string where = string.IsNullOrEmpty(DefaultSql) ? string.Empty : " where " + DefaultSql;
            string order = string.IsNullOrEmpty(DefaultOrderBy) ? string.Empty : " order by " + DefaultOrderBy;
            using (var db = new SQLiteCRMDbContext())
                grid.DataSource = db.TaskConfigModel.Get("select * from [TaskConfig]" + where + order);
            if (TaskIndex > 0 && TaskIndex <= grid.Rows.Count) grid.CurrentCell = grid.Rows[TaskIndex - 1].Cells[0];
        }
    }
}

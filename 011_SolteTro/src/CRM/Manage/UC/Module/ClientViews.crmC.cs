// Members of the client card's child panels that the client list (UCClientInFoManage) sets and calls: the
// read-only flag under the name the list sets it, the attachment key, the task filter, and the history panel under the name the client card uses (HistoryInFo).
namespace CRM.Manage.UC.Module
{
    public partial class UCClientTaskInFoView
    {
        /// <summary>The condition the list hands the panel for the client's tasks.</summary>
        public string Filter { get; private set; }

        public void SetFilter(string filter) => Filter = filter;
    }

    public partial class UCExtendItemInFoView
    {
        public bool IsOnlyCanView { get => IsReadOnly; set => IsReadOnly = value; }
    }

    public partial class UCAppendixManageView
    {
        public bool IsOnlyCanView { get => IsReadOnly; set => IsReadOnly = value; }
        public string DataKey { get => DataCode; set => DataCode = value; }
    }

    public partial class UCContactInFoView
    {
        public bool IsOnlyCanView { get => IsReadOnly; set => IsReadOnly = value; }
    }

    public partial class UCClientHistoryInFoView
    {
        /// <summary>The condition the list hands the panel for the client's chat history.</summary>
        public string Filter { get; private set; }

        public void LoadClientHistory(string filter)
        {
            Filter = filter;
            RefreshDataView();
        }

        /// <summary>Empties the list before the client's history is read.</summary>
        public void InitDataInitializer() => Grid.DataSource = null;

        public void LoadData() => RefreshDataView();
    }
}

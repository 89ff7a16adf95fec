using CRM.Manage.UC.Module;

namespace CRM.Manage.UC.Module
{
    partial class UCContactInFoView
    {
    }
}

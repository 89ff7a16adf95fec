using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CRM;
using CRM.Common;
using CRM.Manage;
using CRM.Manage.DataManage;
using CRM.Models;
using Xunit;

// The CRM's task window and client sharing, on a CRM store of the test's own.
public class crmBTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void NewStore() => SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");

    static void Store(CRMEntityBase item)
    {
        using (var db = new SQLiteCRMDbContext())
        {
            if (item is TaskConfig t) db.TaskConfigModel.Add(t);
            else if (item is ClientInFo c) db.ClientInFoModel.Add(c);
            else if (item is ClientAuthorizeInFo a) db.ClientAuthorizeInFoModel.Add(a);
            db.SaveChanges();
        }
    }

    // The client card's sharing dialog, opened as the card opens it (client set, stored users loaded): the users typed
    // one a line replace the stored ones on OK.
    [Fact]
    public void SharingDialogStoresTheClientsUsers()
    {
        NewStore();
        var client = new ClientInFo { ID = "c1", Name = "Ann" };
        Store(new ClientAuthorizeInFo { ID = "c1|op1", ClientID = "c1", UserID = "op1" });
        Store(new ClientAuthorizeInFo { ID = "c2|op1", ClientID = "c2", UserID = "op1" });
        using (var form = new ClientAuthorizeUserManage())
        {
            form.CurrentClientInFo = client;
            form.LoadClientLabel();
            form.Show();
            var list = Field<TextBox>(form, "userList");
            Assert.Equal(new[] { "op1" }, list.Lines);
            list.Lines = new[] { "op2", " op3 ", "op2", "" };
            form.Controls.OfType<Button>().Single().PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        using (var db = new SQLiteCRMDbContext())
        {
            var stored = db.ClientAuthorizeInFoModel.Get();
            Assert.Equal(new[] { "op2", "op3" }, stored.Where(a => a.ClientID == "c1").Select(a => a.UserID).OrderBy(u => u));
            Assert.Equal(new[] { "op1" }, stored.Where(a => a.ClientID == "c2").Select(a => a.UserID));
        }
    }
}

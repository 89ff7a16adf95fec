// The two dialogs the client editor opens and no file holds, written from what it calls (CurrentClientInFo,
// LoadClientLabel, ShowDialog): the client's labels, and the users the client is shared with.
using System;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    /// <summary>Ticks the labels (from the label configuration) that the client carries; OK writes the change.</summary>
    public class ClientLabelInFoManage : Form
    {
        public ClientInFo CurrentClientInFo;
        private readonly CheckedListBox labelList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Title" };

        public ClientLabelInFoManage()
        {
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { SaveClientLabel(); DialogResult = DialogResult.OK; };
            Controls.Add(labelList);
            Controls.Add(ok);
        }

        public void LoadClientLabel()
        {
            labelList.Items.Clear();
            using (var db = new SQLiteCRMDbContext())
            {
                var own = db.ClientLabelInFoModel.Get().Where(l => l.ClientID == CurrentClientInFo?.ID).Select(l => l.LabelID).ToList();
                foreach (var config in db.ClientLabelConfigModel.Get().Where(c => !c.Status))
                    labelList.Items.Add(config, own.Contains(config.ID));
            }
        }

        private void SaveClientLabel()
        {
            using (var db = new SQLiteCRMDbContext())
            {
                var own = db.ClientLabelInFoModel.Get().Where(l => l.ClientID == CurrentClientInFo.ID).ToList();
                for (int i = 0; i < labelList.Items.Count; i++)
                {
                    var config = (ClientLabelConfig)labelList.Items[i];
                    var label = own.FirstOrDefault(l => l.LabelID == config.ID);
                    if (labelList.GetItemChecked(i) && label == null)
                        db.ClientLabelInFoModel.Add(new ClientLabelInFo { ID = Guid.NewGuid().ToString(), ClientID = CurrentClientInFo.ID, LabelID = config.ID,
                            Comment = config.Comment, CreateUserID = Global.UserID, CreateUserName = Global.UserName, CreateTime = DateTime.Now });
                    else if (!labelList.GetItemChecked(i) && label != null)
                        db.ClientLabelInFoModel.Remove(label);
                }
                db.SaveChanges();
            }
        }
    }

    /// <summary>The users (one ID a line) the client is shared with; OK writes the list.</summary>
    public class ClientAuthorizeUserManage : Form
    {
        public ClientInFo CurrentClientInFo;
        private readonly TextBox userList = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public ClientAuthorizeUserManage()
        {
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { SaveUsers(); DialogResult = DialogResult.OK; };
            Controls.Add(userList);
            Controls.Add(ok);
        }

        public void LoadClientLabel()
        {
            using (var db = new SQLiteCRMDbContext())
                userList.Lines = db.ClientAuthorizeInFoModel.Get().Where(a => a.ClientID == CurrentClientInFo?.ID).Select(a => a.UserID).ToArray();
        }

        private void SaveUsers()
        {
            using (var db = new SQLiteCRMDbContext())
            {
                foreach (var old in db.ClientAuthorizeInFoModel.Get().Where(a => a.ClientID == CurrentClientInFo.ID)) db.ClientAuthorizeInFoModel.Remove(old);
                foreach (var user in userList.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct())
                    db.ClientAuthorizeInFoModel.Add(new ClientAuthorizeInFo { ID = CurrentClientInFo.ID + "|" + user, ClientID = CurrentClientInFo.ID, UserID = user });
                db.SaveChanges();
            }
        }
    }
}

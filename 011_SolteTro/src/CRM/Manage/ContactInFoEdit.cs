// The contact editor the client card's contact list opens and no file holds, written from its call
// (client ID, client name, the contact or null for a new one; OK when saved).
using System;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage
{
    public class ContactInFoEdit : Form
    {
        private readonly ContactInFo contact;
        private readonly TextBox name = new TextBox(), phone = new TextBox(), email = new TextBox(), qq = new TextBox(),
            weiXin = new TextBox(), comment = new TextBox();

        public ContactInFoEdit(string clientId, string clientName, ContactInFo contact)
        {
            this.contact = contact ?? new ContactInFo { ID = Guid.NewGuid().ToString(), ClientID = clientId };
            this.contact.ClientName = clientName;
            Text = clientName;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            Add(table, "Name", name, this.contact.Name);
            Add(table, "Phone", phone, this.contact.Phone);
            Add(table, "Email", email, this.contact.Email);
            Add(table, "QQ", qq, this.contact.QQ);
            Add(table, "WeiXin", weiXin, this.contact.WeiXin);
            Add(table, "Comment", comment, this.contact.Comment);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Save();
            Controls.Add(table);
            Controls.Add(ok);
        }

        private static void Add(TableLayoutPanel table, string caption, TextBox box, string value)
        {
            box.Text = value;
            box.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = caption, AutoSize = true });
            table.Controls.Add(box);
        }

        /// <summary>A contact needs a name; it is written with TokenTime 0 so the sync sends it.</summary>
        private void Save()
        {
            if (name.Text.Trim().Length == 0) { name.Focus(); return; }
            contact.Name = name.Text.Trim();
            contact.Phone = phone.Text.Trim();
            contact.Email = email.Text.Trim();
            contact.QQ = qq.Text.Trim();
            contact.WeiXin = weiXin.Text.Trim();
            contact.Comment = comment.Text.Trim();
            contact.TokenTime = 0;
            using (var db = new SQLiteCRMDbContext())
            {
                db.ContactInFoModel.Update(contact);
                db.SaveChanges();
            }
            DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The operator manager MainFrm.29 opens (SetOperatorFrm) and the rights dialog it opens (PermissionFrm).
public class operatorsTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Own).Invoke(o, args);

    // Opening loads the operators from the server (a gzipped dataset marked by the XML header) into the tree; editing
    // one with a new password stores it in its row encrypted with the site id, as the sign-in encrypts it.
    [Fact]
    public void OperatorsLoadIntoTheTreeAndAnEditStoresTheNewPassword()
    {
        var sent = new OperatorsDS_Ext();
        sent.Operators.Rows.Add("bob", "bob", "0"); // name, UID, STATUS
        sent.Operators.Rows.Add("ann", "ann", "2");
        var xml = new MemoryStream();
        using (var gz = new GZipStream(xml, CompressionMode.Compress, true)) sent.WriteXml(gz);
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.serverurl = url.TrimEnd('/'); // the dialog adds "/Base/..."
        PublicData.siteid = "site0001";
        Settings.Default.lng = "";
        var server = new System.Threading.Thread(() =>
        {
            try
            {
                var ctx = listener.GetContext();
                ctx.Response.Headers.Add("XML", "0.5");
                ctx.Response.OutputStream.Write(xml.ToArray(), 0, (int)xml.Length);
                ctx.Response.Close();
            }
            catch (Exception) { } // stopped before a request came
        }) { IsBackground = true };
        server.Start();
        EventHandler answer = (s, e) =>
        {
            foreach (OperatorEdit edit in Application.OpenForms.OfType<OperatorEdit>().ToList())
            {
                Field<TextBox>(edit, "textBox2").Text = Field<TextBox>(edit, "textBox3").Text = "Pw-2026x";
                Field<Button>(edit, "button2").PerformClick();
            }
        };
        try
        {
            using (var f = new SetOperatorFrm())
            {
                f.Show();
                var worker = Field<BackgroundWorker>(f, "loadWorker");
                for (var t = DateTime.Now; (worker.IsBusy || Field<TreeView>(f, "tvOList").Nodes.Count == 0) && DateTime.Now - t < TimeSpan.FromSeconds(10);) Application.DoEvents();
                TreeView tree = Field<TreeView>(f, "tvOList");
                Assert.Equal(new[] { "ann", "bob" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.NotEqual("", tree.Nodes[0].ToolTipText); // ann's status has bit 2
                Assert.Equal("", tree.Nodes[1].ToolTipText);

                tree.SelectedNode = tree.Nodes[1];
                Application.Idle += answer;
                Call(f, "OnEditOperatorClick", f, EventArgs.Empty);
                DataRow bob = Field<OperatorsDS_Ext>(f, "operatorsDS1").Operators.Rows.Find("bob");
                Assert.Equal(SolteTro.Public.jiami.Encrypt("Pw-2026x", "site0001"), bob["fsLoginPassword"]);
                Assert.Equal(DataRowState.Modified, bob.RowState);
                bob.Table.DataSet.AcceptChanges(); // no unsaved-changes prompt on closing
            }
        }
        finally
        {
            Application.Idle -= answer;
            listener.Stop();
        }
    }

    // The wizard applies a role template to the checked operator (its rights ticked from the template's mask, the
    // level item ticked at the last level) and the save writes them into the operator's row and closes with OK;
    // another operator keeps the administrator right.
    [Fact]
    public void PermissionDialogSavesTheRoleRightsOfTheCheckedOperator()
    {
        Settings.Default.loginname = "ann";
        using (var manager = new SetOperatorFrm())
        {
            var operators = Field<OperatorsDS_Ext>(manager, "operatorsDS1").Operators;
            Func<int, string> name = id => (string)typeof(PermissionFrm).GetMethod("GetResourceString", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { id });
            var functions = new Hashtable { { "1.chat", SetOperatorFrm.operatorkind.k1 }, { "2.history", SetOperatorFrm.operatorkind.k5 } };
            var entries = new Hashtable { { name(272314) + PublicData.CurrentUser.UserCode, "clerk,16|" } }; // the role templates
            using (var f = new PermissionFrm(manager, functions, entries))
            {
                string level = name(179864);
                operators.Columns.Add(level); // the level column the server's rows carry (its name is a hidden string)
                operators.Rows.Add("ann", "ann", "2"); // name, UID, STATUS
                operators.Rows.Add("bob", "bob", "1");
                operators.Rows.Find("bob")[level] = "5";
                Call(f, "UpdateButtonStates");
                var list = Field<CheckedListBox>(f, "OperatorList");
                list.SetItemChecked(list.Items.IndexOf("bob"), true);
                Field<TabControl>(f, "MainTabs").SelectedIndex = 1;
                Field<CheckBox>(f, "ActiveCheckBox").Checked = true;
                Assert.Equal("clerk", Field<ListBox>(f, "RoleList").SelectedItem);
                Call(f, "HandleSaveClick", f, EventArgs.Empty); // next: the template's rights
                var rights = Field<CheckedListBox>(f, "SelectionList");
                Assert.Equal(new object[] { "2.history", "3." }, rights.CheckedItems.Cast<object>().ToArray());
                Call(f, "OnSaveClicked", f, EventArgs.Empty); // the save button's click

                DataRow bob = operators.Rows.Find("bob");
                Assert.Equal("16", bob["STATUS"]);
                Assert.Equal("10", bob[level]);
                Assert.Equal("2", operators.Rows.Find("ann")["STATUS"]);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.True(f.RolesChanged);
            }
        }
    }
}

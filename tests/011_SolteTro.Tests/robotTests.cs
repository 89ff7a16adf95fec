using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Properties;
using SolteTro.LR.Reserve;
using SolteTro.LR.Robot;
using Xunit;

// The keyword robot (KeyWordFrm, which MainFrm's menu opens, and its dialogs) and the reservation dialogs (robot area).
public class robotTests
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    static T Member<T>(object o, Func<Type, T> find) where T : class
    {
        for (Type t = o.GetType(); ; t = t.BaseType) if (find(t) is T m) return m;
    }
    static object Field(object o, string name) => Member(o, t => t.GetField(name, Any)).GetValue(o);
    static object Call(object o, string name, params object[] args) => Member(o, t => t.GetMethod(name, Any)).Invoke(o, args);

    // MainFrm opens KeyWordFrm; its Load puts the paging links on the link strip, and the column chooser keeps the
    // checked columns, which are then the only ones the grid shows.
    [Fact]
    public void KeyWordWindowOpensAndShowsTheColumnsChosen()
    {
        string oldHead = Settings.Default.keywordshead, oldSite = Settings.Default.websiteid;
        Settings.Default.websiteid = "tst" + new Random().Next(10000000, 99999999);
        using (KeyWordFrm form = new KeyWordFrm())
        {
            form.Show();
            Assert.Equal(5, ((ToolStrip)Field(form, "linkToolStrip")).Items.OfType<ToolStripLinkLabel>().Count());
            DataGridView grid = (DataGridView)Field(form, "resultsGrid");
            string[] names = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName).ToArray();
            using (Frm_KeywordsHeadSetting heads = new Frm_KeywordsHeadSetting(names, names))
            {
                CheckedListBox list = heads.Controls.OfType<CheckedListBox>().Single();
                for (int i = 0; i < names.Length; i++) list.SetItemChecked(i, names[i] == "FKEYWORD" || names[i] == "FCOMMENT");
                Call(heads.Controls.OfType<Button>().Single(), "OnClick", EventArgs.Empty);
                Assert.Equal(DialogResult.OK, heads.DialogResult);
            }
            Call(form, "ApplyColumnSettings");
            Assert.Equal(new[] { "FKEYWORD", "FCOMMENT" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.DataPropertyName));
        }
        System.IO.Directory.Delete(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, Settings.Default.websiteid), true);
        Settings.Default.keywordshead = oldHead;
        Settings.Default.websiteid = oldSite;
    }

    // The keyword edit dialog writes the menu text, codes (full-width separators made ',') and kind into the row.
    [Fact]
    public void KeyWordEditDialogWritesTheEntryIntoTheRow()
    {
        PublicData.Instance.LngTb = new DataTable();
        PublicData.Instance.LngTb.Columns.Add("LngID");
        PublicData.Instance.LngTb.Columns.Add("LngName");
        PublicData.Instance.LngTb.Rows.Add(Settings.Default.lng, "lng");
        DataTable words = new DataTable();
        foreach (string c in new[] { "MenuStr", "Code", "Str", "UpdateTime", "CreateTime", "SortNo", "Lng", "KindID" }) words.Columns.Add(c);
        DataRow row = words.NewRow();
        row["KindID"] = "7"; row["SortNo"] = 0;
        using (KeyWordEditFrm form = new KeyWordEditFrm(0, new ArrayList { "7|Hours|" + Settings.Default.lng + "|1" }))
        {
            form.DR = row;
            ((TextBox)Field(form, "tb_MenuStr")).Text = "Opening hours";
            ((TextBox)Field(form, "tb_Code")).Text = "hours；time";
            Call(form, "TBCode_Validated", form, EventArgs.Empty);
            Field(form, "htb_Str").GetType().GetProperty("Html").SetValue(Field(form, "htb_Str"), "9 to 5");
            Call(form, "btnOK_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        Assert.Equal("hours,time", row["Code"]);
        Assert.Equal("7", row["KindID"].ToString());
    }

    // The reservation search dialog shows the criteria it is given and hands back what the user set.
    [Fact]
    public void ReservationSearchDialogReturnsTheCriteria()
    {
        using (frmAdvSearch form = new frmAdvSearch { AdvSearch = new SearchData { department = "Eye", age = 30, status = -1 } })
        {
            form.Show();
            Assert.Equal("30", ((TextBox)Field(form, "ageTextBox")).Text);
            ((TextBox)Field(form, "nameTextBox")).Text = " Li ";
            ((TextBox)Field(form, "ageTextBox")).Text = "";
            Call(form, "findButton_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Li", form.AdvSearch.name);
            Assert.Equal(-1, form.AdvSearch.age);
            Assert.Equal("Eye", form.AdvSearch.department);
        }
    }
    // The disease list is read from the reservation server (yuyue_server, LRSendData.asmx): zipped lines
    // "Tnum DiseaseName HasDisease", URL-encoded, with the sendSuccess header.
    [Fact]
    public void DiseaseDialogLoadsTheListFromTheReservationServer()
    {
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        System.Net.HttpListener server = new System.Net.HttpListener();
        server.Prefixes.Add("http://localhost:" + port + "/");
        server.Start();
        string asked = null;
        server.BeginGetContext(ar =>
        {
            System.Net.HttpListenerContext ctx = server.EndGetContext(ar);
            asked = ctx.Request.Url.AbsolutePath;
            byte[] body = SolteTro.ZipClass.CompressString("3 Flu%20A true\r\n");
            ctx.Response.Headers["sendSuccess"] = "true";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }, null);
        PublicData.Instance.yuyue_server = "http://localhost:" + port + "/";
        using (frmDisease form = new frmDisease())
        {
            form.Show();
            DataTable diseases = ((DSReserve)Field(form, "DSReserve1")).Disease;
            for (DateTime end = DateTime.Now.AddSeconds(15); diseases.Rows.Count == 0 && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.Equal("/LRSendData.asmx", asked);
            Assert.Equal(new object[] { 3, "Flu A", true }, diseases.Rows[0].ItemArray);
        }
        server.Stop();
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// The marketing dialogs the main window opens, run as MainFrm opens them.
public class marketing_DialogTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

    // MainFrm.46: the shop's products are listed, searched by name, picked in the check column, and on OK the
    // picked ones come back as the result MainFrm sends.
    [Fact]
    public void BaiduNMDataSearchesPicksAndReturnsProducts()
    {
        using (var f = new BaiduNMDataFrm())
        {
            var products = Field<List<BaiduNM_ProductData>>(f, "ProductSource");
            products.Add(new BaiduNM_ProductData { dataID = "1", goodsId = "g1", goodsName = "Apple peel" });
            products.Add(new BaiduNM_ProductData { dataID = "2", goodsId = "g2", goodsName = "Tooth care" });
            f.Show();
            var grid = Field<DataGridView>(f, "ResultsGrid");
            Assert.Equal(2, grid.Rows.Count);
            Field<TextBox>(f, "queryTextBox").Text = "tooth";
            Field<Button>(f, "SearchButton").PerformClick();
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("2", Convert.ToString(grid.Rows[0].Cells[1].Value));
            f.GetType().GetMethod("OnResultsCellClick", Any).Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
            Field<Button>(f, "LoadButton").PerformClick();
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("product", f.ResultType);
            Assert.Equal("g2", Assert.Single(f.ResultProductData).goodsId);
        }
    }

    // The query dialogs hand back a Select expression: the text is matched literally (quotes and wildcards kept),
    // the chosen item narrows it further.
    [Fact]
    public void BaiduNMQueryMatchesTextLiterallyAndNarrowsByItem()
    {
        var table = CheckData.ListToDataTable(new List<BaiduNM_DiaryBookData> {
            new BaiduNM_DiaryBookData { dataID = "1", diaryBookId = "it's 50%", itemNames = "nose" },
            new BaiduNM_DiaryBookData { dataID = "2", diaryBookId = "it's 50%", itemNames = "eyes" },
            new BaiduNM_DiaryBookData { dataID = "3", diaryBookId = "its 500", itemNames = "nose" } });
        using (var q = new BaiduNMAnLiQuery())
        {
            q.ListItemTypeInfo = new List<BaiduNM_ItemInfoData> { new BaiduNM_ItemInfoData { itemName = "nose" } };
            q.Show();
            ((TextBox)q.Controls[1]).Text = "'s 50%";
            Assert.Equal(2, table.Select(q.GroupText).Length);
            ((ComboBox)q.Controls[3]).SelectedIndex = 1;
            Assert.Equal("1", Assert.Single(table.Select(q.GroupText))["dataID"]);
        }
    }

    // MainFrm.30: the code window opens on its code tab; the auto-invite box shows its settings link, and removing
    // a chat text link drops it from the list and the table and selects the last one left.
    [Fact]
    public void MakeCodeTogglesAutoInviteAndRemovesTextLinks()
    {
        using (var f = new MakeCodeFrm())
        {
            f.Show();
            Field<CheckBox>(f, "autoInviteCheckBox").Checked = true;
            Assert.True(Field<LinkLabel>(f, "autoInviteLink").Visible);
            var table = Field<System.Collections.Hashtable>(f, "TextTb");
            var list = Field<ComboBox>(f, "chatTextLinkComboBox");
            foreach (string name in new[] { "a", "b", "c" }) { table.Add(name, new string[5]); list.Items.Add(name); }
            list.SelectedIndex = 1;
            f.GetType().GetMethod("RemoveChatTextLink", Any).Invoke(f, new object[] { null, null });
            Assert.False(table.ContainsKey("b"));
            Assert.Equal(new object[] { "a", "c" }, list.Items.Cast<object>().ToArray());
            Assert.Equal("c", list.Text);
        }
    }

    // MainFrm.32: the multi-site window loads the account's sites from the server (gzip lines of URL-encoded fields,
    // status 1 in the err_status header) into its grid.
    [Fact]
    public void MultipleSitesLoadsTheAccountSites()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.serverurl = url;
        try
        {
            using (var f = new MultipleSitesSettingFrm())
            {
                f.Show();
                var ctx = listener.GetContext();
                Assert.Contains("cmd=get_multiple_sites", ctx.Request.RawUrl);
                ctx.Response.Headers["err_status"] = "1";
                using (var gz = new System.IO.Compression.GZipStream(ctx.Response.OutputStream, System.IO.Compression.CompressionMode.Compress))
                {
                    byte[] line = System.Text.Encoding.UTF8.GetBytes("7 Site+A a.com 0 closed top bottom login c bg\r\nshort line\r\n");
                    gz.Write(line, 0, line.Length);
                }
                ctx.Response.Close();
                var table = f.ds_MultipleSitesSetting1.DataTable1;
                for (var until = DateTime.Now.AddSeconds(10); table.Rows.Count == 0 && DateTime.Now < until; ) Application.DoEvents();
                Assert.Equal("Site A", Assert.Single(table.Rows.Cast<DataRow>())["Website"]);
                Assert.Equal(7, table.FindByid(7)["SiteID"]);
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    // RecordsSqlite.21: the phone-record range stays within one month and never ends before it starts.
    [Fact]
    public void DelPhoneNumKeepsTheRangeInOneMonth()
    {
        using (var f = new frmDelPhoneNum())
        {
            var from = Field<DateTimePicker>(f, "DTPThe");
            var to = Field<DateTimePicker>(f, "dx");
            from.Value = new DateTime(2020, 3, 5);
            Assert.Equal(new DateTime(2020, 3, 5, 23, 59, 59), to.Value);
            to.Value = new DateTime(2020, 3, 1, 8, 0, 0);
            Assert.Equal(to.Value, from.Value);
        }
    }

    // The deletion posts the zipped request (site, account, range, operator) to the server and reads its answer.
    [Fact]
    public void DelPhoneNumPostsTheRangeToTheServer()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.serverurl = url.TrimEnd('/');
        try
        {
            using (var f = new frmDelPhoneNum())
            {
                var worker = Field<System.ComponentModel.BackgroundWorker>(f, "backgroundWorker1");
                worker.RunWorkerCompleted -= (System.ComponentModel.RunWorkerCompletedEventHandler)Delegate.CreateDelegate(typeof(System.ComponentModel.RunWorkerCompletedEventHandler), f, "backgroundWorker1_RunWorkerCompleted");
                object result = null;
                worker.RunWorkerCompleted += (o, e) => result = e.Result;
                f.GetType().GetField("hd", Any).SetValue(f, "DelPhoneNum");
                worker.RunWorkerAsync(new object[] { DateTime.Today, DateTime.Now });
                var ctx = listener.GetContext();
                string body = new System.IO.StreamReader(ctx.Request.InputStream, System.Text.Encoding.GetEncoding("iso-8859-1")).ReadToEnd();
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("success");
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
                for (var until = DateTime.Now.AddSeconds(10); result == null && DateTime.Now < until; ) Application.DoEvents();
                Assert.StartsWith("/PhoneOrderWS/receiveVoice.aspx?siteid=", ctx.Request.RawUrl);
                Assert.Contains("name=\"submitdata\"", body);
                Assert.Equal(new[] { "success", "success" }, (string[])result);
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    // RecordsSqlite.21: the appeal window loads the related projects (zipped lines "sn name") into its list.
    [Fact]
    public void ShenSuLoadsTheProjects()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.brilador_server = url;
        try
        {
            using (var f = new frmWELDELIAShenSu())
            {
                f.Show();
                var ctx = listener.GetContext();
                Assert.Equal("/upload_act.aspx", ctx.Request.RawUrl);
                var zipped = new System.IO.MemoryStream();
                using (var z = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(zipped))
                {
                    byte[] lines = System.Text.Encoding.UTF8.GetBytes("3 Nose+job\r\nbad\r\n5 Eyes\r\n");
                    z.Write(lines, 0, lines.Length);
                }
                byte[] body = zipped.ToArray();
                ctx.Response.Headers["result"] = "OK";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                var list = Field<ComboBox>(f, "cmbProject");
                for (var until = DateTime.Now.AddSeconds(10); list.Items.Count == 0 && DateTime.Now < until; ) Application.DoEvents();
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("Nose job", list.Text);
                Assert.Equal("3", list.SelectedValue);
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    // ContactsFrm.6: the mail goes from the chosen sender account over SMTP to the recipients, CC and BCC boxes.
    [Fact]
    public void SendEmailSendsOverSmtp()
    {
        var smtp = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        smtp.Start();
        var said = new System.Text.StringBuilder();
        var server = System.Threading.Tasks.Task.Run(() =>
        {
            using (var client = smtp.AcceptTcpClient())
            using (var reader = new System.IO.StreamReader(client.GetStream()))
            using (var writer = new System.IO.StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 test");
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    said.AppendLine(line);
                    if (line == "DATA") { writer.WriteLine("354 go"); while ((line = reader.ReadLine()) != ".") said.AppendLine(line); }
                    writer.WriteLine(line.StartsWith("QUIT") ? "221 bye" : "250 ok");
                    if (line.StartsWith("QUIT")) break;
                }
            }
        });
        try
        {
            using (var f = new SendEmailFrm())
            {
                f.Show();
                Field<ComboBox>(f, "cmbSendMail").Text = "me@example.com";
                Field<TextBox>(f, "textBox1").Text = "localhost";
                Field<TextBox>(f, "textBox7").Text = ((System.Net.IPEndPoint)smtp.LocalEndpoint).Port.ToString();
                Field<TextBox>(f, "textBox3").Text = "Hello";
                Field<ComboBox>(f, "comboBox2").Text = "you@example.com;other@example.com";
                Field<ComboBox>(f, "RecipientCombo").Text = "cc@example.com";
                Field<Button>(f, "SendButton").PerformClick();
                for (var until = DateTime.Now.AddSeconds(15); f.DialogResult != DialogResult.OK && DateTime.Now < until; ) Application.DoEvents();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            server.Wait(5000);
            string log = said.ToString();
            Assert.Contains("MAIL FROM:<me@example.com>", log);
            Assert.Contains("RCPT TO:<other@example.com>", log);
            Assert.Contains("RCPT TO:<cc@example.com>", log);
            Assert.Contains("Subject: Hello", log);
        }
        finally
        {
            smtp.Stop();
        }
    }
}

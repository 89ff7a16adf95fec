using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// The consume-keyword dialog MainFrm.32 opens, run against a local server standing for the settings URL.
public class contacts_DialogTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    static string Serve(System.Net.HttpListener listener, string reply)
    {
        var ctx = listener.GetContext();
        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(reply);
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
        return body;
    }

    // Opening loads the keyword condition into the list (one row a keyword); a save posts the changed condition and
    // then counts as saved.
    [Fact]
    public void ConsumeKeywordsLoadIntoTheListAndSaveOnlyTheChange()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.serverurl = url;
        PublicData.Instance.sn = "sn1";
        try
        {
            using (var f = new ConsumeKeyWordFrm())
            {
                f.Show();
                int done = 0;
                Field<BackgroundWorker>(f, "BackgroundLoader").RunWorkerCompleted += (s, e) => done++;
                string first = Serve(listener, "condition 2|abc 0|de\nother 1");
                while (done == 0) Application.DoEvents();
                Assert.Contains("sn1", first);
                DataTable list = Field<SolteTro.LR.DS.ConsumeKeyWordDS>(f, "KeywordDataSet").Tables["List"];
                Assert.Equal(new[] { "2|abc", "0|de" }, new[] { list.Rows[0]["KeyWord"], list.Rows[1]["KeyWord"] });
                Assert.True(Field<Button>(f, "FourthButton").Enabled);

                Field<Hashtable>(f, "SourceTable")["condition"] = "2|abc";
                Field<Button>(f, "FourthButton").PerformClick();
                string save = Serve(listener, "");
                while (done == 1) Application.DoEvents();
                Assert.Contains("2|abc", save);
                Assert.Equal("2|abc", Field<Hashtable>(f, "TargetTable")["condition"]);
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    // Opening the contact-info settings (as MainFrm.36 does) asks the server for the operator list: the signed-in
    // operator is posted and names the request with the site; a cancelled load leaves the dialog as it was.
    [Fact]
    public void ContactSettingsAskTheServerForTheOperatorListOnOpen()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.serverurl = url;
        PublicData.loginuser = "op7";
        PublicData.siteid = "site9";
        string request = null;
        var reply = new System.Threading.ManualResetEvent(false);
        var server = new System.Threading.Thread(() =>
        {
            var ctx = listener.GetContext();
            request = ctx.Request.RawUrl + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd();
            reply.WaitOne();
            ctx.Response.Close();
        });
        server.Start();
        try
        {
            using (var f = new SetContactFrm())
            {
                f.Show();
                Assert.False(f.Enabled);
                var worker = Field<BackgroundWorker>(f, "LoadWorker");
                for (var t = DateTime.Now; request == null && DateTime.Now - t < TimeSpan.FromSeconds(10);) Application.DoEvents();
                Assert.NotNull(request);
                worker.CancelAsync();
                reply.Set();
                while (worker.IsBusy) Application.DoEvents();
                Assert.Contains("op7", request.Substring(request.IndexOf(' ')));
                Assert.Contains("op7", request.Substring(0, request.IndexOf(' ')));
                Assert.Contains("site9", request);
                Assert.False(f.Enabled);
            }
        }
        finally
        {
            reply.Set();
            listener.Stop();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CRM;
using CRM.Manage;
using CRM.Models;
using Newtonsoft.Json;
using Xunit;

// The CRM's advanced settings, main window, own task list and task editor, on a CRM store and server of the test's own.
public class crmATests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void Invoke(object o, string name, params object[] args) => o.GetType().GetMethod(name, Own).Invoke(o, args);

    static void PumpUntil(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
    }

    // The advanced settings' save posts the site's settings to the CRM server's recovery address (token and site in
    // it): recovery on, its days as typed (trimmed), sharing on, each under its setting's number. (The server's
    // operator list and the saved settings it reads on load are at hidden addresses: the load reports a failure.)
    [Fact]
    public void AdvancedSettingsSavePostsTheSettings()
    {
        int port = new Random().Next(20000, 60000);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        string posted = null, query = null;
        var server = new Thread(() =>
        {
            var ctx = listener.GetContext();
            query = ctx.Request.Url.Query;
            posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            byte[] body = Encoding.UTF8.GetBytes("saved");
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }) { IsBackground = true };
        server.Start();
        Global.CRMToken = "tok";
        Global.SiteId = "site1";
        Global.RecoveryUserInfoUrl = "http://localhost:" + port + "/recovery?token={0}&site={1}";
        using (ErrorBoxes.StartTimer())
        using (var form = new AdvancedSetting())
        {
            form.Show();
            var worker = Field<System.ComponentModel.BackgroundWorker>(form, "loadWorker");
            PumpUntil(() => !worker.IsBusy);
            Field<CheckBox>(form, "openRecoveryCheckBox").Checked = true;
            Field<TextBox>(form, "recoveryTimeTextBox").Text = " 30 ";
            Field<CheckBox>(form, "otherOptionCheckBox").Checked = true;
            Invoke(form, "OnSaveClick", null, EventArgs.Empty);
            PumpUntil(() => posted != null);
            listener.Stop();
        }
        Assert.Equal("?token=tok&site=site1", query);
        var settings = new JsonSerializer().Deserialize<List<SysConfig>>(new JsonTextReader(new StringReader(posted)) { SupportMultipleContent = true });
        Assert.Equal("1", settings.Single(s => s.Name == ((int)ConfigType.openfunction).ToString()).Value);
        Assert.Equal("30", settings.Single(s => s.Name == ((int)ConfigType.recovertime).ToString()).Value);
        Assert.Equal("1", settings.Single(s => s.Name == ((int)ConfigType.OpenShare).ToString()).Value);
    }
}

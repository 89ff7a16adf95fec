using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// LR/Dialog jobs that no other test runs, each opened as the built program opens it.
public class aud24Tests
{
    static string Unpack(byte[] body)
    {
        string text = Encoding.GetEncoding(28591).GetString(body);
        int start = text.IndexOf("filename=\"systemconfig\"");
        start = text.IndexOf("\r\n\r\n", start) + 4;
        int end = text.LastIndexOf("\r\n--");
        using (var gz = new GZipStream(new MemoryStream(body, start, end - start), CompressionMode.Decompress))
        using (var ms = new MemoryStream())
        {
            gz.CopyTo(ms);
            ms.Position = 2; // the zlib header the site line is packed under
            using (var inflate = new DeflateStream(ms, CompressionMode.Decompress))
            using (var reader = new StreamReader(inflate))
                return reader.ReadToEnd();
        }
    }

    // MainFrm.32 (multi-site settings): a loaded site is edited in the site editor, and the edit goes to the server as
    // the zipped site line, the new website first and the site's id last.
    [Fact]
    public void EditedSiteIsPostedWithItsId()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        PublicData.Instance.serverurl = url;
        var timer = ErrorBoxes.StartTimer();
        EventHandler fill = (s, e) =>
        {
            Form edit = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Edit Site" && f.Visible);
            if (edit == null) return;
            var controls = edit.Controls.Cast<Control>().ToList();
            controls[controls.FindIndex(c => c is Label && c.Text == "Website") + 1].Text = "Site B";
            controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
        };
        try
        {
            using (var f = new MultipleSitesSettingFrm())
            {
                f.Show();
                var ctx = listener.GetContext();
                ctx.Response.Headers["err_status"] = "1";
                using (var gz = new GZipStream(ctx.Response.OutputStream, CompressionMode.Compress))
                {
                    byte[] line = Encoding.UTF8.GetBytes("7 Site+A a.com 0 closed top bottom login c bg\r\n");
                    gz.Write(line, 0, line.Length);
                }
                ctx.Response.Close();
                var edit = (ToolStripButton)f.GetType().GetField("btnEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                for (var until = DateTime.Now.AddSeconds(10); !edit.Enabled && DateTime.Now < until; ) Application.DoEvents();

                Application.Idle += fill;
                edit.PerformClick();
                Application.Idle -= fill;

                ctx = listener.GetContext();
                Assert.Contains("cmd=edit_through_zip", ctx.Request.RawUrl);
                byte[] body;
                using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
                Assert.Equal("Site+B a.com 0 closed top bottom login c bg 7", Unpack(body).Trim());
                int boxes = ErrorBoxes.Boxes;
                ctx.Response.Headers["err_status"] = "1";
                ctx.Response.Close();
                // The save's worker tells its result in a message box: wait for it here, not in a later test.
                for (var until = DateTime.Now.AddSeconds(10); ErrorBoxes.Boxes == boxes && DateTime.Now < until; ) Application.DoEvents();
                Assert.Equal("Site B", f.ds_MultipleSitesSetting1.DataTable1.FindByid(7)["Website"]);
            }
        }
        finally
        {
            Application.Idle -= fill;
            timer.Stop();
            listener.Stop();
        }
    }
}

using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The visitor, sound, notice, classification and call dialogs the main window opens, run as MainFrm opens them.
public class dlgB_DialogTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    static string NewSiteFolder()
    {
        Settings.Default.websiteid = "dlgB" + Guid.NewGuid().ToString("N").Substring(0, 8);
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, Settings.Default.websiteid);
    }

    // MainFrm.25: on OK the chat filter (minutes before, negative), the info list (combo index first) and the guest
    // filter kind are written to the settings and saved for the site.
    [Fact]
    public void GuestFilterSavesTheFiltersForTheSite()
    {
        string folder = NewSiteFolder();
        Settings.Default.GuestFilter_kind = 0;
        PublicData.Instance.IsAdmin = true;
        try
        {
            using (var f = new GuestFilterFrm())
            {
                f.Show();
                Field<CheckBox>(f, "chkChatFilter").Checked = true;
                Field<RadioButton>(f, "rdoMinuteBefore").Checked = true;
                Field<TextBox>(f, "txtMinuteBefore").Text = "15";
                Field<ComboBox>(f, "cmbInfos").SelectedIndex = 1;
                Field<TextBox>(f, "txtInfos").Text = "a,b";
                Field<CheckBox>(f, "chkGuestFilter").Checked = true;
                Field<RadioButton>(f, "rdoGuestKind1").Checked = true;
                Field<Button>(f, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            Assert.Equal(-15, Settings.Default.ChatlistFilterMinute);
            var infos = new string[Settings.Default.ChatlistFilter_infos.Count];
            Settings.Default.ChatlistFilter_infos.CopyTo(infos, 0);
            Assert.Equal(new[] { "1", "a", "b" }, infos);
            Assert.Equal(1, Settings.Default.GuestFilter_kind);
            Assert.True(File.Exists(Path.Combine(folder, "usersets.xml")));
        }
        finally
        {
            PublicData.Instance.IsAdmin = false;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    // MainFrm.27: edits go to the chosen event's settings; reset gives every event its default sound again.
    [Fact]
    public void SetSoundEditsTheChosenEventAndResetsAll()
    {
        using (var f = new SetSoundFrm { IsOpenRobot = false })
        {
            f.Show();
            Field<ComboBox>(f, "eventComboBox").SelectedIndex = 2;
            Field<TextBox>(f, "soundFileTextBox").Text = "msg.wav";
            Assert.Equal("msg.wav", Settings.Default.guestmsg_Sound);
            Field<Button>(f, "resetButton").PerformClick();
            Assert.Equal("Windows Ding.wav", Settings.Default.guestmsg_Sound);
            Assert.Equal("Windows Ding.wav", Field<TextBox>(f, "soundFileTextBox").Text);
        }
    }

    // MainFrm.54: the notice appears once (true) and later calls only update the count it shows.
    [Fact]
    public void MsgNoticeShowsOnceAndUpdatesTheCount()
    {
        using (var f = new MsgNoticeFrm())
        {
            Assert.True(f.ShowMSG(NoticeType.LeaveMsg, 3));
            Assert.Contains("3)", Field<RichTextBox>(f, "RMsgContext").Text);
            Assert.False(f.ShowMSG(NoticeType.LeaveMsg, 4));
            Assert.Contains("4)", Field<RichTextBox>(f, "RMsgContext").Text);
        }
    }

    // MainFrm.31: the class list is the no-class entry, then the site's classes; a class without its own name takes
    // the built-in name of its image, and one past the 36 built-in images gets an image drawn from its name.
    [Fact]
    public void CustomerClassificationListsTheSiteClasses()
    {
        PublicData.Instance.colorkinds0 = new[] { "2", "", "40" };
        PublicData.Instance.colorkinds1 = new[] { "", "x", "VIP" };
        using (var f = new CustomerClassificationFrm())
        {
            var items = f.imageCombo1.Items;
            Assert.Equal(3, items.Count);
            Assert.IsType<string>(items[0]);
            Assert.Equal(2, ((ImageComboItem)items[1]).ImageIndex);
            Assert.Equal("[res:ColorText.2]", ((ImageComboItem)items[1]).Text);
            Assert.Equal("VIP", ((ImageComboItem)items[2]).Text);
            Assert.Equal(37, f.imageCombo1.ImageList.Images.Count);
        }
        PublicData.Instance.colorkinds0 = PublicData.Instance.colorkinds1 = null;
    }

    // MainFrm.8: the caller's categories come back from the lookup; a category marked shown takes one child only,
    // and a chosen child goes back to its category.
    [Fact]
    public void TelphoneCategoriesFollowTheOneChoiceRule()
    {
        using (var f = new TelphoneFrm())
        {
            f.Show();
            typeof(TelphoneFrm).GetField("LookupKey", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, "JSON VIEW");
            string json = "{\"status\":\"NoData\",\"data\":[{\"id\":\"3\",\"name\":\"Area\",\"shown\":\"true\",\"data\":[{\"id\":\"31\",\"name\":\"North\"},{\"id\":\"32\",\"name\":\"South\"}]}]}";
            typeof(TelphoneFrm).GetMethod("OnLookupCompleted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, new RunWorkerCompletedEventArgs(json, null, false) });
            TreeView tree = Field<TreeView>(f, "PageTree");
            ListBox list = Field<ListBox>(f, "ItemList");
            tree.SelectedNode = tree.Nodes["3"].Nodes["31"];
            Field<Button>(f, "ActionButton").PerformClick();
            tree.SelectedNode = tree.Nodes["3"].Nodes["32"];
            Field<Button>(f, "ActionButton").PerformClick();
            Assert.Equal(1, list.Items.Count);
            Assert.Equal("该分类只能选择一项", Field<ToolStripStatusLabel>(f, "StatusLabel").Text);
            list.SelectedIndex = 0;
            Field<Button>(f, "SelectButton").PerformClick();
            Assert.Equal(0, list.Items.Count);
            Assert.NotNull(tree.Nodes["3"].Nodes["31"]);
        }
    }

    // MainFrm.27: opened from the menu the invitation cannot be accepted; MainFrm.59: the chosen IP is kept on OK only.
    [Fact]
    public void InviteFromTheMenuHidesOkAndTheIpChoiceKeepsOnOk()
    {
        using (var f = new InviteFrm { CannInvite = false })
        {
            f.Show();
            Assert.False(((Button)f.AcceptButton).Visible);
        }
        using (var f = new EndChatChooseIPFrm { CurrentChooseIP = " 10.0.0.9 " })
        {
            f.Show();
            Assert.Null(f.SaveIPData);
            ((Button)f.AcceptButton).PerformClick();
            Assert.Equal("10.0.0.9", f.SaveIPData);
        }
    }

    // MainFrm.45: the customer-info window lists the visitor's session row, field by field.
    [Fact]
    public void CustomerInfoListsTheSessionRow()
    {
        var t = new DataTable();
        t.Columns.Add("sessionid");
        t.Columns.Add("visitor");
        DataRow dr = t.Rows.Add("s1", DBNull.Value);
        using (var owner = new Form())
        using (var f = new MYV_PostCustomerInfoFrm(dr, owner))
        {
            var list = (ListView)f.Controls[0];
            Assert.Equal(2, list.Items.Count);
            Assert.Equal("s1", list.Items[0].SubItems[1].Text);
            Assert.Equal("", list.Items[1].SubItems[1].Text);
        }
    }

    // FrmMain.HtmlEdit/HtmlContentEdit: the face picker (the mshtml window, issue 4) lists the site's own .gif/.jpg
    // faces; a click picks one (OK, own face, its file); deleting the last one removes its file and its tab.
    [Fact]
    public void SmilePicksAndDeletesOwnFaces()
    {
        string folder = NewSiteFolder();
        Directory.CreateDirectory(folder);
        string face = Path.Combine(folder, "1.gif");
        using (var bmp = new System.Drawing.Bitmap(4, 4)) bmp.Save(face, System.Drawing.Imaging.ImageFormat.Gif);
        File.WriteAllText(Path.Combine(folder, "2.txt"), "");
        try
        {
            using (var f = new SmileFrm(true, false))
            {
                f.Show();
                var boxes = Field<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls;
                Assert.Equal(1, boxes.Count);
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(boxes[0], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(SmileFrm.FaceType.Own, f.CurrentFaceType);
                Assert.Equal(face, f.OwnFaceFile);
                boxes[0].ContextMenuStrip.Items[1].PerformClick();
                Assert.False(File.Exists(face));
                Assert.Equal(1, Field<TabControl>(f, "tabControl1").TabPages.Count);
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    // CustomMadeMethod: the order form opens on the province and city the visitor's location starts with; submitting
    // posts the order as JSON (the names the .2 piece sets) to the placeorder_url_one setting and reads the reply.
    [Fact]
    public void PlaceOrderPreselectsTheLocationAndPostsTheOrder()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/order/";
        var listener = new System.Net.HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        Settings.Default.placeorder_url_one = url;
        try
        {
            using (var f = new LANRENEX_PlaceOrderFrm { IpLocation = "[str:155460][str:155812]" })
            {
                f.Show();
                Assert.Equal("[str:155460]", Field<ComboBox>(f, "provinceCombo").SelectedItem.ToString());
                Assert.Equal("[str:155812]", Field<ComboBox>(f, "cityCombo").SelectedItem.ToString());
                var worker = Field<BackgroundWorker>(f, "saveWorker");
                worker.RunWorkerCompleted -= (RunWorkerCompletedEventHandler)Delegate.CreateDelegate(typeof(RunWorkerCompletedEventHandler), f, "OnSaveCompleted");
                RunWorkerCompletedEventArgs done = null;
                worker.RunWorkerCompleted += (s, e) => done = e;
                Field<TextBox>(f, "firstName").Text = "Zhang";
                Field<TextBox>(f, "address").Text = "Road 1";
                Field<Button>(f, "submitButton").PerformClick();
                var ctx = listener.GetContext();
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"result\":true,\"info\":\"ok\"}");
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
                while (done == null) Application.DoEvents();
                Assert.Contains("\"name\":\"Zhang\"", body);
                Assert.Contains("\"phone\":\"Road 1\"", body);
                Assert.Contains("\"city\":\"[str:155812]\"", body);
                Assert.True(((LANRENEX_PlaceOrderFrm.ResponseEntity)done.Result).result);
            }
        }
        finally
        {
            listener.Stop();
        }
    }
}

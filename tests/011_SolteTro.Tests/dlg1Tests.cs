using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The small dialogs their callers open (the note kinds, statistic columns, consume keywords, hot keys, the notes'
// keyword filter, the classification query), run as their callers open them.
public class dlg1DialogTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Own).Invoke(o, args);

    sealed class Undo : IDisposable
    {
        readonly Action undo;
        public Undo(Action undo) { this.undo = undo; }
        public void Dispose() => undo();
    }

    // Answers the modal dialog of type T the code under test opens: fill gets the dialog and the count of earlier
    // answers (a refused OK leaves the dialog open for the next one). ErrorBoxes' timer closes the message boxes.
    static IDisposable Answer<T>(Action<T, int> fill) where T : Form
    {
        int step = 0;
        bool busy = false;
        var answered = new HashSet<T>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            T f = busy ? null : Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
            if (f == null) return;
            busy = true;
            answered.Add(f);
            try { fill(f, step++); } finally { busy = false; }
        };
        timer.Start();
        Timer boxes = ErrorBoxes.StartTimer();
        // The callers keep no reference to their dialogs: they are disposed here, not by the finalizer thread.
        return new Undo(() => { timer.Dispose(); boxes.Dispose(); foreach (T f in answered) f.Dispose(); });
    }

    // A local server standing for the site's server: every request is answered with the given headers and body; the
    // requests' addresses and bodies are kept.
    sealed class Server : IDisposable
    {
        readonly System.Net.HttpListener listener = new System.Net.HttpListener();
        public readonly string Url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        public readonly List<string> Requests = new List<string>();

        public Server(string body, params string[] headers)
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        string request = ctx.Request.Url + "\n" + new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        lock (Requests) Requests.Add(request);
                        for (int i = 0; i + 1 < headers.Length; i += 2) ctx.Response.Headers.Add(headers[i], headers[i + 1]);
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { } // stopped
            }) { IsBackground = true }.Start();
        }

        public string Find(string part)
        {
            lock (Requests) return Requests.FirstOrDefault(r => r.Contains(part));
        }

        public void Dispose() => listener.Stop();
    }

    static void WaitFor(Func<bool> done)
    {
        for (var t = DateTime.Now; !done() && DateTime.Now - t < TimeSpan.FromSeconds(10);) Application.DoEvents();
    }

    // NoteFenlei (ViewNoteFrm.8) loads the note kinds from the server; AddNoteFenlei refuses a name another kind has and
    // a new name becomes a kind with the next free number; a rename to another kind's name is refused.
    [Fact]
    public void NoteKindAddRefusesATakenNameAndAddsANewOne()
    {
        string lng = Settings.Default.lng;
        Settings.Default.lng = "en";
        using (var server = new Server("", "err", "ERROR", "notekinden", "Calls|5,Visits|6"))
        {
            PublicData.Instance.serverurl = server.Url;
            try
            {
                using (var f = new NoteFenlei())
                {
                    f.Show();
                    WaitFor(() => f.dataSet1.Tables[0].Rows.Count == 3);
                    DataTable kinds = f.dataSet1.Tables[0];
                    using (Answer<AddNoteFenlei>((d, step) =>
                    {
                        d.textBox1.Text = step == 0 ? "Visits" : " Leads ";
                        ((Button)d.AcceptButton).PerformClick();
                    }))
                        Field<Button>(f, "button1").PerformClick();
                    Assert.Equal(1, ErrorBoxes.Boxes); // "Visits" is taken
                    Assert.Equal(new object[] { "Leads", 7, 0 }, kinds.Rows[3].ItemArray);

                    Field<ComboBox>(f, "comboBox1").SelectedValue = 7;
                    using (Answer<AddNoteFenlei>((d, step) =>
                    {
                        d.textBox1.Text = step == 0 ? "Calls" : "Leads";
                        ((Button)(step < 2 ? d.AcceptButton : d.CancelButton)).PerformClick();
                    }))
                        Field<Button>(f, "button2").PerformClick();
                    Assert.Equal(1, ErrorBoxes.Boxes); // "Calls" is taken; its own name is not
                    Assert.Equal("Leads", kinds.Rows.Find(7)[0]);
                    kinds.AcceptChanges(); // no unsaved-changes prompt on closing
                }
            }
            finally { Settings.Default.lng = lng; }
        }
    }

    // RecordsColumnFrm (RecordsSqliteFrm.6) hands the grid's columns to AddStatName: a new statistic stores its checked
    // columns and kind as "|col||kind"; editing it shows its columns checked again and hands back the new name.
    [Fact]
    public void StatisticColumnAddAndEditKeepTheCheckedColumnsAndKind()
    {
        string site = Settings.Default.websiteid;
        Settings.Default.websiteid = "dlg1" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Settings.Default.StatCols = new System.Collections.Specialized.StringCollection();
        bool user = PublicData.Instance.yiaitaouser, admin = PublicData.Instance.IsAdmin;
        PublicData.Instance.yiaitaouser = PublicData.Instance.IsAdmin = true; // no column is filtered out of the list
        try
        {
            using (var f = new RecordsColumnFrm { issetcol = true })
            {
                f.allcols.Add("Visitor", "cname");
                f.allcols.Add("Words", "words");
                f.Show();
                using (Answer<AddStatName>((d, step) =>
                {
                    Field<TextBox>(d, "txtName").Text = "Deals";
                    CheckedListBox cols = Field<CheckedListBox>(d, "checkcols");
                    cols.SetItemChecked(cols.Items.IndexOf("Words"), true);
                    Field<ComboBox>(d, "ctl_cboOperatorKind").SelectedIndex = 3;
                    Call(d, "btnOK_Click", d, EventArgs.Empty);
                }))
                    Field<Button>(f, "button4").PerformClick();
                DataRow added = f.textDS1.texts.FindByname("Deals");
                Assert.Equal("|words||6", added[1]);

                object[] shown = null;
                using (Answer<AddStatName>((d, step) =>
                {
                    CheckedListBox cols = Field<CheckedListBox>(d, "checkcols");
                    shown = new object[] { cols.CheckedItems.Cast<object>().Single(), Field<ComboBox>(d, "ctl_cboOperatorKind").SelectedIndex };
                    Field<TextBox>(d, "txtName").Text = "Sales";
                    Call(d, "btnOK_Click", d, EventArgs.Empty);
                }))
                    Call(f, "Button3_Click", f, EventArgs.Empty);
                Assert.Equal("Words", shown[0]);
                Assert.Equal("Sales", added[0]);
                Assert.StartsWith("|words||", (string)added[1]);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
        }
        finally
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, Settings.Default.websiteid);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Settings.Default.StatCols = null;
            Settings.Default.websiteid = site;
            PublicData.Instance.yiaitaouser = user;
            PublicData.Instance.IsAdmin = admin;
        }
    }

    // ConsumeKeyWordFrm (MainFrm.32): a keyword added in ConsumeKeyEditFrm joins the list as "stars|text" and the
    // condition the save posts; one the list holds already is refused.
    [Fact]
    public void ConsumeKeywordAddJoinsTheCondition()
    {
        using (var server = new Server("condition 2|abc"))
        {
            PublicData.Instance.serverurl = server.Url;
            using (var f = new ConsumeKeyWordFrm())
            {
                f.Show();
                WaitFor(() => Field<SolteTro.LR.DS.ConsumeKeyWordDS>(f, "KeywordDataSet").Tables["List"].Rows.Count == 1);
                using (Answer<ConsumeKeyEditFrm>((d, step) =>
                {
                    Field<ComboBox>(d, "starBox").SelectedItem = "3";
                    Field<TextBox>(d, "keywordBox").Text = step == 0 ? "abc" : "x y";
                    ((Button)d.AcceptButton).PerformClick();
                }))
                    Field<Button>(f, "FirstButton").PerformClick();
                Assert.Equal(1, ErrorBoxes.Boxes); // "abc" is listed
                Assert.Equal("2|abc 3|xy", Field<Hashtable>(f, "SourceTable")["condition"]);
                Field<Hashtable>(f, "TargetTable")["condition"] = "2|abc 3|xy"; // no unsaved-changes prompt on closing
            }
        }
    }

    // UserSettingFrm (MainFrm.28): the second hot key is taken from the key pressed in FormHotkey and stored with its
    // modifiers (Shift 1, Ctrl 2, Alt 4).
    [Fact]
    public void HotkeyPickStoresTheKeyPressed()
    {
        int m = Settings.Default.mousefchat_m, k = Settings.Default.mousefchat_k;
        try
        {
            using (var f = new UserSettingFrm())
            {
                f.Show();
                using (Answer<FormHotkey>((d, step) =>
                {
                    typeof(FormHotkey).GetMethod("OnKeyDown", Own, null, new[] { typeof(object), typeof(KeyEventArgs) }, null)
                        .Invoke(d, new object[] { d, new KeyEventArgs(Keys.F8 | Keys.Control | Keys.Shift) }); // the key box's KeyDown
                    d.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                }))
                    Call(f, "EditSecondaryHotkey", f, EventArgs.Empty); // the button's click
                Assert.Equal(3, Settings.Default.mousefchat_m);
                Assert.Equal((int)Keys.F8, Settings.Default.mousefchat_k);
                Assert.Contains("F8", Field<TextBox>(f, "altHotkeyTextBox").Text);
            }
        }
        finally
        {
            Settings.Default.mousefchat_m = m;
            Settings.Default.mousefchat_k = k;
        }
    }

    // ViewNoteFrm (MainFrm.29): the keyword filter posts the words ('|'-joined) and the kinds' mask under the filter's
    // key; once the server says ok, the notes window takes the new words and mask.
    [Fact]
    public void NotesKeywordFilterIsPostedAndTaken()
    {
        using (var server = new Server("", "Errormsg", "ok"))
        {
            PublicData.Instance.serverurl = server.Url;
            PublicData.Instance.sn = "sn1";
            using (Timer boxes = ErrorBoxes.StartTimer())
            using (var f = new ViewNoteFrm())
            {
                f.Show();
                using (Answer<frmFilterKeywords>((d, step) =>
                {
                    foreach (string word in new[] { "spam", "ads" })
                    {
                        Field<TextBox>(d, "txtKeyword").Text = word;
                        Field<Button>(d, "btnAdd").PerformClick();
                    }
                    Field<CheckBox>(d, "chkKind1").Checked = Field<CheckBox>(d, "chkKind3").Checked = true;
                    Field<Button>(d, "btnOK").PerformClick();
                }))
                    Call(f, "KeywordFilterClick", f, EventArgs.Empty);
                Assert.Equal(new[] { "spam", "ads" }, Field<string[]>(f, "keywordList"));
                Assert.Equal(5, Field<int>(f, "selectedFilterIndex"));
                string post = server.Find("content_stopword.php");
                Assert.Contains("spam%7cads&flag=5", post);
                Assert.Contains(Field<string>(f, "filterKey"), post);
            }
        }
    }

    // RecordsSqliteFrm.5 (the classification query, opened for the language its code names): the chosen kinds, chat
    // kind and visitor name come back in the search, and exact match as set.
    [Fact]
    public void ClassificationQueryReturnsTheChosenKinds()
    {
        var filters = new RecordsFilters
        {
            friendlink = new ArrayList(), searchlink = new ArrayList(), searchkey = new ArrayList(),
            ipfrom = new ArrayList(), pageurl = new ArrayList(), pingjias = new ArrayList()
        };
        var languages = new DataTable();
        languages.Columns.Add("lng_code");
        languages.Columns.Add("lng_name");
        PublicData.Instance.LngTb = languages;
        var chatKinds = PublicData.Instance.DSChatKind.chatkindtb;
        if (chatKinds.FindByid(2) == null) chatKinds.Rows.Add(2, "deal", "1");
        using (var f = new ClassificationQueryFrm(filters))
        {
            f.IsExactMatch = true;
            f.Show();
            f.comboBox_chatkind.SelectedIndex = 3;
            f.comboBox_endkind.SelectedIndex = 2;
            f.textBox_cname.Text = "Ann";
            f.comboBox_sidkind.SelectedValue = 2;
            RecordsSearch s = f.search;
            Assert.Equal(3, s.chatkind);
            Assert.Equal(2, s.endkind);
            Assert.Equal("Ann", s.cname);
            Assert.Equal(2, s.sidkind);
            Assert.True(f.IsExactMatch);
        }
    }

    // WeChatVerifyFrm (MainFrm.29/.31, before the records when history needs WeChat): the pointer over its page shows
    // frmWXVerifyTip beside the dialog; leaving the page or closing the dialog hides it.
    [Fact]
    public void WeChatVerifyTipShowsBesideTheDialog()
    {
        using (var f = new WeChatVerifyFrm { Location = new System.Drawing.Point(100, 50), Width = 400 })
        {
            Call(f, "Body_MouseOver", f, null);
            Assert.True(frmWXVerifyTip.Instance.Visible);
            Assert.Equal(new System.Drawing.Point(510, 50), frmWXVerifyTip.Instance.Location);
            Call(f, "Body_MouseLeave", f, null);
            Assert.False(frmWXVerifyTip.Instance.Visible);
            Call(f, "Body_MouseOver", f, null);
            Call(f, "form_closing", f, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.False(frmWXVerifyTip.Instance.Visible);
        }
    }

    // MKP_SetOperator (MainFrm.29, on the MKP site): opening asks the site's server for its operators with the site's
    // serial number, and a non-administrator gets the editing controls disabled. The path's middle part and the list's
    // columns are hidden strings, so no operator list comes back here.
    [Fact]
    public void MkpOperatorManagerAsksForTheOperators()
    {
        bool admin = PublicData.Instance.IsAdmin;
        PublicData.Instance.IsAdmin = false;
        PublicData.siteid = "site0001";
        using (var server = new Server(""))
        {
            PublicData.Instance.serverurl = server.Url.TrimEnd('/');
            PublicData.Instance.sn = "sn7";
            try
            {
                using (Timer boxes = ErrorBoxes.StartTimer())
                using (var f = new MKP_SetOperator())
                {
                    f.Show();
                    var worker = Field<BackgroundWorker>(f, "loadWorker");
                    WaitFor(() => !worker.IsBusy && server.Find("sys_SetOperator") != null);
                    string request = server.Find("sys_SetOperator");
                    Assert.Contains("/site0001/sys_SetOperator", request);
                    Assert.Contains("sn7", request);
                    Assert.False(Field<Button>(f, "editButton").Enabled);
                    Assert.False(Field<Button>(f, "removeButton").Enabled);
                }
            }
            finally { PublicData.Instance.IsAdmin = admin; }
        }
    }
}

/*
 * A settings dialog that loads per-service values from the server into one Hashtable, shows them
 * for the service picked in comboService, writes each edit back into that table and posts the
 * whole table when saving. Loading, saving, restoring defaults and file uploads all run on one
 * BackgroundWorker; the field _action tells DoWork which request to build and RunWorkerCompleted
 * how to read the reply. While a request runs, the editing controls are disabled and a timer
 * drives an estimated progress bar. Per-service values sit under keys built as a prefix plus the
 * selected service id, so ShowSettings and the edit handlers must use matching prefixes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class SetFloatFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds every value exchanged with the server; DoWork posts all its entries and fills back
        /// only keys that already exist, so its key set is fixed in the constructor.
        /// </summary>
        private Hashtable _Result;
        /// <summary>
        /// Chooses the request made by DoWork and how the completion handler reacts; set before
        /// each RunWorkerAsync call.
        /// </summary>
        private string _action;
        private string serverUrl;
        /// <summary>
        /// Unrounded progress value advanced by StepProgress; the bar shows it rounded, and
        /// completion resets it to 0.
        /// </summary>
        private double loadValue = 0;
        private IContainer components = null;
        private GroupBox groupType4;
        private ComboBox comboShowType;
        private Label lblChildID;
        private ComboBox comboUser;
        private Label lblTsId;
        private GroupBox groupType1;
        private TextBox txtTsSignPwd;
        private TextBox txtImageLink;
        private Label lblTsSignPwd;
        private Label lblAutoTel;
        private Label lblTip2;
        private ComboBox comboService;
        private Label lblService;
        private GroupBox groupType2;
        private TextBox txtFilePath;
        private TextBox txtFloatLink;
        private Label lblTsSign;
        private Label lblEmployee;
        private GroupBox groupType3;
        private Label lblOptType;
        private ComboBox comboOptType;
        private Label lblAlign;
        private TextBox txtEditNum;
        private Button cmdOk;
        private Button cmdDefault;
        private Button cmdCancel;
        private BackgroundWorker bgWorker;
        private System.Windows.Forms.Timer timer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar progressBar1;
        private LinkLabel linkOpenFile;
        private LinkLabel linkSelfDir;
        private LinkLabel linkPreview;
        private LinkLabel linkWebVideo;
        private CheckBox odcConnTypeOnline;
        private ComboBox comboAlign;
        private TextBox TxtTelAllVal;
        private Label lblEditNum;
        private Label lblTelAll;

        public SetFloatFrm()
        {
            // Computed before the controls exist because ShowSettings and the Validated handlers
            // prefix or strip it.
            serverUrl = CheckData.ChecKServerUrl(Properties.Settings.Default.websiteid);
            InitializeComponent();
            this.Font = statusStrip1.Font = globClass.GetFont();
            globClass.InitTextBox(txtFloatLink);
            globClass.InitTextBox(txtImageLink);
            // Setting DataSource raises SelectedIndexChanged, which calls ShowSettings while
            // _Result is still null; the null check there makes that call a no-op.
            comboService.DataSource = PublicData.Instance.LngTb;
            comboService.DisplayMember = "webName";
            comboService.ValueMember = "id";
            comboShowType.Items.AddRange(SetFloatLng.ShowTypeItems.Split('|'));
            comboOptType.Items.AddRange(SetFloatLng.OptTypeItems.Split('|'));
            comboAlign.Items.AddRange(SetFloatLng.AlignItems.Split('|'));
            // Hashtable.Add throws on a duplicate key, so every key added below must be distinct.
            _Result = new Hashtable();
            _Result.Add("cmdType", "");
            _Result.Add("optype", "");
            _Result.Add("childId", "");
            _Result.Add("autoAddNum", "");
            _Result.Add(Str(170526), "");
            _Result.Add(Str(170560), "");
            _Result.Add(Str(170594), "");
            _Result.Add(Str(170630), "");
            _Result.Add(Str(170666), "");
            _Result.Add(Str(170704), "");
            _Result.Add(Str(170742), "");
            _Result.Add(Str(170782), "");
            _Result.Add(Str(170822), "");
            _Result.Add(Str(170856), "");
            _Result.Add(Str(170890), "");
            _Result.Add(Str(170926), "");
            _Result.Add(Str(170962), "");
            _Result.Add(Str(170996), "");
            _Result.Add(Str(171030), "");
            _Result.Add(Str(171066), "");
            _Result.Add(Str(171102), "");
            _Result.Add(Str(171136), "");
            _Result.Add(Str(171170), "");
            _Result.Add(Str(171206), "");
            _Result.Add(Str(171242), "");
            _Result.Add(Str(171276), "");
            _Result.Add(Str(171310), "");
            _Result.Add(Str(171346), "");
            _Result.Add(Str(171382), "");
            _Result.Add(Str(171414), "");
            _Result.Add(Str(171440), "");
            _Result.Add(Str(171476), "");
            _Result.Add(Str(171506), "");
            _Result.Add(Str(171538), "");
            _Result.Add(Str(171564), "");
            _Result.Add(Str(171596), "");
            _Result.Add(Str(171622), "");
            _Result.Add(Str(171654), "");
            _Result.Add(Str(171680), "");
            _Result.Add(Str(171712), "");
            _Result.Add(Str(171738), "");
            // Editing stays disabled until the first load answers, so nothing edited can be
            // overwritten by the loaded values.
            comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = false;
            toolStripStatusLabel1.Text = SetFloatLng.Loading;
            progressBar1.Visible = true;
            progressBar1.Value = 0;
            _action = Str(171774);
            timer1.Enabled = true;
            // No argument is passed, so e.Argument in DoWork is null for this run.
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread: builds one HTTP post, either a file upload or the whole _Result
        /// table, and turns the reply header into e.Result for the completion handler.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the worker thread's UI culture so text produced here, such as exception
            // messages, follows the configured language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(globClass.GetCultureName(Properties.Settings.Default.lng));
            try
            {
                wwHttp _http = new wwHttp();
                _http.PostMode = 2;
                _http.KeepAlive = true;
                _http.AddPostKey("sn", PublicData.Instance.sn);
                // Null for load, save and default runs; a two-item array of local path and target
                // name for uploads.
                string[] _postBack = (string[])e.Argument;
                string _sendData;
                // The upload branch; AddPostFile failing ends the run with its error text as the
                // result.
                if (_action == Str(30040))
                {
                    if (!_http.AddPostFile("files", _postBack[0]))
                    {
                        e.Result = _http.ErrorMsg;
                        return;
                    }
                    // The current tick count makes each upload URL distinct, and ticksid carries
                    // the target name built by the link handlers.
                    _sendData = PublicData.Instance.serverurl + Str(171798) + PublicData.Instance.webapp + Str(171832) + DateTime.Now.Ticks.ToString() + Str(18638) + PublicData.siteid + "&postremark=useractioncallback&ticksid=" + _postBack[1];
                    _http.GetUrl(_sendData);
                }
                else
                {
                    // Every entry, including values never loaded, is sent as a post key.
                    foreach (DictionaryEntry _dic in _Result)
                    {
                        _http.AddPostKey(_dic.Key.ToString(), _dic.Value.ToString());
                    }
                    _sendData = PublicData.Instance.serverurl + Str(74338) + PublicData.Instance.webapp + Str(24330) + PublicData.siteid + "&postremark=callback&ticksid=" + _action;
                    _http.GetUrl(_sendData);
                }

                if (_http.Error)
                {
                    e.Result = _http.ErrorMsg;
                    return;
                }
                // This header decides the outcome: "OK", "NO", any other value, or null when it is
                // absent.
                string _responseText = _http.Headers["cmdcolse"];
                if (_responseText == "OK")
                {
                    foreach (string headerkey in _http.Headers.AllKeys)
                    {
                        // Only headers named like an existing key are copied, URL-decoded; other
                        // headers are ignored.
                        if (_Result.ContainsKey(headerkey)) _Result[headerkey] = HttpUtility.UrlDecode(_http.Headers[headerkey]);
                    }
                }
                else if (_responseText == "NO")
                {
                    // A string array result is how an uploaded file name reaches
                    // RunWorkerCompleted.
                    e.Result = new string[] { _action, _postBack[1] };
                    return;
                }
                // Reached for "OK" and for any other header value, which may be null.
                e.Result = _responseText;
            }
            catch (Exception ex)
            {
                // The exception message becomes the result, so the completion handler sees no
                // Error and treats it as an unmatched string.
                e.Result = ex.Message;
                MyDeBug.debug(Str(171878) + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread: stops the progress display, then re-enables editing or reports
        /// failure depending on the result type and _action.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves the controls as they are.
            if (e.Cancelled) return;
            try
            {
                toolStripStatusLabel1.Text = CommonLng.Ready;
                timer1.Enabled = false;
                progressBar1.Value = 100;
                loadValue = 0;
                progressBar1.Visible = false;
                if (e.Error != null) return;
                // A null result means the reply lacked the deciding header.
                if (e.Result == null)
                {
                    MessageBox.Show(CommonLng.Failed);
                    return;
                }
                if (e.Result.ToString() == "OK")
                {
                    // ShowSettings runs before re-enabling so the controls show the values just
                    // copied in.
                    ShowSettings();
                    comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = true;
                    return;
                }
                if (e.Result.ToString() == Str(12220))
                {
                    comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = true;
                    MessageBox.Show(SetFloatLng.LoadMessage);
                    return;
                }
                // An upload result: the stored path is built from serverUrl, the site id and the
                // target name, and the name's prefix picks which key and text box receive it.
                if (e.Result.GetType() == typeof(string[]))
                {
                    string[] _url = (string[])e.Result;
                    string _path = string.Concat(new string[] { serverUrl, Str(30152), PublicData.siteid, Str(30166), _url[1] });
                    bool _isFloat = _url[1].StartsWith(Str(171944));
                    _Result[(_isFloat ? Str(171992) : Str(171960)) + comboService.SelectedValue] = _path;
                    // Only the displayed copy gets serverUrl prepended; the table keeps the path
                    // as built.
                    if (!_path.StartsWith(Str(30246), StringComparison.OrdinalIgnoreCase))
                    {
                        _path = serverUrl + _path;
                    }
                    if (!_isFloat)
                    {
                        txtTsSignPwd.Text = _path;
                    }
                    else
                    {
                        txtFilePath.Text = _path;
                    }
                    comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = true;
                    return;
                }
                // A failed save re-enables editing so the user can retry; a failed load or default
                // leaves the controls disabled.
                if (_action == Str(172022))
                {
                    comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = true;
                }
                MessageBox.Show(CommonLng.Failed);
            }
            catch (Exception ex)
            {
                MyDeBug.debug(Str(126178) + ex.ToString());
            }
        }

        /// <summary>
        /// Fires every 400 ms while a request runs.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            StepProgress();
        }

        /// <summary>
        /// Advances the bar in steps that shrink as it fills: 5.2 per tick below 65, 1.6 below 85,
        /// 0.2 below 95 and 0.04 below 100. From 0 it takes 13 ticks (about 67.6, shown as 68) to
        /// pass 65, 11 more to reach about 85.2, then 50 ticks to about 95.2, so the bar slows
        /// rather than finishing early.
        /// </summary>
        private void StepProgress()
        {
            if (progressBar1.Value < 65)
            {
                loadValue += 5.2;
            }
            else if (progressBar1.Value < 85)
            {
                loadValue += 1.6;
            }
            else if (progressBar1.Value < 95)
            {
                loadValue += 0.2;
            }
            else if (progressBar1.Value < 100)
            {
                loadValue += 0.04;
            }
            else
            {
                return;
            }
            // The guard keeps the bar within its range of 0 to 100.
            if (loadValue <= 100)
            {
                progressBar1.Value = Convert.ToInt32(loadValue);
            }
        }

        private void comboService_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSettings();
        }

        /// <summary>
        /// Maps a stored value to a combo index: null or "" gives 0, anything else is parsed by
        /// CheckData.Check_Int.
        /// </summary>
        private static int ToIndex(object value)
        {
            if (value != null && (string)value != "")
            {
                return CheckData.Check_Int(value);
            }
            return 0;
        }

        /// <summary>
        /// Inverse of ToIndex: index 0 is stored as "", so "" and index 0 round-trip to each other.
        /// </summary>
        private static string IndexToString(int index)
        {
            if (index == 0) return "";
            return index.ToString();
        }

        /// <summary>
        /// Copies the selected service's values from _Result into the controls; every key built
        /// from a prefix and the service id must already exist in _Result.
        /// </summary>
        private void ShowSettings()
        {
            // Also guards the call made while the constructor binds comboService before _Result
            // exists.
            if (comboService.SelectedValue == null || _Result == null) return;
            string _a = _Result[Str(171992) + comboService.SelectedValue].ToString();
            if (!_a.StartsWith(Str(30246), StringComparison.OrdinalIgnoreCase))
            {
                _a = serverUrl + _a;
            }
            txtFilePath.Text = _a;
            txtFloatLink.Text = _Result[Str(172046) + comboService.SelectedValue].ToString();
            _a = _Result[Str(171960) + comboService.SelectedValue].ToString();
            if (!_a.StartsWith(Str(30246), StringComparison.OrdinalIgnoreCase))
            {
                _a = serverUrl + _a;
            }
            txtTsSignPwd.Text = _a;
            txtImageLink.Text = _Result[Str(172076) + comboService.SelectedValue].ToString();
            // Setting SelectedIndex raises comboShowType_SelectedIndexChanged, which writes the
            // value straight back through IndexToString.
            comboShowType.SelectedIndex = ToIndex(_Result["tsId" + comboService.SelectedValue].ToString());
            // Only the value Str(16558) selects the second entry; anything else, including "",
            // selects the first. The SelectedIndexChanged handler then stores "0" or "1" in place
            // of the loaded text.
            if (_Result["cmdType"].ToString() != Str(16558))
            {
                comboOptType.SelectedIndex = 0;
            }
            else
            {
                comboOptType.SelectedIndex = 1;
            }
            if (_Result["optype"].ToString() != Str(16558))
            {
                comboAlign.SelectedIndex = 0;
            }
            else
            {
                comboAlign.SelectedIndex = 1;
            }
            txtEditNum.Text = _Result["childId"].ToString();
            TxtTelAllVal.Text = _Result["autoAddNum"].ToString();
            // Changing Checked raises CheckedChanged, which rewrites the key as Str(16558) or
            // Str(9930).
            odcConnTypeOnline.Checked = _Result[Str(171738)].ToString() == Str(16558);
        }

        /// <summary>
        /// When the text starts with serverUrl, every occurrence of serverUrl is removed before
        /// storing; with serverUrl "srv/" and text "srv/a", "a" is stored, the reverse of the
        /// prefixing in ShowSettings.
        /// </summary>
        private void txtFilePath_Validated(object sender, EventArgs e)
        {
            string _a = txtFilePath.Text;
            bool _SetBack = !_a.StartsWith(serverUrl, StringComparison.OrdinalIgnoreCase);
            if (!_SetBack)
            {
                _a = _a.Replace(serverUrl, "");
            }
            _Result[Str(171992) + comboService.SelectedValue] = _a;
        }

        private void txtFloatLink_Validated(object sender, EventArgs e)
        {
            _Result[Str(172046) + comboService.SelectedValue] = txtFloatLink.Text;
        }

        private void txtTsSignPwd_Validated(object sender, EventArgs e)
        {
            string _a = txtTsSignPwd.Text;
            bool _SetBack = !_a.StartsWith(serverUrl, StringComparison.OrdinalIgnoreCase);
            if (!_SetBack)
            {
                _a = _a.Replace(serverUrl, "");
            }
            _Result[Str(171960) + comboService.SelectedValue] = _a;
        }

        private void txtImageLink_Validated(object sender, EventArgs e)
        {
            _Result[Str(172076) + comboService.SelectedValue] = txtImageLink.Text;
        }

        private void comboShowType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is stored as "" through IndexToString.
            _Result["tsId" + comboService.SelectedValue] = IndexToString(comboShowType.SelectedIndex);
        }

        private void comboUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Result["dbId" + comboService.SelectedValue] = IndexToString(comboUser.SelectedIndex);
        }

        private void comboOptType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored as "0" or "1"; ShowSettings reads only whether the value equals Str(16558).
            _Result["cmdType"] = comboOptType.SelectedIndex.ToString();
        }

        private void comboAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Result["optype"] = comboAlign.SelectedIndex.ToString();
        }

        private void txtEditNum_Validated(object sender, EventArgs e)
        {
            _Result["childId"] = txtEditNum.Text;
        }

        private void TxtTelAllVal_Validated(object sender, EventArgs e)
        {
            _Result["autoAddNum"] = TxtTelAllVal.Text;
        }

        /// <summary>
        /// Shared by txtEditNum and TxtTelAllVal: text must parse as an int, so empty text or a
        /// value outside the int range is rejected and focus stays in the box.
        /// </summary>
        private void Number_Validating(object sender, CancelEventArgs e)
        {
            TextBox _TxSender = sender as TextBox;
            int _NewV;
            bool _B = int.TryParse(_TxSender.Text, out _NewV);
            if (_B) return;
            MessageBox.Show(SetFloatLng.NumberError);
            e.Cancel = true;
        }

        /// <summary>
        /// Shared by txtFilePath and txtTsSignPwd: blank text passes, otherwise the text must end
        /// with one of three suffixes, compared ignoring case.
        /// </summary>
        private void Image_Validating(object sender, CancelEventArgs e)
        {
            TextBox _TxSender = sender as TextBox;
            if (string.IsNullOrEmpty(_TxSender.Text.Trim())) return;
            if (_TxSender.Text.EndsWith(Str(172158), StringComparison.OrdinalIgnoreCase)
                || _TxSender.Text.EndsWith(Str(172170), StringComparison.OrdinalIgnoreCase)
                || _TxSender.Text.EndsWith(Str(172182), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            MessageBox.Show(SetFloatLng.ImageTypeError);
            e.Cancel = true;
        }

        /// <summary>
        /// Posts the whole _Result table under the save action; only a failed save re-enables
        /// editing.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = false;
            toolStripStatusLabel1.Text = SetFloatLng.Saving;
            progressBar1.Visible = true;
            progressBar1.Value = 0;
            _action = Str(172022);
            timer1.Enabled = true;
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Reloads under a different action; an "OK" reply refills _Result and the controls.
        /// </summary>
        private void cmdDefault_Click(object sender, EventArgs e)
        {
            comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = false;
            toolStripStatusLabel1.Text = SetFloatLng.Loading;
            progressBar1.Visible = true;
            progressBar1.Value = 0;
            _action = Str(20000);
            timer1.Enabled = true;
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which DoWork never reads, so the loop waits
        /// for the request to finish. IsBusy clears only when the completion callback runs on the
        /// UI thread, so the loop pumps messages with DoEvents.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (bgWorker.IsBusy)
            {
                bgWorker.CancelAsync();
            }
            while (bgWorker.IsBusy)
            {
                Application.DoEvents();
            }
            this.Close();
        }

        private void OpenFloatSetting_Click(object sender, EventArgs e)
        {
            // Built from serverUrl, fixed parts, the language setting and the selected service id,
            // ending with "|".
            string _fileName = string.Concat(new object[6]{
                    serverUrl,
                    Str(130326),
                    Properties.Settings.Default.lng,
                    Str(130378),
                    comboService.SelectedValue,
                    "|"});
            globClass.OpenUrl(_fileName);
        }

        private void OpenFloatBack_Click(object sender, EventArgs e)
        {
            string _fileName = string.Concat(new object[6]{
                    serverUrl,
                    Str(130326),
                    Properties.Settings.Default.lng,
                    Str(130406),
                    comboService.SelectedValue,
                    "|"});
            globClass.OpenUrl(_fileName);
        }

        /// <summary>
        /// Also wired to linkPreview.
        /// </summary>
        private void linkOpenFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string _fileName = string.Concat(new object[6]{
                    serverUrl,
                    Str(130326),
                    Properties.Settings.Default.lng,
                    Str(130406),
                    comboService.SelectedValue,
                    "|"});
            globClass.OpenUrl(_fileName);
        }

        /// <summary>
        /// Picks a local file and uploads it under a name built from a prefix, the service id and
        /// the file name from its last Str(22340) onward.
        /// </summary>
        private void linkWebVideo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog openFileDg = new OpenFileDialog();
            openFileDg.Multiselect = false;
            openFileDg.Filter = Str(172194);
            // The dialog repeats until a file of at most 524288000 bytes (500 × 1048576) is picked
            // or the user cancels.
            while (true)
            {
                if (openFileDg.ShowDialog(this) != DialogResult.OK) return;
                FileInfo _myFile = new FileInfo(openFileDg.FileName);
                if (_myFile.Length <= 524288000L) break;
                MessageBox.Show(string.Format(FileLng.SizeLimit, Str(30510)));
            }
            string _filenane = Str(172516) + comboService.SelectedValue.ToString();
            _filenane = _filenane + openFileDg.FileName.Remove(0, openFileDg.FileName.LastIndexOf(Str(22340)));
            // Re-uploading under the name already stored asks for confirmation, with No as the
            // default button.
            if (_Result[Str(171992) + comboService.SelectedValue].ToString().EndsWith(_filenane))
            {
                DialogResult result = MessageBox.Show(DialogLng.ReplaceFile, DialogLng.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes) return;
            }
            comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = false;
            toolStripStatusLabel1.Text = DialogLng.Uploading;
            progressBar1.Visible = true;
            progressBar1.Value = 0;
            _action = Str(30040);
            timer1.Enabled = true;
            // DoWork reads index 0 as the file to post and index 1 as ticksid; a "NO" reply
            // returns index 1 to the completion handler.
            bgWorker.RunWorkerAsync(new string[] { openFileDg.FileName, _filenane });
        }

        /// <summary>
        /// Same flow as linkWebVideo_LinkClicked, but with a different name prefix, the Str(171960)
        /// key for the duplicate check and the Loading status text.
        /// </summary>
        private void linkSelfDir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog openFileDg = new OpenFileDialog();
            openFileDg.Multiselect = false;
            openFileDg.Filter = Str(172194);
            while (true)
            {
                if (openFileDg.ShowDialog(this) != DialogResult.OK) return;
                FileInfo _myFile = new FileInfo(openFileDg.FileName);
                if (_myFile.Length <= 524288000L) break;
                MessageBox.Show(string.Format(FileLng.SizeLimit, Str(30510)));
            }
            string _filenane = Str(172534) + comboService.SelectedValue.ToString();
            _filenane = _filenane + openFileDg.FileName.Remove(0, openFileDg.FileName.LastIndexOf(Str(22340)));
            if (_Result[Str(171960) + comboService.SelectedValue].ToString().EndsWith(_filenane))
            {
                DialogResult result = MessageBox.Show(DialogLng.ReplaceFile, DialogLng.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes) return;
            }
            comboService.Enabled = groupType1.Enabled = groupType2.Enabled = groupType3.Enabled = groupType4.Enabled = cmdOk.Enabled = cmdDefault.Enabled = odcConnTypeOnline.Enabled = false;
            toolStripStatusLabel1.Text = SetFloatLng.Loading;
            progressBar1.Visible = true;
            progressBar1.Value = 0;
            _action = Str(30040);
            timer1.Enabled = true;
            bgWorker.RunWorkerAsync(new string[] { openFileDg.FileName, _filenane });
        }

        private void odcConnTypeOnline_CheckedChanged(object sender, EventArgs e)
        {
            // Writes one of two fixed values, the same one ShowSettings compares against
            // Str(16558).
            _Result[Str(171738)] = odcConnTypeOnline.Checked ? Str(16558) : Str(9930);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires all handlers, including the shared
        /// validators, linkPreview reusing linkOpenFile's handler, a cancellable worker and a 400
        /// ms timer.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetFloatFrm));
            groupType4 = new System.Windows.Forms.GroupBox();
            comboShowType = new System.Windows.Forms.ComboBox();
            lblChildID = new System.Windows.Forms.Label();
            comboUser = new System.Windows.Forms.ComboBox();
            lblTsId = new System.Windows.Forms.Label();
            groupType1 = new System.Windows.Forms.GroupBox();
            linkOpenFile = new System.Windows.Forms.LinkLabel();
            linkSelfDir = new System.Windows.Forms.LinkLabel();
            txtTsSignPwd = new System.Windows.Forms.TextBox();
            txtImageLink = new System.Windows.Forms.TextBox();
            lblTsSignPwd = new System.Windows.Forms.Label();
            lblAutoTel = new System.Windows.Forms.Label();
            lblTip2 = new System.Windows.Forms.Label();
            comboService = new System.Windows.Forms.ComboBox();
            lblService = new System.Windows.Forms.Label();
            groupType2 = new System.Windows.Forms.GroupBox();
            linkPreview = new System.Windows.Forms.LinkLabel();
            linkWebVideo = new System.Windows.Forms.LinkLabel();
            txtFilePath = new System.Windows.Forms.TextBox();
            txtFloatLink = new System.Windows.Forms.TextBox();
            lblTsSign = new System.Windows.Forms.Label();
            lblEmployee = new System.Windows.Forms.Label();
            groupType3 = new System.Windows.Forms.GroupBox();
            lblOptType = new System.Windows.Forms.Label();
            comboOptType = new System.Windows.Forms.ComboBox();
            lblAlign = new System.Windows.Forms.Label();
            comboAlign = new System.Windows.Forms.ComboBox();
            TxtTelAllVal = new System.Windows.Forms.TextBox();
            lblEditNum = new System.Windows.Forms.Label();
            lblTelAll = new System.Windows.Forms.Label();
            txtEditNum = new System.Windows.Forms.TextBox();
            cmdOk = new System.Windows.Forms.Button();
            cmdDefault = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            bgWorker = new System.ComponentModel.BackgroundWorker();
            timer1 = new System.Windows.Forms.Timer(components);
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            odcConnTypeOnline = new System.Windows.Forms.CheckBox();
            groupType4.SuspendLayout();
            groupType1.SuspendLayout();
            groupType2.SuspendLayout();
            groupType3.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            groupType4.Controls.Add(comboShowType);
            groupType4.Controls.Add(lblChildID);
            groupType4.Controls.Add(comboUser);
            groupType4.Controls.Add(lblTsId);
            resources.ApplyResources(groupType4, Str(91028));
            groupType4.Name = Str(91028);
            groupType4.TabStop = false;
            comboShowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboShowType, Str(172554));
            comboShowType.Name = Str(172554);
            comboShowType.SelectedIndexChanged += new System.EventHandler(comboShowType_SelectedIndexChanged);
            resources.ApplyResources(lblChildID, Str(10788));
            lblChildID.Name = Str(10788);
            comboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboUser, Str(172580));
            comboUser.Name = Str(172580);
            comboUser.SelectedIndexChanged += new System.EventHandler(comboUser_SelectedIndexChanged);
            resources.ApplyResources(lblTsId, Str(10822));
            lblTsId.Name = Str(10822);
            groupType1.Controls.Add(linkOpenFile);
            groupType1.Controls.Add(linkSelfDir);
            groupType1.Controls.Add(txtTsSignPwd);
            groupType1.Controls.Add(txtImageLink);
            groupType1.Controls.Add(lblTsSignPwd);
            groupType1.Controls.Add(lblAutoTel);
            resources.ApplyResources(groupType1, Str(15788));
            groupType1.Name = Str(15788);
            groupType1.TabStop = false;
            resources.ApplyResources(linkOpenFile, Str(130436));
            linkOpenFile.Name = Str(130436);
            linkOpenFile.TabStop = true;
            linkOpenFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkOpenFile_LinkClicked);
            resources.ApplyResources(linkSelfDir, Str(125706));
            linkSelfDir.Name = Str(125706);
            linkSelfDir.TabStop = true;
            linkSelfDir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkSelfDir_LinkClicked);
            resources.ApplyResources(txtTsSignPwd, Str(172600));
            txtTsSignPwd.Name = Str(172600);
            txtTsSignPwd.Validated += new System.EventHandler(txtTsSignPwd_Validated);
            txtTsSignPwd.Validating += new System.ComponentModel.CancelEventHandler(Image_Validating);
            resources.ApplyResources(txtImageLink, Str(172622));
            txtImageLink.Name = Str(172622);
            txtImageLink.Validated += new System.EventHandler(txtImageLink_Validated);
            resources.ApplyResources(lblTsSignPwd, Str(10890));
            lblTsSignPwd.Name = Str(10890);
            resources.ApplyResources(lblAutoTel, Str(10920));
            lblAutoTel.Name = Str(10920);
            lblTip2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(lblTip2, Str(90550));
            lblTip2.Name = Str(90550);
            comboService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboService, Str(28036));
            comboService.Name = Str(28036);
            comboService.SelectedIndexChanged += new System.EventHandler(comboService_SelectedIndexChanged);
            resources.ApplyResources(lblService, Str(10680));
            lblService.Name = Str(10680);
            groupType2.Controls.Add(linkPreview);
            groupType2.Controls.Add(linkWebVideo);
            groupType2.Controls.Add(txtFilePath);
            groupType2.Controls.Add(txtFloatLink);
            groupType2.Controls.Add(lblTsSign);
            groupType2.Controls.Add(lblEmployee);
            resources.ApplyResources(groupType2, Str(28284));
            groupType2.Name = Str(28284);
            groupType2.TabStop = false;
            resources.ApplyResources(linkPreview, Str(172638));
            linkPreview.Name = Str(172638);
            linkPreview.TabStop = true;
            linkPreview.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkOpenFile_LinkClicked);
            resources.ApplyResources(linkWebVideo, Str(125658));
            linkWebVideo.Name = Str(125658);
            linkWebVideo.TabStop = true;
            linkWebVideo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkWebVideo_LinkClicked);
            resources.ApplyResources(txtFilePath, Str(172662));
            txtFilePath.Name = Str(172662);
            txtFilePath.Validated += new System.EventHandler(txtFilePath_Validated);
            txtFilePath.Validating += new System.ComponentModel.CancelEventHandler(Image_Validating);
            resources.ApplyResources(txtFloatLink, Str(172682));
            txtFloatLink.Name = Str(172682);
            txtFloatLink.Validated += new System.EventHandler(txtFloatLink_Validated);
            resources.ApplyResources(lblTsSign, Str(10652));
            lblTsSign.Name = Str(10652);
            resources.ApplyResources(lblEmployee, Str(10856));
            lblEmployee.Name = Str(10856);
            groupType3.Controls.Add(lblOptType);
            groupType3.Controls.Add(comboOptType);
            groupType3.Controls.Add(lblAlign);
            groupType3.Controls.Add(comboAlign);
            groupType3.Controls.Add(TxtTelAllVal);
            groupType3.Controls.Add(lblEditNum);
            groupType3.Controls.Add(lblTelAll);
            groupType3.Controls.Add(txtEditNum);
            resources.ApplyResources(groupType3, Str(91304));
            groupType3.Name = Str(91304);
            groupType3.TabStop = false;
            resources.ApplyResources(lblOptType, Str(11006));
            lblOptType.Name = Str(11006);
            comboOptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboOptType, Str(172696));
            comboOptType.Name = Str(172696);
            comboOptType.SelectedIndexChanged += new System.EventHandler(comboOptType_SelectedIndexChanged);
            resources.ApplyResources(lblAlign, Str(10706));
            lblAlign.Name = Str(10706);
            comboAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboAlign, Str(172724));
            comboAlign.Name = Str(172724);
            comboAlign.SelectedIndexChanged += new System.EventHandler(comboAlign_SelectedIndexChanged);
            resources.ApplyResources(TxtTelAllVal, Str(172748));
            TxtTelAllVal.Name = Str(172748);
            TxtTelAllVal.Validated += new System.EventHandler(TxtTelAllVal_Validated);
            TxtTelAllVal.Validating += new System.ComponentModel.CancelEventHandler(Number_Validating);
            resources.ApplyResources(lblEditNum, Str(10024));
            lblEditNum.Name = Str(10024);
            resources.ApplyResources(lblTelAll, Str(10946));
            lblTelAll.Name = Str(10946);
            resources.ApplyResources(txtEditNum, Str(172770));
            txtEditNum.Name = Str(172770);
            txtEditNum.Validated += new System.EventHandler(txtEditNum_Validated);
            txtEditNum.Validating += new System.ComponentModel.CancelEventHandler(Number_Validating);
            resources.ApplyResources(cmdOk, Str(38166));
            cmdOk.Name = Str(38166);
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += new System.EventHandler(cmdOk_Click);
            resources.ApplyResources(cmdDefault, Str(28184));
            cmdDefault.Name = Str(28184);
            cmdDefault.UseVisualStyleBackColor = true;
            cmdDefault.Click += new System.EventHandler(cmdDefault_Click);
            resources.ApplyResources(cmdCancel, Str(27820));
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Name = Str(27820);
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            timer1.Interval = 400;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1, progressBar1 });
            resources.ApplyResources(statusStrip1, Str(1976));
            statusStrip1.Name = Str(1976);
            statusStrip1.SizingGrip = false;
            toolStripStatusLabel1.Name = Str(27330);
            resources.ApplyResources(toolStripStatusLabel1, Str(27330));
            toolStripStatusLabel1.Spring = true;
            progressBar1.Name = Str(27376);
            resources.ApplyResources(progressBar1, Str(27376));
            resources.ApplyResources(odcConnTypeOnline, Str(122200));
            odcConnTypeOnline.Name = Str(122200);
            odcConnTypeOnline.UseVisualStyleBackColor = true;
            odcConnTypeOnline.CheckedChanged += new System.EventHandler(odcConnTypeOnline_CheckedChanged);
            this.AcceptButton = cmdOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = cmdCancel;
            resources.ApplyResources(this, Str(2496));
            this.Controls.Add(odcConnTypeOnline);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdDefault);
            this.Controls.Add(cmdOk);
            this.Controls.Add(groupType4);
            this.Controls.Add(groupType1);
            this.Controls.Add(lblTip2);
            this.Controls.Add(comboService);
            this.Controls.Add(lblService);
            this.Controls.Add(groupType2);
            this.Controls.Add(groupType3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = Str(172792);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            groupType4.ResumeLayout(false);
            groupType4.PerformLayout();
            groupType1.ResumeLayout(false);
            groupType1.PerformLayout();
            groupType2.ResumeLayout(false);
            groupType2.PerformLayout();
            groupType3.ResumeLayout(false);
            groupType3.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Every resource-looking string in this form comes from StringTable by number.
        /// </summary>
        private static string Str(int id)
        {
            return StringTable.Get(id);
        }
    }
}

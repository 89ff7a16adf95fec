/*
 * Wraps a web browser, buttons, radio buttons, a text box and two date pickers in properties that
 * other code reads and sets. The Html setter cleans incoming markup and swaps only the body
 * content once a document exists. The constructor loads a generated page into the browser,
 * restores saved choices from RuleSettings.Current.Row, and sets up the date range pickers. Errors
 * in both paths are written to Debug output rather than thrown.
 */
using C1.Win.C1FlexGrid;
using mshtml;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Linq;
namespace SolteTro.LR.feydj
{
    public partial class Realtimefeydj : UserControl
    {
        public string Html
        {
            // Returns the browser's whole document text, and an empty string when it is null.
            get
            {
                string result = default(string);
                if (webBrowser1.DocumentText != null)
                {
                    result = webBrowser1.DocumentText;
                }
                else
                {
                    result = "";
                }
                return result;
            }
            set
            {
                // Null becomes empty before the regex calls, which would throw on null.
                value = (value ?? "");
                value = Regex.Replace(value, "\\s{2,}", " ");
                // Line breaks are removed before the body and head patterns run, so their greedy
                // .+ spans from the first opening tag to the last closing tag. For example "<html>
                // <body>x</body></html>" becomes "<html> <body>x</body></html>" and then "<html>
                // </html>".
                value = Regex.Replace(value, "[\\r\\n]+", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<body.+</body>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<head.+</head>", "", RegexOptions.IgnoreCase);
                value = value.Trim();
                try
                {
                    var body = webBrowser1.Document.Body;
                    // With no body yet, the whole document is loaded. Otherwise only the body's
                    // inner HTML changes, which keeps the loaded page.
                    if (body == null)
                    {
                        webBrowser1.DocumentText = value;
                    }
                    else
                    {
                        string current = body.InnerHtml;
                        // The body is rewritten when either side is empty or the two differ
                        // ignoring case, so a case-only difference does not cause a rewrite.
                        if (string.IsNullOrEmpty(current) || string.IsNullOrEmpty(value) || !string.Equals(current, value, StringComparison.OrdinalIgnoreCase))
                        {
                            body.InnerHtml = value;
                        }
                        // Scrolling to the top happens on every set, even when the content is
                        // unchanged.
                        body.ScrollTop = 0;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.ToString());
                }
            }
        }
        public StringBuilder DocumentString
        {
            // Builds a new StringBuilder on each get and also stores it in sbDocumentText. The
            // constructor passes its text to the browser as the first page.
            get
            {
                string[] files = new string[6];
                files[0] = "";
                files[1] = "";
                files[2] = "";
                files[3] = "";
                files[4] = "";
                files[5] = "";
                string path = Application.StartupPath;
                char separator = Path.DirectorySeparatorChar;
                // Backslashes in a Windows path become forward slashes, for example C:\App\Bin
                // becomes C:/App/Bin.
                path = path.Replace(separator.ToString(), "/");
                // The pieces are joined in this order: product name, version, the converted path
                // twice, then the type name between each of the six files entries.
                sbDocumentText = new StringBuilder(string.Concat(new string[47]
                {
                    "",
                    Application.ProductName,
                    "",
                    Application.ProductVersion,
                    "",
                    path,
                    "",
                    path,
                    "",
                    GetType().Name,
                    "",
                    GetType().Name,
                    "",
                    GetType().Name,
                    "",
                    GetType().Name,
                    "",
                    files[4],
                    "",
                    GetType().Name,
                    "",
                    files[1],
                    "",
                    GetType().Name,
                    "",
                    files[0],
                    "",
                    GetType().Name,
                    "",
                    files[3],
                    "",
                    GetType().Name,
                    "",
                    files[3],
                    "",
                    GetType().Name,
                    "",
                    files[2],
                    "",
                    GetType().Name,
                    "",
                    files[2],
                    "",
                    GetType().Name,
                    "",
                    files[5],
                    ""
                }));
                return sbDocumentText;
            }
        }
        /// <summary>
        /// The setter writes body.innerHTML through the mshtml DOM without the cleaning that Html
        /// applies. The getter returns the full document text, not just the body.
        /// </summary>
        public string webBrowser1_DocumentText
        {
            set
            {
                HTMLDocument htmldoc = webBrowser1.Document.DomDocument as HTMLDocument;
                htmldoc.body.innerHTML =value;
            }
            get
            {
                return webBrowser1.DocumentText;
            }
        }

        /// <summary>
        /// The properties from here to the constructor pass straight through to single controls, so
        /// forms can read or toggle them without touching the controls.
        /// </summary>
        public bool webBrowser_Visible
        {
            get
            {
                return webBrowser1.Visible;
            }
            set
            {
                webBrowser1.Visible = value;
            }
        }
        public string lblInfo_Text
        {
            set
            {
                FksqAlkqTHP.Text = value;
            }
            get
            {
                return FksqAlkqTHP.Text;
            }
        }

        /// <summary>
        /// Both date getters are read-only. They are set only inside this control, either by the
        /// constructor or by the user.
        /// </summary>
        public DateTime DateTimePicker2
        {
            get
            {
                return dateTimePicker2.Value;
            }
        }

        public DateTime DateTimePicker3
        {
            get
            {
                return dateTimePicker3.Value;
            }
        }
        public bool btnGongjiEnable
        {
            get
            {
                return MvkqAfQIhvB.Enabled;
            }
            set
            {
                MvkqAfQIhvB.Enabled = value;
            }
        }
        public bool btnQuxiaoEnable
        {
            get
            {
                return uddqA3b6qKq.Enabled;
            }
            set
            {
                uddqA3b6qKq.Enabled = value;
            }
        }
        public bool btnUpdateEnable
        {
            get
            {
                return xBGqAi8Br3R.Enabled;
            }
            set
            {
                xBGqAi8Br3R.Enabled = value;
            }
        }

        public bool btnSetRulesEnable
        {
            get
            {
                return btnSetRules.Enabled;
            }
            set
            {
                btnSetRules.Enabled = value;
            }
        }
        public bool rbIPChecked
        {
            get
            {
                return rbIP.Checked;
            }
            set
            {
                rbIP.Checked = value;
            }
        }
        public bool rbCIDChecked
        {
            get
            {
                return rbcid.Checked;
            }
            set
            {
                rbcid.Checked = value;
            }
        }
        public string txbCIDOrIPText
        {
            set
            {
                txbCIDOrIP.Text = value;
            }
            get
            {
                return txbCIDOrIP.Text;
            }
        }
        public Realtimefeydj()
        {
            // The fields are given starting values before InitializeComponent, so the data table
            // and the string builder already exist when the combo boxes are filled.
            FavqAajs6s5 = null;
            BVxqAvrcuaV = new DataTable();
            wP5qArjaOKM = "";
            DfEqAoZi5uB = "";
            sbDocumentText = new StringBuilder();
            feytype = 1;
            feybegin = DateTime.MinValue;
            feyend = DateTime.MinValue;
            InitializeComponent();
            try
            {
                // The browser receives its first page before the combo boxes are filled.
                webBrowser1.DocumentText = DocumentString.ToString();
                initComboBox1();
                // Index 0 is the default. It stays in place when no saved row overrides it.
                comboBox2.SelectedIndex = 0;
                try
                {
                    DataRow row = RuleSettings.Current.Row;
                    if (row != null)
                    {
                        // Rows.Contains looks up by the table's primary key, so a saved value in
                        // column 2 is selected only when BVxqAvrcuaV holds that key.
                        if (!string.IsNullOrEmpty(row[2].ToString()) && BVxqAvrcuaV.Rows.Contains(row[2].ToString()))
                        {
                            comboBox1.SelectedValue = row[2].ToString();
                        }
                        if (!string.IsNullOrEmpty(row[3].ToString()))
                        {
                            // Column 3 stores a comma-separated list, which is shown with one item
                            // per line. For example "a,b" appears as two lines.
                            textBox1.Text = row[3].ToString().Replace(",", "\r\n");
                        }
                        // An empty column 5 selects index 0. Otherwise IndexOf is used, which
                        // returns -1 and clears the selection when the text is not among the
                        // items.
                        comboBox2.SelectedIndex = row[5].ToString() == "" ? 0 : comboBox2.Items.IndexOf(row[5].ToString());
                    }
                    if (comboBox1.Items.Count == 0)
                    {
                        // ToDefault runs only when comboBox1 has no items after loading.
                        ToDefault();
                    }
                    // A value of "cid" in column 9 selects rbcid. Any other value selects rbIP.
                    if (row[9].ToString() == "cid")
                    {
                        rbcid.Checked = true;
                    }
                    else
                    {
                        rbIP.Checked = true;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.ToString());
                }
                // The range starts RuleSettings.Current.Months months before today. For example,
                // with Months set to 3 it starts three months back.
                DateTime start = DateTime.Now.AddMonths(-RuleSettings.Current.Months);
                dateTimePicker2.Format = DateTimePickerFormat.Custom;
                dateTimePicker3.Format = DateTimePickerFormat.Custom;
                dateTimePicker2.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dateTimePicker3.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                dateTimePicker3.ImeMode = ImeMode.Off;
                dateTimePicker2.ImeMode = ImeMode.Off;
                // Taking the first of this month, adding one month and then subtracting one
                // millisecond gives the last moment of the current month, 23:59:59.999 on its last
                // day. Neither picker may go past it.
                DateTime monthEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1d);
                dateTimePicker3.MaxDate = monthEnd;
                dateTimePicker2.MaxDate = monthEnd;
                // The handlers are attached before the values below are set, so those two
                // assignments already raise ValueChanged.
                dateTimePicker2.ValueChanged += new EventHandler(dateTimePicker2_ValueChanged);
                dateTimePicker3.ValueChanged += new EventHandler(dateTimePicker3_ValueChanged);
                // The range starts at the start day's midnight plus one millisecond and ends at
                // 23:59:59.001 today. Both times include a one-millisecond part.
                dateTimePicker2.Value = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 1);
                DateTime now = DateTime.Now;
                dateTimePicker3.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59, 1);
            }
            catch (Exception ex)
            {
                // Any failure in the constructor is logged with its message and stack trace, and
                // the control is still created.
                Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}

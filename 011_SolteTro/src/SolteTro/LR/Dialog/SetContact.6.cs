/*
 * Loads the operator's database list from the configured web server once an operator code and
 * password are entered, then offers it in the database combo box. When validation of the code box
 * finds both fields filled and no list loaded yet, it disables login and starts the background
 * worker. The worker posts the credentials, fetches the contact page and gunzips it if needed. It
 * reads the XML into an OperatorsDS1 dataset and stores its Operators table in the shared
 * PublicData.Instance.LngTb. The completion handler binds that shared table to the combo box, or
 * shows the error or result message.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Web;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;
using Zoos_Http;
using SolteTro.LR.Properties;
namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// Dialog that loads the operator's databases from the web server.
    /// </summary>
    public partial class SetContact : System.Windows.Forms.Form
    {

        public SetContact()
        {
            //Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Links label used for switching tabs.
        /// </summary>
        private void lnkLbl_Click(object sender, EventArgs e)
        {
            // Tag must hold a boxed int tab index; any other Tag value makes the unboxing cast
            // throw.
            LinkLabel lbl = (LinkLabel)sender;
            tabControl.SelectedIndex = (int)lbl.Tag;
        }

        /// <summary>
        /// Handler for when the task was completed.
        /// </summary>
        void dlwTask_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Success is judged by the shared table rather than by e.Error, so once LngTb is set
            // the list is bound even if a later step failed.
            if (((PublicData.Instance)).LngTb != null)
            {
                // Display and value both use the operator_database column, so SelectedValue later
                // yields that column's text, which DoWork appends as the nindex query value.
                this.cmbDatabase.DisplayMember = "operator_database";
                this.cmbDatabase.ValueMember = "operator_database";


                this.cmbDatabase.DataSource = ((PublicData.Instance)).LngTb;
                this.btnLogin.Enabled = true;
            }
            else if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Result != null)
            {
                // Result is only set by DoWork when the server check fails, so the user sees the
                // rejected website id.
                MessageBox.Show(e.Result.ToString());
            }
        }

        /// <summary>
        /// Hander for the task and heavy lifting.
        /// </summary>
        private void dlwTask_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            // A failed server check ends the work early with the configured website id as the
            // result, leaving LngTb unchanged so the completion handler reports it.
            if (CheckData.ChecKServerUrl((Settings.Default.websiteid)) == false)
            {

                e.Result = Settings.Default.websiteid;
                return;
            }

            wwHttp http = new wwHttp();

            /// Post rows and parameters 
            http.PostMode = (int)wwHttp.PostModes.UrlEncoded;
            http.KeepAlive = true;
            // Code and password go as URL-encoded post keys alongside the request.
            http.AddPostKey("p_code", TxtOperatorCode.Text);
            http.AddPostKey("p_pass", TxtOperatorPass.Text);
            System.Collections.Specialized.NameValueCollection headers = http.Headers;
            if (Conversions.ToBoolean((Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Settings.Default.websiteid, "/contact.asp?nindex="), cmbDatabase.SelectedValue))).Contains("http://")) == false)
            {
                System.IO.Stream oStream = http.GetUrlStream((Conversions.ToString(Operators.ConcatenateObject("http://"+Settings.Default.websiteid, "/contact.asp?nindex="+cmbDatabase.SelectedValue))));
                string results = http.jieya_Stream(new System.IO.StreamReader(oStream), true).ToString();
                // A gzip Content-Encoding header means the body text is URL-decoded first and then
                // decompressed into plain text.
                if (Operators.CompareString(http.Headers["Content-Encoding"], "gzip", false) == 0)
                {
                    results = GZipCompressorClass.Decompression_Str(HttpUtility.UrlDecode(results));
                }

                if (PublicData.ShowSqlMsg) MyDeBug.debug(results);//显示解压后的流内容
                if (results.Contains("<xsdstar>"))
                {
                    StringReader sread = new StringReader(results);
                    results = sread.ReadToEnd();
                    sread.Close();
                }

                Thread.Sleep(1000);
                StringReader sr = new StringReader(results);

                OperatorsDS1 ds = new OperatorsDS1();
                ds.Clear();
                // DTD processing is prohibited and no resolver is set, so the reply's XML cannot
                // load external entities or documents while the dataset reads it.
                ds.ReadXml(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                oStream.Close();
                // Loaded rows are marked unchanged before the table is published through LngTb,
                // which the completion handler then reads.
                ds.AcceptChanges();
                PublicData.Instance.LngTb = ds.Operators;
            }
            else
            {

                // Same request and parse steps as above, for addresses that already carry the
                // scheme.
                wwHttp http1 = new wwHttp();

                /// Post rows and parameters 
                http1.PostMode = (int)wwHttp.PostModes.UrlEncoded;
                http1.KeepAlive = true;
                http1.AddPostKey("p_code", TxtOperatorCode.Text);
                http1.AddPostKey("p_pass", TxtOperatorPass.Text);
                System.Collections.Specialized.NameValueCollection headers1 = http1.Headers;
                System.IO.Stream oStream1 = http.GetUrlStream((Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Settings.Default.websiteid, "/contact.asp?nindex="), cmbDatabase.SelectedValue))));
                string results1 = http.jieya_Stream(new System.IO.StreamReader(oStream1), true).ToString();
                if (Operators.CompareString(http.Headers["Content-Encoding"], "gzip", false) == 0)
                {
                    results1 = GZipCompressorClass.Decompression_Str(HttpUtility.UrlDecode(results1));
                }

                if (PublicData.ShowSqlMsg) MyDeBug.debug(results1);
                if (results1.Contains("<xsdstar>"))
                {
                    StringReader stream = new StringReader(results1);
                    results1 = stream.ReadToEnd();
                    stream.Close();
                }

                Thread.Sleep(1000);
                StringReader sr = new StringReader(results1);
                OperatorsDS1 ds = new OperatorsDS1();
                try
                {
                    ds.Clear();
                }

                catch (Exception ex)
                {
                }

                ds.ReadXml(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                oStream1.Close();
                ds.AcceptChanges();
                PublicData.Instance.LngTb = ds.Operators;

            }

            return;
        }

        /// <summary>
        /// Textbox validation form logging into the server
        /// </summary>
        private void TxtOperatorCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both fields must be non-empty before any request is made.
            if ((Conversions.ToString(TxtOperatorCode.Text) == "" | Conversions.ToString(TxtOperatorPass.Text) == ""))
            {
                return;
            }

            // The list loads only while LngTb is null, and login stays disabled until the
            // completion handler binds a loaded table.
            if ((((PublicData.Instance)).LngTb == null))
            {
                this.btnLogin.Enabled = false;
                this.DlwTask.RunWorkerAsync();
            }
        }

    }
}

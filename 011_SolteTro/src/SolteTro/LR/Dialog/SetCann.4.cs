/*
 * Lets the user delete records from a grid backed by the dataset lR_CannDS1, and reloads that data
 * through a background worker. Deleting takes the selected grid row's key, finds the matching
 * table row and removes it together with its tree node, asking first when the node has children.
 * Loading resets the dataset and grid, disables controls by their Tag, and builds a local file
 * path from the chosen mode, the customer and user numbers and the selected item. It records that
 * file's last write time in ticks and hands the selected item to the worker. DoWork sends that
 * tick value and a mode string with the HTTP request, then puts a memory stream, an error text or
 * a response header value into e.Result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using ww;
using Zoos_Http;
using System.ComponentModel;
using System.Diagnostics;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Microsoft.VisualBasic.CompilerServices;

namespace SolteTro.LR.Dialog
{
    public partial class SetCann : Form
    {
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A Row below Rows.Fixed means a fixed row or no selection, and a Row at or past
                // Rows.Count is out of range, so both cases only show a message.
                if (this.HKcEQcd8Sam.Row < this.HKcEQcd8Sam.Rows.Fixed || this.HKcEQcd8Sam.Row >= this.HKcEQcd8Sam.Rows.Count)
                {
                    MessageBox.Show(LiveConvert.ToStr(24764));
                    return;
                }
                // Find needs a primary key on the table, and the key is read from the current
                // row's grid cell as an integer. A non-numeric cell throws and is handled in the
                // catch, while a key with no match ends the click quietly.
                DataRow dataRow = this.lR_CannDS1.Tables[0].Rows.Find(Conversions.ToInteger(this.HKcEQcd8Sam[this.HKcEQcd8Sam.Row, LiveConvert.ToStr(25964)]));
                if (dataRow == null)
                {
                    return;
                }
                // Rows that have no tree node are left untouched, and so is their data row.
                Node node = this.HKcEQcd8Sam.Rows[this.HKcEQcd8Sam.Row].Node;
                if (node == null)
                {
                    return;
                }
                // A node without a first child is deleted at once, with no confirmation.
                if (node.GetNode(NodeTypeEnum.FirstChild) == null)
                {
                    dataRow.Delete();
                    node.RemoveNode();
                    return;
                }
                string caption = LiveConvert.ToStr(385040);
                string text = LiveConvert.ToStr(285978);
                // Button2 is No in a YesNo box, so pressing Enter cancels the delete.
                DialogResult answer = this.ShowMessage(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (answer != DialogResult.Yes)
                {
                    return;
                }
                // Select returns a separate array, which lets each matched row be deleted inside
                // the loop. The filter is a fixed prefix followed by this row's key value, and
                // those rows are deleted before the selected row and its node.
                DataRow[] array = this.lR_CannDS1.Tables[0].Select(LiveConvert.ToStr(250530) + dataRow[LiveConvert.ToStr(25964)]);
                for (int index = 0; index < array.Length; index++)
                {
                    array[index].Delete();
                }
                dataRow.Delete();
                node.RemoveNode();
            }
            catch (Exception ex)
            {
                // Any exception during the delete, such as a failed key conversion, goes to
                // vhM0B2FbpTD.
                this.vhM0B2FbpTD(ex);
            }
        }

        private void SetCann_Load(object sender, EventArgs e)
        {
            this.LoadCannList();
        }

        private void LoadCannList()
        {
            // While the worker is busy the whole reload is skipped, not queued, so the dataset and
            // grid stay as they are.
            if (!this.BYWEQTYiTGb.IsBusy)
            {
                try
                {
                    this.hXCEQtGpscC.Text = LiveConvert.ToStr(285996);
                    // A fresh dataset replaces the old one, and setting Rows.Count to 1 cuts the
                    // grid down to its first row before new data arrives.
                    this.lR_CannDS1 = new LR_CannDS();
                    this.HKcEQcd8Sam.Rows.Count = 1;
                    foreach (Control control in this.Controls)
                    {
                        // The Tag comparison is binary and case-sensitive, and any control whose
                        // Tag matches neither value is disabled.
                        if (Operators.ConditionalCompareObjectNotEqual(control.Tag, LiveConvert.ToStr(1976), false) && Operators.ConditionalCompareObjectNotEqual(control.Tag, LiveConvert.ToStr(28236), false))
                        {
                            control.Enabled = false;
                        }
                    }
                    foreach (Control control in this.KdPEQ8wquJM.Controls)
                    {
                        if (Operators.ConditionalCompareObjectNotEqual(control.Tag, LiveConvert.ToStr(27820), false))
                        {
                            control.Enabled = false;
                        }
                    }
                    this.m4uEQkl2qGs.Text = LiveConvert.ToStr(286078);
                    // q2NEQ0xmUeK is shown with its Value reset to 0 at the start of each load.
                    this.q2NEQ0xmUeK.Visible = true;
                    this.q2NEQ0xmUeK.Value = 0;
                    // The checked option sets qIpEQ9eZU4A, which DoWork compares to choose its
                    // request. If neither option is checked, qIpEQ9eZU4A and pJHEVpP93UN keep the
                    // values from the previous load.
                    if (this.yJxEQd1y0P1.Checked)
                    {
                        this.qIpEQ9eZU4A = LiveConvert.ToStr(472302);
                        // The base folder lies under the user's Personal folder and includes
                        // Opt.GetPrgSubName(), and it is created if it is missing.
                        string text = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), LiveConvert.ToStr(74808), Opt.GetPrgSubName(), LiveConvert.ToStr(74814));
                        if (!Directory.Exists(text))
                        {
                            Directory.CreateDirectory(text);
                        }
                        // pJHEVpP93UN first becomes a subfolder named from the customer number,
                        // and it is created if it is missing.
                        this.pJHEVpP93UN = String.Concat(text, LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nCusNo), LiveConvert.ToStr(74808));
                        if (!Directory.Exists(this.pJHEVpP93UN))
                        {
                            Directory.CreateDirectory(this.pJHEVpP93UN);
                        }
                        // The file name is joined from eight pieces: the customer number, the user
                        // number and the selected item as an integer, with fixed separators
                        // between them.
                        string[] array = new string[8];
                        array[0] = this.pJHEVpP93UN;
                        array[1] = LiveConvert.ToStr(97404);
                        array[2] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nCusNo);
                        array[3] = LiveConvert.ToStr(62680);
                        array[4] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nUserNo);
                        array[5] = LiveConvert.ToStr(62680);
                        array[6] = LiveConvert.ToStr(Conversions.ToInteger(this.eBlEQQbwOxB.SelectedItem).ToString());
                        array[7] = LiveConvert.ToStr(97418);
                        this.pJHEVpP93UN = String.Concat(array);
                        // The same file name is built in the base folder. If a file exists there,
                        // it is copied over the one in the customer subfolder and then deleted,
                        // which moves it.
                        array = new string[8];
                        array[0] = text;
                        array[1] = LiveConvert.ToStr(97404);
                        array[2] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nCusNo);
                        array[3] = LiveConvert.ToStr(62680);
                        array[4] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nUserNo);
                        array[5] = LiveConvert.ToStr(62680);
                        array[6] = LiveConvert.ToStr(Conversions.ToInteger(this.eBlEQQbwOxB.SelectedItem).ToString());
                        array[7] = LiveConvert.ToStr(97418);
                        text = String.Concat(array);
                        if (File.Exists(text))
                        {
                            File.Copy(text, this.pJHEVpP93UN, true);
                            File.Delete(text);
                        }
                    }
                    else if (this.tPTEQMCQMyS.Checked)
                    {
                        this.qIpEQ9eZU4A = LiveConvert.ToStr(472330);
                        string text = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), LiveConvert.ToStr(74808), Opt.GetPrgSubName(), LiveConvert.ToStr(74814));
                        if (!Directory.Exists(text))
                        {
                            Directory.CreateDirectory(text);
                        }
                        this.pJHEVpP93UN = String.Concat(text, LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nCusNo), LiveConvert.ToStr(74808));
                        if (!Directory.Exists(this.pJHEVpP93UN))
                        {
                            Directory.CreateDirectory(this.pJHEVpP93UN);
                        }
                        // This mode uses six pieces, leaving out the user number, so the file name
                        // depends only on the customer number and the selected item.
                        string[] array = new string[6];
                        array[0] = this.pJHEVpP93UN;
                        array[1] = LiveConvert.ToStr(97404);
                        array[2] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nCusNo);
                        array[3] = LiveConvert.ToStr(62680);
                        array[4] = LiveConvert.ToStr(Conversions.ToInteger(this.eBlEQQbwOxB.SelectedItem).ToString());
                        array[5] = LiveConvert.ToStr(97418);
                        this.pJHEVpP93UN = String.Concat(array);
                        array = new string[6];
                        array[0] = text;
                        array[1] = LiveConvert.ToStr(97404);
                        array[2] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nCusNo);
                        array[3] = LiveConvert.ToStr(62680);
                        array[4] = LiveConvert.ToStr(Conversions.ToInteger(this.eBlEQQbwOxB.SelectedItem).ToString());
                        array[5] = LiveConvert.ToStr(97418);
                        text = String.Concat(array);
                        if (File.Exists(text))
                        {
                            File.Copy(text, this.pJHEVpP93UN, true);
                            File.Delete(text);
                        }
                    }
                    // The tick value stays 0 when no local file exists. Otherwise it is the file's
                    // LastWriteTime.Ticks, which DoWork puts into the request URL.
                    if (!File.Exists(this.pJHEVpP93UN))
                    {
                        this.FBUEVoejI7Z = 0L;
                    }
                    else
                    {
                        this.FBUEVoejI7Z = new FileInfo(this.pJHEVpP93UN).LastWriteTime.Ticks;
                    }
                    // The worker argument is the selected item run through ToInteger and back to a
                    // string. An item "3" becomes "3", while a null or non-numeric item throws and
                    // is caught below.
                    this.BYWEQTYiTGb.RunWorkerAsync(Conversions.ToInteger(this.eBlEQQbwOxB.SelectedItem).ToString());
                }
                catch (Exception ex)
                {
                    this.vhM0B2FbpTD(ex);
                }
            }
        }

        /// <summary>
        /// The result always comes back through e.Result, or through e.Cancel when cancelling, so
        /// whoever handles completion must check the type of e.Result.
        /// </summary>
        private void DownloadWorker_DoWork(object sender, DoWorkEventArgs e) //下载文件后用HTTP方式
        {
            StreamReader streamReader = null;
            try
            {
                wwHttp _wwHttp = new wwHttp();
                _wwHttp.PostMode = 2;
                _wwHttp.KeepAlive = true;
                // The serial number post key is added before the mode is checked, so it goes with
                // every request this method sends.
                _wwHttp.AddPostKey(LiveConvert.ToStr(18568), PublicData.smmgrLivedb.mgrmisc.sn);
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                // Cancellation is checked before the request and again after it, so a cancel that
                // arrives during the request still discards its response.
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // In this mode no HTTP call is made, and a fixed string is returned as the result.
                if (Operators.CompareString(this.qIpEQ9eZU4A, LiveConvert.ToStr(472356), false) == 0)
                {
                    e.Result = LiveConvert.ToStr(254206);
                    return;
                }
                if (Operators.CompareString(this.qIpEQ9eZU4A, LiveConvert.ToStr(18556), false) == 0)
                {
                    // In this mode e.Argument is the plain string that LoadCannList passes. The
                    // URL joins the server address, the site id, the mode, the tick value, the
                    // user number and the type, and the reader it returns is closed in the finally
                    // block.
                    string type = e.Argument.ToString();
                    object[] array = new object[13];
                    array[0] = PublicData.smmgrLivedb.mgrmisc.serverurl;
                    array[1] = LiveConvert.ToStr(252494);
                    array[2] = LiveConvert.ToStr(286128);
                    array[3] = LiveConvert.ToStr(24330);
                    array[4] = PublicData.siteid;
                    array[5] = LiveConvert.ToStr(18658);
                    array[6] = this.qIpEQ9eZU4A;
                    array[7] = LiveConvert.ToStr(252538);
                    array[8] = this.FBUEVoejI7Z;
                    array[9] = LiveConvert.ToStr(125066);
                    array[10] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nUserNo);
                    array[11] = LiveConvert.ToStr(124198);
                    array[12] = LiveConvert.ToStr(type);
                    streamReader = _wwHttp.GetUrlStream(String.Concat(array));
                }
                else if (Operators.CompareString(this.qIpEQ9eZU4A, LiveConvert.ToStr(25884), false) == 0)
                {
                    // In this mode e.Argument must be an object array holding a MemoryStream and a
                    // type. With fewer than two items the method returns and e.Result stays unset.
                    object[] arguments = (object[])e.Argument;
                    if (arguments.Length < 2)
                    {
                        return;
                    }
                    MemoryStream memoryStream = (MemoryStream)arguments[0];
                    string type = arguments[1].ToString();
                    // The memory stream is posted under its own key, and the URL is built the same
                    // way as in the other mode.
                    _wwHttp.AddPostKey(LiveConvert.ToStr(472372), memoryStream);
                    object[] array = new object[13];
                    array[0] = PublicData.smmgrLivedb.mgrmisc.serverurl;
                    array[1] = LiveConvert.ToStr(252494);
                    array[2] = LiveConvert.ToStr(286128);
                    array[3] = LiveConvert.ToStr(24330);
                    array[4] = PublicData.siteid;
                    array[5] = LiveConvert.ToStr(18658);
                    array[6] = this.qIpEQ9eZU4A;
                    array[7] = LiveConvert.ToStr(252538);
                    array[8] = this.FBUEVoejI7Z;
                    array[9] = LiveConvert.ToStr(125066);
                    array[10] = LiveConvert.ToStr(PublicData.smmgrLivedb.mgrmisc.nUserNo);
                    array[11] = LiveConvert.ToStr(124198);
                    array[12] = LiveConvert.ToStr(type);
                    _wwHttp.GetUrl(String.Concat(array));
                }
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (_wwHttp.IsError)
                {
                    // When the HTTP call reports an error, its error text becomes the result.
                    e.Result = _wwHttp.GetError();
                    return;
                }
                string text2 = _wwHttp.WebResponse.GetResponseHeader(LiveConvert.ToStr(18746));
                string text3 = text2;
                // Only when the header equals one of two fixed values is the body read. Before
                // that, another header is parsed as a long into slqEQq6nFS5, and a missing or
                // non-numeric value throws into the catch.
                if (text3 != null && (Operators.CompareString(text3, LiveConvert.ToStr(252566), false) == 0 || Operators.CompareString(text3, LiveConvert.ToStr(252600), false) == 0))
                {
                    this.slqEQq6nFS5 = Conversions.ToLong(_wwHttp.WebResponse.GetResponseHeader(LiveConvert.ToStr(252632)));
                    MemoryStream memoryStream2 = (MemoryStream)_wwHttp.GetStream(streamReader, false);
                    // A non-empty body is returned as the MemoryStream itself, while an empty one
                    // is replaced by a fixed string.
                    if (memoryStream2.Length > 0L)
                    {
                        e.Result = memoryStream2;
                        return;
                    }
                    e.Result = LiveConvert.ToStr(114454);
                    return;
                }
                // For any other value the header text itself is the result, and it may be null.
                e.Result = text2;
            }
            catch (Exception ex)
            {
                // The exception message and stack trace are shown in a message box, and e.Result
                // is left unset.
                MessageBox.Show(String.Concat(LiveConvert.ToStr(472384), ex.Message, LiveConvert.ToStr(26488), ex.StackTrace));
            }
            finally
            {
                // The reader is closed on every path, including early returns, cancellation and
                // exceptions.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
        }
    }
}

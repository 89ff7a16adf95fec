/*
 * Animates a status-bar progress bar on a timer while a background worker runs, then restores the
 * form and reports the server's answer when the worker finishes. The completion handler turns off
 * the timer, re-enables the controls, resets the shared progres counter and hides the bar, and
 * only then checks for errors, so the form is usable again whatever the outcome. The worker's
 * result is read as a JSON object, and its RepTyp and MsgDes fields decide between closing the
 * form and showing the message. SendPost is a separate helper that posts GB2312 form data over
 * HTTP and returns the response text.
 */
using SolteTro.Core;
using SolteTro.Core.DataModel;
using NPOI.SS.UserModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using AcmpManager = LiveLib.AcmpManager;
using CMdata;
using System;
using LiveLib.CVData;
using Req;
using System.Drawing.Imaging;
using ToolFun;
using LiveMessage;
using System.Net.NetworkInformation;
using LiveLib;
using SolteTro.Lib;
using LiveLib.Print;
using FastReport;
using SolteTro.Core.Util;
using AxWMPLib;
using WMPLib;
using System.Media;
using System.Web.Script.Serialization;
using NPOI.HSSF.Model;
using System.Security.Cryptography;
using LiveLib.CVData.Structure;
using HISModel;
using NewSoftLib;
using LiveLib.DataModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using WZSmartRecipeTerminal;
using WZSmartRecipeTerminal.JsonModel;
using System.Net.Http.Headers;

namespace SolteTro.LR.Dialog
{
    public partial class PlaceOrder : Form
    {
        #region 控件

        private void timer2_Tick(object sender, EventArgs e)
        {
            TimerAction();
             
        }

        /// <summary>
        /// The double progres holds the fractional position, and its step shrinks as the bar fills:
        /// 5.2 below 65, 1.6 from 65, 0.2 from 85 and 0.04 from 95. Starting at 0, twelve ticks
        /// give 62.4 (bar 62), and the thirteenth still adds 5.2 to reach 67.6 (bar 68), after
        /// which steps are 1.6.
        /// </summary>
        private void TimerAction()
        {
            if (toolStripProgressBar1.Value >= 95)
            {
                // Once the bar shows 100 the timer keeps firing but does nothing more.
                if (toolStripProgressBar1.Value >= 100) return;
                progres += 0.04;
                // The check stops progres from being written to the bar once it passes 100.
                if (progres > 100)
                    return;
                toolStripProgressBar1.Value = Convert.ToInt32(progres);
            }
            else if (toolStripProgressBar1.Value >= 85)
            {
                progres += 0.2;
                if (progres > 100)
                    return;
                toolStripProgressBar1.Value = Convert.ToInt32(progres);
            }
            else if (toolStripProgressBar1.Value >= 65)
            {
                progres += 1.6;
                if (progres > 100)
                    return;
                toolStripProgressBar1.Value = Convert.ToInt32(progres);
            }
            else
            {
                progres += 5.2;
                if (progres > 100)
                    return;
                toolStripProgressBar1.Value = Convert.ToInt32(progres);

            } 
        }

        #endregion
        #region api
        /// <summary>
        /// Runs when the worker finishes. A cancelled run leaves the bar and controls as they were.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            try
            {

                toolStripStatusLabel1.Text = DateTime.Now.ToLocalTime().ToString();

                {
                    
                    timer2.Enabled = false;

                    // Controls are skipped by their type name, so those two kinds keep their
                    // current Enabled state.
                    foreach (Control item in this.Controls)
                    {
                        if (item.GetType().Name != "ProgressBar" && item.GetType().Name != "UnreadableTypeName")
                            item.Enabled = true;
                    }
                    toolStripProgressBar1.Value = 100;
                    // Resetting progres lets the next run animate again from zero.
                    progres = 0;
                    toolStripProgressBar1.Visible = false;
                }
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                {
                    MessageBox.Show("服务器内部错误,如有问题请联系客服！");
                    // The generic message comes first, then the full exception text.
                    MessageBox.Show(e.Error.ToString());
                    return;
                }
                if (e.Result.ToString().Length == 0)
                {
                    MessageBox.Show("服务器内部错误,如有问题请联系客服！");
                }
                else
                {
                    
                    // The cast yields null when the JSON is not an object, such as an array or the
                    // literal null. Invalid JSON throws instead and lands in the catch below.
                    JObject olist = JsonConvert.DeserializeObject(e.Result.ToString()) as JObject;
                    if (olist == null)
                    {
                        MessageBox.Show("服务器内部错误,如有问题请联系客服！");
                        return;
                    }
                    // RepTyp 100 means success. Any other value shows the server's MsgDes text. A
                    // missing MsgDes throws, and the catch reports it.
                    int intRepTyp = Convert.ToInt32(olist["RepTyp"]);
                    string strMsgDes = olist["MsgDes"].ToString();

                    if (intRepTyp == 100)
                    {
                        MessageBox.Show("下单成功，您可在电脑上的【院内】-【预约工作站】-【预约管理界面】-【院内预约记录】栏查看进度（此弹窗自动关闭）");

                        // The form is disposed only after the success box is dismissed.
                        this.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(strMsgDes);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Concat("服务器内部错误,如有问题请联系客服！", ex.ToString()));
            }
        }

        #endregion
        #region 方法


        /// <summary>
        /// Returns the response body, or an empty string after showing an error box if any step
        /// fails.
        /// </summary>
        public string SendPost(string posturl, string postData)
        {

            try
            {
                #region 准备HTTP请求

                Stream outstream = null;
                HttpWebRequest httpWReq = null;
                // GB2312 is used both to encode the request body and to decode the response.
                Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
                byte[] data = encoding.GetBytes(postData);

                httpWReq = HttpWebRequest.Create(posturl) as HttpWebRequest;

                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/x-www-form-urlencoded";
                // The length is the encoded byte count, which can differ from the string's length
                // for Chinese text.
                httpWReq.ContentLength = data.Length;
                httpWReq.UserAgent = this._UserAgent;
                // The timeout is 60 seconds.
                httpWReq.Timeout = 60000;

                #endregion

                #region 发送HTTP请求

                outstream = httpWReq.GetRequestStream();
                outstream.Write(data, 0, data.Length);
                outstream.Close();

                #endregion

                #region 接受HTTP响应丼理

                string strResult = string.Empty;

                // GetResponse throws a WebException on an error status, which goes to the catch.
                HttpWebResponse httpWRes = (HttpWebResponse)httpWReq.GetResponse();
                Stream sr = httpWRes.GetResponseStream();
                using (StreamReader reader = new StreamReader(sr, encoding))
                {
                    strResult = reader.ReadToEnd();
                }
                sr.Close();
                httpWRes.Close();

                #endregion

                return strResult;

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Concat("服务器内部错误,如有问题请联系客服！", ex.ToString()));
                return string.Empty;
            }
        }

        #endregion
    }
}

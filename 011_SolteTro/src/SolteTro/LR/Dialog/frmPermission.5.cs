/*
 * Keeps a table of module names and permissions, uploads it to a server on a background worker,
 * and shows progress and outcome on the form. Add and Rename edit rNQMUS00LAA, then rewrite the
 * group's entry in PurviewList with a string built by GetPurviewString. StartUpload prepares the
 * form and starts Lk6MUNFJNyE. BGWLoader_DoWork posts each PurviewList entry and copies returned
 * header values back into PurviewList. BGWLoader_RunWorkerCompleted resets the form and then
 * refreshes, uploads pending operator changes, or re-enables buttons after an error, while timer
 * ticks advance the bar through StepProgress, which slows as it fills.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.LR;
using Zoos_Http;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Web;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 获取权限
    /// </summary>
    public partial class frmPermission : Form
    {
        #region 添加权限 

        //添加权限 
        private bool Add(string modname, string permission)
        {
            // InitPurviewList runs first so the table is ready before lookup; a duplicate module
            // name returns false and leaves both tables unchanged.
            InitPurviewList();
            if (rNQMUS00LAA.ContainsKey(modname))
            {
                return false;
            }
            rNQMUS00LAA.Add(modname, permission);
            // The group's whole entry is rebuilt from the table rather than appended to, so
            // PurviewList matches rNQMUS00LAA after a successful add.
            PurviewList[Language.Instance.GetText(551148) + Common.LoginUtil.Instance.Group] = GetPurviewString(rNQMUS00LAA);
            return true;
        }

        //修改功能模块名称
        private bool Rename(string oldname, string newname)
        {
            InitPurviewList();
            if (rNQMUS00LAA.ContainsKey(newname))
            {
                return false;
            }
            // oldname must be present: for a missing key the Hashtable indexer returns null and
            // ToString throws. Removing before adding keeps the entry count the same.
            string permission = rNQMUS00LAA[oldname].ToString();
            rNQMUS00LAA.Remove(oldname);
            rNQMUS00LAA.Add(newname, permission);
            PurviewList[Language.Instance.GetText(551148) + Common.LoginUtil.Instance.Group] = GetPurviewString(rNQMUS00LAA);
            return true;
        }
        #endregion 

        #region 选中权限 

        //在列表中选中权限
        private bool FindPurview(string permission)
        {
            // Comparison is exact and case-sensitive; the first matching item is selected, and
            // returning false leaves the selection as it was.
            for (int iPn = 0; iPn < bOgMUVDPsgv.Items.Count; iPn++)
            {
                if (bOgMUVDPsgv.Items[iPn].ToString().Equals(permission))
                {
                    bOgMUVDPsgv.SelectedIndex = iPn;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 后台线程
        private void BGWLoader_DoWork(object sender, DoWorkEventArgs e)
        {

            // Applies the login language's culture to this worker thread so that text and
            // formatting produced here follow that language.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Common.LoginUtil.Language);
            
            try
            {
                wwHttp send = new wwHttp();
                send.PostMode = 2;
                send.HandleCookies = true;
                send.AddPostKey("app_code", PublicData.Instance.sn);
                foreach (DictionaryEntry de in PurviewList)
                {
                    // Each PurviewList key becomes a post field whose value passes through
                    // htF.cntStr, after the app_code field.
                    send.AddPostKey(de.Key.ToString(), htF.cntStr(de.Value.ToString()));
                }
                send.GetUrl(PublicData.Instance.serverurl +
                     "/SmartE_cn/Model/Api/Agent_EMR/ScriptApi.ashx?method=ga_cj&language=" + Common.LoginUtil.Language + "&uid="
                     + PublicData.siteid + "&bid=" + nMwMUqeqENH);
                
                if (send.Error)
                {
                    e.Result = send.ErrorMessage;
                    return;
                }
                // The response header named utf-8 carries the status; only the exact text OK takes
                // the update branch.
                string ret = send.ResponseHeaders["utf-8"];
                
                if (ret == "OK")
                {
                    foreach (string key in send.ResponseHeaders.AllKeys)
                    {
                        if (PurviewList.ContainsKey(key))
                        {
                            // Values are URL-decoded twice, so %2541 becomes %41 and then A. An
                            // empty result is replaced by PublicData.ServerTime, but qGgMUEefMC7
                            // keeps the decoded value of the last matched header, even when it is
                            // empty.
                            string s2 = HttpUtility.UrlDecode(HttpUtility.UrlDecode(send.ResponseHeaders[key]));
                            if (s2 == "")
                            {
                                PurviewList[key] = PublicData.ServerTime;
                            }
                            else
                            {
                                PurviewList[key] = s2;
                            }
                            qGgMUEefMC7 = s2;
                        }
                    }
                    e.Result = ret;
                }
                else
                {
                    e.Result = ret;
                }
            }
            catch (Exception ex)
            {
                // The exception becomes the result text, so the completed handler receives a
                // message instead of e.Error.
                e.Result = ex.Message;

                dbHelper.WriteLog(Language.Instance.GetText(551176) + ex.ToString());
            }
        }

        /// <summary>
        /// 上载完成后响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BGWLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                
                // The reset runs before the cancel and error checks, so the bar is hidden and the
                // step accumulator zeroed whatever the outcome.
                DudMUR0Mkpp.Text = Language.ReadyText;

                NoYMUfIkDIq.Enabled = false;

                lVGMU3yGSgt.Value = 100;

                piAMU8ufDri = 0;

                lVGMU3yGSgt.Visible = false;

                //请求取消
                if (e.Cancelled)
                {
                    return;
                }
                //请求失败后出错   
                if (e.Error != null)
                {
                    MessageBoxEx.Show(e.Error.Message);
                    cEYMUJk3QZs.Enabled = true;
                    DMTMUXU4yn9.Enabled = false;
                    em6MUeIK1oB.Enabled = true;
                    return;
                }

                // OK refreshes the list; a result equal to localized text 12220 moves on to the
                // operator upload; any other text, such as an exception message, ends without
                // further action.
                if (e.Result.ToString() == "OK")
                {
                    RefreshPurview();
                }
                else if (e.Result.ToString() == Language.Instance.GetText(12220))
                {
                    UploadOperators();
                }

            }               
            catch (Exception ex)
            {
                dbHelper.WriteLog(Language.Instance.GetText(551176) + ex.ToString());
            }
        }

        /// <summary>
        /// 上传操作员数据
        /// </summary>
        private void UploadOperators()
        {
            if (xQqMdzqucUd.operatorsDS1.HasChanges())
            {
                DudMUR0Mkpp.Text = Language.UploadingText;
                lVGMU3yGSgt.Visible = true;
                lVGMU3yGSgt.Value = 0;
                nMwMUqeqENH = Language.Instance.GetText(25884);
                NoYMUfIkDIq.Enabled = true;

                MemoryStream mSwritecsd = new MemoryStream();

                // DiffGram writes both original and current row versions so the changes can be
                // applied elsewhere; the data is copied into a second stream, which is passed as
                // the worker's argument.
                xQqMdzqucUd.operatorsDS1.WriteXml(mSwritecsd, XmlWriteMode.DiffGram);

                MemoryStream mSwritecrf = new MemoryStream();

                mSwritecsd.WriteTo(mSwritecrf);

                W8kMUvJKZ2g.RunWorkerAsync(mSwritecrf);
            }
            else
            {
                // With no pending operator changes the dialog closes with OK.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        #endregion
        #region 执行进度条
        /// <summary>
        /// 开始上传权限
        /// </summary>
        private void StartUpload()
        {
            DudMUR0Mkpp.Text = Language.UploadingText;
            lVGMU3yGSgt.Visible = true;
            lVGMU3yGSgt.Value = 0;
            // nMwMUqeqENH is the value BGWLoader_DoWork sends as the bid query parameter.
            nMwMUqeqENH = Language.Instance.GetText(25884);
            NoYMUfIkDIq.Enabled = true;
            em6MUeIK1oB.Enabled = false;
            cEYMUJk3QZs.Enabled = false;
            Lk6MUNFJNyE.RunWorkerAsync();
        }

        /// <summary>
        /// 进度条步进
        /// </summary>
        private void StepProgress()
        {
            // The step size depends on the bar's value, not the accumulator. From 0, thirteen
            // steps of 5.2 give 67.6, shown as 68; then 1.6 per tick until 85, 0.2 until 95 and
            // 0.04 until 100, so the bar slows near the end.
            if (lVGMU3yGSgt.Value < 65)
            {
                piAMU8ufDri += 5.2;
            }
            else if (lVGMU3yGSgt.Value < 85)
            {
                piAMU8ufDri += 1.6;
            }
            else if (lVGMU3yGSgt.Value < 95)
            {
                piAMU8ufDri += 0.2;
            }
            else if (lVGMU3yGSgt.Value < 100)
            {
                piAMU8ufDri += 0.04;
            }
            else
            {
                return;
            }

            // If the accumulator passes 100, the bar keeps its last value.
            if (piAMU8ufDri <= 100)
            {
                lVGMU3yGSgt.Value = Convert.ToInt32(piAMU8ufDri);
            }
        }

        /// <summary>
        /// 定时刷新进度条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            StepProgress();
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            StepProgress();
        }

        private void frmPermission_Load(object sender, EventArgs e)
        {
        }

        private void lsbPermissions_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void frmPermission_Validating(object sender, CancelEventArgs e)
        {
        }
        #endregion 

        #region private string GetPurviewString(Hashtable purviewlist)
        /// <summary>
        /// 将权限合并为字符串
        /// </summary>
        /// <param name="purviewlist"></param>
        /// <returns></returns>
        private string GetPurviewString(Hashtable purviewlist)
        {
            string ret = ""; 
            foreach (DictionaryEntry de in purviewlist)
            {
                // Hashtable order is unspecified, so {A:1, B:0} gives &A=1&B=0 or &B=0&A=1; an
                // empty table gives an empty string.
                ret += "&" + de.Key.ToString() + "=" + de.Value.ToString();
            }
            return ret;
        }
        #endregion

    }
}

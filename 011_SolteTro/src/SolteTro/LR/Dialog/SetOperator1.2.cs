/*
 * Fills the operator detail controls from the node selected in tvOList, submits operator data to
 * the server on a background worker, starts loading receive units and widens two checked lists to
 * fit their items. ShowSelectedOperator reads the selected node's row and its child rows from the
 * table in operatorsDS1. BeginLoadReceiveUnits replaces operatorsDS1, sets MsQ6Ufu5TP4 to
 * "receiveUnit" and starts qrt6KZqkyDE. SubmitWorker_DoWork branches on MsQ6Ufu5TP4 to choose the
 * server action and returns either a MemoryStream or a message string in e.Result.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Zoos_Http;
using System.IO;
using System.Collections.Generic;

#endregion

namespace SolteTro.LR.Dialog
{
	public partial class SetOperator1 : System.Windows.Forms.Form
	{
        #region 显示操作人

        /// <summary>
        /// 显示操作人列表
        /// </summary>
        private void ShowSelectedOperator()
        {
            // Any exception is passed to QqAwwdbsENqylBouHMLU instead of leaving the method.
            try
            {
                // With no node selected, the controls go back to defaults: both text fields show
                // User.szId, three controls are disabled and every checked item is unchecked.
                if (tvOList.SelectedNode == null)
                {
                    qvI6KYxxcA7.Text = Vr86KQqYB6E.Text = User.szId;
                    aDe6Kq5IMkP.Enabled = Bgm6KSExwix.Enabled = aO76KEJHmw8.Enabled = false;
                    VVu6KtPoP2O.Checked = true;
                    // CheckedIndices is copied to an array first, because unchecking items changes
                    // that live collection while it is being looped over.
                    int[] index = new int[Itp6K4N27Er.CheckedIndices.Count];
                    Itp6K4N27Er.CheckedIndices.CopyTo(index, 0);
                    foreach (int i in index)
                        Itp6K4N27Er.SetItemChecked(i, false);

                    // With an item already selected, eXZ6UUQrYIj is called directly; otherwise the
                    // first item is selected.
                    if (f0m6KyW5Vsu.SelectedIndex >= 0)
                        eXZ6UUQrYIj();
                    else
                        f0m6KyW5Vsu.SelectedIndex = 0;
                    kyk6KLu45Aw.Checked = true;
                    Gqg6KbX5qap.Text = "";
                    return;
                }

                qvI6KYxxcA7.Text = Vr86KQqYB6E.Text = (string)Oj0jvHbsSgiRRSKmo0T6(SvLNBxbs9xhsyy3qk16B(), s1E54gbs0iKYaxs5rKNW(tvOList.SelectedNode));
                DataRow savedRow = (DataRow)W1P28Gbse7vuJHSpCHLY(D97cbPbs3WOCTXh5M63j(operatorsDS1), s1E54gbs0iKYaxs5rKNW(tvOList.SelectedNode));
                // If no row matches the node, the method returns and the two text fields keep the
                // value just written.
                if (savedRow == null)
                    return;

                aDe6Kq5IMkP.Enabled = Bgm6KSExwix.Enabled = aO76KEJHmw8.Enabled = true;
                VVu6KtPoP2O.Checked = true;
                Itp6K4N27Er.Items.Clear();
                string typeName = savedRow["Name"].ToString();
                DataTable table = (DataTable)D97cbPbs3WOCTXh5M63j(operatorsDS1);
                // Only current child rows whose Parent equals the saved row's ID are taken, and
                // the ID is placed inside quotes in the filter.
                DataRow[] saveRow = table.Select("Parent ='" + savedRow["ID"] + "'", "", DataViewRowState.CurrentRows);
                string separator = (string)H9IWXJbssbnv5VUrVxQw(26760);

                foreach (DataRow rowitem in saveRow)
                {
                    string optionName = rowitem["ID"].ToString();
                    // Putting the separator before Name and searching for separator+ID+separator
                    // matches the ID only as a whole delimited token. With separator S, a Name of
                    // "aSbS" becomes "SaSbS", so ID "b" is found and checked and ID "ab" is not. A
                    // token at the end of Name matches only if Name ends with a separator.
                    bool check = (separator + typeName).IndexOf(separator + optionName + separator) == -1;
                    if (check)
                        Itp6K4N27Er.Items.Add(optionName, false);
                    else
                        Itp6K4N27Er.Items.Add(optionName, true);
                }

                if (f0m6KyW5Vsu.SelectedIndex >= 0)
                    eXZ6UUQrYIj();
                else
                    f0m6KyW5Vsu.SelectedIndex = 0;

                Gqg6KbX5qap.Text = savedRow["LineCount"].ToString();
                Bku6KAfEj9s.Text = savedRow["Memo"].ToString();

                // Both handlers are detached so that setting Checked in code does not run them.
                // They are attached again once the controls are set.
                kyk6KLu45Aw.CheckedChanged -= new EventHandler(owm6U4JlpyG);
                r3c6KOUlC72.CheckedChanged -= new EventHandler(BnG6UhInxOo);
                // r3c6KOUlC72 is checked when either LineCount or Memo has text, and kyk6KLu45Aw
                // is always its opposite.
                r3c6KOUlC72.Checked = !string.IsNullOrEmpty(Gqg6KbX5qap.Text) || !string.IsNullOrEmpty(Bku6KAfEj9s.Text);
                kyk6KLu45Aw.Checked = !r3c6KOUlC72.Checked;

                bool enabled = r3c6KOUlC72.Checked;
                Gqg6KbX5qap.Enabled = enabled;
                Bku6KAfEj9s.Enabled = enabled;
                p8L6URgaDpo(enabled);
                Hrr6KllkNHq.Enabled = enabled;
                i4R6KwvI56S.Enabled = enabled;

                kyk6KLu45Aw.CheckedChanged += new EventHandler(owm6U4JlpyG);
                r3c6KOUlC72.CheckedChanged += new EventHandler(BnG6UhInxOo);
            }
            catch (Exception e)
            {
                QqAwwdbsENqylBouHMLU(e);
            }
        }
        #endregion

        #region 提交操作权限实现
        /// <summary>
        /// 提交操作权限实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // sr is declared outside the try so finally can close it, and only the receiveUnit
            // branch assigns it.
            StreamReader sr = null;
            try
            {
                wwHttp http = new wwHttp();
                http.Timeout = 2;
                cYAiL6bhJBtn9SZwZlLe(http, true);
                BackgroundWorker bw = sender as BackgroundWorker;

                // Cancellation is checked before any request is built and again after it is sent.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                http.AddPostKey("sn", ((PublicData)QCetFqbsuQXrB9hH82WO()).sn);
                // Any value of MsQ6Ufu5TP4 other than the three handled sends no request, but the
                // error and header checks below still run.
                if (MsQ6Ufu5TP4 == "receiveUnit")
                {
                    sr = http.SendPoData(((PublicData)QCetFqbsuQXrB9hH82WO()).serverurl + "/Microseism/InterfaceV1.aspx?Action=receiveUnit" + (string)uDOgdbbhC5HbEKBuBqAc() + "&cmpid=" + PublicData.siteid + "&BindName=" + MsQ6Ufu5TP4);
                }
                else if (MsQ6Ufu5TP4 == "receiveStaff")
                {
                    // If xFY6UiXu033 has entries and UpdateBindNames returns false, the result is
                    // a localized error message and nothing is posted.
                    if (xFY6UiXu033.Count > 0 && !new SettingsManage().UpdateBindNames(this.xFY6UiXu033))
                    {
                        e.Result = LanguageHelper.C34FA36B(LanguageHelper.C34FA36B(SvLNBxbs9xhsyy3qk16B().ReadConfig("OrderPage", "SetOperatorForm_TwoUserSetNameError")));
                        return;
                    }

                    // The caller must pass a MemoryStream as the worker argument. Another type
                    // makes the cast throw, and the catch below only logs it.
                    MemoryStream ms = (MemoryStream)e.Argument;
                    http.AddPostKey("sessionid", PublicData.GetSessionID());
                    http.PostMultipartFile("Attachment", ms);
                    pCJ7wDbhccg4JBUQgclJ(http, ((PublicData)QCetFqbsuQXrB9hH82WO()).serverurl + "/Microseism/InterfaceV1.aspx?Action=receiveStaff" + (string)uDOgdbbhC5HbEKBuBqAc() + "&cmpid=" + PublicData.siteid + "&BindName=" + MsQ6Ufu5TP4);
                }
                else if ( MsQ6Ufu5TP4 == "OrderCourse" )
                {
                    // Each entry of Oa86UrSTxkY becomes a post key, and its value is first passed
                    // through TUHS3ibhNm2xM3P6ySK5.
                    foreach ( DictionaryEntry de in this.Oa86UrSTxkY )
                    {
                        http.AddPostKey( de.Key.ToString(), (string)TUHS3ibhNm2xM3P6ySK5(de.Value.ToString()));
                    }

                    pCJ7wDbhccg4JBUQgclJ(http, ((PublicData)QCetFqbsuQXrB9hH82WO()).serverurl + "/Microseism/InterfaceV1.aspx?Action=OrderCourse" + (string)uDOgdbbhC5HbEKBuBqAc() + "&cmpid=" + PublicData.siteid + (string)H9IWXJbssbnv5VUrVxQw(18906));
                }

                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // When the request fails, the error message string becomes the result.
                if (http.Error)
                {
                    e.Result = http.ErrorMessage;
                    return;
                }
                // The Content-Type decides the result. An Excel type yields a stream read from sr,
                // or an "invalid data" message if that stream is empty. Any other type yields the
                // Content-Type string itself.
                string dd = http.GetResponseHeader("Content-Type");
                switch (dd)
                {
                    case "application/ms-excel":
            var result = http.PoMemoryStream(sr, false);
                        if (result.Length>0)
                        e.Result = result;
                        else e.Result = LanguageHelper.C34FA36B(LanguageHelper.C34FA36B(SvLNBxbs9xhsyy3qk16B().ReadConfig("OrderPage", "SetOperatorForm_InvalidData")));//导出的数据为空
                        break;
                    default:
                        e.Result = dd;
                        break;
                }
            }
            catch (Exception x)
            {
                // The exception is logged and not rethrown, so the worker completes with no Error.
                PublicData.WriteLog(LanguageHelper.C34FA36B(SvLNBxbs9xhsyy3qk16B().ReadConfig("OrderPage", "SetOperatorForm_EditFailed")) + x.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

        }
        #endregion

        #region 工作单处理进度(提交操作权限实现结束）
        private void BeginLoadReceiveUnits()
        {
            // The method returns while the worker is busy, because RunWorkerAsync throws
            // InvalidOperationException on a busy worker.
            if (qrt6KZqkyDE.IsBusy)
                return;

            // A new dataset receives the loaded data, and the rows held before are dropped.
            operatorsDS1 = new OperatorsDS1();
            // Four controls stay disabled and the progress bar starts at 0 while loading runs.
            SLy6K6nv3hn.Enabled = cCd6KNXFMrb.Enabled = qDu6K8Dbh98.Enabled = Kvu6Kc1Coqc.Enabled = false;
            kWV6KPdaIsY.Text = (string)sjDyj0bszTV0gCC3TZ0x();
            UQV6KTGYj7T.Visible = true;
            UQV6KTGYj7T.Value = 0;
            // The mode is set before the worker starts so the DoWork code sees "receiveUnit".
            MsQ6Ufu5TP4 = "receiveUnit";
            vnf6KjouweJ.Enabled = true;
            qrt6KZqkyDE.RunWorkerAsync();
        }

        private void ResizeCheckedLists()
        {
            SizeF size;
            Graphics g = CreateGraphics();
            try
            {
                // Each list is at least 50 wide before 15 of padding is added. If the widest item
                // measures 120.4, Convert.ToInt32 gives 120 and the width is 135. If every item is
                // narrower than 50, the width is 65.
                int c = 50;
                foreach (object o in Itp6K4N27Er.Items)
                {
                    size = g.MeasureString(o.ToString(), Itp6K4N27Er.Font);
                    c = Math.Max(Convert.ToInt32(size.Width), c);
                }
                Itp6K4N27Er.Width = c + 15;
                c = 50;
                foreach (object o in checkedListBox3.Items)
                {
                    // checkedListBox3 items are measured with Itp6K4N27Er's font, not with their
                    // own.
                    size = g.MeasureString(o.ToString(), Itp6K4N27Er.Font);
                    c = Math.Max(Convert.ToInt32(size.Width), c);
                }
                checkedListBox3.Width = c + 15;
            }
            finally
            {
                // The Graphics from CreateGraphics is disposed even if measuring throws.
                if (g != null) ((IDisposable)g).Dispose();
            }
        }
        #endregion
    }

}

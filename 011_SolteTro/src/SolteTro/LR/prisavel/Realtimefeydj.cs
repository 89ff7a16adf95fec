/*
 * Code-behind for a Windows Forms control that wires a month-range filter, a stored server list,
 * an embedded HTML view and several buttons to shared state in PublicData and to the control's own
 * events. Date changes recompute a month span and reload the site. Link clicks in the HTML view
 * are parsed and, after a permission check, forwarded to OnViewTel subscribers. The button
 * handlers raise OnGongJj, OnEditGongJj and OnQuxiao with the same pair of fields. The
 * ShowMaliciousVisitors handler reuses an existing owned window where it can.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SolteTro.LR.Dialog;
using System.Windows.Forms;
using SolteTro.LR.Tables;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using mshtml;

namespace SolteTro.LR.prisavel
{
    public partial class Realtimefeydj : UserControl
    {
        private void initGuanzhururi3(object sender, EventArgs e)
        {
            if (!dateTimePicker3.Value.Equals(dateTimePicker2.Value))
            {
                return;
            }
            else
            {
                dateTimePicker3.Value = dateTimePicker2.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker3.Value.Equals(dateTimePicker2.Value))
            {
                dateTimePicker3.Value = dateTimePicker2.Value;
            }

            // DateDiff with DateInterval.Month counts calendar-month boundaries crossed, not
            // elapsed days, so Jan 31 to Feb 1 gives 1, and any two dates in the same month give
            // 0.
            PublicData.si.MonthSpan = Convert.ToInt32(Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, dateTimePicker2.Value, dateTimePicker3.Value, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1));
            // The span never goes below 2: a same-month result of 0 or a one-boundary result of 1
            // both become 2 before the reload.
            if (PublicData.si.MonthSpan < 2)
            {
                PublicData.si.MonthSpan = 2;
            }

            ReloadSite(PublicData.siteid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbcid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The handler forces the radio button to checked before it looks up the current
                // session.
                rbcid.Checked = true;
                PublicData pd = (PublicData)PublicData.GetPD();
                // Rows.Find searches by primary key, so ods must have one. Otherwise it throws,
                // and the catch below shows the stack trace. A session id with no row leaves the
                // text box unchanged.
                DataRow Srdr = pd.ods.Rows.Find(pd.currentsessionid);
                if (Srdr != null)
                {
                    txbCIDOrIP.Text = Srdr[PublicData.txtip].ToString();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.StackTrace.ToString()); }
        }

        public void initComboBox1()
        {
            try
            {
                // The table is rebuilt on every call, so earlier rows are dropped before
                // rebinding.
                BVxqAvrcuaV = new DataTable();//创建dt用来填充ComboBox

                BVxqAvrcuaV.Columns.Add("ID", System.Type.GetType("System.String"));
                BVxqAvrcuaV.Columns.Add("Item", System.Type.GetType("System.String"));

                // With ID as primary key, a second entry with an ID already in the table throws a
                // ConstraintException. The per-item catch shows it, skips that entry and goes on
                // with the rest.
                BVxqAvrcuaV.PrimaryKey = new DataColumn[] { BVxqAvrcuaV.Columns[0] };//ID为主键
                if (PublicData.si.SaveServerList != null)
                {
                    foreach (string item in PublicData.si.SaveServerList)
                    {
                        // Each entry is "ID|Item", e.g. "3|Main" gives ID "3" and Item "Main".
                        // Empty parts are dropped, so an entry with fewer than two non-empty parts
                        // fails on arr[1] and is only reported.
                        string[] arr = item.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);// arr[0] arr[1];
                        try
                        {
                            //添加检索列数据
                            BVxqAvrcuaV.Rows.Add(new object[] { arr[0], arr[1] });
                        }
                        catch (Exception ex)
                        {

                            MessageBox.Show(ex.ToString());
                        }

                    }
                }


                // Binding after the loop means the combo box shows only the rows that were added
                // without error.
                comboBox1.DataSource = BVxqAvrcuaV;
                comboBox1.DisplayMember = "Item";//显示的列

                comboBox1.ValueMember = "ID"; //像SelectedValue从数据表中返回的值
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());

            }

        }

        public event OnGongJjHandler OnGongJj
        {
            // Synchronized on an instance accessor locks the control itself while the delegate is
            // combined. Delegate.Combine on a null field just returns the new handler, and
            // removing the last handler sets the field back to null.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                g46qApY9CbW = (OnGongJjHandler)Delegate.Combine(g46qApY9CbW, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                g46qApY9CbW = (OnGongJjHandler)Delegate.Remove(g46qApY9CbW, value);
            }
        }

        public event OnViewTelHandler OnViewTel
        {
             [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                sChqAz3bFje = (OnViewTelHandler)Delegate.Combine(sChqAz3bFje, value);
            }
             [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                sChqAz3bFje = (OnViewTelHandler)Delegate.Remove(sChqAz3bFje, value);
            }
        }

        public event OnEditGongjiHandler OnEditGongJj
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                uTPqC9WrBgR = (OnEditGongjiHandler)Delegate.Combine(uTPqC9WrBgR, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                uTPqC9WrBgR = (OnEditGongjiHandler)Delegate.Remove(uTPqC9WrBgR, value);
            }
        }

        public event OnQuxiaoHandler OnQuxiao
        {
             [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                IgTqC6KZUFW = (OnQuxiaoHandler)Delegate.Combine(IgTqC6KZUFW, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                IgTqC6KZUFW = (OnQuxiaoHandler)Delegate.Remove(IgTqC6KZUFW, value);
            }
        }



        /// <summary>
        /// Tag carries HTML waiting to be written once the document exists. Clearing it stops a
        /// later completion from writing the same HTML again.
        /// </summary>
        private void webBrowser1_DocumentCompleted_1(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.Tag != null)
            {
                webBrowser1.Document.Body.InnerHtml = webBrowser1.Tag.ToString();
                webBrowser1.Tag = null;
            }

            // Removing before adding keeps a single click subscription if completion fires more
            // than once for the same body.
            webBrowser1.Document.Body.Click -= new HtmlElementEventHandler(wbDocClick);
            webBrowser1.Document.Body.Click += new HtmlElementEventHandler(wbDocClick);
        }

        private void wbDocClick(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (webBrowser1.Document.Body == null)
                {
                    return;
                }

                IHTMLDocument2 igetdc2 = webBrowser1.Document.DomDocument as IHTMLDocument2;

                // The document's active element is taken as the clicked link. Anything that is not
                // an anchor keeps its default click behaviour through ReturnValue true.
                IHTMLAnchorElement anly = igetdc2.activeElement as IHTMLAnchorElement;

                if (anly == null)
                {
                    e.ReturnValue = true;
                    return;
                }

                if (((IHTMLElement)anly).tagName == "A")
                {
                    Console.WriteLine(((IHTMLElement)anly).tagName);
                }

                string aa;
                string[] values;
                PublicData si;
                SetOperatorFrm.operatorkind rightint;

                // The markers are matched case-sensitively. "aGongjilock" does not contain
                // "gjlock", so each link takes exactly one branch.
                if (anly.href != null && anly.href.Contains("gjlock"))
                {
                    aa = anly.href.Replace("gjlock", "");
                    if (!string.IsNullOrEmpty(aa))
                    {
                        // After the marker is removed the rest is split on '_'. For "12_abc",
                        // values[0] "12" becomes the integer 12 and values[1] is "abc". A
                        // non-numeric first part throws in Convert.ToInt32 and ends in the message
                        // box below.
                        values = aa.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        // When OnViewTel has no subscribers, the click does nothing and shows no
                        // permission message.
                        if (values.Length > 1 && sChqAz3bFje != null)
                        {
                            si = (PublicData)PublicData.GetPD();
                            rightint = (SetOperatorFrm.operatorkind)si.quanxianint;
                            ///=====查看电话====
                            if (si.isadmin || (rightint & SetOperatorFrm.operatorkind.k54) != 0)
                            {
                                sChqAz3bFje(Convert.ToInt32(values[0]), values[1], "");
                            }
                            else
                            {
                                ShowNoRight(GetNoRightText());
                            }
                        }
                    }
                }
                else if (anly.href != null && anly.href.Contains("aGongjilock"))
                {
                    aa = anly.href.Replace("aGongjilock", "");
                    if (!string.IsNullOrEmpty(aa))
                    {
                        values = aa.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (values.Length > 1 && sChqAz3bFje != null)
                        {
                            si = (PublicData)PublicData.GetPD();
                            rightint = (SetOperatorFrm.operatorkind)si.quanxianint;
                            ///=====查看电话====
                            if (si.isadmin || (rightint & SetOperatorFrm.operatorkind.k54) != 0)
                            {
                                // The third argument lets the subscriber tell this link kind apart
                                // from the gjlock kind, which passes an empty string.
                                sChqAz3bFje(Convert.ToInt32(values[0]), values[1], "aGongjilock");
                            }
                            else
                            {
                                ShowNoRight(GetNoRightText());
                            }
                        }
                    }
                }

                // For an anchor, false cancels the browser's own handling of the click, so the
                // link is handled only by the code above.
                e.ReturnValue = false;
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);

            }


        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GongJi_Click(object sender, EventArgs e)
        {
            try
            {
                // The null check means the button does nothing when no handler is attached.
                // Exceptions thrown by subscribers are logged, not shown.
                if (g46qApY9CbW != null)
                {
                    // The same two fields go into the event args for all three buttons, so
                    // subscribers tell the actions apart only by which event fired.
                    g46qApY9CbW(this, new GongJiEventArgs(wP5qArjaOKM, DfEqAoZi5uB));
                }

            }
            catch (Exception ex)
            {
                ErrLog(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditGongJi_Click(object sender, EventArgs e)
        {
            try
            {
               
                if (uTPqC9WrBgR != null)
                {
                  
                    uTPqC9WrBgR(this, new GongJiEventArgs(wP5qArjaOKM, DfEqAoZi5uB));
                }

            }
            catch (Exception ex)
            {
                ErrLog(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Quxiao_Click(object sender, EventArgs e)
        {
            try
            {
               
                if (IgTqC6KZUFW != null)
                {
                  
                    IgTqC6KZUFW(this, new GongJiEventArgs(wP5qArjaOKM, DfEqAoZi5uB));
                }
                
            }
            catch (Exception ex)
            {
                ErrLog(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMaliciousVisitors(object sender, EventArgs e)
        {
            Frm_MaliciousVisitors frmmalicious;
            int i = default;

            try
            {
                // Owned windows are matched by their Name property. A match is shown, activated
                // and raised, and no second instance is created.
                for (i = 0; i < ParentForm.OwnedForms.Length; i++)
                {
                    if (ParentForm.OwnedForms[i].Name == "Frm_MaliciousVisitors")
                    {
                        ParentForm.OwnedForms[i].Show();
                        ParentForm.OwnedForms[i].Activate();
                        ParentForm.OwnedForms[i].BringToFront();
                        return;
                    }
                }

                frmmalicious = new Frm_MaliciousVisitors();
                // Showing with ParentForm as owner puts the new window into OwnedForms, where the
                // loop above looks for it on the next call. A null ParentForm throws, and the
                // catch shows the message.
                frmmalicious.Show(ParentForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}

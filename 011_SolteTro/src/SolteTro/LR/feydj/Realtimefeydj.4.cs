using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
    public partial class Realtimefeydj : UserControl
    {
        public event OnSetRulesHandler OnSetRules
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns the new handler when the current list is null, so the
                // first subscription needs no special case.
                dQDqCq5cSmJ = (OnSetRulesHandler)Delegate.Combine(dQDqCq5cSmJ, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                dQDqCq5cSmJ = (OnSetRulesHandler)Delegate.Remove(dQDqCq5cSmJ, value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string text = null;
            int num = 0;
            DateTime dateTime = DateTime.MinValue;
            DateTime dateTime2 = DateTime.MinValue;
            DateTime dateTime3 = DateTime.MinValue;
            int num2 = 0;
            try
            {
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    MessageBox.Show(Properties.Resources.EmptyInputTip);
                    textBox1.Focus();
                    return;
                }
                // The query condition list is written at indexes 2, 3, 5 and 9 below, so it must
                // hold at least 12 entries; anything shorter is rebuilt and reloaded first.
                if (PublicData.instanceCommParameter.queryCondition.Count < 12)
                {
                    PublicData.InitQueryCondition();
                    PublicData.LoadQueryCondition();
                }
                PublicData.instanceCommParameter.queryCondition[2] = comboBox1.SelectedItem.ToString();
                text = textBox1.Text.Replace("", "");
                PublicData.instanceCommParameter.queryCondition[3] = text;
                int.TryParse(comboBox2.Text, out num);
                PublicData.instanceCommParameter.queryCondition[5] = num.ToString();
                if (rbcid.Checked)
                {
                    PublicData.instanceCommParameter.queryCondition[9] = "";
                }
                else
                {
                    PublicData.instanceCommParameter.queryCondition[9] = "";
                }
                PublicData.RefreshSite(PublicData.siteid);
                dateTime = dateTimePicker2.Value;
                dateTime2 = dateTimePicker3.Value;
                // The allowed span is two calendar months from the begin date, e.g. a begin date
                // of 15 January gives a limit of 15 March. A later end date only shows the tip;
                // the rule is still raised.
                dateTime3 = dateTime.AddMonths(2);
                if (dateTime2 > dateTime3)
                {
                    MessageBox.Show(Properties.Resources.DateRangeTip1 + Properties.Resources.DateRangeTip2 + PublicData.instanceCommParameter.tipMessage);
                }
                // The type is 1 for caller ID and 0 only when the IP option is chosen and caller
                // ID is not.
                num2 = 1;
                if (!rbcid.Checked && rbIP.Checked)
                {
                    num2 = 0;
                }
                // The stored type and dates change only when a handler is subscribed, so without
                // one they keep their earlier values.
                if (dQDqCq5cSmJ != null)
                {
                    feytype = num2;
                    feybegin = dateTime;
                    feyend = dateTime2;
                    dQDqCq5cSmJ(this, new GongJiEventArgs(dateTime, dateTime2, num2));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ToDefault()
        {
            string text = null;
            string[] array = null;
            int num = 0;
            string[] array2 = null;
            try
            {
                BVxqAvrcuaV.Rows.Clear();
                if (PublicData.instanceCommParameter.siteList != null)
                {
                    PublicData.instanceCommParameter.siteList.Clear();
                }
                else
                {
                    PublicData.instanceCommParameter.siteList = new StringCollection();
                }
                // The site list text is read in the culture taken from the configured language, so
                // each language can supply its own default sites.
                text = Properties.Resources.ResourceManager.GetString("", new CultureInfo(PublicData.instanceCommParameter.language.ToString()));
                array = text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (array != null && array.Length != 0)
                {
                    // Counting starts at 1, so the first '|' segment is never turned into a site
                    // row; each later segment supplies a session name and a file name separated by
                    // a comma.
                    for (num = 1; num < array.Length; num++)
                    {
                        array2 = array[num].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (array2 != null && array2.Length != 0)
                        {
                            BVxqAvrcuaV.Rows.Add(new object[] { array2[0], array2[1] });
                            // This key must be built the same way in the add and delete handlers,
                            // or Remove will not find the entry.
                            PublicData.instanceCommParameter.siteList.Add(array2[0] + "" + array2[1]);
                        }
                    }
                    RefreshButtonState();
                }
                // This needs at least one item in the combo box, or setting index 0 throws and the
                // catch shows the error.
                comboBox1.SelectedIndex = 0;
                PublicData.RefreshSite(PublicData.siteid);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Realtimefeydj_Load(object sender, EventArgs e)
        {
            ToDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshButtonState()
        {
            // The button is enabled only while at least one site row exists.
            if (BVxqAvrcuaV.Rows.Count > 0)
            {
                TydqALoV2I2.Enabled = true;
                return;
            }
            TydqALoV2I2.Enabled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnDeleteSite_Click(object sender, EventArgs e)
        {
            bool flag = false;
            try
            {
                // The lookup uses the table's primary key; when no row matches, nothing is
                // removed, but the button state is still recomputed.
                DataRow dataRow = BVxqAvrcuaV.Rows.Find(comboBox1.SelectedItem.ToString());
                flag = dataRow == null;
                if (!flag)
                {
                    // The key is rebuilt from the row's sessionname and filename columns to match
                    // the entry added when the site was loaded or added.
                    PublicData.instanceCommParameter.siteList.Remove(dataRow["sessionname"] + "" + dataRow["filename"]);
                    BVxqAvrcuaV.Rows.Remove(dataRow);
                    PublicData.RefreshSite(PublicData.siteid);
                }
                TydqALoV2I2.Enabled = BVxqAvrcuaV.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnAddSite_Click(object sender, EventArgs e)
        {
            try
            {
                Frm_SetSearchSite frm_SetSearchSite = new Frm_SetSearchSite();
                bool flag = frm_SetSearchSite.ShowDialog() == DialogResult.OK;
                if (flag)
                {
                    // The values are added in column order, session name first and then file name,
                    // which the delete handler reads back by those column names.
                    BVxqAvrcuaV.Rows.Add(new string[]
                    {
                        frm_SetSearchSite.ReturnValue(),
                        frm_SetSearchSite.ReturnValue2()
                    });
                    comboBox1.Text = frm_SetSearchSite.ReturnValue();
                    PublicData.instanceCommParameter.siteList.Add(frm_SetSearchSite.ReturnValue() + "" + frm_SetSearchSite.ReturnValue2());
                    comboBox1.Focus();
                    PublicData.RefreshSite(PublicData.siteid);
                    RefreshButtonState();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.Replace(" ", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbcid_CheckedChanged(object sender, EventArgs e)
        {
            DataRow dataRow = null;
            // CheckedChanged fires on both the button losing and gaining its check, so only the
            // newly checked button fills the text box.
            bool flag = !(sender as RadioButton).Checked;
            if (flag)
            {
                return;
            }
            // When the current session has no row, the text box keeps whatever it held.
            dataRow = PublicData.instanceCommInc.ods.Rows.Find(PublicData.instanceCommInc.currentsessionid);
            if (dataRow != null)
            {
                txbCIDOrIP.Text = dataRow["callerid"].ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbIP_CheckedChanged(object sender, EventArgs e)
        {
            bool flag = !(sender as RadioButton).Checked;
            if (flag)
            {
                return;
            }
            txbCIDOrIP.Text = PublicData.instanceCommInc.currentIP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txbCIDOrIP_Validating(object sender, CancelEventArgs e)
        {
            bool flag = txbCIDOrIP.Text == "";
            if (flag)
            {
                return;
            }
            if (rbcid.Checked)
            {
                MessageBox.Show(Properties.Resources.CIDTip);
            }
            else
            {
                MessageBox.Show(Properties.Resources.IPTip);
            }
            txbCIDOrIP.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillCurrentTarget(object sender, EventArgs e)
        {
            // With no row for the current session, neither the text box nor the stored caller ID
            // and IP are changed.
            DataRow dataRow = PublicData.instanceCommInc.ods.Rows.Find(PublicData.instanceCommInc.currentsessionid);
            if (dataRow == null)
            {
                return;
            }
            txbCIDOrIP.Text = dataRow["callerid"].ToString();
            wP5qArjaOKM = dataRow["callerid"].ToString();
            DfEqAoZi5uB = PublicData.instanceCommInc.currentIP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckAttackState(ref bool boolState)
        {
            string[] array = ConvertIPV4.SpliteIPV4(wP5qArjaOKM);
            string[] array2 = ConvertIPV4.SpliteIPV4(DfEqAoZi5uB);
            // The state is true when either the stored caller ID or the stored IP splits into a
            // non-null result, and false only when both give null.
            if (array != null || array2 != null)
            {
                boolState = true;
            }
            else
            {
                boolState = false;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.Util;
using System.Web;
using Zoos_Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;


namespace SolteTro.LR.Dialog
{
    public partial class SetContactFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every helper casts its object arguments, so an argument of the wrong type throws
        /// InvalidCastException. Setting SelectedIndex also raises the tab control's
        /// SelectedIndexChanged event.
        /// </summary>
        internal static void SetTabSelectedIndex(object tabControl, int index)
        {
            ((TabControl)tabControl).SelectedIndex = index;
        }

        internal static void SetTabPageVisualStyleBackColor(object tabPage, bool value)
        {
            ((TabPage)tabPage).UseVisualStyleBackColor = value;
        }

        internal static void SetLabelTabStop(object label, bool value)
        {
            ((Label)label).TabStop = value;
        }

        internal static void AddLinkLabelLinkClicked(object linkLabel, object handler)
        {
            ((LinkLabel)linkLabel).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle style)
        {
            ((ComboBox)comboBox).DropDownStyle = style;
        }

        internal static void AddComboBoxSelectedIndexChanged(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// Fires after Leave. Cancelling it keeps focus in the control.
        /// </summary>
        internal static void AddControlValidating(object control, object handler)
        {
            ((Control)control).Validating += (CancelEventHandler)handler;
        }

        /// <summary>
        /// Setting Handled on the event args drops the typed character.
        /// </summary>
        internal static void AddControlKeyPress(object control, object handler)
        {
            ((Control)control).KeyPress += (KeyPressEventHandler)handler;
        }

        internal static void SetButtonBaseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddControlClick(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// Also fires when Text is set in code, for example through SetControlText.
        /// </summary>
        internal static void AddControlTextChanged(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        internal static void AddControlLeave(object control, object handler)
        {
            ((Control)control).Leave += (EventHandler)handler;
        }

        internal static void AddControlEnter(object control, object handler)
        {
            ((Control)control).Enter += (EventHandler)handler;
        }

        internal static void SetListControlFormattingEnabled(object listControl, bool value)
        {
            ((ListControl)listControl).FormattingEnabled = value;
        }

        internal static void AddListBoxSelectedIndexChanged(object listBox, object handler)
        {
            ((ListBox)listBox).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The range must be a ToolStripItem array, and a null array throws.
        /// </summary>
        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        internal static void SetStatusStripSizingGrip(object statusStrip, bool value)
        {
            ((StatusStrip)statusStrip).SizingGrip = value;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void SetToolStripStatusLabelSpring(object label, bool value)
        {
            ((ToolStripStatusLabel)label).Spring = value;
        }

        /// <summary>
        /// Without this, CancelAsync throws and CancellationPending never turns true, so the DoWork
        /// loop cannot stop early.
        /// </summary>
        internal static void SetWorkerSupportsCancellation(object worker, bool value)
        {
            ((BackgroundWorker)worker).WorkerSupportsCancellation = value;
        }

        /// <summary>
        /// The handler runs on a thread-pool thread and must not touch controls. Hand values back
        /// through SetDoWorkResult.
        /// </summary>
        internal static void AddWorkerDoWork(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        }

        /// <summary>
        /// Raised on the thread that called RunWorkerAsync, which is the UI thread here, so
        /// controls may be updated in this handler.
        /// </summary>
        internal static void AddWorkerRunWorkerCompleted(object worker, object handler)
        {
            ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        }

        internal static void SetDataSetName(object dataSet, object name)
        {
            ((DataSet)dataSet).DataSetName = (string)name;
        }

        internal static void SetDataSetSchemaSerializationMode(object dataSet, SchemaSerializationMode mode)
        {
            ((DataSet)dataSet).SchemaSerializationMode = mode;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static object GetControlControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static void SetFormMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetControlName2(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        /// <summary>
        /// Changing this after the window handle exists makes the form recreate its handle.
        /// </summary>
        internal static void SetFormShowInTaskbar(object form, bool value)
        {
            ((Form)form).ShowInTaskbar = value;
        }

        internal static void AddFormLoad(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// With false, the pending layout is not run here, and PerformControlLayout then runs it
        /// once for the whole container.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Pairs with a BeginInit call. Property changes made in between take effect here.
        /// </summary>
        internal static void EndInitialize(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void ResumeControlLayoutDeferred(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayoutPass(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void InvokeHostStartup()
        {
            global::RuntimeSupport.Bootstrap.Preload();
        }

        internal static void SetListControlDisplayMember(object listControl, object member)
        {
            ((ListControl)listControl).DisplayMember = (string)member;
        }

        internal static void SetListControlValueMember(object listControl, object member)
        {
            ((ListControl)listControl).ValueMember = (string)member;
        }

        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        internal static object GetPublicDataLngTb(object publicData)
        {
            return ((PublicData)publicData).LngTb;
        }

        /// <summary>
        /// Binding can raise SelectedIndexChanged, so any handler attached earlier runs during the
        /// bind. Set DisplayMember and ValueMember before this.
        /// </summary>
        internal static void SetComboBoxDataSource(object comboBox, object dataSource)
        {
            ((ComboBox)comboBox).DataSource = dataSource;
        }

        internal static object GetSettingsDefault()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        internal static object GetSettingsWebsiteId(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).websiteid;
        }

        internal static object ValidateServerUrl(object url)
        {
            return CheckData.ChecKServerUrl((string)url);
        }

        internal static object GetDataGatewayValue()
        {
            return global::Access.BrowserStartupHelper.CreateFallbackFont();
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static object GetReportGatewayValue()
        {
            return global::Localization.Strings2.LocalizedString13();
        }

        internal static void SetToolTipText(object toolTip, object control, object text)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static int GetProgressBarValue(object progressBar)
        {
            return ((ToolStripProgressBar)progressBar).Value;
        }

        /// <summary>
        /// Rounds half to even, so 2.5 gives 2 and 3.5 gives 4. Values outside the Int32 range
        /// throw OverflowException.
        /// </summary>
        internal static int ConvertToInt(double value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Must lie between the bar's Minimum and Maximum, or ArgumentOutOfRangeException is
        /// thrown. Clamp computed percentages first.
        /// </summary>
        internal static void SetProgressBarValue(object progressBar, int value)
        {
            ((ToolStripProgressBar)progressBar).Value = value;
        }

        internal static bool IsWorkerBusy(object worker)
        {
            return ((BackgroundWorker)worker).IsBusy;
        }

        internal static void SetControlEnabled2(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        internal static object GetReportGatewayQueryValue()
        {
            return global::Localization.Strings2.LocalizedString17();
        }

        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static void SetToolStripItemVisible(object item, bool value)
        {
            ((ToolStripItem)item).Visible = value;
        }

        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and must stay short.
        /// </summary>
        internal static void SetTimerEnabled(object timer, bool value)
        {
            ((Timer)timer).Enabled = value;
        }

        /// <summary>
        /// Throws InvalidOperationException while the worker is still busy, so test IsWorkerBusy
        /// first.
        /// </summary>
        internal static void RunWorkerAsync12(object worker)
        {
            ((BackgroundWorker)worker).RunWorkerAsync();
        }

        internal static void SetHttpHandlerPostMode(object handler, int value)
        {
            ((HttpHandler)handler).PostMode = value;
        }

        internal static void SetHttpHandlerKeepAlive(object handler, bool value)
        {
            ((HttpHandler)handler).KeepAlive = value;
        }

        internal static object GetPublicDataSnInfo(object publicData)
        {
            return ((PublicData)publicData).GetSNInfo();
        }

        internal static void AddHttpPostKey(object handler, object key, object value)
        {
            ((HttpHandler)handler).AddPostKey((string)key, (string)value);
        }

        internal static object GetDoWorkArgument(object args)
        {
            return ((DoWorkEventArgs)args).Argument;
        }

        internal static bool IsWorkerCancellationPending(object worker)
        {
            return ((BackgroundWorker)worker).CancellationPending;
        }

        /// <summary>
        /// DoWorkEventArgs derives from CancelEventArgs, so this serves both cases. In DoWork it
        /// makes the completed event report Cancelled. In Validating it keeps focus on the control.
        /// </summary>
        internal static void SetCancelEventArgsCancel(object args, bool value)
        {
            ((CancelEventArgs)args).Cancel = value;
        }

        internal static object GetContactGatewayValue()
        {
            return global::Access.BrowserStartupHelper.ReadConfigValue();
        }

        /// <summary>
        /// Null entries count as empty strings, but a null array throws ArgumentNullException.
        /// </summary>
        internal static object ConcatStrings(object values)
        {
            return string.Concat((string[])values);
        }

        internal static object GetHttpUrlStream(object handler, object url)
        {
            return ((HttpHandler)handler).GetUrlStream((string)url);
        }

        /// <summary>
        /// The result of AddPostFile is passed through unchanged.
        /// </summary>
        internal static bool AddHttpPostFile(object handler, object key, object path)
        {
            return ((HttpHandler)handler).AddPostFile((string)key, (string)path);
        }

        internal static object GetHttpErrorMsg(object handler)
        {
            return ((HttpHandler)handler).ErrorMsg;
        }

        internal static void SetDoWorkResult(object args, object result)
        {
            ((DoWorkEventArgs)args).Result = result;
        }

        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        internal static DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }

        internal static object GetHttpUrl(object handler, object url)
        {
            return ((HttpHandler)handler).GetUrl((string)url);
        }

        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static bool GetHttpHandlerError(object handler)
        {
            return ((HttpHandler)handler).Error;
        }

        internal static object GetHttpHeaders(object handler)
        {
            return ((HttpHandler)handler).Headers;
        }

        internal static object GetNameValueCollectionItem(object collection, object name)
        {
            // Returns null when the header is absent. Names match case-insensitively, and repeated
            // headers come back joined with commas.
            return ((System.Collections.Specialized.NameValueCollection)collection)[(string)name];
        }

        internal static bool AreStringsEqual(object first, object second)
        {
            // Compares ordinally and case-sensitively. Two nulls count as equal.
            return (string)first == (string)second;
        }

        internal static object ReadHttpStreamContent(object handler, object reader, bool noz)
        {
            return ((HttpHandler)handler).jieya_Stream((System.IO.StreamReader)reader, noz);
        }

        /// <summary>
        /// Throws NotSupportedException for streams that cannot seek, such as a raw network
        /// response.
        /// </summary>
        internal static long GetStreamLength(object stream)
        {
            return ((System.IO.Stream)stream).Length;
        }

        /// <summary>
        /// Turns '+' into a space as well as decoding %xx escapes.
        /// </summary>
        internal static object UrlDecodeText(object text)
        {
            return HttpUtility.UrlDecode((string)text);
        }

        /// <summary>
        /// Ordinal and case-sensitive. A null value throws ArgumentNullException.
        /// </summary>
        internal static bool StringContains(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        internal static void WriteDebugMessage(object message)
        {
            DebugLogger.debug((string)message);
        }

        internal static void CloseTextReader(object reader)
        {
            ((System.IO.TextReader)reader).Close();
        }

        internal static bool IsAsyncOperationCancelled(object args)
        {
            return ((AsyncCompletedEventArgs)args).Cancelled;
        }

        internal static object GetAccountGatewayValue()
        {
            return global::ApiFacade.SessionProvider.GetAccountGateway();
        }

        internal static object GetAsyncOperationError(object args)
        {
            return ((AsyncCompletedEventArgs)args).Error;
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// Modal. It blocks the calling thread until the user closes the box.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// Result rethrows a DoWork exception wrapped in TargetInvocationException, and throws
        /// InvalidOperationException if the run was cancelled, so check IsAsyncOperationCancelled
        /// and GetAsyncOperationError before this.
        /// </summary>
        internal static object GetWorkerCompletedResult(object args)
        {
            return ((RunWorkerCompletedEventArgs)args).Result;
        }

        internal static object GetAccountQueriesValue()
        {
            return global::ApiFacade.SessionProvider.GetAccountQueries();
        }

        internal static object GetSessionGatewayValue()
        {
            return global::SessionGateway.SessionQueries.GetSessionGateway();
        }

        internal static void ClearDataSet(object dataSet)
        {
            ((DataSet)dataSet).Clear();
        }

        /// <summary>
        /// ReadXml merges into rows already loaded, so call ClearDataSet first or rows repeat. It
        /// leaves the stream open, so it still needs CloseStream.
        /// </summary>
        internal static XmlReadMode ReadDataSetXml(object dataSet, object stream)
        {
            return ((DataSet)dataSet).ReadXml((System.IO.Stream)stream);
        }

        internal static void CloseStream(object stream)
        {
            ((System.IO.Stream)stream).Close();
        }

        /// <summary>
        /// Marks every loaded row Unchanged, so later edits are the only ones GetChanges reports.
        /// </summary>
        internal static void AcceptDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).AcceptChanges();
        }

        internal static object GetOperators(object operatorsDs)
        {
            return ((OperatorsDS_Ext)operatorsDs).Operators;
        }

        /// <summary>
        /// The filter uses DataColumn expression syntax and the sort looks like "Name ASC". A null
        /// or empty filter returns every row, and no match returns an empty array.
        /// </summary>
        internal static object SelectDataRows(object table, object filter, object sort)
        {
            return ((DataTable)table).Select((string)filter, (string)sort);
        }

        internal static object GetListBoxItems(object listBox)
        {
            return ((ListBox)listBox).Items;
        }

        internal static void ClearListBoxItems(object items)
        {
            ((ListBox.ObjectCollection)items).Clear();
        }

        /// <summary>
        /// Returns the index of the new item, so after ClearListBoxItems the first one added gets
        /// 0.
        /// </summary>
        internal static int AddListBoxItem(object items, object item)
        {
            return ((ListBox.ObjectCollection)items).Add(item);
        }

        /// <summary>
        /// Throws ArgumentException if the column name is absent. A null cell comes back as
        /// DBNull.Value, not null.
        /// </summary>
        internal static object GetDataRowField(object row, object column)
        {
            return ((DataRow)row)[(string)column];
        }

        /// <summary>
        /// Null arguments count as empty strings and DBNull prints as empty, so "A" plus DBNull
        /// gives "A".
        /// </summary>
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        internal static int GetListBoxItemCount(object items)
        {
            return ((ListBox.ObjectCollection)items).Count;
        }
    }
}

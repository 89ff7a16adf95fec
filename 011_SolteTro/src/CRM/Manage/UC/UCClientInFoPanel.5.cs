/*
 * Adapts untyped calls to the concrete types of the client info panel: each static helper takes
 * its arguments as object, casts them to a client, task, media file, control, grid or database
 * type, then reads or writes one member or forwards one call. The helpers share no state of their
 * own; only the current-user and clock helpers read values from outside the arguments. A wrong
 * argument type fails with InvalidCastException at the cast. A null argument passes the cast and
 * fails with NullReferenceException at the member access, so callers must pass live, correctly
 * typed objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CRM.Manage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using SolteTro;
using SolteTro.LR;
using HistoryInFo = CRM.Manage.UC.Module.UCClientHistoryInFoView;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoPanel : UCEditBase
    {
        /// <summary>
        /// The category must be a CategoryInFo; its Comment comes back boxed as object, whatever
        /// its declared type.
        /// </summary>
        internal static object GetCategoryComment(object category) => ((CategoryInFo)category).Comment;

        internal static object GetCurrentUserId()
        {
            // Reads Global.UserID on every call, so the value follows whatever user is current at
            // that moment and is never cached here.
            return Global.UserID;
        }

        /// <summary>
        /// Works on any Control. Disabling a container also disables its child controls as shown to
        /// the user.
        /// </summary>
        internal static void SetControlEnabled(object control, bool enabled) => ((Control)control).Enabled = enabled;

        internal static void SetPictureImage(object pictureBox, object image) => ((PictureBox)pictureBox).Image = (Image)image;

        /// <summary>
        /// Counts a List&lt;ClientInFo&gt; only. Another list or enumerable type, even one holding
        /// clients, throws at the cast.
        /// </summary>
        internal static int GetClientCount(object clients) => ((List<ClientInFo>)clients).Count;

        internal static object GetClientId(object client) => ((ClientInFo)client).ID;

        internal static object GetClientName(object client) => ((ClientInFo)client).Name;

        internal static object GetClientCard(object client) => ((ClientInFo)client).Card;

        internal static int GetClientSex(object client) => ((ClientInFo)client).Sex;

        internal static int GetClientStatus(object client) => ((ClientInFo)client).Status;

        internal static object GetPersonInChargeId(object client) => ((ClientInFo)client).PersonInChargeID;

        internal static object GetSourceId(object client) => ((ClientInFo)client).SourceID;

        internal static object GetCategoryId(object client) => ((ClientInFo)client).CategoryID;

        internal static object GetClientPhone(object client) => ((ClientInFo)client).Phone;

        internal static object GetClientQq(object client) => ((ClientInFo)client).QQ;

        internal static object GetClientWeiXin(object client) => ((ClientInFo)client).WeiXin;

        internal static object GetOtherContacts(object client) => ((ClientInFo)client).OtherContacts;

        internal static object GetClientAddress(object client) => ((ClientInFo)client).Address;

        internal static object GetBaiduLingYinUrl(object client) => ((ClientInFo)client).BaiduLingYinUrl;

        internal static object GetClientComment(object client) => ((ClientInFo)client).Comment;

        internal static object GetCreateUserName(object client) => ((ClientInFo)client).CreateUserName;

        /// <summary>
        /// Returns DateTime directly rather than object, so callers can compare or format the
        /// creation time without unboxing.
        /// </summary>
        internal static DateTime GetCreateTime(object client) => ((ClientInFo)client).CreateTime;

        internal static object GetControlText(object control) => ((Control)control).Text;

        /// <summary>
        /// The argument must already be a string. Trim removes leading and trailing white space, so
        /// an all-space string becomes empty rather than null.
        /// </summary>
        internal static object TrimText(object text) => ((string)text).Trim();

        internal static object GetClientCode(object client) => ((ClientInFo)client).Code;

        internal static object GetSourceUrl(object client) => ((ClientInFo)client).SourceUrl;

        internal static object GetClientKeyWord(object client) => ((ClientInFo)client).KeyWord;

        /// <summary>
        /// Casts the url to string and hands it to CheckData.Getdomain, returning that result
        /// unchanged.
        /// </summary>
        internal static object GetDomainOfUrl(object url)
        {
            return CheckData.Getdomain((string)url);
        }

        internal static object GetWeiXinTokenCode(object client) => ((ClientInFo)client).WeiXinTokenCode;

        internal static object GetCreateUserId(object client) => ((ClientInFo)client).CreateUserID;

        /// <summary>
        /// The where argument is cast to string and passed to GetCount on the media file set. The
        /// count therefore depends entirely on the filter text the caller builds.
        /// </summary>
        internal static int CountMediaFiles(object dbSet, object where) => ((IDbSet<MediaFileConfig>)dbSet).GetCount((string)where);

        /// <summary>
        /// Control.Focus returns false when the control cannot take focus, for example while it is
        /// hidden or disabled; callers can test that result.
        /// </summary>
        internal static bool FocusControl(object control) => ((Control)control).Focus();

        internal static int GetTaskStatus(object task) => ((TaskConfig)task).Status;

        internal static object GetTaskDoUserId(object task) => ((TaskConfig)task).DoUserID;

        /// <summary>
        /// Passing '\0' as the character makes the TextBox show its text in plain form again; any
        /// other character masks each typed character.
        /// </summary>
        internal static void SetPasswordChar(object textBox, char passwordChar) => ((TextBox)textBox).PasswordChar = passwordChar;

        internal static object GetToolStripItemText(object item) => ((ToolStripItem)item).Text;

        /// <summary>
        /// Collapsing Panel2 hides the second pane, and the first pane then fills the
        /// SplitContainer. IsPanel2Collapsed reads the same flag back.
        /// </summary>
        internal static void SetPanel2Collapsed(object splitContainer, bool collapsed) => ((SplitContainer)splitContainer).Panel2Collapsed = collapsed;

        internal static void SetControlHeight(object control, int height) => ((Control)control).Height = height;

        internal static int GetControlHeight(object control) => ((Control)control).Height;

        internal static object GetControlTag(object control) => ((Control)control).Tag;

        /// <summary>
        /// MessageBox.Show blocks until the user closes the box; with only text given it shows an
        /// OK button, so the result is DialogResult.OK.
        /// </summary>
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// string.Concat treats null elements of the array as empty strings. For example, { "a",
        /// null, "b" } yields "ab", while a null array throws ArgumentNullException.
        /// </summary>
        internal static object ConcatStrings(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// Forwards the table name to SyncDataBaseByTableName on the ISyncDataBase, so syncing a
        /// table needs only its name as a string.
        /// </summary>
        internal static void SyncTableByName(object syncDataBase, object tableName) => ((ISyncDataBase)syncDataBase).SyncDataBaseByTableName((string)tableName);

        /// <summary>
        /// string.Contains compares ordinally and is case-sensitive, so "Phone" does not contain
        /// "phone". A null value throws ArgumentNullException.
        /// </summary>
        internal static bool ContainsText(object text, object value) => ((string)text).Contains((string)value);

        /// <summary>
        /// Unlike ShowMessage, the caller picks the caption, buttons and icon here, and the
        /// returned DialogResult tells which button closed the box.
        /// </summary>
        internal static DialogResult ShowMessageWithButtons(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static void SetClientName(object client, object value) => ((ClientInFo)client).Name = (string)value;

        internal static void SetClientCard(object client, object value) => ((ClientInFo)client).Card = (string)value;

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so callers should check it before
        /// indexing.
        /// </summary>
        internal static int GetSelectedIndex(object listControl) => ((ListControl)listControl).SelectedIndex;

        internal static void SetClientSex(object client, int value) => ((ClientInFo)client).Sex = value;

        /// <summary>
        /// SelectedItem is null when the ComboBox has no selection.
        /// </summary>
        internal static object GetSelectedItem(object comboBox) => ((ComboBox)comboBox).SelectedItem;

        internal static void SetPersonInChargeId(object client, object value) => ((ClientInFo)client).PersonInChargeID = (string)value;

        internal static void SetPersonInChargeName(object client, object value) => ((ClientInFo)client).PersonInChargeName = (string)value;

        internal static void SetClientStatus(object client, int value) => ((ClientInFo)client).Status = value;

        /// <summary>
        /// SelectedValue comes from the data-bound ValueMember, so it is only meaningful when the
        /// list control is bound.
        /// </summary>
        internal static object GetSelectedValue(object listControl) => ((ListControl)listControl).SelectedValue;

        internal static void SetSourceId(object client, object value) => ((ClientInFo)client).SourceID = (string)value;

        internal static void SetCategoryId(object client, object value) => ((ClientInFo)client).CategoryID = (string)value;

        internal static void SetClientPhone(object client, object value) => ((ClientInFo)client).Phone = (string)value;

        internal static void SetClientQq(object client, object value) => ((ClientInFo)client).QQ = (string)value;

        internal static void SetClientWeiXin(object client, object value) => ((ClientInFo)client).WeiXin = (string)value;

        internal static void SetOtherContacts(object client, object value) => ((ClientInFo)client).OtherContacts = (string)value;

        internal static void SetClientAddress(object client, object value) => ((ClientInFo)client).Address = (string)value;

        internal static void SetBaiduLingYinUrl(object client, object value) => ((ClientInFo)client).BaiduLingYinUrl = (string)value;

        internal static void SetClientComment(object client, object value) => ((ClientInFo)client).Comment = (string)value;

        internal static void SetUpdateUserId(object client, object value) => ((ClientInFo)client).UpdateUserID = (string)value;

        /// <summary>
        /// Like GetCurrentUserId, this reads Global.UserName afresh on each call.
        /// </summary>
        internal static object GetCurrentUserName()
        {
            return Global.UserName;
        }

        internal static void SetUpdateUserName(object client, object value) => ((ClientInFo)client).UpdateUserName = (string)value;

        /// <summary>
        /// DateTime.Now is local time, so stamps written with it carry the machine's time zone.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        internal static void SetUpdateTime(object client, DateTime value) => ((ClientInFo)client).UpdateTime = value;

        /// <summary>
        /// TokenTime is a long on clients, tasks and media files alike; the paired getters and
        /// setters below read and write it without conversion.
        /// </summary>
        internal static void SetClientTokenTime(object client, long value) => ((ClientInFo)client).TokenTime = value;

        /// <summary>
        /// Returns the int result of SaveChanges on the SQLiteDbContext unchanged, so callers can
        /// check how the save went.
        /// </summary>
        internal static int SaveDbChanges(object dbContext) => ((SQLiteDbContext)dbContext).SaveChanges();

        /// <summary>
        /// Returns DataGridView.SelectedRows as object; GetCollectionCount and GetSelectedRowAt
        /// accept that same collection.
        /// </summary>
        internal static object GetSelectedRows(object grid) => ((DataGridView)grid).SelectedRows;

        /// <summary>
        /// DataGridViewSelectedRowCollection derives from BaseCollection, so this count works on
        /// the result of GetSelectedRows.
        /// </summary>
        internal static int GetCollectionCount(object collection) => ((BaseCollection)collection).Count;

        internal static long GetClientTokenTime(object client) => ((ClientInFo)client).TokenTime;

        internal static long GetTaskTokenTime(object task) => ((TaskConfig)task).TokenTime;

        internal static void SetTaskTokenTime(object task, long value) => ((TaskConfig)task).TokenTime = value;

        internal static long GetMediaFileTokenTime(object mediaFile) => ((MediaFileConfig)mediaFile).TokenTime;

        internal static void SetMediaFileTokenTime(object mediaFile, long value) => ((MediaFileConfig)mediaFile).TokenTime = value;

        /// <summary>
        /// ShowDialog runs the form modally and returns only after it closes, giving the
        /// DialogResult it was closed with.
        /// </summary>
        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

        internal static void ReloadTaskManageData(object taskManage) => ((DoTaskManage)taskManage).LoadData();

        internal static void ReloadTaskConfigEditData(object taskConfigEdit) => ((TaskConfigEdit)taskConfigEdit).LoadData();

        internal static void ShowControl(object control) => ((Control)control).Show();

        internal static object GetTaskCreateUserId(object task) => ((TaskConfig)task).CreateUserID;

        internal static bool IsPanel2Collapsed(object splitContainer) => ((SplitContainer)splitContainer).Panel2Collapsed;

        /// <summary>
        /// Indexes a full DataGridViewRowCollection; an index outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object GetRowAt(object rows, int index) => ((DataGridViewRowCollection)rows)[index];

        internal static object GetRowCells(object row) => ((DataGridViewRow)row).Cells;

        internal static object GetCellAt(object cells, int index) => ((DataGridViewCellCollection)cells)[index];

        internal static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;

        /// <summary>
        /// DataGridViewBand is the base of both rows and columns, so this and SetBandSelected
        /// accept either.
        /// </summary>
        internal static object GetBandDefaultCellStyle(object band) => ((DataGridViewBand)band).DefaultCellStyle;

        /// <summary>
        /// Setting Selected on a band changes the grid's selection the same way a user click would.
        /// </summary>
        internal static void SetBandSelected(object band, bool selected) => ((DataGridViewBand)band).Selected = selected;

        /// <summary>
        /// Hands the ClientInFo to the history view through its CurrentClientInFo property;
        /// InitHistoryData and LoadHistoryData call the view's own setup and load methods.
        /// </summary>
        internal static void SetHistoryClientInFo(object history, object client) => ((HistoryInFo)history).CurrentClientInFo = (ClientInFo)client;

        internal static void InitHistoryData(object history) => ((HistoryInFo)history).InitDataInitializer();

        internal static void LoadHistoryData(object history) => ((HistoryInFo)history).LoadData();

        /// <summary>
        /// Passes the exception to DebugLogger.debug and does not rethrow it, so the caller's flow
        /// carries on after logging.
        /// </summary>
        internal static void LogException(object exception)
        {
            DebugLogger.debug((Exception)exception);
        }

        internal static object GetClickedItem(object e) => ((ToolStripItemClickedEventArgs)e).ClickedItem;

        internal static object GetToolStripItemName(object item) => ((ToolStripItem)item).Name;

        /// <summary>
        /// RowIndex is -1 when the event comes from a column header cell, so callers must guard
        /// before using it as a row index.
        /// </summary>
        internal static int GetCellEventRowIndex(object e) => ((DataGridViewCellEventArgs)e).RowIndex;

        /// <summary>
        /// Indexes the selected-row collection, whose order is not guaranteed to match the grid's
        /// display order.
        /// </summary>
        internal static object GetSelectedRowAt(object rows, int index) => ((DataGridViewSelectedRowCollection)rows)[index];

        internal static int GetFormattingColumnIndex(object e) => ((DataGridViewCellFormattingEventArgs)e).ColumnIndex;

        internal static int GetFormattingRowIndex(object e) => ((DataGridViewCellFormattingEventArgs)e).RowIndex;

        internal static Keys GetPressedKeyCode(object e) => ((KeyEventArgs)e).KeyCode;

        internal static BorderStyle GetTextBoxBorderStyle(object textBox) => ((TextBoxBase)textBox).BorderStyle;

        internal static bool IsControlFocused(object control) => ((Control)control).Focused;

        internal static void SetTextBoxBorderStyle(object textBox, BorderStyle borderStyle) => ((TextBoxBase)textBox).BorderStyle = borderStyle;

        /// <summary>
        /// Removing a handler only takes effect when the delegate equals the one added with
        /// BindControlGotFocus. Otherwise the call does nothing.
        /// </summary>
        internal static void UnbindControlGotFocus(object control, object handler) => ((Control)control).GotFocus -= (EventHandler)handler;

        internal static void UnbindControlLostFocus(object control, object handler) => ((Control)control).LostFocus -= (EventHandler)handler;

        /// <summary>
        /// Each call adds the handler once more, so binding twice without unbinding makes it run
        /// twice per event.
        /// </summary>
        internal static void BindControlLostFocus(object control, object handler) => ((Control)control).LostFocus += (EventHandler)handler;

        internal static Point GetControlLocation(object control) => ((Control)control).Location;

        internal static void BindControlGotFocus(object control, object handler) => ((Control)control).GotFocus += (EventHandler)handler;
    }
}

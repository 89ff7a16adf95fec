/*
 * Gathers thin static adapters on MainFrm that take loosely typed object arguments, cast them to
 * concrete form, settings, collection or control types, and then read or write one property or
 * forward to one call. Callers can hold these instances as plain object and still reach members of
 * TransferFrm, UpdateFansInfoFrm, ChangeCname, CheckedListBox, Hashtable, C1FlexGrid and others
 * through these entry points. No state is kept here and no call order is imposed; each method acts
 * only on the arguments it receives. A wrong runtime type makes a cast throw InvalidCastException,
 * so callers must pass the exact type each method expects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using CCWin;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolteTro.LR.HistoryData;
using System.Data.SQLite;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.IO.Compression;
using SolteTro.LR.Dialog;
using System.Timers;
using SolteTro.LR.CustomMade;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        #region 转接窗口

        /// <summary>
        /// The cast throws InvalidCastException for any other form type, and a null transferFrm
        /// passes the cast but fails with NullReferenceException on the property write.
        /// </summary>
        internal static void SetTransferCrossSite(object transferFrm, bool value)
        {
            ((TransferFrm)transferFrm).IsAllowTransferCrossSite = value;
        }

        #endregion

        #region 配置项

        /// <summary>
        /// The value must be a string or null, because the (string) cast rejects other types such
        /// as a boxed int. The change only updates the in-memory Settings object; keeping it needs
        /// a separate Save on the settings instance.
        /// </summary>
        internal static void SetChatlistNodeShow(object settings, object value)
        {
            ((Properties.Settings)settings).ChatlistNode_Show = (string)value;
        }

        internal static void SetSettingsChartStyle(object settings, object value)
        {
            ((Properties.Settings)settings).Chart_Style = (string)value;
        }

        #endregion

        #region 勾选列表

        /// <summary>
        /// Returns the list box's CheckedItems collection typed as object, meant to be handed to
        /// GetCheckedItemsEnumerator so callers never name CheckedListBox types.
        /// </summary>
        internal static object GetCheckedItems(object listBox)
        {
            return ((CheckedListBox)listBox).CheckedItems;
        }

        /// <summary>
        /// Expects the collection from GetCheckedItems; the result is a non-generic IEnumerator
        /// boxed as object, so the caller casts it back and calls MoveNext before reading Current.
        /// </summary>
        internal static object GetCheckedItemsEnumerator(object checkedItems)
        {
            return ((CheckedListBox.CheckedItemCollection)checkedItems).GetEnumerator();
        }

        #endregion

        #region 修改粉丝信息

        /// <summary>
        /// The setters and getters below form a round trip on UpdateFansInfoFrm: fill the seven
        /// string properties before showing the form and read them back afterwards. Age is carried
        /// as a string too, so no numeric parsing happens here.
        /// </summary>
        internal static void SetUpdateFansHeadImg(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).HeadImg = (string)value;
        }

        internal static void SetUpdateFansNickName(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).NickName = (string)value;
        }

        internal static void SetUpdateFansRemarkName(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).RemarkName = (string)value;
        }

        internal static void SetUpdateFansMobile(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).Mobile = (string)value;
        }

        internal static void SetUpdateFansWXCode(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).WXCode = (string)value;
        }

        internal static void SetUpdateFansRemark(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).Remark = (string)value;
        }

        internal static void SetUpdateFansAge(object fansFrm, object value)
        {
            ((UpdateFansInfoFrm)fansFrm).Age = (string)value;
        }

        /// <summary>
        /// Each getter returns the form's string property boxed as object; callers cast it back to
        /// string.
        /// </summary>
        internal static object GetUpdateFansRemarkName(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).RemarkName;
        }

        internal static object GetUpdateFansMobile(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).Mobile;
        }

        internal static object GetUpdateFansWXCode(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).WXCode;
        }

        internal static object GetUpdateFansRemark(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).Remark;
        }

        internal static object GetUpdateFansAge(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).Age;
        }

        internal static object GetUpdateFansHeadImg(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).HeadImg;
        }

        internal static object GetUpdateFansNickName(object fansFrm)
        {
            return ((UpdateFansInfoFrm)fansFrm).NickName;
        }

        #endregion

        /// <summary>
        /// Forwards the id to CheckData.CheckUserID after a (string) cast and returns its result as
        /// object without interpreting it.
        /// </summary>
        internal static object CheckUserIdValid(object userId)
        {
            return CheckData.CheckUserID((string)userId);
        }

        #region 修改访客名称

        /// <summary>
        /// Same set-then-read pattern as the fans form, limited to the VisitorName and VisitorNote
        /// strings of ChangeCname.
        /// </summary>
        internal static void SetEditCustomerVisitorName(object editFrm, object value)
        {
            ((ChangeCname)editFrm).VisitorName = (string)value;
        }

        internal static void SetEditCustomerVisitorNote(object editFrm, object value)
        {
            ((ChangeCname)editFrm).VisitorNote = (string)value;
        }

        internal static object GetEditCustomerVisitorName(object editFrm)
        {
            return ((ChangeCname)editFrm).VisitorName;
        }

        internal static object GetEditCustomerVisitorNote(object editFrm)
        {
            return ((ChangeCname)editFrm).VisitorNote;
        }

        #endregion

        #region 邀请

        /// <summary>
        /// Both invite checks take a DataRow passed as object and leave the decision to
        /// CustomMadeMethod or XstManager; the row is not inspected here.
        /// </summary>
        internal static bool CanInviteCustomer(object row)
        {
            return CustomMadeMethod.JudgeWELRINORCanInvite((DataRow)row);
        }

        internal static bool IsBaiduSupportInviteRow(object row)
        {
            return XstManager.IsBaiduSupportInvite((DataRow)row);
        }

        internal static void SetInviteCannInvite(object inviteFrm, bool value)
        {
            ((InviteFrm)inviteFrm).CannInvite = value;
        }

        #endregion

        #region 集合操作

        /// <summary>
        /// Returns -1 when the item is absent; ArrayList.IndexOf compares with Equals, so an equal
        /// but distinct object still matches.
        /// </summary>
        internal static int IndexOfInArrayList(object list, object item)
        {
            return ((ArrayList)list).IndexOf(item);
        }

        /// <summary>
        /// ContainsKey tells a missing key apart from a key stored with a null value, since the
        /// Hashtable indexer below yields null in both cases.
        /// </summary>
        internal static bool HashtableContainsKey(object table, object key)
        {
            return ((Hashtable)table).ContainsKey(key);
        }

        internal static object HashtableGetValue(object table, object key)
        {
            return ((Hashtable)table)[key];
        }

        #endregion

        internal static void SetCannUrlCanSend(object cannUrlFrm, bool value)
        {
            ((CannUrlFrm)cannUrlFrm).CanSend = value;
        }

        /// <summary>
        /// Blocks until the user closes the box and returns the DialogResult of the button pressed,
        /// letting callers branch on e.g. DialogResult.Yes.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon, defaultButton);
        }

        internal static void SetSendFileCannSend(object sendFileFrm, bool value)
        {
            ((SendFileFrm)sendFileFrm).CannSend = value;
        }

        internal static void SetSoundIsOpenRobot(object soundFrm, bool value)
        {
            ((SetSoundFrm)soundFrm).IsOpenRobot = value;
        }

        /// <summary>
        /// Casts the url to string and forwards it to CheckData.ChecKServerUrl, returning that
        /// result as object.
        /// </summary>
        internal static object CheckServerUrl(object url)
        {
            return CheckData.ChecKServerUrl((string)url);
        }

        #region 本地数据库

        /// <summary>
        /// Takes no argument; the path from DBFileUpdate comes back boxed as object.
        /// </summary>
        internal static object GetCurrentDbFilePath()
        {
            return DBFileUpdate.GetCurrentDBFilePath();
        }

        /// <summary>
        /// Expects the Keys collection of a Dictionary&lt;string, List&lt;TableCorrect&gt;&gt;;
        /// keys from any other dictionary type fail the cast. A dictionary holding three table
        /// names yields 3.
        /// </summary>
        internal static int GetTableCorrectKeyCount(object keys)
        {
            return ((Dictionary<string, List<TableCorrect>>.KeyCollection)keys).Count;
        }

        #endregion

        #region 控件操作

        internal static void SetCheckBoxChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        internal static bool GetCheckBoxChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        /// <summary>
        /// Forwards row, column and the show flag unchanged to C1FlexGridBase.Select.
        /// </summary>
        internal static void SelectGridCells(object grid, int row, int col, bool show)
        {
            ((C1FlexGridBase)grid).Select(row, col, show);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException; GetComboItemCount
        /// gives the bound to check first.
        /// </summary>
        internal static object GetComboItemAt(object items, int index)
        {
            return ((ComboBox.ObjectCollection)items)[index];
        }

        /// <summary>
        /// The item must be an ImageComboItem; plain strings in the same combo would fail this
        /// cast.
        /// </summary>
        internal static int GetImageComboItemIndex(object item)
        {
            return ((ImageComboItem)item).ImageIndex;
        }

        internal static void SetComboSelectedItem(object comboBox, object item)
        {
            ((ComboBox)comboBox).SelectedItem = item;
        }

        internal static int GetComboItemCount(object items)
        {
            return ((ComboBox.ObjectCollection)items).Count;
        }

        /// <summary>
        /// Returns -1 when nothing is selected, following ListControl.SelectedIndex.
        /// </summary>
        internal static int GetListSelectedIndex(object listControl)
        {
            return ((ListControl)listControl).SelectedIndex;
        }

        /// <summary>
        /// Yields null when the combo has no selection, so callers should test for null before
        /// casting to ImageComboItem.
        /// </summary>
        internal static object GetComboSelectedItem(object comboBox)
        {
            return ((ComboBox)comboBox).SelectedItem;
        }

        internal static object GetImageComboItemText(object item)
        {
            return ((ImageComboItem)item).Text;
        }

        #endregion

        internal static void SetCustomerClassificationIsBatchSetData(object classificationFrm, bool value)
        {
            ((CustomerClassificationFrm)classificationFrm).IsBatchSetData = value;
        }

        #region 微信验证

        /// <summary>
        /// Only setters exist for WeChatVerifyFrm; its SiteID, OName and Otype are written before
        /// use and never read back here.
        /// </summary>
        internal static void SetWeChatVerifySiteId(object verifyFrm, object value)
        {
            ((WeChatVerifyFrm)verifyFrm).SiteID = (string)value;
        }

        internal static void SetWeChatVerifyOName(object verifyFrm, object value)
        {
            ((WeChatVerifyFrm)verifyFrm).OName = (string)value;
        }

        internal static void SetWeChatVerifyOtype(object verifyFrm, object value)
        {
            ((WeChatVerifyFrm)verifyFrm).Otype = (string)value;
        }

        #endregion

        /// <summary>
        /// Passes the window name to RunPlug.CheckWindowIsOpen and returns its answer unchanged.
        /// </summary>
        internal static bool IsWindowOpen(object windowName)
        {
            return RunPlug.CheckWindowIsOpen((string)windowName);
        }
    }
}

/*
 * Static one-line helpers for the red-packet configuration form, each taking untyped object
 * arguments, casting them to a concrete type (a WinForms control, a RedPacketInFo or
 * GrantRedPacketRecord model, a string or a grid collection) and then reading a property,
 * assigning one, subscribing an event or forwarding to a library call. None of them keeps state,
 * so they can be called in any order and combined freely. Because every argument is cast, a wrong
 * runtime type throws InvalidCastException at the cast. A null argument passes the cast and then
 * fails with NullReferenceException at the first member access.
 */
using SolteTro.LR;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows.Forms;
using WeiXin.Common;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Config
{
    public partial class NewsRedPacketView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Uses += so each call adds a subscription; binding the same handler twice makes it run
        /// twice per click. The handler must already be an EventHandler delegate; a delegate of
        /// another type fails the cast even if its signature matches.
        /// </summary>
        internal static void BindClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// Setting SelectedIndex in code to a different value also raises SelectedIndexChanged, so
        /// a handler bound here runs during programmatic loads through SetSelectedIndex, not only
        /// on user picks.
        /// </summary>
        internal static void BindSelectionChanged(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Needs a DataGridViewCellEventHandler; a plain EventHandler fails the cast.
        /// </summary>
        internal static void BindCellClick(object grid, object handler)
        {
            ((DataGridView)grid).CellClick += (DataGridViewCellEventHandler)handler;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// An index of -1 clears the selection; any other value outside the item range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        internal static void SetChecked(object checkBox, bool isChecked)
        {
            ((CheckBox)checkBox).Checked = isChecked;
        }

        /// <summary>
        /// NumericUpDown rejects a value outside its Minimum..Maximum range with
        /// ArgumentOutOfRangeException instead of clamping it.
        /// </summary>
        internal static void SetNumericValue(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Value = value;
        }

        internal static bool IsEmptyText(object text)
        {
            // True for both null and the empty string, but false for whitespace such as " ".
            return string.IsNullOrEmpty((string)text);
        }

        internal static void SetRedPacketInfoId(object redPacket, object id)
        {
            ((RedPacketInFo)redPacket).ID = (string)id;
        }

        internal static object GetDataBaseApiUrl()
        {
            // Read at call time, so the caller gets whatever value the global holds at that
            // moment.
            return Global.DataBaseAPIUrl;
        }

        internal static object GetCachedWeiXinToken()
        {
            return WeiXinGlobalToken.CacheWeiXinToken;
        }

        internal static object FormatText(object format, object args)
        {
            // args must be an actual object[]; passing a single string fails the cast. A
            // placeholder such as {2} with only two elements throws FormatException.
            return string.Format((string)format, (object[])args);
        }

        internal static object EncodeEntity(object entity)
        {
            // The argument stays typed as object, so the call binds to whichever ToEncode overload
            // accepts object; EncodeText below passes a string and can bind differently.
            return EntityCodingExtend.ToEncode(entity);
        }

        internal static object PostHttpRequest(object url, object postData, bool isUseGlobalDefaultWebProxy)
        {
            // Both strings and the proxy flag are passed straight through; whatever HttpPost
            // returns, including failures it reports, goes back to the caller untouched.
            return HttpHelper.HttpPost((string)url, (string)postData, isUseGlobalDefaultWebProxy);
        }

        internal static bool ContainsText(object text, object value)
        {
            // string.Contains compares ordinally and is case-sensitive. A null text throws
            // NullReferenceException and a null value throws ArgumentNullException.
            return ((string)text).Contains((string)value);
        }

        internal static void DecodeEntity(object entity, object text)
        {
            // Any value ToDecode returns is discarded here, so callers only see effects made on
            // the entity passed in.
            EntityCodingExtend.ToDecode(entity, (string)text);
        }

        internal static Guid CreateNewGuid()
        {
            // Returns the Guid struct itself; callers that need a string ID must convert it
            // themselves.
            return Guid.NewGuid();
        }

        internal static object GetNewsId(object news)
        {
            return ((NewsInFo)news).NewsID;
        }

        internal static void SetRelationId(object redPacket, object relationId)
        {
            ((RedPacketInFo)redPacket).RelationID = (string)relationId;
        }

        internal static DateTime GetCurrentTime()
        {
            // Local time, not UTC, so stored create and edit times follow the machine's clock and
            // time zone.
            return DateTime.Now;
        }

        internal static void SetCreateTime(object redPacket, DateTime value)
        {
            ((RedPacketInFo)redPacket).CreateTime = value;
        }

        internal static object GetCurrentUserId()
        {
            // Read at call time, like the other Global accessors, so it reflects the currently
            // signed-in values.
            return Global.UserID;
        }

        internal static void SetCreateUserId(object redPacket, object userId)
        {
            ((RedPacketInFo)redPacket).CreateUserID = (string)userId;
        }

        internal static object GetCurrentUserName()
        {
            return Global.UserName;
        }

        internal static void SetCreateUserName(object redPacket, object userName)
        {
            ((RedPacketInFo)redPacket).CreateUserName = (string)userName;
        }

        internal static void SetEditUserId(object redPacket, object userId)
        {
            ((RedPacketInFo)redPacket).EditUserID = (string)userId;
        }

        internal static void SetEditUserName(object redPacket, object userName)
        {
            ((RedPacketInFo)redPacket).EditUserName = (string)userName;
        }

        internal static void SetEditTime(object redPacket, DateTime value)
        {
            ((RedPacketInFo)redPacket).EditTime = value;
        }

        internal static void SetNickName(object redPacket, object nickName)
        {
            ((RedPacketInFo)redPacket).NickName = (string)nickName;
        }

        internal static void SetSendName(object redPacket, object sendName)
        {
            ((RedPacketInFo)redPacket).SendName = (string)sendName;
        }

        internal static void SetMinMoney(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).MinMoney = value;
        }

        internal static void SetMaxMoney(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).MaxMoney = value;
        }

        internal static object GetActTitle(object redPacket)
        {
            return ((RedPacketInFo)redPacket).ActTitle;
        }

        internal static object GetRemark(object redPacket)
        {
            return ((RedPacketInFo)redPacket).Remark;
        }

        internal static object GetWishing(object redPacket)
        {
            return ((RedPacketInFo)redPacket).Wishing;
        }

        internal static object GetNotGetRedPacketMessage(object redPacket)
        {
            return ((RedPacketInFo)redPacket).NotGetRedPacketMessage;
        }

        internal static object GetNickName(object redPacket)
        {
            return ((RedPacketInFo)redPacket).NickName;
        }

        internal static object GetSendName(object redPacket)
        {
            return ((RedPacketInFo)redPacket).SendName;
        }

        internal static DateTime GetEndTime(object redPacket)
        {
            return ((RedPacketInFo)redPacket).EndTime;
        }

        internal static DateTime GetCreateTime(object redPacket)
        {
            return ((RedPacketInFo)redPacket).CreateTime;
        }

        internal static object GetCreateUserName(object redPacket)
        {
            return ((RedPacketInFo)redPacket).CreateUserName;
        }

        internal static DateTime GetEditTime(object redPacket)
        {
            return ((RedPacketInFo)redPacket).EditTime;
        }

        internal static object GetEditUserName(object redPacket)
        {
            return ((RedPacketInFo)redPacket).EditUserName;
        }

        internal static RedPacketStatusMode GetStatus(object redPacket)
        {
            // Returns the enum as stored; any mapping of status to display text is left to the
            // caller.
            return ((RedPacketInFo)redPacket).Status;
        }

        internal static object GetResult(object redPacket)
        {
            return ((RedPacketInFo)redPacket).Result;
        }

        internal static bool IsGrantAudit(object redPacket)
        {
            return ((RedPacketInFo)redPacket).GrantAudit;
        }

        internal static int GetGrantProbability(object redPacket)
        {
            return ((RedPacketInFo)redPacket).GrantProbability;
        }

        internal static object GetGrantProbabilityKey(object redPacket)
        {
            return ((RedPacketInFo)redPacket).GrantProbabilityKey;
        }

        internal static int GetTotalMoney(object redPacket)
        {
            return ((RedPacketInFo)redPacket).TotalMoney;
        }

        internal static decimal ToDecimalValue(int value)
        {
            // Every int fits exactly in decimal, so this conversion never loses precision or
            // throws.
            return Convert.ToDecimal(value);
        }

        internal static decimal DivideDecimal(decimal dividend, decimal divisor)
        {
            // Decimal division throws DivideByZeroException when divisor is 0. Example: 150m /
            // 100m gives 1.5m exactly, with no binary rounding as in double.
            return dividend / divisor;
        }

        internal static int GetGrantMoney(object redPacket)
        {
            return ((RedPacketInFo)redPacket).GrantMoney;
        }

        internal static double ToDoubleValue(int value)
        {
            // Every int converts to double exactly, so no precision is lost here.
            return Convert.ToDouble(value);
        }

        internal static int GetAbsoluteValue(int value)
        {
            // Math.Abs(int.MinValue) throws OverflowException because +2147483648 does not fit in
            // an int.
            return Math.Abs(value);
        }

        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            // string.Concat treats null pieces as empty, so ("a", null, "b", "c") gives "abc".
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static int GetTotalNumber(object redPacket)
        {
            return ((RedPacketInFo)redPacket).TotalNumber;
        }

        internal static int GetGrantNumber(object redPacket)
        {
            return ((RedPacketInFo)redPacket).GrantNumber;
        }

        internal static int GetMinMoney(object redPacket)
        {
            return ((RedPacketInFo)redPacket).MinMoney;
        }

        internal static decimal ToDecimalFromDouble(double value)
        {
            // Convert.ToDecimal(double) keeps at most 15 significant digits and throws
            // OverflowException for NaN, infinity or magnitudes beyond decimal's range.
            return Convert.ToDecimal(value);
        }

        internal static int GetMaxMoney(object redPacket)
        {
            return ((RedPacketInFo)redPacket).MaxMoney;
        }

        internal static void LogException(object exception)
        {
            // The argument must be an Exception or a subclass; anything else fails the cast before
            // logging.
            DebugLogger.debug((Exception)exception);
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        internal static object TrimText(object text)
        {
            // Removes leading and trailing whitespace only, so "  a b  " becomes "a b"; null
            // throws NullReferenceException.
            return ((string)text).Trim();
        }

        internal static void SetActTitle(object redPacket, object actTitle)
        {
            ((RedPacketInFo)redPacket).ActTitle = (string)actTitle;
        }

        internal static void SetRemark(object redPacket, object remark)
        {
            ((RedPacketInFo)redPacket).Remark = (string)remark;
        }

        internal static void SetWishing(object redPacket, object wishing)
        {
            ((RedPacketInFo)redPacket).Wishing = (string)wishing;
        }

        internal static void SetNotGetRedPacketMessage(object redPacket, object message)
        {
            ((RedPacketInFo)redPacket).NotGetRedPacketMessage = (string)message;
        }

        internal static int GetSelectedIndex(object listControl)
        {
            // Returns -1 when nothing is selected, which callers must handle before using the
            // index.
            return ((ListControl)listControl).SelectedIndex;
        }

        internal static void SetStatus(object redPacket, RedPacketStatusMode value)
        {
            ((RedPacketInFo)redPacket).Status = value;
        }

        internal static bool GetChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static void SetGrantAudit(object redPacket, bool value)
        {
            ((RedPacketInFo)redPacket).GrantAudit = value;
        }

        internal static decimal GetNumericValue(object numeric)
        {
            return ((NumericUpDown)numeric).Value;
        }

        internal static decimal MultiplyDecimal(decimal left, decimal right)
        {
            // Decimal multiplication throws OverflowException instead of wrapping when the product
            // exceeds decimal's range.
            return left * right;
        }

        internal static int ToInt32Value(decimal value)
        {
            // Convert.ToInt32(decimal) rounds to the nearest integer with ties to even: 2.5
            // becomes 2 and 3.5 becomes 4. Values outside the int range throw OverflowException.
            // Example: 1.235m multiplied by 100m gives 123.5m, which becomes 124.
            return Convert.ToInt32(value);
        }

        internal static void SetTotalMoney(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).TotalMoney = value;
        }

        internal static void SetTotalNumber(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).TotalNumber = value;
        }

        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Blocks until the dialog closes and returns the button the user pressed, such as OK
            // or Cancel.
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static object GetRedPacketId(object redPacket)
        {
            return ((RedPacketInFo)redPacket).ID;
        }

        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Casting to string first makes the call bind to a string-typed ToEncode, if one exists,
        /// instead of the object-typed one used by EncodeEntity.
        /// </summary>
        internal static object EncodeText(object text)
        {
            return EntityCodingExtend.ToEncode((string)text);
        }

        internal static void SetWeiXinCode(object record, object weiXinCode)
        {
            ((GrantRedPacketRecord)record).WeiXinCode = (string)weiXinCode;
        }

        /// <summary>
        /// The flag matters when columns are generated from a data source, so it is set before
        /// SetDataSource to keep only the columns already defined on the grid.
        /// </summary>
        internal static void SetAutoGenerateColumns(object grid, bool value)
        {
            ((DataGridView)grid).AutoGenerateColumns = value;
        }

        internal static void SetDataSource(object grid, object dataSource)
        {
            ((DataGridView)grid).DataSource = dataSource;
        }

        internal static object GetSelectedRows(object grid)
        {
            // Contains only fully selected rows; rows with just a cell selected do not appear
            // unless the grid's selection mode selects whole rows.
            return ((DataGridView)grid).SelectedRows;
        }

        internal static int GetCount(object collection)
        {
            // The cast to BaseCollection covers the WinForms selected-row collection; it returns 0
            // when nothing is selected, so check it before indexing.
            return ((BaseCollection)collection).Count;
        }

        internal static object GetSelectedRow(object selectedRows, int index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
            return ((DataGridViewSelectedRowCollection)selectedRows)[index];
        }

        internal static object GetCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetCellAt(object cells, int index)
        {
            // Indexes cells by column position, so reordering grid columns changes which value
            // this returns.
            return ((DataGridViewCellCollection)cells)[index];
        }

        internal static object GetCellValue(object cell)
        {
            // A cell's Value can be null or DBNull.Value; callers casting it to string must handle
            // both.
            return ((DataGridViewCell)cell).Value;
        }

        internal static void SetRecordRedPacketId(object record, object redPacketId)
        {
            ((GrantRedPacketRecord)record).RedPacketID = (string)redPacketId;
        }

        internal static void SetOpenId(object record, object openId)
        {
            ((GrantRedPacketRecord)record).OpenID = (string)openId;
        }

        internal static void SetGrantMoney(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).GrantMoney = value;
        }

        internal static void SetGrantNumber(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).GrantNumber = value;
        }

        internal static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        internal static bool AreTextEqual(object left, object right)
        {
            // String == compares by value and ordinally; two nulls count as equal, and null never
            // equals "".
            return (string)left == (string)right;
        }

        internal static void SetGrantProbability(object redPacket, int value)
        {
            ((RedPacketInFo)redPacket).GrantProbability = value;
        }

        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static int GetRandomInt(object random, int minValue, int maxValue)
        {
            // maxValue is exclusive: Next(1, 101) yields 1 through 100. Equal bounds return
            // minValue, and minValue greater than maxValue throws ArgumentOutOfRangeException.
            return ((Random)random).Next(minValue, maxValue);
        }

        internal static void SetGrantProbabilityKey(object redPacket, object key)
        {
            ((RedPacketInFo)redPacket).GrantProbabilityKey = (string)key;
        }

        internal static int GetRowIndex(object cellEventArgs)
        {
            // CellClick reports RowIndex -1 when a column header is clicked, so callers must
            // reject negative indexes before calling GetRowAt.
            return ((DataGridViewCellEventArgs)cellEventArgs).RowIndex;
        }

        internal static object GetRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        internal static object GetRowAt(object rows, int index)
        {
            // An index outside the row range, including the -1 from a header click, throws
            // ArgumentOutOfRangeException.
            return ((DataGridViewRowCollection)rows)[index];
        }

        internal static object GetCellByName(object cells, object columnName)
        {
            // Looks a cell up by column name; a name that matches no column throws
            // ArgumentException.
            return ((DataGridViewCellCollection)cells)[(string)columnName];
        }

        /// <summary>
        /// The object must implement IDisposable or the cast throws.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Dispose(bool) is protected on Form and can only be reached because this helper sits
        /// inside NewsRedPacketView itself; passing true releases managed resources as well as
        /// unmanaged ones.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing)
        {
            ((NewsRedPacketView)form).Dispose(disposing);
        }
    }
}

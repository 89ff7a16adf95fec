/*
 * Keeps a per-channel visitor message count inside a row object and maps short key texts to
 * display labels or enum names. The row holds a channel sid under the field key from
 * ResolveString(64366) and a JSON list of count items under the key from ResolveString(359940).
 * TryLoadVisitorMsgCounts reads that list, increments or appends the matching item and writes it
 * back, while TryGetVisitorMsgCount only reads it. The three label methods compare their input
 * against the KeyText values in a fixed order and return an empty string when nothing matches.
 */
namespace BrowserLaunch
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using SolteTro.LR.Model;
            internal partial class AppHelper
    {
        /// <summary>
        /// Despite its name this updates the stored count. It returns true only after the list has
        /// been written back, and any exception returns false, leaving the row unchanged because
        /// the write is the last step.
        /// </summary>
        public static bool TryLoadVisitorMsgCounts(object a)
        {
            bool blResult = false;
            try
            {
                if (a == null)
                    return false;

                ChannelSidFilterTwo filter = new ChannelSidFilterTwo();
                filter.strQuDaoSid = (string)ToText(GetRowValue(a, ResolveString(64366)));
                // With no channel sid there is nothing to match, so the row is not touched.
                if (IsTextEmpty(filter.strQuDaoSid))
                    return false;

                string json = (string)ToText(GetRowValue(a, ResolveString(359940)));
                List<ModelQuDaoSidVisitorMsgCountItem> items = null;
                if (!IsTextEmpty(json))
                    items = JsonConvert.DeserializeObject<List<ModelQuDaoSidVisitorMsgCountItem>>(json);
                // A null or empty JSON field starts an empty list, so the first message for a row
                // creates the list.
                if (items == null)
                    items = new List<ModelQuDaoSidVisitorMsgCountItem>();

                bool exists = false;
                if (GetItemCount(items) > 0)
                {
                    // The first item that the filter accepts is used; later duplicates are
                    // ignored.
                    ModelQuDaoSidVisitorMsgCountItem item = items.Find(filter.MatchesChannel);
                    if (item != null && !IsTextEmpty(GetVisitorSid(item)))
                    {
                        exists = true;
                        // A negative stored count is clamped to 0 before the increment, so -3
                        // becomes 1 while 4 becomes 5.
                        if (GetMsgCount(item) < 0)
                            SetMsgCount(item, 0);
                        SetMsgCount(item, GetMsgCount(item) + 1);
                    }
                }

                // A matched item with an empty visitor sid does not count as existing, so a new
                // item is appended beside it.
                if (!exists)
                {
                    // 如果该渠道sid不存在，则添加一个
                    ModelQuDaoSidVisitorMsgCountItem item = new ModelQuDaoSidVisitorMsgCountItem();
                    // The new item stores the channel sid as its visitor sid, which is the value
                    // the filter compares on a later call.
                    SetVisitorSid(item, filter.strQuDaoSid);
                    SetMsgCount(item, 1);
                    items.Add(item);
                }

                string saved = (string)SerializeItems(items);
                SetRowValue(a, ResolveString(359940), saved);
                blResult = true;
            }
            catch
            {
                blResult = false;
            }
            return blResult;
        }
        /// <summary>
        /// Read-only counterpart of TryLoadVisitorMsgCounts. On every false path b is 0, and on
        /// true it holds the stored count unclamped, so a negative count is returned as is.
        /// </summary>
        public static bool TryGetVisitorMsgCount(object a, ref int b)
        {
            bool blResult = false;
            // Reset first so the early returns below need not set b themselves.
            b = 0;
            try
            {
                if (a == null)
                    return false;

                ChannelSidFilterThree filter = new ChannelSidFilterThree();
                filter.strQuDaoSid = (string)ToText(GetRowValue(a, ResolveString(64366)));
                if (IsTextEmpty(filter.strQuDaoSid))
                    return false;

                string json = (string)ToText(GetRowValue(a, ResolveString(359940)));
                List<ModelQuDaoSidVisitorMsgCountItem> items = null;
                if (!IsTextEmpty(json))
                    items = JsonConvert.DeserializeObject<List<ModelQuDaoSidVisitorMsgCountItem>>(json);
                // A missing or empty list returns false rather than a count of 0, so callers can
                // tell "no record" from a stored zero.
                if (items == null || GetItemCount(items) <= 0)
                    return false;

                ModelQuDaoSidVisitorMsgCountItem item = items.Find(filter.MatchesChannel);
                if (item == null || IsTextEmpty(GetVisitorSid(item)))
                    return false;

                b = GetMsgCount(item);
                blResult = true;
            }
            catch
            {
                blResult = false;
                b = 0;
            }
            return blResult;
        }
        /// <summary>
        /// Maps a rule key to a localized text from ToText. The first equal key wins, and KeyTextJ
        /// deliberately yields an empty string like an unknown key.
        /// </summary>
        public static string GetChatRuleLabel(object a)
        {
            string blResult = string.Empty;
            try
            {
                if (!IsTextEmpty(a))
                {
                    if (AreStringsEqual(a, KeyTextJ()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextK()))
                        blResult = (string)ToText(10001);
                    else if (AreStringsEqual(a, KeyTextL()))
                        blResult = (string)ToText(10002);
                    else if (AreStringsEqual(a, KeyTextB()))
                        blResult = (string)ToText(10003);
                    else if (AreStringsEqual(a, KeyTextM()))
                        blResult = (string)ToText(10004);
                    else if (AreStringsEqual(a, KeyTextN()))
                        blResult = (string)ToText(10005);
                    else if (AreStringsEqual(a, KeyTextO()))
                        blResult = (string)ToText(10006);
                    else
                        blResult = string.Empty;
                }
            }
            catch
            {
            }
            // An empty input or a swallowed exception also ends here with an empty string.
            return blResult;
        }
        /// <summary>
        /// Shares KeyTextA to KeyTextE with GetReceiveChatTypeName, but here only KeyTextB maps to
        /// empty and the other four map to texts 1001 to 1004.
        /// </summary>
        public static string GetTypeCodeText(object a)
        {
            string blResult = string.Empty;
            try
            {
                if (!IsTextEmpty(a))
                {
                    if (AreStringsEqual(a, KeyTextB()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextE()))
                        blResult = (string)ToText(1001);
                    else if (AreStringsEqual(a, KeyTextC()))
                        blResult = (string)ToText(1002);
                    else if (AreStringsEqual(a, KeyTextA()))
                        blResult = (string)ToText(1003);
                    else if (AreStringsEqual(a, KeyTextD()))
                        blResult = (string)ToText(1004);
                    else
                        blResult = string.Empty;
                }
            }
            catch
            {
            }
            return blResult;
        }
        /// <summary>
        /// Only KeyTextF to KeyTextI produce a value, the name of an OnlyDefinedReceiveChatTypeEnum
        /// member. The type keys B, E, C, A and D are checked first and give an empty string.
        /// </summary>
        public static string GetReceiveChatTypeName(object a)
        {
            string blResult = string.Empty;
            try
            {
                if (!IsTextEmpty(a))
                {
                    if (AreStringsEqual(a, KeyTextB()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextE()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextC()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextA()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextD()))
                        blResult = string.Empty;
                    else if (AreStringsEqual(a, KeyTextF()))
                        blResult = OnlyDefinedReceiveChatTypeEnum.OnlyCSReceive.ToString();
                    else if (AreStringsEqual(a, KeyTextG()))
                        blResult = OnlyDefinedReceiveChatTypeEnum.OnlyRobotReceive.ToString();
                    else if (AreStringsEqual(a, KeyTextH()))
                        blResult = OnlyDefinedReceiveChatTypeEnum.OnlySWTRobotReceive.ToString();
                    else if (AreStringsEqual(a, KeyTextI()))
                        blResult = OnlyDefinedReceiveChatTypeEnum.OnlyChannelRobotReceive.ToString();
                    else
                        blResult = string.Empty;
                }
            }
            catch
            {
            }
            // The result is the enum member's name text, so comparing it with the enum's ToString
            // output matches.
            return blResult;
        }
    }
}

/*
 * Groups small helpers: thin wrappers that read the vertical scroll bar width and set a combo
 * box's drop-down width, a method that does nothing with its argument, three identical predicate
 * classes that match a message-count item by its qudaosid, and a predicate that picks chat
 * messages by content, type and source. Each predicate class reads a public field, which must be
 * set before its method is called.
 */
using BrowserLaunch;
using System.Web.UI;
using SolteTro.LR;
using System.Windows.Forms;
using System.Web;
using LiveReception;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetVerticalScrollBarWidth() {
            return SystemInformation.VerticalScrollBarWidth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownWidth(object a, int b) => ((ComboBox)a).DropDownWidth = b;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FinalizeObject(object a) { }

        private sealed class ChannelSidFilterOne
        {
            public string strQuDaoSid;

            /// <summary>
            /// String == compares values ordinally, so two null sids also match.
            /// </summary>
            public bool MatchesChannel(SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem r)
            {
                return r.qudaosid == this.strQuDaoSid;
            }
        }

        private sealed class ChannelSidFilterTwo
        {
            public string strQuDaoSid;

            public bool MatchesChannel(SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem r)
            {
                return r.qudaosid == this.strQuDaoSid;
            }
        }

        private sealed class ChannelSidFilterThree
        {
            public string strQuDaoSid;

            public bool MatchesChannel(SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem r)
            {
                return r.qudaosid == this.strQuDaoSid;
            }
        }

        private sealed class ChatMsgFilter
        {
            public bool isContainsLeaveMsgData;

            /// <summary>
            /// Empty or non-text messages are rejected first. Visitor text then always passes,
            /// while leave-telephone or leave-message text passes only when isContainsLeaveMsgData
            /// is true. For example, a text LeaveMsg with the flag false returns false.
            /// </summary>
            public bool ShouldIncludeMessage(SolteTro.LR.ModChatMsgItem r)
            {
                if (string.IsNullOrEmpty(r.MsgContent))
                {
                    return false;
                }

                if (r.MsgType != SolteTro.LR.CommonEnum.EnumMsgType.Text)
                {
                    return false;
                }

                if (r.MsgSource == SolteTro.LR.CommonEnum.EnumMsgSource.Visitor)
                {
                    return true;
                }

                if (!this.isContainsLeaveMsgData)
                {
                    return false;
                }

                if (r.MsgSource == SolteTro.LR.CommonEnum.EnumMsgSource.LeaveTelephone)
                {
                    return true;
                }

                // Any other source, such as an agent's message, falls through to false.
                return r.MsgSource == SolteTro.LR.CommonEnum.EnumMsgSource.LeaveMsg;
            }
        }

        public enum IndexedEntry
        {
            普通,
            便宜,
            中等,
            昂贵,
            最贵
        }
    }
}

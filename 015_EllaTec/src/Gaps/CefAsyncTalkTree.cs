// Gap members of the chat tree object: its registration constructor and the work items its handlers
// queue (each hands the page's value to the chat server over the agent socket).
using System;
using System.Drawing;
using System.Threading;
using EllaTec.Codes.Common;
using EllaTec.Codes.Pool;

namespace EllaTec.Bal
{
    public partial class CefAsyncTalkTree
    {
        public CefAsyncTalkTree(frmMain form)
        {
            FrmMain = form;
            AddFunction("AddChatRemark").Execute += AddChatRemark;
            AddFunction("GetChatListTip").Execute += GetChatListTip;
            AddFunction("WillStartTreeInit").Execute += WillStartTreeInit;
            AddFunction("GetSys_VisitorMaxCIn").Execute += GetSys_VisitorMaxCIn;
            AddFunction("GetSysChatRecNum").Execute += GetSysChatRecNum;
            AddFunction("GetSys_ReminderCol").Execute += GetSys_ReminderCol;
            AddFunction("GetLoginPersonName").Execute += GetLoginPersonName;
            AddFunction("CloseChatPop").Execute += CloseChatPop;
            AddFunction("GetSys_NickName").Execute += GetSys_NickName;
            AddFunction("GetMov_Time").Execute += GetMov_Time;
            AddFunction("ShakeChatPop").Execute += ShakeChatPop;
            AddFunction("AddCrossSite").Execute += AddCrossSite;
            AddFunction("DeleteCrossSite").Execute += DeleteCrossSite;
            AddFunction("GetCrossSite").Execute += GetCrossSite;
            AddFunction("QueueStringTask").Execute += QueueStringTask;
            AddFunction("GetVisitPage").Execute += GetVisitPage;
            AddFunction("InitChatPop").Execute += InitChatPop;
            AddFunction("GetSys_AutoInviteReply").Execute += GetSys_AutoInviteReply;
        }

        private static void SendWork(string command, object value)
        {
            if (!AsApplication.AgentSock.SendToServer(SendHelper.SendCrossSite(command, (string)value).GetWebSocketData()))
                ErrorLog.AddLog(command + ": chat server not connected");
        }

        private static void AddCrossSiteWork(object value) => SendWork("AddCrossSite", value);
        private static void DeleteCrossSiteWork(object value) => SendWork("DeleteCrossSite", value);
        private static void GetCrossSiteWork(object value) => SendWork("GetCrossSite", value);
        private static void StringTaskWork(object value) => SendWork("StringTask", value);

        /// <summary>Shakes the window a few pixels left and right, then puts it back.</summary>
        private void ShakeForm(IntPtr handle)
        {
            Point start = FrmMain.Location;
            for (int i = 0; i < 10; i++)
            {
                FrmMain.Location = new Point(start.X + (i % 2 == 0 ? 6 : -6), start.Y);
                Thread.Sleep(30);
            }
            FrmMain.Location = start;
        }
    }
}

namespace EllaTec
{
    public partial class frmMain
    {
        partial void RegisterPageObjects()
        {
            GlobalObject.Add("CefAsyncTalkTree", new Bal.CefAsyncTalkTree(this));
            GlobalObject.Add("CefAsyncHome", new Codes.Bal.CefAsyncHome(this));
        }
    }
}

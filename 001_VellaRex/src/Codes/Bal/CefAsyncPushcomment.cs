/*
 * Lets page script request push comment text without blocking the UI thread. GetPushcomment takes
 * its first argument as a type string and queues AsyncGetPushcomment on the thread pool. That
 * worker fetches the text through DaoPushcomment and passes it as a JSON string to
 * AsyncSyncPushCommentCallBack in the frame named main-iframe. A static helper looks up a nickname
 * by user id in the shared poolXiaoHSList.
 */
using System;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI;
using Newtonsoft.Json;
using System.Windows.Forms;
using VellaRex.Codes.Dal;
using VellaRex.Codes.Pool;
using VellaRex.Codes.Common;

namespace VellaRex.Codes.Bal
{
    class CefAsyncPushcomment:JSObject
    {
        private Object m_ParentForm;
        public CefAsyncPushcomment(frmMain parentForm)
        {
            this.m_ParentForm = parentForm;
            //触觉推送,异步调用
            this.AddFunction("GetPushcomment").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(GetPushcomment);
        }

        #region void GetPushcomment(object sender, CfrV8HandlerExecuteEventArgs e)

       //只获取触觉
       private void GetPushcomment(object sender, CfrV8HandlerExecuteEventArgs e)
       {
            String strlextype = "";
            // With no arguments the handler returns before anything is queued, so the page
            // callback never fires.
            if(e.Arguments!=null && e.Arguments.Length>0)
            {
                strlextype = e.Arguments[0].ToString();
            }
            else
            {
                return;
            }

        

            // The handler returns immediately; the result reaches the page later from a pool
            // thread.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.AsyncGetPushcomment), strlextype);
       }
       //异步调用 后台线程执行
       public void AsyncGetPushcomment(Object obj)
       {
          
           // If the fetch throws, str stays empty and the page callback still runs, with an empty
           // string.
           string str = "";
           try
           {
               string strlextype = obj.ToString();
               //异步返回 执行的结果
               str =  DaoPushcomment.GetPushcomment(strlextype);
           }
           catch (Exception oEx)
           {
               ErrorLog.AddErrorLog(oEx, "GetPushcomment.AsyncGetPushcomment");
           }
           ((ChromiumBrowser)((HtmlUIForm)this.m_ParentForm).Chromium).Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSyncPushCommentCallBack(" + JsonConvert.SerializeObject(str) + ")");         
       
       }

       //中文昵称
       public static String GetPushliuziNickname(object para)
       {
           String nickName = "";
           bool exist = false;
           // The loop has no break, so when several items share the id the last match wins; no
           // match or an empty list gives an empty string.
           if (AsApplication.poolXiaoHSList.Count > 0)
           {
               foreach (PoolXiaoHSItem item in AsApplication.poolXiaoHSList.getList())
               {
                   exist = ((String)para).Equals(item.UserId);
                   if (exist)
                   {
                       nickName = item.NickName;
                   }
               }

               return nickName;
           }
           else
           {
               nickName = "";
           }

           return nickName;
       }

      
       
        #endregion
    }
}

/*
 * Decodes a URL-encoded string passed as the first argument of a script call and opens it through
 * PublicClass.OpenBrowser on a background task.
 */
using System;
using System.Web;
using System.Windows.Forms;
using Net.HtmlUI;
using HistoryRecord.BLL;
using AutoMapper;
using HistoryRecord.Model;
using HistoryRecord.Common;
using Chromium.Remote.Event;
using System.Threading.Tasks;
using Dapper;

namespace HistoryRecord
{
    public partial class HistoryFrm : HtmlUIForm
    {
        private async void AppBindingHost_AppFuncInvoked(object sender,CfrV8HandlerExecuteEventArgs e)
        {
            // Calls with no arguments, or whose first argument has a null StringValue, are
            // ignored.
            if (e.Arguments.Length == 0)
            {
                return;
            }

            if (e.Arguments[0].StringValue == null)
            {
                return;
            }

            var para = e.Arguments[0].StringValue.ToString();

            // Awaiting keeps the open off the handler's thread.
            await Task.Factory.StartNew(() =>
            {
                PublicClass.OpenBrowser(HttpUtility.UrlDecode(para));
            });
        }
    }
}

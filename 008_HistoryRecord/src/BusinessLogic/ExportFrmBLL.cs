/*
 * Exposes export actions to the page hosted in the embedded Chromium browser: the constructor
 * binds five named JavaScript functions to handlers. Each handler reads its argument from the
 * JavaScript call, or takes the current session ID from the parent form, and runs the matching
 * export on a background task. The parent form's ArrayIDs and Sid are the shared state these
 * handlers read.
 */
#region 引用
using HistoryRecord.Services.ServicesInterfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;

#endregion

namespace HistoryRecord.BusinessLogic
{
    /// <summary>
    /// 导出窗口业务逻辑     
    /// </summary>
    public partial class ExportFrmBLL:JSObject
    {
        /// <summary>
        /// The parent form supplies ArrayIDs, which the page's index arguments select from, and Sid
        /// for the current-session export.
        /// </summary>
        private HistoryFrm pForm;
        #region 私有变量与构造函数
        private readonly IDal _iDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="iDal"></param>
        internal ExportFrmBLL(HistoryFrm parentForm, IDal iDal)
        {
            this._iDal = iDal;
            pForm = parentForm;
            // Each bound name is the function the page calls; binding in the constructor makes all
            // five available once this object exists.
            RegisterJsAction(Browser.Bind("BackExportHtml"), BackExportHtml);
            RegisterJsAction(Browser.Bind("BackExportExcel"), BackExportExcel);
            RegisterJsAction(Browser.Bind("BackExportExcelandChat"), BackExportExcelandChat);
            RegisterJsAction(Browser.Bind("BackExportCurSidToExcel"), BackExportCurSidToExcel);
            RegisterJsAction(Browser.Bind("BackExportToRBLearn"), BackExportToRBLearn);

        }
        #endregion

        #region 回调事件
        #region 接口导出
     
        /// <summary>
        /// 导出单词至学习服务
        /// </summary>
        private async void BackExportToRBLearn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var url = "http://dict.example/new_dict2/index.php/newwords"; //请求的URL
            var data = new Dictionary<string, string>();
            // Line breaks are stripped so the word string is sent as a single line in the "value"
            // field.
            var wordContext = e.Arguments[0].GetStringValue().Replace("\n", "").Replace("\r", "");//首项为包含单词的字符串

            data.Add("value", wordContext);


            // The request runs on a thread-pool task, so the browser callback returns without
            // waiting on the network.
            await Task<string>.Factory.StartNew(() => HtmlRequestUtilities.ExportRBLearn(url,data));
        }
      

        #endregion

        #region 文件导出


        private async void BackExportExcel(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            var index = e.Arguments[0].GetIntValue();
            // An index of -1 ends the call without exporting anything.
            if(index==-1) return;
            // The index picks an entry of ArrayIDs; for example, index 2 exports the third ID as
            // Excel.
            await Task.Factory.StartNew(()=>ExportWord.ExportAs(pForm.ArrayIDs[index], ExportWord.ExportType.excel));
            
        }

        private async void BackExportExcelandChat(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            var index = e.Arguments[0].GetIntValue();
            if (index == -1) return;
            await Task.Factory.StartNew(() => ExportWord.ExportAs(pForm.ArrayIDs[index], ExportWord.ExportType.excelandchat));

        }

        /// <summary>
        /// 导出当前会话为excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BackExportCurSidToExcel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // No argument is read here; the export always uses the form's current Sid.
            await Task.Factory.StartNew(() => ExportWord.ExportCurSidToExcel(pForm.Sid));
        }

        /// <summary>
        /// 导出作为Html文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BackExportHtml(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            await Task.Factory.StartNew(()=>ExportWord.ExportAs(pForm.ArrayIDs[e.Arguments[0].GetIntValue()], ExportWord.ExportType.html));
        }
        #endregion

        #endregion
    }
}

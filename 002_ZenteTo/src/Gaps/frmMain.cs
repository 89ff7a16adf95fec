// The part's main window (used by Program and SynData, defined in no file): the page from the embedded
// http://core/ scheme, with the page's object FrmJavaScriptFun registered; initialisation is complete once it has loaded.
using System;
using System.Windows.Forms;
using Net.HtmlUI;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("002_ZenteTo.Tests")]

namespace ZenteTo
{
    class frmMain : HtmlUIForm
    {
        public frmMain() : base("http://core/index.html", false)
        {
            Text = "微博";
            var r = Screen.PrimaryScreen.WorkingArea;
            Width = (int)(r.Width * 0.8);
            Height = (int)(r.Height * 0.8);
            StartPosition = FormStartPosition.CenterScreen;
            GlobalObject.Add("FrmJavaScriptFun", new FrmJavaScriptFun(this));
            // Once the page is loaded, the account's local database holds the sync's tables and the jobs may run.
            LoadHandler.OnLoadEnd += (s, e) =>
            {
                new ZenteTo.Common.DataAccessSqlite().CreateTable();
                PublicData.Initcomplete = true;
            };
        }

        /// <summary>Runs a script in the page from any thread.</summary>
        public void RunScriptFormHTML(string script)
        {
            if (IsHandleCreated && InvokeRequired) BeginInvoke(new Action(() => ExecuteJavascript(script)));
            else ExecuteJavascript(script);
        }
    }
}

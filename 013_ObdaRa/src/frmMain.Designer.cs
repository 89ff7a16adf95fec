using System.Windows.Forms;
using ObdaRa.Code;
using Net.HtmlUI;

namespace ObdaRa
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}

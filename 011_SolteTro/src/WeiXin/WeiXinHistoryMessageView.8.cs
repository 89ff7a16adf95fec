/*
 * Constructs the history-message form by building its designer controls and then calling
 * VerifyTableRight.
 */
using System.Windows.Forms;
using System.Web;

using System.Xml.Schema;
using Newtonsoft.Json;
using CRM.Models;
using SolteTro.LR;
using WeiXin.Models;
using WeiXin;
using mshtml;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XWPF;
using NPOI.XWPF.UserModel;

namespace WeiXin
{
    /// <summary>
    /// 微信历史信息查看
    /// </summary>
    public partial class WeiXinHistoryMessageView : Form
    {
        public WeiXinHistoryMessageView()
        {
            InitializeComponent();

            // Kept after InitializeComponent, because before that call every control field is
            // still null and any code reading them would fail.
            VerifyTableRight();
        }
    }
}

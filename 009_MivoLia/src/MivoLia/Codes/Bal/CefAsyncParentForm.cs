namespace MivoLia.Codes.Bal
{
    // 父窗体：各构造函数保存，回调经它的浏览器回到页面
    public partial class CefAsyncClient { frmMain m_ParentForm; }
    public partial class CefAsyncHome { frmMain m_ParentForm; }
    public partial class CefAsyncHost { frmMain m_ParentForm; }
    public partial class CefAsyncKeyword { frmMain m_ParentForm; }
    public partial class CefAsyncPrologue { frmMain m_ParentForm; }
    public partial class CefAsyncScreenword { frmMain m_ParentForm; }
    public partial class CefAsyncSettings { frmMain m_ParentForm; }
    public partial class CefAsyncStatistics { frmMain m_ParentForm; }
    public partial class CefAsyncVideo { frmMain m_ParentForm; }
}

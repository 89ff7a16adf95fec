using Net.HtmlUI.ChromiumCore;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    {
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HistoryRecord.Common;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;

namespace HistoryRecord.BusinessLogic
{
    /// <summary>
    /// The export object's fields, its constructor and the registration of its page-callable
    /// handlers (ExportFrmBLL.cs is another version's, bound through another browser API).
    /// </summary>
    public partial class ExportFrmBLL : JSObject
    {
        private HistoryFrm pForm;
        private readonly IDal _iDal;
        /// <summary>Sheets are named this plus their number.</summary>
        private const string sheetName = "Sheet";

        internal ExportFrmBLL(HistoryFrm parentForm, IDal iDal)
        {
            _iDal = iDal;
            pForm = parentForm;
            AddFunction("Export_Html").Execute += Export_Html;
        }

        /// <summary>The callers' name of WorkbookWW.</summary>
        private Task<bool> BuildExcelCol(NPOIHelper poiHelper, List<V_visitors> vList, string sTime, string eTime, bool isExportChat, int exChatType) =>
            WorkbookWW(poiHelper, vList, sTime, eTime, exChatType, isExportChat);

        private static class logger
        {
            public static void Error(string message, Exception ex) => Logger.debug(message, ex);
        }
    }
}

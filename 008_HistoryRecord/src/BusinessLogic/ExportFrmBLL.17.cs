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
            AddFunction("ExportRobotLearn").Execute += ExportRobotLearn;
            AddFunction("MainForm_GetExportChatForLearn").Execute += MainForm_GetExportChatForLearn;
        }

        /// <summary>The callers' name of WorkbookWW.</summary>
        private Task<bool> BuildExcelCol(NPOIHelper poiHelper, List<V_visitors> vList, string sTime, string eTime, bool isExportChat, int exChatType) =>
            WorkbookWW(poiHelper, vList, sTime, eTime, exChatType, isExportChat);

        /// <summary>Runs a query on the history database (MainForm_GetExportChatForLearn's name for it).</summary>
        private Task<List<T>> GetListByParamAsync<T>(string sql, Dapper.DynamicParameters param) where T : class =>
            _iDal.GetList<T>(CommonEnum.SWTDBType.历史记录, sql, param);

        // The chat-export builder's (ExportFrmBLL.6) names for its string steps. DecryptString is the
        // part's hidden-string stand-in: it returns a marker made from the id and decodes nothing.
        private static string DecryptString(int id) => PublicClass.DecryptString(id);
        private static bool ContainsText(string s, string value) => s.Contains(value);
        private static bool StartsWithText(string s, string value) => s.StartsWith(value);
        private static bool EndsWithText(string s, string value) => s.EndsWith(value);
        private static bool EqualsText(string s, string value) => s == value;
        private static bool IsBlank(string s) => string.IsNullOrEmpty(s);
        private static string[] SplitText(string s, char[] separators) => s.Split(separators);
        private static string ReplaceText(string s, string oldValue, string newValue) => s.Replace(oldValue, newValue);
        private static string ReplaceValue(string s, string oldValue, string newValue) => s.Replace(oldValue, newValue);
        private static string TrimText(string s) => s.Trim();
        private static string ToText(object o) => o.ToString();
        private static int IndexOfText(string s, string value) => s.IndexOf(value);
        private static int IndexOfTextFrom(string s, string value, int start) => s.IndexOf(value, start);
        private static string CutSubstring(string s, int start, int length) => s.Substring(start, length);
        private static string TakeSubstring(string s, int start, int length) => s.Substring(start, length);
        private static int ParseInt(string s) => CheckData.Check_Int(s);
        private static string ConcatPair(string a, string b) => a + b;
        private static string ConcatThree(string a, string b, string c) => a + b + c;
        private static string ConcatStrings(string[] parts) => string.Concat(parts);
        private static string FormatText(string format, params object[] args) => string.Format(format, args);
        private static void AppendFormatTo(System.Text.StringBuilder sb, string format, object[] args) => sb.AppendFormat(format, args);
        private static string DecodeText(string s) => System.Web.HttpUtility.UrlDecode(s);
        private static string EncodeText(string s) => System.Web.HttpUtility.HtmlEncode(s);
        /// <summary>As PublicClass.FormatMargin: empty for no text, else the text.</summary>
        private static string NormalizeText(string s) => string.IsNullOrEmpty(s) ? "" : s;
        private static string GetCidInfo(string cid) => cid.ToUpper();
        private static string FormatTime(object time, string format) => CheckData.DateTime_ToString(time, format);
        // The robot's names: PublicData.Instance.RobotName and the init data's robotName.
        private static PublicData GetLoginId() => PublicData.Instance;
        private static string GetOperatorName(PublicData data) => data.RobotName;
        private static Model.Jsons.HistoryRecordInitData GetOperatorAccount(PublicData data) => data.HistoryInitData;
        private static string GetOperatorDisplayName(Model.Jsons.HistoryRecordInitData data) => data.robotName;

        private static class logger
        {
            public static void Error(string message, Exception ex) => Logger.debug(message, ex);
        }
    }
}

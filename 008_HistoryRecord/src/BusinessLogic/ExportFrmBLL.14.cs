/*
 * Builds one export text for a cid: it loads each visit's id and visit time, loads that visit's
 * chat rows, turns each row into a fragment through MakeChatHtmlForExport, and wraps each visit's
 * fragments with its formatted visit time through a title format string. Whether deleted history
 * is visible decides which visitor view is read. Any exception is logged, and the text built so
 * far is returned.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using HistoryRecord.Services;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using static HistoryRecord.Common.CommonEnum;
using static HistoryRecord.Common.PublicClass;
using static HistoryRecord.Common.PublicData;

namespace HistoryRecord.BusinessLogic {
    public partial class ExportFrmBLL : JSObject {

		public async Task<string> MakeHistoryChatContentForExport(string cid) {
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(PublicClass.CheckLngFromKey("html_export_page_warn"));

			StringBuilder allSb = new StringBuilder();
			string titleStr = (string)("#cid#156459" + "#cid#");
			try {
				List<VisItorIdAndVtime> visitIdVtimeList = new List<VisItorIdAndVtime>();
				string sqlvisitor = string.Empty;
				var visitorParameters = new DynamicParameters();
				visitorParameters.Add("cid", cid);

				// Users allowed to view deleted history read V_visitors; others read
				// view_v_visitors.
				if (PublicData.Instance.HistoryInitData.canViewDelHistory) {
					sqlvisitor = "select id,vtime from V_visitors where cid=@cid";
				} else {
					sqlvisitor = "select id,vtime from view_v_visitors where cid=@cid";
					
				}

				visitIdVtimeList = await _iDal.GetList<VisItorIdAndVtime>(SWTDBType.历史记录, sqlvisitor, visitorParameters);
				foreach (var item in visitIdVtimeList) {
					int count = 0;
					string CommunicationRecords = "";
					StringBuilder CommunicationRecordsSb = new StringBuilder();

					var sql = "#cid#156467" + item.id.ToString() + "#cid#";
					List<ExportHtmlChatwordsAndVisitor> chatList = await _iDal.GetList<ExportHtmlChatwordsAndVisitor>(SWTDBType.历史记录, sql, new DynamicParameters());
					foreach (var item1 in chatList) {
						count += 1;
						// Rows starting with "#file_url#" are appended unchanged but still add to
						// count, so a visit holding only one file row is not treated as empty.
						if (item1.Text.StartsWith("#file_url#", StringComparison.OrdinalIgnoreCase)) {
							CommunicationRecordsSb.AppendLine(item1.Text);
							continue;
						}
						string kind = item1.Kind.ToString();
						DateTime recordtime = item1.Amendtime;
						string recorder = HttpUtility.UrlDecode(item1.Operator);
						string text = item1.Text;
						// Texts containing "upload_image" skip URL decoding; every other text is
						// decoded before its tags are stripped.
						if (!text.Contains("upload_image")) {
							text = HttpUtility.UrlDecode(text);
						}
						text = Regex.Replace(text, @"<\/?[^>]*>", "");//去除HTML标记

						CommunicationRecordsSb.AppendLine(MakeChatHtmlForExport(cid, CheckData.Check_Int(kind), recordtime, text, recorder, item1.Cname));
						kind = null;
						recorder = null;
						text = null;
					}


					// A visit with zero rows gets a fixed text, so it still appears in the export.
					if (count == 0) CommunicationRecords = "#cid#156469" + "#cid#";
					else CommunicationRecords = CommunicationRecordsSb.ToString();

					// titleStr takes the formatted visit time as its first argument and the
					// visit's records as its second.
					if (!string.IsNullOrEmpty(CommunicationRecords)) allSb.AppendLine(string.Format(titleStr, CheckData.DateTime_ToString(CheckData.Check_DateTime(item.vtime), "#cid#156460" + "#cid#"), CommunicationRecords));
					CommunicationRecords = null;
					CommunicationRecordsSb = null;
					sql = null;
					chatList = null;
				}
			} catch (Exception x) {
				// The error is logged and not rethrown, so callers get partial text instead of an
				// exception.
				Logger.debug("#cid#156468"+"#cid#", x);
			}
			return allSb.ToString();
		}
    }


}

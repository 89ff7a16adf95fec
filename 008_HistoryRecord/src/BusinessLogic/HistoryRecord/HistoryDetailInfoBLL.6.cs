/*
 * Answers a script call from the page that passes a talker name. It loads that talker's local chat
 * logs from the history database in sortSeq order and walks them from last to first. Each accepted
 * kind-3 message is paired with the nearest earlier kind-2 message. Both texts in a pair are
 * stripped of line breaks and entity fragments, then sent to the page as a JSON array through
 * setContentView. Any exception shows a failure message instead.
 */
using Chromium;
using Chromium.Event;
using Chromium.Remote.Event;
using Dapper;
using HistoryRecord.BusinessLogic;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;


namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        public async void queryMesThread(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Returns without calling any script, so the page gets neither content nor an
                // error when no talker is passed.
                if (e.Arguments==null||e.Arguments.Length == 0|| string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                   
                var tablename = e.Arguments[0].ToString();
                DynamicParameters paras = new DynamicParameters();
                paras.Add("@talker", tablename);
                string sql = $"select * from chatlogs where talker=@talker and origin={(int)CommonEnum.OriginType.本地消息数据库} order by sortSeq ASC";
                var resultValue =await _iDal.GetList<ChatWords>(CommonEnum.SWTDBType.历史记录, sql, paras);
                var mesList = new JArray();
                string pairText = "";
                // Walking backwards means each kind-3 text is stored in pairText before the
                // earlier kind-2 rows are read.
                int index = resultValue.Count - 1;
                for (; index >= 0; index--)
                {
                    // Skipped rows neither set nor clear pairText, so a pair can span them; the
                    // check reads the text before MakeHistoryChathtml converts it.
                    if (resultValue[index].text.Contains("位置共享"))
                    {
                        continue;
                    }
                    resultValue[index] = this.MakeHistoryChathtml(resultValue[index]);
                    if (resultValue[index].kind == 3)
                    {
                        bool isFlag = PublicClass.IsOperaterWord(resultValue[index]);
                        // A rejected kind-3 row clears the pending text: for rows A(kind 2),
                        // B(kind 3, accepted), C(kind 3, rejected), C clears, B sets, and A pairs
                        // with B.
                        pairText = isFlag ? resultValue[index].text : "";
                    }
                    else if (resultValue[index].kind == 2 && !string.IsNullOrEmpty(pairText))
                    {
                        string currentText = resultValue[index].text;
                        Regex regText = new Regex("<br/>");
                        currentText = regText.Replace(currentText, "");
                        currentText = Regex.Replace(currentText, "&#x.{0,8};", "");
                        // Removes bare ampersands while keeping named entities such as &amp;.
                        currentText = Regex.Replace(currentText, @"&(?![a-zA-Z]{1,8};)", "");
                        // Only the pending kind-3 text is URL-decoded.
                        string otherText = HttpUtility.UrlDecode(pairText);
                        Regex regOther = new Regex("<br/>");
                        otherText = regOther.Replace(otherText, "");
                        otherText = Regex.Replace(otherText, "&#x.{0,8};", "");
                        otherText = Regex.Replace(otherText, @"&(?![a-zA-Z]{1,8};)", "");
                        if (!string.IsNullOrEmpty(currentText) && !string.IsNullOrEmpty(otherText))
                        {
                            var jsonMessage = new JObject();
                            jsonMessage.Add("mesContent", currentText.Trim());
                            jsonMessage.Add("mesQuestion", otherText.Trim());
                            jsonMessage.Add("code", true);
                            mesList.Add(jsonMessage);
                        }
                        // Cleared even when the pair was dropped for empty text, so that kind-3
                        // text is never matched with a still earlier row.
                        pairText = "";
                    }
                }
                // Pairs are listed latest first, in reverse sortSeq order.
                var js = "setContentView(" + JsonConvert.SerializeObject(mesList) + ")";
                PublicClass.ExecuteJS(js, this.pForm);
            }
            catch (Exception)
            {
                var js = "showMessage(" + JsonConvert.SerializeObject("查询失败!") + ")";
                PublicClass.ExecuteJS(js, this.pForm);
            }
        }
    }
}

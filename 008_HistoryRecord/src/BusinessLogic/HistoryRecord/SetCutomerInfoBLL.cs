/*
 * Exposes a SetCustomerInfo function to the page's JavaScript that takes a JSON customer record,
 * posts its name, note, id and visit time to the server, and on server confirmation updates the
 * same fields in the local database. Before posting, GetVisitorVtimeStr queries the local Visitors
 * table for that customer and attaches one visit timestamp per earlier month. The outcome, success
 * or error, is always pushed back to the page through a script call on the messageFrame frame.
 */
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using HistoryRecord.Services.ServicesInterfaces;
using static HistoryRecord.Common.CommonEnum;
using HistoryRecord.Common.Http;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Model.Jsons.SetCustomerInfo;
using AutoMapper;
using Dapper;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>
    /// A JSObject whose constructor registers the single script-callable function; all work runs
    /// inside that handler.
    /// </summary>
    public class SetCutomerInfoBLL : JSObject
    {
        /// <summary>
        /// Owning form, used only to reach the embedded browser when reporting the result.
        /// </summary>
        private HistoryFrm pForm;
        private readonly IDal _iDal;
        /// <summary>
        /// Registration happens here, so the function is callable only once this object is attached
        /// to the browser.
        /// </summary>
        internal SetCutomerInfoBLL(HistoryFrm parentForm, IDal iDal)
        {
            pForm = parentForm;
            JSFunction setCustomerInfoFunction = this.AddFunction("SetCustomerInfo");
            setCustomerInfoFunction.Execute += new CfrV8HandlerExecuteEventHandler(SetCustomerInfo);
            _iDal = iDal;
        }
        /// <summary>
        /// Returns ticks separated and ended by a pipe, or an empty string when no row qualifies.
        /// The month of currentTicks is seeded as already seen, so it never appears. With the
        /// current month M and rows in M, M-1, M-1, M-2, the result is the ticks of the first M-1
        /// row, a pipe, then the M-2 row and a pipe.
        /// </summary>
        public async Task<string> GetVisitorVtimeStr(string cid, string currentTicks)
        {
            string returnsStr = "";
            ArrayList CurrentMonthsList = new ArrayList();
            DateTime currentdetetime = new DateTime(CheckData.Check_Long(currentTicks));
            CurrentMonthsList.Add(currentdetetime.Year.ToString() + "年" + currentdetetime.Month.ToString());
            // Rows arrive sorted by my descending, and only the first row met for each month is
            // kept, so this order decides which visit represents a month.
            var sql = "select vtime from Visitors where sn=@sn order by my desc";
            var parameters = new DynamicParameters();
            parameters.Add("sn", cid);
            var list = await _iDal.GetList<Visitors>(SWTDBType.历史记录, sql, parameters);
            DateTime firstVtime = DateTime.MinValue;

            foreach (var item in list)
            {
                firstVtime = (DateTime)item.vtime;
                if (!CurrentMonthsList.Contains(firstVtime.Year.ToString() + "年" + firstVtime.Month.ToString()))
                {
                    returnsStr += firstVtime.Ticks + "|";
                    CurrentMonthsList.Add(firstVtime.Year.ToString() + "年" + firstVtime.Month.ToString());
                }
            }
            return returnsStr;
        }

        /// <summary>
        /// An async void event handler, so every failure has to be caught here; the catch turns any
        /// exception into the error message.
        /// </summary>
        private async void SetCustomerInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Message_output obj = new Message_output();
            try
            {
                SetCustomerInfoColumn_json_input SetCustomerInfoJson = new SetCustomerInfoColumn_json_input();
                string messages = string.Empty;
                StreamReader Response = null;
                if (e.Arguments != null && e.Arguments.Length > 0)
                    if (!string.IsNullOrEmpty(e.Arguments[0].ToString()))
                        messages = e.Arguments[0].ToString();
                #region 数据模型逻辑
                // An empty argument makes messages empty, which deserializes to null; the next
                // line then throws and the catch reports failure.
                SetCustomerInfoJson = JsonConvert.DeserializeObject<SetCustomerInfoColumn_json_input>(messages);
                string vtimeTicks = Convert.ToDateTime(SetCustomerInfoJson.vtime).Ticks.ToString();
                var SiteID = PublicClass.GetShortSiteid;
                var LoginName = PublicData.Instance.HistoryInitData.loginname;
                var Lng = PublicData.Instance.HistoryInitData.lng;
                wwHttp HttpWeb = new wwHttp();
                HttpWeb.PostMode = 1;
                HttpWeb.KeepAlive = true;
                HttpWeb.AddPostKey("siteid", SiteID);
                HttpWeb.AddPostKey("loginname", LoginName);
                HttpWeb.AddPostKey("cname", SetCustomerInfoJson.cname);
                HttpWeb.AddPostKey("adminnote", SetCustomerInfoJson.adminnote);
                HttpWeb.AddPostKey("cid", SetCustomerInfoJson.cid);
                HttpWeb.AddPostKey("vtime", vtimeTicks);
                HttpWeb.AddPostKey("LocalMachineNO", PublicData.Instance.HistoryInitData.sn);
                // Passing the present time excludes the current month from the attached visit
                // list.
                string VisitorVtime = await GetVisitorVtimeStr(SetCustomerInfoJson.cid, DateTime.Now.Ticks.ToString());
                HttpWeb.AddPostKey("visitorVtime", VisitorVtime);
                Response = HttpWeb.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "/SetCustomerInfo.aspx?t=" + global::HistoryRecord.Common.PublicClass.CdnQurey());
                #endregion
                if (HttpWeb.Error)
                {
                    obj.Message = HttpWeb.ErrorMsg;
                }
                else
                {
                    // The server signals success only through a Result header equal to "1".
                    string Result = HttpWeb.Headers["Result"];
                    if (Result == "1")
                    {
                        // The local row is changed only after the server accepts, and success is
                        // reported only when at least one row was updated; otherwise neither
                        // Message nor Type is set here.
                        var i = await _iDal.UpdateCustomerInfo(SetCustomerInfoJson.cname, SetCustomerInfoJson.cid, SetCustomerInfoJson.adminnote);
                        if (i > 0)
                        {
                            obj.Message = "修改客户成功";
                            obj.Type = "success";
                        }
                    }
                    else
                    {
                        obj.Message = "修改失败";
                        obj.Type = "error";
                    }
                }
            }
            catch (Exception ex)
            {
                obj.Message = "修改失败";
                obj.Type = "error";
                Logger.debug(ex);
            }
            finally
            {
                // Runs on every path, so the page always receives a message.
                pForm.Chromium.Browser.GetFrame("messageFrame").ExecuteJavaScript("messageFunction('" + obj.Message + "','" + obj.Type + "')");

            }
        }
    }
}

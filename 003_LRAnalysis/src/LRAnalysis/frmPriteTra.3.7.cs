/*
 * Partial members of a form that hosts a Chromium web view and answers calls made from its page
 * scripts. Some members turn report data into page-ready text or look up values: statistics rows
 * become an object-literal array, a numeric string becomes a ReportType, and the session-type list
 * is filled from PublicClass strings. The others are V8 handlers that push text into the index
 * frame through ExecuteJavaScript. The parameter handlers hand their work to a background delegate
 * that works through the `instance` field. The _sidkind list is state kept on the form and reused
 * between calls.
 */
using Chromium;
using Chromium.Remote;
using Chromium.WebBrowser;
using Chromium.Remote.Event;
using System;
using System.Text;
using System.Web;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Net.HtmlUI;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportExportHelp;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 统计到Json
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="coll"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ColligateToJson<T>(TimeType t, List<T> coll) where T : Colligate, new()
        {
            // Builds a single-quoted, unquoted-key object-literal array by concatenation, not
            // strict JSON. Only Date and Hour produce text; any other TimeType returns an empty
            // string.
            string result = string.Empty;
            if (t == TimeType.Date)
            {
                // The `as` cast yields a list only when T is ColligateDate, so callers must pair
                // TimeType.Date with that element type.
                var timeList = coll as List<ColligateDate>;
                result = "[";
                foreach (var item in timeList)
                {
                    result += "{";
                    result += $"daytime: '{item.daytime}',";
                    result += $"vc: '{item.vc}',";
                    result += $"uv: '{item.uv}',";
                    result += $"pv: '{item.pv}',";
                    result += $"rc: '{item.rc}',";
                    result += $"ic: '{item.ic}',";
                    result += $"ec: '{item.ec}',";
                    // Each session-kind entry becomes an extra property, e.g. key 3 with value 10
                    // adds '3': '10'.
                    if (item.sidkind != null)
                    {
                        foreach (var sidkind in item.sidkind)
                        {
                            result += $"'{sidkind.Key}': '{sidkind.Value}',";
                        }
                    }
                    // Drops the comma after the last property. An empty list still yields "[]",
                    // because TrimEnd finds no comma after "[".
                    result = result.TrimEnd(',');
                    result += "},";
                }
                result = result.TrimEnd(',');
                result += "]";

            }
            else if (t == TimeType.Hour)
            {
                var timeList = coll as List<ColligateHour>;
                result = "[";
                foreach (var item in timeList)
                {
                    result += "{";
                    // Hour is written without quotes, so the page receives it as a number, unlike
                    // daytime.
                    result += $"hour: {item.hour},";
                    result += $"vc: '{item.vc}',";
                    result += $"uv: '{item.uv}',";
                    result += $"pv: '{item.pv}',";
                    result += $"rc: '{item.rc}',";
                    result += $"ic: '{item.ic}',";
                    result += $"ec: '{item.ec}',";
                    if (item.sidkind != null)
                    {
                        foreach (var sidkind in item.sidkind)
                        {
                            result += $"'{sidkind.Key}': '{sidkind.Value}',";
                        }
                    }
                    result = result.TrimEnd(',');
                    result += "},";
                }
                result = result.TrimEnd(',');
                result += "]";
            }
            return result;
        }
        /// <summary>
        /// 获取报表类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReportType GetReportType(string value)
        {
            // Matches on the enum's integer text, so "2" selects the member valued 2 while "02",
            // null or unknown text falls back to Flux.
            ReportType result = ReportType.Flux;
            foreach (ReportType item in System.Enum.GetValues(typeof(ReportType)))
            {
                var type = (int)item;
                if (type.ToString() == value)
                {
                    result = item;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 会话类型格式化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SidkindFormat()
        {
            try
            {
                // Fills the list only while it is empty, so repeated calls do not add duplicates.
                if (this._sidkind.Count == 0)
                {
                    var chatkindSysArr = PublicClass.chatkinds.Split('|');
                    if (!string.IsNullOrEmpty(PublicClass.chatkinds) && chatkindSysArr.Length > 0)
                    {
                        foreach (var item in chatkindSysArr)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                // Each '|' entry is read as "number,name" with an HTML-encoded
                                // name, e.g. "1,Web|2,App" gives two columns. An entry with no
                                // comma throws, and the catch reports it while keeping columns
                                // already added.
                                var chatkinds = item.Split(',');
                                DynamicCol col = new DynamicCol() { text = chatkinds[0].ToInt32(), name = chatkinds[1].ToHtmlDecode() };
                                this._sidkind.Add(col);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowTips(string.Format("会话类型格式化失败：{0}", ex.Message));
            }
            finally
            {
                // Runs even after a failure, so check flags are set on whatever was loaded. With
                // no saved selection, the first three columns are checked.
                if (string.IsNullOrEmpty(PublicClass.currSidkinds))
                {
                    this._sidkind.Take(3).ToList().ForEach(o => o.isCheck = true);
                }
                else
                {
                    // A saved list such as "1,3" checks columns 1 and 3 and unchecks every other
                    // column.
                    var currentCol = PublicClass.currSidkinds.Split(',');
                    this._sidkind.ForEach(o => o.isCheck = currentCol.Contains(o.text.ToString()));
                }
            }
        }

        /// <summary>
        /// 文件上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileUpload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "帆软FCP文件|*.fcp";
            // Cancelling returns before anything is sent to the page.
            var result = openFile.ShowDialog() == DialogResult.OK;
            if (!result)
            {
                return;
            }
            var fileName = (string)openFile.FileName;
            var newFile = (string)openFile.SafeFileName;
            var frame = this.View.WebView.GetFrame(NetConfig.IndexFrame);
            if (frame != null)
            {
                // Passes the full path and the bare file name to the page's FileUpload function,
                // each inside single quotes. No call is made when the index frame is not found.
                frame.ExecuteJavaScript("FileUpload('" + fileName + "','" + newFile + "');");
            }
            openFile.Dispose();
        }

        /// <summary>
        /// 初始化高级关键字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSeniorKeywordType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Each TempType becomes an option whose value is its integer and whose text comes from
            // its attribute.
            foreach (SeniorKeywordData.TempType type in System.Enum.GetValues(typeof(SeniorKeywordData.TempType)))
            {
                string val = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>(type);
                sb.Append($"<option value=\"{(int)type}\">{val}</option>,");
            }
            if (sb.Length > 0)
            {
                // Removes only the final comma, so the options stay comma-separated inside the
                // string.
                sb.Remove(sb.Length - 1, 1);
            }
            // A placeholder option with an empty value is placed first and preselected, e.g. two
            // types give the placeholder followed by "<option value=\"0\">…</option>,<option
            // value=\"1\">…</option>".
            string optionStr = $"<option value=\"\" selected=\"selected\">条件</option>{sb.ToString()}";
            var frame = this.View.WebView.GetFrame(NetConfig.IndexFrame);
            if (frame != null)
            {
                frame.ExecuteJavaScript("InitSeniorKeywordType('" + optionStr + "');");
            }
        }

        /// <summary>
        /// 绑定参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // BeginInvoke runs the work on a pool thread so the script call returns at once.
            // RemoteClear runs there before RemoteRegAsync is marshalled through InvokeRemote, and
            // any exception is discarded without a message to the page.
            new Action(() =>
            {
                try
                {
                    instance.RemoteClear();
                    this.InvokeRemote(() => instance.RemoteRegAsync(this));
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same pattern as BindParameterData, but the step after clearing is RemoteEmitCheck.
            new Action(() =>
            {
                try
                {
                    instance.RemoteClear();
                    this.InvokeRemote(() => instance.RemoteEmitCheck(this));
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The page must pass exactly two strings, the main parameters and the other
            // parameters.
            if (e.Arguments.Length != 2)
            {
                this.ShowTips("参数错误");
                return;
            }
            var mainPara = e.Arguments[0].ToString();
            var otherPara = e.Arguments[1].ToString();
            // Each comma item is a URL-encoded "key|value" pair, e.g. "a%2Cb|1,c|2" gives {"a,b":
            // "1", "c": "2"}. Commas inside keys survive because decoding happens after splitting.
            // Items without exactly two parts are skipped, so "k|" is skipped too, because the
            // empty value is removed. Empty keys are skipped, and for a duplicate key the first
            // value wins.
            Func<string[], Dictionary<string, string>> func = (string[] strPara) =>
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                for (int i = 0; i < strPara.Length; i++)
                {
                    var para = strPara[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (para.Length != 2) continue;
                    var key = HttpUtility.UrlDecode(para[0]);
                    var val = HttpUtility.UrlDecode(para[1]);
                    if (key.Length > 0 && !dic.ContainsKey(key))
                    {
                        dic.Add(key, val);
                    }
                }
                return dic;
            };
            var mainArray = mainPara.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var otherArray = otherPara.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Key 1 holds the main parameters and key 2 the other ones.
            var dicPara = new Dictionary<int, Dictionary<string, string>>() { { 1, func(mainArray) }, { 2, func(otherArray) } };
            // Saving runs on a pool thread, so the handler returns before RemoteSave finishes.
            new Action(() =>
            {
                instance.RemoteSave(this, dicPara);
            }).BeginInvoke(null, null);
        }
    }
}

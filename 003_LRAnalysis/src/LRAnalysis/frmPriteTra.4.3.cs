using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportData;
using Net.HtmlUI;
using System;
using ReportModel = LRAnalysis.Code.ReportModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using Chromium.Remote.Event;
using Chromium;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReportModel.ReportType GetReportType(string value)
        {
            // This is the fallback when no enum member's integer value, as text, equals the value.
            // For example, "2" matches the member whose value is 2, while null or "abc" gives
            // Flux.
            ReportModel.ReportType reportType = ReportModel.ReportType.Flux;
            foreach (ReportModel.ReportType r in Enum.GetValues(typeof(ReportModel.ReportType)))
            {
                int key = (int)r;
                if (key.ToString() == value) return r;
            }
            return reportType;
        }
#endif
#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SidkindFormat()
        {
            try
            {
                // The list is built only once. Later calls just recompute the show flags below.
                if (_sidkind.Count == 0)
                {
                    // Each entry has the form "colname,title" and entries are separated by '|'.
                    // Empty entries are skipped, but an entry without a comma throws when index 1
                    // is read, and the catch block then stops the rest of the list from loading.
                    string[] array = PublicClass.chatkinds.Split('|');
                    if (!string.IsNullOrEmpty(PublicClass.chatkinds) && array.Length > 0)
                    {
                        foreach (string kind in array)
                        {
                            if (!string.IsNullOrEmpty(kind))
                            {
                                string[] array2 = kind.Split(',');
                                DynamicCol item = new DynamicCol
                                {
                                    colname = array2[0].Trim(),
                                    title = array2[1].Trim()
                                };
                                _sidkind.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                G.ww("读取系统方法末端置顶分类关键词失败:" + ex.Message);
            }
            finally
            {
                // This block runs even if parsing failed. With no configured columns, the first
                // three kinds are shown; otherwise exactly the named columns are shown and the
                // rest are hidden.
                if (string.IsNullOrEmpty(PublicClass.TopKeywordColumn))
                {
                    _sidkind.Take(3).ToList().ForEach(o => o.show = true);
                }
                else
                {
                    string[] cols = PublicClass.TopKeywordColumn.Split(',');
                    _sidkind.ForEach(o =>
                    {
                        if (cols.Contains(o.colname)) o.show = true;
                        else o.show = false;
                    });
                }
            }
        }
#endif
#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileUpload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = UPLOAD_FILE_FILTER;
            bool flag = openFileDialog.ShowDialog() == DialogResult.OK;
            if (!flag)
            {
                return;
            }
            // Both strings are JavaScript-escaped because they are placed inside a script literal.
            // Without this, a quote or backslash in a path would break the call.
            string filePath = HttpUtility.JavaScriptStringEncode(openFileDialog.FileName);
            string fileName = HttpUtility.JavaScriptStringEncode(openFileDialog.SafeFileName);
            bool flag2 = Chromium.Browser.GetFrame(INDEX_FRAME_NAME) != null;
            if (flag2)
            {
                Chromium.Browser.GetFrame(INDEX_FRAME_NAME).ExecuteJavascript(JS_FILEREADED_BEGIN + filePath + JS_ARGUMENT_SEPARATOR + fileName + JS_ARGUMENTS_END);
            }
            openFileDialog.Dispose();
        }
#endif
#if LRA_PENDING // SeniorKeywordData (its template types) stands nowhere
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSeniorKeywordType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (SeniorKeywordData.TempType type in Enum.GetValues(typeof(SeniorKeywordData.TempType)))
            {
                string value = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>(type).Value;
                sb.Append($@"<option  value='{((int)type).ToString()}'>{HttpUtility.JavaScriptStringEncode(value)}</option>");
            }
            // This removes the last character of the built string, which is the closing '>' of the
            // final option.
            if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
            string html = $@"<select class='form-control' style='width:80px' id='sktypelist'>{sb.ToString()}</select>";
            bool flag = Chromium.Browser.GetFrame(INDEX_FRAME_NAME) != null;
            if (flag)
            {
                Chromium.Browser.GetFrame(INDEX_FRAME_NAME).ExecuteJavascript(JS_INITSKHTML_BEGIN + html + JS_CALL_END);
            }
        }
#endif
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The version lookup runs on a background worker, and page binding is marshalled back
            // to the UI thread with Invoke. Any exception, including one thrown from Invoke, ends
            // the work silently.
            G.B(() =>
            {
                try
                {
                    PublicClass.ResetParameter();
                    this.Invoke(new Action(ShowFrameParameters));
                }
                catch (Exception ex)
                {
                    return;
                }
            },null,null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            G.B(() =>
            {
                try
                {
                    PublicClass.ResetParameter();
                    this.Invoke(new Action(ShowParameters));
                }
                catch (Exception ex)
                {
                    return;
                }
            }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments are required: the new parameter list and the current one. Any
            // other count shows a message and nothing is saved.
            bool flag = e.Arguments.Length != 2;
            if (!flag)
            {
                string newOrderJsonArray = e.Arguments[0].ToString();
                string curOrderJsonArray = e.Arguments[1].ToString();
                Func<string[], Dictionary<string, string>> fun = delegate (string[] strPara)
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    for (int i = 0; i < strPara.Length; i++)
                    {
                        // Each comma-separated item is "key|value" with both parts URL-encoded.
                        // Items that do not split into exactly two non-empty parts are dropped, as
                        // are empty keys.
                        string[] paraArry = strPara[i].Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (paraArry.Length == 2)
                        {
                            string key = HttpUtility.UrlDecode(paraArry[0]);
                            string val = HttpUtility.UrlDecode(paraArry[1]);
                            if (key.Length > 0)
                            {
                                // For a duplicate key, the first occurrence is kept. For example,
                                // "a|1,a|2" yields a=1.
                                if (!dictionary.ContainsKey(key))
                                {
                                    dictionary.Add(key, val);
                                }
                            }
                        }
                    }
                    return dictionary;
                };
                Dictionary<string, string> dicPara = fun(newOrderJsonArray.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                Dictionary<string, string> dicCurPara = fun(curOrderJsonArray.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                // Key 1 holds the new parameters and key 2 holds the current ones. The save then
                // runs on a background worker.
                PrintJob dic = new PrintJob
                {
                    dicPara = new Dictionary<int, Dictionary<string, string>>
                    {
                        {
                            1,
                            dicPara
                        },
                        {
                            2,
                            dicCurPara
                        }
                    },
                    OwnerForm = this
                };
                G.B(new Action(dic.go), null, null);
                return;
            }
            MessageBox.Show(this, MSG_PARAMETER_INVALID);
        }

        
#if LRA_REPEAT
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            try
            {
                bool flag = m.Msg == WM_COPYDATA;
                if (flag)
                {
                    COPYDATASTRUCT copydatastruct = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    // lpData is read as a string and trailing NUL characters are trimmed so that
                    // JSON parsing sees only the payload; a null lpData becomes an empty string.
                    string strJsonMsg = ((copydatastruct.lpData == null) ? "" : copydatastruct.lpData).TrimEnd(new char[1]);
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(strJsonMsg);
                    // The message is doubly wrapped: the outer object's callback field holds a
                    // JSON string, which is parsed again to get the method name and argument.
                    JObject jdata = (JObject)JsonConvert.DeserializeObject(jobj[NAME_OF_NIPPY_CALLBACK].ToString());
                    string methodName = jdata[NAME_OF_NIPPY_CALLBACK].ToString();
                    string argument = jdata[NAME_OF_NIPPY_ARGMENT].ToString();
                    bool flag2 = methodName == NAME_OF_METHOD_SHOWWINDOW;
                    if (flag2)
                    {
                        this.WindowState = FormWindowState.Maximized;
                        this.Show();
                        this.Activate();
                    }
                    else
                    {
                        // This is a substring match, so any method name containing this text takes
                        // the progress branch.
                        bool flag3 = methodName.Contains(@"CreateReportWord");
                        if (flag3)
                        {
                            // The argument is itself JSON with its own argument field, which holds
                            // a pipe-separated list that must have exactly four parts.
                            JObject jarg = (JObject)JsonConvert.DeserializeObject(argument.TrimEnd(new char[1]));
                            string[] arrangment = jarg[NAME_OF_NIPPY_ARGMENT].ToString().Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            bool flag4 = arrangment.Length == 4;
                            if (flag4)
                            {
                                int prog;
                                int total;
                                // The second and third parts are progress and total. A part that
                                // fails to parse leaves its value at 0 instead of throwing, so
                                // "a|x|10|msg" reports 0 of 10.
                                int.TryParse(arrangment[1], out prog);
                                int.TryParse(arrangment[2], out total);
                                this.RefreshProgressBar(prog, total, arrangment[3]);
                            }
                        }
                        else
                        {
                            bool flag5 = methodName == LRRESORTCALLBACKMETHODNAME;
                            if (flag5)
                            {
                                this.FinishSyncLRData();
                            }
                            else
                            {
                                // The window closes only when the raw payload equals the delete
                                // callback name itself.
                                bool flag6 = !copydatastruct.lpData.Contains(MSG_SPLIT_NOTICE) && copydatastruct.lpData == LRDELETECALLBACKMETHODNAME;
                                if (flag6)
                                {
                                    this.Close();
                                }
                            }
                        }
                    }
                }
                // The base handler runs for every message, including WM_COPYDATA after it is
                // processed, so normal window behaviour is kept. If an exception is thrown first,
                // the base call is skipped and the error is only logged.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                G.ww("WndProc:" + ex.ToString());
            }
        }
#endif

    
        
    }
}

/*
 * Serves a form that hosts a Chromium browser, turning report data into strings for the page and
 * answering calls from page script. ColligateToJson writes date or hour rows as text for charts,
 * GetReportType maps a numeric code to a ReportType, and SidkindFormat fills the shared _sidkind
 * list from PublicClass.chatkinds and sets which entries are denied. The V8 handlers either post a
 * message back through base.RightClickOnObject or run PublicClass.InitData on a pool thread and
 * then return to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Windows.Forms;

using Net.HtmlUI;
using Chromium.WebBrowser;
using Chromium.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.ReportData.SeniorKeywordData;
using System.Web;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
      


        #region JSAPI


        /// <summary>
        /// 集合对象转换为json
        /// </summary>
        private string ColligateToJson<T>(TimeType t, List<T> coll) where T : Colligate, new()
        {
            // Stays empty and is returned as is when t is neither Date nor Hour.
            string json = string.Empty;
            if (t == TimeType.Date)
            {
                // The as-cast reaches daytime only when T is ColligateDate, which is the type
                // expected with TimeType.Date.
                List<ColligateDate> collt = coll as List<ColligateDate>;
                json = "{\"legend\":[[";
                foreach (ColligateDate c in collt)
                {
                    // Each row is a bracketed list of quoted strings, so numbers reach the page as
                    // text, e.g. vc=3 becomes "3".
                    json += "[";
                    json += "\"" + c.daytime.ToString() + "\"";
                    json += ",\"" + c.vc.ToString() + "\"";
                    json += ",\"" + c.uv.ToString() + "\"";
                    json += ",\"" + c.pv.ToString() + "\"";
                    json += ",\"" + c.rc.ToString() + "\"";
                    json += ",\"" + c.ic.ToString() + "\"";
                    json += ",\"" + c.ec.ToString() + "\"";
                    // Each sidkind pair adds its key and its count as two more strings, so a row
                    // holds seven values plus two per pair.
                    if (c.sidkind != null)
                    {
                        foreach (KeyValuePair<string, int> kvp in c.sidkind)
                        {
                            json += ",\"" + kvp.Key + "\"";
                            json += ",\"" + kvp.Value.ToString() + "\"";
                        }
                    }

                    json = json.TrimEnd(',');
                    json += "],";
                }
                // Drops the comma that follows the last row; with no rows there is nothing to
                // trim.
                json = json.TrimEnd(',');
                json += "]}";
            }
            else if (t == TimeType.Hour)
            {
                List<ColligateHour> collt = coll as List<ColligateHour>;
                json = "{\"legend\":[[";
                foreach (ColligateHour c in collt)
                {
                    json += "[";
                    // The hour value is joined into the string as it stands.
                    json += "\"" + c.hour + "\"";
                    json += ",\"" + c.vc.ToString() + "\"";
                    json += ",\"" + c.uv.ToString() + "\"";
                    json += ",\"" + c.pv.ToString() + "\"";
                    json += ",\"" + c.rc.ToString() + "\"";
                    json += ",\"" + c.ic.ToString() + "\"";
                    json += ",\"" + c.ec.ToString() + "\"";
                    if (c.sidkind != null)
                    {
                        foreach (KeyValuePair<string, int> kvp in c.sidkind)
                        {
                            json += ",\"" + kvp.Key + "\"";
                            json += ",\"" + kvp.Value.ToString() + "\"";
                        }
                    }
                    
                    json = json.TrimEnd(',');
                    json += "],";
                }
                json = json.TrimEnd(',');
                json += "]}";
            }
            return json;
        }


        /// <summary>
        /// 根据编号获取报表类型
        /// </summary>
        private ReportType GetReportType(string value)
        {
            // Flux is the result when no member matches, e.g. for "abc" or for a code no member
            // has.
            ReportType rt = ReportType.Flux;
            foreach (ReportType kk in Enum.GetValues(typeof(ReportType)))
            {
                // Matches on the decimal text of the member's integer value, so "03" does not
                // match a member whose value is 3.
                if (((int)kk).ToString() == value)
                {
                    rt = kk;
                    break;
                }
            }
            return rt;
        }
        /// <summary>
        /// 组合模块中的高级来信关键词
        /// </summary>
        private void SidkindFormat()
        {
            try
            {
                // The list is parsed only while empty, so changes to chatkinds after the first
                // fill are not read.
                if (_sidkind.Count == 0)
                {
                    // Entries are separated by '|' and each is "cols,sid", e.g. "5,a|6,b" gives
                    // {cols=5,sid="a"} and {cols=6,sid="b"}.
                    string[] sidks = PublicClass.chatkinds.Split('|');

                    if (!PublicClass.chatkinds.Equals("") && sidks.Length > 0)
                    {
                        foreach (string sidk in sidks)
                        {
                            // Skips the empty pieces that a leading, trailing or doubled '|'
                            // produces.
                            if (!sidk.Equals(""))
                            {
                                string[] temp = sidk.Split(',');
                                // A non-numeric cols or a missing comma throws here; entries added
                                // earlier stay and later ones are skipped.
                                DynamicCol col = new DynamicCol() { cols = int.Parse(temp[0].ToString()), sid = temp[1].ToString() };
                                _sidkind.Add(col);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                PublicLog.log("frmPriteTra.SidkindFormat函数出错：关键词动态核心指标"+ex.Message);
            }
            finally
            {
                // Runs after success, after failure and when the list was already filled, so
                // denied flags are set again on every call. With no project parameter the first
                // three entries are denied; otherwise the comma-split project list goes to denied
                // for each entry.
                if (string.IsNullOrEmpty(NetConfig.GetInstance().GetJsonParameterProject()))
                {
                    _sidkind.Take( 3).ToList().ForEach(o => o.denied = true);
                }
                else
                {
                    string[] cols = NetConfig.GetInstance().GetJsonParameterProject().Split(',');
                    _sidkind.ForEach(o => { this.denied(o, cols); });
                }
            }
        }

        /// <summary>
        /// 文件新上传自定义函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FileUpload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The dialog offers only JPG, GIF and PNG files.
            OpenFileDialog openFile = new OpenFileDialog() { Filter = "JPG图片|*.jpg|GIF图片|*.gif|PNG图片|*.png" };
            bool fileResult=openFile.ShowDialog() == DialogResult.OK;
            string fileName = "", filePath = "";
            if (!fileResult)
                return;

            // SafeFileName is the bare name and FileName the full path; both go to the page.
            fileName = (string)openFile.SafeFileName;
            filePath = (string)openFile.FileName;

            // The message is sent only when RightClickOnObject is set; otherwise the choice is
            // dropped.
            if (null != base.RightClickOnObject)
            {
                base.RightClickOnObject.PostMessage("fileupload", new string[] { "新上传文件：", fileName, "@,@", filePath, "//./" });
            }
            openFile.Dispose();
        }

        /// <summary>
        /// 初始化高级关键词类型
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitSeniorKeywordType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            StringBuilder types = new StringBuilder();
            string typesStr = "";

            // Each TempType member becomes a script object literal whose value is the member's
            // integer and whose text comes from its TempTypeAttribute.
            foreach (TempType type in Enum.GetValues(typeof(TempType)))
            {
                string value = TempTypeHelper.GetCustomAttribute<TempTypeAttribute>(type);
                types.Append("{value:'" + ((int)type).ToString() + "',text:'" + value + "'},");
            }

            // Removes the trailing comma; with no members an empty string is posted.
            if (types.Length > 0)
            {
                typesStr = types.ToString().Substring(0, types.Length - 1);
            }

            if (null != base.RightClickOnObject)
            {
                base.RightClickOnObject.PostMessage("init.seniorkeywordtype", typesStr);
            }
        }

        /// <summary>
        /// 绑定参数
        /// </summary>
        private void BindParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // BeginInvoke runs InitData on a pool thread so the browser callback returns at once,
            // and Reset then runs on the UI thread. Any exception is swallowed, so a failed load
            // leaves the form unchanged.
            new Action(() =>
            {
                try
                {
                    PublicClass.InitData();

                    this.Invoke(new Action(Reset));
                }
                catch (Exception)
                { }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        private void GetParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same flow as BindParameterData, but it ends with Show in place of Reset.
            new Action(() =>
            {
                try
                {
                    PublicClass.InitData();

                    this.Invoke(new Action(Show));
                }
                catch (Exception)
                { }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        private void SaveParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects exactly two arguments, the snapshot column string and the report parameter
            // string; any other count does nothing.
            if (((Array)e.Arguments).Length != 2)
                return;

            string cols = ((object[])e.Arguments)[0].ToString();
            string parame = ((object[])e.Arguments)[1].ToString();
            // Both strings hold comma-separated "key|value" pairs with URL-encoded parts, e.g.
            // "a%2Cb|1" gives key "a,b" and value "1", so commas and pipes inside values survive
            // the split.
            string[] strCol = cols.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            string[] strPara = parame.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            Dictionary<int, Dictionary<string, string>> dicPara = new Dictionary<int, Dictionary<string, string>>();

            Func<string[], Dictionary<string, string>> formatDict =
                (items) =>
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    for (int i = 0; i < items.Length; i++)
                    {
                        string[] temp = items[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                        // Because empty parts are removed, an entry such as "k|" splits into one
                        // part and is skipped.
                        if (temp.Length != 2)
                            continue;

                        string key = HttpUtility.UrlDecode(temp[0]);
                        string val = HttpUtility.UrlDecode(temp[1]);

                        // An empty key after decoding is dropped, and for a repeated key the first
                        // value is kept.
                        if (key.Length > 0 && !dic.ContainsKey(key))
                        {
                            dic.Add(key, val);
                        }
                    }
                    return dic;
                };

            Dictionary<string, string> paraSnapshot = formatDict(strCol);
            Dictionary<string, string> paraReports = formatDict(strPara);

            // BindParameter receives the snapshot values under key 1 and the report values under
            // key 2.
            dicPara = new Dictionary<int, Dictionary<string, string>>() { { 1, paraSnapshot }, { 2, paraReports } };

            new Action(() =>
            {
                PublicClass.InitData();
                this.BindParameter(dicPara);

                // Show runs only when the call must cross to the UI thread, which is the case on
                // this pool thread while the form's handle exists.
                if (this.InvokeRequired == true)
                    this.Invoke(new Action(delegate()
                    {
                        this.Show(HtmlUIForm.BaseBrowserForms.Main);
                    })); 
            }).BeginInvoke(null, null);
        }
        #endregion
    }
}

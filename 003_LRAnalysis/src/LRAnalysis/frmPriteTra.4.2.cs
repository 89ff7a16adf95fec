using System;
using System.Collections.Generic;
using System.Linq;
using LRAnalysis.Code;
using System.Text;
using Chromium;
using Chromium.Remote;
using System.Web;
using System.Windows.Forms;
using Chromium.Remote.Event;
using System.Reflection;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Net.HtmlUI;
using LRAnalysis.Code.ReportModel;
using Newtonsoft.Json;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 常规
        /// <summary>
        /// 将流量统计数据转换成Json对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="coll"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ColligateToJson<T>(TimeType t, List<T> coll) where T : Colligate, new()
        {
            // Only TimeType.Date and TimeType.Hour produce output; any other value returns an
            // empty string, not an empty JSON object.
            string sOutValue = string.Empty;
            if (t == TimeType.Date)
            {
                // The "as" cast gives null unless coll really is a List<ColligateDate>, and the
                // foreach then throws, so for Date, T must be ColligateDate exactly.
                List<ColligateDate> tmpColl = coll as List<ColligateDate>;
                sOutValue = "{\"data\":[";
                foreach (ColligateDate item in tmpColl)
                {
                    sOutValue += "{";
                    sOutValue += "\"daytime\"" + ":" + "\"" + item.daytime + "\"" + ",";
                    // Counts are written as bare JSON numbers; only daytime is quoted as a string.
                    sOutValue += "\"vc\"" + ":" + item.vc + ",";
                    sOutValue += "\"uv\"" + ":" + item.uv + ",";
                    sOutValue += "\"pv\"" + ":" + item.pv + ",";
                    sOutValue += "\"rc\"" + ":" + item.rc + ",";
                    sOutValue += "\"ic\"" + ":" + item.ic + ",";
                    sOutValue += "\"ec\"" + ":" + item.ec + ",";
                    // Each sidkind entry becomes an extra numeric property named by its key, e.g.
                    // a key "qq" with value 5 adds "qq":5 to that row.
                    if (item.sidkind != null)
                    {
                        foreach (var items in item.sidkind)
                        {
                            sOutValue += "\"" + items.Key + "\"" + ":" + items.Value + ",";
                        }
                    }
                    // Removes the comma after the last property so the row object stays valid
                    // JSON.
                    sOutValue = sOutValue.TrimEnd(',');
                    sOutValue += "},";
                }
                // With an empty list there is no trailing comma, so the result is {"data":[]}.
                sOutValue = sOutValue.TrimEnd(',');
                sOutValue += "]}";
            }
            else if (t == TimeType.Hour)
            {
                // The same rule applies here: for Hour, T must be ColligateHour or the loop
                // throws.
                List<ColligateHour> tmpColl = coll as List<ColligateHour>;
                sOutValue = "{\"data\":[";
                foreach (ColligateHour item in tmpColl)
                {
                    sOutValue += "{";
                    sOutValue += "\"hour\"" + ":" + "\"" + item.hour + "\"" + ",";
                    sOutValue += "\"vc\"" + ":" + item.vc + ",";
                    sOutValue += "\"uv\"" + ":" + item.uv + ",";
                    sOutValue += "\"pv\"" + ":" + item.pv + ",";
                    sOutValue += "\"rc\"" + ":" + item.rc + ",";
                    sOutValue += "\"ic\"" + ":" + item.ic + ",";
                    sOutValue += "\"ec\"" + ":" + item.ec + ",";
                    if (item.sidkind != null)
                    {
                        foreach (var items in item.sidkind)
                        {
                            sOutValue += "\"" + items.Key + "\"" + ":" + items.Value + ",";
                        }
                    }
                    sOutValue = sOutValue.TrimEnd(',');
                    sOutValue += "},";
                }
                sOutValue = sOutValue.TrimEnd(',');
                sOutValue += "]}";
            }
            return sOutValue;
        }
        /// <summary>
        /// 依据传入的枚举值字符串获取ReportType枚举中对应的枚举变量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReportType GetReportType(string value)
        {
            // If no enum member's integer matches value, including null or non-numeric input, the
            // result falls back to ReportType.Flux.
            ReportType srt = ReportType.Flux;
            foreach (ReportType item in Enum.GetValues(typeof(ReportType)))
            {
                bool isFind = false;
                int enumvalue = (int)item;
                // The match uses the enum's numeric value as text, so "0" matches but a member
                // name does not.
                isFind = enumvalue.ToString() == value;
                if (isFind)
                {
                    srt = item;
                }
            }
            return srt;
        }
        /// <summary>
        /// 访客数/浏览量/会话数 话单数 设计列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SidkindFormat()
        {
            try
            {
                // The column list is built only once; later calls reuse it and only refresh the
                // check flags in finally.
                if (_sidkind.Count == 0)
                {
                    // chatkinds holds "name,display" pairs separated by '|', e.g. "a,A|b,B" gives
                    // two columns.
                    string[] sidKind = PublicClass.chatkinds.Split('|');
                    if (!PublicClass.chatkinds.IsNullOrEmpty() && sidKind.Length > 0)
                    {
                        foreach (var item in sidKind)
                        {
                            if (!item.IsNullOrEmpty())
                            {
                                // An entry without a comma makes s[1] throw; the catch logs it and
                                // the remaining entries are not added.
                                string[] s = item.Split(',');
                                DynamicCol models = new DynamicCol()
                                {
                                    sidkindname = s[0].ToLower(),
                                    sidkindname_show = s[1]
                                };
                                _sidkind.Add(models);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MyDeBug.debug("WEB_ForPriteTra.SidkindFormat" + exp.Message);
            }
            finally
            {
                // This runs even after a parse failure, so check flags are always reset from the
                // current setting.
                if (PublicClass.reportSetting.IsNullOrEmpty())
                {
                    // With no saved setting, the first three columns are shown by default.
                    _sidkind.Take(3).ToList().ForEach(o => o.check = true);
                }
                else
                {
                    string[] cols = PublicClass.reportSetting.Split(',');
                    _sidkind.ForEach(o =>
                    {
                        // A saved setting lists display names, not sidkindname, and any column not
                        // listed is hidden.
                        o.check = cols.Contains(o.sidkindname_show);
                    });
                }
            }
        }
        /// <summary>
        /// 选择Excel文件并将文件路径回传页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileUpload(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            OpenFileDialog dialog;
            bool isOpen;
            string infile;
            string strtxtName;
            bool isHasCallBack;
            dialog = new OpenFileDialog();
            dialog.Filter = "Excle文件(*.xlsx;*.xls)|*.xlsx;*.xls";
            isOpen = dialog.ShowDialog() == DialogResult.OK;
            if (!isOpen)
            {
                // Cancelling returns without calling back, so the page gets no response in that
                // case.
                return;
            }
            // Both values are escaped so backslashes and quotes in the Windows path keep the JSON
            // string below valid.
            infile = HttpUtility.JavaScriptStringEncode(dialog.FileName);
            strtxtName = HttpUtility.JavaScriptStringEncode(dialog.SafeFileName);
            isHasCallBack = Chromium.GlobalObject.GetValue("callback") != null;
            if (isHasCallBack)
            {
                // The callback receives a JSON string; the full path goes in "data" and the bare
                // file name in "name".
                CallMethod(Chromium.GlobalObject.GetValue("callback"), "{\"status\":\"success\",\"data\":\"" + infile + "\",\"name\":\"" + strtxtName + "\",\"message\":\"上传成功\",\"code\":1}");
            }
            dialog.Dispose();
        }
#if LRA_PENDING // SeniorKeywordData and the parameter store (Free/OpenMySql/GetReportTable...) are not built yet
        /// <summary>
        /// 初始化高级搜索关键词类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSeniorKeywordType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool isHasCallBack;
            StringBuilder strHtml;
            string strContent;
            bool bHasChar;
            int itemvalue;
            string itemname;
            strHtml = new StringBuilder();
            foreach (SeniorKeywordData.TempType item in Enum.GetValues(typeof(SeniorKeywordData.TempType)))
            {
                itemname = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>(item).name;
                itemvalue = (int)item;
                // Names are escaped because the whole option list is embedded as one JSON string
                // value below.
                strHtml.Append("<option value='" + itemvalue + "'>" + HttpUtility.JavaScriptStringEncode(itemname) + "</option>");
            }
            bHasChar = strHtml.Length > 0;
            if (bHasChar)
            {
                strHtml.Remove(strHtml.Length - 1, 1);
            }
            // The quotes make data a JSON string holding the option markup, not an array.
            strContent = "\"" + strHtml.ToString() + "\"";
            isHasCallBack = Chromium.GlobalObject.GetValue("callback") != null;
            if (!isHasCallBack)
            {
                return;
            }
            CallMethod(Chromium.GlobalObject.GetValue("callback"), "{\"status\":\"success\",\"msg\":\"操作成功\",\"code\":1,\"data\":" + strContent + "}");
        }
        /// <summary>
        /// 绑定参数数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The work runs on a thread-pool delegate so the page call returns at once; any
            // exception is swallowed and the page gets no error.
            new Action(() =>
            {
                try
                {
                    // Free is called before OpenMySql on every request so each request starts from
                    // a new connection.
                    Free();
                    OpenMySql(() =>
                    {
                        InitQryCondition();
                    });
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// 获取参数数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            new Action(() =>
            {
                try
                {
                    Free();
                    OpenMySql(() =>
                    {
                        IsSaveParameter();
                    });
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// 保存参数数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveParameterData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string strGedanValues;
            string strPartnerValues;
            string[] strGedanPara;
            string[] strPartnerPara;
            Func<string[], Dictionary<string, string>> funcForPara;
            Dictionary<string, string> gedanParaDic;
            Dictionary<string, string> partnerParaDic;
            // The page must pass exactly two arguments: the gedan parameters first, then the
            // partner parameters.
            var isError = e.Arguments.Length != 2;
            if (isError)
            {
                ShowMessage("参数错误");
                return;
            }
            else {
                strGedanValues = e.Arguments[0].ToString();
                strPartnerValues = e.Arguments[1].ToString();
                // Each argument is a comma-separated list of "key|value" items, with empty items
                // dropped.
                strGedanPara = strGedanValues.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                strPartnerPara = strPartnerValues.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                funcForPara = (strParas) =>
                {
                    Dictionary<string, string> dicPara = new Dictionary<string, string>();
                    foreach (string item in strParas)
                    {
                        var arrs = item.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        // Items that do not split into exactly two non-empty parts are ignored,
                        // e.g. "a|" or "a|b|c".
                        if (arrs.Length != 2)
                        {
                            continue;
                        }
                        else
                        {
                            // Key and value are URL-decoded after splitting, so encoded ',' or '|'
                            // inside them survive the split.
                            var key = HttpUtility.UrlDecode(arrs[0]);
                            var value = HttpUtility.UrlDecode(arrs[1]);
                            // Empty keys are dropped and, for duplicates, the first occurrence
                            // wins.
                            if (key.Length > 0 && !dicPara.ContainsKey(key))
                            {
                                dicPara.Add(key, value);
                            }
                        }
                    }
                    return dicPara;
                };
            }
            // Both dictionaries are built on the calling thread, before the background work
            // starts, and the closure captures only these results.
            gedanParaDic = funcForPara(strGedanPara);
            partnerParaDic = funcForPara(strPartnerPara);
            new Action(()=> {
                try
                {
                    Free();
                    OpenMySql(() =>
                    {
                        GetReportTable(new Action(() =>
                        {
                            // The load record is saved before the partner records, and both run
                            // only inside the GetReportTable callback.
                            SaveLoadRecord();
                            // Key 1 tags the gedan parameters and key 2 the partner parameters.
                            SavePartnerRecord(new Dictionary<int, Dictionary<string, string>>()
                            {
                                { 1, gedanParaDic }, { 2, partnerParaDic }
                            }, 1);
                        }));
                    });
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }
#endif
        #endregion
    }
}

/*
 * Serves a Chromium-hosted report form: page callbacks (the CfrV8HandlerExecuteEventArgs handlers)
 * either reply synchronously by building JSON text and pushing it back through
 * frmMain.runJavaScript as eventhub.$emit calls, or hand longer work to a thread-pool delegate.
 * GetColligateJson and SetNewTemplateData assemble JSON by string concatenation, while DiyReport
 * uses JsonConvert to quote its strings. LoadDynamicCol fills listDynamicCol once from a setting
 * and reapplies check flags on every call. WndProc lets other windows drive the form through
 * WM_COPYDATA text commands.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CymeRia.Code;
using Newtonsoft.Json;
using System.Web;

namespace CymeRia
{
	public partial class frmPriteTra : HtmlUIForm
	{
        /// <summary>
        /// Builds a JSON array with one object per row, choosing the row type from timetype; any
        /// timetype other than Date or Hour returns an empty string. For a Date row with daytime
        /// "X", vc 5 and sidkind {"a":2} the object is {"time":"X","vc":"5",…,"ec":"…","a":2}, so
        /// the fixed counters are quoted strings while sidkind values are bare numbers. An empty
        /// list gives "[]".
        /// </summary>
        private string GetColligateJson<T>(ReportModel.TimeType timetype, List<T> datacolligate) where T : ReportModel.Colligate, new()
        {
            string text = string.Empty;
            bool flag = timetype == ReportModel.TimeType.Date;
            if (flag)
            {
                // The caller must pass a List<ReportModel.ColligateDate> when timetype is Date,
                // since the cast yields null for any other list type.
                List<ReportModel.ColligateDate> list = datacolligate as List<ReportModel.ColligateDate>;
                text = "[";
                foreach (ReportModel.ColligateDate colligateDate in list)
                {
                    text += "{";
                    text = text + "\"time\":\"" + colligateDate.daytime + "\",";
                    text = text + "\"vc\":\"" + colligateDate.vc + "\",";
                    text = text + "\"uv\":\"" + colligateDate.uv + "\",";
                    text = text + "\"pv\":\"" + colligateDate.pv + "\",";
                    text = text + "\"rc\":\"" + colligateDate.rc + "\",";
                    text = text + "\"ic\":\"" + colligateDate.ic + "\",";
                    text = text + "\"ec\":\"" + colligateDate.ec + "\",";
                    // Each sidkind entry becomes an extra property named by its key, placed after
                    // the fixed counters.
                    bool flag2 = colligateDate.sidkind != null;
                    if (flag2)
                    {
                        foreach (KeyValuePair<string, int> keyValuePair in colligateDate.sidkind)
                        {
                            text = string.Concat(new object[]
                            {
                                text,
                                "\"",
                                keyValuePair.Key,
                                "\":",
                                keyValuePair.Value,
                                ","
                            });
                        }
                    }
                    // Removes the comma left after the row's last property, whether that came from
                    // ec or from a sidkind entry.
                    text = text.TrimEnd(new char[]
                    {
                        ','
                    });
                    text += "},";
                }
                // Drops the comma after the final object; with no rows the text is still "[" and
                // nothing is trimmed.
                text = text.TrimEnd(new char[]
                {
                    ','
                });
                text += "]";
            }
            else
            {
                bool flag3 = timetype == ReportModel.TimeType.Hour;
                if (flag3)
                {
                    // As in the Date branch, the list must really be a
                    // List<ReportModel.ColligateHour>.
                    List<ReportModel.ColligateHour> list2 = datacolligate as List<ReportModel.ColligateHour>;
                    text = "[";
                    foreach (ReportModel.ColligateHour colligateHour in list2)
                    {
                        text += "{";
                        text = string.Concat(new object[]
                        {
                            text,
                            "\"time\":\"",
                            colligateHour.hour,
                            "\","
                        });
                        text = text + "\"vc\":\"" + colligateHour.vc + "\",";
                        text = text + "\"uv\":\"" + colligateHour.uv + "\",";
                        text = text + "\"pv\":\"" + colligateHour.pv + "\",";
                        text = text + "\"rc\":\"" + colligateHour.rc + "\",";
                        text = text + "\"ic\":\"" + colligateHour.ic + "\",";
                        text = text + "\"ec\":\"" + colligateHour.ec + "\",";
                        bool flag4 = colligateHour.sidkind != null;
                        if (flag4)
                        {
                            foreach (KeyValuePair<string, int> keyValuePair2 in colligateHour.sidkind)
                            {
                                text = string.Concat(new object[]
                                {
                                    text,
                                    "\"",
                                    keyValuePair2.Key,
                                    "\":",
                                    keyValuePair2.Value,
                                    ","
                                });
                            }
                        }
                        text = text.TrimEnd(new char[]
                        {
                            ','
                        });
                        text += "},";
                    }
                    text = text.TrimEnd(new char[]
                    {
                        ','
                    });
                    text += "]";
                }
            }
            return text;
        }

        /// <summary>
        /// Matches the input against each enum value's decimal text and falls back to Flux when
        /// none matches, including for null or padded input such as "01" versus "1".
        /// </summary>
        private ReportModel.ReportType GetReportType(string reportTypes)
		{
			ReportModel.ReportType result = ReportModel.ReportType.Flux;
			foreach (object obj in Enum.GetValues(typeof(ReportModel.ReportType)))
			{
				int num = (int)obj;
				bool flag = num.ToString() == reportTypes;
				if (flag)
				{
					result = (ReportModel.ReportType)obj;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Fills listDynamicCol from PublicClass.chatkinds, which has the form
		/// "kind,showname|kind,showname"; the Count check keeps repeated calls from adding
		/// duplicates.
		/// </summary>
		private void LoadDynamicCol()
		{
			try
			{
				bool flag = this.listDynamicCol.Count == 0;
				if (flag)
				{
					string[] array = PublicClass.chatkinds.Split(new char[]
					{
						'|'
					});
					bool flag2 = !string.IsNullOrEmpty(PublicClass.chatkinds) && array.Length != 0;
					if (flag2)
					{
						foreach (string text in array)
						{
							bool flag3 = !string.IsNullOrEmpty(text);
							if (flag3)
							{
								// An entry without a comma makes array3[1] throw; the catch logs
								// it, and columns added before that entry stay in the list.
								string[] array3 = text.Split(new char[]
								{
									','
								});
								ReportModel.DynamicCol item = new ReportModel.DynamicCol
								{
									kind = array3[0],
									showname = array3[1]
								};
								this.listDynamicCol.Add(item);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WriteLog("LoadDynamicCol():" + ex);
			}
			finally
			{
				// The finally block runs even when the list was already loaded or parsing failed,
				// so check flags are applied on every call.
				bool flag4 = string.IsNullOrEmpty(Properties.Settings.Default.chat_cookie);
				if (flag4)
				{
					// With no saved selection the first three columns are checked, or fewer if the
					// list is shorter; other columns keep whatever ischeck they already had.
					this.listDynamicCol.Take(3).ToList<ReportModel.DynamicCol>().ForEach(delegate(ReportModel.DynamicCol o)
					{
						o.ischeck = true;
					});
				}
				else
				{
					// The saved selection is the comma-separated chat_cookie setting, and Check is
					// called once for each column with those values.
					frmPriteTra.DynamicColChecker dynamicColChecker = new frmPriteTra.DynamicColChecker();
					dynamicColChecker.cols = Properties.Settings.Default.chat_cookie.Split(new char[]
					{
						','
					});
					this.listDynamicCol.ForEach(new Action<ReportModel.DynamicCol>(dynamicColChecker.Check));
				}
			}
		}

		/// <summary>
		/// Lets the user pick an .xls file and sends its path and the dialog title to the page as
		/// the 'TagIdSubmit' event.
		/// </summary>
		private void DiyReport(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "*.xls|*.xls";
			bool flag = openFileDialog.ShowDialog() == DialogResult.OK;
			if (flag)
			{
				// SerializeObject turns the values into quoted, escaped JavaScript string
				// literals, so they can be spliced straight into the script text.
				string fileName = JsonConvert.SerializeObject(openFileDialog.FileName);
				string caption = JsonConvert.SerializeObject(openFileDialog.Title);
				bool flag2 = base.MdiParent.Name != null;
				if (flag2)
				{
					frmMain frmMain = (frmMain)base.MdiParent;
					frmMain.runJavaScript("parent.eventhub.$emit('TagIdSubmit', " + fileName + ", " + caption + ");");
				}
				openFileDialog.Dispose();
			}
		}

		/// <summary>
		/// Sends one {"id":…,"text":…} object per TempType member to the page. For a member with
		/// value 1 whose TempTypeAttribute Name is "A", the object is {"id":1,"text":"A"}.
		/// </summary>
		private void SetNewTemplateData(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (object obj in Enum.GetValues(typeof(ReportData.SeniorKeywordData.TempType)))
			{
				ReportData.SeniorKeywordData.TempType key = (ReportData.SeniorKeywordData.TempType)obj;
                string caption = ReportData.SeniorKeywordData.GetCustomAttribute<ReportData.SeniorKeywordData.TempTypeAttribute>(key).Name;
                stringBuilder.Append("{\"id\":" + (int)key + ",\"text\":" + JsonConvert.SerializeObject(caption) + "},");
			}
			bool flag = stringBuilder.Length > 0;
			if (flag)
			{
				// Removes the trailing comma after the last object; with no members the result is
				// "[]".
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
			}
            string text = "[" + stringBuilder.ToString() + "]";
			bool flag2 = base.MdiParent.Name != null;
			if (flag2)
			{
				frmMain frmMain = (frmMain)base.MdiParent;
				frmMain.runJavaScript("parent.eventhub.$emit('changeReportData', " + text + ");");
			}
		}

		private void BeginLoadReportData(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// BeginInvoke runs LoadReportData on a thread-pool thread and returns at once; the
			// IAsyncResult is discarded, so this callback neither waits for the work nor sees how
			// it ends.
			new Action(this.LoadReportData).BeginInvoke(null, null);
		}

		private void BeginLoadTemplateList(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			new Action(this.LoadTemplateList).BeginInvoke(null, null);
		}

		/// <summary>
		/// Expects two arguments, each a comma-separated list of URL-encoded "key|value" pairs, and
		/// applies them as dictionaries 1 and 2 on a background thread.
		/// </summary>
		private void SetWebTempDictionary(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			bool flag = e.Arguments.Length == 2;
			if (flag)
			{
				string[] strPara = e.Arguments[0].ToString().Split(new char[]
				{
					','
				}, StringSplitOptions.RemoveEmptyEntries);
				string text = e.Arguments[1].ToString();
				string[] strPara2 = text.Split(new char[]
				{
					','
				}, StringSplitOptions.RemoveEmptyEntries);
                // Splitting happens before decoding, so an encoded ',' or '|' inside a key or
                // value survives. For example "a%20b|1,c|2" gives {"a b":"1","c":"2"}. Pairs that
                // do not split into exactly two parts are skipped, empty keys are dropped, and for
                // a duplicate key the first value wins.
                Func<string[], Dictionary<string, string>> func = delegate (string[] paras)
                {
                    Dictionary<string, string> result = new Dictionary<string, string>();
                    for (int i = 0; i < paras.Length; i++)
                    {
                        string[] array = paras[i].Split(new char[]
                        {
                            '|'
                        }, StringSplitOptions.RemoveEmptyEntries);
                        bool flag3 = array.Length != 2;
                        if (!flag3)
                        {
                            string text2 = HttpUtility.UrlDecode(array[0]);
                            string text3 = HttpUtility.UrlDecode(array[1]);
                            bool flag4 = text2.Length > 0 && !result.ContainsKey(text2);
                            if (flag4)
                            {
                                result.Add(text2, text3);
                            }
                        }
                    }
                    return result;
                };
				Dictionary<string, string> dictionary = func(strPara);
				Dictionary<string, string> dictionary2 = func(strPara2);
				Dictionary<int, Dictionary<string, string>> dicPara = new Dictionary<int, Dictionary<string, string>>
				{
					{
						1,
						dictionary
					},
					{
						2,
						dictionary2
					}
				};
				new Action(delegate()
				{
					this.ApplyWebTempDictionary(dicPara);
				}).BeginInvoke(null, null);
			}
			else
			{
				// Any argument count other than two shows an error box instead.
				MessageBox.Show(this, "参数错误");
			}
		}

        /// <summary>
        /// Handles text commands sent with WM_COPYDATA. base.WndProc still runs afterwards, so
        /// every message keeps its default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
		{
			try
			{
				bool flag = m.Msg == WM_COPYDATA;
				if (flag)
				{
					COPYDATASTRUCT copydatastruct = default(COPYDATASTRUCT);
					Type type = copydatastruct.GetType();
					// GetLParam marshals the structure pointed to by LParam into a managed
					// COPYDATASTRUCT copy.
					copydatastruct = (COPYDATASTRUCT)m.GetLParam(type);
					bool flag2 = copydatastruct.lpData == "showReport";
					if (flag2)
					{
						// Both branches maximize, so the form ends up maximized, shown and
						// activated whatever its previous state.
						bool flag3 = base.WindowState == FormWindowState.Minimized;
						if (flag3)
						{
							base.WindowState = FormWindowState.Maximized;
						}
						else
						{
							base.WindowState = FormWindowState.Maximized;
						}
						base.Show();
						base.Activate();
					}
					else
					{
						// This is a substring test, so any payload containing "clearTableSetting"
						// takes this path ahead of the exact-match commands below. The expected
						// form is "clearTableSetting|number|text".
						bool flag4 = copydatastruct.lpData.Contains("clearTableSetting");
						if (flag4)
						{
							string[] array = copydatastruct.lpData.Split(new char[]
							{
								'|'
							}, StringSplitOptions.RemoveEmptyEntries);
							bool flag5 = array.Length == 3;
							if (flag5)
							{
								int num = 0;
								// When the middle part is not an integer, num stays 0 and is still
								// passed on.
								int.TryParse(array[1], out num);
								this.UpdateChatCookie(num, array[2]);
							}
						}
						else
						{
							bool flag6 = copydatastruct.lpData == "refreshData";
							if (flag6)
							{
								this.RefreshReport();
							}
							else
							{
								bool flag7 = copydatastruct.lpData == "reloadData";
								if (flag7)
								{
									this.ReloadReport();
								}
							}
						}
					}
				}
				base.WndProc(ref m);
			}
			catch (Exception ex)
			{
				WriteLog("--------WndProc--------\r\n" + ex.ToString());
			}
        }
	}
}

/*
 * Gives the rest of the program small wrappers over file, process, registry, clipboard, regex,
 * StringBuilder, Json.NET and Chromium calls, each taking loosely typed object arguments, casting
 * them to the concrete type and making a single forwarded call. Every wrapper is marked
 * NoInlining, so each stays a separate call at run time. GetSearchInitData is the one method with
 * real logic: it builds the payload the search page starts from. It does this out of the global
 * filter cache, the customer types, the chat categories, the operators and either a stored report
 * or the last saved search filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using System.Net.NetworkInformation;
using DALDELIO.Model;
using DALDELIO.Model.Chart;
using AutoMapper;
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using C1.C1Zip;
using HistoryRecord.Common;
using static HistoryRecord.BusinessLogic.HistoryRecord.Condition;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.SaveSearch;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services.ServicesInterfaces;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static System.Windows.Forms.SystemInformation;
using Net.HtmlUI;
using Chromium;
namespace HistoryRecord.Common
{
	public static partial class PublicClass
	{
		/// <summary>
		/// A wrong argument type makes any of these casts throw InvalidCastException. A null
		/// argument passes the cast, so the wrappers that call an instance member then throw
		/// NullReferenceException instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			// File.Exists reports false rather than throwing for a null, empty or malformed path.
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName, object arguments)
		{
			return Process.Start((string)fileName, (string)arguments);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenRegistrySubKey(object key, object name, bool writable)
		{
			// OpenSubKey returns null when the subkey does not exist, so callers must check before
			// passing the result to the other registry wrappers.
			return ((RegistryKey)key).OpenSubKey((string)name, writable);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRegistryValue(object key, object name)
		{
			// Yields null when the named value is absent, and the raw boxed value otherwise.
			return ((RegistryKey)key).GetValue((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RegistryValueKind GetRegistryValueKind(object key, object name)
		{
			return ((RegistryKey)key).GetValueKind((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool OpenUrl(object url)
		{
			return OpenNewIEUrl((string)url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClipboardData(object data)
		{
			Clipboard.SetDataObject(data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object text, object value)
		{
			// The string overload of IndexOf is culture-sensitive. It returns -1 when nothing
			// matches and 0 when value is empty.
			return ((string)text).IndexOf((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName)
		{
			return Process.Start((string)fileName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMatches(object regex, object input)
		{
			return ((Regex)regex).Matches((string)input);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMatchCount(object matches)
		{
			// Reading Count makes the lazily filled MatchCollection run the regex across the whole
			// input.
			return ((MatchCollection)matches).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMatchAt(object matches, int index)
		{
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
			return ((MatchCollection)matches)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCaptureValue(object capture)
		{
			return ((Capture)capture).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTextLength(object text)
		{
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ToDateTime(object value)
		{
			return CheckData.Check_DateTime(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CanViewPhoneNum(object initData)
		{
			return ((HistoryRecordInitData)initData).canViewPhoneNum;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object IntToJToken(int value)
		{
			return (JToken)value;
		}

		/// <summary>
		/// The indexer replaces any value already stored under the key. AddJObjectValue, by
		/// contrast, throws when the key already exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetJObjectValue(object obj, object key, object value)
		{
			((JObject)obj)[(string)key] = (JToken)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringToJToken(object value)
		{
			return (JToken)(string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendText(object builder, object text)
		{
			// Append returns the same builder, so the result can be chained or ignored.
			return ((StringBuilder)builder).Append((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartKindText(object value)
		{
			return StartkindToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EndKindText(object value)
		{
			return EndkindToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColorName(object filters)
		{
			return ((SearchFiltersModel)filters).colorname;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindChatKindById(int kid)
		{
			return FindChatKind(kid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ClearBuilder(object builder)
		{
			return ((StringBuilder)builder).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChromium(object form)
		{
			return ((HtmlUIForm)form).Chromium;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBrowser(object chromium)
		{
			return ((ChromiumBrowser)chromium).Browser;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFrame(object browser, object name)
		{
			return ((CfxBrowser)browser).GetFrame((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExecuteFrameScript(object frame, object script)
		{
			((CfxFrame)frame).ExecuteJavaScript((string)script);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ExecuteBrowserScript(object chromium, object script)
		{
			return ((ChromiumBrowser)chromium).ExecuteJavascript((string)script);
		}

		/// <summary>
		/// JObject.Add throws ArgumentException on a duplicate key. Use SetJObjectValue when
		/// overwriting is intended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddJObjectValue(object obj, object key, object value)
		{
			((JObject)obj).Add((string)key, (JToken)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVersionNum()
		{
			return GetApplicationVersionNum();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetLastSyncHisTime(object initData)
		{
			return ((HistoryRecordInitData)initData).lastSyncHisTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DateTimeToJToken(DateTime value)
		{
			return (JToken)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BoolToJToken(bool value)
		{
			return (JToken)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperator(object words)
		{
			return ((ChatWords)words).cw_operator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetIconIndex(object item)
		{
			return ((ModSwtChatKindItem)item).IconIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MatchText(object input, object pattern)
		{
			return Regex.Match((string)input, (string)pattern);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNextMatch(object match)
		{
			// At the end of the input NextMatch returns an empty match whose Success is false,
			// which is the loop's stop signal.
			return ((Match)match).NextMatch();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsGroupSuccess(object group)
		{
			return ((Group)group).Success;
		}

		/// <summary>
		/// Assembles the initial search data for the page. The condition query runs only while
		/// GlobalData.Instance.Filters.Conditions is null, and its filtered result is cached back
		/// into GlobalData. The value passed in as _filters is replaced in both branches. Any
		/// exception is logged and the partly filled result is still returned, so the caller never
		/// gets null.
		/// </summary>
		public static async Task<Secrch_json_input> GetSearchInitData(DateTime startTime, DateTime endTime, int id, IDal _iHistoryRecordService, RecordsFilters _filters)
		{
			Secrch_json_input result = new Secrch_json_input();
			try
			{
				string sql = "";
				DynamicParameters param = new DynamicParameters();
				// Both time bounds are bound as Dapper parameters rather than spliced into the SQL
				// text.
				param.Add("", startTime);
				param.Add("", endTime);
				// Non-managers get an extra clause appended, so the condition list they see
				// depends on the isManager flag.
				if (!GlobalData.Instance.InitData.isManager)
				{
					sql = sql + "";
				}
				sql = sql + "";
				if (GlobalData.Instance.Filters.Conditions == null)
				{
					// This branch is the only place the database is queried. Once the cache is
					// set, later calls reuse it until Conditions is cleared elsewhere.
					List<SearchConditon> conditions = await _iHistoryRecordService.GetList<SearchConditon>(CommonEnum.SWTDBType.历史记录, sql, param);
					_filters = FilterData(conditions);
					GlobalData.Instance.Filters = _filters;
				}
				else
				{
					_filters = GlobalData.Instance.Filters;
				}
				// Each list is built inside its own try, so a failure part way through keeps the
				// entries added so far and still lets the later sections run.
				try
				{
					foreach (CustomerColorType item in GlobalData.Instance.InitData.customerTypeList)
					{
						// Entries with an empty type name are skipped entirely. A type with a name
						// but an empty colour string falls back to GetCustomerColor for its
						// colour.
						if (!string.IsNullOrEmpty(item.typeName))
						{
							SetCustomerColor_json_output customerColor = new SetCustomerColor_json_output();
							customerColor.color = !string.IsNullOrEmpty(item.color.ToString()) ? item.color : GetCustomerColor(item.typeName);
							customerColor.icon = GetCustomerIcon(item.typeName);
							customerColor.name = item.typeName;
							result.InitCustomerType.Add(customerColor);
						}
					}
				}
				catch (Exception ex)
				{
					LogHelper.WriteLog("" + ex.Message);
				}
				try
				{
					foreach (ModSwtChatKindItem kind in GlobalData.Instance.InitData.chatCategoryList)
					{
						ChatCategory_json_output category = new ChatCategory_json_output();
						// Each chat kind becomes a dropdown option, with its ID as the value and
						// its Name as the label.
						category.value = kind.ID;
						category.text = kind.Name;
						result.ToCategoryDrop.Add(category);
					}
				}
				catch (Exception ex)
				{
					LogHelper.WriteLog("" + ex.Message);
				}
				// The operator and column selections are copied only when present, so otherwise
				// the result keeps its defaults.
				if (GlobalData.Instance.InitData.operatorList != null)
				{
					result.OpertatorSelected = GlobalData.Instance.InitData.operatorList;
				}
				if (_filters.Columns != null)
				{
					result.ColumnSelected = _filters.Columns;
				}
				// A non-negative id selects a stored report. For example, with id 3 the loop stops
				// at the first report whose ID is 3. Its Content is deserialized only when
				// non-empty, so a matching empty report leaves SearchFilters unset. A negative id
				// uses the saved search filters instead.
				if (id >= 0)
				{
					foreach (ReportXMLModel report in ComReportConfig.GetAllReport())
					{
						if (report.ID == id)
						{
							if (report.Content.Length > 0)
							{
								result.SearchFilters = JsonConvert.DeserializeObject<SearchFiltersModel>(report.Content);
							}
							break;
						}
					}
				}
				else if (GlobalData.Instance.SaveSearchFilters != null)
				{
					result.SearchFilters = GlobalData.Instance.SaveSearchFilters;
				}
				result.Filters = _filters;
			}
			catch (Exception ex)
			{
				LogHelper.WriteError("", ex);
			}
			return result;
		}
	}
}

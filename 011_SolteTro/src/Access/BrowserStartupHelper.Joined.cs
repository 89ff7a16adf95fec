// The rest of Access.BrowserStartupHelper: the members its callers use and the helpers its own file calls, which no
// file holds (written from their callers). Hidden strings and values stay hidden: GetResourceString and the values
// read from hidden config return markers, so the jobs that need them do not work (see README).
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Properties;

namespace Access
{
	internal partial class BrowserStartupHelper
	{
		/// <summary>Site rights (PublicData.sitepv bits). The numbered flags are their bit; the named flags' bits are in
		/// no file, so each has a bit of its own here (the IP manager's licence bit lies outside the default site-rights mask
		/// the launcher sets before sign-in, so that check stays in force).</summary>
		[Flags]
		public enum PageFlags : long
		{
			None = 0,
			Connect = 1L << 0, WeiXin = 1L << 1, MultiSite = 1L << 2, IpManage = 1L << 20, CheckIpMap = 1L << 4,
			SensitiveFilter = 1L << 5, SensitiveKeyword = 1L << 6, GuestFilterArea = 1L << 7, GuestFilterKeyword = 1L << 8,
			DisplayedSecretPrice = 1L << 9, Replay = 1L << 10, OperatorEditLocked = 1L << 11, OperatorAddLocked = 1L << 12,
			Bit14 = 1L << 14, Module14 = Bit14, Bit16 = 1L << 16, Module16 = Bit16, Bit17 = 1L << 17, Module17 = Bit17,
			Bit18 = 1L << 18, Module18 = Bit18, Module21 = 1L << 21, Bit21 = Module21, Bit24 = 1L << 24, Module24 = Bit24,
			Bit27 = 1L << 27, AllowConnect = 1L << 13, VisitorSourceLink = 1L << 15, ChatFeature = 1L << 19,
		}

		/// <summary>Marks of a visitor's source shown in the list; their names are in no file.</summary>
		public enum SourceMark { }

		/// <summary>The site's WeChat history authorisation has been passed in this session.</summary>
		public static bool IsEnabled;
		public static bool IsDisabled;
		public static bool AllowInsecure;
		/// <summary>Key of the history password and the request fields; a hidden value.</summary>
		public static readonly string AgentName = "[str:BrowserStartupHelper.AgentName]";
		/// <summary>Token posted with sign-in and history requests, made from the history password.</summary>
		public static string Delimiter = "";
		public static string ReferrerName = "";
		public static double ServerVersion;
		public static double SiteVersion;
		public static double BrowserVersion;
		public static double VersionNumber => BrowserVersion;
		public static int NotFoundIndex = -1;
		public const char SeparatorChar = '|';

		/// <summary>Any bit of the flag is in the site's rights; an unset (0) mask becomes the default mask first.</summary>
		public static bool HasSiteFlag(PageFlags flag)
		{
			PublicData data = PublicData.Instance;
			if (data.sitepv == 0L) data.sitepv = 65467L;
			return (data.sitepv & (long)flag) > 0L;
		}
		public static bool HasFlag(PageFlags flag) => HasSiteFlag(flag);
		public static bool HasFeature(PageFlags flag) => HasSiteFlag(flag);

		/// <summary>Opens a URL in the system browser; false when it cannot be started.</summary>
		public static bool TryConfigureHandler(object url)
		{
			try { Process.Start(new ProcessStartInfo((string)url) { UseShellExecute = true }); return true; }
			catch (Exception ex) { DebugLogger.debug(ex.ToString()); return false; }
		}

		/// <summary>A form of the same kind is already open: it is brought back and true is returned.</summary>
		public static bool MinimizeMatchingForms(object form)
		{
			Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.GetType() == form.GetType() && !f.IsDisposed);
			if (open == null) return false;
			if (open.WindowState == FormWindowState.Minimized) open.WindowState = FormWindowState.Normal;
			open.Activate();
			return true;
		}

		public static void ApplyInputMode(object control) => ((Control)control).ImeMode = ImeMode.On;
		public static Font CreateFallbackFont() => new Font(SystemFonts.DefaultFont.FontFamily, 9f);
		/// <summary>Culture name of a language setting (the launcher's mapping).</summary>
		public static object JoinValues(object lng) => AppState.RuntimeHelper.obBuIjDZnZi((string)lng);
		public static object GetDefaultSettingValue(object lng) => JoinValues(lng);
		public static object MapLabel(object lng) => JoinValues(lng);
		/// <summary>Connection string of a SQLite file.</summary>
		public static object ResolveFileName(object path) => "Data Source=" + path + ";Version=3;";
		public static object ComputeHashString(object text)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes((string)text ?? "")).Select(b => b.ToString("x2")));
		}
		public static bool IsValidEntry(object value) => !string.IsNullOrEmpty(Convert.ToString(value));
		public static object CleanText(object text) => text;
		public static object FindColumn(object table, object name) => ((DataTable)table).Columns[(string)name];
		/// <summary>Rows of a query on a SQLite file.</summary>
		public static object QuerySqlite(object path, object sql)
		{
			var table = new DataTable();
			using (var conn = new System.Data.SQLite.SQLiteConnection((string)ResolveFileName(path)))
			using (var da = new System.Data.SQLite.SQLiteDataAdapter((string)sql, conn)) da.Fill(table);
			return table;
		}
		/// <summary>Records the update notice read at sign-in (version, link, text, other) in the log.</summary>
		public static void SaveReportConfig(object version, object link, object info, object other) =>
			DebugLogger.debug(string.Join(" | ", version, link, info, other));
		// Values read from hidden configuration: markers.
		public static object ReadConfigValue() => "[str:BrowserStartupHelper.ReadConfigValue]";
		public static object GetDefaultText() => "[str:BrowserStartupHelper.GetDefaultText]";
		public static bool TryExecute() => false;

		/// <summary>Splits a chat text at its first separator: the text before it is returned, the rest goes to suffix.</summary>
		public static string ParseParameters(string text, ref string suffix)
		{
			int i = (text ?? "").IndexOf(SeparatorChar);
			suffix = i < 0 ? "" : text.Substring(i + 1);
			return i < 0 ? text : text.Substring(0, i);
		}

		// Helpers of BrowserStartupHelper.cs.
		static string GetResourceString(int id) => "[str:" + id + "]";
		static string GetExcludedValue() => GetResourceString(0);
		static bool IsNullOrEmptyText(object text) => string.IsNullOrEmpty((string)text);
		static bool AreStringsEqual(string a, string b) => a == b;
		static bool IsExcludedValue(string value) => !IsUsableValue(value);
		static object GetRowValue(object row, string column) => ((DataRow)row)[column];
		static object ConvertToText(object value) => Convert.ToString(value);
		static object TrimText(string text) => text.Trim();
		static object TransformText(string text) => System.Web.HttpUtility.UrlDecode(text);
		static object SplitByChars(string text, char[] chars) => text.Split(chars);
		static object GetPublicDataInstance() => PublicData.Instance;
		static object GetRows(object ods) => ((SolteTro.LR.DS.OperatorDS)ods).Chattb.Rows;
		static object FindRow(object rows, object key) => ((DataRowCollection)rows).Find(key);
		static object GetSettingsDefault() => Settings.Default;
		static object GetPrimarySetting(object settings) => ((Settings)settings).websiteid;
		static object GetSecondarySetting(object settings) => ((Settings)settings).loginname;
		static object GetStartupPath() => Application.StartupPath + Path.DirectorySeparatorChar;
		static object ConcatStrings(object a, object b) => (string)a + (string)b;
		static object ConcatThreeStrings(object a, object b, object c) => (string)a + (string)b + (string)c;
		static object ConcatFourStrings(object a, object b, object c, object d) => (string)a + (string)b + (string)c + (string)d;
		static bool FileExists(object path) => File.Exists((string)path);
		static void WriteTextFile(object path, object text) => File.WriteAllText((string)path, (string)text);
		static object ToLowerText(object text) => ((string)text).ToLower();
		static object GetProductVersion() => Application.ProductVersion;
		static object GetSpecialFolderPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
		static object GetAppFolderName() => Application.ProductName;
		static object GetOSVersion() => Environment.OSVersion;
		static object GetVersionOf(OperatingSystem os) => os.Version;
		static int GetMajorVersion(object version) => ((Version)version).Major;
		static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
		static void ShowMessage(string text) => MessageBox.Show(text);
		static void StartProcess(string file) => TryConfigureHandler(file);
		static void StartProcessWithArguments(object file, object args) => Process.Start((string)file, (string)args);
		static void SetFormState(object form, bool visible) => ((Form)form).Visible = visible;
		static void ExitApplication() => Application.Exit();
	}
}

/*
 * Helpers for text decoding, form posts to the configured server, SQLite connection checks,
 * hashing, UI font choice and number formatting. ReadFileText, ExecuteSqliteCommand and
 * ExecuteSqliteQuery wrap a path in the same two localized strings and then add a suffix to build
 * the SQLite connection text. Both SQLite methods bracket their work with BeginDatabaseAccess and
 * EndDatabaseAccess. CreateFont caches the chosen family name in EighthObject, so font detection
 * runs only while that field is null.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using SolteTro.LR;
using Zoos_Http;

namespace App.Updater {
	internal partial class AppHelpers {
		/// <summary>
		/// Uses the first candidate encoding that passes IsSameValue; with no match the result is
		/// PassThrough(a). Decoded text containing the marker string is replaced by the PassThrough
		/// result, unless that result contains the marker too, in which case the decoded text is
		/// kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DetectCharset(object a) {
			Encoding found = null;
			foreach (Encoding encoding in GetCandidateEncodings()) {
				if (IsSameValue(a, encoding)) {
					found = encoding;
					break;
				}
			}
			if (found == null) {
				return (string)PassThrough(a);
			}
			string text = (string)DecodeUrl(a, found);
			if (!StringContains(text, GetLocalizedString(409166))) {
				return text;
			}
			string b = (string)PassThrough(a);
			if (StringContains(b, GetLocalizedString(409166))) {
				return text;
			}
			return b;
		}

		/// <summary>
		/// The second decode runs on the output of the first, so swapping the two named encodings
		/// changes the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string ExtractValue(object a) {
			string text = (string)DecodeUrl(a, GetNamedEncoding(GetLocalizedString(854188)));
			text = (string)DecodeUrl(text, GetNamedEncoding(GetLocalizedString(854172)));
			return text;
		}

		/// <summary>
		/// Upper-cases a, decodes it with encoding b, re-encodes and upper-cases again, and returns
		/// true only when this round trip gives back the upper-cased input; letter-case differences
		/// are therefore ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool ContainsValue(object a, object b) {
			string text = (string)DecodeUrl(ToUpperText(a), b);
			string text2 = (string)ToUpperText(EncodeUrl(text, b));
			bool result;
			if (StringEquals(ToUpperText(a), text2)) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds every dictionary entry as a post field and then calls GetUrl on server URL + a +
		/// serial number + site id and two table strings. The handler comes back after that call so
		/// the caller can read its state; a null dictionary throws before any request.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HttpHandler PostForm(object a, Dictionary<string, string> b) {
			HttpHandler httpHandler = new HttpHandler();
			httpHandler.PostMode = 2;
			httpHandler.KeepAlive = true;
			foreach (string key in b.Keys) {
				httpHandler.AddPostKey(key, b[key]);
			}
			httpHandler.GetUrl(string.Concat(new string[]
			{
				PublicData.Instance.serverurl,
				(string)a,
				LoadSerialNumber(),
				Localization3.StringTable.GetString(43802),
				PublicData.siteid,
				Localization3.StringTable.GetString(381596)
			}));
			return httpHandler;
		}

		/// <summary>
		/// Same as PostForm except for the last table string appended to the URL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HttpHandler PostFormMirror(object a, Dictionary<string, string> b) {
			HttpHandler httpHandler = new HttpHandler();
			httpHandler.PostMode = 2;
			httpHandler.KeepAlive = true;
			foreach (string key in b.Keys) {
				httpHandler.AddPostKey(key, b[key]);
			}
			httpHandler.GetUrl(string.Concat(new string[]
			{
				PublicData.Instance.serverurl,
				(string)a,
				LoadSerialNumber(),
				Localization3.StringTable.GetString(43802),
				PublicData.siteid,
				Localization3.StringTable.GetString(238988)
			}));
			return httpHandler;
		}

		/// <summary>
		/// Reads no file content; it returns connection text for path a, with a suffix chosen by
		/// whether the file's file system name contains a localized string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadFileText(object a) {
			string text = (string)ConcatStrings(GetLocalizedString(618732), a, GetLocalizedString(618760));
			FileInfo fileInfo = new FileInfo((string)a);
			if (IndexOfText(GetFileSystemName(fileInfo), GetLocalizedString(854202)) <= -1) {
				text = (string)FormatMessage(text, JoinText(GetLocalizedString(504584), ConnectionSuffix));
			} else {
				text = (string)FormatMessage(text, DefaultSuffix);
			}
			return text;
		}

		/// <summary>
		/// Begin sits inside the try, so the finally always reaches EndDatabaseAccess, even when
		/// Begin itself throws. Any exception, including a non-string a, yields false rather than
		/// propagating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ExecuteSqliteCommand(object a, object b, object c) {
			bool result;
			try {
				BeginDatabaseAccess();
				string text = (string)ConcatStrings(GetLocalizedString(618732), a, GetLocalizedString(618760));
				text = (string)FormatMessage(text, c);
				using (SQLiteConnection sqliteConnection = new SQLiteConnection(text)) {
					OpenConnection(sqliteConnection);
					RunCommand(sqliteConnection, b);
					CloseConnection(sqliteConnection);
				}
				result = true;
			}
			catch
			{
				result = false;
			}
			finally {
				EndDatabaseAccess();
			}
			return result;
		}

		/// <summary>
		/// Runs no command: true means only that a connection built from a and b could be opened
		/// and closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ExecuteSqliteQuery(object a, object b) {
			bool result;
			try {
				BeginDatabaseAccess();
				string text = (string)ConcatStrings(GetLocalizedString(618732), a, GetLocalizedString(618760));
				text = (string)FormatMessage(text, b);
				using (SQLiteConnection sqliteConnection = new SQLiteConnection(text)) {
					OpenConnection(sqliteConnection);
					CloseConnection(sqliteConnection);
				}
				result = true;
			}
			catch
			{
				result = false;
			}
			finally {
				EndDatabaseAccess();
			}
			return result;
		}

		/// <summary>
		/// Encodes a, hashes it with the algorithm named by a localized string, turns the bytes
		/// into text, removes one separator string and lower-cases the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ComputeHashString(object a) {
			byte[] data = (byte[])EncodeText(GetTextEncoding(), a);
			byte[] array = (byte[])ComputeHash((HashAlgorithm)CreateHashAlgorithm(GetLocalizedString(805178)), data);
			return (string)ToLowerText(ReplaceText(BytesToString(array), GetLocalizedString(248134), ""));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Font CreateFont() {
			// Detection runs only while nothing is cached; a cached name is reused even if its
			// last Font construction failed.
			if (EighthObject == null) {
				FontFamily[] families = (FontFamily[])GetInstalledFontFamilies();
				string[] array = new string[families.Length];
				for (int i = 0; i < families.Length; i++) {
					array[i] = (string)GetFamilyName(families[i]);
				}
				// For each recognised language, a non-empty font setting wins; otherwise the first
				// listed installed family is taken. Unrecognised languages fall through to the
				// default.
				if (StringEquals(GetLanguage(GetSettings()), GetLocalizedString(37712))) {
					if (!IsNullOrEmptyText(GetThirdFontSetting(GetSettings()))) {
						EighthObject = GetThirdFontSetting(GetSettings());
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(85724)) != -1) {
						EighthObject = GetLocalizedString(85724);
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(81398)) != -1) {
						EighthObject = GetLocalizedString(81398);
					}
				} else if (StringEquals(GetLanguage(GetSettings()), GetLocalizedString(90664))) {
					if (!IsNullOrEmptyText(GetSecondFontSetting(GetSettings()))) {
						EighthObject = GetSecondFontSetting(GetSettings());
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(854220)) != -1) {
						EighthObject = GetLocalizedString(854220);
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(854232)) != -1) {
						EighthObject = GetLocalizedString(854232);
					}
				} else if (StringEquals(GetLanguage(GetSettings()), GetLocalizedString(88618))) {
					if (!IsNullOrEmptyText(GetFirstFontSetting(GetSettings()))) {
						EighthObject = GetFirstFontSetting(GetSettings());
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(854252)) != -1) {
						EighthObject = GetLocalizedString(854252);
					}
				} else if (StringEquals(GetLanguage(GetSettings()), GetLocalizedString(27594))) {
					if (!IsNullOrEmptyText(GetThirdFontSetting(GetSettings()))) {
						EighthObject = GetThirdFontSetting(GetSettings());
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(854280)) != -1) {
						EighthObject = GetLocalizedString(854280);
					}
				} else if (StringEquals(GetLanguage(GetSettings()), GetLocalizedString(155978))) {
					if (!IsNullOrEmptyText(GetFourthFontSetting(GetSettings()))) {
						EighthObject = GetFourthFontSetting(GetSettings());
					} else if (Array.IndexOf<string>(array, (string)GetLocalizedString(854300)) != -1
						|| Array.IndexOf<string>(array, (string)GetLocalizedString(854314)) != -1) {
						EighthObject = GetLocalizedString(854300);
					}
				}
				// Reached when no setting or installed candidate matched, so EighthObject is never
				// null past this point.
				if (EighthObject == null) {
					EighthObject = GetLocalizedString(16288);
				}
			}
			Font result;
			// A construction failure is logged and returns null, so callers must handle a null
			// font.
			try {
				result = new Font((string)EighthObject, (float)DecimalToDouble(DefaultAmount));
			} catch (Exception ex) {
				WriteLog(ConcatText(GetLocalizedString(854322), ex.ToString()));
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Formats a with a fixed format string under the culture from settings, so output varies
		/// with that setting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatNumber(int a) {
			return (string)FormatWithCulture(GetLocalizedString(854348), (object)a, GetCulture(GetSettings()));
		}
	}
}

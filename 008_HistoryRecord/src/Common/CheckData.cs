/*
 * Static helpers that turn loosely typed values and raw web text into usable data. They cover
 * object-to-number, string and DateTime conversions that fall back to 0, "" or DateTime.MinValue,
 * date and epoch formatting, and parsing of URLs to pull out a query value, a host label or a
 * short display path. They also copy data by reflection between DataTable rows and objects.
 * GetSearchKey drives the URL work: it unwraps redirects with GetSearchURL and picks a text
 * encoding through GetEncoding1, DetectEncoding or Decode, the last two choosing by
 * percent-encoding round trips. The only shared state is the lazily filled time-zone table, and
 * many methods catch exceptions and return a fallback value instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Text;

using System.Text.RegularExpressions;
using System.Web;
using System.Collections.Generic;

using HistoryRecord.Common;
using Newtonsoft.Json.Linq;
using System.Linq;
namespace HistoryRecord.Common
{
	public class CheckData
	{
		/// <summary>
		/// The same patterns are written out as literals inside GetStringDataTime and
		/// DateTime_ToString, so editing a constant does not change what those methods produce;
		/// "det" output matches DateTimeFormat_long and "csh_date" matches DateTimeFormat_bymonth.
		/// </summary>
		public const string DateTimeFormat_long = "yyyy-MM-dd HH:mm:ss";

		public const string DateTimeFormat_bymonth = "MM-dd HH:mm:ss";

		public const string DateTimeFormat_date = "yyyy-MM-dd";

		public const string DateTimeFormat_time = "HH:mm:ss";

		/// <summary>
		/// Lookup table for TimeZonetoString. It stays null until the first call of that method,
		/// which fills it once; later calls reuse the same instance for the life of the process.
		/// </summary>
		private static Hashtable myHT;

		/// <summary>
		/// Parses the text with Convert.ToDateTime under the current culture and re-renders it as
		/// month-day plus 24-hour time. Null, empty, unparseable and DateTime.MinValue inputs all
		/// come back as an empty string, and parse failures land in the catch instead of escaping
		/// to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetStringDataTime(string time)
		{
			global::System.DateTime value;
			string result;
			try
			{
				if (!string.IsNullOrEmpty(time))
				{
					// The string is parsed twice, once for the MinValue test and once for the
					// value; text that parses to the year-1 midnight instant yields "" rather than
					// a formatted time.
					if (Convert.ToDateTime(time) != DateTime.MinValue)
					{
						value = Convert.ToDateTime(time);
						result = value.ToString("MM-dd HH:mm:ss");
					}
					else
					{
						result = "";
					}
				}
				else
				{
					result = "";
				}
			}
			catch (Exception)
			{
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Same flow as the one-argument overload but with the caller's pattern; a pattern
		/// DateTime.ToString rejects throws FormatException inside the try, so it also returns "",
		/// and a null pattern gives the default general format.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetStringDataTime(string time, string format)
		{
			global::System.DateTime value;
			string result;
			try
			{
				if (!string.IsNullOrEmpty(time))
				{
					if (Convert.ToDateTime(time) != DateTime.MinValue)
					{
						value = Convert.ToDateTime(time);
						result = value.ToString(format);
					}
					else
					{
						result = "";
					}
				}
				else
				{
					result = "";
				}
			}
			catch (Exception)
			{
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// 0 gives "", 4, 8 and 16 have fixed texts, and every other value, negatives included, is
		/// put into the "{0} bit color" template, e.g. 24 → "24 bit color" and -1 → "-1 bit color".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ColorDepthTostring(int colorDepth)
		{
			string result = "";
			if (colorDepth == 0)
			{
				result = "";
			}
			else
			{
				switch (colorDepth)
				{
					case 4:
						result = "Black - 1 bit color";
						break;
					case 8:
						result = "8 bit color";
						break;
					case 16:
						result = "16 bit color";
						break;
					default:
						result = "{0} bit color".Replace("{0}", colorDepth.ToString());
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the argument's ToString() as an exact, case-sensitive key into myHT; null becomes
		/// the key "", which is not in the table, and any unlisted key also yields "". The table is
		/// built only on the first call, so new entries belong in the initialisation block, and
		/// Hashtable.Add throws on a duplicate key, which would make that first call fail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TimeZonetoString(object _zone)
		{
			string key;
			if (_zone == null)
			{
				key = "";
			}
			else
			{
				key = _zone.ToString();
			}
			if (CheckData.myHT == null)
			{
				CheckData.myHT = new Hashtable();
				CheckData.myHT.Add("UTC-11", "(UTC-11:00) Êù±Âå∫Ê©üÊ¢∞ËôïÊôÇÈñìÔºå(‰∏≠ÈÄîÂ≥∂Â§∂)");
				CheckData.myHT.Add("MIT", "(UTC-11:00) East Indian/Midway");
				CheckData.myHT.Add("HST", "(UTC-10:00) Hawaii Standard Time");
				CheckData.myHT.Add("UTC-09", "(UTC-09:00) Âπ≥Ê¥ãÊ®ôÊ∫ñÊôÇÈñì (ÊîØ)");
				CheckData.myHT.Add("AKST", "(UTC-09:00) Alaska Standard Time");
				CheckData.myHT.Add("UTC-08", "(UTC-09:00) Âπ≥Ê¥ãÊ®ôÊ∫ñÊôÇÈñì (ÁæéÂúã&Âä†ÊãøÂ§ß)");
				CheckData.myHT.Add("PST", "(UTC-08:00) Pacific Standard Time");
				CheckData.myHT.Add("UTC-07", "(UTC-07:00) Â±±ÂçÄÊ®ôÊ∫ñÊôÇÈñì (ÁæéÂúã&Âä†ÊãøÂ§ß)");
				CheckData.myHT.Add("MST", "(UTC-07:00) Mountain Standard Time");
				CheckData.myHT.Add("America/Phoenix", "(UTC-07:00) Ône22ze arizona time");
				CheckData.myHT.Add("UTC-06", "(UTC-06:00) Ê∑∑Âêà‰∏≠ÈÉ≠Ê®ôÊ∫ñÊôÇÈñì (Âåó&‰∏≠&Âçó)");
				CheckData.myHT.Add("CST", "(UTC-06:00) Êñ∞Âá∫ÁèæÔºàÂåóÊ≠êÁæéÊ¥≤Ôºâ");
				CheckData.myHT.Add("UTC-05", "(UTC-05:00) Êù±ÈÉ®Ê®ôÊ∫ñÊôÇÈñì (ÁæéÂúã&Âä†ÊãøÂ§ß)");
				CheckData.myHT.Add("EST", "(UTC-05:00) Eastern Standard Time");
				CheckData.myHT.Add("UTC-04", "(UTC-04:00) Â§ßË„ÄÖ„ÄÖÊ®ôÊ∫ñÊôÇÈñì (ÊîØ)");
				CheckData.myHT.Add("UTC-03:30", "(UTC-03:30) Á¥êÁ´ã‰∏äÂçÄÊôÇÈñì");
				CheckData.myHT.Add("UTC-03", "(UTC-03:00) Â§ßË„ÄÖ„ÄÖÊ®ôÊ∫ñÊôÇÈñì (ÊîØ)");
				CheckData.myHT.Add("UTC-02", "(UTC-02:00) Â§ßË„ÄÖ„ÄÖÊ®ôÊ∫ñÊôÇÈñì (ÊîØ)");
				CheckData.myHT.Add("UTC-01", "(UTC-01:00) Ë¥õ‰∏∏ÊÄ´Âµó & ‰∫ûÈÄü‰∫ûÁæ§Â≥∂ (ÂØåÊ±ù‰∫∫Êôâ)");
				CheckData.myHT.Add("UTC+00", "(UTC+00:00) Ê†ºÊûóÂ®ÅÊ≤ªÊôÇÈñì (Ê†™ÂºèÊúÉÁ§æÔºöÈ§ä‰πæÂ†¥)");
				CheckData.myHT.Add("UTC+01", "(UTC+01:00) Ê≠êÊ¥≤‰∏≠ÁÑ∂ÂçÄÊôÇÈñì (ÂåóÊ≠êÔºõÂåóÈùûÊ≥¢‰Ω†Â∞ºÊòØÁ¥ÄÂøµÂùÄÂùÄ)");
				CheckData.myHT.Add("UTC+02", "(UTC+02:00) ÈùûÊ¥≤Â∏åËáòÊôÇÈñì (ÈñãÁæÖÔºåÊü•Ê¶ÆÔºåÂúñÂÆöÔºåÈñãÂ†ÇÔºåË≥¥Á¥¢)");
				CheckData.myHT.Add("UTC+03", "(UTC+03:00) ÈòøÊãâ‰ºØÊòüÊúüÂä†Èáå (‰ΩõÁæÖÊäò‰∫ûÔºåÂ≤°Âà´; Èôø)");
				CheckData.myHT.Add("UTC+03:30", "(UTC+03:30) Ê≥¢ÊñØÊôÇÈñì (ÂÖàË°åÊàëËøΩÂ∞è‰∏â)");
				CheckData.myHT.Add("UTC+04", "(UTC+04:00) ‰øÑÁæÖÊñØÊôÇÈñì (Âëµ)");
				CheckData.myHT.Add("UTC+05", "(UTC+05:00) Â∑¥Âü∫Ê≠£ÊôÇÈñì (Âëµ)");
				CheckData.myHT.Add("UTC+05:30", "(UTC+05:30) Âç∞Â∫¶ÊôÇÈñì A sucksML");
				CheckData.myHT.Add("UTC+06", "(UTC+06:00) Â≠üÊ≠£ÊôÇÈñì (Âëµ)");
				CheckData.myHT.Add("UTC+07", "(UTC+07:00) Êõ∏Ë®ñ‰ΩçÂú®Ê±üÊ∫ñÊôÇÈñì (ÂèÉÊ≤ôÁëûÂ©îÂ°îÂ•ßÂ°åÂ£´Â°îÂàáÂ§´)");
				CheckData.myHT.Add("UTC+08", "(UTC+08:00) Âåó‰∫¨ÊôÇÈñì");
				CheckData.myHT.Add("UTC+09", "(UTC+09:00) Êù±‰∫¨ÊôÇÈñì");
			}
			string text = "";
			if (CheckData.myHT.ContainsKey(key))
			{
				text = CheckData.myHT[key].ToString();
			}
			else
			{
				text = "";
			}
			return text;
		}

		/// <summary>
		/// Returns the first span element of the input, tags included, with case-insensitive tag
		/// names; both groups are lazy, so "x&lt;span
		/// a&gt;1&lt;/span&gt;&lt;span&gt;2&lt;/span&gt;" gives "&lt;span a&gt;1&lt;/span&gt;".
		/// Because '.' excludes newlines, a span whose content crosses a line break is not matched.
		/// Null input or no match gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetConnType(string _s)
		{
			string result;
			if (_s == null)
			{
				result = null;
			}
			else
			{
				Regex regex = new Regex("<span(.*?)>(.*?)</span>", RegexOptions.IgnoreCase);
				Match match = regex.Match(_s);
				if (match.Success)
				{
					result = match.Value;
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Null or empty gives null, which GetSearchKey checks before decoding; a name
		/// Encoding.GetEncoding does not know throws, and the catch turns that into UTF-8, so
		/// non-empty input never yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::System.Text.Encoding GetEncoding1(string ie)
		{
			Encoding result;
			if (string.IsNullOrEmpty(ie))
			{
				result = null;
			}
			else
			{
				try
				{
					// The name is lower-cased before comparison, so "BIG5" and "Big5" are replaced
					// by "GB2312" as well.
					if (string.Compare(ie.ToLower(), "big5") == 0)
					{
						ie = "GB2312";
					}
					result = Encoding.GetEncoding(ie);
				}
				catch
				{
					result = Encoding.UTF8;
				}
			}
			return result;
		}

		/// <summary>
		/// MinValue is returned as is because subtracting eight hours from it would throw
		/// ArgumentOutOfRangeException. Any other value is moved back eight hours, e.g. 20:00
		/// becomes 12:00, and then converted by the current system time zone's ToLocalTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime CN_DateTime(DateTime t)
		{
			DateTime result;
			if (t == DateTime.MinValue)
			{
				result = t;
			}
			else
			{
				result = TimeZone.CurrentTimeZone.ToLocalTime(t.AddHours(-8.0));
			}
			return result;
		}

		/// <summary>
		/// Chooses between UTF-8 and GB2312 for percent-encoded text by round trip: decode with an
		/// encoding, re-encode with it, and compare case-insensitively with the input. UTF-8 is
		/// tried first and is also the fallback, so the result is only ever one of these two. The
		/// parameter is a local copy, so the stripping below affects detection only; callers decode
		/// their own unstripped text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static global::System.Text.Encoding DetectEncoding(object encodingStr)
		{
			Encoding result;
			// After '+' and "%20" are removed the decoded text has no spaces, so UrlEncode writing
			// a space as '+' cannot make an otherwise matching string fail the comparison.
			encodingStr = Regex.Replace((string)encodingStr, "\\+", "");
			encodingStr = ((string)encodingStr).Replace("%2b", "");
			encodingStr = Regex.Replace((string)encodingStr, "%20", "");
			string left = HttpUtility.UrlDecode((string)encodingStr, Encoding.UTF8);
			// Characters left raw in the input that UrlEncode would escape, such as '/' or ':',
			// fail both comparisons and so end in the UTF-8 fallback.
			bool flag = string.Compare(HttpUtility.UrlEncode(left, Encoding.UTF8), (string)encodingStr, true) == 0;
			if (flag)
			{
				result = Encoding.GetEncoding("UTF-8");
			}
			else
			{
				left = HttpUtility.UrlDecode((string)encodingStr, Encoding.GetEncoding("GB2312"));
				flag = (string.Compare(HttpUtility.UrlEncode(left, Encoding.GetEncoding("GB2312")), (string)encodingStr, true) == 0);
				if (flag)
				{
					result = Encoding.GetEncoding("GB2312");
				}
				else
				{
					result = Encoding.GetEncoding("UTF-8");
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true at the first character outside three accepted ranges: up to 127,
		/// 0x2000–0x22FF and 0x3040–0x9FFF. "abc" and "" give false, "é" (233) gives true, and so
		/// does U+FFFD (65533), the replacement character that UTF-8 decoding inserts for invalid
		/// bytes, which is how GetSearchKey rejects a UTF-8 decoding. Null input throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Above65520(string s)
		{
			for (int i = 0; i < s.Length; i++)
			{
				int num = s[i];
				if (num <= 127)
				{
					continue;
				}
				if (num >= 8192 && num <= 8959)
				{
					continue;
				}
				if (num >= 12352 && num <= 40959)
				{
					continue;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Takes everything after the first case-insensitive "url=" up to the end of the line and
		/// URL-decodes it as UTF-8, e.g. "?a=1&amp;url=abc%3Dd" gives "abc=d"; the pattern also
		/// matches inside a longer name such as "myurl=". Null or empty gives null, no match
		/// returns the input unchanged, and the group name "1" refers to numbered group 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetSearchURL(string _url)
		{
			string result;
			try
			{
				bool flag = string.IsNullOrEmpty(_url);
				if (flag)
				{
					result = null;
				}
				else
				{
					Regex regex = new Regex("url=(.+)", RegexOptions.IgnoreCase);
					Match match = regex.Match(_url);
					bool flag2 = match.Success;
					if (flag2)
					{
						result = HttpUtility.UrlDecode(match.Groups["1"].Value);
					}
					else
					{
						result = _url;
					}
				}
			}
			catch
			{
				result = _url;
			}
			return result;
		}

		/// <summary>
		/// Round-trip test for Decode: the value is upper-cased, decoded with coding, re-encoded
		/// and upper-cased again, then compared with the upper-cased input, so hex-digit case does
		/// not matter. Raw characters that UrlEncode would escape, or bytes invalid in coding, make
		/// the comparison fail. Null value throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsXcoding(object value, object coding)
		{
			string text = HttpUtility.UrlDecode(((string)value).ToUpper(), (Encoding)coding);
			string text2 = HttpUtility.UrlEncode(text, (Encoding)coding).ToUpper();
			return ((string)value).ToUpper() == text2;
		}

		/// <summary>
		/// Decode takes the first encoding in this list that round-trips, so the order decides
		/// among encodings that all pass, as plain ASCII does under each. Encoding.Default depends
		/// on the runtime and system settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<Encoding> GetEncodingList()
		{
			List<Encoding> list = new List<Encoding>();
			list.Add(Encoding.UTF8);
			list.Add(Encoding.GetEncoding("GB2312"));
			list.Add(Encoding.Default);
			return list;
		}

		/// <summary>
		/// Decodes with the first candidate encoding that round-trips, or falls back to Decode_old
		/// when none does. If the single decode contains the literal, case-sensitive substring
		/// "gb", the Decode_old result replaces it only when that result lacks "gb". The value must
		/// not be null because IsXcoding upper-cases it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Decode(string value)
		{
			Encoding encoding = null;
			List<Encoding> list = GetEncodingList();
			foreach (Encoding encoding2 in list)
			{
				bool flag = IsXcoding(value, encoding2);
				if (flag)
				{
					encoding = encoding2;
					break;
				}
			}
			string result;
			if (encoding == null)
			{
				result = CheckData.Decode_old(value);
			}
			else
			{
				string text = HttpUtility.UrlDecode(value, encoding);
				if (text.Contains("gb"))
				{
					string text2 = CheckData.Decode_old(value);
					if (!text2.Contains("gb"))
					{
						result = text2;
					}
					else
					{
						result = text;
					}
				}
				else
				{
					result = text;
				}
			}
			return result;
		}

		/// <summary>
		/// Decoding first as UTF-8 and then as GB2312 unwraps text that was percent-encoded twice:
		/// "%2541" becomes "%41" after the first pass and "A" after the second. Text encoded once
		/// is changed by the second pass only if its first decode still contains percent sequences.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Decode_old(object value)
		{
			string text = HttpUtility.UrlDecode((string)value, Encoding.UTF8);
			text = HttpUtility.UrlDecode(text, Encoding.GetEncoding("GB2312"));
			return text;
		}

		/// <summary>
		/// Tries a fixed list of patterns on the URL in order, and most return as soon as they
		/// match, so a pattern placed early can shadow later ones. The input first goes through
		/// GetSearchURL, so a redirect wrapper's target is examined instead of the wrapper.
		/// Depending on the branch, the encoding comes from a guid parameter, DetectEncoding,
		/// Decode or a fixed GB2312. Any exception is swallowed and, like no match, gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetSearchKey(string _url)
		{
			try
			{
				_url = CheckData.GetSearchURL(_url);
				if (string.IsNullOrEmpty(_url))
				{
					return null;
				}
				Regex regex;
				Match match;
				string text;
				Encoding encoding;
				// Three host prefixes get a separate first pattern; when this block returns
				// nothing the URL continues through the general patterns below.
				bool flag = _url.StartsWith("http://re.soso.com") || _url.StartsWith("http://search.nifty.com") || _url.StartsWith("http://info.search.yahoo.co.jp");
				if (flag)
				{
					regex = new Regex("(^-)?[?&][^?&]*?[kqw]=([^?&\\.]+)([&|$]?)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (match.Success)
					{
						text = match.Groups[1].Value;
						encoding = CheckData.GetEncoding1(text);
						if (encoding != null)
						{
							return HttpUtility.UrlDecode(HttpUtility.UrlDecode(text, encoding));
						}
					}
				}
				regex = new Regex("^https?://(\\S+/)?(search|Search)\\?(\\w+=[^$\\?]+&)*?(q|kw|word|query|atw|p|k|s|wd|w|qs|text|keyword|Keywords|searchKeys|ky|tagKeys|searchKey|chaxun|SearchText|so|httpsqueryOneBox|_ask|p1|qm|szg_string|key|req|bdqid|uaq|itembox|ntp_hvcq|searchTagInfo|keyWords|llt|kno-fv|serverKeyWord|eqid|fp|ss|query1|Search_Keyword|word1|typedCont|search_word)=([^$&\\?]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				// Group 1 of this pattern is the optional path before "search", empty when absent;
				// an empty group 1 on a URL containing "watch7-searchbox" returns "" at once
				// instead of trying later branches.
				if (match.Success)
				{
					text = match.Groups[1].Value;
					if (string.IsNullOrEmpty(text) && _url.IndexOf("watch7-searchbox") > -1)
					{
						return "";
					}
					// A guid parameter names the encoding, and its decoding is accepted only if
					// re-encoding reproduces the text case-insensitively. Otherwise the code falls
					// back to DetectEncoding followed by a second UTF-8 decode, which also unwraps
					// double encoding. GetEncoding1 maps an unknown guid name to UTF-8 rather than
					// failing.
					regex = new Regex("&guid=([^&]+)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (match.Success)
					{
						encoding = CheckData.GetEncoding1(match.Groups[1].Value);
						string decoded = HttpUtility.UrlDecode(text, encoding);
						if (string.Compare(HttpUtility.UrlEncode(decoded, encoding), text, true) == 0)
						{
							return decoded;
						}
					}
					return HttpUtility.UrlDecode(HttpUtility.UrlDecode(text, CheckData.DetectEncoding(text)));
				}
				// For URLs on this host only the exact search.aspx?key= form is accepted; any
				// other URL containing the host returns "" without trying later patterns.
				if (_url.IndexOf("m.haojiao.net") > -1)
				{
					regex = new Regex("http://m.haojiao.net/search.aspx\\?key=([^$&\\?]+)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (!match.Success)
					{
						return "";
					}
					text = match.Groups[1].Value;
					regex = new Regex("&guid=([^&]+)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (match.Success)
					{
						string enc = match.Groups[1].Value;
						if (enc.Equals("big5", StringComparison.OrdinalIgnoreCase))
						{
							enc = "GB2312";
						}
						encoding = CheckData.GetEncoding1(enc);
						if (encoding != null)
						{
							return HttpUtility.UrlDecode(text, encoding);
						}
					}
					return HttpUtility.UrlDecode(text, CheckData.DetectEncoding(text));
				}
				// Decode settles the encoding in this branch, choosing among its three candidates
				// by round trip.
				if (_url.Contains("haosou"))
				{
					regex = new Regex("\\?.*q=(\\S+)(&|$)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (match.Success)
					{
						return CheckData.Decode(match.Groups[1].Value);
					}
				}
				// GetSearchURL has already unwrapped the first "url=", so this only matches a
				// further url= inside the unwrapped target, and the value stops at the next '&'.
				regex = new Regex("url=([^&]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					return HttpUtility.UrlDecode(text, CheckData.DetectEncoding(text));
				}
				regex = new Regex("\\?.+?&watch7-searchbox.+2Fsearch%3F.*search_query%3D(\\S+)&", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					return CheckData.Decode(match.Groups[1].Value);
				}
				regex = new Regex("^ [a-z]*:[/]{2,3}[a-z.-]*\\.[a-z.]*/[(a-zA-Z0-9)/.]*\\?[(a-zA-Z0-9)_%]*=([^&]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					// UTF-8 is tried first; if the decoded text has any character outside
					// Above65520's ranges, such as the U+FFFD left by bytes that are not valid
					// UTF-8, the raw text is decoded again as GB2312. An empty decoding is
					// returned as is.
					text = match.Groups[1].Value;
					string decodedText = HttpUtility.UrlDecode(text, Encoding.GetEncoding("UTF-8"));
					if (decodedText.Length > 0 && CheckData.Above65520(decodedText))
					{
						return HttpUtility.UrlDecode(text, Encoding.GetEncoding("GB2312"));
					}
					return decodedText;
				}
				// A guid parameter names the encoding through GetEncoding1; without one the text
				// is decoded as GB2312 outright, with no round-trip check.
				regex = new Regex("[?&](keys?|k|q|wd|kw|text|words?|search_word|searchword|ie_word|source_word|find?|p|query?|word|textfield)=([^&]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					regex = new Regex("&guid=([^&]+)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (match.Success)
					{
						encoding = CheckData.GetEncoding1(match.Groups[1].Value);
						if (encoding != null)
						{
							return HttpUtility.UrlDecode(text, encoding);
						}
					}
					return HttpUtility.UrlDecode(text, Encoding.GetEncoding("gb2312"));
				}
				regex = new Regex("^https?://(\\S+/)?(search|multisearch)\\?(\\w+=[^$&\\?]+&)*?(text|atw)=([^$&\\?]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					return HttpUtility.UrlDecode(text, CheckData.DetectEncoding(text));
				}
				// This branch and the next three decode with GB2312 directly and consult neither
				// guid nor DetectEncoding.
				regex = new Regex("^https?://(\\S+/)?(...earch|news_kw|ns|search/result/index|search)\\?(.*?)(&|\\b)(w|q|k)=([^$&\\?]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					return HttpUtility.UrlDecode(text, Encoding.GetEncoding("gb2312"));
				}
				regex = new Regex("^https?://(\\S*/)?(so|show|s|search|tagSearch|dp|m|view|kwdsearch|sch|cse|city|brand|lvyou|esearch|fwsearch|rdsekper|itbar_search|cj|index|ustars)\\?(.*?)(&|\\b)(keys?|keyWords?|keywords?|keyword?|word|KEY|method|s1|q|kw|k|query|Tag|_q|qname|wd|KeyWords|essearch|channelid|query1|test_word|okok|st|Keyword)=([^$&\\?]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					return HttpUtility.UrlDecode(text, Encoding.GetEncoding("gb2312"));
				}
				regex = new Regex("^https?://(\\S*/)?(query/select|search/s)\\?(.*?)(&|\\b)(k)=([^$&\\?]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					return HttpUtility.UrlDecode(text, Encoding.GetEncoding("gb2312"));
				}
				regex = new Regex("^http://youdao.163.com/search/[0-9]+/utf-8/[0-9]+/([^$&\\/\\?]+)", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					return HttpUtility.UrlDecode(text, Encoding.GetEncoding("gb2312"));
				}
				// Here the guid name goes straight to Encoding.GetEncoding, without GetEncoding1's
				// fallback, so an unknown name throws and the catch below makes the method return
				// null.
				regex = new Regex("[?&](q|key|kw|k|w|p|search_word|keyword|Keywords|words|word|text|wd)=([^&]+)([&|$])", RegexOptions.IgnoreCase);
				match = regex.Match(_url);
				if (match.Success)
				{
					text = match.Groups[1].Value;
					regex = new Regex("&guid=([^&]+)", RegexOptions.IgnoreCase);
					match = regex.Match(_url);
					if (match.Success)
					{
						return HttpUtility.UrlDecode(text, Encoding.GetEncoding(match.Groups[1].Value));
					}
					return HttpUtility.UrlDecode(text, CheckData.DetectEncoding(text));
				}
			}
			catch
			{
			}
			// Reached when no branch returned or when an exception was swallowed.
			return null;
		}

		/// <summary>
		/// Classifies a URL by the host that Getdomain returns, using case-insensitive substring
		/// tests in a fixed order where the first hit gives the label, so a host containing two
		/// known substrings gets the earlier label. Between two of the tests
		/// SoGouTGManage.CheckIsHasSoGouJianZhanDomain is asked about the host, and a true answer
		/// gives the same label as the test before it. Null, empty or unrecognised hosts give "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetSearchEngine(string url)
		{
			string result;
			if (string.IsNullOrEmpty(url))
			{
				return "";
			}
			string Host = CheckData.Getdomain(url);
			if (string.IsNullOrEmpty(Host))
			{
				result = "";
			}
			else if (Host.IndexOf("taobao", StringComparison.OrdinalIgnoreCase) > -1 || Host.IndexOf("tmall", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "taobao";
			}
			else if (Host.IndexOf("m.haojiao.net", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "haojiao";
			}
			else if (Host.IndexOf("baidu", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "baidu";
			}
			else if (Host.IndexOf("sogou", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "sogou";
			}
			else if (SoGouTGManage.CheckIsHasSoGouJianZhanDomain(Host))
			{
				result = "sogou";
			}
			else if (Host.IndexOf("haosou", StringComparison.OrdinalIgnoreCase) > -1 || Host.IndexOf("/so.360", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "haosou";
			}
			else if (Host.IndexOf("google", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "google";
			}
			else if (Host.IndexOf("bing.com", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "bing";
			}
			else if (Host.IndexOf("soso", StringComparison.OrdinalIgnoreCase) > -1)
			{
				result = "soso";
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Null, or an object whose ToString() is empty, gives 0. A boxed long is unboxed directly,
		/// while any other type, including a boxed int, goes through long.Parse on its ToString(),
		/// because unboxing a boxed int as long would throw InvalidCastException. A boxed int 5
		/// gives "5" and then 5; "12.5" or "abc" throw FormatException and end as 0 after a Debug
		/// line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long Check_Long(object _o)
		{
			long result;
			try
			{
				bool flag = _o != null && !string.IsNullOrEmpty(_o.ToString());
				if (flag)
				{
					bool flag2 = _o.GetType() != typeof(long);
					if (flag2)
					{
						result = long.Parse(_o.ToString());
					}
					else
					{
						result = (long)_o;
					}
				}
				else
				{
					result = 0L;
				}
			}
			catch (Exception arg)
			{
				Debug.WriteLine("Check_Long" + arg.ToString() + "\t" + _o.GetType().ToString() + "\t" + _o.ToString());
				result = 0L;
			}
			return result;
		}

		/// <summary>
		/// double.TryParse uses the current culture and leaves 0 on failure, so "abc" gives 0
		/// without reaching the catch; a boxed 1.5f becomes "1.5" and then 1.5. Null or empty gives
		/// 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Check_Double(object _o)
		{
			double result;
			try
			{
				bool flag = _o != null && !string.IsNullOrEmpty(_o.ToString());
				if (flag)
				{
					bool flag2 = _o.GetType() != typeof(double);
					if (flag2)
					{
						double num;
						double.TryParse(_o.ToString(), out num);
						result = num;
					}
					else
					{
						result = (double)_o;
					}
				}
				else
				{
					double num2 = 0.0;
					result = num2;
				}
			}
			catch (Exception arg)
			{
				Debug.WriteLine("Check_Double" + arg.ToString() + "\t" + _o.GetType().ToString() + "\t" + _o.ToString());
				result = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Null gives "", as does an object whose ToString() returns null or "", such as
		/// DBNull.Value. The table mappers also pass a Type here, whose ToString() is its full
		/// name, e.g. "System.String".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Check_String(object _o)
		{
			bool flag = _o == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				bool flag2 = !string.IsNullOrEmpty(_o.ToString());
				if (flag2)
				{
					result = _o.ToString();
				}
				else
				{
					result = "";
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the text from TimeSpan components without zero padding: 3725 gives "1:2:5", 125
		/// gives "2:5" and 45 gives "0:45". Hours counts only within a day, so 90000 seconds gives
		/// "1:0:0" with the day dropped. A negative hour component, as for -3700, gives "" through
		/// the last branch, and -30 gives "0:-30".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SecToHms(int duration)
		{
			TimeSpan timeSpan = new TimeSpan(0, 0, duration);
			bool flag = timeSpan.Hours > 0;
			string result;
			if (flag)
			{
				result = string.Concat(new string[]
				{
					timeSpan.Hours.ToString(),
					":",
					timeSpan.Minutes.ToString(),
					":",
					timeSpan.Seconds.ToString()
				});
			}
			else
			{
				bool flag2 = timeSpan.Hours == 0;
				if (flag2)
				{
					bool flag3 = timeSpan.Minutes == 0;
					if (flag3)
					{
						result = string.Format("0:{0}", timeSpan.Seconds);
					}
					else
					{
						result = string.Format("{0}:{1}", timeSpan.Minutes, timeSpan.Seconds);
					}
				}
				else
				{
					result = "";
				}
			}
			return result;
		}

		/// <summary>
		/// There is no try block: a boxed int is unboxed, and anything else goes through
		/// int.TryParse on its ToString(). Failures and out-of-range values give 0: "42" gives 42,
		/// "4.2" gives 0, and a boxed long 3000000000 gives 0. Null gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Check_Int(object _o)
		{
			bool flag = _o == null;
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				bool flag2 = _o.GetType() != typeof(int);
				if (flag2)
				{
					int num = 0;
					string s = _o.ToString();
					bool flag3 = int.TryParse(s, out num);
					if (flag3)
					{
						result = num;
					}
					else
					{
						result = 0;
					}
				}
				else
				{
					result = (int)_o;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::System.DateTime Check_DateTime(object _o)
		{
			global::System.DateTime result;
			try
			{
				bool flag = _o != null && !string.IsNullOrEmpty(_o.ToString());
				if (!flag)
				{
					result = DateTime.MinValue;
				}
				else
				{
					bool flag2 = _o.GetType() == typeof(DateTime);
					if (flag2)
					{
						result = (DateTime)_o;
					}
					else
					{
						string value = _o.ToString();
						value = value.Replace("Âπ¥", "").Replace("Êúà", "").Replace("Êó•", "").Replace("Êó∂", "").Replace("ÂàÜ", "").Replace("Áßí", "").Replace("\u0001", "");
						value = value.Replace("≈Ø‚º≠", "").Replace("‚≈Å‚æ·", "").Replace("‚≈Á‚º∞", "").Replace("ƒ¶‚º≥", "").Replace("ƒ¶‚º¥", "").Replace("»†‚æ∏", "").Replace("»ê‚æª", "");
						DateTime dateTime = Convert.ToDateTime(value);
						bool flag3 = dateTime != DateTime.MinValue;
						if (flag3)
						{
							result = dateTime;
						}
						else
						{
							result = DateTime.Parse(value, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
						}
					}
				}
			}
			catch (Exception arg)
			{
				Debug.WriteLine("Check_DateTime" + arg.ToString() + "\t" + _o.GetType().ToString() + "\t" + _o.ToString());
				result = DateTime.MinValue;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long IpToInt(string ip)
		{
			char[] separator = new char[]
			{
				'.'
			};
			string[] array = ip.Split(separator);
			return long.Parse(array[0]) << 24 | long.Parse(array[1]) << 16 | long.Parse(array[2]) << 8 | long.Parse(array[3]);
		}

		/// <summary>
		/// Check_DateTime runs first, so an unparseable value is formatted as MinValue; with "det"
		/// that prints "0001-01-01 00:00:00".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DateTime_ToString(object t, string kind)
		{
			return DateTime_ToString(Check_DateTime(t), kind);
		}

		/// <summary>
		/// Picks a pattern by exact, case-sensitive kind name. Every kind except "db" formats with
		/// the invariant culture, and "db" uses the current culture's general format. An unknown or
		/// null kind gives the same "yyyy-M-d" output as "office_date", e.g. "1-1-1" for MinValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DateTime_ToString(global::System.DateTime t, string kind)
		{
			string result;
			bool flag = kind == "office_date";
			if (flag)
			{
				result = t.ToString("yyyy-M-d", DateTimeFormatInfo.InvariantInfo);
			}
			else
			{
				bool flag2 = kind == "det";
				if (flag2)
				{
					result = t.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
				}
				else
				{
					bool flag3 = kind == "csh_date";
					if (flag3)
					{
						result = t.ToString("MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
					}
					else
					{
						bool flag4 = kind == "logout";
						if (flag4)
						{
							result = t.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
						}
						else
						{
							bool flag5 = kind == "db";
							if (flag5)
							{
								result = t.ToString(DateTimeFormatInfo.CurrentInfo);
							}
							else
							{
								result = t.ToString("yyyy-M-d", DateTimeFormatInfo.InvariantInfo);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the first quoted src= or href= value as {value, quote character}; the
		/// backreference \1 makes the closing quote match the opening one, so "&lt;a
		/// HREF='p.htm'&gt;" gives {"p.htm", "'"}. Unquoted or empty values and values containing
		/// either quote do not match, and null input or no match gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] Acturl(string _url)
		{
			string link = null;
			string quote = null;
			bool flag = _url == null;
			if (flag)
			{
				return null;
			}
			Regex regex = new Regex("(?:src=|href=)(\"|')([^\"']+)\\1", RegexOptions.IgnoreCase);
			Match match = regex.Match(_url);
			if (!match.Success)
			{
				return null;
			}
			link = match.Groups[2].Value;
			quote = match.Groups[1].Value;
			return new string[]
			{
				link,
				quote
			};
		}

		/// <summary>
		/// Null input throws ArgumentNullException from Regex.Replace. Double quotes are removed as
		/// well as tags, so "&lt;p&gt;a \"b\" c&lt;/p&gt;" yields "abc".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CleanHtmlFormat(string Contents)
		{
			// Tags are removed first. Because every whitespace character is then deleted, even the
			// spaces produced from "&#160;" and "&nbsp;" do not survive, and the result has no
			// spaces at all.
			Contents = Regex.Replace(Contents, "<[^>]*>", "", RegexOptions.IgnoreCase);
			Contents = Regex.Replace(Contents, "&#160;", " ", RegexOptions.IgnoreCase);
			Contents = Regex.Replace(Contents, "\"", "");
			Contents = Regex.Replace(Contents, "\\s", "");
			Contents = Regex.Replace(Contents, "&nbsp;", " ", RegexOptions.IgnoreCase).Replace(" ", "");
			string result = Contents;
			return result;
		}

		/// <summary>
		/// Carriage returns are dropped first, and each "\n\n" becomes one "&lt;;li&gt;" before
		/// single "\n" are replaced, so a blank line between paragraphs yields one marker rather
		/// than two: "a\r\n\r\nb" gives "a&lt;;li&gt;b". Null input throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ConvertToLi(string Contents)
		{
			Contents = Regex.Replace(Contents, '\r'.ToString(), "", RegexOptions.IgnoreCase);
			Contents = Regex.Replace(Contents, "\n" + '\n'.ToString(), "<;li>", RegexOptions.IgnoreCase);
			Contents = Regex.Replace(Contents, '\n'.ToString(), "<;li>", RegexOptions.IgnoreCase);
			bool flag = Contents.EndsWith("<;li>");
			if (flag)
			{
				Contents = Contents.Substring(0, Contents.Length - 4);
			}
			return Contents;
		}

		/// <summary>
		/// Text starting with "(dding)", case-insensitively, is read as comma-separated pairs split
		/// on '|'. After the 7-character prefix is removed, each entry with exactly two non-empty
		/// parts becomes "&lt;;li&gt;" + first + "&lt;br&gt;\r\n" + second, both URL-decoded, plus
		/// AppendLine's newline, and other entries are dropped: "(dding)a%20b|c,x" gives
		/// "&lt;;li&gt;a b&lt;br&gt;\r\nc" and a newline. Any other text gets "&lt;;li&gt;"
		/// prepended to ConvertToLi's result, and null input throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CheckUserData(string s)
		{
			string result;
			bool flag = s.StartsWith("(dding)", StringComparison.OrdinalIgnoreCase);
			if (flag)
			{
				StringBuilder stringBuilder = new StringBuilder();
				s = s.Remove(0, 7);
				string[] array = s.Split(new char[]
				{
					','
				}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					string[] array2 = text.Split(new char[]
					{
						'|'
					}, StringSplitOptions.RemoveEmptyEntries);
					bool flag2 = array2.Length == 2;
					if (flag2)
					{
						stringBuilder.AppendLine("<;li>" + HttpUtility.UrlDecode(array2[0]) + "<br>\r\n" + HttpUtility.UrlDecode(array2[1]));
					}
				}
				result = stringBuilder.ToString();
			}
			else
			{
				result = "<;li>" + CheckData.ConvertToLi(s);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLastUrl(string _url)
		{
			bool flag = string.IsNullOrEmpty(_url);
			if (flag)
			{
				return "";
			}
			string[] array = CheckData.Acturl(_url);
			if (array != null)
			{
				_url = array[0];
			}
			bool flag2 = _url.Length < 8 || !_url.StartsWith("http://", StringComparison.OrdinalIgnoreCase);
			if (flag2)
			{
				if (_url.Length > 60)
				{
					_url = _url.Substring(0, 60) + "/";
				}
				return _url;
			}
			int num = _url.IndexOf("/", 8);
			bool flag3 = num == -1 || _url.Length - num < 5;
			if (flag3)
			{
				_url = _url.Replace("http://", "");
			}
			else
			{
				_url = _url.Substring(num, _url.Length - num);
			}
			bool flag4 = !string.IsNullOrEmpty(_url) && _url.Length > 60;
			if (flag4)
			{
				_url = _url.Substring(0, 60) + "/";
			}
			return _url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Getdomain(string _url)
		{
			bool flag = string.IsNullOrEmpty(_url);
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				_url = _url.ToLower().Trim();
				bool flag2 = _url.StartsWith("http://");
				if (flag2)
				{
					_url = _url.Replace("http://", "").Replace("https://", "");
				}
				int num = _url.IndexOf("/", 0);
				bool flag4 = num == -1;
				if (flag4)
				{
					result = _url;
				}
				else
				{
					result = _url.Substring(0, num);
				}
			}
			return result;
		}

		/// <summary>
		/// Null or empty input gives "" rather than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ClearEndLIBR(string s)
		{
			bool flag = string.IsNullOrEmpty(s);
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				while (s.EndsWith("<;li>", StringComparison.OrdinalIgnoreCase) || s.EndsWith("<;br>", StringComparison.OrdinalIgnoreCase))
				{
					s = s.Substring(0, s.Length - 4);
				}
				result = s;
			}
			return result;
		}

		/// <summary>
		/// Reads s as milliseconds since the Unix epoch in UTC, parsed with double.TryParse under
		/// the current culture, and returns local time: "0" gives the epoch and "86400000" gives
		/// one day later. Unparseable text gives MinValue, and so does a result out of DateTime's
		/// range, through the ArgumentOutOfRangeException from AddMilliseconds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::System.DateTime Date_ToLocalTime(string s)
		{
			double num = 0.0;
			bool flag = string.IsNullOrEmpty(s) || !double.TryParse(s, out num);
			DateTime result;
			if (flag)
			{
				result = DateTime.MinValue;
			}
			else
			{
				try
				{
					global::System.DateTime dateTime = new global::System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
					dateTime = dateTime.AddMilliseconds(num);
					result = dateTime.ToLocalTime();
				}
				catch
				{
					result = DateTime.MinValue;
				}
			}
			return result;
		}

		/// <summary>
		/// Treats o as milliseconds since the Unix epoch: the current system time zone converts the
		/// epoch to local time, then o/1000 seconds are added, so 1500 gives the epoch plus 1.5
		/// seconds. Check_Double turns non-numeric input into 0, which gives the epoch rather than
		/// an error. Only an out-of-range result reaches the catch, which returns DateTime.Now when
		/// usecurtime is true and MinValue otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::System.DateTime UnixTicksToWindowTime(object o, bool usecurtime)
		{
			DateTime result;
			try
			{
				DateTime dateTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
				result = dateTime.AddSeconds(CheckData.Check_Double(o) / 1000.0);
			}
			catch
			{
				if (usecurtime) return DateTime.Now;
				result = DateTime.MinValue;
			}
			return result;
		}

		/// <summary>
		/// Returns null without parsing when json is null, empty, or its first non-whitespace
		/// character is not '{'; TrimStart with an empty array trims whitespace. Parse errors also
		/// give null, so bad JSON and no JSON look the same to callers: " [1]" gives null, and
		/// "{\"a\":1}" gives an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject StringToJObject(string json)
		{
			JObject result;
			try
			{
				bool flag = string.IsNullOrEmpty(json);
				bool flag2 = false;
				if (!flag)
				{
					flag2 = !json.TrimStart(new char[0]).StartsWith("{");
				}
				else
				{
					flag2 = true;
				}
				bool flag3 = flag2;
				if (flag3)
				{
					result = null;
				}
				else
				{
					result = Newtonsoft.Json.Linq.JObject.Parse(json);
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same checks as StringToJObject with '[' as the required first character: " {}" gives
		/// null, and "[1,2]" gives a two-element array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JArray StringToJArray(string json)
		{
			JArray result;
			try
			{
				bool flag = string.IsNullOrEmpty(json);
				bool flag2 = false;
				if (!flag)
				{
					flag2 = !json.TrimStart(new char[0]).StartsWith("[");
				}
				else
				{
					flag2 = true;
				}
				bool flag3 = flag2;
				if (flag3)
				{
					result = null;
				}
				else
				{
					result = Newtonsoft.Json.Linq.JArray.Parse(json);
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Creates one new T per row and copies each column whose name matches a public property.
		/// DBNull leaves the property at its default. String properties, detected by Check_String
		/// on the property type giving "System.String", get the value's ToString(), so a numeric
		/// column can fill a string property. Other properties get the raw value, and a type
		/// mismatch or read-only property throws inside SetValue and is swallowed, so an int column
		/// into a long property leaves 0. A null table or no rows gives null, not an empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<T> TableToList<T>(DataTable dt) where T : new()
		{
			List<T> result;
			try
			{
				List<T> list = new List<T>();
				bool flag = dt == null || dt.Rows.Count == 0;
				if (flag)
				{
					result = null;
				}
				else
				{
					PropertyInfo[] properties = typeof(T).GetProperties();
					foreach (DataRow dataRow in dt.Rows)
					{
						T t = Activator.CreateInstance<T>();
						foreach (PropertyInfo propType in properties)
						{
							bool flag2 = dt.Columns.Contains(propType.Name);
							if (flag2)
							{
								object value = dataRow[propType.Name];
								bool flag3 = value != DBNull.Value;
								if (flag3)
								{
									try
									{
										bool flag4 = Check_String(propType.PropertyType) == "System.String";
										if (flag4)
										{
											propType.SetValue(t, Check_String(value), null);
										}
										else
										{
											propType.SetValue(t, value, null);
										}
									}
									catch
									{
									}
								}
							}
						}
						list.Add(t);
					}
					result = list;
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same copy rules as TableToList but without a column-existence check: a property with no
		/// matching column makes the row indexer throw, and the per-property catch leaves that
		/// property at its default. A null or empty array gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<T> RowsToList<T>(DataRow[] rows) where T : new()
		{
			List<T> result;
			try
			{
				bool flag = rows == null || rows.Length == 0;
				if (flag)
				{
					result = null;
				}
				else
				{
					List<T> list = new List<T>();
					foreach (DataRow dataRow in rows)
					{
						T t = Activator.CreateInstance<T>();
						PropertyInfo[] properties = typeof(T).GetProperties();
						foreach (PropertyInfo propType in properties)
						{
							try
							{
								object value = dataRow[propType.Name];
								bool flag2 = value != null && value != DBNull.Value;
								if (flag2)
								{
									bool flag3 = Check_String(propType.PropertyType) == "System.String";
									if (flag3)
									{
										propType.SetValue(t, Check_String(value), null);
									}
									else
									{
										propType.SetValue(t, value, null);
									}
								}
							}
							catch
							{
							}
						}
						list.Add(t);
					}
					result = list;
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Builds one column per public property, named and typed after it, then one row per
		/// element with the property values in the same order. Elements are reached through Count
		/// and ElementAt by index, so the collection is enumerated again for each element and must
		/// yield the same sequence each time. LoadDataRow with true accepts changes, so rows start
		/// Unchanged. Any exception, such as a null collection or a Nullable property type that
		/// DataColumn rejects, returns the table as built so far.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable ToDataTable<T>(IEnumerable<T> collection)
		{
			DataTable dataTable = new DataTable();
			DataTable result;
			try
			{
				PropertyInfo[] properties = typeof(T).GetProperties();
				dataTable.Columns.AddRange((from p in properties
											select new DataColumn(p.Name, p.PropertyType)).ToArray<DataColumn>());
				bool flag = Enumerable.Count(collection) > 0;
				if (flag)
				{
					for (int item = 0; item < Enumerable.Count(collection); item++)
					{
						ArrayList arrayList = new ArrayList();
						PropertyInfo[] array = properties;
						foreach (PropertyInfo property in array)
						{
							object value2 = property.GetValue(Enumerable.ElementAt(collection, item), null);
							arrayList.Add(value2);
						}
						object[] values = arrayList.ToArray();
						dataTable.LoadDataRow(values, true);
					}
				}
				result = dataTable;
			}
			catch
			{
				result = dataTable;
			}
			return result;
		}
	}
}

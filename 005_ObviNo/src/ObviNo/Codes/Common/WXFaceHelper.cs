/*
 * Converts between text values and keyed strings using one lazily built lookup table. WXFace fills
 * a Hashtable once, pairing generated keys with 105 plus 177 values, and the three conversion
 * methods read it. ReplaceHtmlToWXFace turns regex matches back into table values.
 * ReplaceWXFaceToHtml does the reverse, putting a formatted string around each key whose value
 * occurs in the text. ReplaceFaceMark collapses values into a single marker, and GetImageAndText
 * splits text around the same regex matches into an ordered JSON array of segments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using ObviNo.Codes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace ObviNo.Codes.Common
{
	public class WXFaceHelper
	{
		/// <summary>
		/// Cache for the WXFace table; it is null until the getter first runs, and after that the
		/// same instance is returned.
		/// </summary>
		private static Hashtable wxFaceTable;

		public static Hashtable WXFace
		{
			get
			{
				// The table is built only on first access; every later read skips this block and
				// returns the cached Hashtable.
				if (wxFaceTable == null)
				{
					wxFaceTable = new Hashtable();
					// First group of values; position j in this array becomes the numeric suffix
					// of its key in the first loop below, so reordering entries changes which key
					// maps to which value.
					string[] array = new string[105]
					{
						GetResourceString(22334), GetResourceString(22346), GetResourceString(22358), GetResourceString(22370), GetResourceString(22382), GetResourceString(22396), GetResourceString(22408), GetResourceString(22420), GetResourceString(22432), GetResourceString(22444),
						GetResourceString(22458), GetResourceString(22472), GetResourceString(22484), GetResourceString(22496), GetResourceString(22508), GetResourceString(22520), GetResourceString(22532), GetResourceString(22544), GetResourceString(22554), GetResourceString(22566),
						GetResourceString(22578), GetResourceString(22592), GetResourceString(22608), GetResourceString(22620), GetResourceString(22634), GetResourceString(22646), GetResourceString(22660), GetResourceString(22672), GetResourceString(22684), GetResourceString(22696),
						GetResourceString(22710), GetResourceString(22724), GetResourceString(22738), GetResourceString(22748), GetResourceString(22762), GetResourceString(22776), GetResourceString(22788), GetResourceString(22802), GetResourceString(22816), GetResourceString(22828),
						GetResourceString(22842), GetResourceString(22858), GetResourceString(22872), GetResourceString(22896), GetResourceString(22910), GetResourceString(22924), GetResourceString(22936), GetResourceString(22948), GetResourceString(22962), GetResourceString(22976),
						GetResourceString(22990), GetResourceString(23004), GetResourceString(23018), GetResourceString(23030), GetResourceString(23042), GetResourceString(23054), GetResourceString(23066), GetResourceString(23080), GetResourceString(23096), GetResourceString(23118),
						GetResourceString(23130), GetResourceString(23150), GetResourceString(23164), GetResourceString(23178), GetResourceString(23194), GetResourceString(23210), GetResourceString(23234), GetResourceString(23252), GetResourceString(23270), GetResourceString(23286),
						GetResourceString(23298), GetResourceString(23314), GetResourceString(23326), GetResourceString(23344), GetResourceString(23366), GetResourceString(23382), GetResourceString(23398), GetResourceString(23412), GetResourceString(23428), GetResourceString(23442),
						GetResourceString(23462), GetResourceString(23478), GetResourceString(23496), GetResourceString(23506), GetResourceString(23518), GetResourceString(23530), GetResourceString(23542), GetResourceString(23556), GetResourceString(23570), GetResourceString(23582),
						GetResourceString(23594), GetResourceString(23610), GetResourceString(23624), GetResourceString(23640), GetResourceString(23658), GetResourceString(23672), GetResourceString(23692), GetResourceString(23710), GetResourceString(23726), GetResourceString(23742),
						GetResourceString(23754), GetResourceString(23768), GetResourceString(23788), GetResourceString(23804), GetResourceString(23816)
					};
					// Second group of values; two ids appear twice here, so the table holds some
					// repeated values under distinct keys, which Hashtable allows.
					string[] obj = new string[177]
					{
						GetResourceString(23828), GetResourceString(23834), GetResourceString(23840), GetResourceString(23846), GetResourceString(23852), GetResourceString(23858), GetResourceString(23864), GetResourceString(23870), GetResourceString(23876), GetResourceString(23890),
						GetResourceString(23914), GetResourceString(23932), GetResourceString(23950), GetResourceString(23976), GetResourceString(23994), GetResourceString(24000), GetResourceString(24006), GetResourceString(24012), GetResourceString(24018), GetResourceString(24024),
						GetResourceString(24044), GetResourceString(24062), GetResourceString(24068), GetResourceString(24074), GetResourceString(24080), GetResourceString(24086), GetResourceString(24092), GetResourceString(24098), GetResourceString(24104), GetResourceString(24110),
						GetResourceString(24116), GetResourceString(24122), GetResourceString(24128), GetResourceString(24134), GetResourceString(24140), GetResourceString(24146), GetResourceString(24152), GetResourceString(24158), GetResourceString(24164), GetResourceString(24170),
						GetResourceString(24176), GetResourceString(24182), GetResourceString(24188), GetResourceString(24194), GetResourceString(24200), GetResourceString(24206), GetResourceString(24212), GetResourceString(24218), GetResourceString(24224), GetResourceString(24230),
						GetResourceString(24236), GetResourceString(24242), GetResourceString(24248), GetResourceString(24254), GetResourceString(24260), GetResourceString(24266), GetResourceString(24272), GetResourceString(24278), GetResourceString(24284), GetResourceString(24290),
						GetResourceString(24296), GetResourceString(24302), GetResourceString(24308), GetResourceString(24314), GetResourceString(24320), GetResourceString(24326), GetResourceString(24332), GetResourceString(24332), GetResourceString(24338), GetResourceString(24344),
						GetResourceString(24350), GetResourceString(24356), GetResourceString(24362), GetResourceString(24368), GetResourceString(24374), GetResourceString(24380), GetResourceString(24386), GetResourceString(24392), GetResourceString(24398), GetResourceString(24404),
						GetResourceString(24410), GetResourceString(24416), GetResourceString(24422), GetResourceString(24428), GetResourceString(24434), GetResourceString(24440), GetResourceString(24446), GetResourceString(24452), GetResourceString(24458), GetResourceString(24464),
						GetResourceString(24470), GetResourceString(24476), GetResourceString(24482), GetResourceString(24488), GetResourceString(24494), GetResourceString(24500), GetResourceString(24506), GetResourceString(24512), GetResourceString(24518), GetResourceString(24524),
						GetResourceString(24530), GetResourceString(24536), GetResourceString(24542), GetResourceString(24548), GetResourceString(24554), GetResourceString(24560), GetResourceString(24566), GetResourceString(24572), GetResourceString(24578), GetResourceString(24584),
						GetResourceString(24590), GetResourceString(24596), GetResourceString(24602), GetResourceString(24608), GetResourceString(24614), GetResourceString(24620), GetResourceString(24626), GetResourceString(24632), GetResourceString(24638), GetResourceString(24644),
						GetResourceString(24650), GetResourceString(24656), GetResourceString(24662), GetResourceString(24668), GetResourceString(24674), GetResourceString(24680), GetResourceString(24686), GetResourceString(24692), GetResourceString(24698), GetResourceString(24704),
						GetResourceString(24710), GetResourceString(24716), GetResourceString(24722), GetResourceString(24728), GetResourceString(24734), GetResourceString(24740), GetResourceString(24746), GetResourceString(24752), GetResourceString(24758), GetResourceString(24764),
						GetResourceString(24770), GetResourceString(24776), GetResourceString(24782), GetResourceString(24788), GetResourceString(24794), GetResourceString(24800), GetResourceString(24806), GetResourceString(24812), GetResourceString(24818), GetResourceString(24824),
						GetResourceString(24824), GetResourceString(24830), GetResourceString(24836), GetResourceString(24842), GetResourceString(24848), GetResourceString(24854), GetResourceString(24860), GetResourceString(24866), GetResourceString(24872), GetResourceString(24878),
						GetResourceString(24884), GetResourceString(24890), GetResourceString(24896), GetResourceString(24902), GetResourceString(24908), GetResourceString(24914), GetResourceString(24920), GetResourceString(24926), GetResourceString(24932), GetResourceString(24938),
						GetResourceString(24944), GetResourceString(24950), GetResourceString(24956), GetResourceString(24962), GetResourceString(24968), GetResourceString(24974), GetResourceString(24980)
					};
					// Each key is the first prefix plus the index, so index 7 gives prefix+"7"
					// mapped to array[7]. Hashtable.Add throws ArgumentException on a repeated
					// key, so the two prefixes must never yield the same key.
					for (int j = 0; j < 105; j++)
					{
						wxFaceTable.Add(GetResourceString(24986) + j.ToString(), array[j]);
					}
					// Same scheme with the second prefix, adding 177 more entries for 282 in
					// total.
					for (int i = 0; i < 177; i++)
					{
						wxFaceTable.Add(GetResourceString(25040) + i.ToString(), obj[i]);
					}
				}
				return wxFaceTable;
			}
		}

		/// <summary>
		/// Each regex match is URL-decoded, tested for marker substrings and stripped to a bare
		/// key, and the raw match text is then replaced in the text by WXFace[key].
		/// </summary>
		public static string ReplaceHtmlToWXFace(string txt)
		{
			try
			{
				if (string.IsNullOrEmpty(txt))
				{
					return "";
				}
				string text = txt;
				// The regex pattern is shared with GetImageAndText, so changing it alters both
				// methods.
				Regex regex = new Regex(GetResourceString(25090), RegexOptions.IgnoreCase);
				MatchCollection matchCollection = regex.Matches(text);
				if (matchCollection.Count > 0)
				{
					foreach (Match item in matchCollection)
					{
						string text2 = item.ToString();
						// Decoding only affects the copy used for tests and key extraction; the
						// replacement below searches for the raw match text.
						text2 = HttpUtility.UrlDecode(text2);
						bool flag = text2.Contains(GetResourceString(25304));
						if (!flag)
						{
							// Matches lacking the first marker are left in the text unchanged.
							continue;
						}
						bool flag2 = text2.Contains(GetResourceString(25354));
						if (flag2)
						{
							// Removing the two resource strings must leave exactly a table key. If
							// it does not, the indexer yields null, ToString throws, and the catch
							// below returns the original input.
							string arg = text2.Replace(GetResourceString(25370), "").Replace(GetResourceString(25470), "");
							text = text.Replace(item.ToString(), WXFace[arg].ToString());
						}
						// This is checked independently of the previous branch, so a match
						// containing both markers goes through both; by then the first Replace has
						// already removed the match text, so the second has no effect.
						bool flag3 = text2.Contains(GetResourceString(25478));
						if (flag3)
						{
							string arg2 = text2.Replace(GetResourceString(25370), "").Replace(GetResourceString(25470), "");
							text = text.Replace(item.ToString(), WXFace[arg2].ToString());
						}
					}
				}
				return text;
			}
			catch (Exception ex)
			{
				// Any failure is logged and the untouched input is returned, so callers never get
				// a partly converted string.
				ErrorLog.AddErrorLog(ex, GetResourceString(25492));
				return txt;
			}
		}

		/// <summary>
		/// Finds which table values occur in the text and replaces each one with a formatted string
		/// built around its key.
		/// </summary>
		public static string ReplaceWXFaceToHtml(string txt, int wxfacesize = 22)
		{
			// Out-of-range sizes fall back to 22: 0 or -3 becomes 22, 30 becomes 22, and 16 stays
			// 16.
			if (wxfacesize <= 0 || wxfacesize > 22)
			{
				wxfacesize = 22;
			}
			if (string.IsNullOrEmpty(txt))
			{
				return "";
			}
			// Matching is done on the HTML-decoded copy, while replacement below runs on the
			// original txt, which is why values are re-encoded before being searched for.
			string decodedText = HttpUtility.HtmlDecode(txt);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// Hashtable enumeration order is unspecified, so the order in which overlapping values
			// get replaced is not fixed.
			IDictionaryEnumerator enumerator = WXFace.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
					bool flag = decodedText.Contains(dictionaryEntry.Value.ToString());
					if (!flag)
					{
						continue;
					}
					bool flag2 = !dictionary.ContainsKey(dictionaryEntry.Value.ToString());
					if (flag2)
					{
						dictionary.Add(dictionaryEntry.Key.ToString(), dictionaryEntry.Value.ToString());
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			foreach (KeyValuePair<string, string> item in dictionary)
			{
				// Format string whose {0} placeholder receives the table key, for example the
				// second prefix followed by 12.
				string text = GetResourceString(25534);
				string text2 = item.Value;
				// One value is searched for as is; every other value is HTML-encoded and then
				// given one more substitution, so it matches how it appears in the still-encoded
				// input.
				bool flag3 = item.Value != GetResourceString(22396);
				if (flag3)
				{
					text2 = HttpUtility.HtmlEncode(item.Value).Replace(GetResourceString(25644), GetResourceString(25658));
				}
				txt = txt.Replace(text2, string.Format(text, item.Key));
			}
			return txt;
		}

		/// <summary>
		/// Collapses table values into one marker string, then lets a few keyword checks on the
		/// result override the whole text with a fixed string.
		/// </summary>
		public static string ReplaceFaceMark(string txt)
		{
			if (string.IsNullOrEmpty(txt))
			{
				return "";
			}
			// Becomes true once a table value itself contains the marker; from then on the early
			// exit below is disabled, since finding the marker no longer proves that a value was
			// replaced.
			bool flag = false;
			IDictionaryEnumerator enumerator = WXFace.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
					bool flag2 = dictionaryEntry.Value.ToString().Contains(GetResourceString(25674));
					if (flag2)
					{
						flag = true;
					}
					// The replacement happens before the check, so a hit on the current value is
					// what makes the text contain the marker.
					txt = txt.Replace(dictionaryEntry.Value.ToString(), GetResourceString(25674));
					bool flag3 = !flag && txt.Contains(GetResourceString(25674));
					if (flag3)
					{
						// While no value has contained the marker, the first hit reduces the whole
						// text to just the marker and stops the loop. Input that already contains
						// the marker triggers this on the first pass.
						txt = GetResourceString(25674);
						break;
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// The lowercase copy is taken after the loop, so the checks below see the replaced or
			// collapsed text; they run in order, and a later match overwrites the result of an
			// earlier one.
			string text = txt.ToLower();
			if (text.Contains(GetResourceString(25690)) && text.Contains(GetResourceString(25708)))
			{
				txt = GetResourceString(25720);
			}
			if (text.Contains(GetResourceString(25690)) && (text.Contains(GetResourceString(20396)) || text.Contains(GetResourceString(20408))))
			{
				txt = GetResourceString(25736);
			}
			// This check runs last, so when it matches it wins over both earlier ones.
			if (text.ToLower().Contains(GetResourceString(25752)))
			{
				txt = GetResourceString(25772);
			}
			return txt;
		}

		/// <summary>
		/// Builds a JSON array of objects, each with two properties: a tag taken from a few
		/// resource strings and the segment content, covering plain runs of text and one object per
		/// regex match.
		/// </summary>
		public static string GetImageAndText(string txt)
		{
			JArray jArray = new JArray();
			string text;
			bool flag = string.IsNullOrEmpty(txt);
			// Null or empty input still yields a one-element array holding txt itself as content.
			if (flag)
			{
				JObject jObject = new JObject();
				jObject.Add(GetResourceString(25788), (JToken)GetResourceString(1080));
				jObject.Add(GetResourceString(10716), (JToken)txt);
				jArray.Add(jObject);
				text = jArray.ToString();
			}
			else
			{
				Dictionary<string, JObject> dictionary = new Dictionary<string, JObject>();
				string input = txt;
				Regex regex = new Regex(GetResourceString(25090), RegexOptions.IgnoreCase);
				MatchCollection matchCollection = regex.Matches(input);
				bool flag2 = matchCollection.Count == 0;
				if (flag2)
				{
					JObject jObject3 = new JObject();
					jObject3.Add(GetResourceString(25788), (JToken)GetResourceString(1080));
					// Without matches, the whole text becomes one plain segment after three
					// substitutions, the same three that are applied to every plain segment below.
					jObject3.Add(GetResourceString(10716), (JToken)txt.Replace(GetResourceString(25802), GetResourceString(17636)).Replace(GetResourceString(25816), GetResourceString(17636)).Replace(GetResourceString(25828), ""));
					jArray.Add(jObject3);
					text = jArray.ToString();
				}
				else
				{
					foreach (Match item in matchCollection)
					{
						JObject jObject2 = new JObject();
						string text2 = item.ToString();
						text2 = HttpUtility.UrlDecode(text2);
						// Matches containing this marker keep the part before a second marker,
						// minus two more substrings, trimmed. Remove throws
						// ArgumentOutOfRangeException when that marker is absent because IndexOf
						// returns -1, and nothing in this method catches it.
						bool flag3 = text2.Contains(GetResourceString(25844));
						if (flag3)
						{
							jObject2.Add(GetResourceString(25788), (JToken)GetResourceString(25896));
							jObject2.Add(GetResourceString(10716), (JToken)text2.Remove(text2.IndexOf(GetResourceString(25916))).Replace(GetResourceString(25946), "").Replace(GetResourceString(18422), "").Trim());
						}
						else
						{
							jObject2.Add(GetResourceString(25788), (JToken)GetResourceString(25968));
							// Other matches keep the span between two markers: everything from the
							// first marker onward is cut, then everything before the second
							// marker, then the second marker itself is removed.
							text2 = text2.Remove(text2.IndexOf(GetResourceString(25988))).Replace(GetResourceString(18422), "");
							text2 = text2.Remove(0, text2.IndexOf(GetResourceString(25916)));
							jObject2.Add(GetResourceString(10716), (JToken)text2.Replace(GetResourceString(25916), ""));
						}
						// Each match gets a GUID placeholder so its position survives while the
						// other matches are processed.
						string key = Guid.NewGuid().ToString(GetResourceString(26004));
						dictionary.Add(key, jObject2);
						// IndexOf finds the first remaining occurrence, and earlier occurrences
						// have already become GUIDs, so two identical matches get separate
						// placeholders: "A x A" becomes "G1 x G2".
						int index = input.IndexOf(item.ToString());
						if (index >= 0)
						{
							input = input.Remove(index, item.ToString().Length).Insert(index, key);
						}
					}
					// Placeholders are inserted left to right; segments come out in text order
					// only while the dictionary enumerates in that same insertion order.
					foreach (KeyValuePair<string, JObject> item2 in dictionary)
					{
						// The prefix before the placeholder is the plain text since the previous
						// match, and removing prefix plus key moves the next placeholder forward.
						// For "hi G1 ok G2 end" this gives "hi ", obj1, " ok ", obj2, then " end"
						// below.
						string text3 = input.Substring(0, input.IndexOf(item2.Key));
						bool flag4 = text3.Length > 0;
						if (flag4)
						{
							JObject jObject4 = new JObject();
							jObject4.Add(GetResourceString(25788), (JToken)GetResourceString(1080));
							jObject4.Add(GetResourceString(10716), (JToken)text3.Replace(GetResourceString(25802), GetResourceString(17636)).Replace(GetResourceString(25816), GetResourceString(17636)).Replace(GetResourceString(25828), ""));
							jArray.Add(jObject4);
						}
						jArray.Add(item2.Value);
						input = input.Replace(text3 + item2.Key, "");
					}
					// Any text left after the last placeholder becomes a final plain segment.
					bool flag5 = input.Length > 0;
					if (flag5)
					{
						JObject jObject5 = new JObject();
						jObject5.Add(GetResourceString(25788), (JToken)GetResourceString(1080));
						jObject5.Add(GetResourceString(10716), (JToken)input.Replace(GetResourceString(25802), GetResourceString(17636)).Replace(GetResourceString(25816), GetResourceString(17636)).Replace(GetResourceString(25828), ""));
						jArray.Add(jObject5);
					}
					text = jArray.ToString();
				}
			}
			return text;
		}

		/// <summary>
		/// Looks up a literal by numeric id through StringResources.iJpI4wKokP and casts it to
		/// string; every literal in this class is read this way.
		/// </summary>
		internal static string GetResourceString(int id)
		{
			return (string)StringResources.iJpI4wKokP(id);
		}
	}
}

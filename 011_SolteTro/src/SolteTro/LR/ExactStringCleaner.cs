/*
 * Cleans text for display in a grid cell by running it through a fixed pipeline: Unicode
 * composition (form C), removal of misplaced combining marks, removal of control, format,
 * private-use, unassigned and (by default) surrogate characters, and replacement of Unicode space
 * variants with a plain space. Each stage is skipped once the text becomes empty, and each stage
 * returns its input unchanged if it throws. The two static settings are set once in the static
 * constructor and steer the mark and surrogate stages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SolteTro.LR
{
	public class ExactStringCleaner
	{
		/// <summary>
		/// Chooses what to drop when a thin space (U+2009) is directly followed by a combining
		/// mark; null or an unrecognized value drops only the mark.
		/// </summary>
		private static string removalMode;

		/// <summary>
		/// When false, lone UTF-16 surrogate halves are dropped, so characters outside the Basic
		/// Multilingual Plane, such as emoji, disappear entirely.
		/// </summary>
		private static bool keepSurrogates;

		/// <summary>
		/// Null or empty input returns string.Empty. If any stage throws, the text as it stood
		/// after the last finished stage is returned.
		/// </summary>
		public static string CleanForC1FlexGrid(string input)
		{
			string text = string.Empty;
			if (IsEmptyText(input))
			{
				return text;
			}
			try
			{
				text = input;
				if (!IsEmptyText(text))
				{
					// Composition runs first so a base letter plus its combining mark becomes one
					// character. For example, "e" + U+0301 becomes "é" and is no longer seen as a
					// stray mark.
					text = (string)NormalizeText(text, NormalizationForm.FormC);
				}
				if (!IsEmptyText(text))
				{
					// Must run before space normalization, because that stage turns U+2009 into '
					// ' and the thin-space rule could then never match.
					text = (string)TrimMarkEdgesObject(text);
				}
				if (!IsEmptyText(text))
				{
					text = (string)RemoveFormatCharactersObject(text);
				}
				if (!IsEmptyText(text))
				{
					text = (string)NormalizeSpaceCharactersObject(text);
				}
			}
			catch
			{
			}
			return text;
		}

		private static string TrimMarkEdges(object a)
		{
			try
			{
				if (IsEmptyText(a))
				{
					return (string)a;
				}
				List<char> list = new List<char>((IEnumerable<char>)ToCharBuffer(a));
				bool changed;
				// After every single removal the scan restarts from index 0 and repeats until a
				// full pass changes nothing.
				do
				{
					changed = false;
					int index = 0;
					while (index < GetCharCount(list))
					{
						// This is false only when a thin space is at index and another character
						// follows it that is a combining mark.
						bool regular = index >= GetCharCount(list) - 1 || list[index] != '\u2009' || !IsMarkChar(list[index + 1]);
						if (!regular)
						{
							// The static constructor sets this from the same key the both-removal
							// branch compares against.
							string mode = removalMode;
							if ((object)mode == null)
							{
								RemoveCharAt(list, index + 1);
							}
							else if (AreStringsEqual(mode, LookupString(10860)))
							{
								RemoveCharAt(list, index);
							}
							else if (AreStringsEqual(mode, LookupString(38702)))
							{
								RemoveCharAt(list, index + 1);
							}
							else if (AreStringsEqual(mode, LookupString(38820)))
							{
								// The later index is removed first so that index still points at
								// the thin space.
								RemoveCharAt(list, index + 1);
								RemoveCharAt(list, index);
							}
							else
							{
								RemoveCharAt(list, index + 1);
							}
							changed = true;
							break;
						}
						// A mark is kept only if the nearest preceding non-mark is a base
						// character. Marks at the start, or after a space or control character,
						// are removed. For example, U+0301 + "a" becomes "a".
						if (IsMarkChar(list[index]))
						{
							bool hasBase = false;
							for (int back = index - 1; back >= 0; back--)
							{
								if (IsMarkChar(list[back]))
								{
									continue;
								}
								if (IsBaseChar(list[back]))
								{
									hasBase = true;
								}
								break;
							}
							if (!hasBase)
							{
								RemoveCharAt(list, index);
								changed = true;
								break;
							}
						}
						index++;
					}
				}
				while (changed && GetCharCount(list) > 0);
				return new string((char[])ToCharArrayCopy(list));
			}
			catch
			{
			}
			return (string)a;
		}

		private static string RemoveFormatCharacters(object a)
		{
			try
			{
				if (IsEmptyText(a))
				{
					return (string)a;
				}
				StringBuilder stringBuilder = new StringBuilder();
				string text = (string)a;
				for (int index = 0; index < GetTextLength(text); index++)
				{
					char c = GetCharAt(text, index);
					// Control covers tab, CR and LF, so line breaks are removed, not turned into
					// spaces.
					switch (GetCategory(c))
					{
					case UnicodeCategory.Control:
					case UnicodeCategory.Format:
					case UnicodeCategory.PrivateUse:
					case UnicodeCategory.OtherNotAssigned:
						break;
					case UnicodeCategory.Surrogate:
						if (keepSurrogates)
						{
							AppendChar(stringBuilder, c);
						}
						break;
					default:
						AppendChar(stringBuilder, c);
						break;
					}
				}
				return stringBuilder.ToString();
			}
			catch
			{
				return (string)a;
			}
		}

		private static string NormalizeSpaceCharacters(object a)
		{
			try
			{
				if (IsEmptyText(a))
				{
					return (string)a;
				}
				StringBuilder stringBuilder = new StringBuilder();
				string text = (string)a;
				for (int index = 0; index < GetTextLength(text); index++)
				{
					char c = GetCharAt(text, index);
					// The listed separators all become U+0020; ordinary spaces and all other
					// characters pass through unchanged.
					switch (c)
					{
					case '\u00A0':
					case '\u1680':
					case '\u180E':
					case '\u2000':
					case '\u2001':
					case '\u2002':
					case '\u2003':
					case '\u2004':
					case '\u2005':
					case '\u2006':
					case '\u2007':
					case '\u2008':
					case '\u2009':
					case '\u200A':
					case '\u202F':
					case '\u205F':
					case '\u3000':
						AppendChar(stringBuilder, ' ');
						break;
					default:
						AppendChar(stringBuilder, c);
						break;
					}
				}
				return stringBuilder.ToString();
			}
			catch
			{
				return (string)a;
			}
		}

		private static bool IsCombiningMark(char a)
		{
			try
			{
				UnicodeCategory unicodeCategory = GetCategory(a);
				return unicodeCategory == UnicodeCategory.NonSpacingMark
					|| unicodeCategory == UnicodeCategory.SpacingCombiningMark
					|| unicodeCategory == UnicodeCategory.EnclosingMark;
			}
			catch
			{
			}
			return false;
		}

		private static bool IsBaseCharacter(char a)
		{
			try
			{
				switch (GetCategory(a))
				{
				case UnicodeCategory.UppercaseLetter:
				case UnicodeCategory.LowercaseLetter:
				case UnicodeCategory.TitlecaseLetter:
				case UnicodeCategory.ModifierLetter:
				case UnicodeCategory.OtherLetter:
				case UnicodeCategory.DecimalDigitNumber:
				case UnicodeCategory.LetterNumber:
				case UnicodeCategory.OtherNumber:
				case UnicodeCategory.OpenPunctuation:
				case UnicodeCategory.ClosePunctuation:
				case UnicodeCategory.OtherPunctuation:
				case UnicodeCategory.MathSymbol:
				case UnicodeCategory.CurrencySymbol:
				case UnicodeCategory.ModifierSymbol:
				case UnicodeCategory.OtherSymbol:
					return true;
				default:
					return false;
				}
			}
			catch
			{
			}
			// If the category lookup throws, the character is treated as a base, so the following
			// marks are kept.
			return true;
		}

		public ExactStringCleaner()
		{
		}

		/// <summary>
		/// Runs once before first use. It fixes the defaults: the mode taken from the string table,
		/// and surrogates dropped.
		/// </summary>
		static ExactStringCleaner()
		{
			removalMode = (string)LookupString(38820);
			keepSurrogates = false;
		}

		internal static bool IsEmptyText(object a)
		{
			// The argument must be a string or null; any other type throws on the cast.
			return string.IsNullOrEmpty((string)a);
		}

		internal static object NormalizeText(object a, NormalizationForm b)
		{
			return ((string)a).Normalize(b);
		}

		internal static object TrimMarkEdgesObject(object a)
		{
			return TrimMarkEdges(a);
		}

		internal static object RemoveFormatCharactersObject(object a)
		{
			return RemoveFormatCharacters(a);
		}

		internal static object NormalizeSpaceCharactersObject(object a)
		{
			return NormalizeSpaceCharacters(a);
		}

		internal static object ToCharBuffer(object a)
		{
			return ((string)a).ToCharArray();
		}

		internal static int GetCharCount(object a)
		{
			return ((List<char>)a).Count;
		}

		internal static bool IsMarkChar(char a)
		{
			return IsCombiningMark(a);
		}

		internal static object LookupString(int a)
		{
			return Resources2.StringTable.tT7Og0ed8MU(a);
		}

		internal static bool AreStringsEqual(object a, object b)
		{
			return (string)a == (string)b;
		}

		internal static void RemoveCharAt(object a, int b)
		{
			((List<char>)a).RemoveAt(b);
		}

		internal static bool IsBaseChar(char a)
		{
			return IsBaseCharacter(a);
		}

		internal static object ToCharArrayCopy(object a)
		{
			return ((List<char>)a).ToArray();
		}

		internal static char GetCharAt(object a, int b)
		{
			return ((string)a)[b];
		}

		internal static UnicodeCategory GetCategory(char a)
		{
			return char.GetUnicodeCategory(a);
		}

		internal static object AppendChar(object a, char b)
		{
			return ((StringBuilder)a).Append(b);
		}

		internal static int GetTextLength(object a)
		{
			return ((string)a).Length;
		}
	}
}

/*
 * Opens a URL by trying a fixed series of browser launch attempts. It also rewrites phone numbers
 * found in chat text or visitor names, using either a tagged replacement or a fixed one, chosen by
 * a configuration flag. OpenBrowser and OpenNewIEUrl fall back to OpenUrlWithDefault,
 * OpenUrlWithShell and OnOpenUrlFailed from this partial class. The two phone methods share the
 * GetConfig, GetPhoneSetting and IsTrue check, and they log exceptions through WriteLog instead of
 * throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace HistoryRecord.Common
{
	/// <summary>
	/// 浏览器、URL等公共工具类
	/// </summary>
	public static partial class PublicClass
	{
		/// <summary>
		/// 依次尝试本机可用的浏览器打开指定URL
		/// </summary>
		/// <param name="sUrl">要打开的URL</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool OpenBrowser(string sUrl)
		{
			// Each candidate sits in its own try block, so an exception only skips that candidate.
			// The first Process.Start that does not throw returns true.
			bool result = false;
			try
			{
				// The Personal folder path with one substring removed; the file checks below
				// append fixed suffixes to it.
				string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Replace(DecryptString(50624), "");
				try
				{
					string regKeyValue = Registry.GetValue(DecryptString(50648), null, null) as string;
					if (regKeyValue != null)
					{
						// Splitting on double quotes and taking the second piece pulls a quoted
						// path out of a command line: "C:\x\a.exe" -n splits into "", C:\x\a.exe
						// and " -n". With fewer than two pieces the working directory becomes
						// null.
						string[] parts = regKeyValue.Split(new char[] { '"' });
						regKeyValue = parts.Length >= 2 ? parts[1] : null;
						var pathInfo = new ProcessStartInfo();
						pathInfo.FileName = DecryptString(50746);
						pathInfo.Arguments = sUrl;
						pathInfo.WorkingDirectory = regKeyValue;
						Process.Start(pathInfo);
						result = true;
						return result;
					}
					// Reached only when the registry value is missing or is not a string.
					if (File.Exists(baseDir + DecryptString(50770)))
					{
						Process.Start(DecryptString(50746), sUrl);
						result = true;
						return result;
					}
				}
				catch
				{
				}

				try
				{
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DecryptString(50876), false))
					{
						if (key != null)
						{
							// The empty name addresses the key's default value, and only a
							// string-typed value continues. If GetValueKind throws, the catch
							// moves on to the next candidate.
							string valueName = string.Empty;
							key.GetValue(valueName);
							if (key.GetValueKind(valueName) == RegistryValueKind.String)
							{
								Process.Start(DecryptString(51006), sUrl);
								result = true;
								return result;
							}
						}
					}
				}
				catch
				{
				}

				try
				{
					if (File.Exists(baseDir + DecryptString(51032)))
					{
						Process.Start(DecryptString(51164), sUrl);
						result = true;
						return result;
					}
				}
				catch
				{
				}

				try
				{
					if (File.Exists(baseDir + DecryptString(51200)))
					{
						Process.Start(DecryptString(51318), sUrl);
						result = true;
						return result;
					}
				}
				catch
				{
				}

				try
				{
					// Unlike the earlier checks, the file that was tested is also the program that
					// is started.
					if (File.Exists(baseDir + DecryptString(51348)))
					{
						Process.Start(baseDir + DecryptString(51348), sUrl);
						result = true;
						return result;
					}
				}
				catch
				{
				}

				try
				{
					if (File.Exists(baseDir + DecryptString(51442)))
					{
						Process.Start(baseDir + DecryptString(51442), sUrl);
						result = true;
						return result;
					}
				}
				catch
				{
				}

				try
				{
					if (File.Exists(baseDir + DecryptString(51538)))
					{
						Process.Start(baseDir + DecryptString(51538), sUrl);
						result = true;
						return result;
					}
				}
				catch
				{
				}

				try
				{
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DecryptString(51606), false))
					{
						if (key != null)
						{
							// Within this key, two absolute paths are tested in order, and the
							// first one that exists is launched.
							if (File.Exists(DecryptString(51740)))
							{
								Process.Start(DecryptString(51740), sUrl);
								result = true;
								return result;
							}
							if (File.Exists(DecryptString(51852)))
							{
								Process.Start(DecryptString(51852), sUrl);
								result = true;
								return result;
							}
						}
					}
				}
				catch
				{
				}

				// This is the last resort. A URL containing a given substring has it replaced and
				// is passed to a fixed program; any other URL goes to the default handler. If
				// either launch throws, OnOpenUrlFailed is called.
				try
				{
					if (sUrl.Contains(DecryptString(51952)))
					{
						sUrl = sUrl.Replace(DecryptString(51952), DecryptString(51964));
						Process.Start(DecryptString(51976), sUrl);
					}
					else
					{
						OpenUrlWithDefault(sUrl);
					}
				}
				catch
				{
					OnOpenUrlFailed(sUrl);
				}
				// Getting here means no earlier candidate returned, so false is returned even when
				// this final launch started.
				result = false;
			}
			catch (Exception ex)
			{
				// Exceptions outside the inner try blocks, such as from GetFolderPath, are logged,
				// and false is returned.
				WriteLog(DecryptString(1462), ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A marker substring sets the order: with it, the fixed program is tried before the shell
		/// open; without it, the order is reversed. The result is true if either launch does not
		/// throw; if both throw, OnOpenUrlFailed runs and false is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool OpenNewIEUrl(string url)
		{
			bool result = false;
			bool useIE = url.IndexOf(DecryptString(52004)) != -1;
			if (useIE)
			{
				try
				{
					Process.Start(DecryptString(51976), url);
					result = true;
				}
				catch
				{
					try
					{
						OpenUrlWithShell(url);
						result = true;
					}
					catch
					{
						OnOpenUrlFailed(url);
					}
				}
			}
			else
			{
				try
				{
					OpenUrlWithShell(url);
					result = true;
				}
				catch
				{
					try
					{
						Process.Start(DecryptString(51976), url);
						result = true;
					}
					catch
					{
						OnOpenUrlFailed(url);
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HidePhoneNumberForChatContent(string num_text, DateTime vend_time, string sid)
		{
			try
			{
				if (num_text.Contains(DecryptString(52016)) && num_text.Contains(DecryptString(52044)))
				{
					return DecryptString(52064);
				}
				string phone = string.Empty;
				Regex regex = new Regex(DecryptString(52326));
				MatchCollection matches = regex.Matches(num_text);
				if (matches.Count > 0)
				{
					// Only the first match feeds the replacement. For a match longer than 50
					// characters, phone is the 36 characters starting 12 past a marker: a marker
					// at index 5 gives Substring(17, 36). Shorter matches leave phone empty.
					string matchText = matches[0].Value;
					if (matchText.Length > 50)
					{
						matchText = matchText.Substring(matchText.IndexOf(DecryptString(52452)) + 12, 36);
						phone = matchText;
					}
					// A fresh key is made on each call and appears twice in the replacement, so
					// both parts carry the same value.
					string key = DecryptString(52480) + Guid.NewGuid().ToString(DecryptString(52496));
					DateTime endTime = Convert.ToDateTime(vend_time);
					// The end time is embedded as its decimal Ticks count; one second after
					// DateTime.MinValue gives 10000000.
					long ticks = endTime.Ticks;
					string ticksText = ticks.ToString();
					string replacement = string.Empty;
					if (IsTrue(GetPhoneSetting(GetConfig())))
					{
						replacement = string.Concat(new string[]
						{
							DecryptString(52502), phone, DecryptString(28326), ticksText, DecryptString(28326), key,
							DecryptString(52564), sid, DecryptString(52588), key, DecryptString(52610)
						});
					}
					else
					{
						replacement = DecryptString(52706);
					}
					// Every match gets the same replacement, so a second number in the text takes
					// the first number's phone value. If an exception occurs, num_text is returned
					// unchanged.
					num_text = Regex.Replace(num_text, DecryptString(52326), replacement);
				}
			}
			catch (Exception ex)
			{
				WriteLog(DecryptString(52740), ex);
			}
			return num_text;
		}

		/// <summary>
		/// Follows the chat version but uses its own pattern and has no marker short-circuit. Here
		/// phone is the first match with two substrings removed. An unparsable vend_time makes
		/// Convert.ToDateTime throw; the exception is logged and num_text is returned unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HidePhoneNumberForVisitorName(string num_text, string vend_time, string sid)
		{
			try
			{
				Regex regex = new Regex(DecryptString(52802));
				MatchCollection matches = regex.Matches(num_text);
				if (matches.Count > 0)
				{
					string phone = matches[0].Value.Replace(DecryptString(17338), "").Replace(DecryptString(25770), "");
					string key = DecryptString(52480) + Guid.NewGuid().ToString(DecryptString(52496));
					DateTime endTime = Convert.ToDateTime(vend_time);
					long ticks = endTime.Ticks;
					string replacement = string.Empty;
					if (IsTrue(GetPhoneSetting(GetConfig())))
					{
						replacement = string.Concat(new string[]
						{
							DecryptString(52502), phone, DecryptString(28326), ticks.ToString(), DecryptString(28326), key,
							DecryptString(52840), sid, DecryptString(52588), key, DecryptString(52610)
						});
					}
					else
					{
						replacement = DecryptString(52706);
					}
					num_text = Regex.Replace(num_text, DecryptString(52802), replacement);
				}
			}
			catch (Exception ex)
			{
				WriteLog(DecryptString(52870), ex);
			}
			return num_text;
		}
	}
}

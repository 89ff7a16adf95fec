/*
 * Sets process-wide TLS protocol flags and a certificate check, rewrites matched fragments of text
 * for some operators, keeps a small JSON report file in step with a settings flag, builds a
 * data-file path, and makes sure a row's per-channel count list has an entry for its channel.
 * EnableSecurityProtocols should run before any outgoing connection that relies on those settings.
 * SubmitReport and SendOrQueueReport share the report flag in settings and the two paths from
 * GetReportFilePath, and both write the same four-property JSON record. Each method catches its
 * own exceptions and returns a fallback result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace BrowserLaunch
{
	internal partial class AppHelper
	{
		/// <summary>
		/// Built from its number so the flag can be OR-ed with the named enum members below.
		/// </summary>
		private const SecurityProtocolType Tls13 = (SecurityProtocolType)12288;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EnableSecurityProtocols()
		{
			if (FlagFive)
			{
				bool Result = false;
				if (!Result)
				{
					try
					{
						// Each attempt ORs onto the current flags, so protocols already enabled
						// stay enabled. If one attempt throws, the next attempt retries with the
						// newest protocol dropped. The first one that succeeds sets Result, and
						// every later attempt is skipped.
						AppHelper.SetSecurityProtocol(AppHelper.GetSecurityProtocol() | Tls13 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls | SecurityProtocolType.Ssl3);
						Result = true;
					}
					catch
					{
					}
				}
				if (!Convert.ToBoolean(Result))
				{
					try
					{
						AppHelper.SetSecurityProtocol(AppHelper.GetSecurityProtocol() | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls | SecurityProtocolType.Ssl3);
						Result = true;
					}
					catch
					{
					}
				}
				if (!Convert.ToBoolean(Result))
				{
					try
					{
						AppHelper.SetSecurityProtocol(AppHelper.GetSecurityProtocol() | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls | SecurityProtocolType.Ssl3);
						Result = true;
					}
					catch
					{
					}
				}
				if (!Convert.ToBoolean(Result))
				{
					try
					{
						AppHelper.SetSecurityProtocol(AppHelper.GetSecurityProtocol() | SecurityProtocolType.Tls | SecurityProtocolType.Ssl3);
						Result = true;
					}
					catch
					{
					}
				}
			}
			try
			{
				// The block runs only when CertificateSetupDone is already true. The callback is
				// created on the first such call and the same delegate is handed over again on
				// later calls.
				bool Result = !AppHelper.CertificateSetupDone;
				if (!Result)
				{
					if (AppHelper.CertificateValidationCallback == null)
					{
						AppHelper.CertificateValidationCallback = new RemoteCertificateValidationCallback(AppHelper.ValidateServerCertificate);
					}
					AppHelper.SetCertificateValidation(AppHelper.CertificateValidationCallback);
					AppHelper.SetNetworkOption(false);
				}
			}
			catch
			{
			}
		}

		private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Accepts a server certificate only when the TLS stack reports no policy errors at
			// all. Any name mismatch, chain problem or missing certificate rejects the connection.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SanitizeText(object a)
		{
			string Result = string.Empty;
			try
			{
				// A null input becomes empty text. A non-string input throws here and goes to the
				// catch below.
				Result = (string)a;
				if (Result == null)
				{
					Result = string.Empty;
				}
				// The rewrite happens only when five things hold: the text is non-empty, the
				// marker in public data is non-empty, the normalized text contains the normalized
				// marker, the current user is not a customer, and the k54 operator right is zero.
				// Otherwise the text is returned unchanged.
				if (!AppHelper.IsTextEmpty(Result) && !AppHelper.IsTextEmpty(SolteTro.LR.PublicData.BaiduLingYinCallBackUrlNameFlagForHistory) && AppHelper.TextContains(AppHelper.NormalizeText(Result), AppHelper.NormalizeText(SolteTro.LR.PublicData.BaiduLingYinCallBackUrlNameFlagForHistory)) && !AppHelper.IsCustomer(AppHelper.GetPublicData()) && AppHelper.GetOperatorRight(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k54) == 0L)
				{
					MatchCollection matchCollection = (MatchCollection)AppHelper.FindMatches(AppHelper.ExtraValue, Result);
					if (matchCollection != null && matchCollection.Count > 0)
					{
						for (int i = 0; i < matchCollection.Count; i++)
						{
							try
							{
								// Group 0 is the whole match. The match is rewritten
								// case-insensitively, and then every copy of it in Result is
								// replaced with the rewritten form.
								string value = (string)AppHelper.GetGroupValue(AppHelper.GetGroupAt(AppHelper.GetMatchGroups(matchCollection[i]), 0));
								if (!AppHelper.IsTextEmpty(value))
								{
									string str = (string)AppHelper.RegexReplace(value, AppHelper.ResolveString(359722), AppHelper.ResolveString(359748), RegexOptions.IgnoreCase);
									// A failure on one match is swallowed, so the remaining
									// matches are still processed.
									Result = (string)AppHelper.ReplaceText(Result, value, str);
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			catch
			{
				Result = (string)a;
			}
			return Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SubmitReport()
		{
			bool Result = false;
			try
			{
				// When the flag in settings is false, the result is whether the file at the
				// false-argument path exists. When the flag is true, the result stays true.
				Result = AppHelper.GetReportFlag(AppHelper.GetSettings());
				if (!Result)
				{
					string text = (string)AppHelper.GetReportFilePath(false);
					if (!AppHelper.IsTextEmpty(text))
					{
						Result = AppHelper.FileExists(text);
					}
				}
				else
				{
					bool flag = false;
					string text = (string)AppHelper.GetReportFilePath(false);
					if (!AppHelper.IsTextEmpty(text))
					{
						flag = AppHelper.FileExists(text);
					}
					// The record is written only when no file exists at the false-argument path.
					// The write goes to the true-argument path, after its directory is created if
					// needed.
					if (!flag)
					{
						string text2 = (string)AppHelper.GetReportFilePath(true);
						if (!AppHelper.IsTextEmpty(text2))
						{
							string text3 = (string)AppHelper.GetDirectoryName(text2);
							if (!AppHelper.DirectoryExists(text3))
							{
								try
								{
									AppHelper.CreateDirectory(text3);
								}
								catch
								{
								}
							}
							if (AppHelper.DirectoryExists(text3))
							{
								try
								{
									DateTime dateTime = AppHelper.GetNow();
									JObject jObject = new JObject();
									// The record has four properties: the normalized machine key,
									// the current time as formatted text, the same time in ticks,
									// and the flag.
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(225950), AppHelper.ToJsonString(AppHelper.NormalizeText(AppHelper.GetMachineKey())));
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(359820), AppHelper.ToJsonString(dateTime.ToString((string)AppHelper.ResolveString(32124))));
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(359838), AppHelper.ToJsonLong(dateTime.Ticks));
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(359864), AppHelper.ToJsonBool(Result));
									string content = (string)AppHelper.SerializeJson(jObject, Newtonsoft.Json.Formatting.None);
									AppHelper.WriteTextFile(text2, content);
								}
								catch
								{
								}
							}
						}
					}
				}
			}
			catch
			{
				// Any unexpected failure reports false rather than the flag.
				Result = false;
			}
			return Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SendOrQueueReport(bool a)
		{
			bool Result = false;
			try
			{
				try
				{
					// The flag is stored and saved first, and a failure there does not stop the
					// file step.
					AppHelper.SetReportFlag(AppHelper.GetSettings(), a);
					AppHelper.SaveSettings(AppHelper.GetSettings());
				}
				catch
				{
				}
				try
				{
					// A true flag writes a fresh record at the true-argument path. A false flag
					// deletes any file at the false-argument path.
					if (a)
					{
						string text = (string)AppHelper.GetReportFilePath(true);
						if (!AppHelper.IsTextEmpty(text))
						{
							string text2 = (string)AppHelper.GetDirectoryName(text);
							if (!AppHelper.DirectoryExists(text2))
							{
								try
								{
									AppHelper.CreateDirectory(text2);
								}
								catch
								{
								}
							}
							if (AppHelper.DirectoryExists(text2))
							{
								try
								{
									DateTime dateTime = AppHelper.GetNow();
									JObject jObject = new JObject();
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(225950), AppHelper.ToJsonString(AppHelper.NormalizeText(AppHelper.GetMachineKey())));
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(359820), AppHelper.ToJsonString(dateTime.ToString((string)AppHelper.ResolveString(32124))));
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(359838), AppHelper.ToJsonLong(dateTime.Ticks));
									AppHelper.AddJsonProperty(jObject, AppHelper.ResolveString(359864), AppHelper.ToJsonBool(a));
									string content = (string)AppHelper.SerializeJson(jObject, Newtonsoft.Json.Formatting.None);
									AppHelper.WriteTextFile(text, content);
								}
								catch
								{
								}
							}
						}
					}
					else
					{
						bool flag = false;
						string text = (string)AppHelper.GetReportFilePath(false);
						if (!AppHelper.IsTextEmpty(text))
						{
							flag = AppHelper.FileExists(text);
						}
						if (flag)
						{
							try
							{
								AppHelper.DeleteFile(text);
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
				// Every step above catches its own errors, so the method returns true even when
				// saving, writing or deleting failed.
				Result = true;
			}
			catch
			{
				Result = false;
			}
			return Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadStoredValue(bool a)
		{
			string Result = default(string);
			try
			{
				// The method does not read a file. It returns the data directory joined with a
				// fixed file name, and it creates that directory first only when the argument is
				// true.
				string text = (string)AppHelper.GetDataDirectory();
				try
				{
					if (a && !AppHelper.DirectoryExists(text))
					{
						AppHelper.CreateDirectory(text);
					}
				}
				catch
				{
				}
				Result = (string)AppHelper.CombinePath(text, AppHelper.ResolveString(359896));
			}
			catch
			{
				// If building the path fails, the caller gets empty text rather than null.
				Result = string.Empty;
			}
			return Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MergeVisitorCounts(object a)
		{
			bool Result = false;
			try
			{
				// A null row, or a row with an empty channel id, leaves the row untouched and
				// returns false.
				if (a != null)
				{
					ChannelSidFilterOne channelFilter = new ChannelSidFilterOne();
					channelFilter.strQuDaoSid = (string)AppHelper.ToText(AppHelper.GetRowValue(a, AppHelper.ResolveString(64366)));
					if (!AppHelper.IsTextEmpty(channelFilter.strQuDaoSid))
					{
						SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem modelQuDaoSidVisitorMsgCountItem = null;
						string text = (string)AppHelper.ToText(AppHelper.GetRowValue(a, AppHelper.ResolveString(359940)));
						List<SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem> list = null;
						if (!AppHelper.IsTextEmpty(text))
						{
							// Empty stored text gives a new empty list. Malformed JSON throws, and
							// the method then returns false.
							list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem>>(text);
						}
						if (list == null)
						{
							list = new List<SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem>();
						}
						bool flag = false;
						if (list != null && AppHelper.GetItemCount(list) > 0)
						{
							// Find returns the first item that MatchesChannel accepts for this
							// channel id. A found item with an empty id counts as missing, so a
							// new entry is still added.
							modelQuDaoSidVisitorMsgCountItem = list.Find(channelFilter.MatchesChannel);
							if (modelQuDaoSidVisitorMsgCountItem != null && !AppHelper.IsTextEmpty(AppHelper.GetQuDaoSid(modelQuDaoSidVisitorMsgCountItem)))
							{
								flag = true;
							}
						}
						// An existing entry is kept as it is, with no count change. Only a missing
						// channel gets a new entry with count 0. For example, the stored list
						// [{A,3}] with channel B becomes [{A,3},{B,0}].
						if (!flag)
						{
							modelQuDaoSidVisitorMsgCountItem = new SolteTro.LR.Model.ModelQuDaoSidVisitorMsgCountItem();
							AppHelper.SetQuDaoSid(modelQuDaoSidVisitorMsgCountItem, channelFilter.strQuDaoSid);
							AppHelper.SetMsgCount(modelQuDaoSidVisitorMsgCountItem, 0);
							list.Add(modelQuDaoSidVisitorMsgCountItem);
						}
						string text2 = (string)AppHelper.SerializeList(list);
						// The list is always written back, even when nothing was added, so the
						// column ends up holding serialized JSON.
						AppHelper.SetRowValue(a, AppHelper.ResolveString(359940), text2);
						Result = true;
					}
				}
			}
			catch
			{
				Result = false;
			}
			return Result;
		}
	}
}

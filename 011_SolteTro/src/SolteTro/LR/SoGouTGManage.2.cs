using System;
using System.Collections.Generic;

namespace SolteTro.LR
{
	public partial class SoGouTGManage
	{
		/// <summary>
		/// Posts a report and discards the outcome, and returns without sending if the key or value
		/// is empty. The loop stops when a call has no HTTP error and its response contains the
		/// GetText(541754) text; otherwise it stops after the second try, with no result either
		/// way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ReportRequest(object requestKey, object requestValue, object detail)
		{
			try
			{
				bool flag = !IsNullOrEmptyText(requestKey) && !IsNullOrEmptyText(requestValue);
				if (!flag)
				{
					return;
				}
				// Set after the first failed attempt, so the second failure ends the loop.
				bool flag5 = false;
				while (true)
				{
					// A new handler and a new tick count are made for each attempt, so a retry
					// carries a fresh timestamp and signature.
					Zoos_Http.HttpHandler httpHandler = new Zoos_Http.HttpHandler();
					SetHttpKeepAlive(httpHandler, true);
					SetHttpPostMode(httpHandler, 2);
					SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
					AddHttpPostKey(httpHandler, GetText(14614), "");
					AddHttpPostKey(httpHandler, GetText(14682), GetWebsiteId(GetSettingsDefault()));
					AddHttpPostKey(httpHandler, GetText(16222), requestKey);
					AddHttpPostKey(httpHandler, GetText(66418), requestValue);
					AddHttpPostKey(httpHandler, GetText(540148), detail);
					AddHttpPostKey(httpHandler, GetText(15234), GetLoginName(GetSettingsDefault()));
					AddHttpPostKey(httpHandler, GetText(541388), ToLowerText(GetClientCode()));
					// The signed string starts with ticks plus 10, while the URL gets the raw
					// ticks: with ticks 1000 the string begins "1010" and the URL carries 1000.
					long ticks = GetCurrentTime().Ticks;
					char c = '\u0015';
					// Fields are appended in a fixed order, each followed by the separator, the
					// last one included; reordering or adding a field changes the string given to
					// ResolveKeyText.
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					AppendLong(stringBuilder, ticks + 10L);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, GetWebsiteId(GetSettingsDefault()));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, GetLoginName(GetSettingsDefault()));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, requestKey);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, requestValue);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, detail);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, ToLowerText(GetClientCode()));
					AppendChar(stringBuilder, c);
					string text5 = (string)FormatFourArgs(GetText(541674), GetText(541492), ticks, ToLowerText(ResolveKeyText(stringBuilder.ToString())));
					string text6 = (string)GetHttpUrl(httpHandler, text5);
					bool flag7 = !GetHttpError(httpHandler) && StringContains(text6, GetText(541754));
					if (flag7)
					{
						break;
					}
					if (flag5)
					{
						break;
					}
					flag5 = true;
				}
			}
			catch (Exception ex)
			{
				// Exceptions are only logged, so the caller sees no sign of failure.
				WriteErrorLog(ConcatText(GetText(541776), GetExceptionMessage(ex).ToString()));
			}
		}

		/// <summary>
		/// Returns a status text. It gives GetText(524444) for an empty key, and the
		/// GetText(279348) prefix plus the URL-encoded response on the first attempt without an
		/// HTTP error. It gives GetText(524470) after two failed attempts and GetText(524516) on an
		/// exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string RequestWithRetry(object requestKey, object requestValue, object kindCodes, object singleItem, int mode, object option1, object option2)
		{
			try
			{
				bool flag = !IsNullOrEmptyText(requestKey);
				if (!flag)
				{
					return (string)GetText(524444);
				}
				string str = string.Empty;
				List<string> list = new List<string>();
				// Mode 2 builds the list from the labels of the kind codes; any other mode puts
				// singleItem alone in the list.
				flag = (mode == 2);
				if (flag)
				{
					// Any exception during the label lookup is swallowed, keeping whatever labels
					// were added before it.
					try
					{
						// Needs non-empty kind codes and a loaded chat kind table; otherwise the
						// list stays empty and the request is still sent.
						bool flag2 = !IsNullOrEmptyText(kindCodes) && GetChatKind(GetPublicDataInstance()) != null && GetChatKindTable(GetChatKind(GetPublicDataInstance())) != null;
						if (flag2)
						{
							// For "a||b" the split gives "a" and "b"; each is looked up, and only
							// non-empty labels are kept, so codes without a label drop out.
							string[] array = (string[])SplitByCharsWithOptions(kindCodes, new char[]
							{
								'|'
							}, StringSplitOptions.RemoveEmptyEntries);
							bool flag3 = (array.Length > 0);
							if (flag3)
							{
								string[] array2 = array;
								for (int i = 0; i < array2.Length; i++)
								{
									string value = array2[i];
									string value2 = (string)GetChatKindLabel(GetPublicDataInstance(), value);
									flag = IsNullOrEmptyText(value2);
									if (!flag)
									{
										list.Add(value2);
									}
								}
							}
						}
					}
					catch
					{
					}
				}
				else
				{
					flag = (mode == 1);
					if (flag)
					{
						list.Add((string)singleItem);
					}
					else
					{
						list.Add((string)singleItem);
					}
				}
				// The JSON is URL-encoded both for the post field and for the signed string, so
				// the two carry the same text.
				str = (string)SerializeToJson(list);
				bool flag4 = false;
				while (true)
				{
					Zoos_Http.HttpHandler httpHandler = new Zoos_Http.HttpHandler();
					SetHttpKeepAlive(httpHandler, true);
					SetHttpPostMode(httpHandler, 2);
					SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
					AddHttpPostKey(httpHandler, GetText(14614), "");
					AddHttpPostKey(httpHandler, GetText(14682), GetWebsiteId(GetSettingsDefault()));
					AddHttpPostKey(httpHandler, GetText(16222), requestKey);
					AddHttpPostKey(httpHandler, GetText(66418), requestValue);
					AddHttpPostKey(httpHandler, GetText(103682), IntToText(mode));
					AddHttpPostKey(httpHandler, GetText(103646), kindCodes);
					AddHttpPostKey(httpHandler, GetText(103662), UrlEncodeText(str));
					AddHttpPostKey(httpHandler, GetText(20290), option1);
					AddHttpPostKey(httpHandler, GetText(45458), option2);
					AddHttpPostKey(httpHandler, GetText(15234), GetLoginName(GetSettingsDefault()));
					AddHttpPostKey(httpHandler, GetText(541388), ToLowerText(GetClientCode()));
					// The same timestamp rule applies here: the signed string uses ticks plus 10
					// and the URL uses the raw ticks.
					long ticks = GetCurrentTime().Ticks;
					char c = '\u0015';
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					AppendLong(stringBuilder, ticks + 10L);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, GetWebsiteId(GetSettingsDefault()));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, GetLoginName(GetSettingsDefault()));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, requestKey);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, requestValue);
					AppendChar(stringBuilder, c);
					// Mode, kind codes and both options are signed in a different order from the
					// one in which they were posted; the signed order is fixed by these appends.
					AppendInt(stringBuilder, mode);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, kindCodes);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, option1);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, option2);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, UrlEncodeText(str));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, ToLowerText(GetClientCode()));
					AppendChar(stringBuilder, c);
					string text = (string)FormatFourArgs(GetText(541842), GetText(541492), ticks, ToLowerText(ResolveKeyText(stringBuilder.ToString())));
					string str2 = (string)GetHttpUrl(httpHandler, text);
					// Unlike ReportRequest, success here needs only the absence of an HTTP error;
					// the response body is not checked.
					flag = GetHttpError(httpHandler);
					if (!flag)
					{
						return (string)ConcatText(GetText(279348), UrlEncodeText(str2));
					}
					flag = flag4;
					if (flag)
					{
						break;
					}
					flag4 = true;
				}
				return (string)GetText(524470);
			}
			catch (Exception ex)
			{
				WriteErrorLog(ConcatText(GetText(540238), GetExceptionMessage(ex).ToString()));
				return (string)GetText(524516);
			}
		}

		/// <summary>
		/// Returns the GetText(279348) text alone when the processed text is empty, and
		/// GetText(541366) when the key or value is empty. It returns that prefix plus the
		/// URL-encoded response on success, GetText(541556) after two failures and GetText(541644)
		/// on an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string SendTextRequest(object text, object requestKey, object requestValue, object field1, object field2, object field3, object field4, object field5)
		{
			string result;
			try
			{
				string value = (string)text;
				// The emptiness check runs on the result of ForwardOneArg, not on the raw text, so
				// that result decides whether anything is sent.
				value = (string)ForwardOneArg(value);
				bool flag = !IsNullOrEmptyText(value);
				if (!flag)
				{
					return (string)GetText(279348);
				}
				flag = !IsNullOrEmptyText(requestKey) && !IsNullOrEmptyText(requestValue);
				if (!flag)
				{
					return (string)GetText(541366);
				}
				bool retried = false;
				while (true)
				{
					Zoos_Http.HttpHandler httpHandler = new Zoos_Http.HttpHandler();
					SetHttpKeepAlive(httpHandler, true);
					SetHttpPostMode(httpHandler, 2);
					SetUseGlobalProxy(httpHandler, PublicData.IsUseGlobalProxyValue);
					AddHttpPostKey(httpHandler, GetText(14614), "");
					AddHttpPostKey(httpHandler, GetText(14682), GetWebsiteId(GetSettingsDefault()));
					AddHttpPostKey(httpHandler, GetText(16222), requestKey);
					AddHttpPostKey(httpHandler, GetText(66418), requestValue);
					AddHttpPostKey(httpHandler, GetText(278978), UrlEncodeText(value));
					AddHttpPostKey(httpHandler, GetText(278444), field1);
					AddHttpPostKey(httpHandler, GetText(15234), GetLoginName(GetSettingsDefault()));
					AddHttpPostKey(httpHandler, GetText(278996), field2);
					AddHttpPostKey(httpHandler, GetText(539920), field3);
					AddHttpPostKey(httpHandler, GetText(539932), field4);
					AddHttpPostKey(httpHandler, GetText(539948), field5);
					AddHttpPostKey(httpHandler, GetText(541388), ToLowerText(GetClientCode()));
					long ticks = GetCurrentTime().Ticks;
					char c = '\u0015';
					// The signed order differs from the other two methods: the login name follows
					// field1 rather than the site id, and the text is included URL-encoded, as
					// posted.
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					AppendLong(stringBuilder, ticks + 10L);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, GetWebsiteId(GetSettingsDefault()));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, requestKey);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, requestValue);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, UrlEncodeText(value));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, field1);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, GetLoginName(GetSettingsDefault()));
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, field2);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, field3);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, field4);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, field5);
					AppendChar(stringBuilder, c);
					AppendString(stringBuilder, ToLowerText(GetClientCode()));
					AppendChar(stringBuilder, c);
					string text2 = (string)FormatFourArgs(GetText(541410), GetText(541492), ticks, ToLowerText(ResolveKeyText(stringBuilder.ToString())));
					string str = (string)GetHttpUrl(httpHandler, text2);
					bool flag3 = !GetHttpError(httpHandler);
					if (flag3)
					{
						// Every exit from the loop or the catch assigns result, so the final
						// return always has a value.
						result = (string)ConcatText(GetText(279348), UrlEncodeText(str));
						break;
					}
					if (retried)
					{
						result = (string)GetText(541556);
						break;
					}
					retried = true;
				}
			}
			catch (Exception ex)
			{
				WriteErrorLog(ConcatText(GetText(541576), GetExceptionMessage(ex).ToString()));
				result = (string)GetText(541644);
			}
			return result;
		}
	}
}

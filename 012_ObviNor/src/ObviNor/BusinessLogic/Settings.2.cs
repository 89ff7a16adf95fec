/*
 * Answers a browser-side request for settings tied to a code passed from JavaScript. It builds a
 * list of setting keys from resource-string prefixes and a suffix and loads them through
 * SettingsManage.GetSettings. For each key it picks out a value from the stored item whose code
 * field matches the request. The result goes back only by running a script in a browser frame,
 * with a separate script for errors.
 */
using System;
using System.Collections.Generic;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;

namespace ObviNor.BusinessLogic
{
	public partial class Settings: JSObject
	{
		void HandleGetSettings2(object sender, CfrV8HandlerExecuteEventArgs e)
		{
			JObject resultData = new JObject();
			JObject responseData = new JObject();
			Boolean isSuccess = false;
			String message = "";
			try
			{
				string requestedCode = String.Empty;
				Boolean noArgument;
				// With no arguments, or a first argument whose string value is null or empty,
				// requestedCode stays empty, so items are matched against the empty string.
				if (((Array)GetArguments(e)).Length <= 0 || GetStringValue(((object[])GetArguments(e))[0]) == null)
				{
					noArgument = true;
				}
				else
				{
					noArgument = IsEmptyString(((object[])GetArguments(e))[0].ToString());
				}
				if (!noArgument)
				{
					requestedCode = GetStringValue(((object[])GetArguments(e))[0]).ToString();
				}

				List<string> settingKeys = new List<string>();
				string[] keyPrefixes = new string[8];
				keyPrefixes[0] = (string)GetResourceString(5476);
				keyPrefixes[1] = (string)GetResourceString(5502);
				keyPrefixes[2] = (string)GetResourceString(5532);
				keyPrefixes[3] = (string)GetResourceString(5566);
				keyPrefixes[4] = (string)GetResourceString(5604);
				keyPrefixes[5] = (string)GetResourceString(5628);
				keyPrefixes[6] = (string)GetResourceString(5656);
				keyPrefixes[7] = (string)GetResourceString(5688);
				string[] keySuffixes = new string[1];
				keySuffixes[0] = (string)GetResourceString(5724);

				// Eight prefixes and one suffix give at most eight keys, and the Contains check
				// adds a repeated key only once.
				foreach (string prefix in keyPrefixes)
				{
					foreach (string suffix in keySuffixes)
					{
						string key = (string)ConcatStrings(prefix, suffix);
						if (!settingKeys.Contains(key))
						{
							settingKeys.Add(key);
						}
					}
				}

				JObject settingsDataJson = ObviNor.Common.SettingsManage.GetSettings(settingKeys, "");
				// The payload is parsed and isSuccess set only when the status field equals the
				// expected resource value; otherwise the response reports failure with an empty
				// result.
				if (AreEqual(GetValue(settingsDataJson, GetResourceString(3942)).ToString(), GetResourceString(3024)))
				{
					JObject settingsResult = (JObject)ParseJObject(GetValue(settingsDataJson, GetResourceString(3954)).ToString());
					for (int i = 0; i < GetListCount(settingKeys); i++)
					{
						// Keys missing from the returned settings are skipped and add nothing to
						// resultData.
						if (GetProperty(settingsResult, settingKeys[i]) == null)
						{
							continue;
						}
						// The stored value is URL-decoded first, and an empty value is replaced by
						// a resource string before being parsed as an array.
						string itemsJson = (string)DecodeUrl(GetValue(settingsResult, settingKeys[i]).ToString());
						if (IsEmptyString(itemsJson))
						{
							itemsJson = (string)GetResourceString(5216);
						}
						JArray items = (JArray)ParseJArray(itemsJson);
						if (GetCount(items) <= 0)
						{
							continue;
						}
						for (int j = 0; j < GetCount(items); j++)
						{
							// Only the first item whose code matches is used for each key, because
							// of the break below, even when its detail lacks the wanted property.
							if (!AreEqual(GetTokenValue(GetItemAt(items, j), GetResourceString(1064)).ToString(), requestedCode))
							{
								continue;
							}
							JObject itemDetail = (JObject)ParseJObject(GetTokenValue(GetItemAt(items, j), GetResourceString(5224)).ToString());
							if (GetProperty(itemDetail, GetResourceString(5732)) != null)
							{
								AddProperty(resultData, settingKeys[i], ToJToken(GetTokenValue(GetTokenValue(GetItemAt(items, j), GetResourceString(5224)), GetResourceString(5732)).ToString()));
							}
							break;
						}
					}
					isSuccess = true;
				}

				AddProperty(responseData, GetResourceString(862), BoolToToken(isSuccess));
				// message is never set on this path, so the response always carries an empty
				// message.
				AddProperty(responseData, GetResourceString(890), ToJToken(message));
				AddProperty(responseData, GetResourceString(1918), resultData);
				RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), ConcatThree(GetResourceString(5750), responseData, GetResourceString(1018)));
			}
			catch (Exception exception)
			{
				LogException(exception);
				// The exception message is serialized to JSON before it is placed between the two
				// script fragments.
				RunScript(GetBrowserFrame(GetBrowser(GetChromium(ParentForm)), GetResourceString(934)), JoinThreeStrings(GetResourceString(1024), SerializeToJson(GetExceptionMessage(exception)), GetResourceString(1018)));
			}
		}
	}
}

/*
 * Reads a JSON object of client settings from the event argument, applies each field to the object
 * returned by GetSettings() through a matching setter, and reports the outcome back through the
 * sender. Values are fetched by property names taken from GetResourceString and converted with
 * ToCheckedBool, ParseBool, ToCheckedInt, CheckString or ConvertJTokenToInt, depending on the
 * setting. Some values are only applied when a companion flag field is set. Steps run in a fixed
 * order inside one try block, so a failure stops the remaining steps but leaves the earlier ones
 * applied. In every case a JSON result is serialized, URL-encoded and written to the sender.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SettingsSync
{
    partial class ClientSession
    {
        /// <summary>
        /// Static handler that takes the incoming payload as object e and uses sender both as the
        /// forwarding target and as the destination of the reply.
        /// </summary>
        public static void ApplyConfig(object sender, object e)
        {
            // Built outside the try so that both the success path and the catch block can add the
            // result property before the reply at the end is sent.
            JObject returnJo = new JObject();

            try
            {
                // The explicit cast throws InvalidCastException if the parsed value is not a
                // JObject, which sends control to the catch and yields the failure reply.
                JObject jo = (JObject)ParseJObject(e);
                // These switches pass the JToken straight to ToCheckedBool, whereas the settings
                // from SetFastAccept onward convert the token's ToString() text with ParseBool.
                SetNewChatIntoHosting(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442086))));
                SetNewChatOpenIntoHostingSwitch(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442130))));
                SetHostingRobotKnowledgeQuestionSwitch(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442196))));
                SetBaiduTgznzxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442272))));
                SetByteDanceTgznzxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442348))));
                SetSoGouTgznzxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442432))));
                SetShenMaTgznzxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442508))));
                SetTecentTgznzxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442586))));
                SetThreeSixtyTgznzxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442664))));
                SetWeiBoAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442736))));
                SetLiuKeBaoAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442800))));
                SetWeiXinXcxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442870))));
                SetBaiduXcxAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(442942))));
                SetSwtRobotNewAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(443012))));
                SetSwtLandPageAnswerTimeOut(GetSettings(), ToCheckedBool(GetJsonValue2(jo, GetResourceString(443088))));
                // If GetJsonValue2 returns null for a field, calling ToString() on it throws
                // NullReferenceException, and every setting after this point is skipped.
                SetFastAccept(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441218)).ToString()));
                SetAutoChatShowTip(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441408)).ToString()));
                SetAutoCannShowTip(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441446)).ToString()));

                // Forwarding happens partway through the sequence, so an exception from
                // CheckString or ForwardToHelper leaves the first group of settings applied and
                // none of the later ones.
                string forwardValue = (string)CheckString(GetJsonValue2(jo, GetResourceString(723958)).ToString());
                ForwardToHelper(sender, forwardValue);

                SetAutoLogin(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441244)).ToString()));

                // The count is read only when this flag parses as true; for example, a false flag
                // with any count stores 0, and a true flag with "30" stores ToCheckedInt("30").
                if (ParseBool(GetJsonValue2(jo, GetResourceString(724000)).ToString()))
                {
                    SetAutoDeleteEndedChat(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(724042)).ToString()));
                }
                else
                {
                    SetAutoDeleteEndedChat(GetSettings(), 0);
                }

                // Same gating as above: the timeout field is only read when its flag is true,
                // otherwise 0 is stored.
                if (ParseBool(GetJsonValue2(jo, GetResourceString(724084)).ToString()))
                {
                    SetTransferTimeout(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441372)).ToString()));
                }
                else
                {
                    SetTransferTimeout(GetSettings(), 0);
                }

                // Integer settings go through ToCheckedInt on the token text, so a non-numeric
                // value that makes it throw aborts the rest of the sequence.
                SetDoubleClickAction(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441182)).ToString()));
                SetBlinkKind(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441688)).ToString()));
                SetConnectionTimeout(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441484)).ToString()));
                SetUseProxy(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441522)).ToString()));
                // The proxy fields are applied one by one from the payload, and none of them
                // depends on the value given to SetUseProxy.
                SetProxyAddress(GetSettings(), CheckString(GetJsonValue2(jo, GetResourceString(441542)).ToString()));
                SetProxyPort(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441572)).ToString()));
                SetProxyUsername(GetSettings(), CheckString(GetJsonValue2(jo, GetResourceString(441596)).ToString()));
                SetProxyPassword(GetSettings(), CheckString(GetJsonValue2(jo, GetResourceString(441628)).ToString()));
                SetProxyDomain(GetSettings(), CheckString(GetJsonValue2(jo, GetResourceString(441660)).ToString()));
                // The stored value is the negation of the payload field: true in the JSON turns
                // automatic history download off.
                SetAutoDownloadHistory(GetSettings(), !ParseBool(GetJsonValue2(jo, GetResourceString(441742)).ToString()));
                SetContainerRight(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441710)).ToString()));
                SetScrollAll(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441776)).ToString()));
                SetSeeInputting(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441800)).ToString()));
                SetCheckLeave(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441852)).ToString()));
                // Leave time and pool time are stored whether or not their check flags on the
                // adjacent lines are true.
                SetLeaveTime(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441830)).ToString()));
                SetCheckGoPubPool(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441906)).ToString()));
                SetGoPubPoolTime(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441876)).ToString()));
                SetHideAutoMessage(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(441938)).ToString()));
                SetLeaveMessageRemind(GetSettings(), ParseBool(GetJsonValue2(jo, GetResourceString(601804)).ToString()));
                SetChattingOrderKind(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(441994)).ToString()));
                SetListColorStyle(GetSettings(), ToCheckedInt(GetJsonValue2(jo, GetResourceString(601618)).ToString()));

                // Reads the style back through GetListColorStyle after SetListColorStyle, so the
                // colours follow whatever value that setter kept, not the raw payload.
                switch (GetListColorStyle(GetSettings()))
                {
                    // Each numbered style sets BackA and ForeB to the same resource string, while
                    // BackB and ForeA use the same two resources in every branch.
                    case 1:
                        SetListColorBackA(GetSettings(), GetResourceString(443456));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443456));
                        break;
                    case 2:
                        SetListColorBackA(GetSettings(), GetResourceString(443474));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443474));
                        break;
                    case 3:
                        SetListColorBackA(GetSettings(), GetResourceString(443492));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443492));
                        break;
                    case 4:
                        SetListColorBackA(GetSettings(), GetResourceString(443510));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443510));
                        break;
                    case 5:
                        SetListColorBackA(GetSettings(), GetResourceString(443528));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443528));
                        break;
                    case 6:
                        SetListColorBackA(GetSettings(), GetResourceString(443546));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443546));
                        break;
                    // Any style value other than 1 to 6, such as 0 or 7, falls through to this
                    // default colour pair.
                    default:
                        SetListColorBackA(GetSettings(), GetResourceString(443418));
                        SetListColorBackB(GetSettings(), GetResourceString(443428));
                        SetListColorForeA(GetSettings(), GetResourceString(443442));
                        SetListColorForeB(GetSettings(), GetResourceString(443418));
                        break;
                }

                // The four mouse settings change only when this field converts to exactly 1; any
                // other value leaves the current mouse settings as they were.
                if (ConvertJTokenToInt(GetJsonValue2(jo, GetResourceString(724306))) == 1)
                {
                    SetMouseCaptureM(GetSettings(), ConvertJTokenToInt(GetJsonValue2(jo, GetResourceString(724320))));
                    SetMouseCaptureK(GetSettings(), ConvertJTokenToInt(GetJsonValue2(jo, GetResourceString(724352))));
                    SetMouseFChatM(GetSettings(), ConvertJTokenToInt(GetJsonValue2(jo, GetResourceString(724384))));
                    SetMouseFChatK(GetSettings(), ConvertJTokenToInt(GetJsonValue2(jo, GetResourceString(724416))));
                }

                // Reached only after every step above has finished, so this success value means
                // the whole sequence was applied.
                AddJsonProperty(returnJo, GetResourceString(272072), ToJToken(GetResourceString(65070)));
            }
            catch (Exception ex)
            {
                // The full exception text is logged, and the same result property as on success is
                // set to a failure value, so the reply keeps the same shape.
                LogDebug(ConcatTwoStrings(GetResourceString(724448), ex.ToString()));
                AddJsonProperty(returnJo, GetResourceString(272072), ToJToken(GetResourceString(65022)));
            }
            // Runs after both the success path and the catch, so the sender gets a URL-encoded
            // JSON reply whether or not applying the settings failed.
            WriteToOutput(sender, GetResourceString(724514), UrlEncodeString(SerializeToJson(returnJo)));
        }
    }

}

/*
 * Moves notification settings between the shared settings object returned by GetSettings and JSON
 * exchanged through a caller-supplied context. BuildStatusReport reads 25 values into a flat JSON
 * object, then URL-encodes it and writes it out. ProcessJsonMessage does the reverse: it takes
 * nested JSON grouped by event type, applies each value through a setter, saves the user settings
 * for the current website id, and then writes back a status object. PlayTestSound resolves and
 * plays one sound path. The two request methods record the context in CallerContext and queue a
 * command request on a shared list.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using System.Data.Odbc;
using System.Web;
using System.Management;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using C1.Win.C1FlexGrid;

namespace SettingsSync
{
	partial class ClientSession
	{
		/// <summary>
		/// Builds one flat JSON object with a property per setting, then writes it to the context
		/// under a resource-string name. Every value is read fresh through GetSettings, so the
		/// report reflects the settings at call time. If any step throws, the exception is logged
		/// and nothing is written, because WriteToOutput sits inside the try.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BuildStatusReport(object context)
		{
			JObject json =
				(new JObject());
			try
			{
				// Flags are converted with BoolToJToken and sound values with ToJToken, so each
				// property keeps its own type in the output.
				AddJsonProperty(json, GetResourceString(598760), BoolToJToken(GetNewVisitorShowBalloon(GetSettings())));
				AddJsonProperty(json, GetResourceString(599230), BoolToJToken(GetNewVisitorAutoOpen(GetSettings())));
				AddJsonProperty(json, GetResourceString(599068), BoolToJToken(GetNewVisitorPlaySound(GetSettings())));
				AddJsonProperty(json, GetResourceString(598808), ToJToken(GetNewVisitorSound(GetSettings())));
				AddJsonProperty(json, GetResourceString(598844), BoolToJToken(GetNewChatShowBalloon(GetSettings())));
				AddJsonProperty(json, GetResourceString(599272), BoolToJToken(GetNewChatAutoOpen(GetSettings())));
				AddJsonProperty(json, GetResourceString(599112), BoolToJToken(GetNewChatPlaySound(GetSettings())));
				AddJsonProperty(json, GetResourceString(598886), ToJToken(GetNewChatSound(GetSettings())));
				// Only the new-chat group has this extra sound value. It has no show-balloon,
				// auto-open or play-sound counterpart, and ProcessJsonMessage reads it back from
				// the same nested group as the other chat settings.
				AddJsonProperty(json, GetResourceString(602650), ToJToken(GetNewChatRobotToCsSound(GetSettings())));
				AddJsonProperty(json, GetResourceString(602700), BoolToJToken(GetNewChatRobotShowBalloon(GetSettings())));
				AddJsonProperty(json, GetResourceString(602754), BoolToJToken(GetNewChatRobotAutoOpen(GetSettings())));
				AddJsonProperty(json, GetResourceString(602548), BoolToJToken(GetNewChatRobotPlaySound(GetSettings())));
				AddJsonProperty(json, GetResourceString(602802), ToJToken(GetNewChatRobotSound(GetSettings())));
				AddJsonProperty(json, GetResourceString(598948), BoolToJToken(GetGuestMsgShowBalloon(GetSettings())));
				AddJsonProperty(json, GetResourceString(599308), BoolToJToken(GetGuestMsgAutoOpen(GetSettings())));
				AddJsonProperty(json, GetResourceString(599150), BoolToJToken(GetGuestMsgPlaySound(GetSettings())));
				AddJsonProperty(json, GetResourceString(598916), ToJToken(GetGuestMsgSound(GetSettings())));
				AddJsonProperty(json, GetResourceString(602844), BoolToJToken(GetGuestMsgRobotShowBalloon(GetSettings())));
				AddJsonProperty(json, GetResourceString(602900), BoolToJToken(GetGuestMsgRobotAutoOpen(GetSettings())));
				AddJsonProperty(json, GetResourceString(602598), BoolToJToken(GetGuestMsgRobotPlaySound(GetSettings())));
				AddJsonProperty(json, GetResourceString(602950), ToJToken(GetGuestMsgRobotSound(GetSettings())));
				AddJsonProperty(json, GetResourceString(599024), BoolToJToken(GetTransferShowBalloon(GetSettings())));
				AddJsonProperty(json, GetResourceString(599346), BoolToJToken(GetTransferAutoOpen(GetSettings())));
				AddJsonProperty(json, GetResourceString(599190), BoolToJToken(GetTransferPlaySound(GetSettings())));
				AddJsonProperty(json, GetResourceString(598992), ToJToken(GetTransferSound(GetSettings())));
				// The JSON text is URL-encoded before being handed to WriteToOutput together with
				// the output name.
				WriteToOutput(context, GetResourceString(723184), UrlEncodeString(SerializeToJson(json)));
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwoStrings(GetResourceString(723228), GetExceptionMessage(ex)));
			}
		}
		/// <summary>
		/// Applies a nested settings message and always answers with a status object. The write at
		/// the end sits outside the try, so a reply is sent on success and on failure alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ProcessJsonMessage(object context, object message)
		{
			JObject result = new JObject();
			try
			{
				// The message must parse to a JSON object. It holds four group objects, each
				// looked up with GetJsonValue2. Every setting is then read from its group with
				// GetJsonValue and converted with ToString.
				JObject settings = (JObject) ParseJObject(message);
				// The four inner keys used here for show-balloon, auto-open, play-sound and sound
				// are reused in every group, so one JSON shape serves all event types. Flags pass
				// through ParseBool, and sounds stay as strings.
				SetNewVisitorShowBalloon(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723282)), GetResourceString(723306)).ToString()));
				SetNewVisitorAutoOpen(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723282)), GetResourceString(723326)).ToString()));
				SetNewVisitorPlaySound(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723282)), GetResourceString(723348)).ToString()));
				SetNewVisitorSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723282)), GetResourceString(723374)).ToString());
				SetNewChatShowBalloon(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723306)).ToString()));
				SetNewChatAutoOpen(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723326)).ToString()));
				SetNewChatPlaySound(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723348)).ToString()));
				SetNewChatSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723374)).ToString());
				SetNewChatRobotToCsSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723406)).ToString());
				// The robot inner keys are shared only by the new-chat and guest-message groups.
				// The new-visitor and transfer groups carry no robot values.
				SetNewChatRobotShowBalloon(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723440)).ToString()));
				SetNewChatRobotAutoOpen(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723478)).ToString()));
				SetNewChatRobotPlaySound(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723510)).ToString()));
				SetNewChatRobotSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723388)), GetResourceString(723544)).ToString());
				// Setters run one after another. If a later lookup or ParseBool throws, the
				// setters already run stay applied, the save below is skipped, and the failure
				// status is returned.
				SetGuestMsgShowBalloon(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723306)).ToString()));
				SetGuestMsgAutoOpen(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723326)).ToString()));
				SetGuestMsgPlaySound(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723348)).ToString()));
				SetGuestMsgSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723374)).ToString());
				SetGuestMsgRobotShowBalloon(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723440)).ToString()));
				SetGuestMsgRobotAutoOpen(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723478)).ToString()));
				SetGuestMsgRobotPlaySound(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723510)).ToString()));
				SetGuestMsgRobotSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723570)), GetResourceString(723544)).ToString());
				SetTransferShowBalloon(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723590)), GetResourceString(723306)).ToString()));
				SetTransferAutoOpen(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723590)), GetResourceString(723326)).ToString()));
				SetTransferPlaySound(GetSettings(), ParseBool(GetJsonValue(GetJsonValue2(settings, GetResourceString(723590)), GetResourceString(723348)).ToString()));
				SetTransferSound(GetSettings(), GetJsonValue(GetJsonValue2(settings, GetResourceString(723590)), GetResourceString(723374)).ToString());
				// Saving happens only after all 25 setters succeed. The website id is taken from
				// the same settings object.
				SaveSiteIdUserSets(GetWebsiteId(GetSettings()));
				// Both branches write the same status key. Only the value differs between success
				// and failure.
				AddJsonProperty(result, GetResourceString(272072), ToJToken(GetResourceString(65070)));
			}
			catch (Exception ex)
			{
				// Unlike the other handlers, this logs the full exception text, which includes the
				// stack trace, not just the message.
				LogDebug(ConcatTwoStrings(GetResourceString(723610), ex.ToString()));
				AddJsonProperty(result, GetResourceString(272072), ToJToken(GetResourceString(65022)));
			}
			WriteToOutput(context, GetResourceString(723666), UrlEncodeString(SerializeToJson(result)));
		}
		/// <summary>
		/// Plays a sound file named by a URL-encoded path. Any failure while decoding or playing is
		/// logged and not rethrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PlayTestSound(object context, object path)
		{
			try
			{
				string soundPath = (string)UrlDecodeString(path);
				// A path starting with this prefix is treated as relative. It becomes the startup
				// path, a joining string and the whole decoded value, prefix included. Any other
				// path is played as given.
				if (StringStartsWith(soundPath, GetResourceString(723710)))
					soundPath = (string)ConcatThreeStrings(GetStartupPath(), GetResourceString(37790), soundPath);
				PlaySoundFile(soundPath);
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwoStrings(GetResourceString(723724), GetExceptionMessage(ex)));
			}
		}
		/// <summary>
		/// Queues a request for the settings command on the shared request list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SendSettingsRequest(object context, object requests)
		{
			SolteTro.LR.HttpRequestPM request = default(SolteTro.LR.HttpRequestPM);
			try {
				// The context is stored in the shared static CallerContext before the request is
				// created, replacing whatever context an earlier call left there.
				CallerContext = context;
				request = (new SolteTro.LR.HttpRequestPM());
				request.cmd = (string)GetResourceString(723796);
				// The request is added only when ListContains finds no match. A new instance is
				// built on every call, so whether a repeat counts as a duplicate depends on that
				// comparison.
				if (!ListContains(requests, request))
					AddToList(requests, request);
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwoStrings(GetResourceString(723822), GetExceptionMessage(ex)));
			}
		}
		/// <summary>
		/// Works the same way as SendSettingsRequest but queues a different command. It also
		/// overwrites CallerContext.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SendStatusRequest(object context, object requests)
		{
			SolteTro.LR.HttpRequestPM request = default(SolteTro.LR.HttpRequestPM);
			try {
				CallerContext = context;
				request = (new SolteTro.LR.HttpRequestPM());
				// The command string is the only field set on the request, so it is all that
				// distinguishes this request from the settings request.
				request.cmd = (string)GetResourceString(723872);
				if (!ListContains(requests, request))
					AddToList(requests, request);
			}
			catch (Exception ex)
			{
				LogDebug(ConcatTwoStrings(GetResourceString(723906), GetExceptionMessage(ex)));
			}
		}
	}
}

/*
 * Exposes several JavaScript-callable functions on a Chromium JS object, and each one turns a call
 * from page script into a ModThreadBack task placed on the shared processing queue. The
 * constructor registers each function under a name taken from the string table and binds it to one
 * handler. Each handler sets the task name to that same string and fills in the request
 * parameters, then enqueues the task on PublicData.Instance.InitData.ProcessingTasks. Most
 * handlers forward the first script argument as text, one builds a JSON object from seven values
 * with defaults, and one sends an empty parameter string. The small static methods below each wrap
 * a single cast, property access or library call used by the handlers.
 */
namespace FastAppBridge
{
 using System;
 using System.Runtime.CompilerServices;
 using Chromium.Remote.Event;
 using Newtonsoft.Json.Linq;
 using TalleRel;
 using TalleRel.Model;
 using TalleRel.Common;
 using TalleRel.BusinessLogic;

 internal partial class JsBridgeObject : Net.HtmlUI.ChromiumCore.JSObject {

 	private object scriptHost;

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal JsBridgeObject(frmMain e) {
 		InitializeStartup();
 		JuZdBR2joDj1QgXZmkf(this);
 		// Each registration uses the same string id that its handler passes to SetTaskName, so the
 		// task name tells the queue consumer which script function was called; keep the two ids
 		// matched when adding or changing a function.
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3544)), new CfrV8HandlerExecuteEventHandler(QueueRequestTask));
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3588)), new CfrV8HandlerExecuteEventHandler(QueueTimeRangeTask));
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3632)), new CfrV8HandlerExecuteEventHandler(QueueParamTask));
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3674)), new CfrV8HandlerExecuteEventHandler(QueueNamedTask));
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3726)), new CfrV8HandlerExecuteEventHandler(QueueEmptyTask));
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3780)), new CfrV8HandlerExecuteEventHandler(QueueFollowUpTask));
 		BindExecuteHandler(AddJsFunction(this, LookupStringById(3832)), new CfrV8HandlerExecuteEventHandler(QueueNamedParamTask));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueTimeRangeTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		// Every value starts empty, so a position that is not filled below still becomes an empty
 		// JSON string rather than null.
 		string startTime = string.Empty;
 		string endTime = string.Empty;
 		string arg2 = string.Empty;
 		string arg3 = string.Empty;
 		string arg4 = string.Empty;
 		string arg5 = string.Empty;
 		string arg6 = string.Empty;
 		object[] arguments = (object[])GetEventArguments(m);
 		// A null or zero-length array takes the default path. A non-empty array must hold at least
 		// seven non-null entries, because indexes 0 through 6 are read unconditionally and a
 		// shorter array throws IndexOutOfRangeException.
 		bool noArguments = arguments == null || arguments.Length <= 0;
 		if (noArguments) {
 			DateTime now = GetCurrentTime();
 			startTime = (string)ConcatStrings(now.ToString((string)LookupStringById(242)), LookupStringById(3870));
 			now = GetCurrentTime();
 			endTime = (string)ConcatStrings(now.ToString((string)LookupStringById(242)), LookupStringById(3892));
 			arg2 = (string)LookupStringById(3914);
 			arg3 = (string)LookupStringById(3920);
 			arg4 = "";
 		}
 		else {
 			// A supplied start value gets the same suffix as the default, so callers pass only the
 			// part that comes before the suffix.
 			if (GetStringLength(arguments[0].ToString()) == 0)
 				startTime = (string)ConcatStrings(GetCurrentTime().ToString((string)LookupStringById(242)), LookupStringById(3870));
 			else
 				startTime = (string)ConcatStrings(arguments[0].ToString(), LookupStringById(3870));
 			if (GetStringLength(arguments[1].ToString()) == 0)
 				endTime = (string)ConcatStrings(GetCurrentTime().ToString((string)LookupStringById(242)), LookupStringById(3892));
 			else
 				endTime = (string)ConcatStrings(arguments[1].ToString(), LookupStringById(3892));
 			if (GetStringLength(arguments[2].ToString()) == 0)
 				arg2 = (string)LookupStringById(3914);
 			else
 				arg2 = arguments[2].ToString();
 			if (GetStringLength(arguments[3].ToString()) == 0)
 				arg3 = (string)LookupStringById(3920);
 			else
 				arg3 = arguments[3].ToString();
 			// The last three positions have no default, so an empty string passes through
 			// unchanged.
 			arg4 = arguments[4].ToString();
 			arg5 = arguments[5].ToString();
 			arg6 = arguments[6].ToString();
 		}
 		// Properties are added in a fixed order under names from the string table; JObject.Add
 		// throws if two ids resolve to the same name.
 		JObject json = new JObject();
 		AddJsonProperty(json, LookupStringById(542), ToJsonToken(startTime));
 		AddJsonProperty(json, LookupStringById(564), ToJsonToken(endTime));
 		AddJsonProperty(json, LookupStringById(3928), ToJsonToken(arg2));
 		AddJsonProperty(json, LookupStringById(3946), ToJsonToken(arg3));
 		AddJsonProperty(json, LookupStringById(3966), ToJsonToken(arg4));
 		AddJsonProperty(json, LookupStringById(3996), ToJsonToken(arg5));
 		AddJsonProperty(json, LookupStringById(4040), ToJsonToken(arg6));
 		ModThreadBack task = new ModThreadBack();
 		SetTaskName(task, LookupStringById(3588));
 		SetRequestParams(task, json.ToString());
 		// The task is only queued here and no return value is set for the script, so any result
 		// has to reach the page some other way.
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), task);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueRequestTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		ModThreadBack o = new ModThreadBack();
 		SetTaskName(o, LookupStringById(3544));
 		SetRequestParams(o, ((object[])GetEventArguments(m))[0].ToString());
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), o);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueParamTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		ModThreadBack o = new ModThreadBack();
 		SetTaskName(o, LookupStringById(3632));
 		SetRequestParams(o, ((object[])GetEventArguments(m))[0].ToString());
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), o);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueNamedTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		ModThreadBack o = new ModThreadBack();
 		SetTaskName(o, LookupStringById(3674));
 		SetRequestParams(o, ((object[])GetEventArguments(m))[0].ToString());
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), o);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueEmptyTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		ModThreadBack o = new ModThreadBack();
 		SetTaskName(o, LookupStringById(3726));
 		SetRequestParams(o, "");
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), o);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueFollowUpTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		ModThreadBack o = new ModThreadBack();
 		SetTaskName(o, LookupStringById(3780));
 		SetRequestParams(o, ((object[])GetEventArguments(m))[0].ToString());
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), o);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	public void QueueNamedParamTask(object e, CfrV8HandlerExecuteEventArgs m) {
 		ModThreadBack o = new ModThreadBack();
 		SetTaskName(o, LookupStringById(3832));
 		SetRequestParams(o, ((object[])GetEventArguments(m))[0].ToString());
 		EnqueueTask(GetProcessingTasks(GetInitData(GetPublicDataInstance())), o);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static void InitializeStartup() {
 		global::AppStartup.AppStartup.ysBpFmnzFCwnY();
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object LookupStringById(int e) {
 		return (global::ResourceStrings.StringTable.L8tSUGJeEM(e));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object AddJsFunction(object e, object m) {
 		return ((Net.HtmlUI.ChromiumCore.JSObject)(e)).AddFunction(((string)(m)));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static void BindExecuteHandler(object e, object m) {
 		((Net.HtmlUI.ChromiumCore.JSFunction)(e)).Execute += ((CfrV8HandlerExecuteEventHandler)(m));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object GetEventArguments(object e) {
 		// Returns the argument array the script passed, which the handlers cast to object[].
 		return ((CfrV8HandlerExecuteEventArgs)(e)).Arguments;
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static int GetStringLength(object e) {
 		// Throws on a null string, so an argument whose ToString returns null fails here.
 		return ((string)(e)).Length;
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object ConcatStrings(object e, object m) {
 		return string.Concat(((string)(e)), ((string)(m)));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static DateTime GetCurrentTime() {
 		return DateTime.Now;
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object ToJsonToken(object e) {
 		// Uses the implicit string-to-JToken conversion, which yields a string value token.
 		return ((JToken)(((string)(e))));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static void AddJsonProperty(object e, object m, object o) {
 		((JObject)(e)).Add(((string)(m)), ((JToken)(o)));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static void SetTaskName(object e, object m) {
 		((ModThreadBack)(e)).TaskName = ((string)(m));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static void SetRequestParams(object e, object m) {
 		((ModThreadBack)(e)).RequestPara = ((string)(m));
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object GetPublicDataInstance() {
 		return (PublicData.Instance);
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object GetInitData(object e) {
 		return ((PublicData)(e)).InitData;
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static object GetProcessingTasks(object e) {
 		// Resolves the shared queue through the PublicData singleton on every call, so all
 		// handlers feed the same ProcessingTasksThread.
 		return ((FastAppInitData)(e)).ProcessingTasks;
 	}

 	[MethodImpl(MethodImplOptions.NoInlining)]
 	internal static void EnqueueTask(object e, object m) {
 		((ProcessingTasksThread)(e)).AddTask(((ModThreadBack)(m)));
 	}
 }
}

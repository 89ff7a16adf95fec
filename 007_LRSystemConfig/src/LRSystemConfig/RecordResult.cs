using System.Diagnostics;

namespace LRSystemConfig
{
	/// <summary>
	/// 指令
	/// </summary>
	public class RecordResult
	{
		/// <summary>
		/// 调用方式
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string method;

		/// <summary>
		/// 接收数据
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string data;

		/// <summary>
		/// 调用方式
		/// </summary>
		public string Method
		{
            // The backing field is hidden from the debugger, so this property is where its value
            // shows.
            get { return method; }
            set { method = value; }
		}

		/// <summary>
		/// 接收数据
		/// </summary>
		public string Data
		{
            get { return data; }
            // Stored as given, with no check; null or empty text is kept.
            set { data = value; }
		}
        /// <summary>Replies from the FrmJavaScriptAPI_* versions carry data as a JSON object, the others as its text: both end up as text.</summary>
        [Newtonsoft.Json.JsonProperty("data")]
        private object DataJson { set { data = value?.ToString(); } }
    }
}

using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
	/// <summary>
	/// Browsing trail of one visitor, turned into JSON by GetJson and into text by ToString.
	/// </summary>
	public class ModSwtTrackInfo
	{
		private string _pageUrl;

		private string _pageReferrer;

		private string _pageTitle;

		private string _referTitle;

		private string _explain;

		private string _searchUrl;

		private string _trackText;

		private string _timeText;

		private long _msgTimestemp;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ModSwtTrackInfo()
		{
			// Runs before the text fields are set, so any code it reaches sees them still null.
			ResetExternalState();
			string text;
			// The chained assignments give every text property the same empty string, so none is
			// null after construction; MsgTimestemp stays at zero.
			TimeText = (text = "");
			TrackText = (text = text);
			SearchUrl = (text = text);
			Explain = (text = text);
			ReferTitle = (text = text);
			PageTitle = (text = text);
			PageReferrer = (text = text);
			PageUrl = text;
		}

		public string PageUrl
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _pageUrl;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_pageUrl = value;
			}
		}

		public string PageReferrer
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _pageReferrer;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_pageReferrer = value;
			}
		}

		public string PageTitle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _pageTitle;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_pageTitle = value;
			}
		}

		public string ReferTitle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _referTitle;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_referTitle = value;
			}
		}

		public string Explain
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _explain;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_explain = value;
			}
		}

		public string SearchUrl
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _searchUrl;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_searchUrl = value;
			}
		}

		public string TrackText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _trackText;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_trackText = value;
			}
		}

		public string TimeText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _timeText;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_timeText = value;
			}
		}

		/// <summary>
		/// Stored as a bare long; nothing here converts it to or from a time, and TimeText is kept
		/// separately rather than derived from it.
		/// </summary>
		public long MsgTimestemp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _msgTimestemp;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_msgTimestemp = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JObject GetJson()
		{
			JObject jObject = new JObject();
			// Keys come from the string table by id; two ids that resolve to the same text would
			// make JObject.Add throw for a duplicate property.
			jObject.Add(LookupText(54962), PageUrl);
			jObject.Add(LookupText(211638), PageReferrer);
			// A null title is stored as a JSON null value rather than being left out.
			jObject.Add(LookupText(211666), PageTitle);
			jObject.Add(LookupText(211688), ReferTitle);
			jObject.Add(LookupText(32368), Explain);
			jObject.Add(LookupText(211712), SearchUrl);
			// TrackText is not written, so it never appears in the JSON.
			jObject.Add(LookupText(211734), TimeText);
			// Written as a number, unlike the other values, which are all strings.
			jObject.Add(LookupText(211754), MsgTimestemp);
			return jObject;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Only the referrer and page address are shown; the format text fixes their order as
			// argument 0 then 1.
			return string.Format(LookupText(211782), PageReferrer, PageUrl);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ResetExternalState()
		{
			Bootstrap.Bootstrapper.TQsyR6iz6waTR();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string LookupText(int id)
		{
			return (string)Resources2.StringTable.tT7Og0ed8MU(id);
		}
	}
}

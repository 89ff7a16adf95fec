/*
 * Holds five string fields describing a card and turns them into a JSON object. Each field is
 * reached through a plain get/set property. GetJson reads the properties and writes them into a
 * new JObject, taking each property name from a string table via LookupKey. The constructor only
 * calls RegisterDiagnostics, so every field starts as null until a caller sets it.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;

namespace SolteTro.LR
{
	[Serializable]
	public class CardItem
	{
		private string cardId;

		private string bisId;

		private string userId;

		private string titleText;

		private string imageUrl;

		public string card_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cardId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cardId = value;
			}
		}

		public string bisid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bisId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bisId = value;
			}
		}

		public string userid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return userId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				userId = value;
			}
		}

		public string title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return titleText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				titleText = value;
			}
		}

		public string image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageUrl = value;
			}
		}

		/// <summary>
		/// Returns the entry stored under the integer key in Resources2.StringTable; the cast
		/// throws InvalidCastException if that entry is not a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string LookupKey(int key) {
			return (string)Resources2.StringTable.tT7Og0ed8MU(key);
		}
		/// <summary>
		/// Forwards to Bootstrapper.TQsyR6iz6waTR with no arguments and returns nothing, so it has
		/// effect only through shared state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterDiagnostics() {
			Bootstrap.Bootstrapper.TQsyR6iz6waTR();
		}
		/// <summary>
		/// Builds a fresh JObject on each call from the current property values; JObject.Add throws
		/// ArgumentException if two lookups return the same name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject GetJson()
		{
			JObject result = new JObject();
			result.Add(LookupKey(528996), card_id);
			result.Add(LookupKey(644480), bisid);
			result.Add(LookupKey(262888), userid);
			result.Add(LookupKey(16766), title);
			result.Add(LookupKey(158566), image);
			return result;
		}

		/// <summary>
		/// Leaves all five fields null, so GetJson on a new instance writes five entries with null
		/// values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CardItem()
		{
			RegisterDiagnostics();
		}
	}
}

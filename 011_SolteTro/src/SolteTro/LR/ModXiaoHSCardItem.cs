/*
 * Holds seven string values for one card item behind paired get/set properties, and turns them
 * into a Newtonsoft JObject. GetJson reads each property, wraps it as a JToken and adds it under a
 * key looked up by integer id. Because of that lookup, the JSON key names do not appear in this
 * code. Construction runs the static Initialize step before handing the new instance to a further
 * call.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace SolteTro.LR
{
	[Serializable]
	public partial class ModXiaoHSCardItem
	{
		private string cardId;

		private string bisId;

		private string userId;

		private string cardType;

		private string nameValue;

		private string titleValue;

		private string imageValue;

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

		public string card_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cardType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cardType = value;
			}
		}

		public string name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return nameValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				nameValue = value;
			}
		}

		public string title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return titleValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				titleValue = value;
			}
		}

		public string image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageValue = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject GetJson()
		{
			// A new JObject is built on every call, so a returned object shares no state with
			// later calls. Properties are added in this fixed order.
			JObject json = new JObject();
			AddProperty(json, GetKeyName(528996), ToJToken(card_id));
			AddProperty(json, GetKeyName(644480), ToJToken(bisid));
			AddProperty(json, GetKeyName(262888), ToJToken(userid));
			AddProperty(json, GetKeyName(529090), ToJToken(card_type));
			AddProperty(json, GetKeyName(16528), ToJToken(name));
			AddProperty(json, GetKeyName(16766), ToJToken(title));
			AddProperty(json, GetKeyName(158566), ToJToken(image));
			return json;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModXiaoHSCardItem()
		{
			// Initialize runs first, before the instance is passed on to the next call.
			Initialize();
			wrCQwqn0W6og0sku7uCh(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeyName(int id)
		{
			// The key text comes from the string table for the given id. It is returned as an
			// object and only cast to string later, in AddProperty.
			return Resources2.StringTable.tT7Og0ed8MU(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToJToken(object value)
		{
			// Every caller passes a string property, so the cast to string matches what it
			// receives.
			return (JToken)(string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddProperty(object target, object key, object value)
		{
			((JObject)target).Add((string)key, (JToken)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			// This static step runs again on every construction, not once per type.
			Bootstrap.Bootstrapper.TQsyR6iz6waTR();
		}
	}
}

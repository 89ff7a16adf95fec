using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace aPgO9pjFUqSTDurerGs
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class iqrem6j77RDpkesbqE1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal iqrem6j77RDpkesbqE1()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (IsSameReference(resourceMan, null))
				{
					resourceMan = new ResourceManager("aPgO9pjFUqSTDurerGs.iqrem6j77RDpkesbqE1", typeof(iqrem6j77RDpkesbqE1).Assembly);
				}
				return (ResourceManager)resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (CultureInfo)resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		internal static string AddText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(34770), resourceCulture);
			}
		}

		internal static string AddHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390022), resourceCulture);
			}
		}

		internal static string bindklk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(224954), resourceCulture);
			}
		}

		internal static string cancelmac
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(226452), resourceCulture);
			}
		}

		internal static string DeleteText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(98392), resourceCulture);
			}
		}

		internal static string DeleteHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390040), resourceCulture);
			}
		}

		internal static string EditText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(98366), resourceCulture);
			}
		}

		internal static string edit1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(226474), resourceCulture);
			}
		}

		internal static string editiplist
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(226488), resourceCulture);
			}
		}

		internal static string editmaclist
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(226512), resourceCulture);
			}
		}

		internal static string IpText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(33828), resourceCulture);
			}
		}

		internal static string NumberLabel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(141798), resourceCulture);
			}
		}

		internal static string log
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(100992), resourceCulture);
			}
		}

		internal static string mac
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(100392), resourceCulture);
			}
		}

		internal static string name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(63136), resourceCulture);
			}
		}

		internal static string LogHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390058), resourceCulture);
			}
		}

		internal static string MacHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390072), resourceCulture);
			}
		}

		internal static string NameHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390094), resourceCulture);
			}
		}

		internal static string newname
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390110), resourceCulture);
			}
		}

		internal static string NewNameHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390128), resourceCulture);
			}
		}

		internal static string NumberHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390142), resourceCulture);
			}
		}

		internal static string OldNameHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(390164), resourceCulture);
			}
		}

		internal static string oldname
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(99846), resourceCulture);
			}
		}

		internal static string PortHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(27246), resourceCulture);
			}
		}

		internal static string StatusHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)GetResourceString(GetResourceManager(), GetResourceKey(27264), resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSameReference(object a, object b)
		{
			return ReferenceEquals(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return ResourceManager;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceKey(int a)
		{
			return ConstantLoader.GetString(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(object a, object b, object c)
		{
			return ((ResourceManager)a).GetString((string)b, (CultureInfo)c);
		}

		private static object resourceMan;

		private static object resourceCulture;
	}
}

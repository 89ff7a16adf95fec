namespace SolviDor.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static object resourceMan;

		private static object resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("SolviDor.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = resourceManager;
				}
				return (global::System.Resources.ResourceManager)resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal static global::System.Globalization.CultureInfo GetCulture()
		{
			return (global::System.Globalization.CultureInfo)resourceCulture;
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal static void SetCulture(object value)
		{
			resourceCulture = value;
		}
	}
}

namespace Localization
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class StringResources
    {
        private static ResourceManager resourceManager;
        private static object resourceCulture;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (ReferenceEquals(resourceManager, null))
                {
                    resourceManager = new ResourceManager("Localization.StringResources", typeof(StringResources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo GetCulture()
        {
            return (CultureInfo)resourceCulture;
        }

        internal static void SetCulture(object value)
        {
            resourceCulture = value;
        }

        internal static string GetMessage()
        {
            return Manager.GetString(GetResourceKey(12078), (CultureInfo)resourceCulture);
        }

        private static string GetResourceKey(int id)
        {
            return (string)ResourceKeyLoader.Instance.uZYYw2Qo9nb(id);
        }
    }
}

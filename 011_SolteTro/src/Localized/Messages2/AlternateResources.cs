namespace Localized.Messages2
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class AlternateResources
    {
        private static ResourceManager resourceManager;
        private static object resourceCulture;

        internal AlternateResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (ReferenceEquals(resourceManager, null))
                {
                    resourceManager = new ResourceManager("Localized.Messages2.AlternateResources", typeof(AlternateResources).Assembly);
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

        internal static string GetLabel()
        {
            return Manager.GetString(GetResourceKey(11970), (CultureInfo)resourceCulture);
        }

        internal static string GetCaption()
        {
            return Manager.GetString(GetResourceKey(11988), (CultureInfo)resourceCulture);
        }

        private static string GetResourceKey(int id)
        {
            return (string)ResourceKeyLoader.Instance.uZYYw2Qo9nb(id);
        }
    }
}

/*
 * Serves three localized strings from its own embedded resource set, using the same chain as the
 * other resource classes. A GetString method hands its id to GetResourceKey, and LookupString
 * reads the resulting name from the ResourceManager that MessageManager builds once and caches.
 * This class alone owns its resourceCulture, so calling SetCulture here leaves the culture of the
 * other classes unchanged.
 */
namespace CeUvJnfOrpQtv5aVA6e
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class MessageResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static object resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager MessageManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // This base name ties the class to its own embedded resources. The ids 27246
                    // to 27282 also appear in the other classes, but here they are read from this
                    // set.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CeUvJnfOrpQtv5aVA6e.HVeUINffSowFrEgeyXD", typeof(MessageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static global::System.Globalization.CultureInfo GetCulture()
        {
            return ((global::System.Globalization.CultureInfo)(resourceCulture));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static void SetCulture(object value)
        {
            // No check is made here; the value takes effect on the next GetString call, because
            // every getter reads resourceCulture each time.
            resourceCulture = value;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27246()
        {
            // A non-CultureInfo value stored by SetCulture fails on this cast path with
            // InvalidCastException rather than at the time it is set.
            return ((string)(LookupString(ReadMessageManager(), GetResourceKey(27246), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27264()
        {
            return ((string)(LookupString(ReadMessageManager(), GetResourceKey(27264), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27282()
        {
            return ((string)(LookupString(ReadMessageManager(), GetResourceKey(27282), resourceCulture)));
        }

        internal static object ReadMessageManager()
        {
            return MessageManager;
        }

        internal static object GetResourceKey(int id)
        {
            return global::KeyLookup.ResourceLookup.huNoyAPPqiV(id);
        }

        internal static object LookupString(object manager, object key, object culture)
        {
            // A null culture is passed straight to ResourceManager.GetString, which then uses the
            // current UI culture and falls back to the neutral resources when a culture-specific
            // entry is missing.
            return ((global::System.Resources.ResourceManager)(manager)).GetString((string)(key), (global::System.Globalization.CultureInfo)(culture));
        }
    }
}

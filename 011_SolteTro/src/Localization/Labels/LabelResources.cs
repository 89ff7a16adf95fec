/*
 * Supplies twenty-two localized label strings from one embedded resource set. Each getter hands a
 * fixed numeric id to GetResourceKey, and the name returned by
 * KeyLookup.ResourceLookup.huNoyAPPqiV becomes the resource key. LookupString reads that key from
 * the ResourceManager built on first use by LabelManager and cached in resourceMan. The lookup
 * uses the culture in resourceCulture, which SetCulture stores and GetCulture reads back. Several
 * ids match getters in the other resource classes, but here they are always resolved against this
 * class's own manager.
 */
namespace Localization.Labels
{
    /// <summary>
    /// Only static members carry behaviour; the empty internal constructor creates no state, so
    /// instances are never needed.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class LabelResources
    {

        /// <summary>
        /// Starts null, is assigned once by the LabelManager getter and reused by all twenty-two
        /// getters through ReadLabelManager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Kept as object and cast to CultureInfo on every lookup, so a value of another type
        /// stored here makes each getter throw InvalidCastException. Null leaves culture choice to
        /// the current UI culture.
        /// </summary>
        private static object resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LabelResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager LabelManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The manager finds its data by this base name, not by the class's namespace,
                    // so moving or renaming the class keeps lookups working. Changing the string
                    // requires a matching embedded resource, or the first lookup throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dmIb3UfktDoVO3qyLSu.lheyNMfigaPU1KZQZ7w", typeof(LabelResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Returns null until SetCulture has been called with a culture.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static global::System.Globalization.CultureInfo GetCulture()
        {
            return ((global::System.Globalization.CultureInfo)(resourceCulture));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static void SetCulture(object value)
        {
            // Unchecked assignment. The new culture is used from the next getter call, since no
            // getter caches a string.
            resourceCulture = value;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27246()
        {
            // Example: GetString27246 calls ReadLabelManager, which may create the manager. It
            // passes 27246 to GetResourceKey and looks up the returned name under resourceCulture.
            // A missing entry returns null instead of throwing.
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27246), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString29642()
        {
            // The id is passed to GetResourceKey unchanged; nothing in this class depends on the
            // order or spacing of the ids.
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(29642), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString29882()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(29882), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString30122()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(30122), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString30362()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(30362), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString30602()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(30602), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString30842()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(30842), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString31082()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(31082), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString31322()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(31322), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString31562()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(31562), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString31802()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(31802), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27264()
        {
            // 27264 is also used by the other two classes; here it is read from the label resource
            // set.
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27264), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString32020()
        {
            // Same chain as the other getters; only the id passed to GetResourceKey differs.
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(32020), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString32040()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(32040), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString32060()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(32060), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27282()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27282), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27300()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27300), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27318()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27318), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27336()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27336), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27354()
        {
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27354), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27372()
        {
            // Same path as 27354 above; each getter makes a separate lookup, and no result is
            // stored in this class.
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(27372), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString33420()
        {
            // The last getter follows the same three-step chain: manager, key, then lookup under
            // the shared culture.
            return ((string)(LookupString(ReadLabelManager(), GetResourceKey(33420), resourceCulture)));
        }

        internal static object ReadLabelManager()
        {
            // Returning object means LookupString must cast it back; reading LabelManager here
            // triggers the one-time creation on the first call.
            return LabelManager;
        }

        internal static object GetResourceKey(int id)
        {
            // The result is cast with (string) in the getters' lookup, so huNoyAPPqiV must return
            // a string or null for this id.
            return global::KeyLookup.ResourceLookup.huNoyAPPqiV(id);
        }

        internal static object LookupString(object manager, object key, object culture)
        {
            // Both casts throw InvalidCastException on wrong types. With a null culture, GetString
            // uses the current UI culture and falls back to the neutral resources; an unknown name
            // returns null.
            return ((global::System.Resources.ResourceManager)(manager)).GetString((string)(key), (global::System.Globalization.CultureInfo)(culture));
        }
    }
}

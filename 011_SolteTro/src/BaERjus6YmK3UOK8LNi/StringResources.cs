/*
 * Reads localized strings from one embedded resource set in the assembly. Each numbered GetString
 * method passes its fixed id to GetResourceKey, which gets a resource name from
 * KeyLookup.ResourceLookup.huNoyAPPqiV. LookupString then asks the ResourceManager for that name
 * under the culture held in resourceCulture. The manager is built on the first read of
 * StringManager and cached in resourceMan. Every getter shares the culture field, and only
 * SetCulture changes it.
 */
namespace BaERjus6YmK3UOK8LNi
{
    /// <summary>
    /// Every member is static and the internal constructor holds no state, so an instance adds
    /// nothing over calling the static methods.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class StringResources
    {

        /// <summary>
        /// Null until StringManager is first read; after that the same manager is returned, and it
        /// keeps the resource sets it has loaded.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Held as object but read back with a CultureInfo cast, so SetCulture must be given a
        /// CultureInfo or null; any other type makes GetCulture and every GetString method throw
        /// InvalidCastException.
        /// </summary>
        private static object resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager StringManager
        {
            get
            {
                // Building the manager does not check the base name; if no embedded resource
                // matches it, the first GetString call throws MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaERjus6YmK3UOK8LNi.g7itHhsJLhh2m1fElmy", typeof(StringResources).Assembly);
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
            resourceCulture = value;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27246()
        {
            // Example: 27246 goes to huNoyAPPqiV, and the returned name is cast to string and
            // looked up. A name with no entry gives null, and a null name makes GetString throw
            // ArgumentNullException.
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27246), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27264()
        {
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27264), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27282()
        {
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27282), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27300()
        {
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27300), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27318()
        {
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27318), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27336()
        {
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27336), resourceCulture)));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string GetString27354()
        {
            return ((string)(LookupString(ReadStringManager(), GetResourceKey(27354), resourceCulture)));
        }

        internal static object ReadStringManager()
        {
            return StringManager;
        }

        internal static object GetResourceKey(int id)
        {
            // LookupString casts the returned object with (string), so it must be a string or
            // null.
            return global::KeyLookup.ResourceLookup.huNoyAPPqiV(id);
        }

        internal static object LookupString(object manager, object key, object culture)
        {
            return ((global::System.Resources.ResourceManager)(manager)).GetString((string)(key), (global::System.Globalization.CultureInfo)(culture));
        }
    }
}

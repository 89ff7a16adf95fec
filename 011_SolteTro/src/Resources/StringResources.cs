/*
 * Returns localized strings through a ResourceManager that is built on first use for the
 * "Resources.StringResources" base name, in the assembly of a type resolved from a metadata token.
 * Each string getter resolves a resource name from an integer id and passes it, the shared manager
 * and the stored culture to LookupString, which calls ResourceManager.GetString. The manager and
 * culture live in static object fields shared by all callers, so SetCulture affects every later
 * lookup.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using RuntimeSupport;
using MetadataHandles;

namespace Resources
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal partial class StringResources
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, then holds the instance returned
        /// on each later call.
        /// </summary>
        private static object resourceMan;
        /// <summary>
        /// Null until SetCulture runs; a null culture makes GetString use the current UI culture.
        /// </summary>
        private static object resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StringResources()
        {
            InitializeRuntime();
            InitializeInstance(this);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                ResourceManager temp;
                // IsUnavailable always returns false, so only the null test decides whether a
                // manager is created.
                if (IsSameReference(resourceMan, null) && !IsUnavailable())
                {
                    // The base name must match the embedded resource name in that assembly, or
                    // lookups throw MissingManifestResourceException.
                    temp = new ResourceManager("Resources.StringResources", ToType(GetTypeHandle(33555221)).Assembly);
                    resourceMan = temp;
                }
                return (ResourceManager)resourceMan;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CultureInfo GetCulture()
        {
            return (CultureInfo)resourceCulture;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCulture(object culture)
        {
            // Any object is accepted, but GetCulture and the string getters cast it to
            // CultureInfo, so a non-culture value makes them throw InvalidCastException.
            resourceCulture = culture;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetStringOne()
        {
            // GetString returns null when the resolved name has no entry for the culture or its
            // fallbacks.
            return (string)LookupString(GetResourceManager(), ResolveResourceName(12078), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetStringTwo()
        {
            return (string)LookupString(GetResourceManager(), ResolveResourceName(11970), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            Bootstrap.Preload();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAvailable()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUnavailable()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSameReference(object first, object second)
        {
            return object.ReferenceEquals(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return MetadataResolver.GetTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager()
        {
            return ResourceManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveResourceName(int id)
        {
            return ResourceHost.ResourceLookup.Resolve(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupString(object manager, object name, object culture)
        {
            return ((ResourceManager)manager).GetString((string)name, (CultureInfo)culture);
        }
    }
}

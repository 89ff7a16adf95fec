/*
 * Reads localized strings through a single ResourceManager that is created the first time it is
 * needed. The manager is built from a fixed base name and from the assembly of a type that is
 * resolved from an integer token, then cached in a static field. Each GetLocalizedText method
 * turns an integer into a resource key. It then passes the manager, the key and the stored culture
 * to InvokeGetString and casts the result to string. The culture stays null until
 * SetResourceCulture is called, so lookups follow the current UI culture by default.
 */
namespace epKvimvOI2CBRRSE1m1 {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        /// <summary>
        /// Typed as object, so the ResourceManager getter casts it on every read; only that getter
        /// assigns it.
        /// </summary>
        private static object resourceMan;
        /// <summary>
        /// Holds whatever SetResourceCulture was given; it stays null until then.
        /// </summary>
        private static object resourceCulture;
        
        /// <summary>
        /// Every member is static, so instances of this class carry no state.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The first access builds the manager; later accesses return the cached instance
                // without rebuilding it.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The assembly of the resolved type decides where resources are searched. If
                    // no resources under this base name exist there, or in a matching satellite
                    // assembly, GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("epKvimvOI2CBRRSE1m1.st4ROivonShZrIbtEsm", GetTypeFromHandle(GetTypeHandleFromToken(33555443)).Assembly);
                    resourceMan = temp;
                }
                return (global::System.Resources.ResourceManager)resourceMan;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static global::System.Globalization.CultureInfo GetResourceCulture() {
            return (global::System.Globalization.CultureInfo)resourceCulture;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static void SetResourceCulture(object a) {
            resourceCulture = a;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText01() {
            // The lookup runs as GetKeyObject(12078), then InvokeGetString with the cached manager
            // and the current resourceCulture. That returns the matching resource text, or null
            // when no resource has that name. All eight GetLocalizedText methods follow this path
            // and differ only in the integer passed.
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(12078), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText02() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(11970), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText03() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(11988), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText04() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(12006), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText05() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(12024), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText06() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(12042), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText07() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(12060), resourceCulture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLocalizedText08() {
            return ((string)(InvokeGetString(GetResourceManagerObject(), GetKeyObject(12516), resourceCulture)));
        }

        /// <summary>
        /// Passes the token on unchanged to TypeHost.TypeHandles.SA6yR6NFIeKdR and returns the
        /// handle it yields.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle GetTypeHandleFromToken(int token) {
            return TypeHost.TypeHandles.SA6yR6NFIeKdR(token);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a) {
            // Wraps Type.GetTypeFromHandle so that ResourceManager can reach the Assembly of the
            // resolved type.
            return global::System.Type.GetTypeFromHandle(a);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManagerObject() {
            // Reads through the property instead of the field, so calling this also triggers the
            // lazy creation on first use.
            return ResourceManager;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetKeyObject(int a) {
            // Returns whatever Resources2.StringTable.tT7Og0ed8MU yields for the integer;
            // InvokeGetString needs it to be a string, or its cast throws InvalidCastException.
            return Resources2.StringTable.tT7Og0ed8MU(a);
        }

        /// <summary>
        /// With a null culture, GetString uses the current UI culture. It falls back through parent
        /// cultures to the neutral resources before returning null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeGetString(object a, object b, object c) => ((global::System.Resources.ResourceManager)a).GetString((string)b, (global::System.Globalization.CultureInfo)c);
    }
}

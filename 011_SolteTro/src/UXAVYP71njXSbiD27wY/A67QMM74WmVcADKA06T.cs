/*
 * Gives typed access to localized strings in this assembly's resources. Each LocalizedTextNN
 * accessor passes a fixed integer to GetResourceId to get a resource name. It then hands the
 * cached manager, that name and the stored culture to LookupString, which calls
 * ResourceManager.GetString, and the accessor casts the result to string. The manager is created
 * by the ResourceManager property on first use. A culture set through SetCulture applies to every
 * accessor at once.
 */
namespace UXAVYP71njXSbiD27wY {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class A67QMM74WmVcADKA06T {
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Every accessor shares this field. While it is null, GetString falls back to the current
        /// thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal A67QMM74WmVcADKA06T() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built once on first access and then cached. No lock guards the
                // check, so simultaneous first calls may each build a manager, and the later
                // assignment is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UXAVYP71njXSbiD27wY.A67QMM74WmVcADKA06T", typeof(A67QMM74WmVcADKA06T).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        internal static global::System.Globalization.CultureInfo GetCulture() {
            return resourceCulture;
        }

        internal static void SetCulture(object value) {
            // The cast means an argument that is not a CultureInfo throws InvalidCastException.
            // Passing null returns lookups to the thread's UI culture.
            resourceCulture = (global::System.Globalization.CultureInfo)value;
        }

        internal static string LocalizedText01() {
            // The integer is not the resource name itself, because GetResourceId turns it into the
            // name. If that name is missing from every culture's resources, GetString returns
            // null, and so does this accessor.
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12078), resourceCulture)));
        }
        
        internal static string LocalizedText02() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12096), resourceCulture)));
        }
        
        internal static string LocalizedText03() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12116), resourceCulture)));
        }
        
        internal static string LocalizedText04() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12136), resourceCulture)));
        }
        
        internal static string LocalizedText05() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12156), resourceCulture)));
        }
        
        internal static string LocalizedText06() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12176), resourceCulture)));
        }
        
        internal static string LocalizedText07() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12196), resourceCulture)));
        }
        
        internal static string LocalizedText08() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12216), resourceCulture)));
        }
        
        internal static string LocalizedText09() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12236), resourceCulture)));
        }
        
        internal static string LocalizedText10() {
            // The ids do not follow the accessor numbers: LocalizedText10 to 15 use ids below the
            // one used by LocalizedText01. Match accessors by their literal id, not by their
            // position in the list.
            return ((string)(LookupString(GetResourceManager(), GetResourceId(11970), resourceCulture)));
        }
        
        internal static string LocalizedText11() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(11988), resourceCulture)));
        }
        
        internal static string LocalizedText12() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12006), resourceCulture)));
        }
        
        internal static string LocalizedText13() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12024), resourceCulture)));
        }
        
        internal static string LocalizedText14() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12042), resourceCulture)));
        }

        internal static string LocalizedText15() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12060), resourceCulture)));
        }

        internal static string LocalizedText16() {
            // LocalizedText16 and 17 take ids from a higher range but follow the same lookup path
            // as the rest.
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12516), resourceCulture)));
        }

        internal static string LocalizedText17() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12534), resourceCulture)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            return ResourceManager;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceId(int id) {
            // The result is typed as object and used as the resource name. LookupString casts it
            // to string, so a value that is not a string throws InvalidCastException there.
            return global::ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupString(object manager, object name, object culture) {
            // Casts each argument back to its real type before calling GetString. A null culture
            // means the current UI culture is used.
            return ((global::System.Resources.ResourceManager)manager).GetString((string)name, (global::System.Globalization.CultureInfo)culture);
        }
    }
}

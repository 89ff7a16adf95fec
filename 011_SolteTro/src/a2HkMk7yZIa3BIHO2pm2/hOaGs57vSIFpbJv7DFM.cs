/*
 * Gives typed access to localized strings in this assembly's resources. Each accessor turns a
 * fixed integer into a resource name through GetResourceId. LookupString then fetches that name
 * from the ResourceManager, built on first use, under resourceCulture. LocalizedText00 is a
 * property and the others are methods, but all take the same path, and a culture set through
 * SetCulture affects all of them.
 */
namespace a2HkMk7yZIa3BIHO2pm2 {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class hOaGs57vSIFpbJv7DFM {
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// This stays null until SetCulture runs, and while it is null lookups use the thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal hOaGs57vSIFpbJv7DFM() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // First access builds and caches the manager. The check takes no lock, so racing
                // first calls may each build one, and the last write stays.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("a2HkMk7yZIa3BIHO2pm.hOaGs57vSIFpbJv7DFM", typeof(hOaGs57vSIFpbJv7DFM).Assembly);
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
            // An argument that is not a CultureInfo throws InvalidCastException here rather than
            // at lookup time.
            resourceCulture = (global::System.Globalization.CultureInfo)value;
        }

        internal static string LocalizedText01() {
            // Uses the same id, 12078, as the accessor of the same name in UXAVYP71njXSbiD27wY.
            // The lookup goes through this class's own manager, so the resulting name is searched
            // for in this class's resource set.
            return ((string)(LookupString(GetResourceManager(), GetResourceId(12078), resourceCulture)));
        }
        
        internal static string LocalizedText00 {
            get {
                // Exposed as a property, so callers read it without parentheses. A missing name
                // yields null.
                return ((string)(LookupString(GetResourceManager(), GetResourceId(452840), resourceCulture)));
            }
        }
        
        internal static string LocalizedText02() {
            // LocalizedText02 to 08 use ids spaced eight apart, from 953300 through 953348.
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953300), resourceCulture)));
        }
        
        internal static string LocalizedText03() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953308), resourceCulture)));
        }
        
        internal static string LocalizedText04() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953316), resourceCulture)));
        }
        
        internal static string LocalizedText05() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953324), resourceCulture)));
        }
        
        internal static string LocalizedText06() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953332), resourceCulture)));
        }
        
        internal static string LocalizedText07() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953340), resourceCulture)));
        }
        
        internal static string LocalizedText08() {
            return ((string)(LookupString(GetResourceManager(), GetResourceId(953348), resourceCulture)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            // Like the other two helpers, this is typed as object and marked NoInlining, so each
            // lookup makes a separate call to it.
            return ResourceManager;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceId(int id) {
            return global::ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupString(object manager, object name, object culture) {
            // Casts the arguments back to ResourceManager, string and CultureInfo. A wrong type in
            // any argument throws InvalidCastException.
            return ((global::System.Resources.ResourceManager)manager).GetString((string)name, (global::System.Globalization.CultureInfo)culture);
        }
    }
}

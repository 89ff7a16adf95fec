/*
 * Provides a ResourceManager for this assembly, created on first use, and a stored culture that
 * callers can read and replace. The manager is built on the first read of ResourceManager and
 * reused afterwards. The culture field stays null until SetCulture assigns it.
 */
namespace NmJ9hQ7x5rT9yUoWLRl2 {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class JqwpRI75btvmQo2UFNK {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal JqwpRI75btvmQo2UFNK() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Only the first read builds the manager, and later reads return the cached
                // instance. The check takes no lock, so concurrent first reads may each build one,
                // and the last assignment is the one kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NmJ9hQ7x5rT9yUoWLRl.JqwpRI75btvmQo2UFNK", typeof(JqwpRI75btvmQo2UFNK).Assembly);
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
            // An argument that is not a CultureInfo throws InvalidCastException, while null is
            // accepted.
            resourceCulture = (global::System.Globalization.CultureInfo)value;
        }
    }
}

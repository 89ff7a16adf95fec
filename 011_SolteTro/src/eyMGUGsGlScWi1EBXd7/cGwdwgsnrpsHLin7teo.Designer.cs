namespace eyMGUGsGlScWi1EBXd7 {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class cGwdwgsnrpsHLin7teo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static object resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal cGwdwgsnrpsHLin7teo() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("eyMGUGsGlScWi1EBXd7.cGwdwgsnrpsHLin7teo", typeof(cGwdwgsnrpsHLin7teo).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Globalization.CultureInfo GetResourceCulture() {
            return (global::System.Globalization.CultureInfo)resourceCulture;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetResourceCulture(object value) {
            resourceCulture = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetPrimaryText() {
            return ResourceManager.GetString((string)LoadResourceKey(27246), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetSecondaryText() {
            return ResourceManager.GetString((string)LoadResourceKey(29642), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetTitleText() {
            return ResourceManager.GetString((string)LoadResourceKey(29882), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetHeaderText() {
            return ResourceManager.GetString((string)LoadResourceKey(30122), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetFooterText() {
            return ResourceManager.GetString((string)LoadResourceKey(30362), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetErrorText() {
            return ResourceManager.GetString((string)LoadResourceKey(30602), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetWarningText() {
            return ResourceManager.GetString((string)LoadResourceKey(30842), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetInfoText() {
            return ResourceManager.GetString((string)LoadResourceKey(31082), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetLabelText() {
            return ResourceManager.GetString((string)LoadResourceKey(27264), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetButtonText() {
            return ResourceManager.GetString((string)LoadResourceKey(27282), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetMenuText() {
            return ResourceManager.GetString((string)LoadResourceKey(27300), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetToolTipText() {
            return ResourceManager.GetString((string)LoadResourceKey(27318), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetDialogText() {
            return ResourceManager.GetString((string)LoadResourceKey(27336), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetStatusText() {
            return ResourceManager.GetString((string)LoadResourceKey(27354), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetHelpText() {
            return ResourceManager.GetString((string)LoadResourceKey(27372), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetCaptionText() {
            return ResourceManager.GetString((string)LoadResourceKey(33420), (global::System.Globalization.CultureInfo)resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadResourceKey(int id) {
            return global::KeyLookup.ResourceLookup.huNoyAPPqiV(id);
        }
    }
}

namespace Resources.Errors {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ErrorStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("cDe2B37atND58yhLpf2.jScLG37Yq2Qd1FYfBd0", typeof(ErrorStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo GetCulture() {
            return resourceCulture;
        }
        
        internal static void SetCulture(object value) {
            resourceCulture = (global::System.Globalization.CultureInfo)value;
        }
        
        internal static string ErrorText01() {
            return ResourceManager.GetString(LookupResourceKey(11970), resourceCulture);
        }
        
        internal static string ErrorText02() {
            return ResourceManager.GetString(LookupResourceKey(11988), resourceCulture);
        }
        
        internal static string ErrorText03() {
            return ResourceManager.GetString(LookupResourceKey(12006), resourceCulture);
        }
        
        internal static string ErrorText04() {
            return ResourceManager.GetString(LookupResourceKey(12024), resourceCulture);
        }
        
        internal static string ErrorText05() {
            return ResourceManager.GetString(LookupResourceKey(12042), resourceCulture);
        }
        
        internal static string ErrorText06() {
            return ResourceManager.GetString(LookupResourceKey(12078), resourceCulture);
        }
        
        private static string LookupResourceKey(int offset) {
            return (string)global::ResourceHost.ResourceLookup.rU6wnu7gqmO(offset);
        }
    }
}

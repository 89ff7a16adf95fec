namespace Resources.Messages {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MessageStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("yBGI7V7OB99Qt8OSjMl.JmOHfw7rUCmNp7n0g9T", typeof(MessageStrings).Assembly);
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
        
        internal static string MessageText01() {
            return ResourceManager.GetString(LookupResourceKey(11970), resourceCulture);
        }
        
        internal static string MessageText02() {
            return ResourceManager.GetString(LookupResourceKey(11988), resourceCulture);
        }
        
        internal static string MessageText03() {
            return ResourceManager.GetString(LookupResourceKey(12006), resourceCulture);
        }
        
        internal static string MessageText04() {
            return ResourceManager.GetString(LookupResourceKey(12024), resourceCulture);
        }
        
        internal static string MessageText05() {
            return ResourceManager.GetString(LookupResourceKey(12042), resourceCulture);
        }
        
        internal static string MessageText06() {
            return ResourceManager.GetString(LookupResourceKey(12060), resourceCulture);
        }
        
        internal static string MessageText07() {
            return ResourceManager.GetString(LookupResourceKey(12078), resourceCulture);
        }
        
        internal static string MessageText08() {
            return ResourceManager.GetString(LookupResourceKey(12096), resourceCulture);
        }
        
        internal static string MessageText09() {
            return ResourceManager.GetString(LookupResourceKey(12116), resourceCulture);
        }
        
        internal static string MessageText10() {
            return ResourceManager.GetString(LookupResourceKey(12136), resourceCulture);
        }
        
        internal static string MessageText11() {
            return ResourceManager.GetString(LookupResourceKey(12156), resourceCulture);
        }
        
        internal static string MessageText12() {
            return ResourceManager.GetString(LookupResourceKey(12516), resourceCulture);
        }
        
        internal static string MessageText13() {
            return ResourceManager.GetString(LookupResourceKey(12534), resourceCulture);
        }
        
        private static string LookupResourceKey(int offset) {
            return (string)global::ResourceHost.ResourceLookup.rU6wnu7gqmO(offset);
        }
    }
}

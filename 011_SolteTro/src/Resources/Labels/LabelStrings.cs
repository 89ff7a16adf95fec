namespace Resources.Labels {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class LabelStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LabelStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("V9cqdH7weTSOIdILUQj.YpXtBA7WOp4UPIIG0ZT", typeof(LabelStrings).Assembly);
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
        
        internal static string LabelText01() {
            return ResourceManager.GetString(LookupResourceKey(11970), resourceCulture);
        }
        
        internal static string LabelText02() {
            return ResourceManager.GetString(LookupResourceKey(11988), resourceCulture);
        }
        
        internal static string LabelText03() {
            return ResourceManager.GetString(LookupResourceKey(12006), resourceCulture);
        }
        
        internal static string LabelText04() {
            return ResourceManager.GetString(LookupResourceKey(12024), resourceCulture);
        }
        
        internal static string LabelText05() {
            return ResourceManager.GetString(LookupResourceKey(12042), resourceCulture);
        }
        
        internal static string LabelText06() {
            return ResourceManager.GetString(LookupResourceKey(12060), resourceCulture);
        }
        
        internal static string LabelText07() {
            return ResourceManager.GetString(LookupResourceKey(12078), resourceCulture);
        }
        
        internal static string LabelText08() {
            return ResourceManager.GetString(LookupResourceKey(12516), resourceCulture);
        }
        
        internal static string LabelText09() {
            return ResourceManager.GetString(LookupResourceKey(12534), resourceCulture);
        }
        
        internal static string LabelText10() {
            return ResourceManager.GetString(LookupResourceKey(913208), resourceCulture);
        }
        
        internal static string LabelText11() {
            return ResourceManager.GetString(LookupResourceKey(913238), resourceCulture);
        }
        
        internal static string LabelText12() {
            return ResourceManager.GetString(LookupResourceKey(913290), resourceCulture);
        }
        
        internal static string LabelText13() {
            return ResourceManager.GetString(LookupResourceKey(913336), resourceCulture);
        }
        
        internal static string LabelText14() {
            return ResourceManager.GetString(LookupResourceKey(913404), resourceCulture);
        }
        
        private static string LookupResourceKey(int offset) {
            return (string)global::ResourceHost.ResourceLookup.rU6wnu7gqmO(offset);
        }
    }
}

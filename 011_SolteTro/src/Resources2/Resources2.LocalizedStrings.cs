/*
 * Supplies localized text through static accessors that share one lazily created ResourceManager
 * and one optional culture override. Each numbered accessor passes a fixed integer id to
 * ResolveResourceKey, which asks ResourceHost.ResourceLookup for the resource name. The accessor
 * then looks that name up with ResourceManager.GetString under resourceCulture. The manager is
 * built on the first read of ResourceManager from a manifest resource in the assembly holding
 * LocalizedStrings, so no setup call is needed before any accessor runs. Because both fields are
 * static, setting Culture changes the result of every later lookup across the whole class, on
 * every thread.
 */
namespace Resources2 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class LocalizedStrings {
        
        /// <summary>
        /// Cached manager, null until the first read of ResourceManager and then reused by every
        /// accessor. Nothing in the class assigns it again after that first read, so the same
        /// instance serves all later calls for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. While it stays null, ResourceManager falls back
        /// to the calling thread's CurrentUICulture, so different threads can receive text in
        /// different languages for the same accessor.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor does nothing and the class holds no instance state. All members are
        /// static, so callers reach the text without creating an object.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created only when the cached field is still null. Later reads
                // skip this branch and return the same instance. ReferenceEquals compares with
                // null directly, so no overloaded equality operator takes part in the check.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager is bound to the given base name and to the assembly containing
                    // LocalizedStrings. Constructing it does not load any resources yet. A base
                    // name that matches no embedded resource therefore shows up only when an
                    // accessor first calls GetString, which then throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ysJ5k33kB359ApLdrB.GWSar9T2ZQQwp6VSwu", typeof(LocalizedStrings).Assembly);
                    // The field is assigned from a local, so it receives the manager only after
                    // construction has finished.
                    resourceMan = temp;
                }
                // Every accessor reaches the manager through this getter rather than the field,
                // which guarantees the lazy creation above has happened before any lookup.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns whatever was last assigned through the setter. Null means no override,
                // and lookups then use each thread's current UI culture.
                return resourceCulture;
            }
            set {
                // Any CultureInfo, or null, is accepted without checks. The new value affects only
                // accessor calls made after it is set. Strings already returned to callers keep
                // the language they were fetched in.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Turns a numeric id into the resource name that GetString expects. It calls
        /// ResourceHost.ResourceLookup.rU6wnu7gqmO with the id and casts the object it returns to
        /// string. A null result passes the cast and comes back as null. A result of any other
        /// non-string type throws InvalidCastException here, before ResourceManager is touched.
        /// </summary>
        internal static string ResolveResourceKey(int keyId) {
            return (string)ResourceHost.ResourceLookup.rU6wnu7gqmO(keyId);
        }
        
        /// <summary>
        /// Each ResourceTextNNN method follows the same two steps: resolve a fixed id, then fetch
        /// the text. For example, ResourceText001 sends 366902 to ResolveResourceKey and passes the
        /// returned name, together with resourceCulture, to GetString. If the resolved name is
        /// null, GetString throws ArgumentNullException. If no entry with that name exists in the
        /// culture or its fallbacks, the method returns null rather than throwing.
        /// </summary>
        internal static string ResourceText001() {
            return ResourceManager.GetString(ResolveResourceKey(366902), resourceCulture);
        }
        
        /// <summary>
        /// Through ResourceText100 the ids rise with the accessor number, from 366936 here to
        /// 370204 there. No code in this class depends on that order, because each call resolves
        /// its own id independently of the others.
        /// </summary>
        internal static string ResourceText002() {
            return ResourceManager.GetString(ResolveResourceKey(366936), resourceCulture);
        }
        
        internal static string ResourceText003() {
            return ResourceManager.GetString(ResolveResourceKey(366968), resourceCulture);
        }
        
        internal static string ResourceText004() {
            return ResourceManager.GetString(ResolveResourceKey(366994), resourceCulture);
        }
        
        internal static string ResourceText005() {
            return ResourceManager.GetString(ResolveResourceKey(367022), resourceCulture);
        }
        
        internal static string ResourceText006() {
            return ResourceManager.GetString(ResolveResourceKey(367054), resourceCulture);
        }
        
        internal static string ResourceText007() {
            return ResourceManager.GetString(ResolveResourceKey(367090), resourceCulture);
        }
        
        internal static string ResourceText008() {
            return ResourceManager.GetString(ResolveResourceKey(367120), resourceCulture);
        }
        
        internal static string ResourceText009() {
            return ResourceManager.GetString(ResolveResourceKey(367162), resourceCulture);
        }
        
        internal static string ResourceText010() {
            return ResourceManager.GetString(ResolveResourceKey(367198), resourceCulture);
        }
        
        internal static string ResourceText011() {
            return ResourceManager.GetString(ResolveResourceKey(367236), resourceCulture);
        }
        
        internal static string ResourceText012() {
            return ResourceManager.GetString(ResolveResourceKey(367274), resourceCulture);
        }
        
        internal static string ResourceText013() {
            return ResourceManager.GetString(ResolveResourceKey(367314), resourceCulture);
        }
        
        internal static string ResourceText014() {
            return ResourceManager.GetString(ResolveResourceKey(367352), resourceCulture);
        }
        
        internal static string ResourceText015() {
            return ResourceManager.GetString(ResolveResourceKey(367384), resourceCulture);
        }
        
        internal static string ResourceText016() {
            return ResourceManager.GetString(ResolveResourceKey(367410), resourceCulture);
        }
        
        internal static string ResourceText017() {
            return ResourceManager.GetString(ResolveResourceKey(367438), resourceCulture);
        }
        
        internal static string ResourceText018() {
            return ResourceManager.GetString(ResolveResourceKey(367468), resourceCulture);
        }
        
        internal static string ResourceText019() {
            return ResourceManager.GetString(ResolveResourceKey(367512), resourceCulture);
        }
        
        /// <summary>
        /// GetString returns the entry only when it is stored as a string. An entry with the
        /// resolved name that holds some other type makes GetString throw
        /// InvalidOperationException, so that failure would surface from this accessor.
        /// </summary>
        internal static string ResourceText020() {
            return ResourceManager.GetString(ResolveResourceKey(367540), resourceCulture);
        }
        
        internal static string ResourceText021() {
            return ResourceManager.GetString(ResolveResourceKey(367588), resourceCulture);
        }
        
        internal static string ResourceText022() {
            return ResourceManager.GetString(ResolveResourceKey(367628), resourceCulture);
        }
        
        internal static string ResourceText023() {
            return ResourceManager.GetString(ResolveResourceKey(367666), resourceCulture);
        }
        
        internal static string ResourceText024() {
            return ResourceManager.GetString(ResolveResourceKey(367712), resourceCulture);
        }
        
        internal static string ResourceText025() {
            return ResourceManager.GetString(ResolveResourceKey(367750), resourceCulture);
        }
        
        internal static string ResourceText026() {
            return ResourceManager.GetString(ResolveResourceKey(367790), resourceCulture);
        }
        
        internal static string ResourceText027() {
            return ResourceManager.GetString(ResolveResourceKey(367826), resourceCulture);
        }
        
        internal static string ResourceText028() {
            return ResourceManager.GetString(ResolveResourceKey(367874), resourceCulture);
        }
        
        internal static string ResourceText029() {
            return ResourceManager.GetString(ResolveResourceKey(367918), resourceCulture);
        }
        
        internal static string ResourceText030() {
            return ResourceManager.GetString(ResolveResourceKey(367958), resourceCulture);
        }
        
        internal static string ResourceText031() {
            return ResourceManager.GetString(ResolveResourceKey(367990), resourceCulture);
        }
        
        internal static string ResourceText032() {
            return ResourceManager.GetString(ResolveResourceKey(368020), resourceCulture);
        }
        
        internal static string ResourceText033() {
            return ResourceManager.GetString(ResolveResourceKey(368060), resourceCulture);
        }
        
        internal static string ResourceText034() {
            return ResourceManager.GetString(ResolveResourceKey(368106), resourceCulture);
        }
        
        internal static string ResourceText035() {
            return ResourceManager.GetString(ResolveResourceKey(368150), resourceCulture);
        }
        
        internal static string ResourceText036() {
            return ResourceManager.GetString(ResolveResourceKey(368198), resourceCulture);
        }
        
        internal static string ResourceText037() {
            return ResourceManager.GetString(ResolveResourceKey(368226), resourceCulture);
        }
        
        internal static string ResourceText038() {
            return ResourceManager.GetString(ResolveResourceKey(368252), resourceCulture);
        }
        
        internal static string ResourceText039() {
            return ResourceManager.GetString(ResolveResourceKey(368274), resourceCulture);
        }
        
        internal static string ResourceText040() {
            return ResourceManager.GetString(ResolveResourceKey(368310), resourceCulture);
        }
        
        internal static string ResourceText041() {
            return ResourceManager.GetString(ResolveResourceKey(368344), resourceCulture);
        }
        
        internal static string ResourceText042() {
            return ResourceManager.GetString(ResolveResourceKey(368372), resourceCulture);
        }
        
        internal static string ResourceText043() {
            return ResourceManager.GetString(ResolveResourceKey(368402), resourceCulture);
        }
        
        internal static string ResourceText044() {
            return ResourceManager.GetString(ResolveResourceKey(368436), resourceCulture);
        }
        
        internal static string ResourceText045() {
            return ResourceManager.GetString(ResolveResourceKey(368468), resourceCulture);
        }
        
        internal static string ResourceText046() {
            return ResourceManager.GetString(ResolveResourceKey(368506), resourceCulture);
        }
        
        internal static string ResourceText047() {
            return ResourceManager.GetString(ResolveResourceKey(368546), resourceCulture);
        }
        
        internal static string ResourceText048() {
            return ResourceManager.GetString(ResolveResourceKey(368588), resourceCulture);
        }
        
        internal static string ResourceText049() {
            return ResourceManager.GetString(ResolveResourceKey(368628), resourceCulture);
        }
        
        /// <summary>
        /// Like every accessor, this one reads resourceCulture at the moment of the call. A Culture
        /// change made between two calls to ResourceText050 can therefore yield different text for
        /// the same id 368640.
        /// </summary>
        internal static string ResourceText050() {
            return ResourceManager.GetString(ResolveResourceKey(368640), resourceCulture);
        }
        
        internal static string ResourceText051() {
            return ResourceManager.GetString(ResolveResourceKey(368652), resourceCulture);
        }
        
        internal static string ResourceText052() {
            return ResourceManager.GetString(ResolveResourceKey(368694), resourceCulture);
        }
        
        internal static string ResourceText053() {
            return ResourceManager.GetString(ResolveResourceKey(368724), resourceCulture);
        }
        
        internal static string ResourceText054() {
            return ResourceManager.GetString(ResolveResourceKey(368762), resourceCulture);
        }
        
        internal static string ResourceText055() {
            return ResourceManager.GetString(ResolveResourceKey(368798), resourceCulture);
        }
        
        internal static string ResourceText056() {
            return ResourceManager.GetString(ResolveResourceKey(368822), resourceCulture);
        }
        
        internal static string ResourceText057() {
            return ResourceManager.GetString(ResolveResourceKey(368860), resourceCulture);
        }
        
        internal static string ResourceText058() {
            return ResourceManager.GetString(ResolveResourceKey(368906), resourceCulture);
        }
        
        internal static string ResourceText059() {
            return ResourceManager.GetString(ResolveResourceKey(368928), resourceCulture);
        }
        
        internal static string ResourceText060() {
            return ResourceManager.GetString(ResolveResourceKey(368946), resourceCulture);
        }
        
        internal static string ResourceText061() {
            return ResourceManager.GetString(ResolveResourceKey(368964), resourceCulture);
        }
        
        internal static string ResourceText062() {
            return ResourceManager.GetString(ResolveResourceKey(368982), resourceCulture);
        }
        
        internal static string ResourceText063() {
            return ResourceManager.GetString(ResolveResourceKey(369032), resourceCulture);
        }
        
        internal static string ResourceText064() {
            return ResourceManager.GetString(ResolveResourceKey(369068), resourceCulture);
        }
        
        internal static string ResourceText065() {
            return ResourceManager.GetString(ResolveResourceKey(369100), resourceCulture);
        }
        
        internal static string ResourceText066() {
            return ResourceManager.GetString(ResolveResourceKey(369126), resourceCulture);
        }
        
        internal static string ResourceText067() {
            return ResourceManager.GetString(ResolveResourceKey(369148), resourceCulture);
        }
        
        internal static string ResourceText068() {
            return ResourceManager.GetString(ResolveResourceKey(369172), resourceCulture);
        }
        
        internal static string ResourceText069() {
            return ResourceManager.GetString(ResolveResourceKey(369196), resourceCulture);
        }
        
        internal static string ResourceText070() {
            return ResourceManager.GetString(ResolveResourceKey(369220), resourceCulture);
        }
        
        internal static string ResourceText071() {
            return ResourceManager.GetString(ResolveResourceKey(369244), resourceCulture);
        }
        
        internal static string ResourceText072() {
            return ResourceManager.GetString(ResolveResourceKey(369268), resourceCulture);
        }
        
        internal static string ResourceText073() {
            return ResourceManager.GetString(ResolveResourceKey(369292), resourceCulture);
        }
        
        internal static string ResourceText074() {
            return ResourceManager.GetString(ResolveResourceKey(369316), resourceCulture);
        }
        
        internal static string ResourceText075() {
            return ResourceManager.GetString(ResolveResourceKey(369350), resourceCulture);
        }
        
        internal static string ResourceText076() {
            return ResourceManager.GetString(ResolveResourceKey(369392), resourceCulture);
        }
        
        internal static string ResourceText077() {
            return ResourceManager.GetString(ResolveResourceKey(369428), resourceCulture);
        }
        
        internal static string ResourceText078() {
            return ResourceManager.GetString(ResolveResourceKey(369452), resourceCulture);
        }
        
        internal static string ResourceText079() {
            return ResourceManager.GetString(ResolveResourceKey(369486), resourceCulture);
        }
        
        /// <summary>
        /// The accessor returns the GetString result unchecked. Callers receive null whenever the
        /// resolved name has no entry in the requested culture, its parent cultures or the neutral
        /// resources, and must handle that case themselves.
        /// </summary>
        internal static string ResourceText080() {
            return ResourceManager.GetString(ResolveResourceKey(369516), resourceCulture);
        }
        
        internal static string ResourceText081() {
            return ResourceManager.GetString(ResolveResourceKey(369548), resourceCulture);
        }
        
        internal static string ResourceText082() {
            return ResourceManager.GetString(ResolveResourceKey(369580), resourceCulture);
        }
        
        internal static string ResourceText083() {
            return ResourceManager.GetString(ResolveResourceKey(369612), resourceCulture);
        }
        
        internal static string ResourceText084() {
            return ResourceManager.GetString(ResolveResourceKey(369644), resourceCulture);
        }
        
        internal static string ResourceText085() {
            return ResourceManager.GetString(ResolveResourceKey(369676), resourceCulture);
        }
        
        internal static string ResourceText086() {
            return ResourceManager.GetString(ResolveResourceKey(369708), resourceCulture);
        }
        
        internal static string ResourceText087() {
            return ResourceManager.GetString(ResolveResourceKey(369740), resourceCulture);
        }
        
        internal static string ResourceText088() {
            return ResourceManager.GetString(ResolveResourceKey(369772), resourceCulture);
        }
        
        internal static string ResourceText089() {
            return ResourceManager.GetString(ResolveResourceKey(369804), resourceCulture);
        }
        
        internal static string ResourceText090() {
            return ResourceManager.GetString(ResolveResourceKey(369850), resourceCulture);
        }
        
        internal static string ResourceText091() {
            return ResourceManager.GetString(ResolveResourceKey(369906), resourceCulture);
        }
        
        internal static string ResourceText092() {
            return ResourceManager.GetString(ResolveResourceKey(369940), resourceCulture);
        }
        
        internal static string ResourceText093() {
            return ResourceManager.GetString(ResolveResourceKey(369968), resourceCulture);
        }
        
        internal static string ResourceText094() {
            return ResourceManager.GetString(ResolveResourceKey(369996), resourceCulture);
        }
        
        internal static string ResourceText095() {
            return ResourceManager.GetString(ResolveResourceKey(370026), resourceCulture);
        }
        
        internal static string ResourceText096() {
            return ResourceManager.GetString(ResolveResourceKey(370052), resourceCulture);
        }
        
        internal static string ResourceText097() {
            return ResourceManager.GetString(ResolveResourceKey(370090), resourceCulture);
        }
        
        internal static string ResourceText098() {
            return ResourceManager.GetString(ResolveResourceKey(370130), resourceCulture);
        }
        
        internal static string ResourceText099() {
            return ResourceManager.GetString(ResolveResourceKey(370166), resourceCulture);
        }
        
        internal static string ResourceText100() {
            return ResourceManager.GetString(ResolveResourceKey(370204), resourceCulture);
        }
        
        /// <summary>
        /// ResourceText101 and ResourceText102 use the smaller ids 12078 and 11970, outside the
        /// rising run of the earlier accessors. They still go through the same ResolveResourceKey
        /// and GetString path, so the same null, cast and culture rules apply to them.
        /// </summary>
        internal static string ResourceText101() {
            return ResourceManager.GetString(ResolveResourceKey(12078), resourceCulture);
        }
        
        /// <summary>
        /// Like the other accessors, this method repeats both the id resolution and the lookup on
        /// every call and keeps no cache of its own. Any reuse of loaded resource sets across calls
        /// is left to ResourceManager.
        /// </summary>
        internal static string ResourceText102() {
            return ResourceManager.GetString(ResolveResourceKey(11970), resourceCulture);
        }
    }
}

/*
 * Serves ten localized strings from one lazily built ResourceManager. Each LocalizedText method
 * gets the shared manager from GetResourceManager and turns a fixed integer into a resource key
 * through GetResourceKey. It then passes both, with the stored culture, to GetStringFromManager,
 * which calls ResourceManager.GetString. The two static fields are the only state and are shared
 * by every call: resourceMan is filled on first access to ResourceManager and reused afterward,
 * and resourceCulture holds whatever set_Culture last stored.
 */
using System;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal partial class ResourceStrings
{
    
    /// <summary>
    /// Holds the cached ResourceManager typed as object; it is null until the ResourceManager
    /// getter first runs, then the same instance serves every later lookup.
    /// </summary>
    private static object resourceMan;
    
    /// <summary>
    /// Culture passed to every lookup; it stays null unless set_Culture is called, and with null
    /// GetString falls back to the current UI culture.
    /// </summary>
    private static object resourceCulture;

    /// <summary>
    /// Runs EnsureInitialized before handing the new instance to FxOZMXJgqG9Gp0YrpK23, so that call
    /// sees whatever EnsureInitialized sets up.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal ResourceStrings() {
        EnsureInitialized();
        FxOZMXJgqG9Gp0YrpK23(this);
    }

    /// <summary>
    /// Creates the manager on first read and returns the cached one afterward, so the base name and
    /// assembly are fixed once the first lookup has run.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            // Reference comparison bypasses any overloaded equality; only a null field leads to
            // construction.
            if (IsSameReference(resourceMan, null)) {
                // The assembly comes from the type resolved for the integer through
                // GetTypeHandleFromToken and GetTypeFromHandle, and resources are looked up under
                // the given base name in that assembly.
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("kig3erog863fbLPAnH.wxImfBaxtRjaympiIy", GetTypeFromHandle(GetTypeHandleFromToken(33554557)).Assembly);
                resourceMan = temp;
            }
            // The cast matches the type stored just above, since this getter is the only place in
            // the class that writes resourceMan.
            return (global::System.Resources.ResourceManager)resourceMan;
        }
    }

    /// <summary>
    /// Returns the stored culture, or null when none was set; a stored value that is not a
    /// CultureInfo makes this cast throw InvalidCastException.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static global::System.Globalization.CultureInfo get_Culture() {
        return (global::System.Globalization.CultureInfo)resourceCulture;
    }

    /// <summary>
    /// Accepts any object without a check, but the value must be a CultureInfo or null, because
    /// get_Culture and GetStringFromManager both cast it to CultureInfo.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static void set_Culture(object value) {
        resourceCulture = value;
    }

    /// <summary>
    /// The LocalizedText methods differ only in the integer given to GetResourceKey. The culture is
    /// read at call time, so a later set_Culture changes what the next call returns.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText01() {
        // Returns null when the resources hold no entry for the key, following
        // ResourceManager.GetString.
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27246), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText02() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(29642), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText03() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27264), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText04() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27282), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText05() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27300), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText06() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27318), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText07() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27336), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText08() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27354), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText09() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(27372), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LocalizedText10() {
        return (string)GetStringFromManager(GetResourceManager(), GetResourceKey(33376), resourceCulture);
    }

    /// <summary>
    /// Forwards the integer to ModuleHandleAccess and returns the RuntimeTypeHandle it yields;
    /// within this class it is used only when the manager is first built.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static global::System.RuntimeTypeHandle GetTypeHandleFromToken(int token) => ModuleHandleAccess.YalbfmdOoir1F5KHySG.dAyKnZuDUy9o6(token);
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) => global::System.Type.GetTypeFromHandle(handle);
    
    /// <summary>
    /// Goes through the lazy ResourceManager getter, so the first string lookup is what creates the
    /// manager.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetResourceManager() => ResourceManager;
    
    /// <summary>
    /// Turns a numeric id into the key object; GetStringFromManager casts the result to string, so
    /// a non-string result throws there.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetResourceKey(int id) => ConstantLoader.fkOdnmdt3VIxbIDNCSE.xxIafotv0hm(id);
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse() => false;
    
    /// <summary>
    /// Delegates setup to ResourceInitializer; the constructor calls it before any other work.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void EnsureInitialized() => ResourceInitializer.wl5PiidmyvrPa7vEW2R.URqKnZbzvaLKh();
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue() => true;
    
    /// <summary>
    /// Casts all three arguments back to their real types. A null culture is allowed, but a null
    /// key makes GetString throw ArgumentNullException.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetStringFromManager(object manager, object key, object culture) => ((global::System.Resources.ResourceManager)manager).GetString((string)key, (global::System.Globalization.CultureInfo)culture);
    
    /// <summary>
    /// Compares identity only, so two distinct objects that are equal in value count as different.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsSameReference(object first, object second) => object.ReferenceEquals(first, second);
    
}

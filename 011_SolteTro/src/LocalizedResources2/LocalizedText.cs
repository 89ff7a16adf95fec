/*
 * Gives lazy access to a ResourceManager over the "LocalizedResources2.LocalizedText" resource set
 * embedded in this assembly, and looks up one string through it. The lookup does not use a literal
 * resource name: GetResourceString fetches the name from Resources2.StringTable by a fixed id. It
 * then passes that name, together with the culture stored by SetCulture, to
 * ResourceManager.GetString. Both static fields are typed as object and cast back to their real
 * types when read.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace LocalizedResources2;

[DebuggerNonUserCode,
GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal class LocalizedText
{
    // Fields
    private static object resourceMan;
    /// <summary>
    /// Stays null until SetCulture is called, and ResourceManager.GetString treats a null culture
    /// as the current UI culture.
    /// </summary>
    private static object resourceCulture;

    // Constructors

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal LocalizedText()
    {
    }

    // Properties

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The manager is built on first access and reused by every later lookup.
            if (ReferenceEquals(resourceMan, null))
            {
                resourceMan = new ResourceManager("LocalizedResources2.LocalizedText", typeof(LocalizedText).Assembly);
            }

            return (ResourceManager)resourceMan;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    internal static CultureInfo GetCulture()
    {
        // The cast throws InvalidCastException if SetCulture stored something other than a
        // CultureInfo; null passes through.
        return (CultureInfo)resourceCulture;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    internal static void SetCulture(object culture)
    {
        resourceCulture = culture;
    }

    // Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    internal static string GetResourceString()
    {
        // The manager, the name looked up under id 12078 and the stored culture are passed in that
        // order to InvokeGetString.
        return
        (string)InvokeGetString(
            GetResourceManager(),
            GetResourceObject(12078),
            resourceCulture
        );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceManager()
    {
        return ResourceManager;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceObject(int id)
    {
        return Resources2.StringTable.GetString(id);
    }

    /// <summary>
    /// ResourceManager.GetString returns null when no resource has the given name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object InvokeGetString(
        object manager,
        object name,
        object culture
    ) =>
        ((ResourceManager)manager).GetString((string)name, (CultureInfo)culture);

}

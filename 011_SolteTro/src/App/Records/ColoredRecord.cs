/*
 * Pairs an account owner with a color and an arbitrary data object, and exposes each through plain
 * read/write properties. Both constructors first run the static Initialize step and then
 * InitializeInstance on the new object, before any field is set. The parameterless constructor
 * leaves owner and data null and color at its default value.
 */
namespace App.Records {
  internal partial class ColoredRecord {
    private Accounts.Account _owner;
    private System.Drawing.Color _color;
    /// <summary>
    /// Typed as object, so any value or null can be stored here; readers must cast it back
    /// themselves.
    /// </summary>
    private object _data;

    /// <summary>
    /// NoInlining keeps each marked member as a separate call instead of letting the JIT fold it
    /// into its caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ColoredRecord() {
      Initialize();
      InitializeInstance(this);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ColoredRecord(Accounts.Account owner, System.Drawing.Color color, object data) {
      Initialize();
      InitializeInstance(this);
      // These assignments come after InitializeInstance, so the arguments replace anything that
      // call may have put in the fields.
      _owner = owner;
      _color = color;
      _data = data;
    }

    public object Data {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return _data;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        _data = value;
      }
    }

    public Accounts.Account Owner {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return _owner;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        _owner = value;
      }
    }

    public System.Drawing.Color Color {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return _color;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        _color = value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void Initialize() {
      RuntimeSupport.Bootstrap.Preload();
    }
  }
}

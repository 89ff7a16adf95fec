/*
 * Turns metadata tokens into runtime type and field handles through one ModuleHandle. The static
 * constructor fills moduleHandle before any static member is used, taking the first module the
 * declaring assembly reports, so tokens passed in must belong to that module. The small helpers
 * wrap Type.GetTypeFromHandle, Assembly.GetModules and Module.ModuleHandle behind object-typed
 * parameters.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security.Permissions;

namespace TokenResolution
{
    internal partial class TokenResolver
    {
        internal static ModuleHandle moduleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TokenResolver()
        {
            ArsU29kOauvGnqbaihgx(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TokenResolver()
        {
            // Runs once; GetModules returns object, so the result is cast back to Module[] before
            // index 0 is read.
            moduleHandle = GetModuleHandle((GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly) as Module[])[0]);
        }

        /// <summary>
        /// AlwaysTrue and AlwaysFalse return constants, and NoInlining keeps each a real call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object a)
        {
            return ((Assembly)a).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object a)
        {
            return ((Module)a).ModuleHandle;
        }
    }
}

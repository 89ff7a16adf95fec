/*
 * Declares a partial class whose Initialize method and static constructor do nothing; its instance
 * constructor passes the new object to koTecekOB3mddwwAeUtU, and NoInlining keeps each method a
 * separate call.
 */
using ModuleStartup;
using TokenResolution;
using System.Runtime.CompilerServices;

namespace ModuleStartup
{
    internal partial class StartupHelper
    {
        private static bool isInitialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StartupHelper()
        {
            koTecekOB3mddwwAeUtU(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupHelper()
        {
        }
    }
}

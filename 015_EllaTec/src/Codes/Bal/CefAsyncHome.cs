/*
 * Reads the awake flag from a model object that is passed in as a plain object.
 */
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore;
using EllaTec.Codes.Model.Mod;

namespace EllaTec.Codes.Bal
{
    public partial class CefAsyncHome : JSObject
    {
        private sealed class AwakeFlagAccessor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetAwakeFlag(object item)
            {
                // A null item throws NullReferenceException, and an object of another type throws
                // InvalidCastException.
                return ((ModBaiDuTuiGuangInfo)item).AwakeFlag;
            }
        }
    }
}

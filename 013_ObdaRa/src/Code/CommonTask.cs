/*
 * Holds one static, settable flag, IsStart, which starts out false.
 */
#define release
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ObdaRa.Code
{
    public static class CommonTask
    {
        public static bool IsStart { get; set; } = false;
    }
}

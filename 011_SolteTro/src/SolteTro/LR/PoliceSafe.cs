// Stand-in for PoliceSafe, which MainFrm's load starts on a background thread (PLSS) and no file holds: what it
// checks or reports stands nowhere in the repo, so it does nothing.
namespace SolteTro.LR
{
    internal static class PoliceSafe
    {
        internal static void PLSS() { }
    }
}

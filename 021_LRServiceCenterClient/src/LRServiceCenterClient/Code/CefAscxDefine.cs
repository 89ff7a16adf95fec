// STAND-IN: the real CefAscxDefine / CefAscxConst / StringTable hold the client's hidden strings (page function
// names, callback names, API paths, log texts) and are not in the repository. Each member here returns a marker
// made from its own name or id, e.g. "CefAscxDefine$unbind"; nothing is decoded. The jobs that need these strings
// do not work against the real page or server.
using System.Runtime.CompilerServices;

namespace LRServiceCenterClient.Code
{
    public static class CefAscxDefine
    {
        private static string M([CallerMemberName] string name = null) => "CefAscxDefine$" + name;
        public static string BLEATBLEAT_CATTLE => M();
        public static string RtuFKCNu4 => M();
        public static string getOperatorList => M();
        public static string bindOnameHoney => M();
        public static string getQrcodeState => M();
        public static string unbind => M();
        public static string changePermi => M();
        public static string getUerAgreeType => M();
        public static string YyCQQ7SyG => M();
        public static string nEGo9H4yx => M();
        public static string Z4hCx04Dz3S => M();
        public static string FrktnZPRj => M();
        public static string _ARQx1eQfadKOH7Rf => M();
        public static string RI6L7T5f => M();
        public static string QbIhKdIkntfaK4jac => M();
        public static string tv91bqx21S => M();
        public static string gsIwXfop => M();
        public static string rzqyBPJb => M();
        public static string sorc8oMmKp36 => M();
        public static string P45FJmRPQMVsYL => M();
        public static string a0S37lBjkIxHn => M();
        public static string HyOaTOur => M();
        public static string v7gocn4NI => M();
    }

    public static class CefAscxConst
    {
        private static string M([CallerMemberName] string name = null) => "CefAscxConst$" + name;
        public static string bGAeeqK1 => M();
        public static string LSPyB4vOz => M();
        public static string kTwTO4upIhP9y => M();
        public static string OykQ9qrSpc2qd8KQn => M();
        public static string DbmtOdx04p => M();
    }
}

namespace StringLookup
{
    public static class StringTable
    {
        public static string dJy44yIuFe(int id) => "StringTable$" + id;
    }
}

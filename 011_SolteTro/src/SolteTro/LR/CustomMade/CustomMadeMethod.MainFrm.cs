using System.Data;

namespace SolteTro.LR.CustomMade
{
    // The site checks MainFrm's wrappers call and no piece holds (written by mainfrm from those callers, in the same
    // way as CustomMadeMethod.Joined.cs): no site id matches these customers' markers, so their rules stay off.
    public partial class CustomMadeMethod
    {
        public static bool JudgeSiteId_MGF() => IsSite("MGF");
        public static bool JudgeSiteId_BWT() => IsSite("BWT");
        public static bool JudgeSiteId_LZT() => IsSite("LZT");
        public static bool JudgeSiteId_DCT() => IsSite("DCT");
        public static bool JudgeSiteId_MKP() => IsSite("MKP");
        public static bool JudgeMrrCanInvite(DataRow row) => JudgeMRROperateRight(row);
        public static bool JudgeMolCanInvite(DataRow row) => JudgeSiteId_MOL();
        public static bool JudgeLZTOperator(string loginName) => JudgeSiteId_LZT();
        public static string HideOtherChatNumForDCT(string text) => HideOtherChatNum(text);
    }
}

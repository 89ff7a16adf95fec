// STAND-IN for the ad landing-page platform's visitors (LandPageManage), which no file holds: an ad service is not
// rebuilt (DEVELOPERS.md). No visitor counts as a landing-page visitor and requests for its data answer nothing.
using System.Data;

namespace SolteTro.LR
{
    public static class LandPageManage
    {
        public static string LandPageName = "";
        public static bool isUseLPChangeToRobot;

        public static bool IsLandPageVisitor(DataRow row) => false;
        internal static object GetLandPageData(HttpRequestPM pm) => "";
        internal static object GetLandPageInfo(HttpRequestPM pm) => "";
    }
}

/*
 * Keeps process-wide static settings such as login identity, server addresses, language and the
 * site permission mask, and builds the start of a query string whose form depends on CDN mode.
 */
namespace LRSystemConfig
{
	internal class PublicData
	{
		public static long Quanxian;
		public static string LrID = "YOUR_LR_ID";
		public static string LoginName = "用户丁";
		public static string IsAdminPermission = "";
		public static string LrDataPath = "";
		public static string LrPath = "";
		public static string Sn = "|00000000-0000-0000-0000-000000000000";
		public static string ServerUrl = "http://server.example/";
		public static string ServerUrl1 = "http://server.example/";
		public static string OAuthUrl = "https://oauth.example/";
		public static bool CdnHttp = false;
		public static string ShortName = "LR";
		public static int ConnectionTimeout = 30;
		public static bool OldHttpVersion = false;
		public static string ProcessName = "LiveReception";
		public static string Lng = "cn";
		public static long Sitepv = 86438538394L;
		public static bool BrilaDorUser = false;
		/// <summary>
		/// Each entry is "name,number" followed by '|', so splitting on '|' leaves a trailing empty
		/// entry.
		/// </summary>
		public static string Operatortb = "000,0|111,3|222,0|333_default,0|用户甲,3|用户乙,0|用户丙,0|用户丁,3|用户戊,3|用户戊1,0|用户己,3|测试_查看自己,0|用户庚,3|用户辛,0|用户壬,0|用户癸,0|用户子,0|用户丑,0|";
		public static string CndQuery()
		{
			// Both results end in '?' or '&', so callers can append parameters directly.
			if (CdnHttp)
			{
				return "?sn=" + Sn + "&";
			}
			return "?";
		}
	}
}

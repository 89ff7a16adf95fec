/*
 * Holds static lookup strings for permission labels and role presets, and tests a site flag
 * against the shared PublicData.Sitepv bit mask, filling in a default mask when it is zero.
 */
using System.Windows.Forms;

namespace LRSystemConfig
{
	internal class PublicClass
	{
		/// <summary>
		/// Entries are "number,label" pairs separated by '|'; some numbers are skipped, so they act
		/// as ids, not positions.
		/// </summary>
		public static string Premission = "1,允许登录|2,设置操作员|4,允许导出历史记录和导出统计报表|5,设置公用快捷回复内容|7,设置网页标题|8,查看历史对话记录|10,查看访客留言|11,删除访客留言|12,删除对话历史记录|13,禁止主动邀请访客|15,禁止为具体的客人设置类别|16,禁止查看其他客服的历史对话记录|17,禁止修改客人名称|18,禁止查看自动分配规则|19,隐藏生成网页代码和测试功能菜单|20,禁止查看在线访客|21,禁止查看统计分析|22,禁止设置智能应答知识集|23,禁止设置搜索引擎关键词|24,禁止加入别的客服的对话|25,禁止修改登录名，只允许修改自己的登录密码|26,允许管理其他客服的联系人|27,禁止查看访客的访问来源|28,禁止设置指定区域对话隐藏|29,禁止显示访客所在地区|30,禁止显示快捷回复|31,允许操作防恶意点击|32,允许查看修改自动分配规则|33,允许查看已删除的历史记录|34,禁止查看其它部门的留言|35,禁止访客筛选|36,禁止屏蔽对话|37,禁止移除对话|38,禁止结束对话|39,禁止对话打分|40,允许使用实时监控|41,允许转接其他客服对话|42,允许查看医客通报表|43,禁止查看对话评价|44,禁止设置留言过滤|45,允许设置客服邀请次数|46,禁止强制对话|47,禁止操作预约管理|48,禁止邀请预约|49,禁止直接对话|50,禁止查看访客搜索关键词|51,允许查看医爱淘报表|54,允许查看客户电话号码|55,允许删除电话号码|56,允许操作自有地址库|57,显示IP定位修正前和修正后的信息|58,禁止操作微信配置管理器|59,禁止修改预约记录的就诊日期|60,禁止请求评价|61,禁止设置对话分类|63,禁止查看其他客服的实时对话记录|64,设置部门操作员";
		public static string Purview = "管理员,135129436814053375|客服,150871687034962625";
		public static string simplefunction0 = "0";

		public static bool CheckSitePurview(SitePurview p)
		{
			if (PublicData.Sitepv == 0)
			{
				// The default is written back to shared state, so later reads of Sitepv see it
				// too.
				PublicData.Sitepv = 65467L;
			}
			// True when any bit of the flag is set in the mask, e.g. flag 4 with bit 2 set gives 4
			// > 0.
			return (PublicData.Sitepv & (long)p) > 0;
		}
	}
}

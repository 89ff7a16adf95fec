namespace WeiXin.Config
{
	public partial class UCNewsManager : UCWeiXinConfigBase
	{
	}
}

/*
 * Enumerations for data operations, table kinds, grant and red-packet states, media sizes and
 * types, and menu button types. Several of them use explicit numbers, so any stored or compared
 * numeric value depends on these exact assignments.
 */
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;

namespace WeiXin.Config.ConfigModel
{
	/// <summary>
	/// Create is 1 and later members count up from it, so Delete is 2 and GetCount is 7; zero has
	/// no name.
	/// </summary>
	public enum DataOperationType
	{
		Create = 1,
		Delete,
		Update,
		Details,
		Select,
		Paging,
		GetCount
	}

	public enum DataTableType
	{
		DataBase = 0,
		WeiXinGlobal = 10,
		ModuleInFo = 11,
		ModuleAssemblyConfig = 12,
		WeiXinReturnCode = 13,
		PushConfig = 14,
		SiteInFo = 15,
		UserInFo = 16,
		SysDataHelperConfig = 17,
		WeiXinFuncConfig = 18,
		WeiXinPushMessageConfig = 19,
		/// <summary>
		/// Members after this one continue from 100, so ResponseMessageConfig is 101 and
		/// GrantRedPacketRecord is 115.
		/// </summary>
		WeiXinClientInFo = 100,
		ResponseMessageConfig,
		SessionMessage,
		NewsMessageConfig,
		MassMessageLog,
		WeiXinGroup,
		UploadMediaFileLog,
		MessageTemplate,
		MediaFileConfig,
		WeiXinFuncPermissionConfig,
		NewsResponseCountInFo,
		QrcodeInFo,
		NewsInFo,
		NewsShareLog,
		RedPacketInFo,
		GrantRedPacketRecord
	}

	public enum GrantStatusMode
	{
		Await,
		AwaitAudit,
		Success,
		FAIL,
		NotMoney,
		NotGet,
		Abolish
	}

	public enum MediaFileSizeCode
	{
		image = 1024,
		voice = 2048,
		video = 10240,
		thumb = 64,
		/// <summary>
		/// music has the same value as image (1024), so the two compare equal, and turning 1024
		/// back into a name may give either one.
		/// </summary>
		music = 1024
	}

	public enum MediaType
	{
		Default,
		voice,
		video,
		image,
		thumb,
		music
	}

	public enum MenuButtonType
	{
		click,
		view,
		scancode_push,
		scancode_waitmsg,
		pic_sysphoto,
		pic_photo_or_album,
		pic_weixin,
		location_select
	}

	public enum RedPacketMode
	{
		RandomRedPacket,
		QuotaRedPacket
	}

	public enum RedPacketStatusMode
	{
		Start,
		End,
		MoneyLimit,
		NumberLimit,
		Other
	}
}

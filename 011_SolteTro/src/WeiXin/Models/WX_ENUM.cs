/*
 * Enumerations for authorization state, client return codes, message handling, events, message
 * types and QR-code actions. Several members carry explicit numbers that break the default 0-based
 * sequence.
 */
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Models
{
	public enum AuthorizeType
	{
		Default,
		Probation,
		Official,
		Stop
	}

	/// <summary>
	/// Codes fall into thousand bands: 1000 to 1002, 2000 to 2001, and 3001.
	/// </summary>
	public enum ClientReturnCodeRefer
	{
		成功 = 1000,
		欢迎回来 = 1001,
		有效 = 1002,
		未注册 = 2000,
		用户信息无效 = 2001,
		关键信息未填写 = 3001
	}

	public enum DealType
	{
		ReceiveMessage,
		SendMessage,
		ResponseMessage,
		SendCustomMassMessage,
		MonitoringNews
	}

	public enum Event
	{
		subscribe,
		unsubscribe,
		scan,
		location,
		click,
		view,
		MASSSENDJOBFINISH,
		scancode_push,
		scancode_waitmsg,
		pic_sysphoto,
		pic_photo_or_album,
		pic_weixin,
		location_select
	}

	public enum FuncType
	{
		/// <summary>
		/// Base starts at 1, so Advanced is 2 and Customization is 3.
		/// </summary>
		Base = 1,
		Advanced,
		Customization
	}

	public enum GrantRuleMode
	{
		Share,
		SubscribeAndShare
	}

	public enum HistoryFileType
	{
		/// <summary>
		/// NewsBrowseLog follows as 2.
		/// </summary>
		WeiXinHistoryMessage = 1,
		NewsBrowseLog
	}

	public enum MsgType
	{
		text,
		image,
		voice,
		video,
		location,
		link,
		news,
		music,
		Event,
		thumb,
		mpnews,
		/// <summary>
		/// Implicit numbering runs from text 0 to mpnews 10. No member has 11, and the numbering
		/// jumps to shortvideo 12, then to 100, 101, 102 and 1000.
		/// </summary>
		shortvideo = 12,
		masscustom = 100,
		AutoAnswer = 101,
		BrowseNews = 102,
		Default = 1000
	}

	public enum OAuthScope
	{
		snsapi_base,
		snsapi_userinfo
	}

	public enum WeiXinType
	{
		Subscribe,
		SubscribeCertified,
		Serve,
		ServeCertified,
		Business
	}

	public enum action_name
	{
		QR_SCENE,
		QR_LIMIT_SCENE
	}
}

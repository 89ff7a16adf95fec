/*
 * Describes one visitor record with contact, profile and tracking fields. The constructor sets
 * every string property from ID to Remark to an empty string and sets AppType to 18. The
 * Visitor-prefixed properties and Prefecture are read-only aliases over ID, Name, Mobile, WxCode,
 * Remark and Adress.
 */
namespace ObdaRa.Code;

public class ModVisitorsItem
{
	public string ID { get; set; }

	public string Appid { get; set; }

	public string SiteID { get; set; }

	public int AppType { get; set; }

	public string Mobile { get; set; }

	public string Name { get; set; }

	public string WxCode { get; set; }

	public string QQ { get; set; }

	public string Email { get; set; }

	public string Sex { get; set; }

	public string Age { get; set; }

	public string Adress { get; set; }

	public string Tags { get; set; }

	public string BusinessState { get; set; }

	public string GuishuOperator { get; set; }

	public string Source { get; set; }

	public string KeyWords { get; set; }

	public string VisitorType { get; set; }

	public string Remark { get; set; }

	/// <summary>
	/// These aliases have no setters, so they change only when the underlying property is assigned.
	/// </summary>
	public string VisitorId => ID;
	public string VisitorName => Name;
	public string VisitorMobile => Mobile;
	public string VisitorWeChat => WxCode;
	public string VisitorRemark => Remark;
	public string Prefecture => Adress;
	/// <summary>
	/// The constructor does not set this or the properties below it, so the strings start as null
	/// and the count starts at 0.
	/// </summary>
	public int VisitorMessageCount { get; set; }
	public string FromExchannelKey { get; set; }
	public string SignatureTime { get; set; }
	public string NameEntryTime { get; set; }
	public string LastTalkTime { get; set; }
	public string OpenId { get; set; }

	public ModVisitorsItem()
	{
		ID = "";
		Appid = "";
		SiteID = "";
		AppType = 18;
		Mobile = "";
		Name = "";
		WxCode = "";
		QQ = "";
		Email = "";
		Sex = "";
		Age = "";
		Adress = "";
		Tags = "";
		BusinessState = "";
		GuishuOperator = "";
		Source = "";
		KeyWords = "";
		VisitorType = "";
		Remark = "";
	}
}

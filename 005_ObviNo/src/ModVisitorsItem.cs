/*
 * Holds one visitor record as a plain property bag: each public property reads and writes its own
 * private backing field with no checks, conversion or shared state. Any value, including null, is
 * stored as given and read back unchanged.
 */
using System.Diagnostics;

public class ModVisitorsItem
{
	/// <summary>
	/// Every backing field is marked DebuggerBrowsable(Never), which hides it from debugger
	/// variable views so each value shows up only once, through its property.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string id = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string appid = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string siteID = "";

	/// <summary>
	/// AppType starts at 7 rather than 0 when a record is created without setting it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int appType = 7;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string mobile = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string name = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string wxCode = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string qq = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string email = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string sex = "";

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string age = "";

	/// <summary>
	/// From here through remark the fields have no initializer, so their properties return null
	/// until assigned. The fields above instead start as empty strings.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string adress;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string tags;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string businessState;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string guishuOperator;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string source;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string keyWords;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string visitorType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string remark;

	public string ID { get => id; set => id = value; }

	public string Appid { get => appid; set => appid = value; }

	public string SiteID { get => siteID; set => siteID = value; }

	public int AppType { get => appType; set => appType = value; }

	public string Mobile { get => mobile; set => mobile = value; }

	public string Name { get => name; set => name = value; }

	public string WxCode { get => wxCode; set => wxCode = value; }

	public string QQ { get => qq; set => qq = value; }

	public string Email { get => email; set => email = value; }

	public string Sex { get => sex; set => sex = value; }

	/// <summary>
	/// Age is held as a string like the other text fields, so no numeric type or range is enforced
	/// on it.
	/// </summary>
	public string Age { get => age; set => age = value; }

	public string Adress { get => adress; set => adress = value; }

	public string Tags { get => tags; set => tags = value; }

	public string BusinessState { get => businessState; set => businessState = value; }

	public string GuishuOperator { get => guishuOperator; set => guishuOperator = value; }

	public string Source { get => source; set => source = value; }

	public string KeyWords { get => keyWords; set => keyWords = value; }

	public string VisitorType { get => visitorType; set => visitorType = value; }

	public string Remark { get => remark; set => remark = value; }
}

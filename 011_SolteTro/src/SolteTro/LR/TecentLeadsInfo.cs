/*
 * Holds one lead record: properties with JsonProperty attributes map snake_case JSON keys through
 * Newtonsoft.Json, while the unattributed ones (ID, the SWT and Tecent identifiers, AduserID and
 * the two timestamps) are serialized under their own property names. The constructor fills only
 * the unattributed properties, so an instance has empty strings there but null in any attributed
 * string the JSON leaves out.
 */
using System;

using Newtonsoft.Json;

namespace SolteTro.LR
{
	public class TecentLeadsInfo
	{
		public long ID { get; set; }

		public string SWTID { get; set; }

		public string SWTVisitID { get; set; }

		public string SWTSessionID { get; set; }

		public string TecentVisitID { get; set; }

		public string TecentSessionID { get; set; }

		public string AduserID { get; set; }

		public DateTime CreateTime { get; set; }

		public DateTime UpdateTime { get; set; }

		[JsonProperty("outer_leads_id")]
		public string OuterLeadsId { get; set; }

		/// <summary>
		/// Nullable, so a missing or null leads_id stays null instead of becoming 0.
		/// </summary>
		[JsonProperty("leads_id")]
		public int? LeadsId { get; set; }

		[JsonProperty("leads_tel")]
		public string LeadsTel { get; set; }

		/// <summary>
		/// Nullable for the same reason as LeadsId: an absent QQ number stays null.
		/// </summary>
		[JsonProperty("leads_qq")]
		public long? LeadsQQ { get; set; }

		[JsonProperty("leads_wechat")]
		public string LeadsWechat { get; set; }

		[JsonProperty("click_id")]
		public string ClickId { get; set; }

		[JsonProperty("leads_type")]
		public string LeadsType { get; set; }

		[JsonProperty("leads_user_id")]
		public string LeadsUserId { get; set; }

		[JsonProperty("leads_user_type")]
		public string LeadsUserType { get; set; }

		[JsonProperty("leads_user_wechat_appid")]
		public string LeadsUserWechatAppId { get; set; }

		/// <summary>
		/// Not nullable, so an absent leads_action_time leaves DateTime.MinValue, and a JSON null
		/// cannot be stored here.
		/// </summary>
		[JsonProperty("leads_action_time")]
		public DateTime LeadsActionTime { get; set; }

		[JsonProperty("leads_name")]
		public string LeadsName { get; set; }

		[JsonProperty("leads_gender")]
		public string LeadsGender { get; set; }

		[JsonProperty("leads_email")]
		public string LeadsEmail { get; set; }

		[JsonProperty("leads_area")]
		public string LeadsArea { get; set; }

		[JsonProperty("bundle")]
		public string Bundle { get; set; }

		[JsonProperty("memo")]
		public string Memo { get; set; }

		[JsonProperty("leads_age")]
		public string LeadsAge { get; set; }

		[JsonProperty("leads_id_number")]
		public string LeadsIdNumber { get; set; }

		[JsonProperty("leads_nationality")]
		public string LeadsNationality { get; set; }

		[JsonProperty("leads_address")]
		public string LeadsAddress { get; set; }

		[JsonProperty("leads_company")]
		public string LeadsCompany { get; set; }

		[JsonProperty("leads_profession")]
		public string LeadsProfession { get; set; }

		[JsonProperty("leads_working_years")]
		public string LeadsWorkingYears { get; set; }

		[JsonProperty("leads_page_id")]
		public string LeadsPageId { get; set; }

		[JsonProperty("leads_page_name")]
		public string LeadsPageName { get; set; }

		[JsonProperty("leads_page_url")]
		public string LeadsPageUrl { get; set; }

		[JsonProperty("leads_convert_type")]
		public string LeadsConvertType { get; set; }

		[JsonProperty("leads_ineffect_reason")]
		public string LeadsIneffectReason { get; set; }

		[JsonProperty("outer_leads_convert_type")]
		public string OuterLeadsConvertType { get; set; }

		[JsonProperty("outer_leads_ineffect_reason")]
		public string OuterLeadsIneffectReason { get; set; }

		[JsonProperty("customized_tags")]
		public string CustomizedTags { get; set; }

		[JsonProperty("tag_group_name")]
		public string TagGroupName { get; set; }

		[JsonProperty("tag_name_list")]
		public string TagNameList { get; set; }

		/// <summary>
		/// Newtonsoft.Json calls this parameterless constructor before applying JSON values, so
		/// these defaults remain only where the JSON has no matching key.
		/// </summary>
		public TecentLeadsInfo()
		{
			ID = 0L;
			SWTID = string.Empty;
			SWTVisitID = string.Empty;
			SWTSessionID = string.Empty;
			TecentVisitID = string.Empty;
			TecentSessionID = string.Empty;
			AduserID = string.Empty;
			// DateTime.Now is local time at construction; the two calls are separate, so
			// CreateTime and UpdateTime may differ by a few ticks.
			CreateTime = DateTime.Now;
			UpdateTime = DateTime.Now;
		}
	}
}

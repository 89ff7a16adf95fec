/*
 * Holds one visitor archive record as settable properties, and its constructor gives every
 * property a non-null starting value.
 */
using System;

namespace SolteTro.LR
{
	public class ModVisitorArchivesItem
	{
		public string ID { get; set; }

		public string Name { get; set; }

		public string Mobile { get; set; }

		public string WXCode { get; set; }

		public string GuiShuOperator { get; set; }

		public string Remark { get; set; }

		public int VisitorType { get; set; }

		public string QQ { get; set; }

		public int Sex { get; set; }

		public int Age { get; set; }

		public string Tag { get; set; }

		public string Email { get; set; }

		public string Address { get; set; }

		public string BaiduLingYinUrl { get; set; }

		public string param3 { get; set; }

		public string param4 { get; set; }

		public string param5 { get; set; }

		public string param6 { get; set; }

		public ModArchiveInfo_PBT56518394 ArchiveInfo { get; set; }

		public DateTime CreateTime { get; set; }

		public DateTime UpdateTime { get; set; }

		/// <summary>
		/// Strings start empty rather than null, so callers can read them without null checks until
		/// something assigns null.
		/// </summary>
		public ModVisitorArchivesItem()
		{
			ID = string.Empty;
			Name = string.Empty;
			Mobile = string.Empty;
			WXCode = string.Empty;
			GuiShuOperator = string.Empty;
			Remark = string.Empty;
			// VisitorType and Age start at -1 rather than 0, so an unset value can be told apart
			// from a real zero as long as -1 is never stored as data.
			VisitorType = -1;
			QQ = string.Empty;
			Sex = 0;
			Age = -1;
			Tag = string.Empty;
			Email = string.Empty;
			Address = string.Empty;
			BaiduLingYinUrl = string.Empty;
			param3 = string.Empty;
			param4 = string.Empty;
			param5 = string.Empty;
			param6 = string.Empty;
			// Each item gets its own ArchiveInfo instance, so editing one item's ArchiveInfo
			// leaves other items unchanged.
			ArchiveInfo = new ModArchiveInfo_PBT56518394();
			// Both timestamps start at DateTime.MinValue until real times are assigned.
			CreateTime = DateTime.MinValue;
			UpdateTime = DateTime.MinValue;
		}
	}
}

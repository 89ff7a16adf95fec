// The three query dialogs BaiduNMDataFrm opens (products, coupons, diary books) and its plain-text filter; no file
// holds them: written from BaiduNMDataFrm's calls. Each asks for a text (and, for products and diary books, an item
// of the shop's item list) and hands back a DataTable.Select expression over the columns of its data's table.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class BaiduNMQueryFrm : FieldDialog
    {
        private readonly TextBox textBox = new TextBox();
        private readonly ComboBox itemBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly string textColumn, itemColumn;

        protected BaiduNMQueryFrm(string textColumn, string itemColumn)
        {
            this.textColumn = textColumn;
            this.itemColumn = itemColumn;
            AddRow(textColumn, textBox);
            if (itemColumn != null) AddRow(itemColumn, itemBox);
            AddButtons();
        }

        public List<BaiduNM_ItemInfoData> ListItemTypeInfo
        {
            set { itemBox.Items.Clear(); itemBox.Items.Add(""); foreach (var item in value ?? new List<BaiduNM_ItemInfoData>()) itemBox.Items.Add(item.itemName); }
        }

        public void CopyPublicDataInfo(Form owner)
        {
            Owner = owner;
            Font = owner.Font;
            Icon = owner.Icon;
        }

        public string SearchText => textBox.Text.Trim();

        /// <summary>The Select expression: the text within the text column, and the chosen item within the item column.</summary>
        public string GroupText
        {
            get
            {
                var parts = new List<string>();
                if (SearchText != "") parts.Add(Like(textColumn, SearchText));
                if (itemBox.SelectedIndex > 0) parts.Add(Like(itemColumn, (string)itemBox.SelectedItem));
                return string.Join(" AND ", parts);
            }
        }

        public string FilterText => GroupText;

        private static string Like(string column, string text) =>
            column + " LIKE '%" + System.Text.RegularExpressions.Regex.Replace(text.Replace("'", "''"), @"[\*%\[\]]", "[$0]") + "%'";
    }

    public class BaiduNMProductQuery : BaiduNMQueryFrm { public BaiduNMProductQuery() : base("goodsName", null) { } }
    public class BaiduNMCouponQuery : BaiduNMQueryFrm { public BaiduNMCouponQuery() : base("couponName", null) { } }
    public class BaiduNMAnLiQuery : BaiduNMQueryFrm { public BaiduNMAnLiQuery() : base("diaryBookId", "itemNames") { } }

    /// <summary>The grid's plain search: the text within an item's name or id.</summary>
    public class FilterSearch
    {
        public string queryText;

        private bool Has(params string[] values) => Array.Exists(values, v => v != null && v.IndexOf(queryText, StringComparison.OrdinalIgnoreCase) >= 0);
        public bool MatchesProduct(BaiduNM_ProductData p) => Has(p.goodsName, p.goodsId);
        public bool MatchesCoupon(BaiduNM_CouponData c) => Has(c.couponName, c.couponId, c.itemNames);
        public bool MatchesDiary(BaiduNM_DiaryBookData d) => Has(d.itemNames, d.diaryBookId);
    }
}

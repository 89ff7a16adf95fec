/*
 * Drives the paging bar and three selection lists of a client info panel. UpdatePagingDisplay
 * derives the page count from PagingInfo, fills the total, page, count, number and percentage
 * labels, and decides whether gv83MECB7oG is enabled and which text and image it shows.
 * GoToNextPage moves PagingInfo forward one page unless already on the last page and then calls
 * MVq3nouUl19. FillFriendList, FillSourceList and FillCategoryList each load a list into a box
 * through nBr6YQw85KwimNqdUnat and then select the entry that matches the given value, putting
 * that entry at the top of the list when it is not already there.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using CRM.Models;


namespace CRM.Manage.UC
{
    public partial class UCClientInFoPanel : UCEditBase
    {
        /// <summary>
        /// Recomputes the derived paging values and all labels from PagingInfo, StartIndex,
        /// PageSize and Offset, so it must run after any of these change.
        /// </summary>
        private void UpdatePagingDisplay()
        {
            // Page total is the ceiling of rows over page size: 45 rows at 20 per page gives 45 /
            // 20 = 2 plus 1 for the remainder of 5, so 3 pages.
            SetPagingPageTotal(PagingInfo, GetPagingRowTotal(PagingInfo) / GetPagingPageSize(PagingInfo)
                                    + (GetPagingRowTotal(PagingInfo) % GetPagingPageSize(PagingInfo) > 0 ? 1 : 0));
            SetText(TotalLabel, GetPagingRowTotal(PagingInfo).ToString());
            // Every label is first set to one looked-up string, so when there are no rows they
            // keep it and only the total is shown.
            SetText(PageLabel, LookupString(6962));
            SetText(CountLabel, LookupString(6962));
            SetText(NumberLabel, LookupString(6962));
            SetText(PageCountLabel, LookupString(6962));

            if (GetPagingRowTotal(PagingInfo) > 0)
            {
                SetText(TotalLabel, GetPagingRowTotal(PagingInfo).ToString());
                SetText(PageLabel, StartIndex.ToString());
                SetText(CountLabel, PageSize.ToString());
                SetText(NumberLabel, Offset.ToString());
                // Fraction of rows reached so far: PageSize 20 plus Offset 40 over 200 rows gives
                // 0.3.
                double ratio = ConvertToDouble(PageSize + Offset) / ConvertToDouble(GetPagingRowTotal(PagingInfo));
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
                SetNumberDecimalDigits(numberFormatInfo, 2);
                // The ratio is formatted with a looked-up format string and a NumberFormatInfo set
                // to two decimal digits, parsed back, then scaled to a percentage, so 0.3 becomes
                // 30 before the suffix string is appended.
                ratio = ParseDouble(ratio.ToString((string)LookupString(807678), numberFormatInfo)) * 100.0;
                SetText(PageCountLabel, ConcatTwoStrings(ratio.ToString(), LookupString(379812)));
            }

            SetToolItemEnabled(gv83MECB7oG, false);
            // Enabled on the first page when there is more than one page, or on a middle page that
            // is not the last; on the last page of several it stays disabled.
            if (GetPagingPageIndex(PagingInfo) == 1 && GetPagingPageTotal(PagingInfo) != 1)
            {
                SetToolItemEnabled(gv83MECB7oG, true);
            }
            else if (GetPagingPageIndex(PagingInfo) > 1 && GetPagingPageIndex(PagingInfo) != GetPagingPageTotal(PagingInfo))
            {
                SetToolItemEnabled(gv83MECB7oG, true);
            }

            // Needed because 0 rows gives a page total of 0, and page index 1 with a total other
            // than 1 would otherwise have enabled the item in the first branch.
            if (GetPagingRowTotal(PagingInfo) == 0)
                SetToolItemEnabled(gv83MECB7oG, false);

            // The item's text and image follow its final enabled state: image 13 of IconList when
            // disabled, image 12 when enabled.
            if (!GetToolItemEnabled(gv83MECB7oG))
            {
                SetToolItemText(gv83MECB7oG, LookupString(832950));
                SetImage(gv83MECB7oG, GetImageListImage(GetImages(IconList), 13));
            }
            else
            {
                SetToolItemText(gv83MECB7oG, LookupString(832934));
                SetImage(gv83MECB7oG, GetImageListImage(GetImages(IconList), 12));
            }
        }

        private void GoToNextPage()
        {
            // The index only advances while it stays within the page total; on page 3 of 3 it
            // stays at 3, but MVq3nouUl19 is still called.
            var isLast = GetPagingPageIndex(PagingInfo) + 1 > GetPagingPageTotal(PagingInfo);

            if (!isLast)
                SetPagingPageIndex(PagingInfo, GetPagingPageIndex(PagingInfo) + 1);
            MVq3nouUl19();
        }

        private void FillFriendList(string friendName)
        {
            string[] array;
            // A name not yet in Global.FriendUserList is placed first with the list copied after
            // it; a name already present leaves the list order unchanged.
            if (!Global.FriendUserList.Contains(friendName))
            {
                array = new string[GetStringListCount(Global.FriendUserList) + 1];
                array[0] = friendName;
                CopyStringListTo(Global.FriendUserList, array, 1);
            }
            else
            {
                array = (string[])ToStringArray(Global.FriendUserList);
            }

            nBr6YQw85KwimNqdUnat(Wdf3bdus7iJ, array);
            // An empty name loads the list but selects nothing.
            if (IsStringNullOrEmpty(friendName))
                return;

            // Selects the first non-null item whose text matches the name and stops there.
            for (int i = 0; i < GetComboItemCount(GetItems(Wdf3bdus7iJ)); i++)
            {
                if (GetComboItemAt(GetItems(Wdf3bdus7iJ), i) == null)
                    continue;
                if (MatchesString(GetComboItemAt(GetItems(Wdf3bdus7iJ), i).ToString(), friendName))
                {
                    SetListSelectedIndex(Wdf3bdus7iJ, i);
                    return;
                }
            }
        }

        /// <summary>
        /// Loads only active sources; the value and display members are set from looked-up strings
        /// before the data is passed in.
        /// </summary>
        private void FillSourceList(string sourceId)
        {
            ClearToolTips(SourceTip);
            SetListValueMember(ProvinceBox, LookupString(8804));
            SetListDisplayMember(ProvinceBox, LookupString(9278));
            var sources = (SourceInFo[])GetActiveSourceInFos(CRM.Manage.DataManage.CacheDataMange.SourceInFoManageModel);
            nBr6YQw85KwimNqdUnat(ProvinceBox, sources);
            if (IsStringNullOrEmpty(sourceId))
                return;

            // A matching source is selected and its comment becomes the box's tooltip.
            for (int i = 0; i < GetComboItemCount(GetItems(ProvinceBox)); i++)
            {
                var sourceInFo = GetComboItemAt(GetItems(ProvinceBox), i) as SourceInFo;
                if (sourceInFo == null)
                    continue;
                if (MatchesString(GetSourceInFoId(sourceInFo), sourceId))
                {
                    SetListSelectedIndex(ProvinceBox, i);
                    SetControlToolTip(SourceTip, ProvinceBox, GetSourceInFoComment(sourceInFo));
                    return;
                }
            }

            // The id was not among the active sources, so it is fetched from the cache model by id
            // and, if found, put at index 0 and selected, without a tooltip; an unknown id leaves
            // the list with nothing chosen here.
            var missingSource = CRM.Manage.DataManage.CacheDataMange.SourceInFoManageModel.GetByID(sourceId);
            if (missingSource == null)
                return;

            var newArray = new SourceInFo[sources.Length + 1];
            newArray[0] = missingSource;
            if (sources.Length > 0)
                CopyArrayTo(sources, newArray, 1);
            nBr6YQw85KwimNqdUnat(ProvinceBox, newArray);
            SetListSelectedIndex(ProvinceBox, 0);
        }

        /// <summary>
        /// Fills the category box, selects the given category and colours TopPanel and BottomPanel
        /// from that category's colour value.
        /// </summary>
        private void FillCategoryList(string categoryId)
        {
            ClearToolTips(CategoryTip);
            // xvB3bafNAkl is detached while the box is filled and selected, so those changes do
            // not raise it.
            RemoveComboSelectedIndexChangedHandler(CardTypeBox, new System.EventHandler(xvB3bafNAkl));
            try
            {
                SetListValueMember(CardTypeBox, LookupString(8804));
                SetListDisplayMember(CardTypeBox, LookupString(9278));
                var categoryInFos = (CategoryInFo[])GetActiveCategoryInFos(CRM.Manage.DataManage.CacheDataMange.CategoryInFoManageModel);
                nBr6YQw85KwimNqdUnat(CardTypeBox, categoryInFos);
                if (!IsStringNullOrEmpty(categoryId))
                {
                    for (int i = 0; i < GetComboItemCount(GetItems(CardTypeBox)); i++)
                    {
                        var categoryInfo = GetComboItemAt(GetItems(CardTypeBox), i) as CategoryInFo;
                        if (categoryInfo == null || !MatchesString(GetCategoryInFoId(categoryInfo), categoryId))
                            continue;

                        SetListSelectedIndex(CardTypeBox, i);
                        // A category with a colour value gives both panels that HTML colour as
                        // background with white text; without one they get a white background with
                        // black text.
                        if (!IsStringNullOrEmpty(GetCategoryInFoColorValue(categoryInfo)))
                        {
                            SetBackColor(TopPanel, ParseHtmlColor(GetCategoryInFoColorValue(categoryInfo)));
                            SetForeColor(TopPanel, GetWhiteColor());
                            SetBackColor(BottomPanel, ParseHtmlColor(GetCategoryInFoColorValue(categoryInfo)));
                            SetForeColor(BottomPanel, GetWhiteColor());
                        }
                        else
                        {
                            SetBackColor(TopPanel, GetWhiteColor());
                            SetForeColor(TopPanel, GetBlackColor());
                            SetBackColor(BottomPanel, GetWhiteColor());
                            SetForeColor(BottomPanel, GetBlackColor());
                        }
                        SetControlToolTip(CategoryTip, CardTypeBox, GetCategoryComment(categoryInfo));
                        // This path returns from inside the try, so the handler must be reattached
                        // here; the line after the catch is not reached.
                        AddComboSelectedIndexChangedHandler(CardTypeBox, new System.EventHandler(xvB3bafNAkl));
                        return;
                    }

                    // Same fallback as for sources: a category outside the active list is fetched
                    // by id, put first and selected, and its colour is applied, but no tooltip is
                    // set.
                    var missingCategory = CRM.Manage.DataManage.CacheDataMange.CategoryInFoManageModel.GetByID(categoryId);
                    if (missingCategory != null)
                    {
                        var array = new CategoryInFo[categoryInFos.Length + 1];
                        array[0] = missingCategory;
                        if (categoryInFos.Length > 0)
                            CopyArrayTo(categoryInFos, array, 1);
                        nBr6YQw85KwimNqdUnat(CardTypeBox, array);
                        SetListSelectedIndex(CardTypeBox, 0);
                        if (!IsStringNullOrEmpty(GetCategoryInFoColorValue(missingCategory)))
                        {
                            SetBackColor(TopPanel, ParseHtmlColor(GetCategoryInFoColorValue(missingCategory)));
                            SetForeColor(TopPanel, GetWhiteColor());
                            SetBackColor(BottomPanel, ParseHtmlColor(GetCategoryInFoColorValue(missingCategory)));
                            SetForeColor(BottomPanel, GetWhiteColor());
                        }
                        else
                        {
                            SetBackColor(TopPanel, GetWhiteColor());
                            SetForeColor(TopPanel, GetBlackColor());
                            SetBackColor(BottomPanel, GetWhiteColor());
                            SetForeColor(BottomPanel, GetBlackColor());
                        }
                    }
                }
            }
            catch
            {
            }

            // Reattaches the handler after the fallback path, after an empty id, and after any
            // exception the empty catch absorbed.
            AddComboSelectedIndexChangedHandler(CardTypeBox, new System.EventHandler(xvB3bafNAkl));
        }
    }
}

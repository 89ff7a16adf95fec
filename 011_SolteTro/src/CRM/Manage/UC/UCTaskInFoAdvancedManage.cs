/*
 * Handles paging for this control. NavigateTo turns a command string into a new
 * pagingParam.PageIndex, then reloads through LoadPageData and shows how long that took.
 * UpdatePagingButtons recomputes TotalPages from Total and PageSize, refreshes the page labels and
 * enables buttons for the current position. NavigateTo's next-page bound uses the TotalPages value
 * that UpdatePagingButtons computes.
 */
using System;

namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {

        #region void NavigateTo(string sign)

        /// <summary>
        /// 翻页功能分页功能
        /// </summary>
        /// <param name="sign"></param>
        private void NavigateTo(string sign)
        {
            try
            {
                // A null or unrecognised sign returns before any reload, so the data and the
                // timing label stay unchanged.
                if (sign == null)
                {
                    return;
                }
                else if (sign.Equals("FirstPage")) //首页
                {
                    pagingParam.PageIndex = 1;
                }
                else if (sign.Equals("BeginPage")) //前一页
                {
                    // Keeps the index at 1 instead of moving to page 0.
                    if (pagingParam.PageIndex - 1 > 0)
                    {
                        pagingParam.PageIndex--;
                    }
                }
                else if (sign.Equals("EndPage")) //下一页
                {
                    // Example: with PageIndex 3 and TotalPages 3, 4 > 3 gives true, so the index
                    // stays at 3.
                    bool IsEnabledNextPageButton = pagingParam.PageIndex + 1 > pagingParam.TotalPages;
                    if (!IsEnabledNextPageButton)
                    {
                        pagingParam.PageIndex++;
                    }
                }
                else if (sign.Equals("ToEndPage"))//尾页
                {
                    pagingParam.PageIndex = pagingParam.TotalPages;
                }
                else
                {
                    return;
                }

                // Reached only after a recognised command; the label shows LoadPageData's duration
                // in seconds with two decimals, for example 0.35.
                DateTime beginTime = DateTime.Now;
                LoadPageData();
                elapsedLabel.Text = (DateTime.Now - beginTime).TotalSeconds.ToString("0.00");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so PageIndex may already have changed even
                // when loading failed.
                LogDebugMessage(ex.ToString());
            }
        }

        #endregion


        #region void UpdatePagingButtons()

        /// <summary>
        /// 按钮的可用性
        /// </summary>
        private void UpdatePagingButtons()
        {
            // Ceiling division: Total 25 with PageSize 10 gives 2 + 1 = 3 pages, while Total 20
            // gives exactly 2.
            pagingParam.TotalPages = pagingParam.Total / pagingParam.PageSize + (pagingParam.Total % pagingParam.PageSize > 0 ? 1 : 0);
            pageCountLabel.Text = pagingParam.TotalPages.ToString();
            pageInput.Text = pagingParam.PageIndex.ToString();

            // All four buttons start disabled and are re-enabled below by position, so a single
            // page leaves them all off.
            firstButton.Enabled = false;
            nextPageButton.Enabled = false;
            nextButton.Enabled = false;
            lastButton.Enabled = false;

            if (pagingParam.PageIndex == 1 && pagingParam.TotalPages != 1)
            {
                nextButton.Enabled = true;
                lastButton.Enabled = true;
            }
            else if (pagingParam.PageIndex > 1)
            {
                firstButton.Enabled = true;
                nextPageButton.Enabled = true;

                // On the last page only firstButton and nextPageButton remain enabled.
                if (pagingParam.PageIndex != pagingParam.TotalPages)
                {
                    nextButton.Enabled = true;
                    lastButton.Enabled = true;
                }
            }

            totalLabel.Text = "/" + pagingParam.Total.ToString() + "页";
        }

        #endregion
    }
}

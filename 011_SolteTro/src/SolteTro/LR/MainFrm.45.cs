/*
 * Opens or refreshes a customer-information window for the chat row of the current session, with
 * each entry point passing its work to InvokeOnControl with this form as target and argument.
 * ShowCustomerInfo returns early when no row matches or a window already exists and passes
 * IsHelperReady; otherwise it creates a new window. Both session predicates compare an item's
 * session id with the shared current session id.
 */
using SolteTro.LR.CustomMade;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR //LiveReception
{
    #region MainFrm

    public partial class MainFrm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCurrentSession(object item) => StringEquals(GetSessionIdOf(item), ((PublicData)GetPublicData()).currentsessionid);

        /// <summary>
        /// Same comparison as IsCurrentSession.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCurrentSessionOwner(object item) => StringEquals(GetSessionIdOf(item), ((PublicData)GetPublicData()).currentsessionid);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenCustomerInfo()
        {
            InvokeOnControl(this, new Action<MainFrm>(ShowCustomerInfo), new object[] { this });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowCustomerInfo(MainFrm frm)
        {
            // A null current session id becomes an empty string, so the lookup never receives
            // null.
            DataRow dr = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid != null ? ((PublicData)GetPublicData()).currentsessionid : "");
            // No chat row for the session: nothing is shown.
            if (dr == null)
            {
                return;
            }
            // Prevents a second window while an existing one passes IsHelperReady.
            if (this.customerInfoForm != null && IsHelperReady(this.customerInfoForm))
            {
                return;
            }
            // The window receives the matched row and this form.
            customerInfoForm = new MYV_PostCustomerInfoFrm(dr, this);
            ShowControlInstance(this.customerInfoForm);
            SetFormTopMost(this.customerInfoForm, true);
        }

        /// <summary>
        /// Uses the same invoke path as OpenCustomerInfo, but runs UpdateCustomerInfo instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshCustomerInfo() { InvokeOnControl(this, new Action<MainFrm>(UpdateCustomerInfo), new object[] { this }); }
    }

    #endregion
}

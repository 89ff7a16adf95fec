/*
 * A JSObject subclass that keeps the form and data-access object it is constructed with and does
 * nothing else.
 */
using HistoryRecord.Model;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;

namespace HistoryRecord.BLL.LeaveMsg
{
    internal class LeaveMsgSearchBLL : JSObject
    {
        private HistoryFrm pForm;
        private readonly IDal _iDal;

        /// <summary>
        /// Stores both arguments as given, without checking for null.
        /// </summary>
        internal LeaveMsgSearchBLL(HistoryFrm parentForm, IDal iDal)
        {

            _iDal = iDal;
            pForm = parentForm;
        }
    }
}

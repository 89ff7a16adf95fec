/*
 * Declares the data-access contract that Dal implements: the goodslist consignee and admin-note
 * update, and two checkIsNeedTrasaction overloads that both return a TransactionInfo. One overload
 * takes an OperationLogAddModel and the other takes the individual information fields.
 */
using static HistoryRecord.Common.CommonEnum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace HistoryRecord.Services.ServicesInterfaces
{
    public partial interface IDal : ISqlExecuteWithLog
    {
        Task<int> UpdateConsigneeName(string cname, string cid, string adminnote);
        TransactionInfo checkIsNeedTrasaction(int type, OperationLogAddModel model);

        TransactionInfo checkIsNeedTrasaction(int type, int optiontype, string Cargoinformation, string Declarationinformation, string Employee, string Extendedinformation, string IDCardinformation, string Shelf, string pendingCommodities);

    }
}

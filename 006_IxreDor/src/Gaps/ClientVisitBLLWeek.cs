// ClientVisitBLLWeek (called by Program's start-up sync, held by no file), written from its caller and name:
// the visit-data sync over the current week (Monday to Sunday).
using System;

namespace IxreDor.BusinessLogic
{
    public static class ClientVisitBLLWeek
    {
        public static void AutoSycnAllVisitData()
        {
            DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            ClientVisitBLL.AutoSycnAllVisitData(monday.ToString("yyyy-MM-dd"), monday.AddDays(6).ToString("yyyy-MM-dd"));
        }
    }
}

// Members of the obfuscated hosts that RENTEVAN_RecordsSqlite's wrappers call and no file holds (the classes are partial,
// other pieces add their own). Stand-ins: each string or table lookup returns a marker made from its name, nothing is
// decoded; the record-store bridge answers "nothing done". ArchiveService.PermissionFlag.FindColumn is the one real member
// (the records grid's column by name, which the batch jobs read the tick column through). MACEncrypt.UseCheck is the
// machine-binding check: it always refuses.
using System;
using System.Windows.Forms;

namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetCachedValue() => "[str:CacheHelper.GetCachedValue]";
        internal static object GetRecordTypes() => "[str:CacheHelper.GetRecordTypes]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetCachedRecords() => "[str:SessionProvider.GetCachedRecords]";
        internal static object GetFirstSource() => "[str:SessionProvider.GetFirstSource]";
        internal static object GetThirdTable() => "[str:SessionProvider.GetThirdTable]";
        internal static object GetFourthTable() => "[str:SessionProvider.GetFourthTable]";
        internal static object GetFifthTable() => "[str:SessionProvider.GetFifthTable]";
        internal static object GetSixthTable() => "[str:SessionProvider.GetSixthTable]";
    }
}
namespace MachineInfoProvider
{
    internal static partial class MachineInfo
    {
        internal static object GetCurrentSession() => "[str:MachineInfo.GetCurrentSession]";
    }
}
namespace AttackServices
{
    internal static partial class AttackQueries
    {
        internal static object GetFirstTable() => "[str:AttackQueries.GetFirstTable]";
        internal static object GetSecondTable() => "[str:AttackQueries.GetSecondTable]";
        internal static object GetSeventhTable() => "[str:AttackQueries.GetSeventhTable]";
        internal static object GetNameList() => "[str:AttackQueries.GetNameList]";
        internal static object GetCodeList() => "[str:AttackQueries.GetCodeList]";
        internal static object GetCountryList() => "[str:AttackQueries.GetCountryList]";
        internal static object GetCityList() => "[str:AttackQueries.GetCityList]";
        internal static object GetDepartmentList() => "[str:AttackQueries.GetDepartmentList]";
        internal static object GetOwnerList() => "[str:AttackQueries.GetOwnerList]";
    }
}
namespace Resources2
{
    internal partial class LocalizedStrings
    {
        internal static object ResourceTextRegion() => "[str:LocalizedStrings.ResourceTextRegion]";
    }
}
namespace Resources.Labels
{
    internal partial class LabelStrings
    {
        internal static object GetEighthTable() => "[str:LabelStrings.GetEighthTable]";
    }
}
namespace AgentHost
{
    internal static partial class DataSourceStore
    {
        internal static object GetDataSource() => "[str:DataSourceStore.GetDataSource]";
    }
    internal static partial class ConfigStore
    {
        internal static object Fetch() => "[str:ConfigStore.Fetch]";
    }
}
namespace DataHelpers
{
    internal static partial class AppInfo
    {
        internal static string LocalizedString424848() => "[str:424848]";
        internal static string LocalizedString424868() => "[str:424868]";
    }
}
namespace StateHost
{
    internal static partial class StateProvider
    {
        internal static object GetValue() => "[str:StateProvider.GetValue]";
    }
}
namespace BoolConverterHost
{
    internal static partial class BoolConverter
    {
        internal static object PurgeTempFile(bool a) => "[str:BoolConverter.PurgeTempFile]";
    }
}
namespace ComparisonUtils
{
    internal static partial class ObjectMapper
    {
        internal static bool SaveRecord(object a, int b, object c) => false;
        internal static bool HasMatchingRecords(DateTime a, DateTime b, object c, object d) => false;
        internal static object QueryStringValue(object a) => "[str:ObjectMapper.QueryStringValue]";
    }
}
namespace ArchiveService
{
    internal static partial class PermissionFlag
    {
        internal static object ResolveFileName(object a) => "[str:PermissionFlag.ResolveFileName]";
        internal static object FindColumn(object grid, object name) => ((DataGridView)grid).Columns[(string)name];
    }
}
namespace SolteTro.LR
{
    public partial class XstManager
    {
        internal static object ReadValue(object a) => "[str:XstManager.ReadValue]";
        internal static object ReadItem(object a) => "[str:XstManager.ReadItem]";
    }
    public partial class SoGouTGManage
    {
        internal static object GetManagedItem(object a) => "[str:SoGouTGManage.GetManagedItem]";
    }
    public partial class UCTGManager
    {
        internal static object GetItem(object a) => "[str:UCTGManager.GetItem]";
    }
    public partial class TXAdvertTGManager
    {
        internal static object GetItem(object a) => "[str:TXAdvertTGManager.GetItem]";
    }
    public partial class ByteDanceTGManage
    {
        internal static object GetItem(object a) => "[str:ByteDanceTGManage.GetItem]";
    }
    internal static class MACEncrypt
    {
        internal static bool UseCheck() => false;
    }
}

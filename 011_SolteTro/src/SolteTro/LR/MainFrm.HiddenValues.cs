// Stand-ins for the hidden-value hosts MainFrm's helper wrappers read (obfuscated string/value providers that no file
// holds). They decode nothing: each returns a marker made from its name, so the jobs that need these values do not work.
// The classes are partial so that other pieces of the part can add the members their own callers use.
namespace AgentHost
{
    internal static partial class AgentState
    {
        internal static object GetCurrentAgentInfo() => "[str:AgentState.GetCurrentAgentInfo]";
        internal static object GetCurrentAgentStatus() => "[str:AgentState.GetCurrentAgentStatus]";
    }
    internal static partial class Values
    {
        internal static object GetFhu() => "[str:Values.GetFhu]";
        internal static object GetHxiy() => "[str:Values.GetHxiy]";
        internal static object GetI43yo() => "[str:Values.GetI43yo]";
        internal static object GetKkuyo() => "[str:Values.GetKkuyo]";
        internal static object GetKly() => "[str:Values.GetKly]";
        internal static object GetLfr() => "[str:Values.GetLfr]";
        internal static object GetNkq() => "[str:Values.GetNkq]";
        internal static object GetOany() => "[str:Values.GetOany]";
        internal static object GetOkg() => "[str:Values.GetOkg]";
        internal static object GetR2u() => "[str:Values.GetR2u]";
        internal static object GetUegy() => "[str:Values.GetUegy]";
        internal static object GetXit() => "[str:Values.GetXit]";
        internal static object GetXjnyo() => "[str:Values.GetXjnyo]";
        internal static object GetXlXyo() => "[str:Values.GetXlXyo]";
        internal static object GetXxbyo() => "[str:Values.GetXxbyo]";
        internal static object GetYtf() => "[str:Values.GetYtf]";
        internal static object GetYyu() => "[str:Values.GetYyu]";
        internal static object GetZgm() => "[str:Values.GetZgm]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object GetE3Value() => "[str:SessionProvider.GetE3Value]";
        internal static object GetFirstCustomItem() => "[str:SessionProvider.GetFirstCustomItem]";
        internal static object GetHpnValue() => "[str:SessionProvider.GetHpnValue]";
        internal static object GetO95Value() => "[str:SessionProvider.GetO95Value]";
        internal static object GetPekValue() => "[str:SessionProvider.GetPekValue]";
        internal static object GetSecondCustomItem() => "[str:SessionProvider.GetSecondCustomItem]";
        internal static object GetTgmValue() => "[str:SessionProvider.GetTgmValue]";
        internal static object GetThirdCustomItem() => "[str:SessionProvider.GetThirdCustomItem]";
        internal static object GetTsjValue() => "[str:SessionProvider.GetTsjValue]";
        internal static object GetTsvValue() => "[str:SessionProvider.GetTsvValue]";
        internal static object GetVisitorInfoSnapshot() => "[str:SessionProvider.GetVisitorInfoSnapshot]";
        internal static object KA6QzzUfuTD() => "[str:SessionProvider.KA6QzzUfuTD]";
        internal static object PlatformCount() => "[str:SessionProvider.PlatformCount]";
        internal static object PlatformInfo() => "[str:SessionProvider.PlatformInfo]";
        internal static object PlatformName() => "[str:SessionProvider.PlatformName]";
        internal static object PlatformRecord() => "[str:SessionProvider.PlatformRecord]";
        internal static object PlatformStatus() => "[str:SessionProvider.PlatformStatus]";
        internal static object PlatformUsage() => "[str:SessionProvider.PlatformUsage]";
        internal static object QhBQzKX8wkC() => "[str:SessionProvider.QhBQzKX8wkC]";
        internal static object R4uQzg3QeAB() => "[str:SessionProvider.R4uQzg3QeAB]";
        internal static object RelQzDwsynu() => "[str:SessionProvider.RelQzDwsynu]";
        internal static object anaQLxqkwoT() => "[str:SessionProvider.anaQLxqkwoT]";
        internal static object c0XQLjGlQLU() => "[str:SessionProvider.c0XQLjGlQLU]";
        internal static object dmmFFaFWelv() => "[str:SessionProvider.dmmFFaFWelv]";
        internal static object kKmQzXkF81F() => "[str:SessionProvider.kKmQzXkF81F]";
        internal static object r3WQzjHGeQO() => "[str:SessionProvider.r3WQzjHGeQO]";
        internal static object srkFUrBBYuh() => "[str:SessionProvider.srkFUrBBYuh]";
        internal static object vMeQLmQFOn7() => "[str:SessionProvider.vMeQLmQFOn7]";
        internal static object xwwFFDRqJ8O() => "[str:SessionProvider.xwwFFDRqJ8O]";
        internal static object z7aQLOMKs0o() => "[str:SessionProvider.z7aQLOMKs0o]";
    }
}
namespace AppResources2
{
    internal static partial class AppStrings
    {
        internal static object SiteInfo() => "[str:AppStrings.SiteInfo]";
        internal static object SiteStatus() => "[str:AppStrings.SiteStatus]";
    }
}
namespace AttackServices
{
    internal static partial class AttackQueries
    {
        internal static object GetCurrentConversation() => "[str:AttackQueries.GetCurrentConversation]";
        internal static object GetCurrentCustomer() => "[str:AttackQueries.GetCurrentCustomer]";
        internal static object GetCurrentVisitorInfo() => "[str:AttackQueries.GetCurrentVisitorInfo]";
        internal static object GetQxcValue() => "[str:AttackQueries.GetQxcValue]";
        internal static object MessageCount() => "[str:AttackQueries.MessageCount]";
        internal static object MessageDetail() => "[str:AttackQueries.MessageDetail]";
        internal static object MessageInfo() => "[str:AttackQueries.MessageInfo]";
        internal static object MessageList() => "[str:AttackQueries.MessageList]";
        internal static object MessageName() => "[str:AttackQueries.MessageName]";
        internal static object MessageRecord() => "[str:AttackQueries.MessageRecord]";
        internal static object MessageState() => "[str:AttackQueries.MessageState]";
        internal static object MessageStatus() => "[str:AttackQueries.MessageStatus]";
        internal static object MessageUsage() => "[str:AttackQueries.MessageUsage]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object GetCurrentSettingsInfo() => "[str:CacheHelper.GetCurrentSettingsInfo]";
    }
}
namespace CatalogHost
{
    internal static partial class CatalogSource
    {
        internal static object GetChatStateSnapshot() => "[str:CatalogSource.GetChatStateSnapshot]";
        internal static object GetHyW() => "[str:CatalogSource.GetHyW]";
        internal static object GetStg() => "[str:CatalogSource.GetStg]";
    }
}
namespace ChatListHost
{
    internal static partial class ToolFacade
    {
        internal static object GetCurrentChatHistory() => "[str:ToolFacade.GetCurrentChatHistory]";
        internal static object GetCurrentChatList() => "[str:ToolFacade.GetCurrentChatList]";
        internal static object ToolList() => "[str:ToolFacade.ToolList]";
        internal static object ToolRecord() => "[str:ToolFacade.ToolRecord]";
    }
}
namespace DataHelpers
{
    internal static partial class LocalizedStrings
    {
        internal static object LocalizedString423788() => "[str:LocalizedStrings.LocalizedString423788]";
        internal static object LocalizedString424848() => "[str:LocalizedStrings.LocalizedString424848]";
        internal static object LocalizedString424868() => "[str:LocalizedStrings.LocalizedString424868]";
    }
    internal static partial class StringResources
    {
        internal static object LocalizedString422286() => "[str:StringResources.LocalizedString422286]";
    }
}
namespace DataServices
{
    internal static partial class DataProvider
    {
        internal static object GetData() => "[str:DataProvider.GetData]";
    }
    internal static partial class EBmpi97ZaGct8XywNxp
    {
        internal static object AOWybIBvHtw() => "[str:EBmpi97ZaGct8XywNxp.AOWybIBvHtw]";
        internal static object Aa3yYljf38e() => "[str:EBmpi97ZaGct8XywNxp.Aa3yYljf38e]";
        internal static object BGlyk8Itebs() => "[str:EBmpi97ZaGct8XywNxp.BGlyk8Itebs]";
        internal static object BS1yhVPahVM() => "[str:EBmpi97ZaGct8XywNxp.BS1yhVPahVM]";
        internal static object DBJyh8wT5hI() => "[str:EBmpi97ZaGct8XywNxp.DBJyh8wT5hI]";
        internal static object Da1ynbkVrVO() => "[str:EBmpi97ZaGct8XywNxp.Da1ynbkVrVO]";
        internal static object EsaynRoduEh() => "[str:EBmpi97ZaGct8XywNxp.EsaynRoduEh]";
        internal static object FAeyn6lS2vi() => "[str:EBmpi97ZaGct8XywNxp.FAeyn6lS2vi]";
        internal static object Fn1yh4WCQrR() => "[str:EBmpi97ZaGct8XywNxp.Fn1yh4WCQrR]";
        internal static object GMeyYSUIv9U() => "[str:EBmpi97ZaGct8XywNxp.GMeyYSUIv9U]";
        internal static object IOCyhPnc65x() => "[str:EBmpi97ZaGct8XywNxp.IOCyhPnc65x]";
        internal static object JB3yh3XnQvt() => "[str:EBmpi97ZaGct8XywNxp.JB3yh3XnQvt]";
        internal static object OGDyhIlVfqb() => "[str:EBmpi97ZaGct8XywNxp.OGDyhIlVfqb]";
        internal static object PCwyY05C5yV() => "[str:EBmpi97ZaGct8XywNxp.PCwyY05C5yV]";
        internal static object Q5bybdRyLNU() => "[str:EBmpi97ZaGct8XywNxp.Q5bybdRyLNU]";
        internal static object QTQybljDkLq() => "[str:EBmpi97ZaGct8XywNxp.QTQybljDkLq]";
        internal static object UxuyhUERpfM() => "[str:EBmpi97ZaGct8XywNxp.UxuyhUERpfM]";
        internal static object VPQynscraxC() => "[str:EBmpi97ZaGct8XywNxp.VPQynscraxC]";
        internal static object VyCynFKn6rj() => "[str:EBmpi97ZaGct8XywNxp.VyCynFKn6rj]";
        internal static object W6Gyh5UR8rT() => "[str:EBmpi97ZaGct8XywNxp.W6Gyh5UR8rT]";
        internal static object alCyn4vDkcO() => "[str:EBmpi97ZaGct8XywNxp.alCyn4vDkcO]";
        internal static object bGkyhFvnIm8() => "[str:EBmpi97ZaGct8XywNxp.bGkyhFvnIm8]";
        internal static object c0eyhBqgld3() => "[str:EBmpi97ZaGct8XywNxp.c0eyhBqgld3]";
        internal static object ckSytsjjuGX() => "[str:EBmpi97ZaGct8XywNxp.ckSytsjjuGX]";
        internal static object dOvyMHpTkp2() => "[str:EBmpi97ZaGct8XywNxp.dOvyMHpTkp2]";
        internal static object e0TyhwFithG() => "[str:EBmpi97ZaGct8XywNxp.e0TyhwFithG]";
        internal static object e7dyYkGEBdb() => "[str:EBmpi97ZaGct8XywNxp.e7dyYkGEBdb]";
        internal static object eGpyheiw6Zr() => "[str:EBmpi97ZaGct8XywNxp.eGpyheiw6Zr]";
        internal static object ffuynN5cXs5() => "[str:EBmpi97ZaGct8XywNxp.ffuynN5cXs5]";
        internal static object fm1yn92K2aG() => "[str:EBmpi97ZaGct8XywNxp.fm1yn92K2aG]";
        internal static object fmGyYHR9pyt() => "[str:EBmpi97ZaGct8XywNxp.fmGyYHR9pyt]";
        internal static object fwFyn1ou0WA() => "[str:EBmpi97ZaGct8XywNxp.fwFyn1ou0WA]";
        internal static object gm3ytf1Mdgn() => "[str:EBmpi97ZaGct8XywNxp.gm3ytf1Mdgn]";
        internal static object hJRyM1RVkXO() => "[str:EBmpi97ZaGct8XywNxp.hJRyM1RVkXO]";
        internal static object iDPyhlcJiHn() => "[str:EBmpi97ZaGct8XywNxp.iDPyhlcJiHn]";
        internal static object iXryYbeKWm6() => "[str:EBmpi97ZaGct8XywNxp.iXryYbeKWm6]";
        internal static object jhHyYtx1PMv() => "[str:EBmpi97ZaGct8XywNxp.jhHyYtx1PMv]";
        internal static object kX1yCLviL6I() => "[str:EBmpi97ZaGct8XywNxp.kX1yCLviL6I]";
        internal static object kt6yY5grR91() => "[str:EBmpi97ZaGct8XywNxp.kt6yY5grR91]";
        internal static object lgKyhdXr0Ld() => "[str:EBmpi97ZaGct8XywNxp.lgKyhdXr0Ld]";
        internal static object n2GyYZ21qye() => "[str:EBmpi97ZaGct8XywNxp.n2GyYZ21qye]";
        internal static object noXyntQwR6w() => "[str:EBmpi97ZaGct8XywNxp.noXyntQwR6w]";
        internal static object o63yYIog3w1() => "[str:EBmpi97ZaGct8XywNxp.o63yYIog3w1]";
        internal static object po0yhRT7d6f() => "[str:EBmpi97ZaGct8XywNxp.po0yhRT7d6f]";
        internal static object qUpynh1L1bJ() => "[str:EBmpi97ZaGct8XywNxp.qUpynh1L1bJ]";
        internal static object r1kyneYCnWq() => "[str:EBmpi97ZaGct8XywNxp.r1kyneYCnWq]";
        internal static object r5NyY9b0KGk() => "[str:EBmpi97ZaGct8XywNxp.r5NyY9b0KGk]";
        internal static object rSNyYLrtKBu() => "[str:EBmpi97ZaGct8XywNxp.rSNyYLrtKBu]";
        internal static object rXLyYCXAFno() => "[str:EBmpi97ZaGct8XywNxp.rXLyYCXAFno]";
        internal static object sa8yY1hj8tm() => "[str:EBmpi97ZaGct8XywNxp.sa8yY1hj8tm]";
        internal static object sjgyhNFPCw9() => "[str:EBmpi97ZaGct8XywNxp.sjgyhNFPCw9]";
        internal static object takyhfYw8hU() => "[str:EBmpi97ZaGct8XywNxp.takyhfYw8hU]";
        internal static object uI2yYRJKdNd() => "[str:EBmpi97ZaGct8XywNxp.uI2yYRJKdNd]";
        internal static object uk0ykll9gXZ() => "[str:EBmpi97ZaGct8XywNxp.uk0ykll9gXZ]";
        internal static object vAEybeiomZO() => "[str:EBmpi97ZaGct8XywNxp.vAEybeiomZO]";
        internal static object vy1yY84p9gQ() => "[str:EBmpi97ZaGct8XywNxp.vy1yY84p9gQ]";
        internal static object yMpyC8VD1kQ() => "[str:EBmpi97ZaGct8XywNxp.yMpyC8VD1kQ]";
    }
    internal static partial class GlobalData
    {
        internal static object GetPbfValue() => "[str:GlobalData.GetPbfValue]";
        internal static object GetPmPValue() => "[str:GlobalData.GetPmPValue]";
        internal static object GetSavedAccountKey() => "[str:GlobalData.GetSavedAccountKey]";
        internal static object GetSavedAccountName() => "[str:GlobalData.GetSavedAccountName]";
        internal static object GetXtsValue() => "[str:GlobalData.GetXtsValue]";
        internal static object GetYe8Value() => "[str:GlobalData.GetYe8Value]";
    }
    internal static partial class Provider
    {
        internal static object GetItem() => "[str:Provider.GetItem]";
        internal static object GetRecord() => "[str:Provider.GetRecord]";
        internal static object GetStatus() => "[str:Provider.GetStatus]";
        internal static object GetValue() => "[str:Provider.GetValue]";
    }
    internal static partial class Service
    {
        internal static object BackRobotMsg() => "[str:Service.BackRobotMsg]";
        internal static object BackWXMsg() => "[str:Service.BackWXMsg]";
        internal static object GetQuickAppMsg() => "[str:Service.GetQuickAppMsg]";
        internal static object RobotMsg() => "[str:Service.RobotMsg]";
        internal static object SIXINMsg() => "[str:Service.SIXINMsg]";
        internal static object TGMsg() => "[str:Service.TGMsg]";
        internal static object TXVNewChatPush() => "[str:Service.TXVNewChatPush]";
        internal static object WakebangMsg() => "[str:Service.WakebangMsg]";
    }
    internal static partial class ServiceReader
    {
        internal static object ReadValue01() => "[str:ServiceReader.ReadValue01]";
        internal static object ReadValue02() => "[str:ServiceReader.ReadValue02]";
        internal static object ReadValue03() => "[str:ServiceReader.ReadValue03]";
        internal static object ReadValue04() => "[str:ServiceReader.ReadValue04]";
        internal static object ReadValue05() => "[str:ServiceReader.ReadValue05]";
        internal static object ReadValue06() => "[str:ServiceReader.ReadValue06]";
        internal static object ReadValue07() => "[str:ServiceReader.ReadValue07]";
        internal static object ReadValue08() => "[str:ServiceReader.ReadValue08]";
        internal static object ReadValue09() => "[str:ServiceReader.ReadValue09]";
        internal static object ReadValue10() => "[str:ServiceReader.ReadValue10]";
        internal static object ReadValue11() => "[str:ServiceReader.ReadValue11]";
        internal static object ReadValue12() => "[str:ServiceReader.ReadValue12]";
        internal static object ReadValue13() => "[str:ServiceReader.ReadValue13]";
        internal static object ReadValue14() => "[str:ServiceReader.ReadValue14]";
        internal static object ReadValue15() => "[str:ServiceReader.ReadValue15]";
        internal static object ReadValue16() => "[str:ServiceReader.ReadValue16]";
        internal static object ReadValue17() => "[str:ServiceReader.ReadValue17]";
        internal static object ReadValue18() => "[str:ServiceReader.ReadValue18]";
        internal static object ReadValue19() => "[str:ServiceReader.ReadValue19]";
        internal static object ReadValue20() => "[str:ServiceReader.ReadValue20]";
        internal static object ReadValue21() => "[str:ServiceReader.ReadValue21]";
        internal static object ReadValue22() => "[str:ServiceReader.ReadValue22]";
        internal static object ReadValue23() => "[str:ServiceReader.ReadValue23]";
        internal static object ReadValue24() => "[str:ServiceReader.ReadValue24]";
        internal static object ReadValue25() => "[str:ServiceReader.ReadValue25]";
        internal static object ReadValue26() => "[str:ServiceReader.ReadValue26]";
        internal static object ReadValue27() => "[str:ServiceReader.ReadValue27]";
        internal static object ReadValue28() => "[str:ServiceReader.ReadValue28]";
        internal static object ReadValue29() => "[str:ServiceReader.ReadValue29]";
        internal static object ReadValue30() => "[str:ServiceReader.ReadValue30]";
        internal static object ReadValue31() => "[str:ServiceReader.ReadValue31]";
        internal static object ReadValue32() => "[str:ServiceReader.ReadValue32]";
        internal static object ReadValue33() => "[str:ServiceReader.ReadValue33]";
        internal static object ReadValue34() => "[str:ServiceReader.ReadValue34]";
        internal static object ReadValue35() => "[str:ServiceReader.ReadValue35]";
        internal static object ReadValue36() => "[str:ServiceReader.ReadValue36]";
        internal static object ReadValue37() => "[str:ServiceReader.ReadValue37]";
        internal static object ReadValue38() => "[str:ServiceReader.ReadValue38]";
        internal static object ReadValue39() => "[str:ServiceReader.ReadValue39]";
        internal static object ReadValue40() => "[str:ServiceReader.ReadValue40]";
        internal static object ReadValue41() => "[str:ServiceReader.ReadValue41]";
        internal static object ReadValue42() => "[str:ServiceReader.ReadValue42]";
        internal static object ReadValue43() => "[str:ServiceReader.ReadValue43]";
        internal static object ReadValue44() => "[str:ServiceReader.ReadValue44]";
        internal static object ReadValue45() => "[str:ServiceReader.ReadValue45]";
        internal static object ReadValue46() => "[str:ServiceReader.ReadValue46]";
        internal static object ReadValue47() => "[str:ServiceReader.ReadValue47]";
        internal static object ReadValue48() => "[str:ServiceReader.ReadValue48]";
    }
    internal static partial class SharedState
    {
        internal static object GetBridgeCounter() => "[str:SharedState.GetBridgeCounter]";
        internal static object GetBridgeStatus() => "[str:SharedState.GetBridgeStatus]";
        internal static object GetCachedConfig() => "[str:SharedState.GetCachedConfig]";
        internal static object GetCachedList() => "[str:SharedState.GetCachedList]";
        internal static object GetConfigBlockA() => "[str:SharedState.GetConfigBlockA]";
        internal static object GetConfigBlockB() => "[str:SharedState.GetConfigBlockB]";
        internal static object GetConfigBlockC() => "[str:SharedState.GetConfigBlockC]";
        internal static object GetConfigBlockD() => "[str:SharedState.GetConfigBlockD]";
        internal static object GetPromptSnapshot() => "[str:SharedState.GetPromptSnapshot]";
        internal static object GetRobotSettingsSnapshot() => "[str:SharedState.GetRobotSettingsSnapshot]";
        internal static object GetSessionFlag() => "[str:SharedState.GetSessionFlag]";
    }
    internal static partial class TextProvider
    {
        internal static object PublicCount() => "[str:TextProvider.PublicCount]";
        internal static object PublicInfo() => "[str:TextProvider.PublicInfo]";
        internal static object PublicName() => "[str:TextProvider.PublicName]";
        internal static object PublicState() => "[str:TextProvider.PublicState]";
        internal static object PublicStatus() => "[str:TextProvider.PublicStatus]";
        internal static object PublicUsage() => "[str:TextProvider.PublicUsage]";
        internal static object ServiceCount() => "[str:TextProvider.ServiceCount]";
        internal static object ServiceDetail() => "[str:TextProvider.ServiceDetail]";
        internal static object ServiceInfo() => "[str:TextProvider.ServiceInfo]";
        internal static object ServiceName() => "[str:TextProvider.ServiceName]";
        internal static object ServiceRecord() => "[str:TextProvider.ServiceRecord]";
        internal static object ServiceState() => "[str:TextProvider.ServiceState]";
        internal static object ServiceStatus() => "[str:TextProvider.ServiceStatus]";
        internal static object ServiceUsage() => "[str:TextProvider.ServiceUsage]";
        internal static object SiteCount() => "[str:TextProvider.SiteCount]";
        internal static object SiteName() => "[str:TextProvider.SiteName]";
        internal static object SiteUsage() => "[str:TextProvider.SiteUsage]";
        internal static object ToolCount() => "[str:TextProvider.ToolCount]";
        internal static object ToolInfo() => "[str:TextProvider.ToolInfo]";
        internal static object ToolName() => "[str:TextProvider.ToolName]";
        internal static object ToolState() => "[str:TextProvider.ToolState]";
        internal static object ToolStatus() => "[str:TextProvider.ToolStatus]";
        internal static object ToolUsage() => "[str:TextProvider.ToolUsage]";
    }
}
namespace KeywordServices
{
    internal static partial class KeywordServiceClient
    {
        internal static object ResourceText11988() => "[str:KeywordServiceClient.ResourceText11988]";
    }
}
namespace ServiceLocator
{
    internal static partial class RemoteService
    {
        internal static object GetData() => "[str:RemoteService.GetData]";
        internal static object GetInfo() => "[str:RemoteService.GetInfo]";
    }
}
namespace SessionHost
{
    internal static partial class UiStrings
    {
        internal static object GetCurrentTalkSession() => "[str:UiStrings.GetCurrentTalkSession]";
    }
}

// Stand-ins for the hidden-value hosts that core's files (Access, App, BrowserLaunch, DataImport, HistoryReports,
// VisitDataAccess, the resource folders ...) read: obfuscated string/value providers no file holds. They decode nothing
// and return a marker made from their name, so the jobs that need these values do not work (see README).
namespace AgentHost
{
    internal static partial class HostBridge
    {
        internal static object GetProviderBeta() => "[str:HostBridge.GetProviderBeta]";
        internal static object GetProviderEta() => "[str:HostBridge.GetProviderEta]";
    }
    internal static partial class AgentSession
    {
        internal static object GetValueK() => "[str:AgentSession.GetValueK]";
        internal static object GetValueL() => "[str:AgentSession.GetValueL]";
    }
    internal static partial class EBmpi97ZaGct8XywNxp
    {
        internal static object BGlyk8Itebs() => "[str:EBmpi97ZaGct8XywNxp.BGlyk8Itebs]";
        internal static object FAeyn6lS2vi() => "[str:EBmpi97ZaGct8XywNxp.FAeyn6lS2vi]";
        internal static object PbfynUPhQeK() => "[str:EBmpi97ZaGct8XywNxp.PbfynUPhQeK]";
        internal static object Q5bybdRyLNU() => "[str:EBmpi97ZaGct8XywNxp.Q5bybdRyLNU]";
        internal static object VyCynFKn6rj() => "[str:EBmpi97ZaGct8XywNxp.VyCynFKn6rj]";
        internal static object aOaytR1xLR5() => "[str:EBmpi97ZaGct8XywNxp.aOaytR1xLR5]";
        internal static object ckSytsjjuGX() => "[str:EBmpi97ZaGct8XywNxp.ckSytsjjuGX]";
        internal static object d5kyMZjRZqo() => "[str:EBmpi97ZaGct8XywNxp.d5kyMZjRZqo]";
        internal static object dr4yb5EZ1K2() => "[str:EBmpi97ZaGct8XywNxp.dr4yb5EZ1K2]";
        internal static object gNVyM0oajvh() => "[str:EBmpi97ZaGct8XywNxp.gNVyM0oajvh]";
        internal static object gm3ytf1Mdgn() => "[str:EBmpi97ZaGct8XywNxp.gm3ytf1Mdgn]";
        internal static object hTRytdQuCAU() => "[str:EBmpi97ZaGct8XywNxp.hTRytdQuCAU]";
        internal static object myJyt5mcxsU() => "[str:EBmpi97ZaGct8XywNxp.myJyt5mcxsU]";
        internal static object sHGyM9dgaF4() => "[str:EBmpi97ZaGct8XywNxp.sHGyM9dgaF4]";
        internal static object wnNytPBoke5() => "[str:EBmpi97ZaGct8XywNxp.wnNytPBoke5]";
        internal static object yE8yk6mjXxF() => "[str:EBmpi97ZaGct8XywNxp.yE8yk6mjXxF]";
        internal static object yMpyC8VD1kQ() => "[str:EBmpi97ZaGct8XywNxp.yMpyC8VD1kQ]";
        internal static object ztJybBBe5qb() => "[str:EBmpi97ZaGct8XywNxp.ztJybBBe5qb]";
    }
}
namespace ApiFacade
{
    internal static partial class SessionProvider
    {
        internal static object AOAQj2LfNyU() => "[str:SessionProvider.AOAQj2LfNyU]";
        internal static object CNbQjo3DqUC() => "[str:SessionProvider.CNbQjo3DqUC]";
        internal static object CuvFFo0Yj1V() => "[str:SessionProvider.CuvFFo0Yj1V]";
        internal static object Dp6QjnMoWW9() => "[str:SessionProvider.Dp6QjnMoWW9]";
        internal static object FWOQjxBaOAR() => "[str:SessionProvider.FWOQjxBaOAR]";
        internal static object GI5FUGsPTKO() => "[str:SessionProvider.GI5FUGsPTKO]";
        internal static object GKHQjAjZ4hl() => "[str:SessionProvider.GKHQjAjZ4hl]";
        internal static object GetDataItem01() => "[str:SessionProvider.GetDataItem01]";
        internal static object GetDataItem02() => "[str:SessionProvider.GetDataItem02]";
        internal static object GetDataItem03() => "[str:SessionProvider.GetDataItem03]";
        internal static object GetDataItem04() => "[str:SessionProvider.GetDataItem04]";
        internal static object GetDataItem05() => "[str:SessionProvider.GetDataItem05]";
        internal static object GetDataItem06() => "[str:SessionProvider.GetDataItem06]";
        internal static object GetDataItem07() => "[str:SessionProvider.GetDataItem07]";
        internal static object GetDataItem08() => "[str:SessionProvider.GetDataItem08]";
        internal static object GetDataItem09() => "[str:SessionProvider.GetDataItem09]";
        internal static object GetDataItem10() => "[str:SessionProvider.GetDataItem10]";
        internal static object GetDataItem11() => "[str:SessionProvider.GetDataItem11]";
        internal static object GetDataItem12() => "[str:SessionProvider.GetDataItem12]";
        internal static object GetDataItem13() => "[str:SessionProvider.GetDataItem13]";
        internal static object GetDataItem14() => "[str:SessionProvider.GetDataItem14]";
        internal static object GetDataItem15() => "[str:SessionProvider.GetDataItem15]";
        internal static object GetDataItem16() => "[str:SessionProvider.GetDataItem16]";
        internal static object GetDataItem17() => "[str:SessionProvider.GetDataItem17]";
        internal static object GetDataItem18() => "[str:SessionProvider.GetDataItem18]";
        internal static object GetDataItem19() => "[str:SessionProvider.GetDataItem19]";
        internal static object GetDataItem20() => "[str:SessionProvider.GetDataItem20]";
        internal static object GetDataItem21() => "[str:SessionProvider.GetDataItem21]";
        internal static object GetDataItem22() => "[str:SessionProvider.GetDataItem22]";
        internal static object GetDataItem23() => "[str:SessionProvider.GetDataItem23]";
        internal static object GetDataItem24() => "[str:SessionProvider.GetDataItem24]";
        internal static object GetDataItem25() => "[str:SessionProvider.GetDataItem25]";
        internal static object GetDataItem26() => "[str:SessionProvider.GetDataItem26]";
        internal static object GetDataItem27() => "[str:SessionProvider.GetDataItem27]";
        internal static object GetDataItem28() => "[str:SessionProvider.GetDataItem28]";
        internal static object GetDataItem29() => "[str:SessionProvider.GetDataItem29]";
        internal static object GetDataItem30() => "[str:SessionProvider.GetDataItem30]";
        internal static object GetDataItem31() => "[str:SessionProvider.GetDataItem31]";
        internal static object GetDataItem32() => "[str:SessionProvider.GetDataItem32]";
        internal static object GetDataItem33() => "[str:SessionProvider.GetDataItem33]";
        internal static object GetDataItem34() => "[str:SessionProvider.GetDataItem34]";
        internal static object GetDataItem35() => "[str:SessionProvider.GetDataItem35]";
        internal static object GetDataItem36() => "[str:SessionProvider.GetDataItem36]";
        internal static object GetDataItem37() => "[str:SessionProvider.GetDataItem37]";
        internal static object GetDataItem38() => "[str:SessionProvider.GetDataItem38]";
        internal static object GetDataItem39() => "[str:SessionProvider.GetDataItem39]";
        internal static object GetDataItem40() => "[str:SessionProvider.GetDataItem40]";
        internal static object GetDataItem41() => "[str:SessionProvider.GetDataItem41]";
        internal static object GetDataItem42() => "[str:SessionProvider.GetDataItem42]";
        internal static object GetDataItem43() => "[str:SessionProvider.GetDataItem43]";
        internal static object GetDataItem44() => "[str:SessionProvider.GetDataItem44]";
        internal static object GetDataItem45() => "[str:SessionProvider.GetDataItem45]";
        internal static object GetDataItem46() => "[str:SessionProvider.GetDataItem46]";
        internal static object GetDataItem47() => "[str:SessionProvider.GetDataItem47]";
        internal static object GetDataItem48() => "[str:SessionProvider.GetDataItem48]";
        internal static object GetProviderAlpha() => "[str:SessionProvider.GetProviderAlpha]";
        internal static object GetProviderDelta() => "[str:SessionProvider.GetProviderDelta]";
        internal static object GetProviderEpsilon() => "[str:SessionProvider.GetProviderEpsilon]";
        internal static object GetProviderGamma() => "[str:SessionProvider.GetProviderGamma]";
        internal static object GetProviderZeta() => "[str:SessionProvider.GetProviderZeta]";
        internal static object GetValueA() => "[str:SessionProvider.GetValueA]";
        internal static object GetValueB() => "[str:SessionProvider.GetValueB]";
        internal static object GetValueC() => "[str:SessionProvider.GetValueC]";
        internal static object GetValueI() => "[str:SessionProvider.GetValueI]";
        internal static object GetValueJ() => "[str:SessionProvider.GetValueJ]";
        internal static object GetValueM() => "[str:SessionProvider.GetValueM]";
        internal static object GetValueN() => "[str:SessionProvider.GetValueN]";
        internal static object GloQHxbnWPe() => "[str:SessionProvider.GloQHxbnWPe]";
        internal static object Gx3QLDXfBOa() => "[str:SessionProvider.Gx3QLDXfBOa]";
        internal static object HKhFFjZ658x() => "[str:SessionProvider.HKhFFjZ658x]";
        internal static object HQ1QzvUM1yy() => "[str:SessionProvider.HQ1QzvUM1yy]";
        internal static object HfKFUOYF1wG() => "[str:SessionProvider.HfKFUOYF1wG]";
        internal static object ITgQjX8F6jk() => "[str:SessionProvider.ITgQjX8F6jk]";
        internal static object J84QjvlQUq7() => "[str:SessionProvider.J84QjvlQUq7]";
        internal static object JOZQLrOCP4m() => "[str:SessionProvider.JOZQLrOCP4m]";
        internal static object JfKQLT7ovHd() => "[str:SessionProvider.JfKQLT7ovHd]";
        internal static object JwKQLQvYFOQ() => "[str:SessionProvider.JwKQLQvYFOQ]";
        internal static object L8pQLXKI8WU() => "[str:SessionProvider.L8pQLXKI8WU]";
        internal static object LnjQjEbp0sd() => "[str:SessionProvider.LnjQjEbp0sd]";
        internal static object Mk5FUJghbWV() => "[str:SessionProvider.Mk5FUJghbWV]";
        internal static object OQ9FUQyF0Gi() => "[str:SessionProvider.OQ9FUQyF0Gi]";
        internal static object OXgQLnt8IbV() => "[str:SessionProvider.OXgQLnt8IbV]";
        internal static object OldQLa1J4lX() => "[str:SessionProvider.OldQLa1J4lX]";
        internal static object PL6FFYVgu8P() => "[str:SessionProvider.PL6FFYVgu8P]";
        internal static object QjpQHzgtppl() => "[str:SessionProvider.QjpQHzgtppl]";
        internal static object R2JQHYLdnAC() => "[str:SessionProvider.R2JQHYLdnAC]";
        internal static object RNwQjzUFgWX() => "[str:SessionProvider.RNwQjzUFgWX]";
        internal static object ReYQL2Cb2G1() => "[str:SessionProvider.ReYQL2Cb2G1]";
        internal static object RpyQLpH4LjN() => "[str:SessionProvider.RpyQLpH4LjN]";
        internal static object SkSQHobmMH6() => "[str:SessionProvider.SkSQHobmMH6]";
        internal static object TgmFFgJmu06() => "[str:SessionProvider.TgmFFgJmu06]";
        internal static object U1HQjcFUfEd() => "[str:SessionProvider.U1HQjcFUfEd]";
        internal static object U3oQjy0iqPh() => "[str:SessionProvider.U3oQjy0iqPh]";
        internal static object UluQLykdllT() => "[str:SessionProvider.UluQLykdllT]";
        internal static object VOgFUp9N0jI() => "[str:SessionProvider.VOgFUp9N0jI]";
        internal static object W5VFFpHbWAP() => "[str:SessionProvider.W5VFFpHbWAP]";
        internal static object WcwQjiVkUnP() => "[str:SessionProvider.WcwQjiVkUnP]";
        internal static object XOuQjYspyce() => "[str:SessionProvider.XOuQjYspyce]";
        internal static object XfSFUzrkwCI() => "[str:SessionProvider.XfSFUzrkwCI]";
        internal static object Y2lQjTud8yD() => "[str:SessionProvider.Y2lQjTud8yD]";
        internal static object YctQznVg2YR() => "[str:SessionProvider.YctQznVg2YR]";
        internal static object YhbQLuy8lgO() => "[str:SessionProvider.YhbQLuy8lgO]";
        internal static object YlLQLJDI4rW() => "[str:SessionProvider.YlLQLJDI4rW]";
        internal static object bQdQHmeYjZR() => "[str:SessionProvider.bQdQHmeYjZR]";
        internal static object duRQjMPcBtM() => "[str:SessionProvider.duRQjMPcBtM]";
        internal static object fQGQLcsJKWW() => "[str:SessionProvider.fQGQLcsJKWW]";
        internal static object hpnQLqJOsM9() => "[str:SessionProvider.hpnQLqJOsM9]";
        internal static object ix5QjmV95rC() => "[str:SessionProvider.ix5QjmV95rC]";
        internal static object k9LFFrdX2CM() => "[str:SessionProvider.k9LFFrdX2CM]";
        internal static object kBuQLgXKv5m() => "[str:SessionProvider.kBuQLgXKv5m]";
        internal static object l8AQjgomax0() => "[str:SessionProvider.l8AQjgomax0]";
        internal static object n0VQjQKJl7n() => "[str:SessionProvider.n0VQjQKJl7n]";
        internal static object pEKFFTC8st3() => "[str:SessionProvider.pEKFFTC8st3]";
        internal static object pFeFUukUbmw() => "[str:SessionProvider.pFeFUukUbmw]";
        internal static object pUeQjO11GXl() => "[str:SessionProvider.pUeQjO11GXl]";
        internal static object pdPQjjJA6As() => "[str:SessionProvider.pdPQjjJA6As]";
        internal static object q32FFiQDwW4() => "[str:SessionProvider.q32FFiQDwW4]";
        internal static object qjOFUEpfJ4B() => "[str:SessionProvider.qjOFUEpfJ4B]";
        internal static object rBuQzMvl3Xq() => "[str:SessionProvider.rBuQzMvl3Xq]";
        internal static object rCaQLGjwZ8W() => "[str:SessionProvider.rCaQLGjwZ8W]";
        internal static object sUbQLEi1f1i() => "[str:SessionProvider.sUbQLEi1f1i]";
        internal static object somQjWJFXtW() => "[str:SessionProvider.somQjWJFXtW]";
        internal static object t5dQHDdJk6v() => "[str:SessionProvider.t5dQHDdJk6v]";
        internal static object tHDQLivFnoX() => "[str:SessionProvider.tHDQLivFnoX]";
        internal static object tsJQL76B03O() => "[str:SessionProvider.tsJQL76B03O]";
        internal static object uBtQLMhoXP8() => "[str:SessionProvider.uBtQLMhoXP8]";
        internal static object varFFukxSYh() => "[str:SessionProvider.varFFukxSYh]";
        internal static object vqnQLzLdGe6() => "[str:SessionProvider.vqnQLzLdGe6]";
        internal static object yXVFFXMXbNA() => "[str:SessionProvider.yXVFFXMXbNA]";
        internal static object zkoQLWUewkq() => "[str:SessionProvider.zkoQLWUewkq]";
    }
}
namespace CacheServices
{
    internal static partial class CacheHelper
    {
        internal static object u77yyePNSw6() => "[str:CacheHelper.u77yyePNSw6]";
    }
}
namespace CatalogHost
{
    internal static partial class CatalogSource
    {
        internal static object Olc3OtJpjrN() => "[str:CatalogSource.Olc3OtJpjrN]";
    }
}
namespace ConstantLoader
{
    internal static partial class fkOdnmdt3VIxbIDNCSE
    {
        internal static object xxIafotv0hm(object a0) => "[str:fkOdnmdt3VIxbIDNCSE.xxIafotv0hm]";
    }
}
namespace DataHelpers
{
    internal static partial class LocalizedStrings
    {
        internal static object LocalizedString421648() => "[str:LocalizedStrings.LocalizedString421648]";
        internal static object LocalizedString424208() => "[str:LocalizedStrings.LocalizedString424208]";
        internal static object LocalizedString424228() => "[str:LocalizedStrings.LocalizedString424228]";
        internal static object LocalizedString424248() => "[str:LocalizedStrings.LocalizedString424248]";
    }
}
namespace DataHelpers
{
    internal static partial class dTCvELXGJ1U9y7JjTQ3
    {
        internal static object LocalizedString421648() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString421648]";
        internal static object LocalizedString422088() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString422088]";
        internal static object LocalizedString422110() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString422110]";
        internal static object LocalizedString422594() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString422594]";
        internal static object LocalizedString423056() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423056]";
        internal static object LocalizedString423408() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423408]";
        internal static object LocalizedString423474() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423474]";
        internal static object LocalizedString423496() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423496]";
        internal static object LocalizedString423540() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423540]";
        internal static object LocalizedString423584() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423584]";
        internal static object LocalizedString423788() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString423788]";
        internal static object LocalizedString424208() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString424208]";
        internal static object LocalizedString424228() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString424228]";
        internal static object LocalizedString424248() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString424248]";
        internal static object LocalizedString424808() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString424808]";
        internal static object LocalizedString424868() => "[str:dTCvELXGJ1U9y7JjTQ3.LocalizedString424868]";
        internal static object M9EFtpKwLE9() => "[str:dTCvELXGJ1U9y7JjTQ3.M9EFtpKwLE9]";
        internal static object jfMFt2resQ7() => "[str:dTCvELXGJ1U9y7JjTQ3.jfMFt2resQ7]";
    }
}
namespace Ixwyuc9BQLLLjGqu1pG
{
    internal static partial class Cs6hEn9t10iKUKWKpxw
    {
        internal static System.RuntimeTypeHandle YXBmUoWJTsErI(int token) => ResourceTypes.Handle;
    }
}
namespace LrHBcn1LPxySF2pTVQ2
{
    internal static partial class Md8WGL4SdBcILGVd9C
    {
        internal static object GetSecondaryText3() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText3]";
        internal static object GetSecondaryText4() => "[str:Md8WGL4SdBcILGVd9C.GetSecondaryText4]";
    }
}
namespace ModuleHandleAccess
{
    internal static partial class YalbfmdOoir1F5KHySG
    {
        internal static System.RuntimeTypeHandle dAyKnZuDUy9o6(int token) => ResourceTypes.Handle;
    }
}
namespace NavigationStore
{
    internal static partial class ConfigProvider
    {
        internal static object KQEczGek6Oe() => "[str:ConfigProvider.KQEczGek6Oe]";
    }
}
namespace ResourceInitializer
{
    internal static partial class wl5PiidmyvrPa7vEW2R
    {
        internal static object URqKnZbzvaLKh() => "[str:wl5PiidmyvrPa7vEW2R.URqKnZbzvaLKh]";
    }
}

/// <summary>Type-token resolvers of the resource classes: the tokens name types of the original assembly, so every
/// token gives a type of this one (whose embedded resources hold none of the hidden tables).</summary>
internal static class ResourceTypes
{
    internal static readonly System.RuntimeTypeHandle Handle = typeof(ResourceTypes).TypeHandle;
}
namespace TypeHost
{
    internal static partial class TypeHandles
    {
        internal static System.RuntimeTypeHandle SA6yR6NFIeKdR(int token) => ResourceTypes.Handle;
    }
}
namespace KeyLookup
{
    internal static partial class ResourceLookup
    {
        internal static string huNoyAPPqiV(int id) => "[str:" + id + "]";
    }
}
/// <summary>Hidden-string key loader of the localization classes: a marker per id.</summary>
internal sealed class ResourceKeyLoader
{
    internal static readonly ResourceKeyLoader Instance = new ResourceKeyLoader();
    internal object uZYYw2Qo9nb(int id) => "[str:" + id + "]";
}
namespace aPgO9pjFUqSTDurerGs
{
    internal static class ConstantLoader
    {
        internal static object GetString(int id) => "[str:" + id + "]";
    }
}
namespace Resources
{
    /// <summary>Start-up hook of the obfuscated original; nothing to prepare.</summary>
    internal static class Bootstrap
    {
        internal static void Preload() { }
    }
    internal partial class StringResources
    {
        static void InitializeInstance(object a) { }
    }
}
namespace SolteTro.LR
{
    public partial class ServiceCenterConfigDataCache
    {
        /// <summary>Instance hook of the obfuscated original; nothing to prepare.</summary>
        static void InitializeInstance(object a) { }
    }
}
namespace ayTbvMTnlAWL7GSOcR
{
    internal partial class R0pjwfseweC6ZWSOTU
    {
        static void aPgudgnjWdMC2gZgCxw(object a) { }
    }
}
namespace DW15E020rVtQ6G7BeE
{
    internal partial class qWbqM5foMrfDdmmRNq
    {
        static void CmAjgpnFjOKS1rPKdqB(object a) { }
    }
}
internal partial class ResourceStrings
{
    static void FxOZMXJgqG9Gp0YrpK23(object a) { }
}
namespace LiveReception
{
    partial class EntryHistory
    {
        static void JLvhaFD6eMqIjioLYGrE(object a) { }
    }
}
namespace HistoryDownloader
{
    internal static class AppInfo2
    {
        internal static class OnlineState
        {
            internal static object GetStringNineteen() => "[str:AppInfo2.OnlineState.GetStringNineteen]";
        }
    }
}
namespace ServiceBridge
{
    internal static partial class BridgeFactory
    {
        internal static object GetCurrentState() => "[str:BridgeFactory.GetCurrentState]";
        internal static object wicJGoh8ojK() => "[str:BridgeFactory.wicJGoh8ojK]";
        internal static object djHJGX86r43() => "[str:BridgeFactory.djHJGX86r43]";
        internal static object bVGJGLAKAlT() => "[str:BridgeFactory.bVGJGLAKAlT]";
        internal static object oH3JGjN5IfJ() => "[str:BridgeFactory.oH3JGjN5IfJ]";
        internal static object EZ1JRh2nnFS() => "[str:BridgeFactory.EZ1JRh2nnFS]";
        internal static object Jc3JlmmIlof() => "[str:BridgeFactory.Jc3JlmmIlof]";
    }
}
namespace AppLabels
{
    internal static partial class ClientInfoProvider
    {
        internal static object GetRemoteConfig() => "[str:ClientInfoProvider.GetRemoteConfig]";
        internal static object GetRemoteStatus() => "[str:ClientInfoProvider.GetRemoteStatus]";
        internal static object GetErrorLabel() => "[str:ClientInfoProvider.GetErrorLabel]";
    }
}
namespace LocalizedText
{
    internal static partial class DialogMessages
    {
        internal static object dD4xxwae9NN() => "[str:DialogMessages.dD4xxwae9NN]";
        internal static object mvuxxdIo7Kq() => "[str:DialogMessages.mvuxxdIo7Kq]";
        internal static object GetCloseLabel() => "[str:DialogMessages.GetCloseLabel]";
        internal static object GetErrorCaption() => "[str:DialogMessages.GetErrorCaption]";
        internal static object GetInfoTitle() => "[str:DialogMessages.GetInfoTitle]";
        internal static object GetLocalizedComplete() => "[str:DialogMessages.GetLocalizedComplete]";
        internal static object GetLocalizedDetail() => "[str:DialogMessages.GetLocalizedDetail]";
        internal static object GetLocalizedMessage() => "[str:DialogMessages.GetLocalizedMessage]";
        internal static object GetLocalizedStatus() => "[str:DialogMessages.GetLocalizedStatus]";
        internal static object GetLocalizedStep() => "[str:DialogMessages.GetLocalizedStep]";
        internal static object GetLocalizedSuffix() => "[str:DialogMessages.GetLocalizedSuffix]";
        internal static object GetLocalizedTime() => "[str:DialogMessages.GetLocalizedTime]";
        internal static object GetLocalizedTitle() => "[str:DialogMessages.GetLocalizedTitle]";
        internal static object GetMessageCaption() => "[str:DialogMessages.GetMessageCaption]";
        internal static object GetStartLabel() => "[str:DialogMessages.GetStartLabel]";
        internal static object GetWarningTitle() => "[str:DialogMessages.GetWarningTitle]";
    }
}
namespace VisitDataAccess
{
    internal static class pHtcjKbMHGXW884ZlN
    {
        internal static class TrackingProvider
        {
            internal static object trGQAbsT8p2() => "[str:TrackingProvider.trGQAbsT8p2]";
        }
    }
}
namespace DataHub
{
    internal static partial class DataProvider
    {
        internal static object BvlwGn1Ib8x() => "[str:DataProvider.BvlwGn1Ib8x]";
        internal static object C1Fw4pmKuCT() => "[str:DataProvider.C1Fw4pmKuCT]";
        internal static object E0CwGznSYQu() => "[str:DataProvider.E0CwGznSYQu]";
        internal static object J9RwrOWoedW() => "[str:DataProvider.J9RwrOWoedW]";
        internal static object K6jwN7HMnnG() => "[str:DataProvider.K6jwN7HMnnG]";
        internal static object L91wNyKfDiJ() => "[str:DataProvider.L91wNyKfDiJ]";
        internal static object LfYwrKCRDHM() => "[str:DataProvider.LfYwrKCRDHM]";
        internal static object LrFw4rT6xOR() => "[str:DataProvider.LrFw4rT6xOR]";
        internal static object MNGwGJD8BoZ() => "[str:DataProvider.MNGwGJD8BoZ]";
        internal static object MtAwGEDBGp5() => "[str:DataProvider.MtAwGEDBGp5]";
        internal static object Mw2w4QY2gxM() => "[str:DataProvider.Mw2w4QY2gxM]";
        internal static object NyCwGYShfYX() => "[str:DataProvider.NyCwGYShfYX]";
        internal static object PfuwNX5WtFZ() => "[str:DataProvider.PfuwNX5WtFZ]";
        internal static object QVJwNQmrOtk() => "[str:DataProvider.QVJwNQmrOtk]";
        internal static object S0ZwrGGl89R() => "[str:DataProvider.S0ZwrGGl89R]";
        internal static object Sy7wrMWQDG0() => "[str:DataProvider.Sy7wrMWQDG0]";
        internal static object WN1w4al4OIP() => "[str:DataProvider.WN1w4al4OIP]";
        internal static object WVBw4JWXo83() => "[str:DataProvider.WVBw4JWXo83]";
        internal static object XpIw4c3jt18() => "[str:DataProvider.XpIw4c3jt18]";
        internal static object YO6w4Gtd8fG() => "[str:DataProvider.YO6w4Gtd8fG]";
        internal static object YTywrYvMGuj() => "[str:DataProvider.YTywrYvMGuj]";
        internal static object aEmw4KyYOuY() => "[str:DataProvider.aEmw4KyYOuY]";
        internal static object atcw4q5mDf8() => "[str:DataProvider.atcw4q5mDf8]";
        internal static object bQswNgNpOCl() => "[str:DataProvider.bQswNgNpOCl]";
        internal static object bf7wN2dWAOD() => "[str:DataProvider.bf7wN2dWAOD]";
        internal static object d3nwrj00MFl() => "[str:DataProvider.d3nwrj00MFl]";
        internal static object dFfw4oM2fGO() => "[str:DataProvider.dFfw4oM2fGO]";
        internal static object eUrwrqrIDci() => "[str:DataProvider.eUrwrqrIDci]";
        internal static object fbjw4WZn36w() => "[str:DataProvider.fbjw4WZn36w]";
        internal static object hUEwGpa1Uy5() => "[str:DataProvider.hUEwGpa1Uy5]";
        internal static object hv1wNKEicAL() => "[str:DataProvider.hv1wNKEicAL]";
        internal static object iKRwNv2XCKC() => "[str:DataProvider.iKRwNv2XCKC]";
        internal static object iiHwGx4joPy() => "[str:DataProvider.iiHwGx4joPy]";
        internal static object jS3wNJgb2Du() => "[str:DataProvider.jS3wNJgb2Du]";
        internal static object jrdwNuaB2JN() => "[str:DataProvider.jrdwNuaB2JN]";
        internal static object kmWw4X4PTqR() => "[str:DataProvider.kmWw4X4PTqR]";
        internal static object mjqwrmuSKSn() => "[str:DataProvider.mjqwrmuSKSn]";
        internal static object mqrw4MjVUHG() => "[str:DataProvider.mqrw4MjVUHG]";
        internal static object ndXw4EAO1T5() => "[str:DataProvider.ndXw4EAO1T5]";
        internal static object nx0wNAV9smv() => "[str:DataProvider.nx0wNAV9smv]";
        internal static object oTkwNawmgZP() => "[str:DataProvider.oTkwNawmgZP]";
        internal static object odcwrDils2d() => "[str:DataProvider.odcwrDils2d]";
        internal static object p3DwroOOg1m() => "[str:DataProvider.p3DwroOOg1m]";
        internal static object qXswNWTiFQ3() => "[str:DataProvider.qXswNWTiFQ3]";
        internal static object qcfwrz1GKXQ() => "[str:DataProvider.qcfwrz1GKXQ]";
        internal static object qiiwrr7V5dx() => "[str:DataProvider.qiiwrr7V5dx]";
        internal static object rENw4udmc41() => "[str:DataProvider.rENw4udmc41]";
        internal static object uxYw4ySYvrR() => "[str:DataProvider.uxYw4ySYvrR]";
        internal static object vBQw4YoWkiO() => "[str:DataProvider.vBQw4YoWkiO]";
        internal static object vW3w4OEYqdt() => "[str:DataProvider.vW3w4OEYqdt]";
        internal static object w6Xw4gEjUPh() => "[str:DataProvider.w6Xw4gEjUPh]";
        internal static object wi5w4DSPkLq() => "[str:DataProvider.wi5w4DSPkLq]";
        internal static object yOCwrEq0N1d() => "[str:DataProvider.yOCwrEq0N1d]";
        internal static object yQmwNnqj5HY() => "[str:DataProvider.yQmwNnqj5HY]";
        internal static object z1BwNpNksM3() => "[str:DataProvider.z1BwNpNksM3]";
    }
    internal static partial class Current2
    {
        internal static object GetKeywordChanges() => "[str:Current2.GetKeywordChanges]";
        internal static object GetKeywordData() => "[str:Current2.GetKeywordData]";
        internal static object GetKeywordLookup() => "[str:Current2.GetKeywordLookup]";
        internal static object GetKeywordRecords() => "[str:Current2.GetKeywordRecords]";
        internal static object GetKeywordRowSet() => "[str:Current2.GetKeywordRowSet]";
        internal static object GetKeywordSource() => "[str:Current2.GetKeywordSource]";
        internal static object okG3ULwLQcJ() => "[str:Current2.okG3ULwLQcJ]";
    }
}
namespace ContextProvider
{
    // Access.BrowserStartupHelper under the namespace name some callers give it (PriteTra/ReportFormSqlite,
    // Dialog/LoginFrm.4): the calls go to the real helper.
    internal static partial class BrowserStartupHelper
    {
        internal static bool MinimizeMatchingForms(object form) => Access.BrowserStartupHelper.MinimizeMatchingForms(form);
        internal static void SaveReportConfig(object version, object link, object info, object other) =>
            Access.BrowserStartupHelper.SaveReportConfig(version, link, info, other);
    }
}

/*
 * Exposes the chat-robot configuration handlers to the page hosted by the Chromium-based HtmlUI
 * layer. The constructor keeps the owning main form and then binds each handler method to a name
 * looked up by GetPName from a numeric key. The bindings are grouped by channel: Baidu, landing
 * pages, app and robot parameters, ByteDance, domain and category scripts, TX settings, SG, 360,
 * Tecent, ShenMa, and shared private/public categories. Each channel group pairs a read handler
 * with matching save and delete handlers.
 */
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore;

namespace ZalneZo
{
    /// <summary>
    /// 百度小雨点业务
    /// </summary>
    partial class BaiduXYL : JSObject
    {

        /// <summary>
        /// 初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BaiduXYL(frmMain parentForm)
        {
            // The parent form is stored before any handler is registered, so it is already set
            // when the page can first reach a bound handler.
            pForm = parentForm;

            // Baidu base group: read and write the channel data, toggle its script switch, save
            // the general script message, and save or delete keyword-triggered script messages.
            RegisterFunction(GetPName(1814), GetData);
            RegisterFunction(GetPName(1832), SetData);
            RegisterFunction(GetPName(1850), SetSwitchData);
            RegisterFunction(GetPName(1880), SaveHuaShuMsg);
            RegisterFunction(GetPName(1910), SaveKeyWordHuaShuMsg);
            RegisterFunction(GetPName(1954), DeleteKeyWordHuaShuMsg);

            // Landing-page group: the same read/write/switch/save/keyword-delete pattern as the
            // Baidu group, aimed at the landing-page robot, plus a read of landing authorization
            // data.
            RegisterFunction(GetPName(2002), GetLanding);
            RegisterFunction(GetPName(2026), SetLanding);
            RegisterFunction(GetPName(2050), SetLandingPageRobot);
            RegisterFunction(GetPName(2086), SaveLandPageRobotHuaShuMsg);
            RegisterFunction(GetPName(2142), SaveLandPageRobotKeyWordHuaShuMsg);
            RegisterFunction(GetPName(2212), DeleteLandRobotKeyWordHuaShuMsg);
            RegisterFunction(GetPName(2278), GetLandingAuthData);

            // Each get/save pair here reads and writes one parameter set: Baidu app, robot, KYL,
            // WKB and WeChat public account.
            RegisterFunction(GetPName(2318), GetBDApp);
            RegisterFunction(GetPName(2338), SetBDApp);
            RegisterFunction(GetPName(2358), GetRobotpara);
            RegisterFunction(GetPName(2386), SaveRobotpara);
            RegisterFunction(GetPName(2416), GetKYLpara);
            RegisterFunction(GetPName(2440), SaveKYLpara);
            RegisterFunction(GetPName(2466), GetWKBpara);
            RegisterFunction(GetPName(2490), SaveWKBpara);
            RegisterFunction(GetPName(2516), GetWXPublic);
            RegisterFunction(GetPName(2542), SaveWXPublicpara);

            // ByteDance mirrors the Baidu base group one for one, so a change to one handler's
            // contract usually needs the same change on its counterpart.
            RegisterFunction(GetPName(2566), GetByteDanceData);
            RegisterFunction(GetPName(2602), SetByteDanceData);
            RegisterFunction(GetPName(2638), SetByteDanceSwitchData);
            RegisterFunction(GetPName(2686), SaveByteDanceHuaShuMsg);
            RegisterFunction(GetPName(2734), SaveByteDanceKeyWordHuaShuMsg);
            RegisterFunction(GetPName(2796), DeleteByteDanceKeyWordHuaShuMsg);

            // Domain-scoped script configuration and the category and category-speech add/delete
            // pairs for the Baidu robot, plus its ZhiHuiBao switch.
            RegisterFunction(GetPName(2862), BaiduRobotDomainHuaShuMsgConfigData);
            RegisterFunction(GetPName(2936), DelBaiduRobotDomainHuaShuMsgConfigData);
            RegisterFunction(GetPName(3016), SetCategoriesData);
            RegisterFunction(GetPName(3054), DelCategoriesData);
            RegisterFunction(GetPName(3092), SetCategoriesSpeech);
            RegisterFunction(GetPName(3134), DelCategoriesSpeech);
            RegisterFunction(GetPName(3176), SetZhiHuiBaoSwitchData);

            // TX settings have only a read and a save, with no switch or delete.
            RegisterFunction(GetPName(3224), GetTXSetting);
            RegisterFunction(GetPName(3252), SaveTXSettingpara);

            // SG group: the channel's data, switches, script messages, domain config, keywords,
            // categories and speeches, marked by the _SG suffix or an SG prefix.
            RegisterFunction(GetPName(3282), GetSgData);
            RegisterFunction(GetPName(3304), SetSgData);
            RegisterFunction(GetPName(3326), SetZhiHuiBaoSwitchData_SG);
            RegisterFunction(GetPName(3378), SetSwitchData_SG);
            RegisterFunction(GetPName(3412), SaveHuaShuMsg_SG);
            RegisterFunction(GetPName(3446), SGRobotDomainHuaShuMsgConfigData);
            RegisterFunction(GetPName(3514), DelSGRobotDomainHuaShuMsgConfigData);
            RegisterFunction(GetPName(3588), SaveKeyWordHuaShuMsg_SG);
            RegisterFunction(GetPName(3636), DeleteKeyWordHuaShuMsg_SG);
            RegisterFunction(GetPName(3688), SetCategoriesData_SG);
            RegisterFunction(GetPName(3730), SetCategoriesSpeech_SG);
            RegisterFunction(GetPName(3776), DelCategoriesData_SG);
            RegisterFunction(GetPName(3818), DelCategoriesSpeech_SG);

            // The 360 group has the same kinds of handlers as the SG group, but registers them in
            // a different order; each name still resolves from its own numeric key, not from its
            // position in the list.
            RegisterFunction(GetPName(3864), GetData_360);
            RegisterFunction(GetPName(3888), SetData_360);
            RegisterFunction(GetPName(3912), Set360HuaShuSwitch);
            RegisterFunction(GetPName(3952), Save360HuaShuMsg);
            RegisterFunction(GetPName(3992), Domain360HuaShuMsgConfigData);
            RegisterFunction(GetPName(4052), DelDomain360HuaShuMsgConfigData);
            RegisterFunction(GetPName(4118), Save360KeyWordHuaShuMsg);
            RegisterFunction(GetPName(4168), Delete360KeyWordHuaShuMsg);
            RegisterFunction(GetPName(4222), SetCategoriesSpeech_360);
            RegisterFunction(GetPName(4270), DelCategoriesData_360);
            RegisterFunction(GetPName(4314), SetZhiHuiBaoSwitchData_360);
            RegisterFunction(GetPName(4368), SetCategoriesData_360);
            RegisterFunction(GetPName(4412), DelCategoriesSpeech_360);

            // Tecent group, with the same handler kinds as the 360 group; each handler carries
            // Tecent in its name.
            RegisterFunction(GetPName(4460), GetData_Tecent);
            RegisterFunction(GetPName(4490), SetData_Tecent);
            RegisterFunction(GetPName(4520), SetTecentHuaShuSwitch);
            RegisterFunction(GetPName(4566), SaveTecentHuaShuMsg);
            RegisterFunction(GetPName(4612), DomainTecentHuaShuMsgConfigData);
            RegisterFunction(GetPName(4678), DelDomainTecentHuaShuMsgConfigData);
            RegisterFunction(GetPName(4750), SaveTecentKeyWordHuaShuMsg);
            RegisterFunction(GetPName(4806), DeleteTecentKeyWordHuaShuMsg);
            RegisterFunction(GetPName(4866), SetCategoriesSpeech_Tecent);
            RegisterFunction(GetPName(4920), DelCategoriesData_Tecent);
            RegisterFunction(GetPName(4970), SetZhiHuiBaoSwitchData_Tecent);
            RegisterFunction(GetPName(5030), SetCategoriesData_Tecent);
            RegisterFunction(GetPName(5080), DelCategoriesSpeech_Tecent);

            // ShenMa group, with the same handler kinds as the Tecent group; each handler carries
            // ShenMa in its name.
            RegisterFunction(GetPName(5134), GetData_ShenMa);
            RegisterFunction(GetPName(5164), SetData_ShenMa);
            RegisterFunction(GetPName(5194), SetShenMaHuaShuSwitch);
            RegisterFunction(GetPName(5240), SaveShenMaHuaShuMsg);
            //神马域名
            RegisterFunction(GetPName(5286), DomainShenMaHuaShuMsgConfigData);
            RegisterFunction(GetPName(5352), DelDomainShenMaHuaShuMsgConfigData);
            RegisterFunction(GetPName(5424), SaveShenMaKeyWordHuaShuMsg);
            RegisterFunction(GetPName(5480), DeleteShenMaKeyWordHuaShuMsg);
            RegisterFunction(GetPName(5540), SetCategoriesSpeech_ShenMa);
            RegisterFunction(GetPName(5594), DelCategoriesData_ShenMa);
            RegisterFunction(GetPName(5644), SetZhiHuiBaoSwitchData_ShenMa);
            RegisterFunction(GetPName(5704), SetCategoriesData_ShenMa);
            RegisterFunction(GetPName(5754), DelCategoriesSpeech_ShenMa);

            // Shared private/public categories: one set of category handlers and one set of speech
            // handlers for each channel variant (default, Tecent, ShenMa and 360).
            RegisterFunction(GetPName(5808), SetPrivatePublicCategoriesData);
            RegisterFunction(GetPName(5872), SetPrivatePublicCategoriesTecentData);
            RegisterFunction(GetPName(5948), SetPrivatePublicCategoriesShenMaData);
            RegisterFunction(GetPName(6024), SetPrivatePublicCategories360Data);
            RegisterFunction(GetPName(6094), SetPrivatePublicCategoriesSpeechData);
            RegisterFunction(GetPName(6170), SetPrivatePublicCategoriesSpeechTecentData);
            RegisterFunction(GetPName(6258), SetPrivatePublicCategoriesSpeech360Data);
            RegisterFunction(GetPName(6340), SetPrivatePublicCategoriesSpeechShenMaData);
            // Delete handlers for the private/public category speeches; each pairs with one of the
            // speech set handlers above.
            RegisterFunction(GetPName(6428), DelPrivatePublicCategoriesSpeechTecentData);
            RegisterFunction(GetPName(6516), DelPrivatePublicCategoriesSpeechData);
            RegisterFunction(GetPName(6592), DelPrivatePublicCategoriesSpeechShenMaData);
            RegisterFunction(GetPName(6680), DelPrivatePublicCategoriesSpeech360Data);
        }
    }
}

// Stand-ins for the hidden-text hosts frmSiteLogin reads (obfuscated providers no file holds). They decode nothing:
// each returns a marker made from its name, so the multi-site sign-in messages are markers.
namespace VTL8jyQxFyD31dWlOJi
{
    internal static partial class h3DseLQpFAx85tMatWE
    {
        internal static object FnWSrYsMtLV() => "[str:h3DseLQpFAx85tMatWE.FnWSrYsMtLV]";
        internal static object b1JSiJ5CBHP() => "[str:h3DseLQpFAx85tMatWE.b1JSiJ5CBHP]";
    }
}
namespace WRLTYIQqUwLKk5oUi12
{
    internal static partial class H3q2PEQ3tTd8POlF1sR
    {
        internal static object Cr6StV2G8ZC() => "[str:H3q2PEQ3tTd8POlF1sR.Cr6StV2G8ZC]";
        internal static object Jo7SQPadG38() => "[str:H3q2PEQ3tTd8POlF1sR.Jo7SQPadG38]";
        internal static object K0DStKZW19J() => "[str:H3q2PEQ3tTd8POlF1sR.K0DStKZW19J]";
        internal static object LssStM5xBAa() => "[str:H3q2PEQ3tTd8POlF1sR.LssStM5xBAa]";
        internal static object MMJSIw18Ckk() => "[str:H3q2PEQ3tTd8POlF1sR.MMJSIw18Ckk]";
        internal static object S53SIWKQ7jD() => "[str:H3q2PEQ3tTd8POlF1sR.S53SIWKQ7jD]";
        internal static object TsvStZHeCpw() => "[str:H3q2PEQ3tTd8POlF1sR.TsvStZHeCpw]";
        internal static object URwStjpIkmf() => "[str:H3q2PEQ3tTd8POlF1sR.URwStjpIkmf]";
        internal static object cngStPlwdA7() => "[str:H3q2PEQ3tTd8POlF1sR.cngStPlwdA7]";
        internal static object coTSIoDP3KW() => "[str:H3q2PEQ3tTd8POlF1sR.coTSIoDP3KW]";
        internal static object eVNStFfmmfx() => "[str:H3q2PEQ3tTd8POlF1sR.eVNStFfmmfx]";
        internal static object gTLSIVckrU1() => "[str:H3q2PEQ3tTd8POlF1sR.gTLSIVckrU1]";
        internal static object hQDSt0GgStl() => "[str:H3q2PEQ3tTd8POlF1sR.hQDSt0GgStl]";
        internal static object j1HSIRTNbY1() => "[str:H3q2PEQ3tTd8POlF1sR.j1HSIRTNbY1]";
        internal static object kWeSI16j0Nf() => "[str:H3q2PEQ3tTd8POlF1sR.kWeSI16j0Nf]";
        internal static object qhWStWubL8a() => "[str:H3q2PEQ3tTd8POlF1sR.qhWStWubL8a]";
        internal static object rTAStHtHeYv() => "[str:H3q2PEQ3tTd8POlF1sR.rTAStHtHeYv]";
        internal static object t0jSt1YKnTr() => "[str:H3q2PEQ3tTd8POlF1sR.t0jSt1YKnTr]";
        internal static object ukbSIvmblO3() => "[str:H3q2PEQ3tTd8POlF1sR.ukbSIvmblO3]";
        internal static object wGNSIi4cp6T() => "[str:H3q2PEQ3tTd8POlF1sR.wGNSIi4cp6T]";
    }
}
namespace sYXi9oosrH1b6IQr7b
{
    internal static partial class hE3Gj8vN8B7YuuN5pT
    {
        internal static object dM3gBf1Rji() => "[str:hE3Gj8vN8B7YuuN5pT.dM3gBf1Rji]";
        internal static object stigL9yqSa() => "[str:hE3Gj8vN8B7YuuN5pT.stigL9yqSa]";
    }
}
namespace xQasy1QmNxf2YA9MVxH
{
    internal static partial class qEtLyGQHhvkRY2t0Pfx
    {
        internal static object fNSEPY5qLOt() => "[str:qEtLyGQHhvkRY2t0Pfx.fNSEPY5qLOt]";
    }
}
namespace hul4eVQ6XcE1Hgiqx58
{
    internal static partial class cqhitEQiZo21CKuelwN
    {
        internal static object Th7EjIAJhvS(object language) => "[str:cqhitEQiZo21CKuelwN.Th7EjIAJhvS:" + language + "]";
        internal static object YHdEjeI1wyS() => "[str:cqhitEQiZo21CKuelwN.YHdEjeI1wyS]";
    }
}

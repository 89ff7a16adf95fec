// FrmJSAPI_Dm (the page's "Dm" actions) is called by frmJavaScriptFun but absent from the part: its one action,
// DmGetMakecode, is the make-code list that FrmJavaScriptAPI_Sys.SysGetMakecode builds.
using System.Collections.Generic;

namespace LRSystemConfig
{
    class FrmJSAPI_Dm
    {
        public string DmGetMakecode(List<string> args) => new FrmJavaScriptAPI_Sys().SysGetMakecode(args);
    }
}

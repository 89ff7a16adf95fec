/*
 * Registers an initWithArgs function on this JSObject that reads the first call argument as a
 * string; the constructor also keeps the given main form.
 */
using ObviNo;

using Net.HtmlUI.ChromiumCore;

namespace SolviDor.Codes.Bal
{
    /// <summary>
    /// 粉丝业务
    /// </summary>
    public class FansBLL:JSObject
    {
        private frmMain mainForm;

        internal FansBLL(frmMain parentForm)
        {
            this.mainForm = parentForm;
            this.AddFunction("initWithArgs")
                .Execute += (e, m) =>
                {
                    // Missing or empty arguments return early, so index 0 below always exists.
                    if (m.Arguments == null || m.Arguments.Length == 0)
                    {
                        return;
                    }

                    string fansName = m.Arguments[0].ToString();
                };
        }
    }
}

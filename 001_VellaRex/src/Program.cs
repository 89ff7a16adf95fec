/*
 * Starts the WinForms application. It initializes the HtmlUI Chromium layer, reads a launch
 * payload from the command line, copies its fields into the static AsApplication settings, and
 * opens frmMain. The second argument is passed through TorvoNo.DeString, then URL-decoded and
 * parsed as JSON. Its swtfunctionauth block sets AsApplication.state to one of the codes "0" to
 * "5". Any exception while reading the payload is logged, shown to the user, and ends startup. The
 * local database path is prepared only when state is still "0".
 */
using System;
using System.Windows.Forms;
using VellaRex.Codes;
using VellaRex.Codes.Common;
using VellaRex.Properties;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace VellaRex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ErrorLog.AddLog("启动窗口");
            // Both rendering settings must be applied before any window is created;
            // SetCompatibleTextRenderingDefault throws InvalidOperationException once a window
            // exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // If initialization reports failure, Main returns at once, without logging or showing
            // a message.
            var initSuccess = HtmlUILauncher.InitializeChromium();
            if (!initSuccess)
                return;

            ErrorLog.AddLog("启动exe");

            try
            {
                // These are the defaults. A valid launch payload overwrites SendAppid, Siteid and
                // Userid, and state stays "0" unless the authorization checks below change it.
                AsApplication.SendAppid = "";
                AsApplication.Siteid = "LGN50496114";
                AsApplication.Userid = "";
                AsApplication.IsDebug = false;
                AsApplication.MaxCount = 20;
                AsApplication.state = "0";
                // CompanyMsxTime defaults to today's date, for example "2024-03-05" in yyyy-MM-dd
                // form. It is replaced by authmaxtime only when isopen is non-zero.
                AsApplication.CompanyMsxTime = DateTime.Now.ToString("yyyy-MM-dd");
                AsApplication.Operators = JArray.Parse("['张三', '李四','客服01']");
                // IsDebug is set to false just above, so this branch is skipped. When it is true,
                // a built-in argument string split on spaces replaces the real arguments.
                if (AsApplication.IsDebug)
                {
                    ///测试启动参数
                    string s = "lr duhcOGc7SOXpJtvHlq++nYpYaavEvMz2dqMwGQq9+tRXLRtCjbu44M8jdWbquC9DHii4D5yqovuFcXcl8m56OKI6WqnoeBQij21fbxjzoPbTH+2dl28x4zgCMnxOpewmf7FX/wCX1DUiFIIUOFeZP409DgpLmJXzsYmX9+NsBXSzOaDJaTnIDx1bKt0YXRqurm76c95Qv+IgXSYm5r4JKXHfYZVKH4JsvXaygBolB8FF+CYZYOe/qDg9G7dRXOXgEUuAWszKibB9rie0VO3IvKcMViSPPIJrlJyrEFL1gnHg6Pn2CB21uVYR+p/ML8INMhhe06dPG6QoALpee9RLYPopm+oriuoA3Vg8Laloi2oXM772V0numGEJ8i91qmwqmS9W2LAyzqyrsIkAXPm/ZwltRFkBAouzz1s4oqSxC4g8pujkcit7wem9C/Z367N7YjBU6qpXPchRf2+u4Nl1Wb9pSWWc2+1yvO4KoWceFqnBmHJ15m/TdpU9AYaqHQsQJg9gsrVMzZTaFmWQwffGwSRrzyD7iNj2wJKArRy62MnzD/ZYUfTsu1oHcNBAkIdD4SYMAD3p2MNamFk+uaQYBmhG2lJr3NonIvSKtBqucgTb+dnc2zriKiAdIz6HhZ7naNRbqmQ0hWXnO9z/so0J+8wnx486weXWqIElvOH51wvi7n7p9qtl3Bs6Rfohphdu4jwoOfb62LQ+iGa8Rj7W0eBh8ennv5ROBt9TIczuKMDKy3RNYuukY8DrTHZ2AauaEUnZ5JaBOpJTiLYBdrXNoghX024c8drA1yB9YJ0MIoEeTLkHQfEkLDeTNt2PBUS4DL3oIGckcrwzAGiA+vQguzfqdDHLs5Lu6okadWTCLn2wudAGpve4D2goWO+k2hz2aTcQb/ghKEZ43o4HiglknFIysZmVJP9BeMfsRnpvVRsmztwkkr9Ff+UAR7dnwg9pCH0zdY8d78j3hYEWAdt4gtua/h0Hbc/8DzAf5QTpsGc0izS4V1X+Mni7Omw/s215xWTKDEQCGoU7Fud50Qp5VPJOWqGZBR8LI6fSBzp5PVDBvFNbSTelr8SSjOtV0SQ+Rg9+JPcK7nhqxCfzf0nPJ+12BL7hTvxfVgrmtKKX2/M8EJu762ZrP48dptrYWgtFO5+mIA5PaShSmYBmA06w4Z4xHzRmTSi94WcRO0RMHBYH/ozwsp5TFDjeo3B3K3v7QurA8pJUmZJq2FWizsUi8N6StZ0HEI4dmXDIKwP0nzHsOn+yceuglb4BicTM8LL5mZHQrtS1RoOHqdnT1nEE1jAGy8u3SkPCv+LSFg9GwwuyhvGQWO6lNib95XLFTOQvCgkTkDamG9vVukDeefQwp+qAEgWgGXG/rVBdphjot7Ne5Hmk6TjFUrblObcsacoKQOTXkWFEChgCR5Hz1gnG3JAYfVX6PwQbFcTdypCHuCs0vibonnn1EPbepJ2/vXKHfcdtehKcCEwnBSS6mf/Nnl0gwhouAZVmwt7lljGIoifsGna/2b93eyWoOi8P6hkHYXtguy0uzbrfS4Wyn4XF2VPJ5SXlIuDd6lQ+Fc+9W8CKWqPCSOFPBb+7sqlJrHn7mLfQcQJQeUwTig22ruXFS5uP9sQ0bA7WrIGdc8uzznLYcaDakdwrXQuCjGyr8RBI+Wt1JwR0waypExGrKqXfjqB+2s77GIjBJpvbtT1R0sXQDbVkTkRv0gUbrYE2KNvk40YmNlsGlRFrBe5YPT2K5x8oZZUAhgA3NNDkhdTZDk5EdHYxzTzwHakHHbbTBYRLIYZTw8Kbt61RstGqm1Uy9eyp63G8YIhFE3zL3NZmyB/f1ySt46S+7tV2kJVdV3DYqjYcKZ4yRTgcWQuPjzVaj8wWYKTz6YHxu8CkgDfk5rEFkgsyO/Oj2enDfA4fydbTKcfPPxMeFTfNXJ7+bfPxiLWRtxaRGsqUWzsWXHUs3tiw72ssWqjL7v/onP8ZXkYRYaPwfdGPDEXEeSisaowxyDfXoOnLEFPaGePUPPO89ma2K9AdEIWBPf0kjXo0GFz1A3dfxlfeFwCm5df5TveZVdXb7npZa21xWtdy486EPmTFgjy1w9SVtd+2F9Ao+ZCgn8YY3knPwB9ss5V8sUyxfSK1CfVdg/NmVS/8U5gAhdfXYkz+cvVfVYrFKjha7Zxyi+aHw+mSQoFMzsdNzGxKWr6KbB5XRpGMYzfSuqsa0CmFEZLOPzgP/1DvlBU8SPjuAYqt8FjxcaGVBU5DPG44mjNgUiCrDywYdVh5Z8Kgq8lOcbDG32AsDSRI70OaT4y9OccsHAQelI+zPhIeGytMCpqZFq/h8iqnaa3/qd+5vaysImRVREGkGUJlpxjUUwCJRB7T/i9K5DDNB8oL/w5hl9TduexjDo0ZD5AtthyEEyGoqabVzEfr40euUg7u/VOH46vAl18eIspfHFETQN8pu3gw8fSYNP86AEnfqncBQFF+TMaBoumS1Xgh/vUsch8bXLOe0c4mI55jnI/DlfjqenKRr5X+GZSNIYLvIlkHIwP6Y6a/65wAQhPNA9RDr7dvR0PSRUSXccBwFRlDFwsPZBoymaQSge8dVbdBzraQLFC/MSTzhfAtz7zP1a2jXNdPa9tTXngc21r8wY8ip7HFPVMvTcdfanb1oAmal2pp5YRW0hMgUPoYpW2900SlmIZn+jbVCF0yPqURVBdm/Tr008StQkXW2BRdTVEq0cxfP5I/5QQc0Wy30ZpcKyD+SZ/r+XvDjqhm7Qj648XCYIy0Bg==";
                    args = s.Split(' ');
                }
                // At least two arguments are required, and the first must compare equal to "lr".
                // Anything else shows an error box and ends startup.
                if (args != null && args.Length > 1 && string.Compare(args[0], "lr") == 0)//调用商务通软件启动的方法
                {
                    // The decode order matters: DeString runs first, then URL decoding, then JSON
                    // parsing. Malformed input throws and is handled by the catch below.
                    var ss = System.Web.HttpUtility.UrlDecode(VellaRex.Codes.Common.TorvoNo.DeString(args[1], "VellaRex", VellaRex.Codes.Common.EnumTorvoNoKey.CurrentSystemKey));
                    var body = JObject.Parse(ss);
                    AsApplication.SendAppid = ConvertTo.ToObjectString(body["sendappid"]);
                    AsApplication.Siteid = ConvertTo.ToObjectString(body["siteid"]);
                    AsApplication.Userid = ConvertTo.ToObjectString(body["userid"]);
                    AsApplication.VisitorType = ConvertTo.ToObjectString(body["visitortypenew"]);
                    AsApplication.SwtArchivesHost = ConvertTo.ToObjectString(body["swtarchiveshost"]);
                    AsApplication.Token = ConvertTo.ToObjectString(body["sn"]);
                    // This line reads the key directly with ToString, so a payload without
                    // swtfunctionauth throws here and startup ends through the catch.
                    string swtfunctionauth = body["swtfunctionauth"].ToString();
                    // All three ids must be non-empty. The exception message is what the user sees
                    // in the error box.
                    if (string.IsNullOrEmpty(AsApplication.SendAppid) || string.IsNullOrEmpty(AsApplication.Siteid) || string.IsNullOrEmpty(AsApplication.Userid))
                    {
                        throw new Exception("参数为空错误");
                    }
                    // An empty swtfunctionauth skips every authorization check, so state stays "0"
                    // and only IsSuccessOpenFunction is read.
                    if (swtfunctionauth.Length > 0)
                    {
                        JObject jos = JObject.Parse(swtfunctionauth);
                        AsApplication.MaxCount = ConvertTo.ToInt(jos["authcount"]);
                        int isadmin = Convert.ToInt32(body["isadmin"].ToString());
                        string authority = body["userpurviewnew"].ToString();
                        // Only non-admins are checked. For example, an authority string of "1010"
                        // is shorter than 47 characters and gives state "3". A string of 47 or
                        // more characters needs '1' at index 46, the 47th character, or state
                        // becomes "3".
                        if (isadmin == 0)
                        {
                            if (!string.IsNullOrEmpty(authority))
                            {
                                char[] purviews = authority.ToCharArray();
                                if (purviews.Length >= 47)
                                {
                                    if (purviews[46] != '1')
                                    {
                                        AsApplication.state = "3";
                                    }
                                }
                                else
                                {
                                    AsApplication.state = "3";
                                }
                            }
                            else
                            {
                                AsApplication.state = "3";
                            }
                        }
                        // The same JSON text as jos is parsed again, here to read isopen and
                        // authmaxtime.
                        JObject swfunc = JObject.Parse(body["swtfunctionauth"].ToString());
                        int isopen = 0;
                        // A missing or empty isopen counts as 0.
                        if (swfunc != null && swfunc["isopen"] != null && swfunc["isopen"].ToString() != "")
                        {
                            isopen = Convert.ToInt32(swfunc["isopen"].ToString());
                        }
                        // This check runs after the permission check, so when isopen is 0 it
                        // replaces a "3" with "4" or "5". The choice depends on whether
                        // issuccessopenfunction equals "1".
                        if (isopen == 0)
                        {
                            AsApplication.state = "1";
                            AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(body["issuccessopenfunction"]);
                            if (((string)AsApplication.IsSuccessOpenFunction).Equals("1"))
                            {
                                AsApplication.state = "4";
                            }
                            else
                            {
                                AsApplication.state = "5";
                            }
                        }
                        else
                        {
                            AsApplication.CompanyMsxTime = swfunc["authmaxtime"].ToString();
                            // authmaxtime is parsed with the current culture. Once that moment has
                            // passed, state becomes "2"; otherwise state keeps whatever value the
                            // permission check left.
                            if (DateTime.Now > Convert.ToDateTime(swfunc["authmaxtime"].ToString()))
                            {
                                AsApplication.state = "2";
                                AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(body["issuccessopenfunction"]);
                            }
                        }
                    }
                    else
                    {
                        AsApplication.IsSuccessOpenFunction = ConvertTo.ToObjectString(body["issuccessopenfunction"]);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请在商务通中启动程序！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // No message loop is running yet. The return is what stops execution from
                    // continuing to Application.Run below.
                    System.Windows.Forms.Application.Exit();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Every failure while reading the payload ends here: it is logged, its message is
                // shown, and Main returns.
                ErrorLog.AddErrorLog(ex, "启动exe失败");
                System.Windows.Forms.MessageBox.Show(ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                //Application.StartupPath 程序路径
                System.Windows.Forms.Application.Exit();
                return;
            }
            // Only a launch that passed every check, or one with an empty swtfunctionauth,
            // prepares the local database path. A failure there is logged and startup continues.
            if ((AsApplication.state as String) == "0")
            {
                try
                {
                    var LocalDatabasePath = PublicClass.GetTordeLioDataPath(AsApplication.Siteid, PublicClass.XHSDBname);
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "创建本地数据库失败");
                }
            }
            VellaRex.Codes.Common.AppSendParaUtil.SendToLRAppPara("openappcallback");
            // The embedded scheme is registered on the executing assembly before frmMain is
            // created.
            HtmlUILauncher.RegisterEmbeddedScheme(System.Reflection.Assembly.GetExecutingAssembly(), "embedded");
            AsApplication.Init();
            // Run blocks until the main form closes, so it must come last, after
            // AsApplication.Init.
            System.Windows.Forms.Application.Run(new frmMain());
        }
    }
}

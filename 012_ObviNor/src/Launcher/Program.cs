namespace Launcher {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Newtonsoft.Json.Linq;
    using ObviNor;
    using System.Web;
    using ObviNor.Common;
    using Newtonsoft.Json;
    using Net.HtmlUI;

    /// <summary>
    /// 程序入口类.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        /// <param name="args">程序参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
            JObject m_data;
            // Chromium must start before anything else; if it fails the launcher exits with no
            // message and no window.
            if (!HtmlUILauncher.InitializeChromium(null, null))
            {
                return;
            }
            // A fresh init-data object is set before parsing so later code never sees a leftover
            // one, even when parsing fails.
            PublicData.Instance.InitData = new ObviNor.Model.FastAppInitData();
            try
            {
                // With no arguments there is nothing to decode, so the user is told and the
                // application exits once the dialog is closed with OK.
                if (args == null || args.Length == 0)
                {
                    DialogResult drResult = MessageBox.Show(ResourceLookup.StringTable.DPSMuvOn1G(21196), ResourceLookup.StringTable.DPSMuvOn1G(21222), MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    if (drResult == DialogResult.OK)
                    {
                        Application.Exit();
                        return;
                    }
                }
                if (args.Length > 0)
                {
                    // Only args[1] is read; args[0] is ignored. A single argument throws here and
                    // ends up in the outer catch, which shows the message and carries on to the
                    // error check.
                    m_data = JObject.Parse(HttpUtility.UrlDecode(TorvoNo.DeString(args[1], ResourceLookup.StringTable.DPSMuvOn1G(7606))));
                    //系统ID
                    SystemPara.Siteid = m_data[ResourceLookup.StringTable.DPSMuvOn1G(622)].ToString();
                    //系统序列化号
                    SystemPara.SN = m_data[ResourceLookup.StringTable.DPSMuvOn1G(654)].ToString();
                    //导入操作人ID
                    SystemPara.SendappId = m_data[ResourceLookup.StringTable.DPSMuvOn1G(21236)].ToString();
                    //用户名
                    SystemPara.UserName = m_data[ResourceLookup.StringTable.DPSMuvOn1G(638)].ToString();
                    //错误日志路径
                    SystemPara.ErrorPath = m_data[ResourceLookup.StringTable.DPSMuvOn1G(21258)].ToString().Trim();
                    //网络
                    SystemPara.CDNHTTP = m_data[ResourceLookup.StringTable.DPSMuvOn1G(21274)].ToString() == ResourceLookup.StringTable.DPSMuvOn1G(10208);
                    //服务器IP地址
                    SystemPara.SWT_SERVER_HOST = m_data[ResourceLookup.StringTable.DPSMuvOn1G(21284)].ToString();
                    //类型列表
                    SystemPara.CustomerTypeList = JsonConvert.DeserializeObject<List<CustomerColorType>>(m_data[ResourceLookup.StringTable.DPSMuvOn1G(21296)].ToString());

                    //对账档案接口地址
                    SystemPara.SwtArchivesServerurl = (m_data[ResourceLookup.StringTable.DPSMuvOn1G(21332)].ToString());

                    // The licence block is optional. When it is absent, SystemPara.Error keeps
                    // whatever value it already had.
                    if (m_data[ResourceLookup.StringTable.DPSMuvOn1G(21376)] != null)
                    {
                        // Any failure in the licence checks clears the error instead of blocking
                        // start-up, and sets the fallback for BisSuccessOpenFunction.
                        try
                        {
                            string result = m_data[ResourceLookup.StringTable.DPSMuvOn1G(21376)].ToString();
                            if (result.Length > 0)
                            {
                                JObject ResultV = JObject.Parse(result);
                                if (ResultV.Count > 0)
                                {
                                    // The close state is read from the outer data, not from the
                                    // licence object, and must parse as an integer or the catch
                                    // below applies.
                                    int closeState = Convert.ToInt32(m_data[ResourceLookup.StringTable.DPSMuvOn1G(21410)].ToString());
                                    //状态
                                    int count = Convert.ToInt32(ResultV[ResourceLookup.StringTable.DPSMuvOn1G(21428)].ToString());
                                    SystemPara.CompanyMsxTime = ResultV[ResourceLookup.StringTable.DPSMuvOn1G(21444)].ToString();
                                    // Later checks overwrite earlier ones, so when several fail
                                    // the expiry and count message wins over the close-state
                                    // message.
                                    if (closeState == 0)
                                    {
                                        SystemPara.Error = ResourceLookup.StringTable.DPSMuvOn1G(21470);
                                    }
                                    // The expiry string is parsed with the current culture, so its
                                    // format must match the machine's date settings.
                                    if (DateTime.Now > Convert.ToDateTime(ResultV[ResourceLookup.StringTable.DPSMuvOn1G(21444)].ToString()))
                                    {
                                        SystemPara.Error = ResourceLookup.StringTable.DPSMuvOn1G(21502);
                                    }
                                    if (count == 0)
                                    {
                                        SystemPara.Error = ResourceLookup.StringTable.DPSMuvOn1G(21502);
                                    }
                                }
                                else
                                {
                                    SystemPara.Error = ResourceLookup.StringTable.DPSMuvOn1G(21502);
                                }
                            }
                            else
                            {
                                SystemPara.Error = ResourceLookup.StringTable.DPSMuvOn1G(21502);
                            }
                            // An error with this prefix is not fatal. It carries an upgrade result
                            // and is cleared so start-up continues.
                            if (SystemPara.Error.StartsWith(ResourceLookup.StringTable.DPSMuvOn1G(21544)))
                            {
                                //升级返回的结果
                                SystemPara.BisSuccessOpenFunction = m_data[ResourceLookup.StringTable.DPSMuvOn1G(21570)].ToString();
                                SystemPara.Error = "";
                            }
                        }
                        catch (Exception ex)
                        {
                            SystemPara.BisSuccessOpenFunction = ResourceLookup.StringTable.DPSMuvOn1G(3024);
                            SystemPara.Error = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The database check runs only when no error is pending. With an error set, the main
            // window still opens, presumably so it can report the error.
            if (SystemPara.Error.Length == 0)
            {
                string dbFileName = ResourceLookup.StringTable.DPSMuvOn1G(21616);
                // A missing or invalid database file ends the program before any window is
                // created.
                if (!PublicClass.CheckDbFile(SystemPara.Siteid, ResourceLookup.StringTable.DPSMuvOn1G(14740), dbFileName, ResourceLookup.StringTable.DPSMuvOn1G(22460)))
                {
                    return;
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The scheme must be registered before frmMain is built so its pages resolve to
            // resources embedded in this assembly.
            HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), ResourceLookup.StringTable.DPSMuvOn1G(22490), null);
            Application.Run(new frmMain());
        }
    }
}

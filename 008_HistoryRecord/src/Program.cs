/*
 * Starts the history window only when launched with the HistoryRecordInitData marker and an
 * encoded data argument; any other launch shows a reinstall message. On that path it decodes the
 * startup data into PublicData, probes the SQLite history database and deletes it when it is empty
 * or cannot be read, then picks the HTML page from the optional app-type argument. It then sets up
 * AutoMapper and the report configuration, registers the embedded resource scheme and runs
 * HistoryFrm. Exceptions from these steps are logged before the application exits.
 */
using AutoMapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services;
using Net.HtmlUI;
using Newtonsoft.Json;
using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Web;
using System.Windows.Forms;

namespace HistoryRecord
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
            PublicData.Instance.IsShowDebugButton = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // When Chromium cannot be initialized, Main returns at once without showing any window
            // or message.
            if (!HtmlUILauncher.InitializeChromium())
            {
                return;
            }

            try
            {
                // At least two arguments are needed because args[1] carries the encoded startup
                // data; the marker comparison is case-sensitive.
                if (args != null && args.Length > 1 && string.Compare(args[0], "HistoryRecordInitData") == 0)
                {
                    // The stored key is overwritten with its decrypted form rather than kept
                    // alongside it.
                    PublicClass.EncryptKey = LREncrypt.Decrypt("key", PublicClass.EncryptKey);
                    // args[1] is first decrypted with DeString, then URL-decoded to give the JSON
                    // text for HistoryRecordInitData.
                    var data = HttpUtility.UrlDecode(LREncrypt.DeString(args[1], "jsondata", CommonEnum.EnumTorvoNoKey.CurrentSystemKey));
                    PublicData.Instance.HistoryInitData = JsonConvert.DeserializeObject<HistoryRecordInitData>(data);

                    //尝试解密数据库文件，如果失败则说明是旧数据，这里使用法是删除旧数据
                    var dbpath = DBConn.GetLRDataPath(PublicData.Instance.HistoryInitData.websiteid, PublicData.Instance.HistoryInitData.dbHistoryFileName);
                    try
                    {
                        //检测数据库是否正常，不正常则删除数据库文件
                        FileInfo finfo = new FileInfo(dbpath);
                        // A missing file makes FileInfo.Length throw FileNotFoundException; the
                        // catch below logs it, and since the message matches neither phrase,
                        // nothing is deleted.
                        if (finfo.Length == 0)
                        {
                            File.Delete(dbpath);
                        }
                        else
                        {
                            // Opening and closing a connection with the stored password is the
                            // whole check; any failure goes to the catch below.
                            string strConn = DBConn.GetSQLiteConnectionString(dbpath, PublicData.Instance.HistoryInitData.dbHistoryPWD);
                            using (SQLiteConnection conn = new SQLiteConnection(strConn))
                            {
                                conn.Open();
                                conn.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.debug("打开数据库失败", ex);
                        try
                        {
                            // The file is deleted only when the error text contains one of these
                            // two phrases; other open failures leave it in place, and a failed
                            // delete is ignored.
                            if (ex.Message.Contains("重试操作") || ex.Message.Contains("不可识别"))
                            {
                                File.Delete(dbpath);
                            }
                        }
                        catch (Exception)
                        {
                            //nothing
                        }
                    }

                    //解析第三个参数传递应用类型
                    if (args.Length > 2)
                    {
                        // An unknown app-type name makes Enum.Parse throw, which the outer catch
                        // logs before exiting, so no window opens.
                        PublicData.Instance.AppType = (OtherAppType)Enum.Parse(typeof(OtherAppType), args[2]);
                        switch (PublicData.Instance.AppType)
                        {
                            case OtherAppType.HistoryRecord:
                                PublicData.Instance.HtmlPage = "HistoryRecord/History.html";
                                break;
                            case OtherAppType.LeaveMsg:
                                PublicData.Instance.HtmlPage = "HistoryRecord/LeaveMsg.html";
                                break;
                            case OtherAppType.XstRevisit:
                                // XstRevisit and BaiDuNMAM also require args[3]; a missing or
                                // non-numeric value throws and ends startup through the outer
                                // catch.
                                XstManager.XstRevisitInterval = Convert.ToInt32(args[3]);
                                PublicData.Instance.HtmlPage = "HistoryRecord/History.html";
                                break;
                            case OtherAppType.BaiDuNMAM:
                                PublicData.Instance.HtmlPage = "HistoryRecord/BaiDuNMAM.html";
                                XstManager.XstRevisitInterval = Convert.ToInt32(args[3]);
                                break;
                            case OtherAppType.TouTiaoTT:
                                PublicData.Instance.HtmlPage = "HistoryRecord/TouTiao.html";
                                break;
                            case OtherAppType.SouGouTT:
                                PublicData.Instance.HtmlPage = "HistoryRecord/SouGou.html";
                                break;
                            case OtherAppType.ALiOcpcTT:
                                PublicData.Instance.HtmlPage = "HistoryRecord/ALiOcpc.html";
                                break;
                            case OtherAppType.OcpcTG360:
                                PublicData.Instance.HtmlPage = "HistoryRecord/OcpcTG360.html";
                                break;
                            case OtherAppType.TencentTT:
                                PublicData.Instance.HtmlPage = "HistoryRecord/Tencent.html";
                                break;
                            default:
                                PublicData.Instance.HtmlPage = "HistoryRecord/History.html";
                                break;
                        }
                    }
                    else //默认
                    {
                        PublicData.Instance.HtmlPage = "HistoryRecord/History.html";
                    }

                    //初始化自动映射对象
                    Mapper.Initialize(cfg =>
                    {
                        // Registers the V_visitors to V_visitorsOutputDto map in AutoMapper's
                        // static configuration, which is set up once here before the form is
                        // created.
                        cfg.CreateMap<V_visitors, V_visitorsOutputDto>();
                    });
                    ComReportConfig.InitDefaultReport();
                    ComReportConfig.InitRowTidthConfig();
                    // The executing assembly's embedded resources are registered under the
                    // HistoryRecord name before the form is created.
                    HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "HistoryRecord");
                    // Run blocks until the HistoryFrm window closes, so the Chromium shutdown
                    // below happens only after the user exits.
                    Application.Run(new HistoryFrm(new Dal()));

                    //Application.Run后，不会及时的退出CefWeb进程，所以这里强行退出CEF内部Chromium的进程，让宿主放心退出
                    Chromium.CfxRuntime.Shutdown();
                }
                else
                {
                    DialogResult msg = MessageBox.Show("请重新安装客户端", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // An OK-only box returns OK when dismissed, so this branch exits and returns.
                    if (msg == DialogResult.OK)
                    {
                        Application.Exit();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Decode, parse, argument and startup errors all end here: they are written to
                // raddlog.txt and the application exits.
                Logger.debug(ex);
                Application.Exit();
            }
        }
    }
}

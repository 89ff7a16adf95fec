/*
 * Loads a per-site setting file into the shared static tipflag, then polls the chat count and
 * plays a sound whenever it rises above the last count seen. The constructor must run before
 * alerts can start, because tipflag is false until it sets it. PlaySound loops forever, so it
 * holds whichever thread calls it.
 */
using System;
using System.Text;
using System.IO;
using MivoLia.Codes.Common;
using MivoLia.Codes.Dal;
using System.Threading;

namespace MivoLia.Codes.Pool
{
    /// <summary>
    /// 公共任务类
    /// </summary>
    public class CommonTask
    {
        /// <summary>
        /// Shared alert switch, set once by the constructor and read on every PlaySound cycle.
        /// </summary>
        public static bool tipflag;
        /// <summary>
        /// Last chat count that triggered a sound. It starts at 0, so the first nonzero count plays
        /// once.
        /// </summary>
        public static int count;
        /// <summary>
        /// 初始化公共任务，读取提示音设置
        /// </summary>
        public CommonTask()
        {
            string tip = "";
            // The setting file lives at LocalDataPath followed directly by Siteid, then
            // setting.txt.
            string path = AsApplication.LocalDataPath + string.Format("{0}", AsApplication.Siteid);
            string settingPath = path + "\\setting.txt";
            try
            {
                if (Directory.Exists(path))
                {
                    if (File.Exists(settingPath))
                    {
                        tip = File.ReadAllText(settingPath, Encoding.UTF8);
                    }
                    else
                    {
                        tip = "false";
                    }
                }
                else
                {
                    tip = "false";
                }
            }
            catch (Exception)
            {
                // A missing folder, a missing file or a read error all fall back to "false", which
                // keeps alerts off.
                tip = "false";
            }
            // The file text is parsed as a whole, so it must hold true or false in any letter
            // case.
            tipflag = Boolean.Parse(tip);
        }
        /// <summary>
        /// 播放声音
        /// </summary>
        public static void PlaySound()
        {
            while (true)
            {
                // The sleep comes first, so the first check happens three seconds after the call.
                Thread.Sleep(3000);
                try
                {
                    bool tipAa = tipflag;
                    if (tipAa)
                    {
                        string count1 = DaoCommonTask.GetChatAllCount();
                        bool hasCount = !string.IsNullOrEmpty(count1);
                        if (hasCount)
                        {
                            // For example, with count 4 and "6" returned, the sound plays and
                            // count becomes 6. A second "6" stays silent. A drop to "3" is also
                            // silent and leaves count at 6.
                            bool flag = count < Int32.Parse(count1);
                            if (flag)
                            {
                                PlaySoundUtil.PlaySoundFile("Sound\\1.wav");
                                count = Int32.Parse(count1);
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Errors are logged and the loop keeps running.
                    ErrorLog.AddErrorLog(ee, "CommonTask.PlaySound");
                }
            }
        }
    }
}

/*
 * Plays a voice-message file for the chat window, tells the page how long the clip is, and wraps
 * two external command-line converters. Play derives a local path from the given one, runs
 * Silk.exe through Formating to write that file, measures its length with GetWavTime, and sets an
 * audio_time attribute in the chat frame before playing. One static SoundPlayer is shared, so Stop
 * halts whatever Play last started. GetWavTime reuses a single MCI alias on each call. Mp3ToWav is
 * a separate ffmpeg-based conversion that reuses the same argument quoting.
 */
using System;
using System.Text;
using System.IO;
using System.Media;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// 音频工具类
    /// </summary>
    public class AudioPlayerUtil
    {
        //播放组件
        private static SoundPlayer player = new SoundPlayer();

        [DllImport("Kernel32", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(string fileName, StringBuilder shortFileName, int bufferSize);

        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        public static extern int mciSendString(string m_strCmd, StringBuilder m_strReceive, int m_v1, int m_v2);

        /// <summary>
        /// 播放语音
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public static bool Play(string filepath, string msgid, frmMain pForm)
        {
            bool result = true;
            try
            {
                //播放
                int num = 0;
                filepath = filepath.Replace(((char)47), ((char)26500));
                num = filepath.LastIndexOf('/');
                // Keeps only the text after the last '/'. When there is none, LastIndexOf gives -1
                // and Substring(0) keeps the whole string.
                string txt2 = filepath.Substring(num + 1);
                string path = txt2.Replace((string)"tttttt", (string)"167");

                // The decoded file goes under the site's chat-record send_audio folder, keyed by
                // the file name derived above.
                string relativepath = System.IO.Path.Combine((string)PublicData.LrDataPath, (string)PublicData.SiteID, (string)"Chat_Record\\send_audio\\", path);
                if (!File.Exists((string)relativepath))
                {
                    // Waits one second a single time and does not check for the file again
                    // afterwards.
                    System.Threading.Thread.Sleep(1000);
                }
                // Decoding has to come before GetWavTime and SoundLocation, because both read the
                // file at relativepath.
                Formating(filepath, relativepath);
                int wavtime = GetWavTime(relativepath);
                JObject json = new JObject();
                json["msgid"] = (JToken)(msgid);
                json["audio_time"] = (JToken)(wavtime);
                // The JSON is placed inside single quotes as the audio_time attribute of the
                // active chat item in the iframechat1 frame.
                pForm.Chromium.Browser.GetFrame("iframechat1").ExecuteJavaScript("$(\".chat1_recent.active\").attr({\"audio_time\":'" + JsonConvert.SerializeObject(json) + "'});");
                player.SoundLocation = relativepath;
                //播放
                player.Play();
            }
            catch (Exception ex)
            {
                // Any failure in deriving the path, decoding, messaging the page or playing is
                // logged and reported as false.
                result = false;
                ErrorLog.AddErrorLog(ex, "音频播放");
            }
            return result;
        }
        /// <summary>
        /// 停止播放音频
        /// </summary>
        public static void Stop()
        {
            try
            {
                player.Stop();
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "音频播放");
            }
        }


        #region 获取音频时长

        ///   <summary> 
        ///   获取音频时长
        ///   </summary> 
        ///   <param   name= "filepath ">音频完整路径</param> 
        public static int GetWavTime(string filepath)
        {
            int result = 0;
            try
            {
                StringBuilder mp3Length = new StringBuilder(80);
                //命令调用（此处意为获取音频长度） 
                mciSendString("close mp3s", mp3Length, mp3Length.Capacity, 0);
                mciSendString("open \"" + filepath + "\" alias mp3s", mp3Length, mp3Length.Capacity, 0);
                mciSendString("status mp3s length", mp3Length, mp3Length.Capacity, 0);
                // MCI reports the length as text in milliseconds. For "2500", this gives 2.5
                // seconds, and Convert.ToInt32 rounds half to even, so the result is 2.
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)Convert.ToDouble(mp3Length.ToString().Trim()));
                result = Convert.ToInt32(ts.TotalSeconds);
                mciSendString("close mp3s", mp3Length, mp3Length.Capacity, 0);
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric reply, returns 0 seconds.
                ErrorLog.AddErrorLog(ex, "语音消息获取时长出错");
            }
            return result;
        }

        #endregion



        #region 转码
        public static bool Formating(string path, string topath)
        {
            //转换后的音频文件wav格式
            try
            {
                string worksPath = AppDomain.CurrentDomain.BaseDirectory + @"Config\Silk.exe";
                ProcessStartInfo start = new ProcessStartInfo(worksPath);
                start.WindowStyle = ProcessWindowStyle.Hidden;//隐藏窗口
                // Both paths are quoted so that spaces or quotes in them reach Silk.exe as single
                // arguments.
                start.Arguments = string.Format("decode {0} {1}", QuoteArgument(path), QuoteArgument(topath));
                try
                {
                    Process.Start(start);
                }
                catch (Exception ex)
                {
                    //启动进程失败，放弃
                    throw ex;
                }

                // Returns true only if the target exists when checked. A missing file, or an error
                // that is logged, gives false.
                if (File.Exists(topath)) return true;
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "微信SILK语音转码失败");
            }
            return false;
        }

        /// <summary>
        /// 按命令行参数规则为参数加引号并转义
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            // A null value is treated as empty, which yields "".
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // A run of backslashes stays literal unless a quote follows. In that case it is
                // doubled and one more escapes the quote, so \" becomes \\\".
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they do not escape the closing quote. For
            // example, C:\a\ becomes "C:\a\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
        #endregion

        #region MP3转WAV
        /// <summary>
        /// MP3转WAV
        /// </summary>
        /// <param name="filepath">源文件</param>
        /// <param name="wavfilepath">Wav文件路径</param>
        public static bool Mp3ToWav(string filepath, string wavfilepath)
        {
            bool result = false;
            try
            {
                //转换为wav格式。 
                if (File.Exists(wavfilepath))
                    return true;
                var mp3Process = new Process();

                string mp3special = Application.StartupPath + @"\Config\ffmpeg.exe";
                bool isSpecialUrl = !File.Exists(mp3special);
                if (isSpecialUrl)
                {
                    // When ffmpeg.exe is missing, the problem is only logged and the result stays
                    // false.
                    ErrorLog.AddLog(@"\Config\ffmpeg.exe文件丢失，缺少该文件可能导致语音格式转换失败。");
                }
                else
                {
                    mp3Process.StartInfo.FileName = mp3special;
                    mp3Process.StartInfo.Arguments = string.Format("-i {0} {1}", QuoteArgument(filepath), QuoteArgument(wavfilepath));
                    mp3Process.StartInfo.UseShellExecute = false;
                    mp3Process.StartInfo.CreateNoWindow = true;
                    mp3Process.StartInfo.RedirectStandardOutput = true;
                    mp3Process.StartInfo.RedirectStandardInput = true;
                    mp3Process.StartInfo.RedirectStandardError = true;
                    mp3Process.Start();
                    // Reading stderr asynchronously drains ffmpeg's diagnostic output while
                    // WaitForExit blocks.
                    mp3Process.BeginErrorReadLine();
                    mp3Process.WaitForExit();
                    int exitcode = mp3Process.ExitCode;
                    // Success requires both a zero exit code and the output file existing.
                    if (exitcode == 0)
                        result = File.Exists(wavfilepath);
                    else
                        result = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "语音MP3转WAV出错");
            }
            return result;
        }

        #endregion
    }
}

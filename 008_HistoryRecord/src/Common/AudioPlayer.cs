/*
 * Downloads remote audio recordings, converts them to WAV with a bundled ffmpeg executable, and
 * plays, stops or measures WAV files through Windows APIs. Both download methods take the file
 * name from the URL, check it with IsPlainFileName, download into the given folder, and pass any
 * non-".amr" file to TranscodeAudio. TranscodeAudio runs ffmpeg as a child process whose error
 * stream goes to Output. Playback uses the shared SoundPlayer in PublicData.Instance.
 * GetAduioFolderPath builds the local folder under the user's Documents folder, and
 * GetBaiDuVoiceUrl pulls a link out of an HTML fragment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HistoryRecord.Model.Jsons;

namespace HistoryRecord.Common
{
    public class AudioPlayer
    {
        string filePath;

        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(string path, StringBuilder shortPath, int shortPathLength);
        /// <summary>
        /// Sends an MCI command string to winmm; any reply text is written into the StringBuilder,
        /// whose capacity is passed as the buffer length.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern int mciSendString(string m_strCmd, StringBuilder m_strReceive,
                                               int m_v1, int m_v2);
        public AudioPlayer()
        {
            filePath = string.Empty;
        }


        //获取Wav文件时间
        public static int GetWavTime(string filePath)
        {
            int _time = 0;
            StringBuilder _strb = null;
            TimeSpan time;
            try
            {
                _strb = new StringBuilder(80);
                mciSendString("set wave off", _strb, _strb.Capacity, 0);
                mciSendString("open " + filePath + " alias wave wait", _strb, _strb.Capacity, 0);
                mciSendString("set wave times format milliseconds", _strb, _strb.Capacity, 0);
                // Reads whatever text the buffer holds after the last MCI command as milliseconds,
                // then rounds the total to whole seconds; for example "2600" becomes 2.6 seconds
                // and Convert.ToInt32 returns 3.
                time = new TimeSpan(0, 0, 0, 0, (int)Convert.ToDouble(_strb.ToString().Trim()));
                _time = Convert.ToInt32(time.TotalSeconds);
                mciSendString("set wave off", _strb, _strb.Capacity, 0);
            }
            catch (Exception e)
            {
                Logger.debug("获取录音时长失败: " + e.ToString());
            }
            // If an MCI reply cannot be parsed as a number, the exception is logged and 0 is
            // returned.
            return _time;
        }

        /// <summary>
        /// 程序输出
        /// </summary>
        /// <param name="sendProcess"></param>
        /// <param name="output"></param>
        static void Output(object sendProcess, object output)
        {
            Process p = sendProcess as Process;
            // A line is printed and logged only when the process has already exited with code 1;
            // while ffmpeg is still running, or after any other exit code, the line is dropped.
            bool isExit = p.HasExited ? p.ExitCode == 1 : false;

            if (!isExit)
            {
                return;
            }
            Console.WriteLine( ((System.Diagnostics.DataReceivedEventArgs)(output)).Data);
            Logger.debug("转码输出: " + ((System.Diagnostics.DataReceivedEventArgs)(output)).Data);

        }

        /// <summary>
        /// 下载AudioFile并转换成Wav
        /// </summary>
        /// <param name="url"></param>
        /// <param name="AudioRecordPath"></param>
        /// <param name="localWavFilePath"></param>
        public static bool DownLoadAndTranscodeVoicePackageAudioFile(string url, string AudioRecordPath,string localWavFilePath)
        {
            var ret = true;
            // Takes the text after the last '/'; for ".../rec/a.mp3" this gives "a.mp3", and with
            // no '/' at all LastIndexOf returns -1, so the whole URL becomes the name.
            string voicefileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);//传过来的文件名
            // Rejecting names with path characters keeps the download inside AudioRecordPath.
            if (!IsPlainFileName(voicefileName))
            {
                Logger.debug("下载AudioFile/转码Wav文件失败: 文件名无效 " + voicefileName);
                return false;
            }

            string localFilePath = Path.Combine(AudioRecordPath, voicefileName);
            // The query string carrying the login name and serial number is added only after the
            // name has been taken, so it never becomes part of the local file name.
            url = url + "?loginname=" + PublicData.Instance.HistoryInitData.loginname + "&sn=" + PublicData.Instance.HistoryInitData.sn;
            try
            {
                DownLoadAudio.HttpDownloadFile(url, localFilePath);
                // ".amr" files are kept as downloaded and are not transcoded, so localWavFilePath
                // is not created for them.
                if (!voicefileName.EndsWith(".amr"))
                {
                    ret = TranscodeAudio(localFilePath, localWavFilePath);
                }
            }
            catch (Exception e)
            {
                Logger.debug("下载AudioFile/转码Wav文件失败: " + e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 判断是否为单纯的文件名（不含目录部分）
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            // Rejects null or empty names, any character invalid in a file name (on Windows this
            // includes '\' and '/'), and names made only of dots and spaces such as "..".
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.Trim('.', ' ').Length > 0;
        }

        /// <summary>
        /// 音频转码
        /// </summary>
        /// <param name="localFilePath">音频文件的本地路径</param>
        /// <param name="localWavFilePath">wav文件本地路径</param>
        private static bool TranscodeAudio(object localFilePath, object localWavFilePath)
        {
            var ret = true;
            try
            {
                var p = new Process();
                p.StartInfo.FileName = Application.StartupPath + @"\FFmpeg\ffmpeg-latest-win64-static\bin\ffmpeg.exe";
                // Double quotes are stripped from both paths before each is wrapped in quotes, so
                // each path reaches ffmpeg as a single argument, as in -i "C:\a\x.mp3"
                // "C:\a\x.wav".
                p.StartInfo.Arguments = " -i " + "\"" + Convert.ToString(localFilePath).Replace("\"", string.Empty) + "\"" + " " + "\"" + Convert.ToString(localWavFilePath).Replace("\"", string.Empty) + "\"";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                // ffmpeg writes its progress to standard error; the handler must be attached
                // before Start, and BeginErrorReadLine starts the asynchronous reads.
                p.ErrorDataReceived += new DataReceivedEventHandler(Output);
                p.Start();
                p.BeginErrorReadLine();

                p.WaitForExit();

                // On success the downloaded source file is deleted, and the result depends on
                // whether the WAV file exists; on a non-zero exit the source file is kept and
                // false is returned.
                if (p.ExitCode == 0)
                {
                    File.Delete((string)localFilePath);

                    if (File.Exists((string)localWavFilePath))
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception e)
            {
                Logger.debug(e);
            }
            return ret;
        }


        /// <summary>
        /// 下载FastApp录音文件并转码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="AudioRecordPath"></param>
        /// <param name="localWavFilePath"></param>
        /// <returns></returns>
        public static bool DownLoadAndTranscodeFastAppAudioFile(string url, string AudioRecordPath,string localWavFilePath)
        {
            var ret = true;

            string voicefileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);//传过来的文件名
            if (!IsPlainFileName(voicefileName))
            {
                Logger.debug("下载AudioFile/转码Wav文件失败: 文件名无效 " + voicefileName);
                return false;
            }
            // Unlike the voice-package download, no login query string is added, and the folder
            // and name are joined with a literal backslash, so AudioRecordPath should not end with
            // one.
            string localFilePath =  AudioRecordPath+ @"\"+voicefileName;

            try
            {
                DownLoadAudio.HttpDownloadFile(url, localFilePath);
                if (!voicefileName.EndsWith(".amr"))
                {
                    ret = TranscodeAudio(localFilePath, localWavFilePath);
                }
            }
            catch (Exception e)
            {
                Logger.debug("下载AudioFile/转码Wav文件失败: " + e.ToString());
            }

            return ret;
        }


        //播放WAV录音
        public static bool PlayAudio(string filePath)
        {
            var ret = true;
            try
            {
                // All playback goes through one shared SoundPlayer, so starting a new file
                // replaces whatever it was playing; the method returns false only if setting the
                // location or starting playback throws.
                PublicData.Instance.SPlayer.SoundLocation = filePath;
                PublicData.Instance.SPlayer.Play();
            }
            catch (Exception e)
            {
                ret = false;
                Logger.debug("播放音频失败：" + e.ToString());
            }
            return ret;
        }

        //暂停播放
        public void StopAudioPlay()
        {
            try
            {
                // Stops the shared player, so it also stops sound started by the static PlayAudio.
                PublicData.Instance.SPlayer.Stop();
            }
            catch (Exception ex)
            {
                Logger.debug("暂停播放音频失败 --- " + ex.ToString());
            }
        }


        //返回当前soft的音频路径
        public static string GetAduioFolderPath()
        {
            // websiteid is joined straight onto "AudioRecordFiles" without a separator; websiteid
            // "12" gives "<Documents>\12AudioRecordFiles\7_7_0\".
            var listPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
                + @"\" + PublicData.Instance.HistoryInitData.websiteid + @"AudioRecordFiles\7_7_0\";
            //判断文件夹是否存在，不存在就创建文件夹
            if (! Directory.Exists(listPath))
            {
                // The folder is created when missing, so callers can write into the returned path
                // at once.
                Directory.CreateDirectory(listPath);//创建文件夹
            }
            return listPath;
        }

        //获取baidu文字转换语音的url
        internal static string GetBaiDuVoiceUrl(object text)
        {
            // Because of the alternation, the pattern matches either an <a ...href='...' tag or
            // any double-quoted text; Value is the whole match, quotes and tag text included, not
            // only the href group.
            var url = Regex.Match((string)text, @"<a[^>]* href=(?:'(?<href>.*?)')|(?:""(?<href>.*?)"")").Value;
            var ret = string.Empty;
            var diffURLFragment = @"http://fanyi.baidu.com/gettts";
            if (url.Contains(diffURLFragment))
            {
                // Keeps only the text before the first occurrence of the fragment.
                url = url.Substring(0, url.IndexOf(diffURLFragment));
            }
            ret = url;

            if (url.StartsWith("http://"))
            {
                ret = url.Substring(1);
            }
            return ret;
        }


    }
}

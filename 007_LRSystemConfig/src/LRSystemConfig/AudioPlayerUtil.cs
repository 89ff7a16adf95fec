/*
 * Fetches visitor voice recordings over HTTP into a per-user folder, converts non-wav files to wav
 * with an external ffmpeg process, reads their length through Windows MCI, and plays wav files
 * through one shared SoundPlayer. PalyVisitorAudio drives the flow: it derives the local wav path
 * from the URL, downloads and transcodes only when that wav is missing, then asks GetWavTime for
 * the duration. Play and Stop share the static soundPlayer, so Stop halts whatever Play last
 * started. Most failures are logged through MyDeBug and turned into an empty string, false or zero
 * instead of being thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Web;
using System.Runtime.InteropServices;

namespace LRSystemConfig
{
    public class AudioPlayerUtil
    {
      
        /// <summary>
        /// Static, so a single player instance serves every Play and Stop call in the process.
        /// </summary>
        static System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer();
        public class DownLoadAudio
        {
            //增加下载文件的函数
            public static string HttpDownloadFile(string url, string path)
            {
                // Any failure, such as a bad URL, a network error or a write error, lands in the
                // catch, which logs it and returns an empty string instead of the path.
                try
                {
                    // 设置参数
                    HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                   
                    //发送请求并获取相应回应数据
                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                    Stream responseStream = response.GetResponseStream();

                    //创建本地文件写入流
                    byte[] bArr = new byte[1024];
                    // The first 1 KB chunk is read before the file is created, so a failure on
                    // that read leaves no file behind; the loop then writes until Read returns 0
                    // at end of stream.
                    int size = responseStream.Read(bArr, 0, (int)bArr.Length);
                    // FileMode.Create overwrites any existing file at path.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        while (size > 0)
                        {
                            fs.Write(bArr, 0, size);
                            size = responseStream.Read(bArr, 0, (int)bArr.Length);
                        }
                    }
                    responseStream.Close();
                    return path;
                }
                catch (Exception e)
                {
                    MyDeBug.debug("DownLoadAudio HttpDownloadFile" + e.ToString());
                    return "";
                }
            }
        }
        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        /// 
        public static bool Play(string filepath)
        {
            bool result = true;
            try
            {
                // Play returns without waiting for playback to finish; result becomes false only
                // when setting the location or starting playback throws.
                soundPlayer.SoundLocation = filepath;
                soundPlayer.Play();
            }
            catch (Exception e)
            {
                result = false;
                MyDeBug.debug("AudioPlayerUtil Play Error:" + e.Message + e.Source + e.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 停止用
        /// </summary>
        public static void Stop()
        {
            try
            {
                soundPlayer.Stop();
            }
            catch (Exception e)
            {
                MyDeBug.debug("AudioPlayerUtil Play Error:" + e.Message + e.Source + e.StackTrace);
            }
        }

        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(
        [MarshalAs(UnmanagedType.LPTStr)] string path,
        [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
        int shortPathLength);
        //发送MCI命令
        [DllImport("winmm.dll")]
        public static extern int mciSendString(
            string m_strCmd,
            StringBuilder m_strReceive,
            int m_v1,
            int m_v2);

        /// <summary>
        /// 获取Wav文件的时长
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static int GetWavTime(string filepath)
        {
            // Returns whole seconds, with 0 meaning failure.
            int result = 0;
            try
            {
                StringBuilder path = new StringBuilder(80);
                StringBuilder areturn = new StringBuilder(80);
                // Closing all MCI devices first frees the "media" alias if a previous call left it
                // open; the same command runs again after the length is read.
                mciSendString("close all", areturn, areturn.Capacity, 0);
                mciSendString(@"open " +filepath +  " alias media", areturn, areturn.Capacity, 0);
                mciSendString("status media length", areturn, areturn.Capacity, 0);
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, Convert.ToInt32(Convert.ToDouble(areturn.ToString().Trim())));
                result = Convert.ToInt32(ts.TotalSeconds);
                mciSendString("close all", areturn, areturn.Capacity, 0);
            }
            catch (Exception e)
            {
                result = 0;
                MyDeBug.debug("AudioPlayerUtil GetWavTime Error:" + e.Message + e.Source + e.StackTrace);
            }
            return result;
        }


        /// <summary>
        /// Returns "seconds|localWavPath". The result is "0|" if the path cannot be built, and
        /// "0|path" if the download or transcode fails.
        /// </summary>
        public static string PalyVisitorAudio(string audioUrl)
        {
            int AudioTime = 0;
            String saveamrFileToLocalPath ="";
            try
            {
                // The decoded URL supplies the local file name and is also the address that gets
                // downloaded.
                string amrFileName = HttpUtility.UrlDecode(audioUrl);
                // Recordings go under LRPATH\ServiceAudioRecord\USERID. A null LRPATH becomes "",
                // which makes the folder relative to the working directory.
                string AudioRecordPath = Path.Combine(PeldaRio.LRPATH ?? "", "ServiceAudioRecord\\" +  PeldaRio.USERID);
               
                // Keeps everything after the last '/'. For example, ".../voice/abc.amr" becomes
                // "abc.amr". With no '/', LastIndexOf returns -1 and the whole string is kept.
                string ss = amrFileName.Substring(amrFileName.LastIndexOf("/") + 1, amrFileName.Length - amrFileName.LastIndexOf("/") - 1);
                string localFilePath = AudioRecordPath + "\\" + ss;
                // Replaces the extension with .wav, so "abc.amr" becomes "abc.wav". The cut uses
                // the last '.' in the whole path; if there is none, Substring throws and the outer
                // catch returns "0|".
                saveamrFileToLocalPath = localFilePath.Substring(0, localFilePath.LastIndexOf(".")) + ".wav";
                if (!Directory.Exists(AudioRecordPath))
                {
                    Directory.CreateDirectory(AudioRecordPath);
                }

                try
                {
                    bool flag = true;
                    // An existing wav acts as a cache, so a file name that was already converted
                    // is never downloaded again.
                    if (!File.Exists(saveamrFileToLocalPath))
                    {
                        flag = DownLoadAndTranscodeVoicePackageAudioFile(amrFileName, AudioRecordPath, saveamrFileToLocalPath);
                    }
                    if (flag)
                    {
                        AudioTime = GetWavTime(saveamrFileToLocalPath);
                    }
                }
                catch (Exception ex)
                {
                    MyDeBug.debug("mainfrm Playvisitoraudio:" + ex.ToString());
                }


            }
            catch (Exception ex)
            {
                MyDeBug.debug("PalyVisitorAudio:" + ex.ToString());
            }
            string re = AudioTime.ToString() + "|" + saveamrFileToLocalPath;
            return re;
        }
       /// <summary>
       /// 下载语音文件并转换为wav格式
       /// </summary>
       /// <param name="url"></param>
       /// <param name="AudioRecordPath"></param>
       /// <param name="localWavFilePath"></param>
       /// <returns></returns>
        public static Boolean  DownLoadAndTranscodeVoicePackageAudioFile(string url, string AudioRecordPath,string localWavFilePath)
        {
            // flag starts true, so it is false only after an invalid name or a failed transcode.
            bool flag = true;
            try
            {
                String fileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                // Names containing characters from GetInvalidFileNameChars, such as '\', are
                // refused so the name cannot add path separators to the joined path below.
                if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    MyDeBug.debug("DownLoadAndTranscodeVoicePackageAudioFile invalid file name:" + fileName);
                    return false;
                }
                String localSaveFile = AudioRecordPath + "\\" + fileName;
                // The query is appended after the file name is taken, so it never becomes part of
                // the local name.
                url = url + "?t=2&o=" + PeldaRio.USERID + "&s=" + PeldaRio.SN;
                // The returned path is not checked here. For non-wav names, the transcode step
                // reports whether a usable file resulted.
                DownLoadAudio.HttpDownloadFile(url, localSaveFile);
                // The suffix test is case-sensitive, so a ".WAV" name still goes through ffmpeg.
                // For a "wav" name, the saved file already sits at the wav path derived by
                // PalyVisitorAudio.
                if (fileName.EndsWith("wav") == false)
                {
                    flag = AudioPlayerUtil.TranscodeAudio(localSaveFile, localWavFilePath);
                }
            }
            catch(Exception  ex) 
            {
                MyDeBug.debug("DownLoadAndTranscodeVoicePackageAudioFile" + ex.ToString());
            }

            return flag;
        }

   

        /// <summary>
        /// Handles ffmpeg's stderr lines. A line is logged only if the process has already exited
        /// with code 1, so lines received while ffmpeg is still running are not logged.
        /// </summary>
        private static void Output(object sendProcess, DataReceivedEventArgs output)

        {
            try
            {
                Process cmdProcess = sendProcess as Process;
                if (cmdProcess != null)
                {
                    if (cmdProcess.HasExited && cmdProcess.ExitCode == 1)
                    {
                        Console.WriteLine(output.Data);
                        MyDeBug.debug("AudioPlayer Output:" + output.Data);
                    }
                }
            }
            catch (Exception e)
            {
                MyDeBug.debug("AudioPlayerUtil-Output" + e.ToString());
            }
        }

        private static bool TranscodeAudio(object localFilePath, object localWavFilePath)
        {
            bool flag = false;
            try
            {
                bool result = false;
                flag = true;

                // Rejecting double quotes keeps each path inside its own quoted argument on the
                // command line built below.
                if (Convert.ToString(localFilePath).IndexOf('"') >= 0 || Convert.ToString(localWavFilePath).IndexOf('"') >= 0)
                {
                    MyDeBug.debug("AudioPlayerUtil TranscodeAudio invalid path:" + localFilePath);
                    return false;
                }

                Process process = new Process();   //建立外部调用进程 

                // ffmpeg must sit at LRPATH\tool\ffmpeg.exe. It chooses the output format from the
                // .wav extension, and -y lets it overwrite an existing output.
                process.StartInfo.FileName = PeldaRio.LRPATH + "\\tool\\ffmpeg.exe"; //要调用外部程序的名称   
                process.StartInfo.Arguments = " -i \"" + localFilePath + "\" -y \"" + localWavFilePath + "\"";
                // Stream redirection requires UseShellExecute to be false.
                process.StartInfo.UseShellExecute = false;                  //不使用系统外壳程序启动 
                process.StartInfo.CreateNoWindow = true;                 //不创建窗口 
                process.StartInfo.RedirectStandardOutput = true;         //重定向输出 
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardError = true;
                process.ErrorDataReceived += new DataReceivedEventHandler(Output);

                process.Start();
                // Reading stderr asynchronously drains the lines ffmpeg writes there while
                // WaitForExit blocks.
                process.BeginErrorReadLine();
                process.WaitForExit();

                // On exit code 0 the source file is deleted, and success depends on the wav
                // actually existing. Any other exit code returns false and keeps the source.
                result = process.ExitCode == 0;
                if (result)
                {
                    System.IO.File.Delete(localFilePath as string);
                    flag = System.IO.File.Exists(localWavFilePath as string);
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception e)
            {
                // flag was already set to true, so an exception thrown after that point still
                // returns true.
                MyDeBug.debug(e);
            }

            return flag;
        }
    }
}

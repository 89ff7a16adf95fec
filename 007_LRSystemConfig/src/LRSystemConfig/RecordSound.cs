using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace LRSystemConfig
{
    public class RecordSound
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder short_path, int short_len);
        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        public static extern int mciSendString(string lpstrCommand, string lpstrReturnString, int uReturnLength, int hwndCallback);

        /// <summary>
        /// MCI parses commands on spaces, so a path handed to "save movie" must not contain any.
        /// The 8.3 short form avoids them. If the lookup fails, the long name is returned
        /// unchanged.
        /// </summary>
        public static string GetShortPath(string name)
        {
            // Passing a null buffer with length 0 returns the buffer size needed, including the
            // terminating null. A result of 0 means the lookup failed, for example because the
            // path does not exist.
            var num = GetShortPathName(name, (StringBuilder) null, 0);
            if (num == 0) return name;

            StringBuilder stringBuilder = new StringBuilder(num);
            // The second call writes into a buffer of the size reported by the first call and
            // returns 0 on failure.
            num = GetShortPathName(name, stringBuilder, num);
            if (num == 0) return name;

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Starts recording under the MCI alias "movie". SaveRecordSound and Cancel act on the same
        /// alias, so only one recording can be open at a time.
        /// </summary>
        public static void BeginRecordSound()
        {
            // mciSendString reports MCI errors through its int return value, which is not read
            // here. This catch only sees failures of the call itself, such as the DLL not loading.
            try
            {
                // The wave settings are sent before "open", so they apply to the new recording:
                // 16-bit mono PCM at 16000 samples per second, which is the rate SpeechToText
                // declares. The block align of 2 is 1 channel × 2 bytes per sample.
                mciSendString("set wave bitpersample 16", "", 0, 0);
                mciSendString("set wave blockalign 2", "", 0, 0);
                mciSendString("set wave samplespersec 16000", "", 0, 0);
                mciSendString("set wave avgbytespersec 16000", "", 0, 0);
                mciSendString("set wave channels 1", "", 0, 0);
                mciSendString("set wave format tag pcm", "", 0, 0);
                mciSendString("open new type WAVEAudio alias movie", "", 0, 0);
                mciSendString("record movie", "", 0, 0);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("RecordSound BeginRecordSound" + ex.ToString());
            }
        }

        /// <summary>
        /// Stops the current recording, saves it as a new GUID-named .wav file under
        /// StartupPath\ServiceAudioRecord\&lt;USERID&gt;\, and returns the full name. On an
        /// exception it returns "".
        /// </summary>
        public static string SaveRecordSound()
        {
            var path1 = Application.StartupPath ?? "";
            // The trailing backslash is needed because the file name is appended by plain string
            // concatenation below.
            var str1 = Path.Combine(path1, "ServiceAudioRecord\\" + PeldaRio.USERID) + "\\";
            try
            {
                // The folder must exist before GetShortPath is called. For a missing path the
                // short-name lookup fails and the long name, which may contain spaces, would be
                // used in the MCI command.
                var flag = !Directory.Exists(str1);
                if (flag)
                    Directory.CreateDirectory(str1);
                var filename = GetShortPath(str1) + Guid.NewGuid().ToString() + ".wav";
                // The order matters: recording stops first, then the data is written to the file,
                // then "close" releases the alias so BeginRecordSound can open it again.
                mciSendString("stop movie", "", 0, 0);
                mciSendString("save movie " + filename, "", 0, 0);
                mciSendString("close movie", "", 0, 0);
                return filename;
            }
            catch (Exception ex)
            {
                MyDeBug.debug("RecordSound SaveRecordSound" + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Discards the current recording. Closing without saving drops the captured audio and
        /// frees the "movie" alias.
        /// </summary>
        public static void Cancel()
        {
            try
            {
                mciSendString("stop movie", "", 0, 0);
                mciSendString("close movie", "", 0, 0);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("Cancel" + ex.ToString());
            }
        }

        /// <summary>
        /// Posts the file as multipart/form-data, preceded by one form part per key in poststring.
        /// Returns the server's response text. Unlike the other methods, it logs any exception and
        /// then rethrows it.
        /// </summary>
        public static string UploadFileForAutoAnswer(string uploadfile, NameValueCollection poststring)
        {
            var str1 = string.Empty;
            try
            {
                var userid = PeldaRio.USERID;
                var siteid = PeldaRio.SITEID;
                var sn = PeldaRio.SN;
                var str3 = "https://voicefile.example/API/UploadAPI.ashx?act=UploadAnswer&s=" + siteid + "&o=" + userid + "&t=" + sn + "&filetype=wav";
                var requestUriString = str3;
                var uri = new Uri(requestUriString);
                // The boundary is the current tick count in hex with a dash prefix. It must not
                // appear inside the posted values or the file bytes.
                var str4 = "----------" + DateTime.Now.Ticks.ToString("x");
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.ContentType = "multipart/form-data; boundary=" + str4;
                request.Method = "POST";
                var stringBuilder1 = new StringBuilder();
                var enumerator = poststring.Keys.GetEnumerator();
                string stringBuilder2;
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var current = (string)enumerator.Current;
                        stringBuilder1.Append("--");
                        stringBuilder1.Append(str4);
                        stringBuilder1.Append("\r\n");
                        stringBuilder1.Append("Content-Disposition: form-data; name=\"");
                        stringBuilder1.Append(current);
                        stringBuilder1.Append("\"");
                        stringBuilder1.Append("\r\n");
                        stringBuilder1.Append("\r\n");
                        stringBuilder1.Append(poststring.Get(current));
                        stringBuilder1.Append("\r\n");
                    }
                }
                finally
                {
                    if (enumerator is IDisposable disposable) disposable.Dispose();
                }

                stringBuilder1.Append("--");
                stringBuilder1.Append(str4);
                stringBuilder1.Append("\r\n");
                stringBuilder1.Append("Content-Disposition: form-data; name=\"filename\";");
                stringBuilder1.Append("filename=\"");
                stringBuilder1.Append(Path.GetFileName(uploadfile));
                stringBuilder1.Append("\"");
                stringBuilder1.Append("\r\n");
                stringBuilder1.Append("Content-Type: multipart/form-data");
                stringBuilder1.Append("\r\n");
                stringBuilder1.Append("\r\n");
                stringBuilder2 = stringBuilder1.ToString();
                var bytes = Encoding.UTF8.GetBytes(stringBuilder2);
                var bytes2 = Encoding.ASCII.GetBytes("\r\n--" + str4 + "\r\n");
                var fileStream = new FileStream(uploadfile, FileMode.Open, FileAccess.Read);
                // ContentLength must equal exactly the bytes written below: the UTF-8 header, the
                // raw file, and the closing boundary. Any extra or missing byte makes the request
                // fail.
                var num = bytes.Length + fileStream.Length + bytes2.Length;
                request.ContentLength = num;
                var requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                // The buffer is capped at 4096 bytes. An empty file gives a zero-length buffer, so
                // Read returns 0 at once and no file bytes are sent.
                var buffer = new byte[Math.Min(4096, (int)fileStream.Length)];
                int count;
                while ((count = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    requestStream.Write(buffer, 0, count);
                requestStream.Write(bytes2, 0, bytes2.Length);
                // Timeout is given in milliseconds and governs GetResponse. 1000000 ms is about
                // 16.7 minutes.
                request.Timeout = 1000000;
                var response = (HttpWebResponse)request.GetResponse();
                var stream = response.GetResponseStream();
                var streamReader = new StreamReader(stream);
                str1 = streamReader.ReadToEnd();
                // Streams are closed only on the success path. If an exception is thrown earlier,
                // they are left for the garbage collector.
                fileStream.Close();
                requestStream.Close();
                streamReader.Close();
                stream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("UploadFileToServer" + ex.ToString());
                throw;
            }

            return str1;
        }

        /// <summary>
        /// Same multipart upload as UploadFileForAutoAnswer. The query also carries cid, time and
        /// filesize as passed in, without URL encoding, so these values must already be URL-safe.
        /// </summary>
        public static string UploadFileToServerVoicePackage(
            string uploadfile,
            NameValueCollection poststring,
            string time,
            string filesize,
            string cid)
        {
            string str1;
            try
            {
                var userid = PeldaRio.USERID;
                var siteid = PeldaRio.SITEID;
                // siteid is sent twice, once as "s" and once as "sid".
                var str3 = "https://voicefile.example/API/UploadAPI.ashx?act=UploadFile&t=1&s=" + siteid + "&sid=" + siteid + "&cid=" + cid + "&o=" + userid + "&time=" + time + "&b=8&size=" + filesize + "&filetype=wav";
                var requestUriString = str3;
                var uri = new Uri(requestUriString);
                var str4 = "----------" + DateTime.Now.Ticks.ToString("x");
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.ContentType = "multipart/form-data; boundary=" + str4;
                request.Method = "POST";
                var stringBuilder1 = new StringBuilder();
                var enumerator = poststring.Keys.GetEnumerator();
                string stringBuilder2;
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var current = (string)enumerator.Current;
                        stringBuilder1.Append("--");
                        stringBuilder1.Append(str4);
                        stringBuilder1.Append("\r\n");
                        stringBuilder1.Append("Content-Disposition: form-data; name=\"");
                        stringBuilder1.Append(current);
                        stringBuilder1.Append("\"");
                        stringBuilder1.Append("\r\n");
                        stringBuilder1.Append("\r\n");
                        stringBuilder1.Append(poststring.Get(current));
                        stringBuilder1.Append("\r\n");
                    }
                }
                finally
                {
                    if (enumerator is IDisposable disposable) disposable.Dispose();
                }

                stringBuilder1.Append("--");
                stringBuilder1.Append(str4);
                stringBuilder1.Append("\r\n");
                stringBuilder1.Append("Content-Disposition: form-data; name=\"filename\";");
                stringBuilder1.Append("filename=\"");
                stringBuilder1.Append(Path.GetFileName(uploadfile));
                stringBuilder1.Append("\"");
                stringBuilder1.Append("\r\n");
                stringBuilder1.Append("Content-Type: multipart/form-data");
                stringBuilder1.Append("\r\n");
                stringBuilder1.Append("\r\n");
                stringBuilder2 = stringBuilder1.ToString();
                var bytes = Encoding.UTF8.GetBytes(stringBuilder2);
                var bytes2 = Encoding.ASCII.GetBytes("\r\n--" + str4 + "\r\n");
                var fileStream = new FileStream(uploadfile, FileMode.Open, FileAccess.Read);
                var num = bytes.Length + fileStream.Length + bytes2.Length;
                request.ContentLength = num;
                var requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                var buffer = new byte[Math.Min(4096, (int)fileStream.Length)];
                int count;
                while ((count = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    requestStream.Write(buffer, 0, count);
                requestStream.Write(bytes2, 0, bytes2.Length);
                request.Timeout = 1000000;
                var response = (HttpWebResponse)request.GetResponse();
                var stream = response.GetResponseStream();
                var streamReader = new StreamReader(stream);
                str1 = streamReader.ReadToEnd();
                fileStream.Close();
                requestStream.Close();
                streamReader.Close();
                stream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("UploadFileToServer" + ex.ToString());
                throw;
            }

            return str1;
        }

        /// <summary>
        /// Sends the whole file as the request body to the speech-to-text service. Returns the raw
        /// response text, or "" if the request fails.
        /// </summary>
        public static string SpeechToText(string filePath, string token)
        {
            var fileInfo = new FileInfo(filePath);
            // The entire file is held in memory. Its length has to fit in a single array.
            var numArray = new byte[fileInfo.Length];
            var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            fileStream.Read(numArray, 0, numArray.Length);
            fileStream.Close();
            string str = "";
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            try
            {
                // A new GUID is used as cuid on every call, so each request carries a different
                // client id.
                httpWebRequest =
                    (HttpWebRequest)WebRequest.Create("https://vop.baidu.com/server_api" + "?cuid=" +
                                                      Guid.NewGuid() + "&token=" + token);
                httpWebRequest.Method = "POST";
                var buffer = numArray;
                // The declared rate of 16000 matches the rate BeginRecordSound sets.
                httpWebRequest.ContentType = "audio/pcm;rate=16000";
                httpWebRequest.ContentLength = numArray.Length;
                // 30000000 ms is about 8.3 hours.
                httpWebRequest.Timeout = 30000000;
                var requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(buffer, 0, buffer.Length);
                requestStream.Close();
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                var streamReader =
                    new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                str = streamReader.ReadToEnd();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("RecordSound UploadAudio" + ex.ToString());
            }
            finally
            {
                // The finally block runs on both success and failure. Abort and Close release the
                // connection whether or not the response was read.
                httpWebRequest?.Abort();
                httpWebResponse?.Close();
            }

            return str;
        }
    }
}

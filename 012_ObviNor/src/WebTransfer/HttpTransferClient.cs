/*
 * Sends HTTP requests through HttpWebRequest and keeps state between them. Callers may first build
 * a request body with WriteFormField, AddParameter, WriteText or the Upload methods; a Get or Read
 * method then goes through OpenResponseReader or OpenResponseStream, which sends that body, merges
 * the response cookies and stores the request and response in fields. The body buffer, the cookie
 * collection, the last response and the error flag and message are shared across calls. Body
 * writes must therefore come before the request call that consumes them, and BuildHeaders and the
 * progress readers work on the response left by the latest call.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace WebTransfer {
    internal class HttpTransferClient {
        /// <summary>
        /// Callback for the progress readers; each one calls it only when it is non-null, after
        /// every chunk and once more at the end.
        /// </summary>
        private TransferEventHandler progressHandler;
        private bool keepAlive;
        /// <summary>
        /// The buffer and its writer are created and discarded together: a non-null postWriter
        /// means a body is pending, and the next request is sent with the resource-table method and
        /// this content.
        /// </summary>
        private MemoryStream postData;
        private BinaryWriter postWriter;
        /// <summary>
        /// Selects how body fields are written and which content type is sent: 1 writes name plus
        /// URL-encoded value, 2 writes boundary-delimited parts, 4 only changes the content type,
        /// and any other value appends raw bytes.
        /// </summary>
        private int postMode;
        /// <summary>
        /// Kept in seconds and multiplied by 1000 when applied to HttpWebRequest.Timeout, which
        /// takes milliseconds.
        /// </summary>
        private int timeoutSeconds;
        private string userAgent;
        /// <summary>
        /// An empty name sends no credentials, one reserved name from the resource table selects
        /// the process default credentials, and any other name is paired with password.
        /// </summary>
        private string userName;
        private string password;
        private Encoding encoding;
        private bool throwOnError;
        private bool sendCookies;
        private string lastErrorMessage;
        private bool hasError;
        private HttpWebResponse response;
        private HttpWebRequest request;
        /// <summary>
        /// Session cookies shared by every request of this client; they are sent only when
        /// sendCookies is true and are updated from every response.
        /// </summary>
        private CookieCollection cookies;
        /// <summary>
        /// Delimiter placed before each boundary part and appended to the content type in mode 2.
        /// </summary>
        private string boundary;

        public int GetPostMode() {
            return postMode;
        }

        public void SetPostMode(int mode) {
            postMode = mode;
        }

        /// <summary>
        /// Returns the last response's headers unless SystemPara.CDNHTTP is set; in that case it
        /// builds a new collection that maps each response cookie name to its value. Needs a
        /// response from an earlier request or SetResponse, otherwise the access to response
        /// throws.
        /// </summary>
        public WebHeaderCollection BuildHeaders() {
            if (!ObviNor.Common.SystemPara.CDNHTTP)
            {
                return response.Headers;
            }

            var headers = new WebHeaderCollection();
            foreach (Cookie cookie in response.Cookies)
            {
                // The first cookie with a given name wins: cookies a=1 then a=2 give only a=1.
                if (Array.IndexOf(headers.AllKeys, cookie.Name) != -1) continue;
                headers.Add(cookie.Name, cookie.Value);
            }

            return headers;
        }

        /// <summary>
        /// Copies the reader's underlying stream into memory in 1024-byte blocks and closes the
        /// reader. It reads BaseStream directly, so it must be called before anything is read
        /// through the reader, or bytes already buffered by it are lost.
        /// </summary>
        public MemoryStream GetMemoryStream(StreamReader reader, bool skipExpand) {
            var memoryStream = new MemoryStream();
            var array = new byte[1024];
            int num;
            while ((num = reader.BaseStream.Read(array, 0, array.Length)) != 0)
            {
                memoryStream.Write(array, 0, num);
            }

            memoryStream.Flush();
            // Rewinding here lets the skipExpand caller read from the start without seeking.
            memoryStream.Position = 0L;
            reader.Close();
            if (skipExpand)
            {
                return memoryStream;
            }

            // An empty download is not passed to ExpandStream; a fresh empty stream is returned
            // instead.
            if (memoryStream.Length <= 0L)
            {
                memoryStream.Close();
                return new MemoryStream();
            }

            var expanded = new MemoryStream();
            // The result is whatever ObviNor.Common.ZipClass.ExpandStream writes into a new
            // stream, rewound for the caller.
            ObviNor.Common.ZipClass.ExpandStream(memoryStream, expanded);
            expanded.Position = 0L;
            return expanded;
        }

        public bool GetKeepAlive() {
            return keepAlive;
        }

        public void SetKeepAlive(bool value) {
            keepAlive = value;
        }

        public string GetUserName() {
            return userName;
        }

        public void SetUserName(string value) {
            userName = value;
        }

        public string GetPassword() {
            return password;
        }

        public void SetPassword(string value) {
            password = value;
        }

        public int GetTimeoutSeconds() {
            return timeoutSeconds;
        }

        public void SetTimeoutSeconds(int value) {
            timeoutSeconds = value;
        }

        public string GetLastErrorMessage() {
            return lastErrorMessage;
        }

        public void SetLastErrorMessage(string value) {
            lastErrorMessage = value;
        }

        public bool GetHasError() {
            return hasError;
        }

        public void SetHasError(bool value) {
            hasError = value;
        }

        public bool GetThrowOnError() {
            return throwOnError;
        }

        public void SetThrowOnError(bool value) {
            throwOnError = value;
        }

        public bool GetSendCookies() {
            return sendCookies;
        }

        public void SetSendCookies(bool value) {
            sendCookies = value;
        }

        public CookieCollection GetCookies() {
            return cookies;
        }

        public void SetCookies(CookieCollection value) {
            cookies = value;
        }

        public HttpWebResponse GetResponse2() {
            return response;
        }

        public void SetResponse(HttpWebResponse value) {
            response = value;
        }

        public HttpWebRequest GetRequest() {
            return request;
        }

        public void SetRequest(HttpWebRequest value) {
            request = value;
        }

        /// <summary>
        /// The user agent and boundary come from the resource table. The initial 120 is replaced by
        /// SystemPara.ConnectionTimeout and then raised to a floor of 120 seconds: 30 becomes 120,
        /// 300 stays 300. SetTimeoutSeconds can still set a lower value later.
        /// </summary>
        public HttpTransferClient() {
            postMode = 1;
            timeoutSeconds = 120;
            userAgent = GetResourceString(7854);
            userName = "";
            password = "";
            encoding = Encoding.UTF8;
            sendCookies = false;
            lastErrorMessage = "";
            boundary = GetResourceString(7998);
            timeoutSeconds = ObviNor.Common.SystemPara.ConnectionTimeout;
            if (timeoutSeconds < 120)
            {
                timeoutSeconds = 120;
            }
        }

        /// <summary>
        /// Appends one field to the pending body, creating the buffer on first use. A reserved name
        /// from the resource table starts a new buffer instead, discarding fields written before
        /// it. In any mode other than 1 or 2 the name is ignored and only the bytes are appended.
        /// </summary>
        public void WriteFormField(string name, byte[] value) {
            if (postWriter == null || name == GetResourceString(8084))
            {
                postData = new MemoryStream();
                postWriter = new BinaryWriter(postData);
            }

            switch (postMode)
            {
                case 1:
                    // The value bytes are URL-encoded with HttpUtility, and name, separator, value
                    // and terminator are encoded with the client encoding (UTF-8).
                    postWriter.Write(encoding.GetBytes(name + GetResourceString(8098) + System.Web.HttpUtility.UrlEncode(value) + GetResourceString(8104)));
                    return;
                case 2:
                    postWriter.Write(encoding.GetBytes(GetResourceString(8110) + boundary + GetResourceString(8118) + name + GetResourceString(8202)));
                    postWriter.Write(value);
                    postWriter.Write(encoding.GetBytes(GetResourceString(8216)));
                    return;
                default:
                    postWriter.Write(value);
                    return;
            }
        }

        /// <summary>
        /// Converts the text with the client encoding, then follows the same mode rules as
        /// WriteFormField.
        /// </summary>
        public void AddParameter(string name, string value) {
            WriteFormField(name, encoding.GetBytes(value));
        }

        /// <summary>
        /// Writes raw encoded text with no field framing; it needs a buffer created by an earlier
        /// field or upload call, otherwise postWriter is null and this throws.
        /// </summary>
        public void WriteText(string text) {
            postWriter.Write(encoding.GetBytes(text));
        }

        /// <summary>
        /// Adds a file as a boundary part and reports failure through the return value and the
        /// error fields rather than throwing. The buffer is created before the mode check, so even
        /// a rejected call leaves a pending body that turns the next request into a body-sending
        /// one.
        /// </summary>
        public bool UploadFile(string name, string filePath) {
            if (postWriter == null)
            {
                postData = new MemoryStream();
                postWriter = new BinaryWriter(postData);
            }

            if (postMode != 2)
            {
                lastErrorMessage = GetResourceString(8224);
                hasError = true;
                return false;
            }

            byte[] array;
            try
            {
                // The whole file is loaded into memory in one read; open or read failures land in
                // the catch below.
                var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                array = new byte[fileStream.Length];
                fileStream.Read(array, 0, (int)fileStream.Length);
                fileStream.Close();
            }
            catch (Exception ex)
            {
                lastErrorMessage = ex.Message;
                hasError = true;
                return false;
            }

            // The part header names the file by its name without directory, taken from FileInfo.
            postWriter.Write(encoding.GetBytes(GetResourceString(8110) + boundary + GetResourceString(8118) + name + GetResourceString(8320) + new FileInfo(filePath).Name + GetResourceString(8202)));
            postWriter.Write(array);
            postWriter.Write(encoding.GetBytes(GetResourceString(8216)));
            return true;
        }

        /// <summary>
        /// Like UploadFile, but the part's file name is the field name and the header ends with a
        /// different resource string. The stream must support Position and Length, and this method
        /// closes it, so the caller must not use it afterwards.
        /// </summary>
        public bool UploadStream(string name, Stream stream) {
            if (postWriter == null)
            {
                postData = new MemoryStream();
                postWriter = new BinaryWriter(postData);
            }

            if (postMode != 2)
            {
                lastErrorMessage = GetResourceString(8224);
                hasError = true;
                return false;
            }

            // Rewinding sends the whole stream even if the caller left it positioned at the end
            // after writing.
            if (stream.Position != 0L)
            {
                stream.Position = 0L;
            }

            var array = new byte[stream.Length];
            stream.Read(array, 0, (int)stream.Length);
            stream.Close();
            postWriter.Write(encoding.GetBytes(GetResourceString(8110) + boundary + GetResourceString(8118) + name + GetResourceString(8320) + name + GetResourceString(8350)));
            postWriter.Write(array);
            postWriter.Write(encoding.GetBytes(GetResourceString(8216)));
            return true;
        }

        /// <summary>
        /// Same part framing as UploadStream but takes bytes the caller already holds, so nothing
        /// is read or closed.
        /// </summary>
        public bool UploadBytes(string name, byte[] data) {
            if (postWriter == null)
            {
                postData = new MemoryStream();
                postWriter = new BinaryWriter(postData);
            }

            if (postMode != 2)
            {
                lastErrorMessage = GetResourceString(8224);
                hasError = true;
                return false;
            }

            postWriter.Write(encoding.GetBytes(GetResourceString(8110) + boundary + GetResourceString(8118) + name + GetResourceString(8320) + name + GetResourceString(8350)));
            postWriter.Write(data);
            postWriter.Write(encoding.GetBytes(GetResourceString(8216)));
            return true;
        }

        /// <summary>
        /// Resets the error state, then builds a request for url unless one is supplied. It applies
        /// the user agent, timeout, credentials and cookies, sends any pending body, merges
        /// response cookies and returns a reader over the response. A supplied request keeps its
        /// own KeepAlive and protocol version, but its user agent, timeout, credentials and cookie
        /// container are overwritten.
        /// </summary>
        protected StreamReader OpenResponseReader(string url, HttpWebRequest webRequest) {
            StreamReader result;
            try
            {
                hasError = false;
                lastErrorMessage = "";
                if (webRequest == null)
                {
                    webRequest = (HttpWebRequest) WebRequest.Create(url);
                    webRequest.KeepAlive = keepAlive;
                    // ServicePointManager settings are process-wide, so this affects every later
                    // HttpWebRequest in the process, not only this client's.
                    ServicePointManager.Expect100Continue = false;
                    if (ObviNor.Common.SystemPara.OldHttpVersion)
                    {
                        webRequest.KeepAlive = false;
                        webRequest.ProtocolVersion = HttpVersion.Version10;
                    }
                }

                webRequest.UserAgent = userAgent;
                webRequest.Timeout = timeoutSeconds * 1000;
                request = webRequest;
                if (userName.Length > 0)
                {
                    if (userName == GetResourceString(8372))
                        webRequest.Credentials = CredentialCache.DefaultCredentials;
                    else webRequest.Credentials = new NetworkCredential(userName, password);
                }

                // A cookie container must be present for HttpWebRequest to fill Response.Cookies,
                // so a fresh one is set on every request, even when no cookies are sent.
                webRequest.CookieContainer = new CookieContainer();
                if (sendCookies && cookies != null && cookies.Count > 0)
                {
                    webRequest.CookieContainer.Add(cookies);
                }

                if (postWriter != null)
                {
                    webRequest.Method = GetResourceString(8394);
                    switch (postMode)
                    {
                        case 1:
                            webRequest.ContentType = GetResourceString(8406);
                            break;
                        case 2:
                            webRequest.ContentType = GetResourceString(8476) + boundary;
                            // Mode 2 needs a closing boundary marker after the last part, so it is
                            // appended just before sending; body writes after this point would
                            // fall outside it.
                            postWriter.Write(encoding.GetBytes(GetResourceString(8110) + boundary +
                                                               GetResourceString(8540)));
                            break;
                        case 4:
                            webRequest.ContentType = GetResourceString(8552);
                            break;
                        default:
                            webRequest.ContentType = GetResourceString(8406);
                            break;
                    }

                    var stream = webRequest.GetRequestStream();
                    // After the buffer is written it is closed and both fields are nulled, so the
                    // next request without new body writes is sent without a body under the
                    // default method.
                    postData.WriteTo(stream);
                    postData.Close();
                    postData = null;
                    postWriter.Close();
                    postWriter = null;
                    stream.Close();
                }

                var httpWebResponse = (HttpWebResponse) webRequest.GetResponse();
                // The first response with cookies supplies the stored collection; later ones
                // update a stored cookie with the same name or add new ones. For example, stored
                // {sid=1} and response {sid=2, lang=x} give {sid=2, lang=x}. Only the name is
                // compared, not domain or path.
                if (httpWebResponse.Cookies.Count > 0)
                {
                    if (cookies == null)
                    {
                        cookies = httpWebResponse.Cookies;
                    }
                    else
                    {
                        foreach (Cookie cookie in httpWebResponse.Cookies)
                        {
                            var found = false;
                            foreach (Cookie existing in cookies)
                            {
                                if (existing.Name == cookie.Name)
                                {
                                    existing.Value = cookie.Value;
                                    found = true;
                                    break;
                                }
                            }

                            if (!found) cookies.Add(cookie);
                        }
                    }
                }

                response = httpWebResponse;
                Encoding responseEncoding;
                try
                {
                    // ContentEncoding holds the Content-Encoding header. A value that
                    // Encoding.GetEncoding does not recognise throws and falls back to the client
                    // encoding, as does an empty header.
                    responseEncoding = httpWebResponse.ContentEncoding.Length <= 0
                        ? encoding
                        : Encoding.GetEncoding(httpWebResponse.ContentEncoding);
                }
                catch
                {
                    responseEncoding = encoding;
                }

                result = new StreamReader(httpWebResponse.GetResponseStream(), responseEncoding);
            }
            catch (Exception ex)
            {
                // With throwOnError set the exception reaches the caller; otherwise the message
                // and flag are recorded and null is returned, which every caller in this class
                // checks.
                if (throwOnError)
                {
                    throw ex;
                }

                lastErrorMessage = ex.Message;
                hasError = true;
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Mirrors OpenResponseReader step for step, including body sending, cookie merging and
        /// error handling, but returns the raw response stream with no encoding chosen.
        /// </summary>
        protected Stream OpenResponseStream(string url, HttpWebRequest webRequest) {
            Stream result;
            try
            {
                hasError = false;
                lastErrorMessage = "";
                if (webRequest == null)
                {
                    webRequest = (HttpWebRequest) WebRequest.Create(url);
                    webRequest.KeepAlive = keepAlive;
                    ServicePointManager.Expect100Continue = false;
                    if (ObviNor.Common.SystemPara.OldHttpVersion)
                    {
                        webRequest.KeepAlive = false;
                        webRequest.ProtocolVersion = HttpVersion.Version10;
                    }
                }

                webRequest.UserAgent = userAgent;
                webRequest.Timeout = timeoutSeconds * 1000;
                request = webRequest;
                if (userName.Length > 0)
                {
                    if (userName == GetResourceString(8372))
                        webRequest.Credentials = CredentialCache.DefaultCredentials;
                    else webRequest.Credentials = new NetworkCredential(userName, password);
                }

                webRequest.CookieContainer = new CookieContainer();
                if (sendCookies && cookies != null && cookies.Count > 0)
                {
                    webRequest.CookieContainer.Add(cookies);
                }

                if (postWriter != null)
                {
                    webRequest.Method = GetResourceString(8394);
                    switch (postMode)
                    {
                        case 1:
                            webRequest.ContentType = GetResourceString(8406);
                            break;
                        case 2:
                            webRequest.ContentType = GetResourceString(8476) + boundary;
                            postWriter.Write(encoding.GetBytes(GetResourceString(8110) + boundary +
                                                               GetResourceString(8540)));
                            break;
                        case 4:
                            webRequest.ContentType = GetResourceString(8552);
                            break;
                        default:
                            webRequest.ContentType = GetResourceString(8406);
                            break;
                    }

                    var stream = webRequest.GetRequestStream();
                    postData.WriteTo(stream);
                    postData.Close();
                    postData = null;
                    postWriter.Close();
                    postWriter = null;
                    stream.Close();
                }

                var httpWebResponse = (HttpWebResponse) webRequest.GetResponse();
                if (httpWebResponse.Cookies.Count > 0)
                {
                    if (cookies == null)
                    {
                        cookies = httpWebResponse.Cookies;
                    }
                    else
                    {
                        foreach (Cookie cookie in httpWebResponse.Cookies)
                        {
                            var found = false;
                            foreach (Cookie existing in cookies)
                            {
                                if (existing.Name == cookie.Name)
                                {
                                    existing.Value = cookie.Value;
                                    found = true;
                                    break;
                                }
                            }

                            if (!found) cookies.Add(cookie);
                        }
                    }
                }

                response = httpWebResponse;
                result = httpWebResponse.GetResponseStream();
            }
            catch (Exception ex)
            {
                if (throwOnError)
                {
                    throw ex;
                }

                lastErrorMessage = ex.Message;
                hasError = true;
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Always builds a fresh request from url.
        /// </summary>
        public StreamReader GetStreamReader(string url) {
            var webRequest = null as HttpWebRequest;
            return OpenResponseReader(url, webRequest);
        }

        public Stream GetStream(string url) {
            var webRequest = null as HttpWebRequest;
            return OpenResponseStream(url, webRequest);
        }

        /// <summary>
        /// The url argument passed on is never used, because a non-null request is supplied.
        /// </summary>
        public StreamReader GetReaderForRequest(HttpWebRequest webRequest) {
            return OpenResponseReader(webRequest.RequestUri.AbsoluteUri, webRequest);
        }

        /// <summary>
        /// Returns an empty string on failure, which cannot be told apart from an empty body
        /// without checking GetHasError.
        /// </summary>
        public string GetString(string url) {
            var streamReader = GetStreamReader(url);
            string result;
            if (streamReader != null)
            {
                var text = streamReader.ReadToEnd();
                streamReader.Close();
                result = text;
            }
            else
            {
                result = "";
            }

            return result;
        }

        public byte[] GetBytes3(string url) {
            var streamReader = GetStreamReader(url);
            if (streamReader != null)
            {
                streamReader.ReadToEnd();
                streamReader.Close();
            }

            return null;
        }

        /// <summary>
        /// Reads the response as text in chunks of chunkSize characters and reports progress after
        /// each chunk. Setting IsCancelled in the handler stops reading and returns the partial
        /// text with no completion event. The capacity and TotalBytes come from ContentLength,
        /// which is -1 when unknown, so 0 is used then.
        /// </summary>
        public string ReadStringWithProgress(string url, long chunkSize) {
            var streamReader = GetStreamReader(url);
            if (streamReader == null)
            {
                return "";
            }

            long total = response.ContentLength <= 0L ? 0L : response.ContentLength;
            var result = new StringBuilder((int) total);
            var array = new char[chunkSize];
            var args = new TransferEventArgs();
            args.TotalBytes = total;
            var chunks = 0;
            long transferred = 0L;
            long read;
            // Counts are in characters while TotalBytes is in bytes, so multi-byte text ends below
            // the total: 10 UTF-8 bytes holding two 2-byte characters give 8.
            while ((read = streamReader.Read(array, 0, (int) chunkSize)) > 0L)
            {
                result.Append(array, 0, (int) read);
                chunks++;
                transferred += read;
                if (progressHandler != null)
                {
                    args.BytesTransferred = transferred;
                    args.ChunkCount = chunks;
                    // The same array and args object are reused for every chunk, so a handler that
                    // needs the data must copy it during the call.
                    args.CharBuffer = array;
                    progressHandler(this, args);
                    if (args.IsCancelled)
                    {
                        break;
                    }
                }
            }

            streamReader.Close();
            if (progressHandler != null && !args.IsCancelled)
            {
                args.IsCompleted = true;
                progressHandler(this, args);
            }

            return result.ToString();
        }

        /// <summary>
        /// Reads the body as bytes into an array sized by ContentLength and reports progress after
        /// each chunk. An unknown or zero length returns an empty array without reading the body.
        /// On cancellation the unread tail of the array stays zero.
        /// </summary>
        public byte[] ReadBytesWithProgress(string url, long chunkSize) {
            var streamReader = GetStreamReader(url);
            if (streamReader == null)
            {
                return null;
            }

            long total = response.ContentLength <= 0L ? 0L : response.ContentLength;
            var result = new byte[total];
            if (total <= 0L)
            {
                streamReader.Close();
                return result;
            }

            var array = new byte[chunkSize];
            var args = new TransferEventArgs();
            args.TotalBytes = total;
            var chunks = 0;
            long transferred = 0L;
            long read;
            // Reads the underlying byte stream rather than decoded characters. Read may return
            // less than chunkSize: a 5000-byte body with 1024-byte chunks takes at least five
            // reads, the last holding 904 bytes.
            while ((read = streamReader.BaseStream.Read(array, 0, (int) chunkSize)) > 0L)
            {
                Array.Copy(array, 0L, result, transferred, read);
                chunks++;
                transferred += read;
                if (progressHandler != null)
                {
                    args.BytesTransferred = transferred;
                    args.ChunkCount = chunks;
                    args.ByteBuffer = array;
                    progressHandler(this, args);
                    if (args.IsCancelled)
                    {
                        break;
                    }
                }
            }

            streamReader.Close();
            if (progressHandler != null && !args.IsCancelled)
            {
                args.IsCompleted = true;
                progressHandler(this, args);
            }

            return result;
        }

        /// <summary>
        /// Looks up a string by id through ResourceLookup.StringTable.DPSMuvOn1G and casts the
        /// result to string.
        /// </summary>
        private static string GetResourceString(int id) {
            return (string) ResourceLookup.StringTable.DPSMuvOn1G(id);
        }

        /// <summary>
        /// A single instance is passed to every callback of one read. BytesTransferred and
        /// ChunkCount accumulate across calls, only one of the two buffers is filled depending on
        /// the reader, and the handler writes IsCancelled to stop the transfer.
        /// </summary>
        public class TransferEventArgs {
            public long BytesTransferred;
            public long TotalBytes;
            public int ChunkCount;
            public char[] CharBuffer;
            public byte[] ByteBuffer;
            public bool IsCompleted;
            public bool IsCancelled;

            public TransferEventArgs() {
                IsCompleted = false;
                IsCancelled = false;
            }
        }

        public delegate void TransferEventHandler(object sender, TransferEventArgs e);
    }
}

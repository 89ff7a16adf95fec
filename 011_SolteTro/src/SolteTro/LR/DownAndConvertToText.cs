namespace SolteTro.LR
{
    /// <summary>
    /// A visitor's voice message queued for download and speech recognition: the message id, the audio URL and
    /// its kind (1 = chat audio). The worker reads the same values as FileId and strurl.
    /// </summary>
    public class DownAndConvertToText
    {
        public int msgid;
        public string url;
        public int type;

        public int FileId { get { return msgid; } }
        public string strurl { get { return url; } }
    }
}

/*
 * Plain data holder whose four public string fields SendProcessMessage serializes into JSON.
 */
namespace TalleRel.Common
{
    public class ProcessMessage
    {
        public string msgtype;
        public string msgtext;
        public string sendid;
        public string callbackfunction;

    }
}

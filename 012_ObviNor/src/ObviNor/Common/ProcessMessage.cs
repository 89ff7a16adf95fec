/*
 * Holds the four string fields that SendProcessMessage serializes to JSON.
 */
namespace ObviNor.Common
{
    public class ProcessMessage
    {
        public string msgtype;
        public string msgtext;
        public string sendid;
        public string callbackfunction;
    }
}

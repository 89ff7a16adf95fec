// The operator answer-timeout task (PublicData.csAnswerTimeOutTask): the server's broadcast commands switch it and set
// its interval and message; the main window stops it at sign-out. No file held it; written from its callers.
namespace SolteTro.LR
{
    public class CSAnswerTimeOutTask
    {
        /// <summary>The task's global switch.</summary>
        public bool CSAnswerTimeOutTaskSwitch;
        /// <summary>Seconds an operator may leave a visitor unanswered.</summary>
        public int CSAnswerTimeOutTimeInterval;
        /// <summary>Message sent to the visitor when the time is up.</summary>
        public string CSAnswerTimeOutAutoMsgInfo = "";
        /// <summary>Whether new chats are handled by the task now.</summary>
        public bool IsGlobalDealCSAnswerTimeOutTask { get; private set; }

        public void SetGlobalDealCSAnswerTimeOutTaskState(bool state) => IsGlobalDealCSAnswerTimeOutTask = state;
    }
}

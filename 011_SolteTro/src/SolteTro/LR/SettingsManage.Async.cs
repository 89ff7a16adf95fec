// SettingsManage's asynchronous call, which WeChatSMSFrm uses and no piece holds (written from its caller): the named
// call runs on a pool thread through Request, and its answer comes back on AsynExecuteBack under the call's name.
using System.Threading;

namespace SolteTro.LR
{
    public delegate void AsynExecuteBackHandler(string txnCode, object resMap, object resArray);

    public partial class SettingsManage
    {
        public event AsynExecuteBackHandler AsynExecuteBack;

        public void AsynExecute(string txnCode, object[] args) =>
            ThreadPool.QueueUserWorkItem(_ => AsynExecuteBack?.Invoke(txnCode, Request(txnCode, args), null));
    }
}

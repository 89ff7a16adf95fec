using System;
using System.Threading;
using System.Windows.Forms;

namespace IxmeRix.Utilitys
{
    /// <summary>
    /// 在后台线程中按名称执行窗体的方法 name(object[])，进度由 RunReport 交给界面线程的 name_RunReport(int, object)，
    /// 方法结束后在界面线程调用 name_End(object)，参数为最后一次报告的内容
    /// </summary>
    public class AsyncWorker
    {
        private readonly Form owner;
        private string name;
        private object lastReport;

        public AsyncWorker(Form owner)
        {
            this.owner = owner;
        }

        public void Run(string name, object[] args)
        {
            this.name = name;
            new Thread(() =>
            {
                try
                {
                    owner.GetType().GetMethod(name).Invoke(owner, new object[] { args });
                }
                catch (Exception ex)
                {
                    App.Logers("AsyncWorker.Run", name, ex);
                }
                Call(name + "_End", lastReport);
            }) { IsBackground = true }.Start();
        }

        public void RunReport(int percent, object state)
        {
            lastReport = state;
            Call(name + "_RunReport", percent, state);
        }

        private void Call(string method, params object[] args)
        {
            var m = owner.GetType().GetMethod(method);
            if (m != null && !owner.IsDisposed)
                owner.Invoke(new Action(() => m.Invoke(owner, args)));
        }
    }
}

// The CRM's entry points for the chat client (written from their callers in MainFrm and the CRM screens): the
// background database sync, the due-task check and its reminder sound, and the client windows it opens.
using System;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using CRM.Manage;
using CRM.Manage.DataManage;
using CRM.Manage.UC;

namespace CRM.Common
{
    public static class API
    {
        public static readonly SyncCRMDataBase SyncCRMDataBaseManage = new SyncCRMDataBase();
        public static readonly TaskCheck AsynTaskCheck = new TaskCheck();
        public static readonly TaskRemindSetting TaskRemindSetting = new TaskRemindSetting();

        /// <summary>Starts the database sync polling.</summary>
        public static void OpenAsyn()
        {
            SyncCRMDataBaseManage.PollingSyncON = true;
            SyncCRMDataBaseManage.SyncDataBaseAsyn();
        }

        /// <summary>Stops the sync polling (the waiting pass ends within a second) and the task check.</summary>
        public static void StopAsyn()
        {
            SyncCRMDataBaseManage.PollingSyncON = false;
            SyncCRMDataBaseManage.SyncDownloadDataOff = true;
            AsynTaskCheck.StopAsyn();
        }

        /// <summary>Opens the client card: the client with the param's code, else a new one from the visitor data.</summary>
        public static void ShowClientInFo(ClientInFoParam param)
        {
            var page = new UCClientInFoMainPage { Dock = DockStyle.Fill, CurrentClientInFoParam = param };
            if (!string.IsNullOrEmpty(param?.ClientCode))
                using (var db = new SQLiteCRMDbContext())
                    page.CurrentClientInFo = db.ClientInFoModel.Get().FirstOrDefault(c => c.Code == param.ClientCode);
            page.CurrentOperationType = page.CurrentClientInFo == null ? Models.DataOperationType.Create : Models.DataOperationType.Update;
            var form = new Form { Text = param?.ClientName, Width = 660, Height = 500 };
            form.Controls.Add(page);
            form.Show();
        }

        /// <summary>Shows the quick client search, reusing an open one.</summary>
        public static void ShowClientInFoSelectQuick()
        {
            var open = Application.OpenForms.OfType<ClientInFoSelectQuick>().FirstOrDefault();
            (open ?? new ClientInFoSelectQuick()).Show();
        }

        public static ClientDoTaskManage OpenDoTaskManage() => new ClientDoTaskManage();

        /// <summary>Plays a .wav reminder; a missing or bad file is only logged.</summary>
        public static void PlaySound(string file)
        {
            try { using (var player = new SoundPlayer(file)) player.Play(); }
            catch (Exception ex) { SolteTro.LR.DebugLogger.debug(ex); }
        }
    }

    public class TaskRemindSetting
    {
        /// <summary>Set while reminders are switched off.</summary>
        public bool IsStopCheck;
        public string SoundFile = "Sounds\\task.wav";
        /// <summary>Seconds between two checks.</summary>
        public int CheckSeconds = 60;
    }

    /// <summary>Checks in the background for tasks whose plan time has come and plays the reminder.</summary>
    public class TaskCheck
    {
        private Thread thread;
        public bool IsRunCheckTask => thread != null && thread.IsAlive;

        public void StartCheck()
        {
            if (IsRunCheckTask) return;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void StopCheck() => thread = null;
        public void OpenAsyn() => StartCheck();
        public void StopAsyn() => StopCheck();

        /// <summary>Number of tasks whose plan time has passed.</summary>
        public static int CountDueTasks()
        {
            using (var db = new SQLiteCRMDbContext())
                return db.TaskConfigModel.Get().Count(t => t.PlanTime != DateTime.MinValue && t.PlanTime <= DateTime.Now);
        }

        private void Run()
        {
            Thread self = Thread.CurrentThread;
            while (thread == self)
            {
                try
                {
                    if (!API.TaskRemindSetting.IsStopCheck && CountDueTasks() > 0) API.PlaySound(API.TaskRemindSetting.SoundFile);
                }
                catch (Exception ex) { SolteTro.LR.DebugLogger.debug(ex); }
                for (int i = 0; i < API.TaskRemindSetting.CheckSeconds && thread == self; i++) Thread.Sleep(1000);
            }
        }
    }
}

/*
 * Handles calls made from script in the Chromium-hosted settings page, one handler per script
 * function. Each handler checks its arguments on the calling thread and, if they pass, queues the
 * real work on domUiContext_0 through Scheduler.InvokeAsync. The queued work either calls a
 * same-named overload on this partial class or calls a method on AppSetting.Form_0. Nothing is
 * returned to the script: bad input just ends the call without any work being queued.
 */
using System.Data.SQLite;

using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Management;

namespace ObdaRa.Code
{
    public partial class CefAsyncSetting : JSObject
    {
        /// <summary>
        /// Takes one JSON string as its first script argument and forwards the parsed object to the
        /// GetBaseInfo overload that accepts a JObject. The call resolves to that overload, so the
        /// handler does not call itself.
        /// </summary>
        private void GetBaseInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The || order matters: Length is read only when Arguments is not null, and index 0 is
            // read only when Length is above zero. Missing, empty or whitespace-only text ends the
            // call without queuing anything.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            // A null result from the parse also ends the call, so the queued work always receives
            // a JObject.
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            // The delegate captures jObject, so the object parsed here is the one the scheduled
            // call uses.
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                this.GetBaseInfo(jObject);
            });
        }

        /// <summary>
        /// Uses the same argument checks as GetBaseInfo, then passes the parsed object unchanged to
        /// AppSetting.Form_0.SetAuthInfo.
        /// </summary>
        private void SetAuthInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                AppSetting.Form_0.SetAuthInfo(jObject);
            });
        }

        /// <summary>
        /// The app id is passed on as raw text without JSON parsing. Only a null, empty or
        /// whitespace-only value is rejected.
        /// </summary>
        private void SetAppId(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            string appId = (string)e.Arguments[0];
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                AppSetting.Form_0.SetAppId(appId);
            });
        }

        /// <summary>
        /// Takes no arguments, so it queues GetAuthPage every time it is invoked.
        /// </summary>
        private void GetAuthState(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Scheduler.InvokeAsync(this.domUiContext_0, () =>
            {
                this.GetAuthPage();
            });
        }

        /// <summary>
        /// The token string is forwarded as is. The second argument to GetUserInfo is always null
        /// from this handler.
        /// </summary>
        private void SetToken(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            string strToken = (string)e.Arguments[0];
            Scheduler.InvokeAsync(this.domUiContext_0, () =>
            {
                AppSetting.Form_0.GetUserInfo(strToken, null);
            });
        }

        /// <summary>
        /// Takes no arguments and always queues the list load.
        /// </summary>
        private void GetKfAccountList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Scheduler.InvokeAsync(this.domUiContext_0, () =>
            {
                this.GetKFAccountList();
            });
        }

        private void GetAddKfAccountUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                AppSetting.Form_0.AddKfAccCallback(jObject);
            });
        }

        /// <summary>
        /// Only the parse is checked here. The todayCount field is read and cast to int inside the
        /// queued work, after the handler has returned.
        /// </summary>
        private void UpadteKfAccountSusCount(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                // The serial number, machine code and login key are read from
                // AppSetting.userInfo_0 when the work runs, not when the script made the call. So
                // they reflect whatever that object holds at that later moment.
                AppSetting.Form_0.UpadteKfAccountSusCount(AppSetting.userInfo_0.SerialNumber, AppSetting.userInfo_0.MachineCode, AppSetting.userInfo_0.LoginKey, (int)jObject["todayCount"], false, false);
            });
        }

        private void OpenKfLoginPage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                AppSetting.Form_0.KfOpenLoginPage(jObject);
            });
        }

        /// <summary>
        /// Forwards to the JObject overload of KfAccountSetTop on this class, after the usual
        /// string and parse checks.
        /// </summary>
        private void KfAccountSetTop(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                this.KfAccountSetTop(jObject);
            });
        }

        /// <summary>
        /// Same pattern as KfAccountSetTop, but it forwards to the KfAccountRemove overload that
        /// takes a JObject.
        /// </summary>
        private void KfAccountRemove(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                this.KfAccountRemove(jObject);
            });
        }

        /// <summary>
        /// Same pattern, forwarding to the KfAccountBackup overload that takes a JObject.
        /// </summary>
        private void KfAccountBackup(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                this.KfAccountBackup(jObject);
            });
        }

        /// <summary>
        /// Same pattern, forwarding to the KfAccountshowHistory overload that takes a JObject.
        /// </summary>
        private void KfAccountshowHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                this.KfAccountshowHistory(jObject);
            });
        }

        /// <summary>
        /// Same pattern, forwarding to the KfOpenHistoryPage overload that takes a JObject. It is
        /// the last of the script entry points in this part of the class.
        /// </summary>
        private void KfOpenHistoryPage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrString.IsNullOrWhiteSpace((string)e.Arguments[0]))
            {
                return;
            }
            JObject jObject = ((string)e.Arguments[0]).ToJObject(false);
            if (jObject == null)
            {
                return;
            }
            Scheduler.InvokeAsync(this.domUiContext_0, delegate
            {
                this.KfOpenHistoryPage(jObject);
            });
        }
    }
}

/*
 * Exposes a set of functions to page JavaScript through a Chromium V8 object and turns each call
 * into a queued background task. The constructor registers eight handlers under names that come
 * from LookupString. Each handler copies its arguments into a ModThreadBack, setting TaskName and
 * RequestPara, and passes it to PublicData.Instance.InitData.ProcessingTasks.AddTask. No handler
 * sets a return value, so a JavaScript call gets nothing back directly. Every handler catches its
 * own exceptions, so a failed call skips the enqueue and at most writes a MyDebug entry.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using TalleRel.Model;
using TalleRel.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// 这个地方作为js的扩展
    /// </summary>
    public partial class SetCompanyInfo : JSObject
    {
        internal SetCompanyInfo(frmMain parentForm)
        {
            // InitializeBase is called first, ahead of every AddFunction registration, and the
            // form is then kept in mainForm.
            InitializeBase(this);
            mainForm = parentForm;

            // Each registration binds a looked-up name to one handler. For six handlers the same
            // index later supplies the queued TaskName, while getPubendoScreenSize and
            // sendRawTextTask queue under a different index from the one they are registered with.
            this.AddFunction(LookupString(14954)).Execute += new CfrV8HandlerExecuteEventHandler(getPubendoScreenSize);
            this.AddFunction(LookupString(4974)).Execute += new CfrV8HandlerExecuteEventHandler(setPublicCompanyInfo);
            this.AddFunction(LookupString(4886)).Execute += new CfrV8HandlerExecuteEventHandler(sendTextTaskA);
            this.AddFunction(LookupString(4922)).Execute += new CfrV8HandlerExecuteEventHandler(sendTextTaskB);
            this.AddFunction(LookupString(4948)).Execute += new CfrV8HandlerExecuteEventHandler(sendKeyValueTask);
            this.AddFunction(LookupString(14972)).Execute += new CfrV8HandlerExecuteEventHandler(sendRawTextTask);
            this.AddFunction(LookupString(4798)).Execute += new CfrV8HandlerExecuteEventHandler(sendNullTask);
            this.AddFunction(LookupString(5028)).Execute += new CfrV8HandlerExecuteEventHandler(sendTextTaskC);
        }

        private void getPubendoScreenSize(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Ignores its arguments and queues an empty-string RequestPara; any exception is
            // swallowed without logging.
            try
            {
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4854);
                thdb.RequestPara = ("");
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch { }
        }

        /// <summary>
        /// 设置企业的基本信息
        /// </summary>
        private void setPublicCompanyInfo(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // Only the first argument is checked. The branches below read up to index 6
                // without checking the length, so a short call throws, the catch logs it and
                // nothing is queued.
                if (m.Arguments == null || m.Arguments.Length <= 0 || string.IsNullOrEmpty(m.Arguments[0].ToString()))
                {
                    return;
                }

                string infoType = m.Arguments[0].ToString();
                JObject returnJson = new JObject();

                if (infoType.Equals(LookupString(3914)))
                {
                    // Needs five arguments: the type plus four values, stored under five keys,
                    // with the type under the same key (1648) that the other branches use for it.
                    string value1 = m.Arguments[1].ToString();
                    string value2 = m.Arguments[2].ToString();
                    string value3 = m.Arguments[3].ToString();
                    string value4 = m.Arguments[4].ToString();
                    returnJson.Add(LookupString(1648), infoType);
                    returnJson.Add(LookupString(7830), value1);
                    returnJson.Add(LookupString(14990), value2);
                    returnJson.Add(LookupString(15002), value3);
                    returnJson.Add(LookupString(3030), value4);
                }
                else if (infoType.Equals(LookupString(15022)))
                {
                    // Needs three arguments; the key used here for the title (3030) is the same
                    // one the first branch uses for its fourth value.
                    string title = m.Arguments[1].ToString();
                    string content = m.Arguments[2].ToString();
                    returnJson.Add(LookupString(1648), infoType);
                    returnJson.Add(LookupString(3030), title);
                    returnJson.Add(LookupString(15028), content);
                }
                else if (infoType.Equals(LookupString(15038)))
                {
                    // Needs seven arguments: titles at indexes 1 to 3 and contents at 4 to 6, so
                    // item n pairs argument n with argument n+3. For example, a call (type, T1,
                    // T2, T3, C1, C2, C3) yields an array of three objects {T1,C1}, {T2,C2},
                    // {T3,C3} in that order.
                    string title1 = m.Arguments[1].ToString();
                    string title2 = m.Arguments[2].ToString();
                    string title3 = m.Arguments[3].ToString();
                    string content1 = m.Arguments[4].ToString();
                    string content2 = m.Arguments[5].ToString();
                    string content3 = m.Arguments[6].ToString();

                    JObject item1 = new JObject();
                    item1.Add(LookupString(3030), title1);
                    item1.Add(LookupString(15028), content1);

                    JObject item2 = new JObject();
                    item2.Add(LookupString(3030), title2);
                    item2.Add(LookupString(15028), content2);

                    JObject item3 = new JObject();
                    item3.Add(LookupString(3030), title3);
                    item3.Add(LookupString(15028), content3);

                    JArray items = new JArray();
                    items.Add(item1);
                    items.Add(item2);
                    items.Add(item3);

                    returnJson.Add(LookupString(1648), infoType);
                    returnJson.Add(LookupString(14390), items);
                }

                // Reached for any infoType, including one that matches no branch, in which case
                // returnJson is still empty and the queued RequestPara is the text {}.
                // JObject.ToString produces indented JSON, so RequestPara carries line breaks.
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4974);
                thdb.RequestPara = returnJson.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(15044), ex);
            }
        }

        private void sendTextTaskA(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // An empty or missing first argument returns before queueing; otherwise the text
                // is passed through unchanged as RequestPara.
                if (m.Arguments == null || m.Arguments.Length <= 0 || string.IsNullOrEmpty(m.Arguments[0].ToString()))
                {
                    return;
                }
                string text = m.Arguments[0].ToString();
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4886);
                thdb.RequestPara = text;
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(15076), ex);
            }
        }

        private void sendTextTaskB(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // Same behaviour as sendTextTaskA apart from the task name and the log message.
                if (m.Arguments == null || m.Arguments.Length <= 0 || string.IsNullOrEmpty(m.Arguments[0].ToString()))
                {
                    return;
                }
                string text = m.Arguments[0].ToString();
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4922);
                thdb.RequestPara = text;
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(15110), ex);
            }
        }

        private void sendKeyValueTask(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // Only the first argument is checked; with a single argument, reading index 1
                // throws, the catch logs it and nothing is queued.
                if (m.Arguments == null || m.Arguments.Length <= 0 || string.IsNullOrEmpty(m.Arguments[0].ToString()))
                {
                    return;
                }
                string first = m.Arguments[0].ToString();
                string second = m.Arguments[1].ToString();

                // The first argument goes under key 15132 and the second under 1648, the key
                // setPublicCompanyInfo uses for its info type.
                JObject data = new JObject();
                data.Add(LookupString(15132), first);
                data.Add(LookupString(1648), second);

                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4948);
                thdb.RequestPara = data.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(15144), ex);
            }
        }

        private void sendRawTextTask(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // Has no argument check: an empty string is queued as is, while a call with no
                // arguments throws on index 0 and is dropped silently by the empty catch.
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4996);
                thdb.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch { }
        }

        private void sendNullTask(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // Ignores all arguments and always queues a null RequestPara, unlike
                // getPubendoScreenSize, which queues an empty string.
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(4798);
                thdb.RequestPara = null;
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(15164), ex);
            }
        }

        private void sendTextTaskC(object e, CfrV8HandlerExecuteEventArgs m)
        {
            try
            {
                // Unchecked like sendRawTextTask, but a failure is logged, using the same message
                // index as sendNullTask.
                ModThreadBack thdb = new ModThreadBack();
                thdb.TaskName = LookupString(5028);
                thdb.RequestPara = m.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(thdb);
            }
            catch (Exception ex)
            {
                MyDebug.debug(LookupString(15164), ex);
            }
        }

        internal static string LookupString(int index)
        {
            // Every function name, task name, JSON key and log message in this class is resolved
            // here by passing the integer index straight to L8tSUGJeEM and casting its result to
            // string.
            return (string)ResourceStrings.StringTable.L8tSUGJeEM(index);
        }
    }
}

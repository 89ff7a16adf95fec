using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Queues one request for an advertising-visitor row, only when the row's login column
        /// equals the current default login and a status column holds one fixed value. Any
        /// exception is logged and swallowed, so a missing column never reaches the caller.
        /// </summary>
        void EnqueueRowRequest(DataRow kehu, string visitor)
        {
            try
            {
                if (IsTxAdvertVisitorRow(kehu)
                    && Convert.ToString(GetLoginName(GetSettingsDefault())) == Convert.ToString(kehu[(string)LookupById(16166)])
                    && Convert.ToString(kehu[(string)LookupById(17804)]) == (string)LookupById(6962))
                {
                    // A null or empty visitor is replaced by a fixed lookup value, so the payload
                    // never carries an empty visitor field.
                    if (string.IsNullOrEmpty(visitor))
                    {
                        visitor = (string)LookupById(10860);
                    }

                    HttpRequestPM task = new HttpRequestPM();
                    task.cmd = (string)LookupById(1080930);
                    task.sid = Convert.ToString(kehu[(string)LookupById(16096)]);

                    JObject data = new JObject();
                    data.Add((string)LookupById(103624), Convert.ToString(kehu[(string)LookupById(16372)]));
                    data.Add((string)LookupById(16096), Convert.ToString(kehu[(string)LookupById(16096)]));
                    data.Add((string)LookupById(720462), Convert.ToString(kehu[(string)LookupById(18556)]));
                    data.Add((string)LookupById(720484), Convert.ToString(kehu[(string)LookupById(18536)]));
                    data.Add((string)LookupById(541218), visitor);

                    task.otherdata = data;

                    // Contains relies on HttpRequestPM's equality. If that equality is by
                    // reference, this check never finds a freshly built task and duplicates get
                    // queued anyway.
                    if (!TaskList.Contains(task))
                    {
                        TaskList.Add(task);
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1106414) + ex.Message);
            }
        }

        void EnqueueMessageRequest(DataRow kehu, string gourl, string filename)
        {
            try
            {
                if (IsLandPageVisitor(kehu))
                {
                    HttpRequestPM task = new HttpRequestPM();

                    task.cmd = (string)LookupById(1078912);
                    task.sid = Convert.ToString(kehu[(string)LookupById(16096)]);
                    task.otherdata = filename + '\u001A' + gourl + '\u001A' + Convert.ToString(kehu[(string)LookupById(16372)]);

                    if (!TaskList.Contains(task))
                    {
                        TaskList.Add(task);
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1106490) + ex.Message);
            }
        }

        /// <summary>
        /// Sends the robot switch command only when the visitor came from a landing page and the
        /// landing-page switch-to-robot option is on.
        /// </summary>
        void EnqueueRobotCommand(DataRow kehu)
        {
            try
            {
                if (IsLandPageVisitor(kehu) && LandPageManage.isUseLPChangeToRobot)
                {
                    HttpRequestPM task = new HttpRequestPM();
                    task.otherdata = Convert.ToString(kehu[(string)LookupById(16372)]);
                    task.cmd = (string)LookupById(1078866);
                    task.sid = Convert.ToString(kehu[(string)LookupById(16096)]);

                    if (!TaskList.Contains(task))
                    {
                        TaskList.Add(task);
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1106580) + ex.Message);
            }
        }

        /// <summary>
        /// Queues a request only for rows whose kind column equals the fixed value, whose sid is
        /// non-empty and whose numeric flag column is 0. Convert.ToInt32 throws on DBNull, which
        /// lands in the catch.
        /// </summary>
        void EnqueueUserRequest(DataRow kehu, string msg)
        {
            try
            {
                if (kehu != null && Convert.ToString(kehu[(string)LookupById(17776)]) == (string)LookupById(10860))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(kehu[(string)LookupById(16096)]))
                        && Convert.ToInt32(kehu[(string)LookupById(17752)]) == 0)
                    {
                        // The message must equal one of four fixed strings exactly. Any other text
                        // queues nothing.
                        bool foundMatch1 = false;
                        if (msg == (string)LookupById(1081134))
                        {
                            foundMatch1 = true;
                        }
                        else if (msg == (string)LookupById(1081176))
                        {
                            foundMatch1 = true;
                        }
                        else if (msg == (string)LookupById(1091278))
                        {
                            foundMatch1 = true;
                        }
                        else if (msg == (string)LookupById(1097262))
                        {
                            foundMatch1 = true;
                        }

                        if (foundMatch1)
                        {
                            HttpRequestPM task = new HttpRequestPM();

                            task.cmd = (string)LookupById(1091186);
                            task.sid = Convert.ToString(kehu[(string)LookupById(16096)]);
                            task.otherdata = Convert.ToString(kehu[(string)LookupById(16096)]) + '\u001A' + Convert.ToString(kehu[(string)LookupById(16372)]) + '\u001A' + Convert.ToString(kehu[(string)LookupById(16556)]) + '\u001A' + msg;

                            if (!TaskList.Contains(task))
                            {
                                TaskList.Add(task);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1106680) + ex.Message);
            }
        }

        /// <summary>
        /// Marks the visitor as robot-handled. A row already flagged, or a visitor the hosted robot
        /// does not support, queues nothing.
        /// </summary>
        void ApplyRobotStatusUpdate(DataRow kehu, string msg, string msgkind)
        {
            try
            {
                if (kehu != null && !Convert.ToBoolean(kehu[(string)LookupById(18618)]))
                {
                    if (!IsTuoGuanRobotSupported(PublicData.tuoGuanRobotManage, kehu))
                    {
                        return;
                    }

                    HttpRequestPM task = new HttpRequestPM();
                    task.cmd = (string)LookupById(1091340);
                    task.sid = Convert.ToString(kehu[(string)LookupById(16096)]);
                    task.cid = Convert.ToString(kehu[(string)LookupById(16372)]);
                    task.otherdata = msg;
                    // An empty msgkind is what distinguishes this request from the one
                    // DispatchRobotEvent sends with the same cmd.
                    task.msgkind = string.Empty;

                    if (!TaskList.Contains(task))
                    {
                        TaskList.Add(task);
                    }

                    // The flag is re-checked so the row is only written once. AcceptChanges
                    // commits the edit so the row does not stay in a modified state, and
                    // DoChatNode then redraws the visitor's chat node from the new values.
                    if (!Convert.ToBoolean(kehu[(string)LookupById(18618)]))
                    {
                        kehu[(string)LookupById(18618)] = true;
                        kehu[(string)LookupById(18650)] = false;
                        kehu.AcceptChanges();
                        DoChatNode(kehu);
                    }

                    // Resets one property in the hosted-robot script cache entry keyed by sid.
                    // Only this method does so; DispatchRobotEvent leaves the cache untouched.
                    Dictionary<string, Object> dicUpdate = new Dictionary<string, Object>();
                    dicUpdate.Add((string)LookupById(1106752), false);
                    TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(task.sid, dicUpdate);
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1106798) + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ApplyRobotStatusUpdate, but it sends a non-empty msgkind and does not touch
        /// the script cache.
        /// </summary>
        void DispatchRobotEvent(DataRow kehu, string msg, string msgkind)
        {
            try
            {
                if (kehu != null && !Convert.ToBoolean(kehu[(string)LookupById(18618)]))
                {
                    if (!IsTuoGuanRobotSupported(PublicData.tuoGuanRobotManage, kehu))
                    {
                        return;
                    }

                    HttpRequestPM task = new HttpRequestPM();
                    task.cmd = (string)LookupById(1091340);
                    task.sid = Convert.ToString(kehu[(string)LookupById(16096)]);
                    task.cid = Convert.ToString(kehu[(string)LookupById(16372)]);
                    task.otherdata = msg;
                    task.msgkind = (string)LookupById(10860);

                    if (!TaskList.Contains(task))
                    {
                        TaskList.Add(task);
                    }

                    if (!Convert.ToBoolean(kehu[(string)LookupById(18618)]))
                    {
                        kehu[(string)LookupById(18618)] = true;
                        kehu[(string)LookupById(18650)] = false;
                        kehu.AcceptChanges();
                        DoChatNode(kehu);
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1106908) + ex.Message);
            }
        }
    }
}

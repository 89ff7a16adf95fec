/*
 * Builds the display text for one message entry by appending pieces chosen by messageType to a
 * base text, taking that text from values[6] when the array has a seventh element. For entries
 * from the current login (or with no operator name), it appends an elapsed-time suffix worked out
 * from values[3]. When a type 7 entry exceeds the transfer timeout, it queues a request in
 * TaskList, using pendingLog to skip sessions it has already recorded. For awake-type entries it
 * looks up the chat row and appends a formatted revisit or expiration time.
 */
using System;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Collections;
using Newtonsoft.Json;
using SolteTro.LR.DS;
using System.Web.Services;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SolteTro.LR;

namespace SolteTro.LR
{
    [ComVisible(true)]
    public partial class MainFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Windows message number for WM_COPYDATA, which passes a block of data to another window.
        /// </summary>
        public const int WM_COPYDATA = 0x4a;
        /// <summary>
        /// Accumulates session ids, each followed by the same looked-up suffix; it is searched
        /// before queueing so a session already recorded is not queued again.
        /// </summary>
        private string pendingLog;
        /// <summary>
        /// Holds HttpRequestPM entries queued by this method; ArrayListContains is checked first so
        /// an equal request is not added twice.
        /// </summary>
        public System.Collections.ArrayList TaskList = new System.Collections.ArrayList();

        /// <summary>
        /// If any step throws, the empty catch returns the text built up to that point instead of
        /// failing.
        /// </summary>
        private string BuildRequestMessage(object[] values, int messageType, string message, string operatorName, string sessionId, string chatSessionId)
        {
            try
            {
                if (values != null && values.Length > 6)
                {
                    message = (string)CheckStringValue(values[6]);
                }
                char separator = ' ';

                // Types 5, 6 and 8 wrap values[0] and values[1] between three looked-up fragments,
                // but only when both are non-null.
                if ((messageType == 5 || messageType == 6 || messageType == 8) && values[0] != null && values[1] != null)
                {
                    message = (string)ConcatObjects(new object[] { message, separator, LookupById(54676), values[0], LookupById(37784), values[1], LookupById(11560) });
                }
                else if (messageType == 0)
                {
                    // Type 0 appends a provider template in which a looked-up placeholder is
                    // replaced by values[2].
                    message = (string)ConcatText(message, separator, ReplaceText(GetProviderValueSeven(), LookupById(36730), CheckStringValue(values[2])));
                }

                // An empty operator name is treated like the current login, so both get the
                // elapsed-time suffix.
                bool isOwnOrEmpty = StringEquals(operatorName, "") || StringEquals(operatorName, GetLoginName(GetSettingsDefault()));
                // The time suffix applies only to types 1 to 9 and only when values[3] holds a
                // DateTime.
                if (isOwnOrEmpty && messageType != 0 && messageType < 10 && values[3].GetType() == typeof(DateTime))
                {
                    TimeSpan elapsed = GetTimeDifference(GetCurrentTime(), (DateTime)values[3]);

                    // Queueing needs all of these: a session id, type 7, the operator being the
                    // current login, and a positive transfer timeout that the elapsed seconds
                    // exceed.
                    if (sessionId != null && messageType == 7
                        && StringEquals(operatorName, GetLoginName(GetSettingsDefault()))
                        && elapsed.Seconds > GetTransferTimeout(GetSettingsDefault())
                        && GetTransferTimeout(GetSettingsDefault()) > 0)
                    {
                        bool alreadyLogged = !string.IsNullOrEmpty(pendingLog)
                            && FindTextIndex(pendingLog, ConcatStrings(sessionId, LookupById(102704))) != -1;
                        if (!alreadyLogged)
                        {
                            // Recording the session before queueing means the next call for the
                            // same session finds it in pendingLog and skips it.
                            pendingLog = (string)ConcatThreeStrings(pendingLog, sessionId, LookupById(102704));
                            HttpRequestPM request = default(HttpRequestPM);
                            request.cmd = (string)LookupById(1018860);
                            request.sid = sessionId;
                            if (!ArrayListContains(TaskList, request))
                            {
                                AddToArrayList(TaskList, request);
                            }
                        }
                    }

                    // Only the largest non-zero unit is shown. For example, 2 h 5 m yields "2"
                    // with the hours label, and 0 h 3 m 20 s yields "3" with the minutes label.
                    if (elapsed.Hours > 0)
                    {
                        message = (string)ConcatObjects(new object[] { message, separator, GetProviderValueOne(), elapsed.Hours.ToString(), GetProviderValueTwo() });
                    }
                    else if (elapsed.Minutes > 0)
                    {
                        message = (string)ConcatObjects(new object[] { message, separator, GetProviderValueOne(), elapsed.Minutes.ToString(), GetProviderValueThree() });
                    }
                    else if (elapsed.Seconds > 0)
                    {
                        message = (string)ConcatObjects(new object[] { message, separator, GetProviderValueOne(), elapsed.Seconds.ToString(), GetProviderValueFour() });
                    }
                }

                bool isAwakeType = messageType == 10 || messageType == 11 || messageType == 12
                    || messageType == 13 || messageType == 16 || messageType == 17;
                // Awake types are 10 to 13, 16 and 17; they also need a chat session id to find
                // the row.
                if (isAwakeType && !string.IsNullOrEmpty(chatSessionId))
                {
                    OperatorDS.ChattbRow chat = (OperatorDS.ChattbRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), chatSessionId);
                    if (IsXstAwake(chat))
                    {
                        DateTime revisitTime = CheckDateTime(GetRowValue(chat, LookupById(17590)));
                        // The revisit time is the stored time plus XstReVisitIntervalTime minutes,
                        // so 10:00 plus 30 gives 10:30.
                        revisitTime = revisitTime.AddMinutes((double)XstManager.XstReVisitIntervalTime);
                        message = (string)ConcatStrings(message, FormatString(GetProviderValueFive(), revisitTime.ToString((string)LookupById(36844))));
                    }
                    else if (IsByteDanceAwake(chat))
                    {
                        // The row stores JSON info, and an expiration is appended only when that
                        // info parses and has a non-empty cid.
                        string infoJson = (string)CheckStringValue(GetRowValue(chat, LookupById(17684)));
                        if (!string.IsNullOrEmpty(infoJson))
                        {
                            ModByteDanceTGInfo info = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(infoJson);
                            if (info != null && !string.IsNullOrEmpty((string)GetByteDanceCid(info)))
                            {
                                DateTime expiration = GetAwakeExpiration(info);
                                message = (string)ConcatStrings(message, FormatString(GetProviderValueFive(), expiration.ToString((string)LookupById(36844))));
                            }
                        }
                    }
                }
            }
            catch { }

            return message;
        }
    }
}

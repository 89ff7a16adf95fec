/*
 * Gathers one conversation's chat messages, archive record, audio trail entries and customs data,
 * and pushes each to the "rightFrame" page as JavaScript calls. getChatData reads the session and
 * conversation ids from the browser arguments. It loads chat and archive data on background tasks
 * and builds a JSON array from the local trail table when the required columns exist. It then runs
 * customs, audio, chart and trails in that order. The noDataText message set while building the
 * trail rows is passed to both customs and trails, so the trail step must finish before those two
 * calls.
 */
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using IxreDor.BusinessLogic;
using IxreDor.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using IxreDor.Model.Jsons;
using TalleRel.Model.Jsons.MakeRightHtml;
using IxreDor.Common;
using Newtonsoft.Json.Linq;
using System.IO;
using TalleRel.Model.Jsons.AsycArchiveData;
using System.Data.SQLite;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {
        /// <summary>
        /// Because the method is async void, the browser handler returns at the first await and the
        /// rest runs as a continuation, so callers cannot wait for it or catch its exceptions.
        /// Nothing is returned through callBackFun; all results reach the page through
        /// ExecuteJavaScript.
        /// </summary>
        public async void getChatData(CfrV8HandlerExecuteEventArgs e, JSObject callBackFun)
        {
            string sid = string.Empty;
            string cid = string.Empty;
            string sendJson = String.Empty;
            string agentMe = String.Empty;
            // Reading indices 0 to 4 needs at least five arguments once the first one is
            // non-empty. If the first argument is missing or empty, sid and cid stay empty strings
            // and both queries below still run with them.
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                string ag = e.Arguments[0].ToString();
                string ver = e.Arguments[1].ToString();
                sid = e.Arguments[2].ToString().Trim();
                cid = e.Arguments[3].ToString().Trim();
                sendJson = e.Arguments[4].ToString().Trim();
                ag = null;
                ver = null;
            }
            // Each query runs on its own task, and the second starts only after the first is
            // awaited, so the two lookups run one after the other, not in parallel.
            List<MakeChatHtmlModel> chatData = await Task.Factory.StartNew<List<MakeChatHtmlModel>>(() =>
            {
                return ChatData.GetChatBySIDAndCID(sid, cid);
            });
            ArchiveModel archData = await Task.Factory.StartNew<ArchiveModel>(() =>
            {
                return ChatData.GetArchiveBySIDAndCID(sid, cid);
            });
            // This is the default message for when the audio records have been deleted. It is kept
            // if the trail block below is skipped or returns no rows.
            string noDataText = "音频信息记录已被删除";
            JArray jArr = new JArray();
            // Trail rows are built only when the file at isReadSwtTrackPath does not exist.
            // Otherwise jArr stays empty and the default message is sent.
            if(!File.Exists(PublicClass.isReadSwtTrackPath))
            {
                bool isHaveTrails = UpdateLocalTempDBStructure.GetSwtDataColumn(new string[] { "localTempSwtUserPath" }, new string[] { "USER_AUDIO_FILE_PATH", "USER_AUDIO_FILE_NAME", "USER_AUDIO_FILE_NAME" });
                bool isHaveTrailsOther = false;
                if(isHaveTrails)
                {
                    isHaveTrailsOther = UpdateLocalTempDBStructure.GetSwtDataColumn(new string[] { "localTempSwtUserPath" }, new string[] { "USER_OTHER_INFO" });
                }
                // Both column checks must pass. The second check runs only when the first
                // succeeds, so using the non-short-circuit & here gives the same result as &&.
                if(isHaveTrails & isHaveTrailsOther)
                {
                    try
                    {
                        DataTable chatLog = (DataTable)GetChatBLL.GetSwtTrailsData(cid);
                        // Any exception in this block, including a Substring call on a value with
                        // no comma, goes to the catch below. That ends the loop, but rows already
                        // added to jArr are kept and still sent.
                        if(chatLog.Rows.Count>0 && chatLog!=null)
                        {
                            DataTable chatSysLog =(DataTable)GetChatBLL.GetTalkData(cid);
                            int i = 0;

                            //拿到音频内容
                            foreach (DataRow dr in chatLog.Rows)
                            {
                                // i counts up together with the foreach, so nDr is the same row as
                                // dr. It is kept by index so the next row (i + 1) can be read in
                                // the system-log search.
                                DataRow nDr = (DataRow)chatLog.Rows[i];
                                string recordObj = dr["param"].ToString();/////字符参数
                                string recordTxt = String.Empty;////记录文本
                                string recordStr = String.Empty;
                                string recordEndStr = String.Empty;
                                string reocrdSimpleStr = String.Empty;
                                string recordDetailStr = String.Empty;
                                // A param of exactly "cust_rec" skips parsing. A param that starts
                                // with "cust_rec" loses those 8 characters; any other param loses
                                // its first 7 characters. For example, "cust_rec,a,&b" gives
                                // recordStr ",a,&b".
                                if (recordObj != "cust_rec")
                                {
                                    if (recordObj.IndexOf("cust_rec") == 0)
                                    {
                                        recordStr = recordObj.Substring(8, recordObj.Length - 8);
                                    }
                                    else
                                    {
                                        recordStr = recordObj.Substring(7, recordObj.Length - 7);
                                    }
                                    string recordSubStr = recordStr;
                                    recordTxt = dr["other_info"].ToString();
                                    string recordEndSubStr = "";
                                    if (recordTxt.Length > 0)
                                    {
                                        if (recordTxt.IndexOf("cust_rec") == 0)
                                        {
                                            recordEndStr = recordTxt.Substring(8, recordTxt.Length - 8);
                                        }
                                        else
                                        {
                                            recordEndStr = recordTxt.Substring(7, recordTxt.Length - 7);
                                        }
                                        // Everything from the first comma of the stripped
                                        // other_info value to its end is kept. With no comma,
                                        // IndexOf returns -1 and Substring throws.
                                        recordEndSubStr = recordEndStr.Substring(recordEndStr.IndexOf(","), recordEndStr.Length - recordEndStr.IndexOf(","));
                                    }
                                    else
                                    {
                                        recordSubStr = recordStr.Substring(recordStr.IndexOf(","), recordStr.Length - recordStr.IndexOf(","));
                                    }
                                    if (recordSubStr.IndexOf(",&") >= 0)
                                    {
                                        // The second Substring argument is a length, set to the
                                        // index of ",&". With the comma at index 0 this cuts just
                                        // before ",&": ",a,&b" becomes ",a".
                                        reocrdSimpleStr = recordSubStr.Substring(recordSubStr.IndexOf(","), recordSubStr.IndexOf(",&"));
                                    }
                                    else
                                    {
                                        reocrdSimpleStr = recordSubStr.Substring(recordSubStr.IndexOf(","), recordSubStr.Length - recordSubStr.IndexOf(","));
                                    }
                                    if (recordEndSubStr.IndexOf(",&") >= 0)
                                    {
                                        recordDetailStr = recordEndSubStr.Substring(recordEndSubStr.IndexOf(","), recordEndSubStr.IndexOf(",&"));
                                    }
                                    else
                                    {
                                        if (recordEndSubStr != "")
                                        {
                                            recordDetailStr = recordEndSubStr.Substring(recordEndSubStr.IndexOf(","), recordEndSubStr.Length - recordEndSubStr.IndexOf(","));
                                        }
                                    }
                                    // A detail string taken from a comma onward is replaced by the
                                    // whole stripped other_info value minus its ",&" tail. For
                                    // example, "x,y,&z" has the tail ",&z" removed, giving "x,y".
                                    // Replace removes every occurrence of that tail, not only the
                                    // last one.
                                    if (recordDetailStr.StartsWith(","))
                                    {
                                        recordDetailStr = recordEndStr;
                                        if (recordEndStr.IndexOf(",&") >= 0)
                                        {
                                            string endStr = recordEndStr.Substring(recordEndStr.IndexOf(",&"), recordEndStr.Length - recordEndStr.IndexOf(",&"));
                                            recordDetailStr = recordEndStr.Replace(endStr, "");
                                            endStr = null;
                                        }
                                    }
                                    recordSubStr = null;
                                    recordEndSubStr = null;
                                }
                                else
                                {
                                    recordTxt = "cust_rec";
                                    recordDetailStr = "cust_rec";
                                }
                                JObject jo = new JObject();
                                // param is empty when other_info was empty; otherwise it holds the
                                // parsed detail, or "cust_rec" for the special case.
                                jo["param"] = (recordTxt.Length == 0 ? "" : recordDetailStr);
                                if (recordObj != "cust_rec")
                                {
                                    // When other_info is present, this takes the part of recordStr
                                    // from its first comma up to ",&". For example, ",a,&b" gives
                                    // ",a". A recordStr with no ",&" produces a negative length,
                                    // and Substring throws.
                                    jo["other_info"] = (recordTxt.Length > 0 ? recordStr.Substring(recordStr.IndexOf(","), recordStr.IndexOf(",&") - recordStr.IndexOf(",")) : reocrdSimpleStr);
                                }
                                else
                                {
                                    jo["other_info"] = "";
                                }
                                jo["rc"] = recordTxt;
                                jo["fp"] = recordObj;
                                string agent_type = "";
                                string uid = dr["USER_ID"].ToString();
                                // A user id containing "custom" gets the customer badge. Any other
                                // non-empty id is shown as "agent" if it contains "rs", with
                                // recordTxt as the hover title. Both values are HTML-encoded,
                                // which keeps quotes in the data from breaking the markup. An
                                // empty id leaves USER_ID blank.
                                if (uid.Contains("custom"))
                                {
                                    agent_type = "<span class='fa fa-user-circle text-warning'>客户</span>";
                                }
                                else if (uid.Length > 0)
                                {
                                    if (uid.Contains("rs"))
                                    {
                                        uid = "agent";
                                    }
                                    agent_type = "<span class='fa fa-user-circle' title='" + System.Web.HttpUtility.HtmlAttributeEncode(recordTxt) + "' style='cursor:pointer;'></span>  <span>" + System.Web.HttpUtility.HtmlEncode(uid) + "</span>";
                                }
                                jo["USER_ID"] = agent_type;
                                jo["CREATED_DATE"] = (dr["CREATED_DATE"].ToString().ToDateTimeFromString()).ToString("yyyy-MM-dd HH:mm:ss");
                                string chatSysData = String.Empty;
                                // This finds the first system-log time that falls in the range
                                // from this row's time (inclusive) to the next row's time
                                // (exclusive). For example, with rows at 10:00 and 10:05 and a log
                                // entry at 10:02, the result is "... 10:02:00". The last row has
                                // no next row, so its value stays empty.
                                foreach (DataRow drs in chatSysLog.Rows)
                                {
                                    if (i + 1 == chatLog.Rows.Count)
                                    {
                                        break;
                                    }
                                    DataRow nextDr = (DataRow)chatLog.Rows[i + 1];
                                    if (nDr["CREATED_DATE"].ToString().ToDateTimeFromString() <= drs["cust_system_param"].ToString().ToDateTimeFromString() && nextDr["CREATED_DATE"].ToString().ToDateTimeFromString() > drs["cust_system_param"].ToString().ToDateTimeFromString())
                                    {
                                        chatSysData = (drs["cust_system_param"].ToString().ToDateTimeFromString()).ToString("yyyy-MM-dd HH:mm:ss");//这里是获取当前音频记录生成时间
                                        break;
                                    }
                                    nextDr = null;
                                }

                                jo["cust_system_param"] = chatSysData;
                                jArr.Add(jo);
                                // Adding any row clears the message, so the page gets an empty
                                // text whenever trail data exists.
                                noDataText = "";
                                i++;
                                nDr = null;
                                recordObj = null;
                                recordTxt = null;
                                recordStr = null;
                                recordEndStr = null;
                                reocrdSimpleStr = null;
                                recordDetailStr = null;
                            }
                        }
                        else
                        {
                            noDataText = "音频信息记录已被删除";
                        }
                    }
                    catch (Exception ex)
                    {
                        PublicClass.WriteLogHandle("chatLog.ex", ex);
                    }

                }
                else
                {
                    // This message, for when there are no voice communication records yet, is used
                    // when the trail table lacks the audio or other-info columns.
                    noDataText = "暂无语音通信记录";
                }
            }
           
            bool isRecorded = false;
            if (archData.TalkRecordingPath != null)
            {
                if(archData.TalkRecordingUrl.ToUpper().Contains("") || archData.TalkRecordingUrl.ToUpper().Contains(""))
                {
                    // isRecorded becomes true only when the extension string contains none of
                    // ".MP3", ".WAV" or ".OGG". The check is case-sensitive, because only the URL
                    // was upper-cased.
                    if(!archData.TalkRecordingExt.Contains(".MP3") && !archData.TalkRecordingExt.Contains(".WAV") && !archData.TalkRecordingExt.Contains(".OGG"))
                    {
                        isRecorded = true;
                    }
                }
            }
            try
            {
                // The message is placed inside a single-quoted JavaScript literal without
                // escaping. A failure here is only logged, so the audio, chart and trails calls
                // still run.
                var myblmo = GetChatBLL.SearchCustomsMassDetail(cid);
                pForm.Chromium.Browser.GetFrame("rightFrame").ExecuteJavaScript("customs(" + Tools.ConvertObjectToJSON(myblmo) + ",'" + noDataText + "')");
                myblmo = null;
            }
            catch (Exception eex)
            {
                PublicClass.WriteLogHandle("chatLog.ex", eex);
            }
            // The bool is sent as the text "True" or "False" inside quotes, so the page receives a
            // string, not a boolean.
            pForm.Chromium.Browser.GetFrame("rightFrame").ExecuteJavaScript("audio(" + Tools.ConvertObjectToJSON(archData) + ",'" + isRecorded.ToString() + "')");
            string chatRecord = MakeRightHtml.MakeChatHtml(chatData);
            // The chat HTML is passed through the JSON converter so that it reaches chart() as a
            // quoted JavaScript string.
            pForm.Chromium.Browser.GetFrame("rightFrame").ExecuteJavaScript("chart(" + Tools.ConvertObjectToJSON(chatRecord) + ")");
            // JArray.ToString() writes a JSON array literal straight into the call, which is "[]"
            // when no trail rows were built.
            pForm.Chromium.Browser.GetFrame("rightFrame").ExecuteJavaScript("trails(" + (jArr)?.ToString() + ",'" + noDataText + "')");
        }
    }
}

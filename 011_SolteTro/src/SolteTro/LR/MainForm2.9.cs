using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WeiXin.Common;
using WeiXin.Models;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendButton_Click(object sender, EventArgs e)
        {
            string content = null;
            DataRow sessionRow = null;
            string userKey = null;
            string preview = null;
            HttpRequestPM request = default(HttpRequestPM);
            int sessionType = 0;
            MainForm2.NSendData sendData = default(MainForm2.NSendData);
            string accountName = null;
            string messageText = null;
            ReceiveSendTextMessage message = null;
            ReceiveSendTextMessage reply = null;
            try
            {
                // Nothing is sent unless a chat session is selected; currentsessionid identifies
                // the session the request is addressed to.
                if (PublicData.getInstance().currentsessionid == null)
                {
                    return;
                }
                content = (string)MainForm2.z5QkSwTRdZ61YxSUPEry(this.EaI6igb6gqK);
                if (content == null)
                {
                    content = "";
                }
                content = Regex.Replace(content, (string)MainForm2.pHaYxoToIcMst3wBbSa3(13030), (string)MainForm2.pHaYxoToIcMst3wBbSa3(240622), RegexOptions.IgnoreCase);
                // An empty input is rejected only when the content also lacks the looked-up
                // marker, so content holding that marker still goes on even with no plain text.
                if (string.IsNullOrEmpty(MainForm2.SD8ukqTRtIiAyNnwdfTf(this.EaI6igb6gqK)) && content.IndexOf((string)MainForm2.pHaYxoToIcMst3wBbSa3(130524)) == -1)
                {
                    this.notifyIcon1.ShowBalloonTip(MainForm2.TLqVlmTRQHyXHHsNI2WV(MainForm2.NWfNapT2MHUtISWKd3aK()) * 1000, MainForm2.jmLkJATRI3Ephkg62Udn(), MainForm2.gds7RFTR6soRsoxHEhGR(), ToolTipIcon.Error);
                    return;
                }
                // The session row is looked up by the current session id; if the session is no
                // longer in the table, the send is dropped silently.
                sessionRow = (DataRow)MainForm2.Ij7LvQTl2HiK45Q7CV4v(MainForm2.X9Y4qiT2HdTy5dvSNAup(PublicData.getInstance().ods), PublicData.getInstance().currentsessionid);
                if (sessionRow == null)
                {
                    return;
                }
                if (!this.Vok6RRSvQsC(content))
                {
                    return;
                }
                // A non-empty value in this column sends the message through the chat-platform
                // branch below; an empty value uses the session-type branches instead.
                userKey = sessionRow[(string)MainForm2.pHaYxoToIcMst3wBbSa3(240550)].ToString();
                preview = (string)MainForm2.VAfOyjTR1juIEmYMHcaH(3, (object)MainForm2.IYdcw6T2AQ3FiNUPIDdA(), content, MainForm2.AAVL9cT2ITMb9VEK9uWh(MainForm2.NWfNapT2MHUtISWKd3aK()), null);
                // The first tab is selected before the preview is appended, so the operator sees
                // the sent text in the conversation view.
                if (this.o2i6i8ctMoS.SelectedIndex != 0)
                {
                    this.o2i6i8ctMoS.SelectedIndex = 0;
                }
                // The preview is appended to the existing transcript, before any request is
                // queued, so it shows even if a later check returns early.
                this.I6I63yD2bOo(string.Concat(this.y2h63YtbIkU(), preview));
                request = default(HttpRequestPM);
                request.sid = PublicData.getInstance().currentsessionid;
                if (!string.IsNullOrEmpty(userKey))
                {
                    // Chat-platform sends need this account value from the shared data; without it
                    // the operator is warned and nothing is queued.
                    if (string.IsNullOrEmpty(MainForm2.AdrQMJTRWTMVNnAJBvfN(PublicData.getInstance())))
                    {
                        this.notifyIcon1.ShowBalloonTip(MainForm2.TLqVlmTRQHyXHHsNI2WV(MainForm2.NWfNapT2MHUtISWKd3aK()) * 1000, MainForm2.jmLkJATRI3Ephkg62Udn(), MainForm2.jQ6UehTRUulptgpFibhB(), ToolTipIcon.Error);
                        return;
                    }
                    accountName = sessionRow[(string)MainForm2.pHaYxoToIcMst3wBbSa3(240088)].ToString();
                    // A non-zero setting sends the processed text as plain data with the fixed
                    // code 101; zero wraps it in a text-message XML document instead.
                    if (MainForm2.NdWj8kTRzBi7g7vibWQw(PublicData.getInstance()) != 0)
                    {
                        request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(240730);
                        content = (string)MainForm2.b47C9fT9wPuoKuAjXXCl(content);
                        content = (string)MainForm2.Wm4j4dT9sn5Gioa4uQRu(content);
                        request.otherdata = new object[] { userKey, accountName, 101, content };
                    }
                    else
                    {
                        request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(240716);
                        content = (string)MainForm2.b47C9fT9wPuoKuAjXXCl(content);
                        messageText = (string)MainForm2.Wm4j4dT9sn5Gioa4uQRu(content);
                        // The reply is filled field by field; both time-related setters receive
                        // the same value taken from one call, and the message type is fixed to
                        // text.
                        reply = new ReceiveSendTextMessage();
                        MainForm2.K3Ijh1T9hIZEY2oT7hRC(reply, accountName);
                        MainForm2.utwvPLT9LWiqnOrK2gpN(reply, MainForm2.AAVL9cT2ITMb9VEK9uWh(MainForm2.NWfNapT2MHUtISWKd3aK()));
                        MainForm2.ubQaD7T9b9JjddMY4Fdj(reply, MainForm2.AAVL9cT2ITMb9VEK9uWh(MainForm2.NWfNapT2MHUtISWKd3aK()));
                        MainForm2.BRYaOVT9TxssVTGusCj5(reply, messageText);
                        MainForm2.a4BFeiT9Jn7BleLIs7XI(reply, MsgType.text);
                        MainForm2.NfMVqnT9ua9dBnXTNuFG(reply, MainForm2.IYdcw6T2AQ3FiNUPIDdA());
                        message = reply;
                        // otherdata is a string array of user key and serialized XML here, an
                        // object array in the other branch, a plain string or NSendData elsewhere,
                        // so the worker must read it according to cmd.
                        request.otherdata = new string[] { userKey, (string)MainForm2.qwIW2dTv9bEhXWcL3fhc(EntityXmlExtend.ToXml<ReceiveSendTextMessage>(message)) };
                    }
                }
                else
                {
                    sessionType = MainForm2.Q8ED9JTlZWL1S1Wal4oV(sessionRow[(string)MainForm2.pHaYxoToIcMst3wBbSa3(239816)]);
                    // Types 0 and 2 pass through three checks in order and queue their request
                    // here, then clear the input and return early, skipping the shared queueing at
                    // the end.
                    if (sessionType == 0 || sessionType == 2)
                    {
                        if (!this.jBG6RlBa8tK())
                        {
                            return;
                        }
                        if (!this.Xmq6lNRaIt9())
                        {
                            return;
                        }
                        this.HEx6l74jS1E();
                        request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(240642);
                        // This check runs on the session id after the command is set; a false
                        // result leaves the request unqueued.
                        if (!this.fC06lZXYFnA(request.sid))
                        {
                            return;
                        }
                        request.otherdata = string.Concat(MainForm2.pHaYxoToIcMst3wBbSa3(240658), content);
                        this.pNe6l8WItJx(request.sid);
                        this.Qw36lTGo0J5(request.sid);
                        // Contains works by value equality on the HttpRequestPM struct, so an
                        // identical request already waiting is not queued twice.
                        if (!this.TaskList.Contains(request))
                        {
                            this.TaskList.Add(request);
                        }
                        MainForm2.bYIWWsTRmCNNU7nqqTOq(this.EaI6igb6gqK);
                        return;
                    }
                    if (sessionType == 3)
                    {
                        request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(240686);
                        request.otherdata = content;
                    }
                    else
                    {
                        sendData = default(MainForm2.NSendData);
                        // Only when at least one attached local picture is found does the request
                        // carry NSendData; otherwise content goes as text, and CollectImages may
                        // already have rewritten it.
                        if (this.CollectImages(ref sendData, ref content))
                        {
                            request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(240702);
                            request.otherdata = sendData;
                        }
                        else
                        {
                            request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(103666);
                            request.otherdata = content;
                        }
                    }
                }
                // Every branch that reaches here queues at most one request and then clears the
                // input.
                if (!this.TaskList.Contains(request))
                {
                    this.TaskList.Add(request);
                }
                MainForm2.bYIWWsTRmCNNU7nqqTOq(this.EaI6igb6gqK);
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the handler never throws back into the
                // UI event loop.
                MainForm2.jSBxcWT9fXY5BBLk8bw2(MainForm2.ey1XqtT9xLZ5daLEjgfG(ex));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueSessionInput(string sessionId, string name, string value)
        {
            HttpRequestPM request = default(HttpRequestPM);
            try
            {
                // All three values must be non-empty; otherwise no request is queued and nothing
                // is reported.
                if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value))
                {
                    return;
                }
                request = default(HttpRequestPM);
                request.sid = sessionId;
                request.cmd = (string)MainForm2.pHaYxoToIcMst3wBbSa3(240748);
                // otherdata is built as name, separator and value joined in a single string.
                request.otherdata = MainForm2.Edv2pfT261XbkSyeTBwJ(name, MainForm2.pHaYxoToIcMst3wBbSa3(26760), value);
                if (!this.TaskList.Contains(request))
                {
                    this.TaskList.Add(request);
                }
            }
            catch (Exception ex)
            {
                MainForm2.KJR7y8T2NHjbp5xriXoj(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CollectImages(ref MainForm2.NSendData data, ref string html)
        {
            string path = null;
            Hashtable images = new Hashtable();
            ArrayList sources = new ArrayList();
            // Group 1 of each match is the picture source; duplicate sources are collected once,
            // keeping first-seen order.
            Match match = Regex.Match(html, (string)MainForm2.pHaYxoToIcMst3wBbSa3(240764), RegexOptions.IgnoreCase);
            while (match.Success)
            {
                if (!sources.Contains(match.Groups[1].Value))
                {
                    sources.Add(match.Groups[1].Value);
                }
                match = match.NextMatch();
            }
            for (int i = 0; i < sources.Count; i++)
            {
                path = sources[i].ToString();
                // Leading copies of the looked-up prefix are removed one character at a time,
                // stopping while the path is still longer than one character.
                while (MainForm2.MUJKQcT9cj6D3Hc7RTGl(path, MainForm2.pHaYxoToIcMst3wBbSa3(30166)) && MainForm2.Co9RaMT9N77jM4r1iDSw(path) > 1)
                {
                    path = (string)MainForm2.uailAET9jVYLcLFB7SNE(path, 1);
                }
                FileInfo file = new FileInfo((string)MainForm2.xZQFscTl1RnTRWIqeJvb(path));
                bool isImage = file.Exists
                    && (string.Equals(file.Extension, (string)MainForm2.pHaYxoToIcMst3wBbSa3(172170), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(file.Extension, (string)MainForm2.pHaYxoToIcMst3wBbSa3(240790), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(file.Extension, (string)MainForm2.pHaYxoToIcMst3wBbSa3(172158), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(file.Extension, (string)MainForm2.pHaYxoToIcMst3wBbSa3(172182), StringComparison.OrdinalIgnoreCase));
                // Only existing files with one of four extensions count as pictures; any other
                // reference is removed from the html so no broken link is sent.
                if (isImage)
                {
                    MainForm2.EkAH2dT9os88ILj9m3Nf(images, MainForm2.X19KeFT9YTnmAuQCn2jf(MainForm2.pHaYxoToIcMst3wBbSa3(240804), sources[i]), MainForm2.EuTk1WT9KYPOxY656Wl7(file));
                }
                else
                {
                    html = Regex.Replace(html, string.Concat(MainForm2.pHaYxoToIcMst3wBbSa3(153350), path), "", RegexOptions.IgnoreCase);
                }
            }
            if (images.Count <= 0)
            {
                return false;
            }
            Hashtable smallPictures = new Hashtable();
            int index = 0;
            // Hashtable order is not defined, so which picture gets which index can change between
            // runs; each placeholder and its smallPictures key share the same index, which keeps
            // them paired.
            foreach (DictionaryEntry entry in images)
            {
                html = (string)MainForm2.XsBlZfT2YLYQPBi3THEV(html, entry.Key.ToString(), string.Concat(MainForm2.pHaYxoToIcMst3wBbSa3(240818), index, MainForm2.pHaYxoToIcMst3wBbSa3(240828)));
                MainForm2.EkAH2dT9os88ILj9m3Nf(smallPictures, string.Concat(MainForm2.pHaYxoToIcMst3wBbSa3(240836), index.ToString()), entry.Value);
                index++;
            }
            if (smallPictures.Count <= 0)
            {
                return false;
            }
            // data is changed only on success; on false the caller falls back to text, though html
            // may already have lost its broken references.
            data.smailpic = smallPictures;
            data.html = html;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ForwardToSecondButton(object sender, EventArgs e)
        {
            MainForm2.dCeCCZT92ZsrMMY5mwJC(this.Lwy63RTCRNN);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InputArea_Enter(object sender, EventArgs e)
        {
            // Entering the input area records the selected session as the one being typed into;
            // leaving clears it.
            PublicData.getInstance().currentinputid = PublicData.getInstance().currentsessionid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InputArea_Leave(object sender, EventArgs e)
        {
		    if (PublicData.getInstance().currentinputid != null)  {
			    PublicData.getInstance().currentinputid=null;
		    }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ForwardToFirstButton(object sender, EventArgs e)
        {
            MainForm2.dCeCCZT92ZsrMMY5mwJC(this.jvu63lGchiY);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunDefaultAction(object sender, EventArgs e)
        {
            this.Y9b6OO8B9W6();
        }

    }
}

/*
 * Sends or fetches contact details over HTTP on a BackgroundWorker thread. It picks one of eight
 * request patterns by looking up StatusMessage in a lookup table that is built on first use. Cases
 * 2 to 7 post to paths made from resource strings and form fields, then post to the server URL
 * with the form tag, site id and StatusMessage; case 0 opens a stream reader instead, and case 1
 * uploads multipart data before its own server post. After sending, the method checks for
 * cancellation and http.Error, then reads a status key from the response. From that status it sets
 * DoWorkEventArgs.Result to an error message, a MemoryStream, a status string or a two-element
 * array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetContactFrm : Form
    {
        /// <summary>
        /// DoWork handler. Sender a is cast with as, so the later CancellationPending check needs
        /// it to really be a BackgroundWorker. b.Argument must be a string array with at least two
        /// elements for case 1 and for the reply branch that returns para[1].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubmitContactInBackground(object a, DoWorkEventArgs b)
        {
            // Declared outside the try so the finally block can close it. Only case 0 assigns it.
            StreamReader read = null;
            try
            {
                // A new handler is made for each run. Stream responses are turned on so that case
                // 0 can get a reader. The first post, which sends the user object, goes out before
                // any cancellation check.
                Zoos_Http.HttpHandler http = new Zoos_Http.HttpHandler();
                http.TimeOut(2);
                http.UseStreamResponse(true);
                http.SendPost(GetResourceString(36762), PublicData.Instance.user);
                string[] para = (string[])b.Argument;
                BackgroundWorker backgroundWorker = a as BackgroundWorker;
                // Cancellation is checked after the first post but before the main request, so a
                // cancelled run still sends that first post.
                if (backgroundWorker.CancellationPending)
                {
                    b.Cancel = true;
                    return;
                }
                // text holds StatusMessage for the lookup and is later reused for the reply
                // status.
                string text = StatusMessage;
                int num;
                // A null StatusMessage sends no further requests, so the reply status below comes
                // from the first post alone.
                if (text != null)
                {
                    // The table is built once and cached in LookupTables. Dictionary.Add throws on
                    // duplicate keys, so the eight resource strings must all differ.
                    if (LookupTables.NameIdTable064 == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                        dictionary.Add(GetResourceString(36770), 0);
                        dictionary.Add(GetResourceString(58570), 1);
                        dictionary.Add(GetResourceString(662676), 2);
                        dictionary.Add(GetResourceString(662702), 3);
                        dictionary.Add(GetResourceString(662726), 4);
                        dictionary.Add(GetResourceString(662752), 5);
                        dictionary.Add(GetResourceString(662776), 6);
                        dictionary.Add(GetResourceString(662816), 7);
                        LookupTables.NameIdTable064 = dictionary;
                    }
                    // A StatusMessage not in the table also sends nothing more and falls through
                    // to the checks on the response.
                    if (LookupTables.NameIdTable064.TryGetValue(text, out num))
                    {
                        switch (num)
                        {
                            case 0:
                                // Case 0 opens a stream reader on the server. That stream is read
                                // only in the success branch below, when StatusMessage equals the
                                // key that maps to 0.
                                read = http.GetStreamReader(PublicData.Instance.serverurl + GetResourceString(660868) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                            case 1:
                                // Case 1 uploads para[0] as multipart data. If the upload fails,
                                // the method returns the error at once, before the later
                                // cancellation check. The tick count makes each follow-up URL
                                // differ from call to call, and para[1] is added to it.
                                if (!http.SendMPData(GetResourceString(58586), para[0]))
                                {
                                    b.Result = http.ErrorMsg;
                                    return;
                                }
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58600) + FormObj.fmObj.tag + GetResourceString(58634) + DateTime.Now.Ticks.ToString() + GetResourceString(58656) + PublicData.siteid + GetResourceString(58676) + para[1]);
                                break;
                            case 2:
                                // Case 2 sends six posts with empty bodies, keyed by a prefix plus
                                // NameText. The same six keys are read back from ResponseData in
                                // the success branch, so the prefixes here and there must stay
                                // matched.
                                http.SendPost(GetResourceString(258436) + NameText, "");
                                http.SendPost(GetResourceString(662854) + NameText, "");
                                http.SendPost(GetResourceString(662882) + NameText, "");
                                http.SendPost(GetResourceString(662912) + NameText, "");
                                http.SendPost(GetResourceString(662940) + NameText, "");
                                http.SendPost(GetResourceString(662976) + NameText, "");
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58700) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                            case 3:
                                // Case 3 works like case 2 but builds seven keys from DisplayName,
                                // a middle string and NameText. The seventh key carries NotesText
                                // when it is read back.
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(662998) + NameText, "");
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663022) + NameText, "");
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663034) + NameText, "");
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663054) + NameText, "");
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663070) + NameText, "");
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663094) + NameText, "");
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663104) + NameText, "");
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58700) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                            case 4:
                                // Cases 4 to 7 call SaveFields first and then post field values as
                                // bodies. Case 4 uses the six prefixes of case 2, with
                                // CurrentValue in place of NameText.
                                SaveFields();
                                http.SendPost(GetResourceString(258436) + CurrentValue, EmailAddress);
                                http.SendPost(GetResourceString(662854) + CurrentValue, CompanyName);
                                http.SendPost(GetResourceString(662882) + CurrentValue, TitleText);
                                http.SendPost(GetResourceString(662912) + CurrentValue, AddressLine);
                                http.SendPost(GetResourceString(662940) + CurrentValue, zNOcv1STJRE);
                                http.SendPost(GetResourceString(662976) + CurrentValue, FaxNumber);
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58700) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                            case 5:
                                SaveFields();
                                // Case 5 follows the seven-key pattern of case 3, with
                                // OriginalName and CurrentValue as the key parts.
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(662998) + CurrentValue, EmailAddress);
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(663022) + CurrentValue, CompanyName);
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(663034) + CurrentValue, TitleText);
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(663054) + CurrentValue, AddressLine);
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(663070) + CurrentValue, zNOcv1STJRE);
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(663094) + CurrentValue, FaxNumber);
                                http.SendPost(GetResourceString(181012) + OriginalName + GetResourceString(663104) + CurrentValue, NotesText);
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58700) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                            case 6:
                                SaveFields();
                                // Case 6 uses the same keys as case 2, but posts the field values
                                // instead of empty bodies.
                                http.SendPost(GetResourceString(258436) + NameText, EmailAddress);
                                http.SendPost(GetResourceString(662854) + NameText, CompanyName);
                                http.SendPost(GetResourceString(662882) + NameText, TitleText);
                                http.SendPost(GetResourceString(662912) + NameText, AddressLine);
                                http.SendPost(GetResourceString(662940) + NameText, zNOcv1STJRE);
                                http.SendPost(GetResourceString(662976) + NameText, FaxNumber);
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58700) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                            case 7:
                                SaveFields();
                                // Case 7 uses the same keys as case 3 and posts all seven fields,
                                // NotesText included.
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(662998) + NameText, EmailAddress);
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663022) + NameText, CompanyName);
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663034) + NameText, TitleText);
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663054) + NameText, AddressLine);
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663070) + NameText, zNOcv1STJRE);
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663094) + NameText, FaxNumber);
                                http.SendPost(GetResourceString(181012) + DisplayName + GetResourceString(663104) + NameText, NotesText);
                                http.SendPost(PublicData.Instance.serverurl + GetResourceString(58700) + FormObj.fmObj.tag + GetResourceString(58742) + PublicData.siteid + GetResourceString(58760) + StatusMessage);
                                break;
                        }
                    }
                }
                // Checked a second time so that a cancel during the requests wins over any result.
                if (backgroundWorker.CancellationPending)
                {
                    b.Cancel = true;
                    return;
                }
                // If the handler reports an error, its message becomes the result, and the reply
                // status is never read.
                if (http.Error)
                {
                    b.Result = http.ErrorMsg;
                    return;
                }
                // The status comes from one response key. A missing key gives a null result.
                string reply = http.ResponseData[GetResourceString(14742)];
                text = reply;
                if (text == null)
                {
                    b.Result = reply;
                }
                else if (text == GetResourceString(58774))
                {
                    // Only the case 0 status returns a stream. If the stream is empty, the code
                    // falls through to the plain success string. A stream that is not a
                    // MemoryStream makes the cast throw, which the catch below handles.
                    if (StatusMessage == GetResourceString(36770))
                    {
                        MemoryStream memoryStream = (MemoryStream)http.GetStream(read, false);
                        if (memoryStream.Length > 0L)
                        {
                            b.Result = memoryStream;
                            return;
                        }
                    }
                    else if (StatusMessage == GetResourceString(662676))
                    {
                        // Fills the fields from the response of the case 2 request, using the same
                        // prefix and NameText keys that were posted. The values are assigned from
                        // the worker thread.
                        EmailAddress = PathMethod.GetNodeText(http.ResponseData[GetResourceString(258436) + NameText]);
                        zNOcv1STJRE = PathMethod.GetNodeText(http.ResponseData[GetResourceString(662940) + NameText]);
                        FaxNumber = PathMethod.GetNodeText(http.ResponseData[GetResourceString(662976) + NameText]);
                        AddressLine = PathMethod.GetNodeText(http.ResponseData[GetResourceString(662912) + NameText]);
                        CompanyName = PathMethod.GetNodeText(http.ResponseData[GetResourceString(662854) + NameText]);
                        TitleText = PathMethod.GetNodeText(http.ResponseData[GetResourceString(662882) + NameText]);
                    }
                    else if (StatusMessage == GetResourceString(662702))
                    {
                        // Does the same for the case 3 request, with the seven DisplayName keys,
                        // NotesText among them.
                        EmailAddress = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(662998) + NameText]);
                        zNOcv1STJRE = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(663070) + NameText]);
                        FaxNumber = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(663094) + NameText]);
                        AddressLine = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(663054) + NameText]);
                        CompanyName = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(663022) + NameText]);
                        TitleText = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(663034) + NameText]);
                        NotesText = PathMethod.GetNodeText(http.ResponseData[GetResourceString(181012) + DisplayName + GetResourceString(663104) + NameText]);
                    }
                    // Reached by every success reply except a non-empty case 0 stream.
                    b.Result = GetResourceString(58774);
                }
                else if (text == GetResourceString(58792))
                {
                    // This reply hands StatusMessage and para[1] back together, so the completion
                    // handler can act on both.
                    b.Result = new string[] { StatusMessage, para[1] };
                }
                else if (text == GetResourceString(9148))
                {
                    // Picks one of two messages, based on whether StatusMessage contains a given
                    // substring.
                    if (StatusMessage.Contains(GetResourceString(663124)))
                    {
                        b.Result = GetResourceString(663140);
                    }
                    else
                    {
                        b.Result = GetResourceString(181530);
                    }
                }
                else
                {
                    // Any other status string is passed through unchanged.
                    b.Result = reply;
                }
            }
            catch (Exception ex)
            {
                // The message box is shown from the worker thread. Result stays null, so the
                // completion handler sees the same value as for a missing reply status.
                MessageBox.Show(GetResourceString(663172) + ex.ToString());
            }
            finally
            {
                // The finally block also runs on the early returns, so the reader from case 0 is
                // closed on every path.
                if (read != null)
                {
                    read.Close();
                }
            }
        }
    }
}

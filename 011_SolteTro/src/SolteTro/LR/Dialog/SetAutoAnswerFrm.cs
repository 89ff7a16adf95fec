/*
 * Builds an HTTP post from the form's Answers hashtable and sends it to a server URL assembled
 * from public data, the site id and resource fragments. It then writes the server's reply back
 * into Answers. LastMessage decides which fields are posted: one value makes the code walk a
 * language table and rebuild a question key and an answer key per row, while any other value posts
 * every Answers entry unchanged. A second test on LastMessage and JudgeSiteId picks one of two
 * request-and-parse paths. Every outcome, including exceptions, is reported as text through
 * SetWorkResult on the DoWork arguments.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using mshtml;
using System.Runtime.Serialization.Formatters.Soap;
namespace SolteTro.LR.Dialog
{
    public partial class SetAutoAnswerFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs as a background DoWork handler; the caller receives a string through SetWorkResult
        /// rather than an exception, because the catch turns any failure into the result and a log
        /// line.
        /// </summary>
        private void RunAutoAnswerWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Set only on the second path, when a returned key contains a given fragment and
                // AcceptRadio is checked; it then adds a flag to the result text.
                bool containSave = false;
                Zoos_Http.HttpHandler http = new Zoos_Http.HttpHandler();
                // Post mode and keep-alive are set before any key is added, and the serial info
                // key goes first in the post.
                SetHttpPostMode(http, 2);
                SetHttpKeepAlive(http, true);
                AddHttpPostKey(http, GetResourceString(36762), GetSnInfo(GetPublicData()));
                if (StringEquals(LastMessage, GetResourceString(179852)))
                {
                    string data = "";
                    // Each row's column value is used as a suffix for two Answers keys built from
                    // DefaultAnswer; rows whose value equals one resource string are skipped
                    // entirely.
                    foreach (DataRow dr in (IEnumerable)GetDataTableRows(GetPublicDataLngTb(GetPublicData())))
                    {
                        data = (string)CheckString(GetDataRowValue(dr, GetResourceString(36698)));
                        if (StringEquals(data, GetResourceString(394058)))
                        {
                            continue;
                        }

                        string questionKey = (string)ConcatFourStrings(GetResourceString(181012), DefaultAnswer, GetResourceString(394066), data);
                        string temp = (string)CheckString(GetHashtableItem(Answers, questionKey));
                        // When the stored text contains KeywordText it is split into two parts.
                        // The first is the text from the last keyword marker up to the last end
                        // marker, with the marker removed, the end marker re-appended, and the
                        // whole URL-decoded. The second is whatever follows the last separator
                        // once a fragment is stripped. Both are joined with a separator. Example:
                        // with answertext of length 20 and the separator at index 14,
                        // SubstringAt(answertext, 15, 20 - 14 - 1 = 5) keeps the final five
                        // characters.
                        if (ContainsString(temp, KeywordText))
                        {
                            int iQuestionStar = LastIndexOfString(temp, FormatString(GetResourceString(394352), KeywordText));
                            int iQuestionEnd = LastIndexOfString(temp, GetResourceString(394366));
                            string datavalue = (string)UrlDecodeText(ConcatTwoStrings(ReplaceText(SubstringAt(temp, iQuestionStar, iQuestionEnd - iQuestionStar), FormatString(GetResourceString(394376), KeywordText), ""), GetResourceString(394366)));
                            string answertext = (string)ReplaceText(temp, GetResourceString(394390), "");
                            int iDataStar = LastIndexOfString(answertext, GetResourceString(394404));
                            int iDataEnd = GetStringLength(answertext);
                            string answervalue = (string)SubstringAt(answertext, iDataStar + 1, iDataEnd - iDataStar - 1);
                            string value = (string)ConcatFourStrings(GetResourceString(394410), datavalue, GetResourceString(40784), answervalue);
                            AddHttpPostKey(http, questionKey, value);
                        }
                        else
                        {
                            // Text without KeywordText is posted exactly as stored under the
                            // rebuilt key.
                            AddHttpPostKey(http, questionKey, temp);
                        }

                        // The answer key repeats the question-key steps but strips different
                        // fragments (141410, 183630 instead of 394390, 394404), and its marker
                        // removal uses 394352 where the question branch uses 394376.
                        string answerKey = (string)ConcatFourStrings(GetResourceString(181012), DefaultAnswer, GetResourceString(394094), data);
                        temp = (string)CheckString(GetHashtableItem(Answers, answerKey));
                        if (ContainsString(temp, KeywordText))
                        {
                            int iQuestionStar = LastIndexOfString(temp, FormatString(GetResourceString(394352), KeywordText));
                            int iQuestionEnd = LastIndexOfString(temp, GetResourceString(394366));
                            string datavalue = (string)UrlDecodeText(ConcatTwoStrings(ReplaceText(SubstringAt(temp, iQuestionStar, iQuestionEnd - iQuestionStar), FormatString(GetResourceString(394352), KeywordText), ""), GetResourceString(394366)));
                            string answertext = (string)ReplaceText(temp, GetResourceString(141410), "");
                            int iDataStar = LastIndexOfString(answertext, GetResourceString(183630));
                            int iDataEnd = GetStringLength(answertext);
                            string answervalue = (string)SubstringAt(answertext, iDataStar + 1, iDataEnd - iDataStar - 1);
                            string value = (string)ConcatFourStrings(GetResourceString(394410), datavalue, GetResourceString(40784), answervalue);
                            AddHttpPostKey(http, answerKey, value);
                        }
                        else
                        {
                            AddHttpPostKey(http, answerKey, temp);
                        }
                    }
                }
                else
                {
                    // Entries are posted in hashtable enumeration order, so no field order is
                    // guaranteed; keys and values both pass through CheckString.
                    foreach (DictionaryEntry var in Answers)
                    {
                        AddHttpPostKey(http, CheckString(var.Key), CheckString(var.Value));
                    }
                }

                // On this path the text returned by GetHttpUrl is parsed directly, and no HTTP
                // error check is made before parsing.
                if (StringEquals(LastMessage, GetResourceString(36770)) && JudgeSiteId())
                {
                    string result = (string)GetHttpUrl(http, ConcatStringArray(new string[6] { ((PublicData)GetPublicData()).serverurl, (string)GetResourceString(58700), (string)GetEglQ(), (string)GetResourceString(58742), PublicData.siteid, (string)GetResourceString(394438) }));
                    // One fragment of the reply is replaced with another, then the text is split
                    // on ':' into records and each record on ';' into key and value. Only keys
                    // already in Answers are updated, with URL-decoded values, so the server
                    // cannot add new keys.
                    string[] resultsplit = (string[])SplitString(ReplaceText(result, GetResourceString(40770), GetResourceString(101396)), new char[] { ':' });
                    if (resultsplit.Length > 0)
                    {
                        if (ContainsString(result, GetResourceString(394472)))
                        {
                            for (int i = 0; i < resultsplit.Length; ++i)
                            {
                                string[] split = (string[])SplitString(CheckString(resultsplit[i]), new char[] { ';' });
                                if (split != null && split.Length > 1)
                                {
                                    string splitkey = string.Empty;
                                    splitkey = split[0];
                                    if (HashtableContainsKey(Answers, splitkey))
                                    {
                                        SetHashtableItem(Answers, splitkey, UrlDecodeText(split[1]));
                                    }
                                    // The record whose key equals resource 14742 supplies the work
                                    // result; if several such records appear, the last one wins.
                                    if (StringEquals(splitkey, GetResourceString(14742)))
                                    {
                                        SetWorkResult(e, split[1]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A reply without the expected marker gives a fixed resource string as
                            // the result, and Answers is left untouched.
                            SetWorkResult(e, GetResourceString(14732));
                        }
                    }
                }
                else
                {
                    // This request appends LastMessage to the URL. On an HTTP error the error text
                    // becomes the result and the method returns before Answers is changed.
                    GetHttpUrl(http, ConcatStringArray(new string[7] { ((PublicData)GetPublicData()).serverurl, (string)GetResourceString(58700), (string)GetEglQ(), (string)GetResourceString(58742), PublicData.siteid, (string)GetResourceString(58760), LastMessage }));
                    if (GetHttpError(http))
                    {
                        SetWorkResult(e, GetHttpErrorText(http));
                        return;
                    }

                    // The response field 14742 is a status value: keys are copied back only when
                    // it equals 58774, but it is returned as the result in every case.
                    string result = (string)GetCollectionValue(GetHttpResponseData(http), GetResourceString(14742));
                    if (StringEquals(result, GetResourceString(58774)))
                    {
                        string[] key = (string[])GetCollectionKeys(GetHttpResponseData(http));
                        for (int i = 0; i < key.Length; ++i)
                        {
                            string splitkey = key[i];

                            if (HashtableContainsKey(Answers, splitkey))
                            {
                                string splitvalue = (string)UrlDecodeText(GetCollectionValue(GetHttpResponseData(http), splitkey));
                                string[] v = (string[])SplitString(splitvalue, new char[] { '|' });
                                // Only values with exactly four '|' parts whose first part matches
                                // a pattern are rebuilt. v[2] is treated as a time text: the part
                                // after its last 37784 separator is kept, then cut before its last
                                // 37796 separator, and a suffix is added. Example: for sTime of
                                // length 10 with that separator at index 3, SubstringAt(sTime, 4,
                                // 10 - 3 - 1 = 6) keeps the last six characters.
                                if (v.Length == 4 && StringMatches(v[0], GetResourceString(394494)))
                                {
                                    string sTime = v[2];
                                    string newtime = (string)SubstringAt(sTime, LastIndexOfString(sTime, GetResourceString(37784)) + 1, GetStringLength(sTime) - LastIndexOfString(sTime, GetResourceString(37784)) - 1);
                                    string newtime2 = (string)SubstringAt(newtime, 0, LastIndexOfString(newtime, GetResourceString(37796)));

                                    string newtime3 = (string)ConcatTwoStrings(newtime2, GetResourceString(37814));
                                    string now = (string)ConcatTwoStrings(GetCurrentTimeText(), GetResourceString(37666));
                                    string newvalue = v[3];
                                    // The stored value is rebuilt from eleven pieces: the encoded
                                    // original time twice, the trimmed time, the current time text
                                    // and v[3], joined by resource fragments.
                                    string newsetvalue = (string)ConcatStringArray(new string[11] { (string)GetResourceString(394516), (string)UrlEncodeText(sTime), (string)GetResourceString(394694), (string)UrlEncodeText(sTime), (string)GetResourceString(394802), newtime3, (string)GetResourceString(394846), (string)UrlDecodeText(now), (string)GetResourceString(394908), newvalue, (string)GetResourceString(394942) });
                                    SetHashtableItem(Answers, splitkey, newsetvalue);
                                    if (ContainsString(splitkey, GetResourceString(394958)))
                                    {
                                        // When AcceptRadio is checked, reloading of the HTML is
                                        // switched off and OnSetHtmlEnable is attached to
                                        // MessageEditor, once for each matching key.
                                        if (GetRadioChecked(AcceptRadio))
                                        {
                                            containSave = true;
                                            htmlReloadNeeded = false;
                                            AddSetHtmlEnableHandler(MessageEditor, new HtmlEdit2.OnSetHtmlEnableHandler(OnSetHtmlEnable));
                                        }
                                    }
                                }
                                else
                                {
                                    // Values that do not match the four-part pattern are stored as
                                    // their URL-decoded text.
                                    SetHashtableItem(Answers, splitkey, splitvalue);
                                }
                            }
                        }
                    }
                    if (containSave)
                    {
                        // The result becomes the status, a separator and the text of the flag, so
                        // the caller can split it apart.
                        SetWorkResult(e, ConcatThreeStrings(result, GetResourceString(40784), CheckString(containSave)));
                    }
                    else
                    {
                        SetWorkResult(e, result);
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the exception message reaches the caller; the full exception text goes to
                // the log after a prefix.
                SetWorkResult(e, GetExceptionMessage(ex));
                WriteLog(ConcatTwoStrings(GetResourceString(394990), ex.ToString()));
            }
        }
    }
}

/*
 * Keeps shared state in SolteTro.LR.PublicData.Instance in step with user input and the server: an
 * invite list, a table of manual-receive entries parsed from a comma-separated string, and an
 * operator data set fetched over HTTP. GetOperatorNames calls FetchOperatorsDataSet and passes the
 * result to ExtractOperatorNames. FindOperatorRow and GetCachedOperatorNames read only the data
 * set already held in PublicData.Instance.ods. Every method catches its own exceptions, and most
 * log them through Form1.WriteLog or MyDeBug.debug, so callers get null, an empty list or an empty
 * string instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Zoos_Http;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        /// <summary>
        /// Adds a to the shared invite list, creating the list on first use. ArrayList.IndexOf
        /// compares with Equals, so an item equal to one already present is not added again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncInviteCache(object a)
        {
            try
            {
                // Without this lazy creation the first Add would throw, and the item would be lost
                // to the catch below.
                if (SolteTro.LR.PublicData.Instance.InviteCache == null)
                {
                    SolteTro.LR.PublicData.Instance.InviteCache = new ArrayList();
                }
                // IndexOf returns -1 when the item is absent, so "<= -1" means not found.
                if (SolteTro.LR.PublicData.Instance.InviteCache.IndexOf(a) <= -1)
                {
                    SolteTro.LR.PublicData.Instance.InviteCache.Add(a);
                }
            }
            catch (Exception ex)
            {
                Form1.WriteLog("!!AddInviteCache:" + ex.ToString());
            }
        }

        /// <summary>
        /// Removes a only when the list exists and holds it. A null list or an absent item leaves
        /// the state unchanged. ArrayList.Remove drops only the first match, which is enough for
        /// items added through SyncInviteCache, since it keeps one copy of each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveFromInviteCache(object a)
        {
            try
            {
                if (SolteTro.LR.PublicData.Instance.InviteCache != null && SolteTro.LR.PublicData.Instance.InviteCache.IndexOf(a) > -1)
                {
                    SolteTro.LR.PublicData.Instance.InviteCache.Remove(a);
                }
            }
            catch (Exception ex)
            {
                Form1.WriteLog("!!RemInviteCache:" + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds htManualReceiveRobotChatCount from comma-separated entries of up to three
        /// space-separated parts. The first part is the key and the value is "second|third". For
        /// example, "r1 5 9,r2 3" gives r1 → "5|9" and r2 → "3|". Missing parts become empty
        /// strings, and parts after the third are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ParseManualReceiveRobots(object a)
        {
            try
            {
                // The table is replaced before the empty check, so input that IsTextEmpty reports
                // as empty still clears every earlier entry.
                SolteTro.LR.PublicData.htManualReceiveRobotChatCount = new Hashtable();
                if (IsTextEmpty(a))
                {
                    return;
                }
                // A non-string a throws InvalidCastException here, which the outer catch logs,
                // leaving the table empty.
                string[] array = ((string)a).Split(',');
                if (array != null && array.Length > 0)
                {
                    string[] array2 = array;
                    foreach (string text in array2)
                    {
                        if (!IsTextEmpty(text))
                        {
                            try
                            {
                                // Split(' ') splits at every single space, so doubled spaces yield
                                // empty parts. For example, "r1  5" gives ["r1","","5"] and the
                                // value "|5".
                                string[] array3 = text.Split(' ');
                                string text2;
                                string text3;
                                string text4;
                                if (array3.Length > 2)
                                {
                                    text2 = array3[0];
                                    text3 = array3[1];
                                    text4 = array3[2];
                                }
                                else if (array3.Length > 1)
                                {
                                    text2 = array3[0];
                                    text3 = array3[1];
                                    text4 = string.Empty;
                                }
                                else
                                {
                                    if (array3.Length <= 0)
                                    {
                                        continue;
                                    }
                                    text2 = array3[0];
                                    text3 = string.Empty;
                                    text4 = string.Empty;
                                }
                                if (!IsTextEmpty(text2))
                                {
                                    // Hashtable.Add throws on a duplicate key, and the inner catch
                                    // swallows it, so the first entry for a key wins and later
                                    // ones are skipped.
                                    SolteTro.LR.PublicData.htManualReceiveRobotChatCount.Add(text2, text3 + "|" + text4);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Form1.WriteLog("!!GetOperPrivilgeStr:" + ex.ToString());
            }
        }

        /// <summary>
        /// Downloads the operator list and returns it as an OperatorsDS_Ext, or null on request
        /// failure, a non-protobuf content type, an empty body or an exception. The URL is the
        /// server URL joined with resolved strings, a token from GetUrlToken and the site id. After
        /// a successful read the data set is also saved through WriteOperatorsFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.OperatorsDS_Ext FetchOperatorsDataSet()
        {
            SolteTro.LR.DS.OperatorsDS_Ext operatorsDS_Ext = null;
            StreamReader streamReader = null;
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.ParseMode = HttpParseMode.Ahead;
                httpHandler.AllowRedirect = true;
                httpHandler.Timeout = 60;
                httpHandler.AddHeader("User-Agent", (string)ReadSnInfo(SolteTro.LR.PublicData.Instance));
                streamReader = (StreamReader)httpHandler.GetResponseReader(string.Concat(new string[]
                {
                    SolteTro.LR.PublicData.Instance.serverurl,
                    (string)ResolveString(129134),
                    (string)GetUrlToken(),
                    (string)ResolveString(47602),
                    SolteTro.LR.PublicData.siteid,
                    (string)ResolveString(221546)
                }));
                // The early return still runs the finally block, so the reader is closed on this
                // path too.
                if (httpHandler.IsFailed)
                {
                    Form1.WriteLog(string.Format((string)ResolveString(361468), httpHandler.IsFailed, httpHandler.ErrorMessage));
                    return operatorsDS_Ext;
                }
                string text = httpHandler.ResponseHeaders["Content-Type"];
                // The IsTextEmpty guard avoids calling Contains on a missing header. Any other
                // content type returns null without a log line.
                if (!IsTextEmpty(text) && text.Contains("/x-protobuf"))
                {
                    MemoryStream data = httpHandler.ReadToMemory(streamReader, false);
                    // An empty body also leaves the result null, so callers cannot tell it apart
                    // from a failed request.
                    if (data.Length > 0L)
                    {
                        operatorsDS_Ext = new SolteTro.LR.DS.OperatorsDS_Ext();
                        operatorsDS_Ext.ReadStreamData(data);
                        // The file is written only after ReadStreamData has returned without an
                        // exception.
                        operatorsDS_Ext.WriteOperatorsFile();
                    }
                }
            }
            catch (Exception ex)
            {
                Form1.WriteLog("!!GetOperList:" + ex.ToString());
            }
            finally
            {
                // The inner catch keeps a failing Close from throwing out of the finally block and
                // replacing the method's result.
                try
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader = null;
                    }
                }
                catch
                {
                }
            }
            return operatorsDS_Ext;
        }

        /// <summary>
        /// Looks up an operator row by key a in the cached table through FindBy存在规则. Returns null
        /// when a is empty, the cache or table is missing or has no rows, or the lookup throws; in
        /// that last case the log line includes a.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.OperatorsDS_Ext.OperatorsRow FindOperatorRow(object a)
        {
            SolteTro.LR.DS.OperatorsDS_Ext.OperatorsRow result = null;
            try
            {
                if (!IsTextEmpty(a) && SolteTro.LR.PublicData.Instance.ods != null && SolteTro.LR.PublicData.Instance.ods.Operatortb != null && SolteTro.LR.PublicData.Instance.ods.Operatortb.Rows.Count > 0)
                {
                    result = (SolteTro.LR.DS.OperatorsDS_Ext.OperatorsRow)SolteTro.LR.PublicData.Instance.ods.Operatortb.FindBy存在规则(a);
                }
            }
            catch (Exception ex)
            {
                Form1.WriteLog("!!" + a + ",FindByOperaterData:" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Calls the server on every call and does not update PublicData.Instance.ods. Any failure,
        /// or a null or empty result, yields an empty list rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetOperatorNames()
        {
            List<string> result = new List<string>();
            try
            {
                SolteTro.LR.DS.OperatorsDS_Ext operatorsDS_Ext = FetchOperatorsDataSet();
                if (operatorsDS_Ext != null && operatorsDS_Ext.Operators != null && operatorsDS_Ext.Operators.Rows.Count > 0)
                {
                    result = ExtractOperatorNames(operatorsDS_Ext);
                }
            }
            catch (Exception ex)
            {
                SolteTro.MyDeBug.debug(string.Format("!!" + "GetOperListNews" + ":{0}", (object)ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Collects the "operatername" value of each row in the Operators table whose Check_String
        /// result is non-empty. A row that throws is skipped alone. An argument that is not an
        /// OperatorsDS_Ext fails the cast and yields an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> ExtractOperatorNames(object a)
        {
            List<string> result = new List<string>();
            try
            {
                SolteTro.LR.DS.OperatorsDS_Ext operatorsDS_Ext = (SolteTro.LR.DS.OperatorsDS_Ext)a;
                if (operatorsDS_Ext != null && operatorsDS_Ext.Operators != null && operatorsDS_Ext.Operators.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in operatorsDS_Ext.Operators.Rows)
                    {
                        try
                        {
                            string text = SolteTro.CheckData.Check_String(dataRow["operatername"]);
                            if (!string.IsNullOrEmpty(text))
                            {
                                result.Add(text);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SolteTro.MyDeBug.debug(string.Format("!!" + "GetOperNewsList" + ":{0}", (object)ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Like ExtractOperatorNames, but reads the "工号" column of the cached ods.Operatortb table,
        /// so it needs no network call. It returns an empty list when nothing is cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetCachedOperatorNames()
        {
            List<string> result = new List<string>();
            try
            {
                if (SolteTro.LR.PublicData.Instance.ods != null && SolteTro.LR.PublicData.Instance.ods.Operatortb != null && SolteTro.LR.PublicData.Instance.ods.Operatortb.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in SolteTro.LR.PublicData.Instance.ods.Operatortb.Rows)
                    {
                        try
                        {
                            string text = SolteTro.CheckData.Check_String(dataRow["工号"]);
                            if (!string.IsNullOrEmpty(text))
                            {
                                result.Add(text);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SolteTro.MyDeBug.debug(string.Format("!!" + "GetOldOperList" + ":{0}", (object)ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Returns the SHA-1 of the string's UTF-8 bytes as hex without separators.
        /// BitConverter.ToString renders the 20 hash bytes as uppercase pairs joined by dashes, for
        /// example "AB-CD-…". Removing the dashes leaves 40 characters. A null or non-string
        /// argument throws inside the try and yields an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ComputeHashString2(object a)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes((string)a);
                byte[] value = SHA1.Create().ComputeHash(bytes);
                return BitConverter.ToString(value).Replace("-", "");
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}

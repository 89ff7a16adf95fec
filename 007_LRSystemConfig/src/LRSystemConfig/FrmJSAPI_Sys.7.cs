/*
 * Holds request handlers and small helpers for a form that talks to script code. Each handler
 * reads its input from a List<string>, calls a settings, log or HTTP service, and builds an
 * envelope JObject. The envelope has a "method" key naming the callback and a "data" key holding
 * the result already serialized to a string, and the handler returns the whole envelope serialized
 * again. Exceptions are caught and logged, so the caller always gets a JSON string back. The
 * static helpers each take object arguments, cast them to one concrete type and make a single call
 * on that type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Collections;
using System.Net;
using System.Web;

using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;


namespace LRSystemConfig
{
    internal partial class FrmJSAPI_Sys
    {
        /// <summary>
        /// Plain record with an id, a title and a parentid. Json.NET serializes the lowercase
        /// property names exactly as written.
        /// </summary>
        class QuickReply
        {
            public int id { get; set; }

            public string title { get; set; }

            public int parentid { get; set; }
        }

        private sealed partial class RequestContext
        {
            public int nase;

            public JArray Items;

            public JObject obj;

            public bool resStr;
        }

        /// <summary>
        /// Reads its input from args[1], so args needs at least two entries. With fewer, the index
        /// throws inside the try and the catch logs it; the method then returns "{}" because
        /// neither key was added.
        /// </summary>
        public string SysDelOffLineDomainDZ(List<string> args)
        {
            JObject obj = new JObject();
            JObject r = new JObject();
            SettingsManage fm = new SettingsManage();
            try
            {
                r = fm.Para_DeleteOffLineDomainDZData(args[1].ToString());
                obj.Add("method", "Para_DelOffLineDomainDZDataCallBack");
                // "data" is a string containing JSON, not a nested object. The receiving side must
                // parse the envelope and then parse this value a second time.
                obj.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(r));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Para-Para_DelOffLineDomainDZData:" + ex.ToString());
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }
        /// <summary>
        /// Follows the same pattern as SysDelOffLineDomainDZ but calls the change routine and names
        /// a different callback. A missing args[1] or a failure in the service likewise gives "{}".
        /// </summary>
        public string SysChangeOffLineDomainDZ(List<string> args)
        {
            JObject obj = new JObject();

            JObject r = new JObject();
            SettingsManage fm = new SettingsManage();
            try
            {
                r = fm.Para_ChangeOffLineDomainDZData(args[1].ToString());
                obj.Add("method", "Para_ChangeOffLineDomainDZDataCallBack");
                obj.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(r));
            }
            catch (Exception ex)
            {
                MyDeBug.debug("FrmJSAPI_Para-Para_ChangeOffLineDomainDZData:" + ex.ToString());
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            
        }
        public string SysCheckLog(List<string> args)
        {
            JObject obj = new JObject();
            JObject r = new JObject();
            JArray ja = new JArray();
            JObject tmpobj = new JObject();
            bool resStr = true;
            string errormsg = "";
            JObject jObj = new JObject();
            String log_type = string.Empty;

            DateTime dtBegin = new DateTime();
            DateTime dtEnd = new DateTime();
            string type = "";
            string operatorname = "";
            string modularname = "";
            string childmodalmname = "";

            try
            {
                // args[1] must be a JSON object with all six keys. If any key is missing, the
                // indexer returns null, ToString throws, and the catch sets the exception message.
                JObject jsonObj = JObject.Parse(args[1].ToString());
                dtBegin = Convert.ToDateTime(jsonObj["dtBegin"].ToString());
                dtEnd = Convert.ToDateTime(jsonObj["dtEnd"].ToString());
                type = jsonObj["type"].ToString();
                operatorname = jsonObj["operatorname"].ToString();
                modularname = jsonObj["modularname"].ToString();
                childmodalmname = jsonObj["childmodalmname"].ToString();

                List<DateTime> Ntime = new List<DateTime>();

                // Builds one date per month so log data can be fetched month by month. If GetMonth
                // returns 2, n runs 0, 1 and 2, adding dtBegin plus 0, 1 and 2 months, which gives
                // three entries. A result of 0 or less falls back to a single entry for dtBegin.
                int nt = NewLog.GetMonth(dtBegin, dtEnd);
                if (nt > 0)
                {
                    for (int n = 0; n <= nt; n++)
                    {
                        Ntime.Add(dtBegin.AddMonths(n));
                    }
                }
                else
                {
                    Ntime.Add(dtBegin);
                }

                foreach (DateTime dt in Ntime)
                {
                    // Each pass overwrites resStr, so after the loop it holds the result of the
                    // final GetData call only.
                    resStr = NewLog.GetData(dt);

                }
                if (!resStr)
                {
                    errormsg += "数据同步失败";
                }
                else
                {

                    DataTable dt2 = NewLog.GetAllLog(dtBegin, dtEnd, type, operatorname, modularname, childmodalmname);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        // Turns each row into a JObject keyed by column name with every value as a
                        // string. A DBNull cell becomes an empty string through ToString.
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            DataRow dr = dt2.Rows[i];
                            JObject loghis = new JObject();
                            foreach (DataColumn dc in dt2.Columns)
                            {
                                loghis.Add(dc.ColumnName, dr[dc.ColumnName].ToString());
                            }
                            ja.Add(loghis);
                        }
                    }
                    errormsg = dtBegin.ToString("yyyy-MM-dd") + "至" + dtEnd.ToString("yyyy-MM-dd") + "数据同步成功";
                }
            }
            catch (Exception)
            {
                errormsg = "数据同步失败，发生异常，请联系客服！";
            }
            finally
            {

            }
            // The response is assembled after try/catch, so it is sent on both success and
            // exception.
            jObj.Add("obj", ja);  
            jObj.Add("success", resStr);
            jObj.Add("errormsg", errormsg);
            obj.Add("method", "SysCheckLogCallBack");
            obj.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(jObj));
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }
        public string LogGetdata(List<string> args)
        {
            String msg = "";
            bool resStr = false;
            JArray handletypelist = new JArray();
            JArray modularlist = new JArray();
            JObject r = new JObject();
            JObject obj = new JObject();
            try
            {
                JObject jsonObj = new JObject();
                jsonObj.Add("siteid", PeldaRio.SITEID);
                String sendJSON = jsonObj.ToString(Newtonsoft.Json.Formatting.None);
                // Posts {"siteid": ...} as compact JSON to the log service with the action "Get"
                // in the query string. An empty reply is treated as a failure and leaves both
                // lists empty.
                String res = HttpUtil.SendHttpPost(PeldaRio.Log_AllDataSystem_URL + "?action=Get", sendJSON, false);
                if (res.Length == 0)
                {//错误

                    resStr = false;
                    msg = "";
                }
                else
                {
                    JObject results = JObject.Parse(res);
                    // The reply must carry a "success" value that bool.Parse accepts
                    // ("True"/"False", any case). Any other text throws and is logged by the catch
                    // below.
                    if (!bool.Parse(results["success"].ToString()))
                    {
                        resStr = false;
                        MyDeBug.debug("错误：" + results["error"].ToString());
                    }
                    else
                    {
                        resStr = true;
                        // Each list is turned back into text and parsed again, which produces a
                        // new JArray not linked to the parsed reply.
                        handletypelist = JArray.Parse(results["handletypelist"].ToString());
                        modularlist = JArray.Parse(results["modularlist"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex);
            }
            finally
            {

            }
            r.Add("handletypelist", handletypelist);
            r.Add("modularlist", modularlist);
            r.Add("success", resStr);
            r.Add("errormsg", msg);
            obj.Add("method", "SysLogGetdataCallBack");
            obj.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(r));
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Gives the fields shared with the other parts of this partial class their starting state:
        /// empty JArrays and dictionary, zeroed counters, a false flag and a pending count of 2.
        /// </summary>
        public FrmJSAPI_Sys()
        {
            datavalue = new OperatorsDS_Ext();
            this.save_friend_toswt = false;
            this.datalist = new JArray();
            pidnumber = 0;
            idnumber = 0;
            this.dataarry = new JArray();
            this.dictionary = new Dictionary<int, int>();
            this.scriptBridge = new JArray();
            jaflg = new JArray();
            this.pendingCount = 2;
        }
        /// <summary>
        /// A null argument passes the cast and then throws NullReferenceException on Count. An
        /// argument of another type throws InvalidCastException.
        /// </summary>
        internal static int ListCount(object a) => ((List<string>)a).Count;

        /// <summary>
        /// C# string concatenation treats null as empty, so null plus "x" gives "x".
        /// </summary>
        internal static object ConcatStrings(object a, object b)
        {
            return (string)a + (string)b;
        }

        internal static void LogDebug(object a)
        {
            MyDeBug.debug((string)a);
        }

        /// <summary>
        /// Uses culture-sensitive comparison and returns negative, zero or positive. A null string
        /// sorts before any non-null string.
        /// </summary>
        internal static int CompareStrings(object a, object b)
        {
            return string.Compare((string)a, (string)b);
        }

        /// <summary>
        /// Uses "as", so a helper of the wrong type becomes null and fails with
        /// NullReferenceException instead of InvalidCastException. The same holds for the other
        /// "as" helpers below.
        /// </summary>
        internal static void SetSaveFile(object helper, object value)
        {
            (helper as NPOIHelper).SaveFile = (string)value;
        }

        /// <summary>
        /// string.Replace throws if the search text is null or empty.
        /// </summary>
        internal static object ReplaceText(object a, object b, object c)
        {
            return ((string)a).Replace(
                (string)b, (string)c);
        }

        internal static void WriteCell(object helper, object a, int row, int col, object b)
        {
            (helper as NPOIHelper).WriteToCell(
                (string)a, row, col, (string)b);
        }

        internal static void SetColumnWidth(object helper, object colname, int width)
        {
            (helper as NPOIHelper).SetDefaultColumnWidth((string)colname, width);
        }

        /// <summary>
        /// On a JObject a string key returns the property or null when absent. On a JArray the key
        /// must be an int index.
        /// </summary>
        internal static object GetTokenValue(object a, object x)
        {
            return ((JToken)a)[x];
        }

        /// <summary>
        /// Returns false once the enumerator has moved past the last element.
        /// </summary>
        internal static bool MoveNextItem(object a)
        {
            return ((IEnumerator)a).MoveNext();
        }

        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        internal static void SaveWorkbook(object helper)
        {
            (helper as NPOIHelper).SaveAsFile();
        }

        /// <summary>
        /// Wrapping in JValue lets the result go through AddProperty or AddArrayItem, which cast to
        /// JToken.
        /// </summary>
        internal static object BoolToToken(bool value)
        {
            return new JValue(value);
        }

        /// <summary>
        /// JObject.Add throws if the property name already exists. Use SetTokenValue to overwrite.
        /// </summary>
        internal static void AddProperty(object a, object x, object y)
        {
            ((JObject)a).Add(
                (string)x, (JToken)y);
        }

        internal static void SetPostMode(object handler, int value)
        {
            (handler as HttpHandler).PostMode = value;
        }

        internal static void SetKeepAlive(object p, bool value)
        {
            (p as HttpHandler).KeepAlive = value;
        }

        internal static void AddPostField(object handler, object key, object value)
        {
            (handler as HttpHandler).AddPostKey(
                (string)key, (string)value);
        }

        /// <summary>
        /// The == and != operators on strings compare ordinally, unlike the culture-sensitive
        /// CompareStrings.
        /// </summary>
        internal static bool NotEqualStrings(object a, object b)
        {
            return (string)a != (string)b;
        }
        /// <summary>
        /// Removes y characters starting at index x. For example, "abcdef" with 1, 2 gives "adef".
        /// Out-of-range values throw.
        /// </summary>
        internal static object RemoveText(object a, int x, int y)
        {
            return ((string)a).Remove(x, y);
        }
        internal static long MaxAddressTicks()
        {
            return Address.GetMaxTicks();
        }

        internal static long IpToLong(object a)
        {
            return CheckData.IpToInt(a);
        }

        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            return ((string)a + (string)b + 
                (string)c);
        }

        /// <summary>
        /// Spaces become "+" and reserved characters become percent escapes.
        /// </summary>
        internal static object UrlEncodeText(object a)
        {
            return HttpUtility.UrlEncode((string)a);
        }

        /// <summary>
        /// Writes the text followed by the writer's newline sequence. Output may stay buffered
        /// until FlushWriter is called.
        /// </summary>
        internal static void WriteTextLine(object a, object b)
        {
            ((TextWriter)a).WriteLine((string)b);
        }

        internal static void FlushWriter(object a)
        {
            ((TextWriter)a).Flush();
        }

        internal static bool CompressStreams(object source, object a)
        {
            return ZipClass.CompressStream((Stream)source, (Stream)a);
        }

        internal static bool AddPostZipFile2(object a, object b, object c)
        {
            return (a as HttpHandler).AddPostZipFile(
                (string)b, (Stream)c);
        }

        internal static int CheckInt(object a)
        {
            return CheckData.Check_Int(a);
        }

        internal static object QueryCdn()
        {
            return CommonClass.CdnQuery();
        }

        internal static object GetUrlStreamData(object a, object b)
        {
            return ((HttpHandler)a).GetUrlStream((string)b);
        }

        internal static bool GetHasError(object a)
        {
            return ((HttpHandler)a).Error;
        }

        internal static object GetHeaders(object handler)
        {
            return (handler as HttpHandler).Headers;
        }

        /// <summary>
        /// Returns null for a missing name. When a name has several values, they come back joined
        /// with commas.
        /// </summary>
        internal static object GetNamedValue(object a,object b)
        {
            return (a as System.Collections.Specialized.NameValueCollection)[(string)b];
        }

        internal static object GetWebResponse(object a)
        {
            return ((HttpHandler)a).WebResponse;
        }

        /// <summary>
        /// WebResponse.ContentLength is -1 when the server did not send a length.
        /// </summary>
        internal static long GetContentLength(object a)
        {
            return ((System.Net.WebResponse)a).ContentLength;
        }

        /// <summary>
        /// x must be a char[]. Empty pieces are kept, so "a,,b" split on ',' gives three elements,
        /// the middle one "".
        /// </summary>
        internal static object SplitText(object a, object x)
        {
            return ((string)a).Split((char[])x);
        }

        /// <summary>
        /// Checks keys only, not values. A null key throws ArgumentNullException.
        /// </summary>
        internal static bool HasHashKey(object a, object b)
        {
            return ((Hashtable)a).Contains(b);
        }

        internal static object UrlDecodeText(object a)
        {
            return HttpUtility.UrlDecode((string)a);
        }

        /// <summary>
        /// Throws if the key already exists, unlike assigning through the indexer.
        /// </summary>
        internal static void AddHashEntry(object a, object x, object y)
        {
            ((Hashtable)a).Add(x, y);
        }

        /// <summary>
        /// Returns null at the end of input, which is how a read loop knows to stop.
        /// </summary>
        internal static object ReadLineText(object a)
        {
            return ((TextReader)a).ReadLine();
        }

        /// <summary>
        /// Treats null and "" alike.
        /// </summary>
        internal static bool IsEmptyText(object a)
        {
            return string.IsNullOrEmpty((string)a);
        }

        /// <summary>
        /// Returns -1 when not found. The string overload compares with the current culture.
        /// </summary>
        internal static int IndexOfText(object a, object b)
        {
            return ((string)a).IndexOf((string)b);
        }

        /// <summary>
        /// A missing key yields null rather than an exception.
        /// </summary>
        internal static object GetHashValue(object a, object b)
        {
            return ((System.Collections.Hashtable)a)[b];
        }

        internal static long CheckLong(object a)
        {
            return CheckData.Check_Long(a);
        }

        internal static bool AddAddressRecord(
            int id, object origin, object desc, object province, 
            object city, long tick, object longitude, object latitude)
        {
            return Address.AddRecord(id, origin, desc, 
                province, city, tick, longitude, latitude);
        }

        internal static bool EditAddressRecord(
            int id, object origin, object desc, object province, object city, 
            long tick, int state, object longitude, object latitude)
        {
            return Address.EditRecord(id, origin, desc, province, city, tick, 
                state, longitude, latitude);
        }

        internal static bool DeleteAddressRecord(int id, int state, long tick)
        {
            return Address.DelRecord(id, state, tick);
        }

        internal static bool EndsWithText(object a, object x)
        {
            return ((string)a).EndsWith((string)x);
        }

        internal static object GetBaseStream(object a)
        {
            return ((StreamReader)a).BaseStream;
        }

        /// <summary>
        /// Returns the number of bytes actually read, which can be fewer than d. A return of 0
        /// means the end of the stream.
        /// </summary>
        internal static int ReadStreamBytes(object a, object b, int c, int d)
        {
            return ((Stream)a).Read((byte[])b, c, d);
        }

        /// <summary>
        /// Uses the long-index overload of Array.Copy. Overlapping source and destination arrays
        /// are handled as if copied through a temporary.
        /// </summary>
        internal static void CopyArray(
            object srcArray, long srcIndex, object destArray, 
            long destIndex, long length)
        {
            System.Array.Copy((Array)srcArray, srcIndex, (Array)destArray, destIndex, length);
        }

        internal static void CloseReader(object reader)
        {
            (reader as TextReader).Close();
        }

        /// <summary>
        /// The stream must support seeking, otherwise setting Position throws.
        /// </summary>
        internal static void SetStreamPosition(object a, long value)
        {
            ((Stream)a).Position = value;
        }

        internal static bool SaveAddressData(object x)
        {
            return Address.SaveData(x);
        }

        /// <summary>
        /// Throws FormatException for non-numeric text and OverflowException outside the int range.
        /// </summary>
        internal static int ParseInt(object x)
        {
            return int.Parse((string)x);
        }

        internal static object IntToToken(int value)
        {
            return new JValue(value);
        }

        internal static void CloseStream(object a)
        {
            ((Stream)a).Close();
        }

        internal static void AddArrayItem(object a, object x)
        {
            ((JArray)a).Add((JToken)x);
        }

        /// <summary>
        /// Casts to List&lt;JToken&gt;, not JArray, so passing a JArray here throws
        /// InvalidCastException. Use GetContainerCount for JSON containers.
        /// </summary>
        internal static int GetTokenCount(object a)
        {
            return ((List<JToken>)a).Count;
        }

        internal static void SetTokenValue(object a, object x, object y)
        {
            (a as JToken)[x] = (JToken)y;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when x is outside 0 to Count-1.
        /// </summary>
        internal static object GetArrayItem(object a, int x)
        {
            return ((JArray)a)[x];
        }

        internal static bool EqualStrings(object x, object y)
        {
            return (string)x == (string)y;
        }

        internal static object StringToToken(object x)
        {
            return new JValue((string)x);
        }

        /// <summary>
        /// Counts direct children only: properties of a JObject or items of a JArray.
        /// </summary>
        internal static int GetContainerCount(object a)
        {
            return ((JContainer)a).Count;
        }

        internal static bool ArrayContains(object a, object b)
        {
            return ((JArray)a).Contains((JToken)b);
        }
    }
}

/*
 * Fetches and saves named configuration values over HTTP through HttpTransferClient, with every
 * literal text taken from ResourceLookup.StringTable. Each request is a form with the
 * SystemPara.SN parameter added first, then one parameter per key. Its URL is the server host, a
 * string-table path and the CdnQuery2 suffix, formatted with the trimmed site id. GetSettings
 * hands lists of more than 100 keys to GetSettings_More, which sends them in batches of at most
 * 100. Both parse the reply as space-separated "key value" lines into a JObject. Every public
 * method reports its outcome as a numeric code in the returned JObject rather than throwing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebTransfer;
using System.IO;
using System.Data;
using System.Text;
using System.Web;
using System.Runtime.CompilerServices;

namespace ObviNor.Common
{
    public class SettingsManage
    {
        /** 获取配置
         * 
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JObject GetSettings(List<string> keys, string act = "")
        {
            // Outcome codes written under string-table key 3942: 0 with the values under key 3954,
            // 3 transport error, 4 empty body, 5 unexpected status header, 6 exception. A null
            // keys list throws on the Count check and also ends as code 6.
            JObject result = new JObject();
            try{
                //1. keys数量过多时，循环请求
                if (keys.Count > 100)
                {
                    // Lists of 101 or more keys go to the batched path, so a single request here
                    // never carries more than 100 keys.
                    return GetSettings_More(keys, act);
                }
                HttpTransferClient objRequest = new HttpTransferClient();

                objRequest.SetPostMode(2);

                objRequest.SetKeepAlive(true);
                // The serial number is always the first form parameter, ahead of the requested
                // keys.
                objRequest.AddParameter(ResourceLookup.StringTable.GetText(654), SystemPara.SN);

                //获取config配置项
                if (keys != null && keys.Count > 0)
                {
                    //遍历字符数组，加入Body变量中
                    for (int i = 0; i < keys.Count; i++)
                    {
                        // A key that URL-decodes to text containing '|' is replaced in the
                        // caller's list by its decoded form. The later match against reply lines
                        // then compares against that decoded text.
                        string temp = HttpUtility.UrlDecode(keys[i]);
                        if (temp.Split('|').Length > 1)
                        {
                            keys[i] = HttpUtility.UrlDecode(keys[i]);
                            objRequest.AddParameter(keys[i] ,"");
                        }
                        else
                        {
                            objRequest.AddParameter(keys[i] ,"");
                        }
                    }
                }

                // The path from string table entry 11890 is used as a format string: {0} receives
                // the site id and {1} the action. CdnQuery2 adds nothing when CDN mode is off.
                String url = SystemPara.SWT_SERVER_HOST + ResourceLookup.StringTable.GetText(11890) 
                    + CdnQuery2();

                String siteid = String.Empty;
                // The first three characters of Siteid are dropped, so a Siteid shorter than three
                // characters throws here and ends as code 6.
                if(SystemPara.Siteid!="") siteid = SystemPara.Siteid.Remove(0, 3);

                // An empty or null act falls back to the default action text from string table
                // entry 11972.
                StreamReader readerObj = objRequest.GetStreamReader(String.Format(url, siteid,
                    string.IsNullOrEmpty(act)? ResourceLookup.StringTable.GetText(11972) : act));

                if (objRequest.GetHasError())
                {
                    MyDebug.debug(ResourceLookup.StringTable.GetText(11984) + objRequest.GetLastErrorMessage());

                    result.Add(ResourceLookup.StringTable.GetText(3942), 3);
                    return result;
                }

                // Success is judged by a response header value compared ordinally with a fixed
                // string-table text, not by the body.
                String status = objRequest.BuildHeaders()[ResourceLookup.StringTable.GetText(12060)];

                if (String.Compare(status, ResourceLookup.StringTable.GetText(12066)) == 0)
                {
                    MemoryStream memoryStream = objRequest.GetMemoryStream(readerObj, false);

                    if (memoryStream.Length > 0)
                    {
                        StreamReader sr = new StreamReader(memoryStream);
                        
                        String lineData;

                        Char fgf = ' ';

                        JObject keyValue = new JObject();
                        String[] chunk;
                        String keySd;
                        // Each reply line is split on a single space. The first token is the key
                        // and the second is the URL-decoded value, so a line with no space throws
                        // on chunk[1].
                        while ((lineData = sr.ReadLine()) != null)
                        {
                            chunk = lineData.Split(fgf);
                            // Reply lines whose key was not requested are ignored.
                            if (keys.Contains(chunk[0]))
                            {
                                keySd = String.Empty;
                                keySd = chunk[0];
                                // JObject.Add throws if the reply repeats a key, which turns the
                                // whole call into code 6.
                                keyValue.Add(keySd, HttpUtility.UrlDecode(chunk[1]));
                            }
                        }

                        result.Add(ResourceLookup.StringTable.GetText(3942), 0);
                        result.Add(ResourceLookup.StringTable.GetText(3954), keyValue);
                    } 
                    else
                    {
                        MyDebug.debug(ResourceLookup.StringTable.GetText(12084));
                        // The status header matched but the body was empty.
                        result.Add(ResourceLookup.StringTable.GetText(3942), 4);
                    }
                } else
                {
                    MyDebug.debug(ResourceLookup.StringTable.GetText(12156) + status);
                    // The status header did not match the expected value.
                    result.Add(ResourceLookup.StringTable.GetText(3942), 5);
                }
                
            }
            catch(Exception ex)
            {
                result.Add(ResourceLookup.StringTable.GetText(3942), 6);
                MyDebug.debug(ResourceLookup.StringTable.GetText(12218) + ex.ToString());
            } 
            

            return result;
        }  

        /**
         * 分批次获取设置
         * 20170510 取key超过100个的情况
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JObject GetSettings_More(List<string> keys, string act)
        {
            // Values from every batch are merged into one keyValue. keyState counts failed
            // batches, and one failure discards everything gathered.
            JObject result = new JObject();
            JObject keyValue = new JObject();
            int keyState = 0;

            try
            {
                // n = Count/100 + 1. For example, 250 keys give 3 passes of 100, 100 and 50 keys.
                // With exactly 200 keys there are also 3 passes, and the last has an empty batch
                // that still sends a request holding only the serial number.
                int n = keys.Count / 100 + 1;
                List<String> key1 = new List<string>();
                List<String> key2 = new List<string>();
                List<String> keyN;

                //字典分页
                for (int t = 0; t < n; t++ )
                {
                    keyN = new List<string>();
                    // Pass 0 batches straight from the caller's list and fills key1 and key2 with
                    // full copies. The two lists then take turns holding the keys not yet sent.
                    if (t == 0)
                    {
                        keys.ForEach(o => { 
                            key1.Add(o); key2.Add(o);
                        });
                        keyN = keys;
                    }
                    else if (t % 2 == 0)
                    {
                        // On even passes key1 holds the remaining keys. key2 is rebuilt as a copy
                        // of key1, and keys sent in this pass are removed from key2.
                        key2.Clear();
                        keyN = key1;
                        key1.ForEach(o => { key2.Add(o); });
                    }
                    else
                    {
                        // On odd passes the roles swap. For 250 keys, pass 1 batches the 150 left
                        // in key2 and removes the 100 sent from key1, leaving 50 for pass 2.
                        key1.Clear();
                        keyN = key2;
                        key2.ForEach(o => { key1.Add(o); });
                    }

                    int i = 1;

                    HttpTransferClient objRequest = new HttpTransferClient();
                    objRequest.SetPostMode(2);
                    objRequest.SetKeepAlive(true);
                    objRequest.AddParameter(ResourceLookup.StringTable.GetText(654), 
                        SystemPara.SN);

                    if (keyN != null && keyN.Count > 0)
                    {
                        //遍历字符数组，加入Body变量中
                        for (int j = 0; j < keyN.Count; j++)
                        {
                            // i starts at 1, so at most 100 keys enter one request, and the keys
                            // after that stay in the remaining list for the next pass.
                            if (i > 100) break;

                            // Removal uses the key text before any in-place decoding below, so the
                            // remaining list keeps matching the original entries.
                            if (t % 2 == 0) key2.Remove(keyN[j]);
                            else key1.Remove(keyN[j]);

                            string temp = HttpUtility.UrlDecode(keyN[j]);

                            if (temp.Split('|').Length > 1)
                            {
                                keyN[j] = HttpUtility.UrlDecode(keyN[j]);
                                objRequest.AddParameter(keyN[j], "");
                            }
                            else
                            {
                                objRequest.AddParameter(keyN[j], "");
                            }

                            i++;
                        }
                    }

                    String url = SystemPara.SWT_SERVER_HOST + ResourceLookup.StringTable.GetText(11890)
                        + CdnQuery2();

                    String siteid = String.Empty;
                    if (SystemPara.Siteid != "") siteid = SystemPara.Siteid.Remove(0, 3);

                    StreamReader readerObj = objRequest.GetStreamReader(String.Format(url, siteid,
                        string.IsNullOrEmpty(act) ? ResourceLookup.StringTable.GetText(11972) : act));

                    if (objRequest.GetHasError())
                    {
                        MyDebug.debug(ResourceLookup.StringTable.GetText(11984) + objRequest.GetLastErrorMessage());
                        // A failed batch is logged and counted but does not stop later batches
                        // from being requested.
                        keyState += 1;
                    }
                    else
                    {
                        String status = objRequest.BuildHeaders()[ResourceLookup.StringTable.GetText(12060)];
                        if (String.Compare(status, ResourceLookup.StringTable.GetText(12066)) == 0)
                        {
                            MemoryStream memoryStream = objRequest.GetMemoryStream(readerObj, false);

                            if (memoryStream.Length > 0)
                            {
                                StreamReader sr = new StreamReader(memoryStream);

                                String lineData;

                                Char fgf = ' ';
                                String[] chunk;
                                String keySd;
                                while ((lineData = sr.ReadLine()) != null)
                                {
                                    chunk = lineData.Split(fgf);
                                    // Reply lines are matched only against the current batch,
                                    // though all matches go into the shared keyValue.
                                    if (keyN.Contains(chunk[0]))
                                    {
                                        keySd = String.Empty;
                                        keySd = chunk[0];
                                        keyValue.Add(keySd, HttpUtility.UrlDecode(chunk[1]));
                                    }
                                }
                            }
                            else
                            {
                                MyDebug.debug(ResourceLookup.StringTable.GetText(12084));
                                keyState += 1;
                            }
                        }
                        else
                        {
                            MyDebug.debug(ResourceLookup.StringTable.GetText(12156) + status);
                            keyState += 1;
                        }
                    }
                }

                // The batched path reports -1 if any batch failed, instead of the single-request
                // codes 3 to 5.
                if (keyState == 0)
                {
                    result.Add(ResourceLookup.StringTable.GetText(3942), 0);
                    result.Add(ResourceLookup.StringTable.GetText(3954), keyValue);
                }
                else
                {
                    result.Add(ResourceLookup.StringTable.GetText(3942), -1);
                }

            }
            catch (Exception ex)
            {
                result.Add(ResourceLookup.StringTable.GetText(3942), 6);
                MyDebug.debug(ResourceLookup.StringTable.GetText(12218) + ex.ToString());
            }

            return result;
        }  


        /** 保存配置
         * 
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JObject SaveSettings(JObject settings)
        {
            // Outcome codes under key 3942: 0 saved, -88 a value too large, 3 transport error, 4
            // unexpected status, 5 exception.
            bool allIsSucc = true;
            JObject result = new JObject();

            try
            {
                HttpTransferClient request = new HttpTransferClient();
                request.SetPostMode(2);
                request.SetKeepAlive(true);

                request.AddParameter(ResourceLookup.StringTable.GetText(654), SystemPara.SN);

                foreach (JProperty setting in settings.Properties())
                {
                    String requestBody = setting.Name;

                    // A value whose text exceeds 100 * 1024 = 102400 characters stops the loop,
                    // and nothing is sent.
                    if(setting.Value.ToString().Length > 100 * 1024)
                    {
                        allIsSucc = false;
                        break;
                    }

                    // Names that decode to text containing '|' are sent decoded, matching how
                    // GetSettings treats keys.
                    if (HttpUtility.UrlDecode(setting.Name).Split('|').Length > 1)
                    {
                        requestBody = HttpUtility.UrlDecode(setting.Name);
                        request.AddParameter(requestBody,
                            setting.Value.ToString());
                    }
                    else
                    {
                        request.AddParameter(setting.Name,
                            setting.Value.ToString());
                    }
                }

                if (allIsSucc == false)
                {
                    MyDebug.debug(ResourceLookup.StringTable.GetText(12276));
                    result.Add(ResourceLookup.StringTable.GetText(3942), -88);
                    return result;
                }

                // Same URL scheme as the fetch, but the path from entry 12362 takes only the site
                // id as {0}.
                String url2 = SystemPara.SWT_SERVER_HOST + ResourceLookup.StringTable.GetText(12362)
                    + CdnQuery2();

                String siteid2 = String.Empty;
                if (SystemPara.Siteid != "") siteid2 = SystemPara.Siteid.Remove(0, 3);

                // The response text is not used. Only the error flag and the status header decide
                // the outcome.
                request.GetString(String.Format(url2, siteid2));

                if (request.GetHasError())
                {
                    MyDebug.debug(ResourceLookup.StringTable.GetText(12460) + request.GetLastErrorMessage());
                    result.Add(ResourceLookup.StringTable.GetText(3942), 3);
                    return result;
                }

                String status2 = request.BuildHeaders()[ResourceLookup.StringTable.GetText(12060)];

                // The save expects a different header text (entry 12538) from the fetch (entry
                // 12066).
                if (String.Compare(status2, ResourceLookup.StringTable.GetText(12538)) == 0)
                {
                    result.Add(ResourceLookup.StringTable.GetText(3942), 0);
                } else
                {
                    result.Add(ResourceLookup.StringTable.GetText(3942), 4);
                    MyDebug.debug(ResourceLookup.StringTable.GetText(12546) + status2);
                }

            }
            catch (Exception ex)
            {
                result.Add(ResourceLookup.StringTable.GetText(3942), 5);
                MyDebug.debug(ResourceLookup.StringTable.GetText(12610) + ex.ToString());
            }

            return result;
        }

        /** 获取CDN查询参数
         * 
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String CdnQuery2()
        {
            string result = "";
            do
            {
                // do/while(false) lets break skip to the return, leaving the suffix empty when CDN
                // mode is off. When it is on, the suffix is the string-table prefix followed by
                // the serial number.
                if (!SystemPara.CDNHTTP) break;

                result = ResourceLookup.StringTable.GetText(12670) + SystemPara.SN;
            } while (false);

            return result;
        }
    }
}

/*
 * Sends records of several shapes to a remote service as JSON POSTs and reports whether the
 * service accepted them. Every method follows the same pattern: reject the call when the first two
 * values are empty, build a JObject that starts with the current account's id, followed by the
 * caller's values under keys returned by DecryptString, then post it to a URL formatted from
 * BaseUrl, the account id and key, the machine code and the current time. A reply counts as
 * accepted only when it parses to a non-empty JSON object whose status field, read through
 * GetIntFromObject, equals 0. Each method makes at most two attempts, logs the last reply after a
 * second failure, and turns any exception into a logged false, so callers only ever see a bool.
 */
using System;
using System.Management;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;

namespace SolteTro.LR
{
    public partial class TXAdvertTGManager
    {
        /// <summary>
        /// Needs a usable token before doing anything else: the raw token goes through
        /// GetValidToken, and an empty result ends the call with false without posting. The posted
        /// body carries the six values, a fixed integer 3 and the validated token. Arguments are
        /// cast to string, so passing a non-string object throws InvalidCastException, which the
        /// outer catch logs and turns into false.
        /// </summary>
        private static bool SubmitAndVerify(object value1, object value2, object value3, object value4, object value5, object value6, object token)
        {
            try
            {
                string validToken = GetValidToken((string)token);
                if (IsEmpty(validToken))
                {
                    return false;
                }
                if (IsEmpty((string)value1) || IsEmpty((string)value2))
                {
                    return false;
                }
                // used records whether one failed attempt has already happened, so the loop below
                // posts at most twice. Example: the first reply has status 1, used becomes true
                // and the loop repeats; the second reply also fails, used is now true, the loop
                // breaks and the failure is logged.
                bool used = false;
                JObject jo = new JObject();
                jo.Add(DecryptString(14682), GetAccountId(GetCurrentAccount()));
                jo.Add(DecryptString(16222), (string)value1);
                jo.Add(DecryptString(66418), (string)value2);
                jo.Add(DecryptString(720462), (string)value3);
                jo.Add(DecryptString(720484), (string)value4);
                jo.Add(DecryptString(278996), (string)value5);
                jo.Add(DecryptString(541930), (string)value6);
                // Unlike the other fields, this one is a JSON integer rather than a string, and it
                // is the same constant on every call.
                jo.Add(DecryptString(940118), 3);
                jo.Add(DecryptString(278978), validToken);
                string postResponse;
                while (true)
                {
                    // The URL is rebuilt inside the loop, so a retry re-reads the current account,
                    // machine code and time instead of reusing the first attempt's values, while
                    // the body string is the same on both attempts. The last two arguments to
                    // HttpPost are false and true in every method here.
                    postResponse = HttpPost(string.Format(DecryptString(940136), BaseUrl, GetAccountId(GetCurrentAccount()), GetAccountKey(GetCurrentAccount()), GetMachineCode(GetMachineInfo()), FormatTime(GetCurrentTime())), jo.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), false, true);
                    JObject jPost = null;
                    if (!IsEmpty(postResponse))
                    {
                        // A reply that is not valid JSON, or is JSON but not an object (an array,
                        // for example, makes the cast throw), is swallowed here and leaves jPost
                        // null. It then counts as a failed attempt instead of ending the method.
                        try { jPost = (JObject)JsonConvert.DeserializeObject(postResponse); }
                        catch { }
                    }
                    // Success needs all four checks in this order: a parsed object, at least one
                    // property, the status field present, and its integer value equal to 0. The
                    // null check on GetValue comes before GetIntFromObject, so a missing field is
                    // never passed to it, and a reply of {} fails at the Count test.
                    if (jPost != null && jPost.Count > 0 && jPost.GetValue(DecryptString(36698)) != null && GetIntFromObject(jPost.GetValue(DecryptString(36698))) == 0)
                    {
                        return true;
                    }
                    if (used)
                    {
                        break;
                    }
                    used = true;
                }
                // Reached only after two failed attempts. postResponse holds the second reply,
                // which may be empty if the request returned nothing.
                WriteLog(DecryptString(940294) + postResponse);
                return false;
            }
            catch (Exception ex)
            {
                // Any exception raised while building the body, formatting the URL or posting ends
                // up here, including failed casts of non-string arguments. The method reports
                // false instead of propagating the exception.
                WriteLog(DecryptString(940410) + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same request-and-retry flow as SubmitAndVerify but without a token: there is
        /// no GetValidToken call and no integer field. The fifth value goes under its own key, not
        /// the keys SubmitAndVerify uses for value5 and value6.
        /// </summary>
        private static bool SubmitBasic(object value1, object value2, object value3, object value4, object value5)
        {
            try
            {
                // Only the first two values are required; value3 to value5 are added to the body
                // as given, with no checks.
                if (IsEmpty((string)value1) || IsEmpty((string)value2))
                {
                    return false;
                }
                bool used = false;
                JObject jo = new JObject();
                jo.Add(DecryptString(14682), GetAccountId(GetCurrentAccount()));
                jo.Add(DecryptString(16222), (string)value1);
                jo.Add(DecryptString(66418), (string)value2);
                jo.Add(DecryptString(720462), (string)value3);
                jo.Add(DecryptString(720484), (string)value4);
                jo.Add(DecryptString(540148), (string)value5);
                string postResponse;
                while (true)
                {
                    postResponse = HttpPost(string.Format(DecryptString(940532), BaseUrl, GetAccountId(GetCurrentAccount()), GetAccountKey(GetCurrentAccount()), GetMachineCode(GetMachineInfo()), FormatTime(GetCurrentTime())), jo.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), false, true);
                    JObject jPost = null;
                    if (!IsEmpty(postResponse))
                    {
                        try { jPost = (JObject)JsonConvert.DeserializeObject(postResponse); }
                        catch { }
                    }
                    // Uses the same acceptance rule as every method here and reads the same status
                    // key, so a change to the reply format affects every submit path at once.
                    if (jPost != null && jPost.Count > 0 && jPost.GetValue(DecryptString(36698)) != null && GetIntFromObject(jPost.GetValue(DecryptString(36698))) == 0)
                    {
                        return true;
                    }
                    if (used)
                    {
                        break;
                    }
                    used = true;
                }
                // Each method uses its own log prefix, so the log shows which submit path failed.
                WriteLog(DecryptString(940682) + postResponse);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog(DecryptString(940790) + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Note the parameter order: token is fifth and value5 is last, and value5 is stored under
        /// the same key that SubmitWithDetails uses for its value6. The token is resolved only
        /// after the value checks pass. Its result is added to the body without the emptiness test
        /// that SubmitAndVerify applies, so an empty result is still posted.
        /// </summary>
        private static bool SubmitWithRecord(object value1, object value2, object value3, object value4, object token, object value5)
        {
            try
            {
                if (IsEmpty((string)value1) || IsEmpty((string)value2))
                {
                    return false;
                }
                string validToken = GetValidToken((string)token);
                bool used = false;
                JObject jo = new JObject();
                jo.Add(DecryptString(14682), GetAccountId(GetCurrentAccount()));
                jo.Add(DecryptString(16222), (string)value1);
                jo.Add(DecryptString(66418), (string)value2);
                jo.Add(DecryptString(720462), (string)value3);
                jo.Add(DecryptString(720484), (string)value4);
                jo.Add(DecryptString(20290), (string)value5);
                jo.Add(DecryptString(278978), validToken);
                string postResponse;
                while (true)
                {
                    // Each method formats its URL from its own template, but the placeholder
                    // arguments are the same five values in the same order.
                    postResponse = HttpPost(string.Format(DecryptString(940904), BaseUrl, GetAccountId(GetCurrentAccount()), GetAccountKey(GetCurrentAccount()), GetMachineCode(GetMachineInfo()), FormatTime(GetCurrentTime())), jo.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), false, true);
                    JObject jPost = null;
                    if (!IsEmpty(postResponse))
                    {
                        try { jPost = (JObject)JsonConvert.DeserializeObject(postResponse); }
                        catch { }
                    }
                    if (jPost != null && jPost.Count > 0 && jPost.GetValue(DecryptString(36698)) != null && GetIntFromObject(jPost.GetValue(DecryptString(36698))) == 0)
                    {
                        return true;
                    }
                    if (used)
                    {
                        break;
                    }
                    used = true;
                }
                WriteLog(DecryptString(941070) + postResponse);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog(DecryptString(941196) + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Posts value1 to value4 under the keys shared by every method, then value5, value6 and
        /// value7 under three further keys. SubmitExtendedReport builds this same top level and
        /// adds a nested object.
        /// </summary>
        private static bool SubmitWithDetails(object value1, object value2, object value3, object value4, object value5, object value6, object value7)
        {
            try
            {
                if (IsEmpty((string)value1) || IsEmpty((string)value2))
                {
                    return false;
                }
                bool used = false;
                JObject jo = new JObject();
                jo.Add(DecryptString(14682), GetAccountId(GetCurrentAccount()));
                jo.Add(DecryptString(16222), (string)value1);
                jo.Add(DecryptString(66418), (string)value2);
                jo.Add(DecryptString(720462), (string)value3);
                jo.Add(DecryptString(720484), (string)value4);
                jo.Add(DecryptString(720506), (string)value5);
                jo.Add(DecryptString(20290), (string)value6);
                jo.Add(DecryptString(45458), (string)value7);
                string postResponse;
                while (true)
                {
                    postResponse = HttpPost(string.Format(DecryptString(941328), BaseUrl, GetAccountId(GetCurrentAccount()), GetAccountKey(GetCurrentAccount()), GetMachineCode(GetMachineInfo()), FormatTime(GetCurrentTime())), jo.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), false, true);
                    JObject jPost = null;
                    if (!IsEmpty(postResponse))
                    {
                        try { jPost = (JObject)JsonConvert.DeserializeObject(postResponse); }
                        catch { }
                    }
                    if (jPost != null && jPost.Count > 0 && jPost.GetValue(DecryptString(36698)) != null && GetIntFromObject(jPost.GetValue(DecryptString(36698))) == 0)
                    {
                        return true;
                    }
                    if (used)
                    {
                        break;
                    }
                    used = true;
                }
                WriteLog(DecryptString(941480) + postResponse);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog(DecryptString(941590) + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds the same top-level fields as SubmitWithDetails and adds the five detail values as
        /// a nested object. The reply check and retry behave exactly as in the flatter methods.
        /// </summary>
        private static bool SubmitExtendedReport(object value1, object value2, object value3, object value4, object value5, object value6, object value7, object detail1, object detail2, object detail3, object detail4, object detail5)
        {
            try
            {
                if (IsEmpty((string)value1) || IsEmpty((string)value2))
                {
                    return false;
                }
                bool used = false;
                JObject jo = new JObject();
                jo.Add(DecryptString(14682), GetAccountId(GetCurrentAccount()));
                jo.Add(DecryptString(16222), (string)value1);
                jo.Add(DecryptString(66418), (string)value2);
                jo.Add(DecryptString(720462), (string)value3);
                jo.Add(DecryptString(720484), (string)value4);
                jo.Add(DecryptString(720506), (string)value5);
                jo.Add(DecryptString(20290), (string)value6);
                jo.Add(DecryptString(45458), (string)value7);
                // The detail values are not validated; they are collected in their own object and
                // attached under a single key, so the posted JSON is one level deeper. jo1 is
                // filled before it is attached, and the body is serialized only inside the loop,
                // so both attempts send the complete nested object.
                JObject jo1 = new JObject();
                jo1.Add(DecryptString(29158), (string)detail1);
                jo1.Add(DecryptString(29076), (string)detail2);
                jo1.Add(DecryptString(720526), (string)detail3);
                jo1.Add(DecryptString(413942), (string)detail4);
                jo1.Add(DecryptString(455076), (string)detail5);
                jo.Add(DecryptString(272590), jo1);
                string postResponse;
                while (true)
                {
                    postResponse = HttpPost(string.Format(DecryptString(941706), BaseUrl, GetAccountId(GetCurrentAccount()), GetAccountKey(GetCurrentAccount()), GetMachineCode(GetMachineInfo()), FormatTime(GetCurrentTime())), jo.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), false, true);
                    JObject jPost = null;
                    if (!IsEmpty(postResponse))
                    {
                        try { jPost = (JObject)JsonConvert.DeserializeObject(postResponse); }
                        catch { }
                    }
                    if (jPost != null && jPost.Count > 0 && jPost.GetValue(DecryptString(36698)) != null && GetIntFromObject(jPost.GetValue(DecryptString(36698))) == 0)
                    {
                        return true;
                    }
                    if (used)
                    {
                        break;
                    }
                    used = true;
                }
                WriteLog(DecryptString(941872) + postResponse);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog(DecryptString(941996) + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sends the smallest body: the account id and four values, with no token and no extra
        /// fields. It posts to its own URL template under the same two-attempt rule.
        /// </summary>
        private static bool SubmitMinimal(object value1, object value2, object value3, object value4)
        {
            try
            {
                if (IsEmpty((string)value1) || IsEmpty((string)value2))
                {
                    return false;
                }
                bool used = false;
                JObject jo = new JObject();
                jo.Add(DecryptString(14682), GetAccountId(GetCurrentAccount()));
                jo.Add(DecryptString(16222), (string)value1);
                jo.Add(DecryptString(66418), (string)value2);
                jo.Add(DecryptString(720462), (string)value3);
                jo.Add(DecryptString(720484), (string)value4);
                string postResponse;
                while (true)
                {
                    postResponse = HttpPost(string.Format(DecryptString(942126), BaseUrl, GetAccountId(GetCurrentAccount()), GetAccountKey(GetCurrentAccount()), GetMachineCode(GetMachineInfo()), FormatTime(GetCurrentTime())), jo.ToString(Newtonsoft.Json.Formatting.None, new JsonConverter[0]), false, true);
                    JObject jPost = null;
                    if (!IsEmpty(postResponse))
                    {
                        try { jPost = (JObject)JsonConvert.DeserializeObject(postResponse); }
                        catch { }
                    }
                    if (jPost != null && jPost.Count > 0 && jPost.GetValue(DecryptString(36698)) != null && GetIntFromObject(jPost.GetValue(DecryptString(36698))) == 0)
                    {
                        return true;
                    }
                    if (used)
                    {
                        break;
                    }
                    used = true;
                }
                // After the second failed reply, this logs it with this method's prefix and
                // returns false.
                WriteLog(DecryptString(942306) + postResponse);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog(DecryptString(942438) + ex.Message.ToString());
                return false;
            }
        }
    }
}

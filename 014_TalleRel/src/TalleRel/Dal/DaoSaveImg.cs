/*
 * Forwards a JSON request to an HTTP endpoint and reports the outcome. SaveImg parses the caller's
 * JSON, splits one of its values on commas, builds a new JSON payload stamped with
 * SystemPara.Siteid, posts it, and returns a three-field JSON reply. ShowView either launches a
 * URL built from the site id or posts a site-id query and reports when its boolean flag comes back
 * false. Both methods turn any exception into a returned message instead of throwing. The internal
 * helpers are thin casting wrappers, and every literal comes from ResourceStrings by numeric key.
 */
using TalleRel.Common;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace TalleRel.Dal
{
    public class DaoSaveImg
    {

        /// <summary>
        /// The reply always has the same three fields, whether the call worked or not. On success
        /// they hold the service's boolean, its message and a rebuilt string. On failure they hold
        /// false, the exception text and an empty string.
        /// </summary>
        public static string SaveImg(string para)
        {
            var result = new JObject();
            string reImg = "";
            string r = "";
            bool hasImg = false;
            try
            {
                var jo = ParseJson(para);
                string u = GetJsonValue(jo, GetString(36412)).ToString();
                // The code needs at least one comma. With "a,b" the type test reads sa[0]="a" and
                // the payload data is sa[1]="b". Any text after a second comma is dropped. With no
                // comma, sa[1] throws, and the catch returns that error.
                string[] sa = SplitText(u, new char[] { ',' });
                string fpath = GetJsonValue(jo, GetString(36432)).ToString();

                string filename = "";
                // If the path equals either resource string, no file name is sent and filename
                // stays empty. Otherwise only the last path segment is kept, so "x/y/z.png" sends
                // "z.png".
                if (IsEqual(fpath, GetString(36448)) == false && IsEqual(fpath, GetString(36592)) == false)
                {
                    filename = GetFileNameOf(fpath);
                }

                string srckey = GetJsonValue(jo, GetString(36738)).ToString();
                string data = sa[1];
                string srctype = GetString(36758);
                if (ContainsText(sa[0], GetString(27740)))
                {
                    srctype = GetString(36768);
                }
                else if (ContainsText(sa[0], GetString(27790)))
                {
                    srctype = GetString(36780);
                }

                JObject j1 = new JObject();
                AddJsonField(j1, GetString(418), ToJsonToken(SystemPara.Siteid));
                AddJsonField(j1, GetString(36738), ToJsonToken(srckey));
                AddJsonField(j1, GetString(36790), ToJsonToken(srctype));
                AddJsonField(j1, GetString(36814), ToJsonToken(data));
                AddJsonField(j1, GetString(36432), ToJsonToken(filename));

                string r1 = PostRequest(GetString(36836), j1.ToString());

                var jo1 = ParseJson(r1);
                // bool.Parse accepts only "True" or "False", ignoring case. A missing field makes
                // ToString throw a null reference first. Either failure lands in the catch, and
                // hasImg stays false.
                hasImg = ParseBool(GetJsonValue(jo1, GetString(14358)).ToString());
                r = GetJsonValue(jo1, GetString(14376)).ToString();
                // The returned string is a resource base string with one piece removed, followed
                // by the service's value with one substring swapped for another.
                reImg = ConcatTwo(ReplaceText(GetString(27980), GetString(36996), ""), ReplaceText(GetJsonValue(jo1, GetString(7860)).ToString(), GetString(3140), GetString(3146)));
            }
            catch (Exception ex)
            {
                r = GetExceptionMessage(ex);
            }
            // These fields are added after the try, so the exception path still produces a
            // well-formed object.
            AddJsonField(result, GetString(14358), BoolToJsonToken(hasImg));
            AddJsonField(result, GetString(14376), ToJsonToken(r));
            AddJsonField(result, GetString(7860), ToJsonToken(reImg));
            return result.ToString();
        }

        /// <summary>
        /// Returns an empty string on success. It returns a resource message only when the query
        /// reports false, and the exception text when a step fails.
        /// </summary>
        public static string ShowView(string para)
        {
            string r = "";
            try
            {
                string url = ConcatThree(ReplaceText(GetString(27980), GetString(36996), GetString(37008)), SystemPara.Siteid, GetString(37040));
                // When para matches the resource string, only the browser or shell launch happens
                // and no request is sent.
                if (IsEqual(para, GetString(15022)))
                {
                    StartProcess(url);
                }
                else
                {
                    var j1 = new JObject();
                    AddJsonField(j1, GetString(418), ToJsonToken(SystemPara.Siteid));
                    string json = PostRequest(GetString(37066), j1.ToString());
                    var jo = ParseJson(json);
                    bool hasimg = ParseBool(GetJsonValue(jo, GetString(14358)).ToString());
                    if (hasimg == false)
                    {
                        r = GetString(37214);
                    }
                }
            }
            catch (Exception ex)
            {
                r = GetExceptionMessage(ex);
            }
            return r;

        }

        internal static JObject ParseJson(object e)
        {
            return JObject.Parse((string)e);
        }
        /// <summary>
        /// Every literal in this class is looked up through this call.
        /// </summary>
        internal static string GetString(int e)
        {
            return (string)ResourceStrings.StringTable.L8tSUGJeEM(e);
        }
        internal static JToken GetJsonValue(object e, object m)
        {
            return ((JObject)e)[(string)m];
        }
        internal static string[] SplitText(object e, object m)
        {
            return ((string)e).Split((char[])m);
        }
        internal static bool IsEqual(object e, object m)
        {
            return ((string)e).Equals((string)m);
        }
        internal static string GetFileNameOf(object e)
        {
            return Path.GetFileName((string)e);
        }
        internal static bool ContainsText(object e, object m)
        {
            return ((string)e).Contains((string)m);
        }
        internal static JToken ToJsonToken(object e)
        {
            // The input is cast to string before the implicit JToken conversion, so any non-string
            // argument fails with an invalid cast.
            return (JToken)(string)e;
        }
        internal static void AddJsonField(object e, object m, object o)
        {
            ((JObject)e).Add((string)m, (JToken)o);
        }
        internal static string PostRequest(object e, object m)
        {
            return HttpUtil.SendHttpPost((string)e, (string)m);
        }
        internal static bool ParseBool(object e)
        {
            return bool.Parse((string)e);
        }
        internal static string ReplaceText(object e, object m, object o)
        {
            return ((string)e).Replace((string)m, (string)o);
        }
        internal static string ConcatTwo(object e, object m)
        {
            return string.Concat((string)e, (string)m);
        }
        internal static string GetExceptionMessage(object e)
        {
            return ((Exception)e).Message;
        }
        internal static JToken BoolToJsonToken(bool e)
        {
            return (JToken)e;
        }
        internal static string ConcatThree(object e, object m, object o)
        {
            return string.Concat((string)e, (string)m, (string)o);
        }
        internal static object StartProcess(object e)
        {
            // Process.Start hands the string to the operating system. The returned Process object
            // is not used by ShowView.
            return System.Diagnostics.Process.Start((string)e);
        }

    }
}

/*
 * Sends image-save and view requests for the current site (SystemPara.Siteid) to HTTP endpoints
 * and turns the JSON replies into results. SaveImg reads a JSON parameter, takes a type and a name
 * from a comma-separated field, posts them with a path and an image file name, and returns a JSON
 * object with a success flag, a message and data. ShowView either opens a URL or posts the site id
 * and returns a message when the reply reports failure. Both methods catch every exception and
 * return its message instead of throwing.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using TalleRel.Common;
using Newtonsoft.Json.Linq;
using TalleRel.Dal;

namespace TalleRel.Dal
{
    public class DaoSaveImg
    {
        /// <summary>
        /// 转入入口
        /// </summary>
        public static string SaveImg(string para)
        {
            // These defaults stand on failure, so a caught exception still yields isSuccess false
            // and empty data.
            string re = "";
            bool isSuccess = false;
            string msg = "";
            string data = "";

            JObject paraObj = new JObject();

            try
            {
                JObject param = JObject.Parse(para);
                string m = param[LookupText(33816)].ToString();
                string[] ms = m.Split(',');
                string imgdata = param[LookupText(33836)].ToString();
                string img_path = "";
                // Unless the image field equals either looked-up value, only its file name is
                // kept, e.g. "C:\a\b.png" becomes "b.png"; otherwise img_path stays empty.
                if (!(imgdata.Equals(LookupText(33852)) || imgdata.Equals(LookupText(33990))))
                {
                    img_path = Path.GetFileName(imgdata);
                }
                string path = param[LookupText(34130)].ToString();
                // The split field needs at least two parts; with fewer, this index throws and the
                // catch reports the message.
                string name = ms[1];
                string type = LookupText(34150);
                // If the first part matches both markers, the first check wins.
                if (ms[0].Contains(LookupText(25368)))
                {
                    type = LookupText(34160);
                }
                else if (ms[0].Contains(LookupText(25418)))
                {
                    type = LookupText(34172);
                }

                JObject para_out = new JObject();
                para_out.Add(LookupText(238), SystemPara.Siteid);
                para_out.Add(LookupText(34130), path);
                para_out.Add(LookupText(34182), type);
                para_out.Add(LookupText(34206), name);
                para_out.Add(LookupText(33836), img_path);

                string result = HttpUtil.SendHttpPost(LookupText(34228), para_out.ToString());
                JObject out_json = JObject.Parse(result);

                // bool.Parse throws unless the flag text is "True" or "False", case-insensitive.
                isSuccess = bool.Parse(out_json[LookupText(3172)].ToString());
                msg = out_json[LookupText(3190)].ToString();
                // The returned data is a base address with one substring removed, followed by the
                // reply's data field after a substitution.
                data = LookupText(25608).Replace(LookupText(34382), "") + out_json[LookupText(9828)].ToString().Replace(LookupText(5112), LookupText(5118));
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }

            paraObj.Add(LookupText(3172), isSuccess);
            paraObj.Add(LookupText(3190), msg);
            paraObj.Add(LookupText(9828), data);
            re = paraObj.ToString();
            return re;
        }

        /// <summary>
        /// 入口
        /// </summary>
        public static string ShowView(string para)
        {
            string re = "";
            try
            {
                string url = LookupText(25608).Replace(LookupText(34382), LookupText(34394)) + SystemPara.Siteid + LookupText(34426);
                // When para matches, the URL is opened and an empty string is returned without any
                // post.
                if (para.Equals(LookupText(3384)))
                {
                    Process.Start(url);
                }
                else
                {
                    JObject paraObj = new JObject();
                    paraObj.Add(LookupText(238), SystemPara.Siteid);
                    string result = HttpUtil.SendHttpPost(LookupText(34452), paraObj.ToString());
                    JObject out_json = JObject.Parse(result);
                    if (!bool.Parse(out_json[LookupText(3172)].ToString()))
                    {
                        // re stays empty when the reply reports success.
                        re = LookupText(34594);
                    }
                }
            }
            catch (Exception ex)
            {
                re = ex.Message;
            }
            return re;
        }

        /// <summary>
        /// Maps a numeric id to its text; every key, URL and message in this class comes from here.
        /// </summary>
        private static string LookupText(int id)
        {
            return App.Hashing.CryptoHelper.DecryptString(id);
        }
    }
}

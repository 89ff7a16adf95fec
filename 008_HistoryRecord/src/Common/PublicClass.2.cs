using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static partial class PublicClass
    {
#if REPORT_OTHER_PROGRAM // another program's chat-kind names (GetDelayChatKindName, GetChatKindNameByKind stand nowhere); its callers stay out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetChatKindName(string chatkind, int wordscount, int owordscount)
        {
            string chatKindName;
            // Kinds 5, 6 and 7 are named by word counts; everything else by kind alone. A
            // non-numeric kind throws FormatException here.
            if (Convert.ToInt32(chatkind) > 4 && Convert.ToInt32(chatkind) < 8)
            {
                chatKindName = GetDelayChatKindName(chatkind, wordscount, owordscount);
            }
            else
            {
                chatKindName = GetChatKindNameByKind(chatkind);
            }
            return chatKindName;
        }

#endif
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSwtNameByIndex(string index)
        {
            string name = "";

            try
            {
                // The loop does not stop at the first match, so with duplicate indexes the last
                // matching name wins; no match returns "".
                for (int i = 0; i < PublicData.Instance.HistoryInitData.customerTypeList.Count; i++)
                {
                    bool flag = PublicData.Instance.HistoryInitData.customerTypeList[i].colorIndex == index;

                    if (flag)
                    {
                        name = PublicData.Instance.HistoryInitData.customerTypeList[i].name;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug("GetSwtNameByIndex", ex);
            }

            return name;
        }

#if REPORT_OTHER_PROGRAM // another program's call-centre report and speech helpers (PublicString, ComAppConfig, HistoryHelper stand nowhere); their callers stay out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tuple<int, int> GetSearchConditionByReportName(string reportName)
        {
            var reportConfigAll = ComReportConfig.GetAllReport();

            // FirstOrDefault gives null when no report has this name, and the next line then
            // throws NullReferenceException.
            ReportXMLModel reportInfo =
                reportConfigAll.Where(w => w.reportName == reportName).FirstOrDefault();
            // Item1 is the sub-category, Item2 the default category.
            return new Tuple<int, int>(reportInfo.subCategory, reportInfo.defaultCategory);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SpeechToText(string filePath, string token)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            byte[] array;


            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Buffer is sized from the length read before the stream opens; a file that
                // changes size in between gives a short or truncated read.
                array = new byte[fileInfo.Length];
                // A single Read call is trusted to fill the whole buffer; its return value is not
                // checked.
                fs.Read(array, 0, array.Length);
            }

            string result = "";

            HttpWebRequest request = null;
            HttpWebResponse response = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(
                    PublicString.asrApiUrl + "?dev_pid=" + ComAppConfig.asrDevPid + "&lan=" + ComAppConfig.lanEnum.ToString() + "&cuid=" + PublicString.cuid + "&token=" + token);
                request.Method = "POST";
                
                byte[] bytes = array;
                // Content type states 16000 Hz WAV; audio at another rate is still sent with this
                // header.
                request.ContentType = "audio/wav;rate=16000";
                request.ContentLength = array.Length;
                // Timeout is in milliseconds, so 30000000 is about 8.3 hours, in effect no limit
                // for one request.
                request.Timeout = 30000000;

                Stream stream = request.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();

                response = (HttpWebResponse)request.GetResponse();
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                result = streamReader.ReadToEnd();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                // Any failure is logged and an empty string is returned, so callers cannot tell an
                // error from an empty transcript.
                HistoryHelper.Logger.Error(CommonEnum.ErrCode.E1001, ex.ToString());
            }
            finally
            {
                if (request != null)
                {
                    // Abort in finally releases the connection whether or not the call succeeded.
                    request.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpeeachTextToken(BaiDuAppKey baiDuAppKey)
        {
            string result;
            string text = string.Empty;
            try
            {
                string url = PublicString.baiDuToken1 + baiDuAppKey.apiKey + PublicString.baiDuToken2 + baiDuAppKey.secretKey;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    text = streamReader.ReadToEnd();
                }
                JObject jobject = JObject.Parse(text);
                // If the reply has no access token field, the raw response body is returned as the
                // token.
                if (jobject[PublicString.accessToken] != null)
                {
                    text = jobject[PublicString.accessToken].ToString();
                }
                result = text;
                return result;
            }
            catch (Exception ex)
            {
                // On failure the result is whatever text was read before the error, possibly "" or
                // the raw body.
                HistoryHelper.Logger.Error(CommonEnum.ErrCode.E1008, ex);
            }
            result = text;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSubReprortNmaeOfDefaultReportName()
        {
            string subReportName = string.Empty;
            try
            {
                List<ReportXMLModel> allReport = ComReportConfig.GetAllReport();
                // A missing default report throws here and falls into the catch below.
                int defaultCategory = allReport.Where((ReportXMLModel w) => w.reportName == PublicString.HTJJMODIFY_REPORTNAME).FirstOrDefault<ReportXMLModel>().defaultCategory;
                // A default category that matches no enum value leaves the name "" without
                // reaching the fallback.
                foreach (CommonEnum.SubReportCategory subReportCategory in Enum.GetValues(typeof(CommonEnum.SubReportCategory)))
                {
                    if ((int)subReportCategory == defaultCategory)
                    {
                        subReportName = subReportCategory.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                HistoryHelper.Logger.Error(CommonEnum.ErrCode.E1016, ex);
                // Exceptions fall back to a fixed sub-report category name.
                subReportName = CommonEnum.SubReportCategory.法人接处警历史记录登记.ToString();
            }
            return subReportName;
        } 
#endif
    }
}

/*
 * Turns text sent from the page into a filtered sentence list and reports back by running script
 * on pForm. ObtainSentenceInfo reads the first argument and hands it to GetSegmentWord, which asks
 * SegmentWord for the remote result and keeps each non-"normal" sentence with a flag. SegmentWord
 * posts the text together with the current websiteid.
 */
using System;
using System.Threading.Tasks;
using HistoryRecord.Model;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using HistoryRecord.Common;
using HistoryRecord.Common.Http;
using Newtonsoft.Json.Linq;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    partial class HistoryDetailInfoBLL:JSObject
    {
        /// <summary>
        /// If the first argument is missing or empty, no script runs at all, not even the hint
        /// hide. Otherwise the finally block hides the hint after either outcome.
        /// </summary>
        public async void ObtainSentenceInfo(object sender, CfrV8HandlerExecuteEventArgs e) {
            if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                try
                {
                    string text = e.Arguments[0].ToString();
                    JArray textList = await GetSegmentWord(text);
                    PublicClass.ExecuteJS("SentenceBreakSucess(" + JsonConvert.SerializeObject(textList) + ")", pForm);
                }
                catch (Exception)
                {
                    // Any failure ends here, including one thrown by GetSegmentWord when the
                    // service gave no data.
                    PublicClass.ExecuteJS("ExceptionHandlingMethod(" +JsonConvert.SerializeObject("获取分词数据错误:") + ")", pForm);
                }
                finally {
                    PublicClass.ExecuteJS("HideLoadHintForReach()", pForm);
                }
            }
        }

        /// <summary>
        /// 获取识句分词结果
        /// </summary>
        /// <param name="text">分词文本</param>
        /// <returns></returns>
        public async Task<JArray> GetSegmentWord(string text)
        {
            JObject obj = await SegmentWord(text);
            // An empty object from SegmentWord has no "sentences" key, so this line throws and the
            // caller reports the error.
            JArray textList = JArray.Parse(obj["sentences"].ToString());
            JArray resultData = new JArray();
            for (int i = 0; i < textList.Count; i++)
            {
                JObject dict = new JObject();
                JObject dataInfo = JObject.Parse(textList[i].ToString());

                // Both "bad" and "negative" count as bad; the flag is stored as the string "true"
                // or "false".
                bool hasBadText = dataInfo["sentiment"].ToString() == "bad" || dataInfo["sentiment"].ToString() == "negative";
                if (hasBadText)
                {
                    dict.Add("isBad", "true");
                }
                else {
                    dict.Add("isBad", "false");
                }

                // For example, "positive" is kept with isBad "false", while "normal" is dropped.
                if (dataInfo["sentiment"].ToString() != "normal") {
                    dict.Add("text", dataInfo["text"].ToString());
                    resultData.Add(dict);
                }
            }
            return resultData;
        }

        /// <summary>
        /// 远程获取分句分词数据
        /// </summary>
        /// <returns></returns>
        public async Task<JObject> SegmentWord(string text)
        {
            JObject returnInfo = new JObject();
            try
            {
                JObject data = new JObject();
                data.Add("websiteid", PublicData.Instance.HistoryInitData.websiteid);
                data.Add("text", text);
                string postData = data.ToString(Formatting.None);
                string responseData = await HttpUtil.SendHttpPostAsync("https://semantics.example/api/segment", postData, 60000);
                // An empty response leaves the returned object empty.
                if (responseData.Length > 0)
                {
                    JObject responseInfo = JObject.Parse(responseData);
                    returnInfo = JObject.Parse(responseInfo["data"].ToString());
                }
            }
            catch (Exception)
            {
            }
            // Exceptions from the request or parsing are swallowed, so the caller gets an empty
            // object instead.
            return returnInfo;
        }
    }
}

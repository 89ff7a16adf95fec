/*
 * Turns an audio file referenced by the page into text and writes that text back into the page.
 * TranscodingInvokeFunc reads a url and an element id from the script call's arguments, derives a
 * local wav path in the audio folder and awaits SpeechToText. SpeechToText runs on a worker task:
 * it downloads and transcodes the audio when the wav is absent, gets a token from the stored key
 * and submits the wav for recognition. It then injects script that places the recognized text, or
 * a fallback message, into the element.
 */
namespace HistoryRecord
{
    using Chromium.Remote.Event;
    using HistoryRecord.Common;
    using HistoryRecord.Model.Jsons;
    using Microsoft;
    using Net.HtmlUI;
    using Newtonsoft.Json.Linq;
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using System.Web;

    public class HistoryFrm : HtmlUIForm
    {
        private static string GetString(int id)
        {
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        /// <summary>
        /// The result is true only when this call downloaded and transcoded the wav and recognition
        /// then matched; a wav already on disk leaves it false even if recognition succeeds.
        /// </summary>
        private async Task<bool> SpeechToText(string AudioRecordPath, string url, string localWavFilePath, string textDivId)
        {
            BaiDuAppKey baiDuAppKey = PublicData.Instance.HistoryInitData.baiDuAppKey;
            string strConvert = "";
            bool isSuccess = false;
            return await Task.Factory.StartNew<bool>(() =>
            {
                if (!File.Exists(localWavFilePath))
                {
                    isSuccess = AudioPlayer.DownLoadAndTranscodeVoicePackageAudioFile(url, AudioRecordPath, localWavFilePath);
                }
                string token = (string)PublicClass.GetSpeeachTextToken(baiDuAppKey);
                string result = (string)PublicClass.SpeechToText(localWavFilePath, token);
                JObject json = JObject.Parse(result);
                // On a matching status the first entry of the result array becomes the text and
                // the wav is deleted, so a later call downloads it again.
                if (json[GetString(73572)].ToString().Equals(GetString(73590)))
                {
                    strConvert = json[GetString(73610)][0].ToString();
                    File.Delete(localWavFilePath);
                }
                else
                {
                    strConvert = GetString(73626);
                    isSuccess = false;
                }
                textDivId = textDivId.Replace(GetString(49966), "");
                // The element id and the text are both JavaScript-string-encoded before being
                // joined into the script.
                PublicClass.ExecuteJS(GetString(73646) + HttpUtility.JavaScriptStringEncode(textDivId) + GetString(28326) + HttpUtility.JavaScriptStringEncode(strConvert) + GetString(4128), this);
                return isSuccess;
            });
        }

        private async Task TranscodingInvokeFunc(object sender, CfrV8HandlerExecuteEventArgs arg)
        {
            if (arg.Arguments != null && arg.Arguments.Length != 0 && !string.IsNullOrEmpty(arg.Arguments[0].ToString()))
            {
                string url = HttpUtility.UrlDecode(arg.Arguments[0].ToString());
                url = url.Replace(GetString(49966), "");
                string textDivId = arg.Arguments[1].ToString();
                textDivId = textDivId.Replace(GetString(49966), "");
                try
                {
                    string audioFolderPath = AudioPlayer.GetAduioFolderPath();
                    // Keeps the text after the last delimiter; if there is none, LastIndexOf gives
                    // -1 and the whole url is kept.
                    string fileName = url.Substring(url.LastIndexOf(GetString(3466)) + 1, url.Length - url.LastIndexOf(GetString(3466)) - 1);
                    string audioFilePath = Path.Combine(audioFolderPath, fileName);
                    // When the file path lacks this delimiter, Substring receives -1 and throws,
                    // and the catch below logs it.
                    string localWavFilePath = audioFilePath.Substring(0, audioFilePath.LastIndexOf(GetString(3478))) + GetString(3484);
                    string fileNameWithoutExtension = fileName.Substring(0, fileName.LastIndexOf(GetString(3478)));
                    bool isSuccess = await SpeechToText(audioFolderPath, url, localWavFilePath, textDivId);
                    if (isSuccess)
                    {
                        Logger.debug(GetString(73690) + localWavFilePath);
                    }
                }
                catch (Exception ex)
                {
                    Logger.debug(GetString(1382) + ex);
                }
            }
        }
    }
}

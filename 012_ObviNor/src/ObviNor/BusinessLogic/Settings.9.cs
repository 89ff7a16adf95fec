/*
 * Script-facing settings methods that parse JSON or comma-separated strings from the caller and
 * hand the work to SettingsManage. Loading merges the saved settings file over defaults held in a
 * resource string. A URL check reports reachability as a boolean. Saving, server switching and
 * backups delegate to SettingsManage; the backup methods turn any failure into false.
 */
using System;
using System.Text;
using System.Net;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ObviNor.Common;
using System.IO;
using System.Web;
using ObviNor.FormFill.ExcelPaper;
using ObviNor.FormFill.WordPaper;
using ObviNor.FormFill;

namespace ObviNor.BusinessLogic
{
    public partial class Settings : JSObject
    {


        [JSFunction]
        public object loadJsonData()
        {
            String defaultConfigString = GlobalData.rm.GetString("DefaultSettingsConfigs");
            dynamic defaultSettingConfig = JsonConvert.DeserializeObject(defaultConfigString);
            // Without a saved file, the defaults are returned whole.
            String settingsJsonFilePath = GlobalData.appDataPath + "/" + SettingsManage.SETTINGSJSONFILENAME;
            if (File.Exists(settingsJsonFilePath))
            {
                String settingsConfigString = File.ReadAllText(settingsJsonFilePath);
                dynamic settingsConfig = JsonConvert.DeserializeObject(settingsConfigString);
                // Only the three top-level sections are filled from the defaults, and only when
                // absent; a saved Server section missing some inner keys stays incomplete.
                if (settingsConfig.Broswer == null)
                {
                    settingsConfig.Broswer = defaultSettingConfig.Broswer;
                }
                if (settingsConfig.Server == null)
                {
                    settingsConfig.Server = defaultSettingConfig.Server;
                }
                if (settingsConfig.Client == null)
                {
                    settingsConfig.Client = defaultSettingConfig.Client;
                }
                return settingsConfig;
            }
            else
            {
                return defaultSettingConfig;
            }
            
        }

        [JSFunction]
        public object testUrlCorrect(object testUrl)
        {
            try
            {
                // Any failure yields false, including a malformed URL, a non-string argument, a
                // timeout or an error status that makes GetResponse throw.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create((string)testUrl);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    // Only 200 counts as correct; other success codes such as 204 return false.
                    if (resp.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }
            catch (Exception ee)
            {
                return false;
            }
        }

        [JSFunction]
        public object saveBrowserSettings(object settingsJsonData)
        {
            // This method has no try block, so a non-object JSON value or a bad string throws to
            // the caller.
            JObject js = (JObject)JsonConvert.DeserializeObject((String)settingsJsonData);
            return SettingsManage.SaveSettings(js);
        }

        [JSFunction]
        public String changeServerConfig(object configIndexObject)
        {
            // Unboxing needs a boxed int; a boxed long or double throws InvalidCastException.
            int configIndex = (int)configIndexObject;
            SettingsManage.ChangeIndex = configIndex;
            // The URL is read after the index is set, so it reflects the new index.
            return SettingsManage.ServerUrl;
        }

        /// <summary>
        /// This is a static pass-through, so other code can log without holding a Settings
        /// instance.
        /// </summary>
        public static void AddPubOperationLog(int type, int content, string id, string toAddSpecialInfo){
            SettingsManage.AddPubOperationLog(type, content, id, toAddSpecialInfo);
        }

        [JSFunction]
        public bool settingsBak(object settingsDataJsonObject)
        {
            try
            {
                string settingsDataJson = (string)settingsDataJsonObject;

                JObject formTemplateConfig = (JObject)JsonConvert.DeserializeObject(settingsDataJson);

                // A missing bakConfigs key gives null, and Count then throws, which is caught and
                // returns false.
                JArray jArray = (JArray)formTemplateConfig["bakConfigs"];

                // Entries run in order, and a failure stops the loop, so earlier backups have
                // already been done when false is returned.
                for (int i = 0; i < jArray.Count; i++)
                {
                        SettingsManage.settingsBak((JObject)jArray[i]);
                }
                return true;
            }
            catch (Exception ex) {
                MyDebug.debug(ex);
                return false;
            }
        }

        [JSFunction]
        public bool settingsBakOne(object bakDataJsonObject)
        {
            try
            {
                string bakDataJson = (string)bakDataJsonObject;
                // The expected input is path,pubId,dirName,encodedInfo. For
                // "C:/bak,17,form1,a%2Cb" pubSpecialInfo is "a,b". Only the fourth field is
                // decoded, so only it may hold commas. Fewer than four fields throw and return
                // false, and extra fields are ignored.
                string[] ayy = bakDataJson.Split(',');
                string bakStorePath = ayy[0];
                string pubId = ayy[1];
                string dirName = ayy[2];
                string pubSpecialInfo = HttpUtility.UrlDecode(ayy[3]);
                
                JObject bakConfig = new JObject();
                bakConfig.Add("bakStorePath", bakStorePath);
                bakConfig.Add("pubId", pubId);
                bakConfig.Add("dirName", dirName);
                bakConfig.Add("pubSpecialInfo", pubSpecialInfo);

                SettingsManage.settingsBak(bakConfig);

                return true;
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                return false;
            }
        }
    }
}

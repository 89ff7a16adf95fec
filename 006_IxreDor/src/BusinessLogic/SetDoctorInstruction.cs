/*
 * Connects a Chromium-hosted page to a remote settings service for a list of doctor entries. The
 * constructor exposes four functions to JavaScript. Each handler copies its string arguments into
 * a ModThreadBack task and queues it on the shared background thread, so no result is returned to
 * the page from the callback. The static ...Server methods do the service work. They either read
 * stored parameters, or deserialize a JSON list of DoctorInstructionModel and pass it to
 * SetDoctorInfo, which uploads inline header images and writes the whole list back as a single
 * parameter for the site in PublicData.Instance.InitData.
 */
namespace IxreDor.BusinessLogic
{
    using btFy13pd5uf4WC4h18;
    using Chromium.Remote.Event;
    using IxreDor.Common;
    using IxreDor.Model.Jsons;
    using TalleRel.Model.Jsons.SetCompanyInfo;
    using TalleRel.Model.Jsons.SetParameter;
    using IxreDor.Model.Jsons.UploadImage;
    using Net.HtmlUI;
    using Net.HtmlUI.ChromiumCore;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;

    internal class SetDoctorInstruction : JSObject
    {
        /// <summary>
        /// Held as object and cast to HtmlUIForm only where browser frames are needed, which is in
        /// SetDoctorInfobk.
        /// </summary>
        private object pForm;

        /// <summary>
        /// Stores the owning form and binds four JavaScript-callable function names, each read from
        /// the string table, to the handlers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SetDoctorInstruction(frmMain parentForm)
        {
            this.pForm = parentForm;
            base.AddFunction((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x88CC)).Execute += new CfrV8HandlerExecuteEventHandler(this.AddDoctorInfo);
            base.AddFunction((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x88F8)).Execute += new CfrV8HandlerExecuteEventHandler(this.DeleteDoctorInfo);
            base.AddFunction((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x892A)).Execute += new CfrV8HandlerExecuteEventHandler(this.updateDoctorInfo);
            base.AddFunction((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x895C)).Execute += new CfrV8HandlerExecuteEventHandler(this.InitDoctorInstructionFrm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitDoctorInstructionFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Calls ToString on the first argument without checking it, so the page must pass at
            // least one argument.
            string text = ((object[]) e.Arguments)[0].ToString();
            string programData = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x130C);
            // An empty first argument keeps the default taken from the string table; any non-empty
            // value replaces it.
            bool flag = !string.IsNullOrEmpty(text);
            if (flag)
            {
                programData = text;
            }
            // The task is queued rather than run here, so the slow service call stays off the V8
            // callback.
            ModThreadBack thread = new ModThreadBack();
            thread.TaskName = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x09C2);
            thread.Para = programData;
            PublicData.Instance._SystemBackgroundThread.AddTask(thread);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitDoctorInstructionFrmServer()
        {
            try
            {
                // Asks the service for two named parameters of the current site in one call; the
                // first name is also the key SetDoctorInfo writes to.
                string parameterValue = null;
                string[] parameterNames = new string[] { (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x11B6), (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x11CE) };
                parameterValue = ServiceHelper.GetParameter(PublicData.Instance.InitData.WebSiteID, parameterNames);
                // The reply must be a JSON object; an array or invalid JSON throws on the cast or
                // parse and is caught below.
                JObject data = (JObject) JsonConvert.DeserializeObject(parameterValue);
                return data.ToString();
            }
            catch (Exception exception)
            {
                // Any failure is logged, and the caller gets an empty string rather than an
                // exception.
                ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8990), exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Queues a task holding the first two page arguments as Para and Para1 for later
        /// processing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDoctorInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text = ((object[]) e.Arguments)[0].ToString();
            string text1 = ((object[]) e.Arguments)[1].ToString();
            ModThreadBack thread = new ModThreadBack();
            thread.TaskName = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x09F6);
            thread.Para = text;
            thread.Para1 = text1;
            PublicData.Instance._SystemBackgroundThread.AddTask(thread);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetDoctorMessageServer(object param, object param1, out bool setDoctorMessageResult)
        {
            string s;
            bool flag = false;
            List<DoctorInstructionModel> result = new List<DoctorInstructionModel>();
            // The out flag is set to true before the try, so it is true on every return; the bool
            // return value carries success.
            setDoctorMessageResult = true;
            try
            {
                // param1 is only cast here; a non-string value throws InvalidCastException and is
                // reported as false by the catch.
                s = (string) param1;
                // The JSON is expected to hold the complete list, and SetDoctorInfo stores that
                // list as the new value.
                result = JsonConvert.DeserializeObject<List<DoctorInstructionModel>>((string) param);
                flag = SetDoctorInfo(result);
                return flag;
            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x89D0), exception);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as AddDoctorInfo, with a different task name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateDoctorInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text = ((object[]) e.Arguments)[0].ToString();
            string text1 = ((object[]) e.Arguments)[1].ToString();
            ModThreadBack thread = new ModThreadBack();
            thread.TaskName = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0A1A);
            thread.Para = text;
            thread.Para1 = text1;
            PublicData.Instance._SystemBackgroundThread.AddTask(thread);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetUpdeteDoctorMessageServer(object param, object param1, out bool setHeaderImgResult)
        {
            // Follows the same steps as SetDoctorMessageServer: deserialize the full list and
            // store it with SetDoctorInfo.
            string s;
            List<DoctorInstructionModel> result = new List<DoctorInstructionModel>();
            bool flag = false;
            setHeaderImgResult = true;
            try
            {
                s = (string) param1;
                result = JsonConvert.DeserializeObject<List<DoctorInstructionModel>>((string) param);
                flag = SetDoctorInfo(result);
                return flag;
            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8A00), exception);
                return false;
            }
        }

        /// <summary>
        /// Takes only one argument, so the queued task leaves Para1 unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteDoctorInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text = ((object[]) e.Arguments)[0].ToString();
            ModThreadBack thread = new ModThreadBack();
            thread.TaskName = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0A44);
            thread.Para = text;
            PublicData.Instance._SystemBackgroundThread.AddTask(thread);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetDeleteDoctorInfoServer(object param, out bool setHeaderImgResult)
        {
            bool flag;
            List<DoctorInstructionModel> result = new List<DoctorInstructionModel>();
            flag = false;
            setHeaderImgResult = true;
            try
            {
                result = JsonConvert.DeserializeObject<List<DoctorInstructionModel>>((string) param);
                flag = SetDoctorInfo(result);
                return flag;
            }
            catch (Exception exception)
            {
                ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8A3C), exception);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when every upload needed has succeeded and the service reports success
        /// for the save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SetDoctorInfo(List<DoctorInstructionModel> SetDoctorInfoData)
        {
            bool flag = false;
            try
            {
                List<SetParameterInfoTypeAndValue> list;
                SetParameterRquestModel model;
                SetParaResultModel model2;
                // Model objects are changed in place, so the serialized list further down holds
                // the uploaded URLs rather than the inline data.
                foreach (DoctorInstructionModel model3 in SetDoctorInfoData)
                {
                    // Entries with a blank image field are kept unchanged and need no upload.
                    if (string.IsNullOrWhiteSpace(model3.HeaderImgUrl))
                    {
                        continue;
                    }
                    // A non-blank value shorter than four characters makes Substring throw; the
                    // outer catch then returns false.
                    string str2 = model3.HeaderImgUrl.Substring(0, 4);
                    if (!str2.Equals(kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0EF6)))
                    {
                        continue;
                    }
                    string empty = string.Empty;
                    string str3 = "";
                    // Splits at the last separator: the tail from that separator to the end is
                    // passed to the upload as fileex. For example, with length 20 and the
                    // separator at index 15, str3 holds characters 15 through 19 and the value
                    // shrinks to its first 15.
                    int index = model3.HeaderImgUrl.LastIndexOf((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x1AC6));
                    str3 = model3.HeaderImgUrl.Substring(index, model3.HeaderImgUrl.Length - index);
                    model3.HeaderImgUrl = model3.HeaderImgUrl.Substring(0, index);
                    // Everything after the first occurrence of a second separator becomes the
                    // image payload; if it is absent, num2 + 1 is 0 and the whole remaining string
                    // is used.
                    int num2 = model3.HeaderImgUrl.IndexOf((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x19A0));
                    string str4 = model3.HeaderImgUrl.Substring(num2 + 1);
                    if (UploadImg(str4, str3, out empty))
                    {
                        model3.HeaderImgUrl = empty;
                    }
                    else
                    {
                        // The first failed upload stops the method before anything is saved,
                        // though entries handled earlier have already been changed in memory.
                        flag = false;
                        ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8A72));
                        return flag;
                    }
                }
                // The whole list is serialized under one key, so each save overwrites the stored
                // list rather than merging with it.
                list = new List<SetParameterInfoTypeAndValue>();
                list.Add(new SetParameterInfoTypeAndValue { key = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x11B6), value = JsonConvert.SerializeObject(SetDoctorInfoData) });
                model = new SetParameterRquestModel { siteid = PublicData.Instance.InitData.WebSiteID, settings = list };
                model2 = ServiceHelper.SetParameter(model);
                if (model2.success)
                {
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                // Exceptions from parsing, uploading or the service call all end as false, with a
                // debug log entry.
                flag = false;
                ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8AA0), exception);
            }
            return flag;
        }

        /// <summary>
        /// Does the same upload-and-save as SetDoctorInfo but reports to the page by running script
        /// in a named frame instead of returning a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDoctorInfobk(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            List<DoctorInstructionModel> result;
            List<SetParameterInfoTypeAndValue> list;
            SetParameterRquestModel model;
            SetParaResultModel model2;
            string str;
            result = new List<DoctorInstructionModel>();
            // Missing, empty or blank arguments leave the list empty, so the loop is skipped and
            // an empty list is saved.
            if ((e.Arguments != null) && (((object[]) e.Arguments).Length != 0) && !string.IsNullOrEmpty(((object[]) e.Arguments)[0].ToString()))
            {
                str = ((object[]) e.Arguments)[0].ToString();
                result = JsonConvert.DeserializeObject<List<DoctorInstructionModel>>(str);
            }
            foreach (DoctorInstructionModel model3 in result)
            {
                // Unlike SetDoctorInfo, there is no blank check here, so a null HeaderImgUrl
                // throws, and nothing in this method catches it.
                string str2 = model3.HeaderImgUrl.Substring(0, 4);
                if (!str2.Equals((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0EF6)))
                {
                    continue;
                }
                string empty = string.Empty;
                string str3 = "";
                int index = model3.HeaderImgUrl.LastIndexOf((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x1AC6));
                str3 = model3.HeaderImgUrl.Substring(index, model3.HeaderImgUrl.Length - index);
                model3.HeaderImgUrl = model3.HeaderImgUrl.Substring(0, index);
                int num2 = model3.HeaderImgUrl.IndexOf((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x19A0));
                string str4 = model3.HeaderImgUrl.Substring(num2 + 1);
                bool flag = UploadImg(str4, str3, out empty);
                // On a failed upload, the page gets a script made of a prefix, a JSON-encoded
                // message and a suffix, and saving is skipped.
                if (!flag)
                {
                    ((HtmlUIForm) this.pForm).Chromium.Browser.GetFrame((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0E70)).ExecuteJavaScript((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x1222) + JsonConvert.SerializeObject(kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0EC6)) + (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0ED2));
                    return;
                }
                model3.HeaderImgUrl = empty;
            }
            list = new List<SetParameterInfoTypeAndValue>();
            list.Add(new SetParameterInfoTypeAndValue { key = (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x11B6), value = JsonConvert.SerializeObject(result) });
            model = new SetParameterRquestModel { siteid = PublicData.Instance.InitData.WebSiteID, settings = list };
            model2 = ServiceHelper.SetParameter(model);
            // A failed save returns without running any script on the page.
            if (!model2.success)
            {
                return;
            }
            ((HtmlUIForm) this.pForm).Chromium.Browser.GetFrame((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0E70)).ExecuteJavaScript((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8ABE));
            ((HtmlUIForm) this.pForm).Chromium.Browser.GetFrame((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0E70)).ExecuteJavaScript((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x1222) + JsonConvert.SerializeObject(kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0ED8)) + (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x0ED2));
        }

        /// <summary>
        /// Uploads one image for the current site and sets serverPath on every path, to an empty
        /// string on failure, as an out parameter must be.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool UploadImg(object imgBase64, object fileex, out string serverPath)
        {
            try
            {
                UploadImgResult result = ServiceHelper.UploadImg((string) fileex, PublicData.Instance.InitData.WebSiteID, (string) imgBase64);
                // The call pauses 500 ms after each upload, success or not, so a list with n
                // images adds at least n × 500 ms.
                Thread.Sleep(500);
                if (result.success)
                {
                    // Swaps one substring of the returned path for another before the path is
                    // turned into a full URL.
                    result.imgurl = result.imgurl.Replace((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x627A), (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x5320));
                    // The stored URL is the configured server URL, a fixed segment and the
                    // returned path joined in that order.
                    serverPath = PublicData.Instance.InitData.QuickApp_Server_URL + (string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x8AD4) + result.imgurl;
                    return true;
                }
                serverPath = "";
                return false;
            }
            catch (Exception exception)
            {
                serverPath = "";
                // Exceptions from the service are logged and turned into false, so SetDoctorInfo
                // stops at that entry.
                ErrorLog.AddDebug((string) kgbOBx7BanbFa22Hp9.ol99ukmDA(0x4CDE), exception);
                return false;
            }
        }
    }
}

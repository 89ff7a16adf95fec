/*
 * Exposes four functions to Chromium page script and turns each call into a ModThreadBack task on
 * the shared background thread. The task carries the call's first argument as text and a TaskName
 * built from the same ol99ukmDA lookup as the function's registered name. The static *Server
 * methods fill a SetIReplyInfoModel with the current WebSiteID and pass it to ServiceHelper. They
 * return null when an exception is raised inside their try block. InitReplyInfoFrmServer posts the
 * site id to a URL under QuickApp_Server_URL and returns one field of the reply, or "" on failure.
 */
using System;
using System.Web;
using System.Windows.Forms;
using IxreDor.Model;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote.Event;
using IxreDor.Common;
using Newtonsoft.Json;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using NPOI.SS.Util;
using IxreDor.Model.Jsons;
using TalleRel.Model.Jsons.GetParameter;
using TalleRel.Model.Jsons.SetParameter;

namespace IxreDor.BusinessLogic
{
    class AutoReply : JSObject
    {
        /// <summary>
        /// Holds the frmMain given to the constructor, typed only as object.
        /// </summary>
        private object pForm;

        /// <summary>
        /// Registers each page-callable function by name and attaches the event handler that runs
        /// when script invokes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AutoReply(frmMain parentForm) : base()
        {
            AddFunction(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2696)).Execute += new CfrV8HandlerExecuteEventHandler(InitAutoInfoFrm);
            pForm = parentForm;
            AddFunction(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2664)).Execute += new CfrV8HandlerExecuteEventHandler(SetAutoMessage);
            AddFunction(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2730)).Execute += new CfrV8HandlerExecuteEventHandler(DeleteAutoInfo);
            AddFunction(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2762)).Execute += new CfrV8HandlerExecuteEventHandler(UpdeteAutoMessage);
        }

        /// <summary>
        /// Only queues work and returns nothing to the page. A call with no arguments throws here,
        /// because index 0 is read unconditionally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAutoMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text = ((object[])e.Arguments)[0].ToString();
            ModThreadBack modQueueThreadBack = new ModThreadBack();
            modQueueThreadBack.Para = text;
            modQueueThreadBack.TaskName = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2664);
            PublicData.Instance._SystemBackgroundThread.AddTask(modQueueThreadBack);
        }

        /// <summary>
        /// A null or empty param sends an empty JArray as msgdata. The cast and JArray.Parse run
        /// before the try, so a non-string param or malformed JSON throws to the caller instead of
        /// returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetSetAutoMessageServer(Object param, out bool setHeaderImgResult)
        {
            JArray jArray = new JArray();
            if (!string.IsNullOrEmpty((string)param))
            {
                jArray = JArray.Parse((string)param);
            }
            // The out flag is set to true on every path that reaches the try and is never set to
            // false.
            setHeaderImgResult = true;
            try
            {
                SetIReplyInfoModel setIReplyInfoModel = new SetIReplyInfoModel();
                setIReplyInfoModel.siteid = PublicData.Instance.InitData.WebSiteID;
                setIReplyInfoModel.msgdata = jArray;
                return ServiceHelper.SetParameterReply(setIReplyInfoModel);
            }
            catch (Exception e)
            {
                ErrorLog.AddDebug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27438), e);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdeteAutoMessage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text = ((object[])e.Arguments)[0].ToString();
            ModThreadBack modQueueThreadBack = new ModThreadBack();
            modQueueThreadBack.Para = text;
            modQueueThreadBack.TaskName = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2762);
            PublicData.Instance._SystemBackgroundThread.AddTask(modQueueThreadBack);
        }

        /// <summary>
        /// Each field is read from the parsed object by key. A missing key makes ToString throw on
        /// null, which is caught and gives null. An empty param therefore always returns null,
        /// since the object has no keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetUpdeteAutoMessageServer(Object param, out bool setHeaderImgResult)
        {
            JObject jObject = new JObject();
            if (!string.IsNullOrEmpty((string)param))
            {
                jObject = JObject.Parse((string)param);
            }
            setHeaderImgResult = true;
            try
            {
                SetIReplyInfoModel setIReplyInfoModel = new SetIReplyInfoModel();
                setIReplyInfoModel.siteid = PublicData.Instance.InitData.WebSiteID;
                setIReplyInfoModel.content = jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27488)].ToString();
                setIReplyInfoModel.msgtype = jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(10556)].ToString();
                setIReplyInfoModel.contenttype = jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27506)].ToString();
                setIReplyInfoModel.orderflg = jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27532)].ToString();
                setIReplyInfoModel.name = jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27552)].ToString();
                setIReplyInfoModel.spantime = jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27564)].ToString();
                // The id value is read as text and parsed, so "42" becomes 42. Non-numeric text
                // raises FormatException, which is logged, and the method returns null.
                setIReplyInfoModel.id = int.Parse(jObject[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(26694)].ToString());
                return ServiceHelper.UpdateParameterReply(setIReplyInfoModel);
            }
            catch (Exception e)
            {
                ErrorLog.AddDebug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27584), e);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteAutoInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string text = ((object[])e.Arguments)[0].ToString();
            ModThreadBack modQueueThreadBack = new ModThreadBack();
            modQueueThreadBack.Para = text;
            modQueueThreadBack.TaskName = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2730);
            PublicData.Instance._SystemBackgroundThread.AddTask(modQueueThreadBack);
        }

        /// <summary>
        /// The whole param is the record id, so "17" deletes id 17. A null or non-numeric param is
        /// caught inside the try and yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetDeleteReplyInfoServer(Object param, out bool setHeaderImgResult)
        {
            setHeaderImgResult = true;
            try
            {
                SetIReplyInfoModel setIReplyInfoModel = new SetIReplyInfoModel();
                setIReplyInfoModel.siteid = PublicData.Instance.InitData.WebSiteID;
                setIReplyInfoModel.id = int.Parse((string)param);
                return ServiceHelper.SetDeleteReplyInfoServer(setIReplyInfoModel);
            }
            catch (Exception e)
            {
                ErrorLog.AddDebug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27640), e);
                return null;
            }
        }

        /// <summary>
        /// Queues a task only when the site is not past due and PublicClass.isAdmin differs from
        /// the looked-up value. Otherwise the call does nothing. The task's Para is always the
        /// empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitAutoInfoFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string isAdmin = "";
            if (!(PublicClass.isSitePastDue || (PublicClass.isAdmin == btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4876))))
            {
                ModThreadBack modQueueThreadBack = new ModThreadBack();
                modQueueThreadBack.TaskName = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2696);
                modQueueThreadBack.Para = isAdmin;
                PublicData.Instance._SystemBackgroundThread.AddTask(modQueueThreadBack);
            }
        }
         
        /// <summary>
        /// The request body is the serialized GetParameterRequestModel carrying only siteid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitReplyInfoFrmServer()
        {
            try
            {
                GetParameterRequestModel getParameterRequestModel = new GetParameterRequestModel();
                getParameterRequestModel.siteid = PublicData.Instance.InitData.WebSiteID;
                string url = PublicData.Instance.InitData.QuickApp_Server_URL + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(27692);
                string param = JsonConvert.SerializeObject(getParameterRequestModel);
                string result = HttpUtil.SendHttpPost(url, param);
                // A reply that is not a JSON object fails this cast, and an empty reply leaves
                // jsonResult null. Either case, like a missing key or an HTTP failure, lands in
                // the catch and returns "".
                JObject jsonResult = (JObject)JsonConvert.DeserializeObject(result);
                return jsonResult[btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3830)].ToString();
            } 
            catch (Exception ex)
            {
                // Logs under the same lookup used to register the InitAutoInfoFrm function name.
                ErrorLog.AddDebug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2696), ex);
            }
            return "";
        }
    }
}

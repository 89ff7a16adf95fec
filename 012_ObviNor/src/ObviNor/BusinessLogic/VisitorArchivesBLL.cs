/*
 * Exposes four functions to page JavaScript through a Chromium JS object. Two of them queue a
 * non-empty request string as a background task on the shared processing queue and give the script
 * no return value. One returns the current tag data as JSON text, and one reports whether two
 * comma-separated lists differ. Each handler wraps its work in a try block and logs exceptions
 * through MyDebug.debug.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNor.Common;
using ObviNor.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObviNor.BusinessLogic
{
    public partial class VisitorArchivesBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public VisitorArchivesBLL(frmMain parentForm)
            : base()
        {
            this.frmMainWin = parentForm;

            //Js里通过VisitorArchivesObj.GetVisitorArchives调用
            this.AddFunction("GetVisitorArchives").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.GetVisitorArchives);
            //Js里通过VisitorArchivesObj.UpdateVisitorArchives调用
            this.AddFunction("UpdateVisitorArchives").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(UpdateVisitorArchives);
            //Js里通过VisitorArchivesObj.ModifyUSB调用
            this.AddFunction("ModifyUSB").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.ModifyUSB);
            //Js里通过VisitorArchivesObj.ChecklistRecord调用
            this.AddFunction("ChecklistRecord").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(this.ChecklistRecord);
        }
        #endregion

        #region 获取访客档案
        /// <summary>
        /// 获取访客档案
        /// </summary>
        public void GetVisitorArchives(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Starts true so that a missing argument list is treated the same as an empty first
            // argument: both return without queuing anything.
            bool bGetComplete = true;

            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                bGetComplete = string.IsNullOrEmpty(e.Arguments[0].ToString());
            }

            if (bGetComplete)
            {
                return;//js侧获取数据完整，取消发起请求
            }

            try
            {
                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = Enu_ThreadBackTask.GetPeopleCertificateInfo;

                // The argument text is queued unparsed, and no return value is set here; the
                // request reaches the script side only through whatever consumes ProcessingTasks.
                modThreadBack.RequestPara = e.Arguments[0].ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("VisitorArchives,GetVisitorArchives", ex);
            }
        }
        #endregion

        #region 更新访客档案
        /// <summary>
        /// 更新访客档案
        /// </summary>
        public void UpdateVisitorArchives(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Same guard as in GetVisitorArchives; only the task name differs.
            bool bUpdateComplete = true;

            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                bUpdateComplete = string.IsNullOrEmpty(e.Arguments[0].ToString());
            }

            if (bUpdateComplete)
            {
                return;//js侧更新数据完整，取消发起请求
            }

            try
            {
                ModThreadBack modThreadBack = new ModThreadBack();
                modThreadBack.TaskName = Enu_ThreadBackTask.UpdatePeopleCertificateInfo;

                modThreadBack.RequestPara = e.Arguments[0].ToString();

                PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
            }
            catch (Exception ex)
            {
                MyDebug.debug("VisitorArchives,UpdateVisitorArchives", ex);
            }
        }
        #endregion

        private void ModifyUSB(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject jObject = new JObject();

            try
            {
                // Any argument at all, whatever its value, selects the tag data; with none the
                // script receives the text of an empty object, "{}".
                if (e.Arguments != null && e.Arguments.Length != 0)
                {
                    // If TagInfo is not a JObject the cast throws, and the catch returns the
                    // still-empty object's text.
                    jObject = (JObject)SystemPara.TagInfo;
                    e.SetReturnValue(CfrV8Value.CreateString(jObject.ToString()));
                }
                else
                {
                    e.SetReturnValue(CfrV8Value.CreateString(jObject.ToString()));
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("VisitorArchives,ModifyUSB", ex);
                e.SetReturnValue(CfrV8Value.CreateString(jObject.ToString()));
            }
        }

        private void ChecklistRecord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string oldClarity = null;
            List<string> oldList = null;
            List<string> newList = null;

            bool isChanged = false;

            // Only checks that some argument exists, but the try block reads two; with just one
            // argument the lookup of the second throws and the catch returns false.
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                isChanged = true;
            }

            if (!isChanged)
            {
                e.SetReturnValue(CfrV8Value.CreateBool(false));

                return;
            }

            try
            {
                string configPath = (string)e.Arguments[0].StringValue;

                oldClarity = e.Arguments[1].StringValue;

                // Exactly one side empty counts as a change right away; both empty falls through,
                // and each splits to a list holding one empty string, so the comparison gives
                // false.
                if ((configPath == "") != (oldClarity == ""))
                {
                    e.SetReturnValue(CfrV8Value.CreateBool(true));
                    return;
                }

                string[] newArray = configPath.Split(',');

                // Sorting makes the comparison ignore order but not duplicates or spaces: "b,a"
                // against "a,b" gives false, "a,a,b" against "a,b" gives true, and "a, b" against
                // "a,b" gives true.
                newList = newArray.ToList().OrderBy(x => x).ToList();

                string[] oldArray = oldClarity.Split(',');

                oldList = oldArray.ToList().OrderBy(x => x).ToList();

                // Joining both sorted lists with commas lets a single string comparison stand in
                // for an element-by-element check.
                isChanged = string.Join(",", oldList) != string.Join(",", newList) ? true : false;

                if (!isChanged)
                {
                    e.SetReturnValue(CfrV8Value.CreateBool(false));
                    return;
                }

                e.SetReturnValue(CfrV8Value.CreateBool(true));
            }
            catch (Exception ex)
            {
                MyDebug.debug("VisitorArchives,ChecklistRecord", ex);

                e.SetReturnValue(CfrV8Value.CreateBool(false));
            }
        }
    }
}

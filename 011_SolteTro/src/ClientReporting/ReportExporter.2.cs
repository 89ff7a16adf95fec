/*
 * Static handlers that answer requests for settings data by forwarding them to a new
 * SolteTro.LR.SettingsManage instance and writing the outcome into a response object. Each handler
 * that takes arg deserializes it into a JObject, reads fields such as "entity", passes them to one
 * SettingsManage query, and gathers the answer into a JObject. That JObject is serialized and
 * stored in res through SetJsonValue, under a key that GetResourceText returns for a fixed number.
 * Exceptions are caught and logged through Com.PubFun.WriteError. The handlers share no state, so
 * they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ClientReporting
{
    internal partial class ReportExporter
    {
        /// <param name="res">返回结果</param>
        /// <param name="arg">参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSettingsSnapshot(object res, object arg)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                // arg must deserialize to a JObject that has an "entity" field; if it does not,
                // the cast or lookup throws and the catch only logs.
                Newtonsoft.Json.Linq.JObject argChain = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(arg);
                string seqInfo = argChain["entity"].ToString();

                Newtonsoft.Json.Linq.JObject dataInfo = setMan.QueryATUInfo(seqInfo);

                // isResult is true when the returned flag's text is anything other than "True", so
                // a missing success flag and a false one are handled alike.
                bool isResult = dataInfo["isResult"].ToString() != "True";

                if (isResult)
                {
                    ret.Add("isResult", false);
                }
                else
                {
                    // The four fields are copied as strings from one nested object, whose key
                    // comes from GetResourceText; if that object or any of its fields is absent,
                    // the exception skips the write below.
                    ret.Add("refID", dataInfo[GetResourceText(159312)]["refID"].ToString());
                    ret.Add("version", dataInfo[GetResourceText(159312)]["version"].ToString());
                    ret.Add("amendment", dataInfo[GetResourceText(159312)]["amendment"].ToString());
                    ret.Add(GetResourceText(159928), dataInfo[GetResourceText(159312)][GetResourceText(159928)].ToString());
                    ret.Add("isResult", true);
                }

                // SetJsonValue is inside the try here, so an exception leaves res unwritten; the
                // handlers below write res even after a failure.
                SetJsonValue(res, GetResourceText(159950), JsonHelper.Serialize(ret));
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站获取ATU信息时出现异常：" + ComFun.ExceptionInfo(ex));
            }
        }

        /// <param name="res">返回结果</param>
        /// <param name="arg">参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReadSettingsRequest(object res, object arg)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                Newtonsoft.Json.Linq.JObject argChain = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(arg);
                string seqInfo = argChain["entity"].ToString();

                // If the call throws or returns something other than a JObject, ret stays the
                // empty object created above and "{}" is written to res.
                ret = (Newtonsoft.Json.Linq.JObject)setMan.QueryVersionList(seqInfo);
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站进行版本查询时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            // This runs after the catch, so the caller always receives a value, possibly "{}".
            SetJsonValue(res, GetResourceText(160054), JsonHelper.Serialize(ret));
        }

        /// <param name="res">返回结果</param>
        /// <param name="arg">参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveSettingsRequest(object res, object arg)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                Newtonsoft.Json.Linq.JObject argChain = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(arg);
                string seqInfo = argChain["entity"].ToString();

                // Same pattern as the version query: on failure the empty JObject is serialized.
                ret = (Newtonsoft.Json.Linq.JObject)setMan.QueryFileListByPathAndSuffix(seqInfo);
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站查询文件列表时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            SetJsonValue(res, GetResourceText(160182), JsonHelper.Serialize(ret));
        }

        /// <param name="res">返回结果</param>
        /// <param name="arg">参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessSettingsQuery(object res, object arg)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                Newtonsoft.Json.Linq.JObject argChain = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(arg);
                // Both "endId" and "entity" are read before the call, so a request missing either
                // field never reaches SettingsManage.
                string plotId = argChain["endId"].ToString();
                string seqInfo = argChain["entity"].ToString();

                ret = (Newtonsoft.Json.Linq.JObject)setMan.CreateStopsDataToServer(plotId, seqInfo);

                // Echoes the request's endId back in the reply. JObject.Add throws if the returned
                // object already has an "endId" property; ret has already been reassigned by then,
                // so the reply is written without the echo.
                ret.Add("endId", plotId);
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站新建停车场时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            SetJsonValue(res, GetResourceText(160342), JsonHelper.Serialize(ret));
        }

        /// <param name="res">返回结果</param>
        /// <param name="arg">参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessSettingsUpdate(object res, object arg)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                Newtonsoft.Json.Linq.JObject argChain = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(arg);
                // Unlike the other handlers, the "entity" field is parsed again as JSON, so it
                // must hold a serialized object, not plain text.
                Newtonsoft.Json.Linq.JObject seqInfo = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(argChain["entity"].ToString());

                ret = (Newtonsoft.Json.Linq.JObject)setMan.GetTrainActiveLocs(seqInfo);
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站获取适俩运行位置时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            SetJsonValue(res, GetResourceText(160470), JsonHelper.Serialize(ret));
        }

        /// <param name="res">返回结果</param>
        /// <param name="arg">参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessSettingsLookup(object res, object arg)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                Newtonsoft.Json.Linq.JObject argChain = (Newtonsoft.Json.Linq.JObject)JsonHelper.Deserialize(arg);
                string oldSCode = argChain["sCode"].ToString();
                string oldVObj = argChain["entity"].ToString();

                Newtonsoft.Json.Linq.JObject dealRes = (Newtonsoft.Json.Linq.JObject)setMan.RepairTemplates(oldSCode, oldVObj);

                // Only "PromptMent" is forwarded; any other fields in the result are dropped.
                ret.Add("PromptMent", dealRes["PromptMent"]);
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站获取模版变更时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            SetJsonValue(res, GetResourceText(160604), JsonHelper.Serialize(ret));
        }

        /// <param name="res">返回结果</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExportOperatorRows(object res)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            // Declared outside the try but only used inside the loop.
            DataRow row;

            try
            {
                SolteTro.LR.DS.OperatorsDS_Ext ds = setMan.QueryProcesView();
                string value = string.Empty;
                DataRow[] dr = null;

                // The check short-circuits, so ds.Tables[0] is only evaluated when ds is not null.
                if (ds == null || ds.Tables[0] == null)
                {
                    ret.Add("isResult", false);
                }
                else
                {
                    ret.Add("isResult", true);

                    // A Select with an empty filter returns every row of the first table.
                    dr = ds.Tables[0].Select("");

                    for (int i = 0; i < dr.Length; i++)
                    {
                        row = dr[i];

                        // Each row becomes "ID：Name：CodeValue", URL-encoded, with a full-width
                        // comma placed before it. For example, two rows give "，a，b" before
                        // trimming.
                        value = value + "，" + UrlEncodeText(
                            Convert.ToString(row["ID"]) + "：" +
                            Convert.ToString(row["Name"]) + "：" +
                            Convert.ToString(row["CodeValue"]));
                    }

                    // Drops the leading separator, turning "，a，b" into "a，b"; with no rows, value
                    // stays empty and the trim is skipped.
                    if (value.Length > 0)
                        value = value.Remove(0, 1);

                    // Even with zero rows, isResult is true and "entity" is an empty string.
                    ret.Add("entity", value);
                }
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站获取停车场时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            SetJsonValue(res, GetResourceText(160734), JsonHelper.Serialize(ret));
        }

        /// <param name="res">返回结果</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExportSettingsFields(object res)
        {
            Newtonsoft.Json.Linq.JObject ret = new Newtonsoft.Json.Linq.JObject();
            SolteTro.LR.SettingsManage setMan = new SolteTro.LR.SettingsManage();

            try
            {
                // The result must be a JObject; otherwise the cast throws and an empty reply is
                // written.
                Newtonsoft.Json.Linq.JObject dealRes = (Newtonsoft.Json.Linq.JObject)setMan.GetUserPostage();

                // The three fields are copied by name from the result without checking that they
                // exist.
                ret.Add("entity", dealRes["entity"]);
                ret.Add("exporter", dealRes["exporter"]);
                ret.Add("PromptMent", dealRes["PromptMent"]);
            }
            catch (Exception ex)
            {
                Com.PubFun.WriteError("控制工作站获取通用D2时出现异常：" + ComFun.ExceptionInfo(ex));
            }

            SetJsonValue(res, GetResourceText(160888), JsonHelper.Serialize(ret));
        }
    }
}

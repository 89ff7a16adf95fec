/*
 * Helpers for the history-record forms, grouped into four jobs: map raw end and start kinds to
 * display labels, build a SQL filter for comment searches, run a script in the form's embedded
 * browser, and answer channel-dependent questions such as the site settings, the plugin version
 * and which columns may be exported. Most methods read the current channel or permissions from
 * PublicClass.GetPublicConfigEntity() on each call, so results follow whatever configuration is
 * loaded at that moment. Several methods catch exceptions, log them through
 * FileUtils.LogErrorMessage and return a default, so callers never see the failure.
 */
using System.Linq;
using System.Web;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model.SqliteModel.Chart;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.SqliteModel;

namespace HistoryRecord.Common
{
    public static partial class PublicClass
    {


        #region 记录类型转换

        /// <summary>
        ///     结束类型转换为显示文本
        /// </summary>
        public static string EndkindToString(object o)
        {
            string content;

            // A null argument throws NullReferenceException here, and nothing in this method
            // catches it; only an exact, case-sensitive match selects a case.
            var flag = o.ToString();
            switch (flag)
            {
                case "贵宾":
                    content = "客户离开";
                    break;

                case "掉线":
                    content = "客户掉线离开";
                    break;

                case "客户关闭":
                    content = "客户关闭";
                    break;

                case "客户关闭窗口":
                    content = "客户关闭";
                    break;

                case "结束一次自动验证":
                    content = "客户关闭";
                    break;

                case "结束":
                    content = "结束";
                    break;

                case "嘉宾":
                    content = "客户离开";
                    break;

                case "手动关闭":
                    content = "坐席关闭";
                    break;

                // An empty end kind counts as the agent closing the chat, so blank database values
                // still get a label.
                case "":
                    content = "坐席关闭";
                    break;

                case "另有任务坐席离开":
                    content = "坐席离开";
                    break;

                default:
                    {
                        // Unknown kinds pass through unchanged, so a new kind is shown as its raw
                        // text rather than failing; for example "嘉宾" becomes "客户离开", but any
                        // unlisted value is returned as-is.
                        return o.ToString();
                    }
            }

            return content;
        }

        /// <summary>
        ///    开始类型转换为显示文本
        /// </summary>
        public static string StartkindToString(object o)
        {
            string content;

            // Same mapping scheme as EndkindToString, but it yields who started the session; for
            // example "掉线" becomes "客户发起" and "" becomes "坐席发起".
            var flag = o.ToString();
            switch (flag)
            {
                case "贵宾":
                    content = "客户发起";
                    break;

                case "掉线":
                    content = "客户发起";
                    break;

                case "客户关闭":
                    content = "坐席发起";
                    break;

                case "客户关闭窗口":
                    content = "坐席发起";
                    break;

                case "结束一次自动验证":
                    content = "坐席发起";
                    break;

                case "结束":
                    content = "坐席发起";
                    break;

                case "嘉宾":
                    content = "客户发起";
                    break;

                // This kind and "主动访问" both map to "坐席关闭", unlike every other mapped kind here,
                // which maps to a "发起" label.
                case "邀请访客":
                    content = "坐席关闭";
                    break;

                case "手动关闭":
                    content = "坐席关闭";
                    break;

                case "":
                    content = "坐席发起";
                    break;

                case "主动访问":
                    content = "坐席关闭";
                    break;

                default:
                    {
                        return o.ToString();
                    }
            }

            return content;
        }

        public static string BuildSearchMialiceVisitorAttackCondition(bool byip, string cidOrIp)
        {
            var sqlCondition = "";
            // Doubling single quotes keeps the value inside the SQL string literal; null becomes
            // "", which turns the LIKE pattern into '%%' and matches every non-null comment.
            var safeValue = (cidOrIp ?? "").Replace("'", "''");
            // When byip is true the uid column is restricted to uids that have matching comments;
            // otherwise the clientIp column is restricted the same way.
            if (byip)
            {
                sqlCondition +=
                    " and uid in (select distinct uid from T_CY_HistoryRecordComment where commentContent like '%" +
                    safeValue + "%') ";
            }
            else
            {
                sqlCondition +=
                    " and clientIp in (select distinct clientIp from T_CY_HistoryRecordComment where commentContent like '%" +
                    safeValue + "%') ";
            }

            // The fragment starts with " and ", so it must be appended after an existing WHERE
            // clause.
            return sqlCondition;
        }

        #endregion

        #region 其他站点及插件通用方法

        /// <summary>
        ///     其他应用执行下js脚本
        /// </summary>
        public static void ExecuteJS(string function, HistoryFrm form)
        {
            try
            {
                // The element with this id acts as the script entry point in pages loaded for the
                // six listed channels.
                var chatElementId = "getChat";
                // For these six channels the function is invoked as a member of the page element;
                // all other channels call it directly through the WebView.
                if (PublicClass.GetPublicConfigEntity().channel == OtherAppType.BaiDuNMAM ||
                    PublicClass.GetPublicConfigEntity().channel == OtherAppType.TouTiaoTT ||
                    PublicClass.GetPublicConfigEntity().channel == OtherAppType.SouGouTT ||
                    PublicClass.GetPublicConfigEntity().channel == OtherAppType.ALiOcpcTT ||
                    PublicClass.GetPublicConfigEntity().channel == OtherAppType.TencentTT ||
                    PublicClass.GetPublicConfigEntity().channel == OtherAppType.OcpcTG360)
                {
                    // If the element is missing, GetElementById returns null and the call throws;
                    // the catch below logs it and the script does not run.
                    form.WebView.Document.GetElementById(chatElementId).InvokeMember(function);
                }
                else
                {
                    form.WebView.ExecuteFunction(function);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed script call is silent to the caller.
                FileUtils.LogErrorMessage("聊天统计产生异常", ex);
            }
        }

        /// <summary>
        ///     获取站点信息
        /// </summary>
        public static JObject GetSiteInfo()
        {
            JObject obj = new JObject();
            var hasValue = false;
            // DateTime.MaxValue formats as "9999-12-31", which is sent as rangeTime.
            DateTime dt = DateTime.MaxValue;
            bool isShowCid = false;

            int dataPowerValue = 0;

            // Values are stored as strings, so bool.ToString() gives "True" or "False" with a
            // capital first letter.
            obj.Add("isShowCid", isShowCid.ToString());
            //不是这4大网站就添加回退按钮
            obj.Add("addBackBtn", hasValue.ToString());
            // addBackBtn was added above while hasValue was still false, so it is always "False";
            // the later change to hasValue does not alter it.
            obj.Add("dataPower", dataPowerValue.ToString());
            obj.Add("rangeTime", dt.ToString("yyyy-MM-dd"));
            var otherAppType = PublicClass.GetPublicConfigEntity().channel;
            if (otherAppType == OtherAppType.TouTiaoTT
                ||
                otherAppType == OtherAppType.SouGouTT
                ||
                 otherAppType == OtherAppType.ALiOcpcTT
                ||
                otherAppType == OtherAppType.OcpcTG360
                 ||
                     otherAppType == OtherAppType.TencentTT)
            {
                hasValue = true;
            }
            else
            {
                //强制显示回退按钮
                hasValue = true;
            }
            // Both branches above set hasValue to true, so this entry is "True" for every channel.
            obj.Add("isTencentOrTTModel", hasValue.ToString());
            //统计页面默认显示当前坐席的聊天记录
            obj.Add("searchUid", PublicClass.GetPublicConfigEntity().GetUid());
            return obj;
        }

        #endregion

        #region 根据渠道获取插件版本号

        /// <summary>
        ///     根据渠道获取插件版本号
        /// </summary>
        public static string GetApplicationVersionNum()
        {
            string versionNum;

            // Most channels get a "V3-" version string; HistoryRecord returns the bare "5".
            switch (PublicClass.GetPublicConfigEntity().channel)
            {
                case OtherAppType.HistoryRecord:

                    versionNum = "5";

                    break;

                case OtherAppType.TouTiaoTT:
                    versionNum = "V3-4.1";

                    break;

                case OtherAppType.OcpcTG360:
                    versionNum = "V3-4.4.1";

                    break;

                case OtherAppType.SouGouTT:
                    versionNum = "V3-3.3";

                    break;

                case OtherAppType.TencentTT:
                    versionNum = "V3-3.5";

                    break;

                case OtherAppType.BaiDuNMAM:
                    versionNum = "V3-3.3";

                    break;

                case OtherAppType.LeaveMsg:
                    versionNum = "V3-2.0";

                    break;

                case OtherAppType.ALiOcpcTT:
                    versionNum = "V3-2.0";

                    break;

                case OtherAppType.YiXinTianNa:
                    versionNum = "V3-4.0";

                    break;

                case OtherAppType.UgneMycOA:
                    versionNum = "V3-8.9";

                    break;

                case OtherAppType.WangQiaoOnline:
                    versionNum = "V3-8.8";
                    break;
                case OtherAppType.XstRevisit:
                    versionNum = "V3-3.2";
                    break;
                // Unlisted channels get the same value as XstRevisit; SouGouTT and BaiDuNMAM share
                // "V3-3.3", and LeaveMsg and ALiOcpcTT share "V3-2.0".
                default:

                    versionNum = "V3-3.2";

                    break;
            }

            return versionNum;
        }

        #endregion

        #region 用公共算法

        /// <summary>
        ///     是否操作人的话语
        /// </summary>
        public static bool IsOperaterWord(ChatWords word)
        {
            var container = false;
            try
            {
                // A null or empty speaker name returns false without scanning the operator list.
                if (!word.name.isNullOrEmpty())
                {
                    // Linear scan with exact, case-sensitive string equality; the first match ends
                    // the loop.
                    foreach (var str in PublicClass.historyRecordInitData.operatorList)
                    {
                        if (str == word.name)
                        {
                            container = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing operator list, is logged and the method returns
                // false, so the speaker is treated as a non-operator.
                FileUtils.LogErrorMessage("是否操作人发言", ex);
            }

            return container;
        }
        /// <summary>
        /// 仅允许全公司导出的列
        /// </summary>
        public static bool CanExportThisColum(string filedName)
        {
            var canExport = false;
            try
            {
                // Only these three column names depend on permission; every other column may be
                // exported.
                if (filedName == "所属部门"
                    ||
                         filedName == "归属坐席"
                    ||
                         filedName == "邀请人"
                         )
                {
                    // These restricted columns are allowed only when CanGetAll reports
                    // company-wide access.
                    if (PublicClass.GetPublicConfigEntity().CanGetAll())
                    {
                        canExport = true;
                    }
                }
                else
                {
                    canExport = true;
                }
            }
            catch (Exception ex)
            {
                // If the permission check throws, canExport stays false, so the column is excluded
                // from the export.
                FileUtils.LogErrorMessage("是否超管", ex);
            }

            return canExport;
        }

        #endregion
    }
}

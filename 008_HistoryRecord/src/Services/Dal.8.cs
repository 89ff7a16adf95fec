using AutoMapper;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.VisitorArchives;
using HistoryRecord.Services.ServicesInterfaces;
using System;
using System.Data.OleDb;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Xml;
using HistoryRecord.Common.Http;
using System.Security.Cryptography;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
        public async Task<string> GetLrQQ(string visitor_id,string xst_source,string third_mark)
        {
            string result = string.Empty;
            string result_error_des = string.Empty;
            string MethodName = string.Empty;

            /// <summary>
            /// 传递XST访客ID，返回推展客腾讯QQ
            /// </summary>
            try
            {
                //设置入参
                JObject sendJsonParas = new JObject();
                sendJsonParas.Add("key", "|less|");

                JObject getModel = new JObject();
                getModel.Add("loginname", PublicData.Instance.HistoryInitData.loginname);
                getModel.Add("sn", PublicData.Instance.HistoryInitData.sn);
                getModel.Add("websiteid", PublicData.Instance.HistoryInitData.websiteid);
                getModel.Add("visitor_id", visitor_id);

                if (string.IsNullOrEmpty(xst_source))
                {
                    if (visitor_id.ToUpper().StartsWith("XST"))
                    {
                        MethodName = 13.ToString();
                    }
                    else if (visitor_id.ToUpper().StartsWith("IMS"))
                    {
                        MethodName = 16.ToString();
                    }
                    else if (third_mark == "lr_archives")
                    {
                        MethodName = 14.ToString();
                    }
                    else if (third_mark == "erp")
                    {
                        MethodName = 15.ToString();
                    }
                    else if (third_mark == "xst" || third_mark == "ims")
                    {
                        MethodName = 17.ToString();
                    }
                    else
                    {
                        MethodName = 1.ToString();
                    }
                }
                else
                {
                    MethodName = 3.ToString();
                }

                getModel.Add("xst_source", MethodName);

                sendJsonParas.Add("data", LREncrypt.EnString(getModel.ToString(Newtonsoft.Json.Formatting.None), "|less|", Common.CommonEnum.EnumTorvoNoKey.ArchivesServer));

                //改异步请求
                Task<string> task = HttpUtil.SendHttpPostAsync(PublicData.Instance.HistoryInitData.swtArchivesServerurl + "&m=", sendJsonParas.ToString(Newtonsoft.Json.Formatting.None), 60000);

                string tempResult = await task;

                if (!String.IsNullOrEmpty(tempResult))
                {
                    JObject getModelResult = JObject.Parse(tempResult);

                    if (getModelResult != null && getModelResult.ContainsKey("dataStatus"))
                    {
                        if (getModelResult["dataStatus"].ToString() == "true")
                        {
                            result = LREncrypt.DeString(getModelResult["data"].ToString(), PublicData.Instance.HistoryInitData.websiteid, Common.CommonEnum.EnumTorvoNoKey.ArchivesServer);
                        }
                        else
                        {
                            result_error_des = "dataStatus";
                        }
                    }
                    else
                    {
                        result_error_des = "接口返回数据格式错误！";
                    }
                }
                else
                {
                    result_error_des = "接口请求服务器失败！";
                }

                if (!String.IsNullOrEmpty(result_error_des))
                {
                    Logger.debug("RestApiDal|GetLrQQ|" + result_error_des + "==|" + PublicData.Instance.HistoryInitData.websiteid + "|" + visitor_id + "|" + tempResult);
                }
            }
            catch (Exception ex)
            {
                Logger.debug("RestAPIDal|GetLrQQ|获取root数据结果错误", ex);
            }

            return result;

        }

    }

    public partial class Dal : IDal
    {

        /// <summary>
        /// 修改访件信息类型
        /// </summary>
        /// <returns></returns>
        public async Task<bool> UpdateVisitorArchives(UpdateVisitorArchives_json_input getModel)
        {
            string result = string.Empty;
            string result_error_des = string.Empty;
            string result_error_id = string.Empty;

            Boolean flag = false;
            /// <summary>
            /// 传递XST访客ID，修改访件数据迅时前台类型  修改一次不走了，因为请求数量过大 所以加保护，存储改了哪个颜色的id备忘形式
            /// </summary>
            try
            {
                int RepeatTimes = 0;

				if(PublicData.Instance.CustomerColorTypeList == null || PublicData.Instance.CustomerColorTypeList.Count<=0){
				 	return false;
				}

                //循环判断是否设置了大于2的红色或白色
                foreach (CustomerColorType colorModel in PublicData.Instance.CustomerColorTypeList)
                {

                    if (colorModel.colorName == getModel.visitortype)
                    {
                        RepeatTimes++;
                    }

                }

                if (RepeatTimes > 1)
                {
                    if (PublicData.Instance.CustomerColorTypeList.Any(l => l.colorName == getModel.visitortype))
                    {
                        flag = true;
                        Logger.debug("在自定义颜色中设置了颜色" + getModel.visitortype + "两次，影响正常的访件颜色显示");
                    }
                }
                else
                {
                    Logger.debug("自定义颜色中没找到对应的自定义颜色名" + getModel.visitortype + "按照erp服务端申明走，后面就不能算+1");
                }

                //此处MySql必须设定，微软SqlServer、orical..等等其他的未验证，暂不设定

                if (flag == false)
                {

                    if (PublicData.Instance.IsCalmevelMXJApp &&
                        (getModel.visitortype == CommonEnum.VisitorArchiveForm.Red.EnglishSimple ||
                        getModel.visitortype == CommonEnum.VisitorArchiveForm.White.EnglishSimple ||
                        getModel.visitortype == CommonEnum.VisitorArchiveForm.Color1.EnglishSimple))  //红白不走数据连接干预
                    {
                        Logger.debug("当前数据库ORM" + PublicData.Instance.HistoryInitData.LRErpConnString + "是否Yaju系统" + PublicData.Instance.IsCalmevelMXJApp);
                        flag = false;
                    }
                    else
                    {
                        if (SystemContext.DBType == EnumType.DBTypeEnum.MSSQL)
                        {
                            //按数据连接标识入库
                            Logger.debug("当前数据库ORM" + PublicData.Instance.HistoryInitData.LRErpConnString + "是否Yaju系统" + PublicData.Instance.IsCalmevelMXJApp);
                            flag = true;
                        }
                        else
                        {

                            if (PublicData.Instance.VisitorIsAddOne &&
                                getModel.visitortype != CommonEnum.VisitorArchiveForm.Red.EnglishSimple &&
                                getModel.visitortype != CommonEnum.VisitorArchiveForm.White.EnglishSimple &&
                                getModel.visitortype != CommonEnum.VisitorArchiveForm.Color1.EnglishSimple)
                            {
                                Logger.debug("当前数据库ORM" + PublicData.Instance.HistoryInitData.LRErpConnString + "是否Yaju系统" + PublicData.Instance.IsCalmevelMXJApp + "根据服务端申明的单+1情况【红白例外】以及访件非红白的类型，不走数据库连接设置");
                                flag = false;

                                //当服务端声明红白颜色 加1
                                if (PublicData.Instance.VisitorRedWhiteIsAddOne)
                                {
                                    if ((getModel.visitortype == CommonEnum.VisitorArchiveForm.Red.EnglishSimple ||
                                        getModel.visitortype == CommonEnum.VisitorArchiveForm.White.EnglishSimple)
                                        && PublicData.Instance.IsCalmevelMXJApp == false)
                                    {
                                        Logger.debug("红白颜色需要加1", "开始做处理");
                                        flag = true;
                                    }


                                }

                            }
                            else
                            {
                                Logger.debug("当前数据库ORM" + PublicData.Instance.HistoryInitData.LRErpConnString + "是否Yaju系统" + PublicData.Instance.IsCalmevelMXJApp + "根据服务端申明的单+1情况【红白例外】以及访件非红白的类型，走数据库连接设置");
                                flag = true;
                            }
                        }
                    }
                }
                else
                {
                    PublicData.Instance.UpdateDbCon = false;
                }

                JObject getRootResult = new JObject();


                getRootResult.Add("sn", PublicData.Instance.HistoryInitData.sn);
                getRootResult.Add("openid", PublicData.Instance.HistoryInitData.Openid);
                getRootResult.Add("visitor_id", getModel.visitor_id);
                getRootResult.Add("archives_edittype_englishsimple", getModel.visitortype);

                getRootResult.Add("UpdateDbCon", PublicData.Instance.UpdateDbCon ? "true" : "false");


                string MethodName = 0.ToString();
                if (getModel.isXST == false)
                {
                    //首先直接赋值，不走旧版
                    MethodName = 17.ToString();


                    if (PublicData.Instance.ErpVersion == CommonEnum.ErpVersionType.Base)
                    {
                        Logger.debug("UpdateVisitorArchives当前Erp母版次是" + PublicData.Instance.ErpVersion.ToString() + "走旧版--未使用此功能");
                    }
                    else
                    {
                        Logger.debug("UpdateVisitorArchives当前Erp母版次是" + PublicData.Instance.ErpVersion.ToString() + "还未开发对应的功能");
                    }
                }
                else if (PublicData.Instance.ErpVersion == CommonEnum.ErpVersionType.XST)
                {
                    MethodName = 18.ToString();
                }
                else
                {
                    MethodName = 0.ToString();
                }

                Logger.debug("准备要设置访客颜色，咱们查询的urlMethodName编号为" + MethodName);

                //设置入参
                JObject sendJsonParas = new JObject();
                sendJsonParas.Add("key", PublicData.Instance.HistoryInitData.AuthVerificationKey);
                sendJsonParas.Add("data", LREncrypt.EnString(getRootResult.ToString(), "|less|", Common.CommonEnum.EnumTorvoNoKey.ArchivesServer));

                //改异步请求
                Task<string> task = HttpUtil.SendHttpPostAsync(PublicData.Instance.HistoryInitData.swtArchivesServerurl + "&m=" + MethodName, sendJsonParas.ToString());

                result = await task;

#if DEBUG
                Logger.debug("Rest设置访件专用打印1--||result，转换看问题" + result);
#endif
                result = LREncrypt.DeString(JObject.Parse(result)["data"].ToString(), "|less|", Common.CommonEnum.EnumTorvoNoKey.ArchivesServer);
#if DEBUG
                Logger.debug("Rest设置访件专用打印2--||result，转换看问题" + result);
#endif

                if (!String.IsNullOrEmpty(result))
                {
                    EventLogEntity eventLogEntity = new EventLogEntity();
                    JObject getRootModel = JObject.Parse(result);

                    if (getRootModel.ContainsKey("data"))
                    {
                        result = LREncrypt.DeString(getRootModel["data"].ToString(),
                            PublicData.Instance.his_access_noadss,
                            Common.CommonEnum.EnumTorvoNoKey.ArchivesServer);
                    }

                    eventLogEntity.eventData_code = null;
                    eventLogEntity.errlog_seq = getModel.visitor_id;
                    eventLogEntity.method_name = "VisitorArchives.setVisitorType";
                    eventLogEntity.ext1 = getModel.visitortype;
                    eventLogEntity.ext2 = result;
                    if (getModel.isXST)
                    {
                        await PublicData.Instance.CommonDal.InsertEventLog(eventLogEntity);
                    }

					if(MethodName == "17" && String.IsNullOrEmpty(getRootModel.ToString()) == false)
					{
	                    result = LREncrypt.DeString(getRootModel["dataInfo"].ToString(), 
							PublicData.Instance.his_access_noadss,
							Common.CommonEnum.EnumTorvoNoKey.ArchivesServer);
					}
                    else
                    {
                        result_error_id = getModel.visitor_id;
                        result_error_des = "LREncrypt.His_XSTPackageHelper _SPM_setVisitorType，关键点：" + "," + result;
                    }

                }



            }
            catch (Exception ex)
            {
                result_error_id = getModel.visitor_id;
                result_error_des = "RestApiDal|UpdateVisitorArchives|获取root数据结果错误";

                Logger.debug("RestApiDal|UpdateVisitorArchives|获取root数据结果错误" + result + "||" + ex.Message);

                if (result_error_id == null)
                {
                    result_error_id = ex.Message;
                }
            }

            if (result == "true")
            {
                return true;
            }
            else
            {
                //失败入库，备则
                Logger.debug("RestApiDal|UpdateVisitorArchives|接口提交访客类型错误" + result);
                SaveLocalErrorResult(result_error_id, result_error_des);
                PublicData.Instance.UpdateDbCon = false;
                return false;
            }
        }

    }
}

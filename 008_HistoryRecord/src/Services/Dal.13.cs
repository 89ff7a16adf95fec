/*
 * Runs synchronous helpers from Common on thread-pool tasks so callers can await them, and turns
 * their results into JObject replies. The online-data method has PeldetraManager.GetBaiduNMData
 * fill three lists and a result string through ref parameters. It then serializes the one list
 * that matches datatype into a reply holding return_result, return_msg and return_data. Failures
 * are reported as return_result 1 with null data.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Dapper;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.XSSF.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using System.Web;
using System.Threading.Tasks;

namespace HistoryRecord.Services
{
    public partial class Dal : ServicesInterfaces.IDal
    {
        #region 从其他平台获取数据
        public async Task<string> GetHiddenPhone_json(Model.Jsons.HistoryFrm.HttpGetHiddenTel_json_input getModel)
        {
	    // StartNew moves the blocking helper call off the caller's thread, and await passes its
	    // string result straight through.
	    return await Task.Factory.StartNew(() =>
	    {
		return Common.PublicClass.CdnQurey();
	    });
        }

        public async Task<JObject> ConvertJsonStringToJObject(string strJsonPara)
        {
	    return await Task.Factory.StartNew(() =>
	    {
		JObject jobjectPara = new JObject();
		try
		{
		    // If the call throws, or its result is not a JObject so the cast fails, the empty
		    // JObject created above is returned.
		    jobjectPara = (JObject)Common.PeldetraManager.BaiduNMCommonConfig(strJsonPara);
		}
		catch (Exception ex)
		{
		    Logger.debug("不是正确的JSON格式：", ex);
		}
		return jobjectPara;
	    });
        }

        public async Task<JObject> GetBaiduNMOnlineDataToJson_json(string datatype, string authkey, string itemtypeid)
        {
	    return await Task.Factory.StartNew(() =>
	    {
		JObject jObject = new JObject();
		try
		{
		    List<Model.BaiduNM.BaiduNM_ProductData> Products_list = new List<Model.BaiduNM.BaiduNM_ProductData>();
		    List<Model.BaiduNM.BaiduNM_CouponData> Coupon_list = new List<Model.BaiduNM.BaiduNM_CouponData>();
		    List<Model.BaiduNM.BaiduNM_DiaryBookData> DiaryBook_list = new List<Model.BaiduNM.BaiduNM_DiaryBookData>();
		    string ResultString = string.Empty;  //返回结果的字符串
		    bool detailquerystatus = false;
		    // All three lists go in by ref, but only the one chosen by datatype below is read.
		    detailquerystatus = Common.PeldetraManager.GetBaiduNMData(datatype, authkey, itemtypeid, ref Products_list, ref Coupon_list, ref DiaryBook_list, ref ResultString);
		    if (detailquerystatus == true)
		    {
			// These are exact, case-sensitive string comparisons. For example, "actionpromotion"
			// falls through to the unsupported-type branch with return_result 1.
			if (datatype == "ActionPromotion")
			{
			    jObject.Add("return_result", 0);
			    jObject.Add("return_msg", "查询成功");
			    // Serializing and then parsing turns the typed list into a JArray, so an empty
			    // list becomes [].
			    jObject.Add("return_data", JArray.Parse(JsonConvert.SerializeObject(Products_list)));
			}
			else if (datatype == "intentionraise")
			{
			    jObject.Add("return_result", 0);
			    jObject.Add("return_msg", "查询成功");
			    jObject.Add("return_data", JArray.Parse(JsonConvert.SerializeObject(Coupon_list)));
			}
			else if (datatype == "newsreleasesubscribe")
			{
			    jObject.Add("return_result", 0);
			    jObject.Add("return_msg", "查询成功");
			    jObject.Add("return_data", JArray.Parse(JsonConvert.SerializeObject(DiaryBook_list)));
			}
			else
			{
			    jObject.Add("return_result", 1);
			    jObject.Add("return_msg", "不支持的数据类型");
			    jObject.Add("return_data", null);
			}
		    }
		    else
		    {
			jObject.Add("return_result", 1);
			jObject.Add("return_msg", "查询失败");
			jObject.Add("return_data", null);
		    }
		}
		catch (Exception ex)
		{
		    // Exceptions from the fetch or serialization are logged here.
		    jObject.Add("return_result", 1);
		    jObject.Add("return_msg", "查询异常");
		    jObject.Add("return_data", null);
		    Logger.debug("GetBaiduNMOnlineDataToJson_json:", ex);
		}
		return jObject;
	    });
        }

        #endregion
    }
}

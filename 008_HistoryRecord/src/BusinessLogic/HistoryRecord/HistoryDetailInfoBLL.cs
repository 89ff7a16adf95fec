using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HistoryRecord.Services.ServicesInterfaces;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        //存与客户端的接口
        private HistoryFrm pForm;


        //存接口
        private readonly IDal _iDal;

        /// <summary>
        /// Each name given to AddFunction is the name the page's script calls. Renaming one here
        /// breaks the matching call in the page.
        /// </summary>
        internal HistoryDetailInfoBLL(HistoryFrm parentForm,IDal iDal)
        {
            _iDal = iDal;
            pForm = parentForm;

            //删除
            AddFunction("DELETE_DATA_ONCLICK").Execute += DeleteLink;
            //增加
            AddFunction("ADDLINK").Execute += AddLink;
            //恢复
            AddFunction("RECOVERY_DATA_ONCLICK").Execute += RecoverLink;
            //收藏
            AddFunction("COLLECT_DATA_ONCLICK").Execute += GetLink;
#if DETAIL_OTHER_PROGRAM // GetDetailsInformation/GetStudyWord query another program's search-history service (IServicesOfData, QueryOperationApi); AnalaysisMaliceVisitorClick stands nowhere
            //获取历史搜索数据
            AddFunction("getSearchData").Execute += GetDetailsInformation;
            //恶意跳转点击
            AddFunction("AnalaysisMaliceVisitor").Execute += AnalaysisMaliceVisitorClick;
            //获取替换自定义搜索数据
            AddFunction("getStudyWord").Execute += GetStudyWord;
#endif
            //批量关键词
            AddFunction("getBatchDictionaryData").Execute += BatchKeyWord;
            //调用分词
            AddFunction("input").Execute += ObtainSentenceInfo;
        }

#if DETAIL_OTHER_VERSION // other version of GetSegmentWord/SegmentWord/GetHtmlForInformationDetails; HistoryDetailInfoBLL.5 and .8 hold the built ones
        /// <summary>
        /// 调用接口dll分词
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public async Task<JArray> GetSegmentWord(string text)
        {
            // The JSON object is wrapped as the single element of the returned array, so the page
            // always receives an array of length one.
            return new JArray(await SegmentWord(text));
        }
        /// <summary>
        /// 调用接口dll分词详情
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public async Task<JObject> SegmentWord(string text)
        {
            // The request is one pipe-separated string in a fixed order: text, the true flag, the
            // language type, then "language=JPEN". The receiver reads the fields by position, so
            // this order must stay as it is.
            var jsonStr = _iDal.TextProcessingApi(string.Concat(text, "|", (int)EnumsData.Bool.真, "|", (int)EnumsData.LangType.参数, "|", "language=JPEN"), "Api_WordSegmentationMarkUpBySqlite");
            // The cast throws if the service returns a JSON array or a scalar instead of an
            // object.
            JObject jsonResult = (JObject)JsonConvert.DeserializeObject(jsonStr);
            return jsonResult;
        }
#endif
#if DETAIL_OTHER_PROGRAM // another program's search-history service (IServicesOfData, QueryOperationApi, Global)
        /// <summary>
        /// 获取替换自定义搜索数据
        /// </summary>
        /// <returns></returns>
        private async void GetStudyWord(object sender, CfrV8HandlerExecuteEventArgs e) => await Task.Run(async () =>
        {
            //搜索文本
            IEnumerable<GetSearchHistory> listGetSearchHistory;
            IServicesOfData servicesOfData=new ServicesOfData();
            // Page size and page number come from Global, not from the page. The callback is
            // expected as the first argument.
            listGetSearchHistory = _iDal.QueryOperationApi(servicesOfData.CreateSearchHistoryInstance((int)EnumsData.Bool.假,Global.PageSize,Global.PageNumber),"promoteHistoryQuery");
            //发送替换新数据
            e.Arguments[0].ExecuteFunction(null, new[] { CfrV8Value.CreateString(listGetSearchHistory.ToJsonWithCamelCase(true)) });
        });
#endif

        private ChatWords MakeHistoryChathtml(ChatWords item)
        {
            // Any match empties TYPEINFO. Once it is empty, no later check can match, so only the
            // first hit matters. A null TYPEINFO throws here.
            if (item.TYPEINFO.Contains("ISMORELOOK"))
            {
                item.TYPEINFO = "";
            }
            // ISMORELOOK, FILE, PNG and WEBP are matched case-sensitively. The PDF, BMP, GIF and
            // JPG checks upper-case the text first.
            if (item.TYPEINFO.Contains("FILE"))
            {
                item.TYPEINFO = "";
            }
            // PDF, BMP and GIF must be at the start of the text, while JPG may appear anywhere in
            // it.
            if (item.TYPEINFO.ToUpper().StartsWith("PDF"))
            {
                item.TYPEINFO = "";
            }
            if (item.TYPEINFO.ToUpper().StartsWith("BMP"))
            {
                item.TYPEINFO = "";
            }
            if (item.TYPEINFO.ToUpper().StartsWith("GIF"))
            {
                item.TYPEINFO = "";
            }
            if (item.TYPEINFO.ToUpper().Contains("JPG"))
            {
                item.TYPEINFO = "";
            }
            if (item.TYPEINFO.Contains("PNG"))
            {
                item.TYPEINFO = "";
            }
            if (item.TYPEINFO.Contains("WEBP"))
            {
                item.TYPEINFO = "";
            }
            // Replacements run in order. For example, "images/a,b#" becomes "images/ab#", then
            // "images/ab", then "ab"; and "创建x" becomes "加入x".
            item.TYPEINFO = item.TYPEINFO.ToString().Replace(",", "").Replace("#", "").Replace("创建", "加入").Replace("images/", "");
            // Trimming runs last, so spaces left behind by the removed characters are dropped too.
            item.TYPEINFO = item.TYPEINFO.Trim();
            return item;
        }

        /// <summary>
        /// 批量新增数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BatchKeyWord(object sender, CfrV8HandlerExecuteEventArgs e) => await Task.Run(async () =>
        {
        });

#if DETAIL_OTHER_PROGRAM // another program's malice-click server API (Cheat, ApiAddress) and search-history service
        private async Task<HistoryFromInfo_json_output> GetMaliceClickInformation(string ip, string cid, bool byip,string queryIdByCidOrIp)
        {
            // The service takes a list, so the single query is sent as a one-element list.
            var queryDataModelList = new[] { new MaliceInfoApiParamsModel { IpAndCid = queryIdByCidOrIp, ByIp = byip } }.ToList();
            return await Task.Factory.StartNew(() => Cheat.ServerApiRequest(ApiAddress.GALTAVEL_apiPractice_GetMaliceClickInformation, queryDataModelList));
        }

        /// <summary>
        /// 获得双栈信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void GetDetailsInformation(object sender, CfrV8HandlerExecuteEventArgs e) => await Task.Run(async () =>
        {
            //搜索文本
            IEnumerable<GetSearchHistory> listGetSearchHistory;
            IServicesOfData servicesOfData = new ServicesOfData();
           // The first argument must be a numeric page number, or int.Parse throws. The callback
           // is always taken from the last argument, so extra arguments in between do not move it.
           listGetSearchHistory = _iDal.QueryOperationApi(servicesOfData.CreateSearchHistoryInstance((int)EnumsData.Bool.假, Global.PageSize, int.Parse(e.Arguments[0].ToString())), "promoteHistoryQuery");
            //发送替换新数据
            e.Arguments[e.Arguments.Length - 1].ExecuteFunction(null, new[] { CfrV8Value.CreateString(listGetSearchHistory.ToJsonWithCamelCase(true)) });
        });
#endif

#if DETAIL_OTHER_VERSION // other version of GetSegmentWord/SegmentWord/GetHtmlForInformationDetails; HistoryDetailInfoBLL.5 and .8 hold the built ones
        /// <summary>
        /// 获得描述信息
        /// </summary>
        /// <param name="queryType"></param>
        /// <param name="idList"></param>
        /// <param name="cannview"></param>
        /// <param name="queryCidOrIp"></param>
        /// <param name="ip"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public async Task<HistoryFromInfo_json_output> GetHtmlForInformationDetails(bool queryType, List<int> idList,bool cannview,string queryCidOrIp,string ip,string cid)
        {

            //获取合法点击
            var listGetAuthentic=_iDal.QueryOperationApi(string.Concat((int)EnumsData.Bool.假, EnumsData.UserLoginIdentity.自定义超级管理员.ToInte32String()), "getverificationrecordquery") as IEnumerable<GetAuthentic>;
            // byip is the inverse of queryType: true sends the false flag, and false sends the
            // true flag. Ip and cid are combined into one value by Fn.GenerateFuncName.
            var queryDataModelList = new[] { new { ipAndCid = Fn.GenerateFuncName(ip, cid), byip = queryType?(int)EnumsData.Bool.假:(int)EnumsData.Bool.真 } }.ToList();
            return Cheat.ServerApiRequest(ApiAddress.GALTAVEL_apiPractice_GetMaliceClickInformation, queryDataModelList);
        }
#endif

    }
}

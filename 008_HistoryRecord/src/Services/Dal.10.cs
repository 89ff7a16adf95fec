/*
 * The partial Dal talks to three server endpoints through wwHttp form posts: savevisitor writes a
 * visitor's archive fields, getvisitor reads visitor records for a set of cids, and getcolortypes
 * reads the customer color categories. Every request posts the short site id from PublicClass to a
 * URL built from HistoryInitData.serverurl in PublicData plus the CdnQurey() suffix. A response
 * counts as good only when its "entry-encoding" header equals "utf-8". Transport errors and caught
 * exceptions are logged through Logger.debug and end in false or an empty list rather than being
 * thrown. The two reads run the blocking request inside Task.Factory.StartNew.
 */
using HistoryRecord.Common;
using Dapper;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.VisitorArchives;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace HistoryRecord.Services {
    /// <summary>
    /// 访客档案相关
    /// </summary>
    public partial class Dal:IDal {


        /// <summary>
        /// 更新访客档案
        /// </summary>
        public bool UpdateVisitorArchives(UpdateVisitorArchives_json_input getModel) {
            // The whole request sits inside the try, so a failure while building or sending it is
            // logged and ends as false.
            try
            {
                Common.Http.wwHttp objhttp = new Common.Http.wwHttp();
                objhttp.PostMode = 2;
                objhttp.KeepAlive = true;
                objhttp.AddPostKey("shortsiteid", PublicClass.GetShortSiteid);
                objhttp.AddPostKey("qq", getModel.qq);
                objhttp.AddPostKey("email", getModel.email);
                objhttp.AddPostKey("tag", getModel.tag);
                objhttp.AddPostKey("sex", getModel.sex);
                objhttp.AddPostKey("age", getModel.age);
                objhttp.AddPostKey("address", getModel.address);
                // The target address is also posted as a form field named url, and it is the same
                // string as the address requested below.
                objhttp.AddPostKey("url", PublicData.Instance.HistoryInitData.serverurl + "savevisitor?notdeal=1&" + PublicClass.CdnQurey());

                // The returned reader is never read here, so success rests only on the Error flag
                // and the response header.
                System.IO.StreamReader stream = objhttp.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "savevisitor?notdeal=1&" + PublicClass.CdnQurey());

                if (objhttp.Error)
                {
                    Logger.debug("UpdateVisitorArchives访问错误：" + objhttp.ErrorMsg);
                    return false;
                }
                // Only the exact value "utf-8" returns true. Any other header value falls through
                // to the final return false, even when no error was reported.
                string encoding = objhttp.Headers["entry-encoding"];
                if (encoding == "utf-8")
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.debug("UpdateVisitorArchives异常：" + ex.Message, ex);
            }
            return false;
        }


        /// <summary>
        /// http方式获取访客档案
        /// </summary>
        /// <param name="cids"></param>
        /// <returns></returns>
        public async Task<List<Visitor>> GetVisitorArchives_HttpAsync(string cids)
        {
            // StartNew moves the blocking HTTP call onto a thread-pool thread, and the await hands
            // its list back to the caller.
            return await Task<List<Visitor>>.Factory.StartNew(() =>
            {
                System.IO.StreamReader stream = null;
                List<Visitor> list = new List<Visitor>();
                try
                {
                    Common.Http.wwHttp objhttp = new Common.Http.wwHttp();
                    objhttp.PostMode = 2;
                    objhttp.KeepAlive = true;
                    objhttp.AddPostKey("shortsiteid", PublicClass.GetShortSiteid);
                    objhttp.AddPostKey("sn", PublicData.Instance.HistoryInitData.sn);
                    objhttp.AddPostKey("cids", cids);

                    stream = objhttp.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "getvisitor?notdeal=1&" + PublicClass.CdnQurey());

                    if (objhttp.Error)
                    {
                        Logger.debug("GetVisitorArchives_HttpAsync访问错误：" + objhttp.ErrorMsg);
                        // A transport error returns the empty list, never null, so callers can
                        // iterate the result without a null check.
                        return list;
                    }
                    string encoding = objhttp.Headers["entry-encoding"];
                    if (encoding == "utf-8")
                    {
                        // The body goes through jieya_Stream and is then read as text lines, one
                        // visitor per line.
                        System.IO.MemoryStream ms = objhttp.jieya_Stream(stream, false);
                        System.IO.StreamReader temp = new System.IO.StreamReader(ms);
                        while (temp.ReadLine() is string line)
                        {
                            // Fields are split on single spaces and read by position: 1 id, 3
                            // star, 4 sex, 5 age, 7 msg, 8 visitcount and 9 sendcount. Fields 0, 2
                            // and 6 are not used, and numeric fields go through Check_Int.
                            var info_list = line.Split(new char[] { ' ' });

                            // A short line stops the whole loop instead of skipping that line.
                            // Records already added are kept, and any lines after it are dropped.
                            if (info_list.Length < 10) break;

                            Visitor vModel = new Visitor()
                            {
                                id = info_list[1],
                                star = Common.CheckData.Check_Int(info_list[3]),
                                sex = Common.CheckData.Check_Int(info_list[4]),
                                age = Common.CheckData.Check_Int(info_list[5]),
                                msg = Common.CheckData.Check_Int(info_list[7]),
                                visitcount = Common.CheckData.Check_Int(info_list[8]),
                                sendcount = Common.CheckData.Check_Int(info_list[9]),
                            };
                            // When field 11 is "0" the tag is set to null. Otherwise field 12 is
                            // URL-decoded and each ┊ becomes a space, so "vip┊new" turns into "vip
                            // new".
                            if (info_list.Length > 11) //200426增加标签字段
                            {
                                if (info_list[11]=="0")
                                {
                                    vModel.tag = null;
                                }else{
                                    vModel.tag = System.Web.HttpUtility.UrlDecode(info_list[12]).Replace("┊", " ");
                                } 
                            }    
                            list.Add(vModel);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.debug("GetVisitorArchives_HttpAsync访问错误：" + ex.Message, ex);
                }
                // After a caught exception, the records parsed before the failure are still
                // returned.
                return list;
            });
        }

        /// <summary>
        /// http方式获取客户颜色分类
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerColorType>> GetCustomerColorType_HttpAsync()
        {
            return await Task<List<CustomerColorType>>.Factory.StartNew(() =>
            {
                System.IO.StreamReader stream = null;
                List<CustomerColorType> list = new List<CustomerColorType>();
                try
                {
                    Common.Http.wwHttp objhttp = new Common.Http.wwHttp();
                    objhttp.PostMode = 2;
                    objhttp.KeepAlive = true;
                    objhttp.AddPostKey("shortsiteid", PublicClass.GetShortSiteid);

                    stream = objhttp.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "getcolortypes?notdeal=1&" + PublicClass.CdnQurey());

                    if (objhttp.Error)
                    {
                        Logger.debug("GetCustomerColorType_HttpAsync访问错误：" + objhttp.ErrorMsg);
                        return list;
                    }
                    string encoding = objhttp.Headers["entry-encoding"];
                    if (encoding == "utf-8")
                    {
                        // Unlike getvisitor, this body is read directly as text without
                        // jieya_Stream.
                        string text = stream.ReadToEnd();
                        if (string.IsNullOrEmpty(text)) return list;
                        // The body must be a JSON object. Each key other than "version" is a color
                        // index parsed with Int32.Parse, and its value becomes the description. A
                        // non-numeric key throws, and the catch below then returns the entries
                        // added so far, unsorted.
                        JObject jArrays = JObject.Parse(text);

                        foreach (var item in jArrays)
                        {
                            if (item.Key != "version")
                            {
                                list.Add(new CustomerColorType()
                                {
                                    colorIndex = Int32.Parse(item.Key),
                                    colorDesp = item.Value?.ToString()
                                });
                            }
                        }
                        // The comparison sorts in descending order of colorIndex, so indexes 1, 3,
                        // 2 become 3, 2, 1.
                        list.Sort((o1, o2) => o2.colorIndex - o1.colorIndex);
                    }
                }
                catch (Exception ex)
                {
                    Logger.debug("GetCustomerColorType_HttpAsync访问错误：" + ex.Message, ex);
                }
                return list;
            });
        }


    }
}

/*
 * Reads and deletes leave-message records through the server's getleaveword and qd endpoints.
 * HttpGetLeaveMsg posts the site id, sn, login name, language and a time range as tick strings,
 * then turns each space-separated body line after the first into a LeaveMsgs record.
 * HttpDelLeaveMsgAsync posts a record id and tick and treats a "utf-8" entry-encoding header as
 * success. Both methods run the blocking wwHttp call inside Task.Factory.StartNew and log failures
 * through Logger.debug. They return an empty list or false instead of throwing.
 */
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons.LeaveMsg;
using HistoryRecord.Model.SqliteModel.LeaveMsg;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace HistoryRecord.Services {
    /// <summary>
    /// 留言临时通知
    /// </summary>
    public partial class Dal:IDal {
        /// <summary>
        /// http方式获取留言
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<List<LeaveMsgs>> HttpGetLeaveMsg(HttpGetLeaveMsg_json_input getModel) {
            return await Task<List<LeaveMsgs>>.Factory.StartNew(() => {
                System.IO.StreamReader stream = null;
                List<LeaveMsgs> list = new List<LeaveMsgs>();
                try {
                    Common.Http.wwHttp objhttp = new Common.Http.wwHttp();
                    objhttp.PostMode = 2;
                    objhttp.KeepAlive = true;
                    objhttp.AddPostKey("shortsiteid", PublicClass.GetShortSiteid);
                    objhttp.AddPostKey("sn", PublicData.Instance.HistoryInitData.sn);
                    objhttp.AddPostKey("loginname",PublicData.Instance.HistoryInitData.loginname);
                    // Both bounds are sent as DateTime.Ticks in decimal. The returned field 13 is
                    // read back the same way, through new DateTime(ticks).
                    objhttp.AddPostKey("stattime",getModel.statTime.Ticks.ToString());
                    objhttp.AddPostKey("endtime", getModel.endTime.Ticks.ToString());
                    objhttp.AddPostKey("lng",PublicData.Instance.HistoryInitData.lng);
                    
                    // The viewquit key is posted only for admins or users with canViewDelHistory.
                    // For everyone else the key is absent, not sent as "0".
                    if(PublicData.Instance.HistoryInitData.isAdmin || PublicData.Instance.HistoryInitData.canViewDelHistory){
                        objhttp.AddPostKey("viewquit", "1");
                    }    
                    
                    stream = objhttp.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "getleaveword?notdeal=1&" + PublicClass.CdnQurey());

                    if (objhttp.Error) {
                        Logger.debug("HttpGetLeaveMsgAsync访问错误：" + objhttp.ErrorMsg);
                        return list;
                    }
                    string encoding = objhttp.Headers["entry-encoding"];
                    if (encoding == "utf-8") {
                        System.IO.MemoryStream ms = objhttp.jieya_Stream(stream, false);
                        // An empty body skips parsing and returns the empty list.
                        if (ms.Length > 0) {
                            // The permission is read once before the loop. When it is false, every
                            // line is still read and field-checked, but none is added, so the list
                            // stays empty.
                            var canSave = PublicData.Instance.HistoryInitData.canViewLeaveMsg;
                            System.IO.StreamReader temp = new System.IO.StreamReader(ms);
                            // The first line is discarded before records are parsed.
                            temp.ReadLine();
                            while (temp.ReadLine() is string line) {
                                var info_list = line.Split(new char[] { ' ' });
                                // The first line with fewer than 15 fields ends the loop, and the
                                // lines after it are ignored.
                                if (info_list.Length < 15) break;
                                if (!canSave) continue;
                                // lianxi, name and note are URL-decoded twice and shuoming three
                                // times, and all but lianxi then replace ┊ with a space. The ip
                                // value joins fields 6, 7 and 5 with ")", so a, b, c become
                                // "a)b)c". The time comes from field 13 as ticks passed through
                                // CN_DateTime, and oname from field 15 via Check_Int.
                                LeaveMsgs lModel = new LeaveMsgs {
                                    actnote = System.Web.HttpUtility.UrlDecode(info_list[0]),
                                    cid = System.Web.HttpUtility.UrlDecode(info_list[1]),
                                    email = System.Web.HttpUtility.UrlDecode(info_list[2]),
                                    frompage = System.Web.HttpUtility.UrlDecode(info_list[3]),
                                    id = info_list[4],
                                    ip = System.Web.HttpUtility.UrlDecode(info_list[6]) + ")" + System.Web.HttpUtility.UrlDecode(info_list[7])
                                    + ")" + System.Web.HttpUtility.UrlDecode(info_list[5]),
                                    lianxi = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(info_list[8])),
                                    name = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(info_list[9])).Replace("┊", " "),
                                    note = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(info_list[10])).Replace("┊", " "),
                                    shuoming = System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(System.Web.HttpUtility.UrlDecode(info_list[11]))).Replace("┊", " "),
                                    state = info_list[12],
                                    time = Common.CheckData.CN_DateTime(new DateTime(Common.CheckData.Check_Long(info_list[13]))),
                                    kind = info_list[14],
                                    oname = Common.CheckData.Check_Int(info_list[15])
                                };
                                // Field 16, when present, is URL-decoded into bm.
                                if (info_list.Length > 16)//判断有没有部门字段 有的话插入
                                {
                                    lModel.bm = System.Web.HttpUtility.UrlDecode(info_list[16]);
                                }
                                // A non-empty field 20 of "0" replaces bm with the literal 访客汇总.
                                // Any other value is prefixed to bm, so "X" with bm "Sales" gives
                                // "X(Sales". With no field 16, bm stays unset and the result is
                                // just the prefix and "(".
                                if (info_list.Length > 20)//判断有没有推荐字段和访客汇总字段 有的话插入
                                {
                                    if(!string.IsNullOrEmpty(info_list[20])){
                                        if(info_list[20]=="0"){
                                            lModel.bm="访客汇总";
                                        }else{
                                            lModel.bm = info_list[20] + "(" + lModel.bm;
                                        }
                                    }
                                }
                                // Only kind "0" is reclassified, based on the note's prefix. The
                                // sent-URL prefix becomes "得到资料", the modification prefix becomes
                                // "1", and anything else becomes "一般记录". All other kinds are kept
                                // as sent.
                                if (lModel.kind == "0") {
                                    if (lModel.note.StartsWith("发送了网址：")) {
                                        lModel.kind = "得到资料";
                                    }
                                    else if (lModel.note.StartsWith("对客户资料进行了修改香港服务器：")) {
                                        lModel.kind = "1";
                                    }
                                    else {
                                        lModel.kind = "一般记录";
                                    }
                                }
                                list.Add(lModel);
                            }
                            // The memory stream is closed only after the loop has finished
                            // normally.
                            ms.Close();
                        }
                    }
                }
                catch (Exception ex) {
                    Logger.debug("HttpGetLeaveMsgAsync访问错误：", ex);
                }
                return list;
            });
        }

        /// <summary>
        /// http方式删除留言记录
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public async Task<bool> HttpDelLeaveMsgAsync(HttpDelLeaveMsg_json_input getModel) {

            // Success starts as false and becomes true only when the response header check passes.
            return await Task<bool>.Factory.StartNew(() =>
            {
                bool bl = false;
                System.IO.StreamReader stream = null;
                List<LeaveMsgs> list = new List<LeaveMsgs>();
                try {
                    Common.Http.wwHttp objhttp = new Common.Http.wwHttp();
                    objhttp.PostMode = 2;
                    objhttp.KeepAlive = true;
                    objhttp.AddPostKey("shortsiteid", PublicClass.GetShortSiteid);
                    objhttp.AddPostKey("sn", PublicData.Instance.HistoryInitData.sn);
                    // The record id is posted under the key "ed", alongside the tick value taken
                    // from the input model.
                    objhttp.AddPostKey("ed", getModel.id);
                    objhttp.AddPostKey("tick", getModel.tick);
                    stream = objhttp.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "qd?notdeal=1&" + PublicClass.CdnQurey());

                    if (objhttp.Error) {
                        Logger.debug("HttpDelLeaveMsgAsync访问错误：" + objhttp.ErrorMsg);
                        return bl;
                    }
                    string encoding = objhttp.Headers["entry-encoding"];
                    // The response body is not read, so any answer with a "utf-8" entry-encoding
                    // header counts as a successful delete.
                    if (encoding == "utf-8") {
                        bl = true;
                    }
                }
                catch (Exception ex) {
                    Logger.debug("HttpGetLeaveMsgAsync访问错误：", ex);
                }
                return bl;
            });
        }
    }
}

/*
 * Bridges script calls from the embedded Chromium page to the card and material (SuCai) data layer
 * without blocking the page. The constructor registers each function on this script object. Every
 * handler takes the first argument's string, or gives up silently, and queues a worker on the
 * thread pool. Each worker calls a DaoCard method, logs any exception, and always answers by
 * running a named global callback in the "main-iframe" frame. The material workers also share
 * AsApplication.SucaiList: three of them refill it from DaoCard.GetSucai, and GetSuCaiOther only
 * reads what an earlier fetch left there.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using MivoLia.Dal;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// 异步卡片
    /// </summary>
    public class CefAsyncCard : JSObject
    {
        /// <summary>
        /// Form whose Chromium browser supplies the "main-iframe" frame that every worker reports
        /// back to. It is set once in the constructor and then read from thread-pool threads.
        /// </summary>
        frmMain m_ParentForm;

        /// <summary>
        /// Binds each script-visible function name to a handler, and the two names do not always
        /// match: script calls AddCardData, but AddOrUpdateCard runs. Each handler only queues
        /// work, so the script call returns at once and its answer arrives later through a global
        /// callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CefAsyncCard(frmMain parentForm)
        {
            m_ParentForm = parentForm;

            //卡片对象
            this.AddFunction("AddCardData").Execute += new CfrV8HandlerExecuteEventHandler(AddOrUpdateCard);

            this.AddFunction("GetCardData").Execute += new CfrV8HandlerExecuteEventHandler(GetCardData);

            // Card-image and info-card saves reuse the add/update worker's callback, so script
            // receives all three results through AsyncAddOrUpdateCardFuncCallBack.
            this.AddFunction("AddCardImage").Execute += new CfrV8HandlerExecuteEventHandler(AddCardImage);

            //信息卡
            this.AddFunction("AddInfoCard").Execute += new CfrV8HandlerExecuteEventHandler(AddInfoCard);

            this.AddFunction("DeleteInfoCardData").Execute += new CfrV8HandlerExecuteEventHandler(DeleteInfoCardData);

            //素材库
            this.AddFunction("SaveSuCai").Execute += new CfrV8HandlerExecuteEventHandler(SaveSuCai);

            //获取素材
            this.AddFunction("GetSuCai").Execute += new CfrV8HandlerExecuteEventHandler(GetSuCai);

            //获取素材
            this.AddFunction("GetSuCaiOther").Execute += new CfrV8HandlerExecuteEventHandler(GetSuCaiOther);

            // GetSuCai, GetSuCaiOtherTwo and GetSuCaiIfRef fetch from DaoCard.GetSucai into the
            // shared AsApplication.SucaiList, while GetSuCaiOther only reads that list; each
            // answers through its own callback name.
            this.AddFunction("GetSuCaiOtherTwo").Execute += new CfrV8HandlerExecuteEventHandler(GetSuCaiOtherTwo);

            this.AddFunction("GetSuCaiIfRef").Execute += new CfrV8HandlerExecuteEventHandler(GetSuCaiIfRef);

            //获取素材键值
            this.AddFunction("GetMediaKvalue").Execute += new CfrV8HandlerExecuteEventHandler(GetMediaKvalue);

            this.AddFunction("DeleteSuCai").Execute += new CfrV8HandlerExecuteEventHandler(DeleteSuCai);
        }

        #region 卡片

        /// <summary>
        /// 获取卡片数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetCardData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            // This guard is shared by every handler that takes an argument. With no arguments, or
            // a first argument whose StringValue is null, the method returns before queuing
            // anything, so no callback ever fires for that call.
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            // The request string becomes the work item's state object, so the V8 handler returns
            // without waiting on DaoCard.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetCardDataFunc), para);
        }
        /// <summary>
        /// 获取卡片数据异步函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncGetCardDataFunc(object para)
        {
            string result = "";
            JObject rjObjectC = new JObject();
            try
            {
                // Parsing the request first acts as a check: text that is not a JSON object throws
                // here, DaoCard is never called, and the callback receives the empty object {}.
                JObject robjectObjectC = (JObject)JObject.Parse(para.ToString());
                result = (string)DaoCard.GetCardData(para.ToString());
                // The DaoCard reply must itself parse as a JSON object; otherwise this throws and
                // the prepared empty JObject is sent instead.
                rjObjectC = (JObject)JObject.Parse(result);

            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取卡片信息：" + ex.Message);
            }
            // This runs whether or not an exception was logged. JObject.ToString() yields JSON
            // text, so the script sees a call such as AsyncGetCardDataFuncCallBack({...}), or
            // AsyncGetCardDataFuncCallBack({}) after a failure.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetCardDataFuncCallBack(" + rjObjectC + ")"); 
        }
        /// <summary>
        /// 添加或更新卡片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddOrUpdateCard(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncAddOrUpdateCardFunc), para);
        }
        /// <summary>
        /// 添加或更新卡片异步函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncAddOrUpdateCardFunc(object para)
        {
            string aResult = "";
            try
            {
                // The reply string is never parsed here. It is spliced straight into the call
                // text, so it must already be a valid script expression. If DaoCard throws,
                // aResult stays empty and the callback runs with no argument.
                aResult = (string)DaoCard.AddOrUpdateCard(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("保存档案：" + ex.Message);
            }
            // The callback sits after the try block, so each queued request is answered exactly
            // once, even when saving failed.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncAddOrUpdateCardFuncCallBack(" + aResult + ")"); 
        }

        /// <summary>
        /// 添加信息卡
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddInfoCard(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncAddInfoCardFunc), para);
        }
        /// <summary>
        /// 添加信息卡异步函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncAddInfoCardFunc(object para)
        {
            string aResult = "";
            try
            {
                // Reply handling is the same as in AsyncAddOrUpdateCardFunc: the raw string is
                // spliced in, and an exception leaves it empty.
                aResult = (string)DaoCard.AddInfoCard(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("保存档案：" + ex.Message);
            }
            // This reports through the add/update callback rather than one of its own, so the
            // callback name alone cannot distinguish this reply from a card save.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncAddOrUpdateCardFuncCallBack(" + aResult + ")");
        }
        /// <summary>
        /// 添加卡片图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddCardImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncAddCardImageFunc), para);
        }
        /// <summary>
        /// 添加卡片图片异步函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncAddCardImageFunc(object para)
        {
            string aResult = "";
            try
            {
                // The raw DaoCard reply is passed on unparsed; an exception leaves it empty,
                // giving a callback with no argument.
                aResult = (string)DaoCard.AddCardImage(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("保存档案：" + ex.Message);
            }
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncAddOrUpdateCardFuncCallBack(" + aResult + ")"); 
        }

        /// <summary>
        /// Queues the info-card delete; the worker answers through AsyncDeleteCardFuncCallBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeleteInfoCardData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDeleteInfoCardFunc), para);
        }
        /// <summary>
        /// 删除信息卡
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncDeleteInfoCardFunc(object para)
        {
            string aResult = "";
            try
            {
                // The DaoCard reply is spliced into the callback as-is, so an exception produces a
                // call with no argument.
                aResult = (string)DaoCard.DeleteInfoCard(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("删除卡片信息：" + ex.Message);
            }
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncDeleteCardFuncCallBack(" + aResult + ")");
        }

        /// <summary>
        /// 保存素材
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveSuCai(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSaveSuCaiFunc), para);
        }
        /// <summary>
        /// 保存素材
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncSaveSuCaiFunc(object para)
        {
            string result = "";
            JObject rjObjectC = new JObject();
            try
            {
                // As in AsyncGetCardDataFunc, a request that is not a JSON object throws before
                // DaoCard.SaveSuCai is reached, and script receives {}.
                JObject robjectObjectC = (JObject)JObject.Parse(para.ToString());
                result = (string)DaoCard.SaveSuCai(para.ToString());
                rjObjectC = (JObject)JObject.Parse(result);

            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("添加素材：" + ex.Message);
            }
            // This sends the parsed reply object, or {} if the request, the save or the reply
            // parse failed.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncAddSaveSuCaiDataFuncCallBack(" + rjObjectC + ")");
        }

        /// <summary>
        /// 获取素材
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetSuCai(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetSuCaiDataFunc), para);
        }
        /// <summary>
        /// 获取素材
        /// </summary>
        /// <param name="para">查询参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncGetSuCaiDataFunc(object para)
        {
            string result = "";
            JArray rjArrayC = new JArray();
            JArray rJCisList = new JArray();
            // Only rjArrayC reaches script. It starts empty, so every failure path still sends [].
            JObject ctm6 = new JObject();

            try
            {                
                // Remove() is called on the shared list before it is refilled from this fetch. The
                // same list is read later by GetSuCaiOther without any fetch.
                AsApplication.SucaiList.Remove();
                JObject robjectObjectC = (JObject)JObject.Parse(para.ToString());
                // The reply shape, as traced by the lines below, is
                // {"data":{"data":[{"sucailist":[{"media_id":..,"status":..,"url_list":..,"dy_id":..}]}]}}.
                // A missing "data" or "sucailist" key makes ToString() run on null and throw, and
                // the catch turns that into an empty reply.
                result = (string)DaoCard.GetSucai(para.ToString());
                ctm6 = (JObject)JObject.Parse(result);
                //获取返回信息的数据
                JObject pc = (JObject)JObject.Parse(ctm6["data"].ToString());
                rJCisList = (JArray)JArray.Parse(pc["data"].ToString());
                // This flattens every group's sucailist into one pool: two groups holding 3 and 2
                // items add 5 entries.
                for (int i = 0; i < rJCisList.Count; i++)
                {
                    JArray rJisists = new JArray();
                    rJisists = (JArray)JArray.Parse(rJCisList[i]["sucailist"].ToString());
                    for (int ix = 0; ix < rJisists.Count; ix++)
                    {
                        PoolSucaiItem pool = new PoolSucaiItem();
                        pool.Media_ID = ConvertTo.ToObjectString(rJisists[ix]["media_id"]);
                        pool.Status = ConvertTo.ToObjectString(rJisists[ix]["status"]);
                        pool.Url_List = ConvertTo.ToObjectString(rJisists[ix]["url_list"]);
                        pool.Dy_Id = ConvertTo.ToObjectString(rJisists[ix]["dy_id"]);

                        PoolSucaiItem poolSucaiItem = pool;
                        // Items go in one at a time, so an exception part way through leaves the
                        // entries already added in the shared list.
                        AsApplication.SucaiList.Add(poolSucaiItem);
                    }
                }
                // Reads back from the pool using the request's dyid. A request without dyid throws
                // here after the pool has already been refilled, and script gets [].
                List<PoolSucaiItem> list = AsApplication.SucaiList.GetList(robjectObjectC["dyid"].ToString());
                if (list.Count > 0)
                {
                    foreach (PoolSucaiItem view in list)
                    {
                        // Each entry is rebuilt with the same four keys the DaoCard reply used, so
                        // script receives plain objects with the original key names.
                        var codes =new JObject();
                        codes.Add("media_id", view.Media_ID);
                        codes.Add("status", view.Status);
                        codes.Add("url_list", view.Url_List);
                        codes.Add("dy_id", view.Dy_Id);
                        rjArrayC.Add(codes);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取素材信息：" + ex.Message);
            }
            // The array serializes to JSON text, for example AsyncGetSuCaiFuncCallBack([]) when
            // nothing was selected.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetSuCaiFuncCallBack(" + rjArrayC + ")");
        }

        /// <summary>
        /// 获取素材键值对
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetMediaKvalue(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Arguments are ignored. An empty string is queued only because WaitCallback needs a
            // state object, and the worker never reads it.
            var para = "";          
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetMediaKvalueFunc), para);
        }
        /// <summary>
        /// 获取素材键值对数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncGetMediaKvalueFunc(object para)
        {
            string result = "";
            try
            {               
                // DaoCard.GetMediaKvalue takes no parameters. Its reply is spliced unparsed into
                // the callback, so an exception leaves it empty and the callback runs with no
                // argument.
                result = (string)DaoCard.GetMediaKvalue();
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取素材键值对：" + ex.Message);
            }
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetMediaKvalueFuncCallBack(" + result + ")"); 
        }
        /// <summary>
        /// 删除素材
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeleteSuCai(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }

            // Queues the material delete; the worker answers through AsyncDeleteSuCaiFuncCallBack.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDeleteSuCaiFunc), para);
        }
        /// <summary>
        /// 删除素材
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncDeleteSuCaiFunc(object para)
        {
            string result = "";
            try
            {
                // The raw DaoCard reply is passed on unparsed; an exception leaves it empty.
                result = (string)DaoCard.DeleteSuCai(para.ToString());
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("删除素材：" + ex.Message);
            }
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncDeleteSuCaiFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// Returns only what AsApplication.SucaiList already holds for the given dyid and never
        /// calls DaoCard. Its result therefore depends on an earlier GetSuCai, GetSuCaiOtherTwo or
        /// GetSuCaiIfRef fetch having filled the pool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetSuCaiOther(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetSuCaiOtherDataFunc), para);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncGetSuCaiOtherDataFunc(object para)
        {
            JArray rJArrayC = new JArray();
            JObject rjObjectC = new JObject();
            try
            {
                // A request that is not a JSON object, or one lacking dyid, throws here, and
                // script receives [].
                JObject robjectObjectC = (JObject)JObject.Parse(para.ToString());
                List<PoolSucaiItem> list = AsApplication.SucaiList.GetList(robjectObjectC["dyid"].ToString());
                if (list.Count > 0)
                {
                    foreach (PoolSucaiItem view in list)
                    {
                        var codes = new JObject();
                        codes.Add("media_id", view.Media_ID);
                        codes.Add("status", view.Status);
                        codes.Add("url_list", view.Url_List);
                        codes.Add("dy_id", view.Dy_Id);
                        rJArrayC.Add(codes);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取素材Other：" + ex.Message);
            }
            // The result is sent even after an exception, so script always gets an array, possibly
            // empty.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetSuCaiOtherFuncCallBack(" + rJArrayC + ")");
        }

        /// <summary>
        /// Runs the same fetch, refill and select sequence as GetSuCai; only the callback name,
        /// AsyncGetSuCaiOtherTwoFuncCallBack, differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetSuCaiOtherTwo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetSuCaiOtherTwoDataFunc), para);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncGetSuCaiOtherTwoDataFunc(object para)
        {
            string result = "";
            JArray rJArrayC = new JArray();
            JArray rJCisList = new JArray();
            JObject ctm6 = new JObject();
            try
            {
                // As in AsyncGetSuCaiDataFunc, the shared pool is refilled from this fetch before
                // the dyid lookup.
                AsApplication.SucaiList.Remove();
                JObject robjectObjectC = (JObject)JObject.Parse(para.ToString());
                result = (string)DaoCard.GetSucai(para.ToString());
                ctm6 = (JObject)JObject.Parse(result);
                //获取返回信息的数据
                JObject pc = (JObject)JObject.Parse(ctm6["data"].ToString());
                rJCisList = (JArray)JArray.Parse(pc["data"].ToString());
                for (int i = 0; i < rJCisList.Count; i++)
                {
                    JArray rJisists = new JArray();
                    rJisists = (JArray)JArray.Parse(rJCisList[i]["sucailist"].ToString());
                    for (int ix = 0; ix < rJisists.Count; ix++)
                    {
                        PoolSucaiItem pool = new PoolSucaiItem();
                        pool.Media_ID = ConvertTo.ToObjectString(rJisists[ix]["media_id"]);
                        pool.Status = ConvertTo.ToObjectString(rJisists[ix]["status"]);
                        pool.Url_List = ConvertTo.ToObjectString(rJisists[ix]["url_list"]);
                        pool.Dy_Id = ConvertTo.ToObjectString(rJisists[ix]["dy_id"]);

                        PoolSucaiItem poolSucaiItem = pool;
                        AsApplication.SucaiList.Add(poolSucaiItem);
                    }
                }
                List<PoolSucaiItem> list = AsApplication.SucaiList.GetList(robjectObjectC["dyid"].ToString());
                if (list.Count > 0)
                {
                    foreach (PoolSucaiItem view in list)
                    {
                        var codes = new JObject();
                        codes.Add("media_id", view.Media_ID);
                        codes.Add("status", view.Status);
                        codes.Add("url_list", view.Url_List);
                        codes.Add("dy_id", view.Dy_Id);
                        rJArrayC.Add(codes);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取素材Other：" + ex.Message);
            }
            // An empty array here means the fetch or parse failed, or the dyid lookup selected
            // nothing.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetSuCaiOtherTwoFuncCallBack(" + rJArrayC + ")");

        }
        
        /// <summary>
        /// This variant fetches only if the pool is empty: the server is queried only when the
        /// shared pool holds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetSuCaiIfRef(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var para = "";
            if (e.Arguments.Length != 0 && e.Arguments[0].StringValue != null)
            {
                para = (e.Arguments[0].StringValue).ToString();
            }
            else
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetSuCaiIfRefDataFunc), para);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AsyncGetSuCaiIfRefDataFunc(object para)
        {
            string result = "";
            JArray rJArrayC = new JArray();
            JArray rJCisList = new JArray();
            JObject ctm6 = new JObject();
            try
            {
                // GetList() with no argument reads the whole pool. When it already has items, the
                // fetch branch is skipped entirely and script receives [] rather than the pooled
                // items.
                List<PoolSucaiItem> list1 = AsApplication.SucaiList.GetList();
                if (list1.Count == 0)
                {
                    AsApplication.SucaiList.Remove();
                    JObject robjectObjectC = (JObject)JObject.Parse(para.ToString());
                    result = (string)DaoCard.GetSucai(para.ToString());
                    ctm6 = (JObject)JObject.Parse(result);
                    //获取返回信息的数据
                    JObject pc = (JObject)JObject.Parse(ctm6["data"].ToString());

                    rJCisList = (JArray)JArray.Parse(pc["data"].ToString());
                    for (int i = 0; i < rJCisList.Count; i++)
                    {
                        JArray rJisists = new JArray();
                        rJisists = (JArray)JArray.Parse(rJCisList[i]["sucailist"].ToString());
                        for (int ix = 0; ix < rJisists.Count; ix++)
                        {
                            PoolSucaiItem pool = new PoolSucaiItem();
                            pool.Media_ID = ConvertTo.ToObjectString(rJisists[ix]["media_id"]);
                            pool.Status = ConvertTo.ToObjectString(rJisists[ix]["status"]);
                            pool.Url_List = ConvertTo.ToObjectString(rJisists[ix]["url_list"]);
                            pool.Dy_Id = ConvertTo.ToObjectString(rJisists[ix]["dy_id"]);

                            PoolSucaiItem poolSucaiItem = pool;
                            AsApplication.SucaiList.Add(poolSucaiItem);
                        }
                    }
                    // The lookup, the empty-selection handling and the failure handling match
                    // AsyncGetSuCaiDataFunc.
                    List<PoolSucaiItem> list = AsApplication.SucaiList.GetList(robjectObjectC["dyid"].ToString());
                    if (list.Count > 0)
                    {
                        foreach (PoolSucaiItem view in list)
                        {
                            var codes = new JObject();
                            codes.Add("media_id", view.Media_ID);
                            codes.Add("status", view.Status);
                            codes.Add("url_list", view.Url_List);
                            codes.Add("dy_id", view.Dy_Id);
                            rJArrayC.Add(codes);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddLog("获取素材信息：" + ex.Message);
            }
            // The callback is sent on both branches, so when the pool was already non-empty the
            // script still gets exactly one answer, an empty array.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetSuCaiIfRefFuncCallBack(" + rJArrayC + ")");

        }
        #endregion
    }
}

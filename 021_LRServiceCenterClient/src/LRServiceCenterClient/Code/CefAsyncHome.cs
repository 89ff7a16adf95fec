/*
 * Exposes a set of JavaScript functions to an embedded Chromium page and answers them from the
 * shared operator and QR-code caches in AsApplication and from ServiceCenterServer requests. Most
 * handlers check their arguments on the calling thread and then run the server request on a
 * background task. They update the cache and report back by passing a script, built from a
 * callback prefix, the GetResultJson text and a suffix, together with a data payload to the main
 * form's ExecuteIframeJavascript. The admin check and getOperatorList instead return their value
 * synchronously through SetReturnValue. sendOnamePara only forwards parameters to another
 * application through AppSendParaUtil and sends nothing back to the page. The activate handler
 * fills the cached operators' binding fields, and getOperatorList and getUerAgreeType then read
 * those fields.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using LRServiceCenterClient.Code;
using Newtonsoft.Json.Linq;
using StringLookup;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// A JSObject whose callable functions are registered once, in the constructor; each function
    /// name comes from a CefAscxDefine constant.
    /// </summary>
    public class CefAsyncHome : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// The main form; every background handler posts its result through it, so it is called
        /// from thread-pool threads.
        /// </summary>
        private frmMain mFM;
        public CefAsyncHome(frmMain frmMain)
        {
            this.mFM = frmMain;
            // Answers synchronously with a V8 bool, so the page reads the admin flag as an
            // ordinary return value rather than through a callback.
            this.AddFunction(CefAscxDefine.BLEATBLEAT_CATTLE).Execute += (sender, e) =>
            {
                e.SetReturnValue(CfrV8Value.CreateBool(AsApplication.IsAdmin));
            };
            // The JavaScript name is the constant passed to AddFunction and the handler is the
            // method after +=. The two are paired only here and not by matching names
            // (bindOnameHoney runs unbindOnameCloud, for example), so check each pair when
            // editing.
            this.AddFunction(CefAscxDefine.RtuFKCNu4).Execute += activate;
            this.AddFunction(CefAscxDefine.getOperatorList).Execute += getOperatorList;
            this.AddFunction(CefAscxDefine.bindOnameHoney).Execute += unbindOnameCloud;
            this.AddFunction(CefAscxDefine.getQrcodeState).Execute += getQrcodeState;
            this.AddFunction(CefAscxDefine.unbind).Execute += getUerAgreeType;
            this.AddFunction(CefAscxDefine.changePermi).Execute += changePermi;
            this.AddFunction(CefAscxDefine.getUerAgreeType).Execute += sendOnamePara;
        }
        /// <summary>
        /// 激活
        /// </summary>
        private void activate(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // The V8 call returns immediately with no value, and the page learns the outcome only
            // when the callback script runs later.
            Task.Factory.StartNew(() =>
            {
                var success = false;
                var message = "";
                JArray operators = new JArray();

                try
                {
                    // Sends an empty body; when the call fails, response carries the text that
                    // becomes Message.
                    success = ServiceCenterServer.LrclientAPI("Operator/OperatorList", "", out var response);
                    if (success)
                    {
                        // Runs only after a successful request and before the merge, so the other
                        // application gets the site and user parameters on every successful
                        // activation.
                        SetAppid();
                        var items = LrExtend.ToJArray(response, true);
                        // Matches server entries to cached operators by Name equal to Oname and
                        // only updates entries that already exist; the cache never grows here.
                        // Example: the server returns a and b but the cache holds only a, so only
                        // a's ID, OpenId, NickName, HeadImgUrl and Subscribe are overwritten.
                        for (int ii = 0; ii < items.Count; ii++)
                        {
                            var oname = LrExtend.ToObjectString(items[ii]["Name"]);
                            if (LrExtend.IsEmpty(oname)) { continue; }
                            var dicTemp = AsApplication.CacheOperatorList.GetItem(o => o.Oname == oname);
                            if (dicTemp != null && LrExtend.IsNotEmpty(dicTemp.Oname))
                            {
                                dicTemp.ID = LrExtend.ToObjectString(items[ii]["ID"]);
                                dicTemp.OpenId = LrExtend.ToObjectString(items[ii]["OpenId"]);
                                dicTemp.NickName = LrExtend.ToObjectString(items[ii]["NickName"]);
                                dicTemp.HeadImgUrl = LrExtend.ToObjectString(items[ii]["HeadImgUrl"]);
                                dicTemp.Subscribe = LrExtend.ToIntZero(items[ii]["Subscribe"]);
                            }
                        }

                        // The whole cache is sent sorted by Oname, including operators the server
                        // did not list, which keep their earlier binding fields.
                        var dics = AsApplication.CacheOperatorList.GetList().OrderBy(o => o.Oname).ToList();
                        foreach (var dic in dics)
                        {
                            var jsonTemp = LrExtend.ToJObject(LrExtend.ToCamelCaseJsonString<CacheOperatorItem>(dic), false);
                            // The flag is set on every entry whatever its binding state.
                            jsonTemp["IsUnbind"] = true;
                            operators.Add(jsonTemp);
                        }
                    }
                    else
                    {
                        // On failure operators stays empty, so the page gets Success false with
                        // the server text and the payload "[]".
                        message = response;
                    }
                }
                catch (Exception ex)
                {
                    // If the exception comes after a successful request (inside SetAppid, for
                    // example), success stays true while Message holds the exception text, and
                    // operators holds whatever was added before the throw.
                    ErrorLog.AddErrorLog(ex, CefAscxConst.bGAeeqK1);
                    message = ex.Message;
                }

                var callback = CefAscxDefine.YyCQQ7SyG;
                // The result JSON is embedded in the script itself, while the operator array is
                // passed separately as compact JSON.
                this.mFM.ExecuteIframeJavascript(callback + GetResultJson(success, message) + CefAscxDefine.nEGo9H4yx, operators.ToString(Newtonsoft.Json.Formatting.None));
            });
        }
        /// <summary>
        /// 激活时获取app参数配置
        /// </summary>
        private void SetAppid()
        {
            // The window handle is turned into a decimal string; a process with no main window
            // yields "0", which triggers the FindWindow fallback by window title.
            AsApplication.CurrentAppid = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToString();
            if (AsApplication.CurrentAppid == "0" || LrExtend.IsEmpty(AsApplication.CurrentAppid))
                AsApplication.CurrentAppid = ImportFromDLL.FindWindow(null, CefAscxDefine.Z4hCx04Dz3S).ToString();

            JObject jsonTemp = new JObject();
            jsonTemp.Add("SiteID", AsApplication.SiteID);
            jsonTemp.Add("UserID", AsApplication.UserID);
            AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid,
                                                CefAscxDefine.FrktnZPRj,
                                                jsonTemp.ToString(Newtonsoft.Json.Formatting.None),
                                                StringTable.dJy44yIuFe(1030)
                                                                );
            // Logs the target id and the exact payload that was sent.
            ErrorLog.AddLogAppendClassLine(string.Format(CefAscxDefine._ARQx1eQfadKOH7Rf, AsApplication.SendAppid, jsonTemp.ToString(Newtonsoft.Json.Formatting.None)));
        }
        /// <summary>
        /// 解除客服绑定
        /// </summary>
        private void unbindOnameCloud(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // A missing or empty first argument returns before any task starts, so the page never
            // gets a callback for that call.
            if (m.Arguments == null || m.Arguments.Length == 0 || LrExtend.IsEmpty(m.Arguments[0].StringValue)) { return; }

            var id = m.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                bool success = false;
                var message = "";
                try
                {
                    success = ServiceCenterServer.LrclientAPI(CefAscxDefine.RI6L7T5f, LrExtend.ToCamelCaseJsonString(new { ID = id }), out var response);
                    if (success)
                    {
                        // On success the matching operator keeps its Oname and stays cached, but
                        // its binding fields are blanked. activate still lists it, and
                        // getOperatorList drops it because its OpenId is now empty.
                        var dic = AsApplication.CacheOperatorList.GetItem(o => o.ID == id);
                        if (dic != null && LrExtend.IsNotEmpty(dic.Oname))
                        {
                            dic.ID = dic.OpenId = dic.NickName = dic.HeadImgUrl = "";
                            dic.Subscribe = 0;
                        }
                    }
                    else
                    {
                        message = response;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, CefAscxDefine.RI6L7T5f);
                    message = ex.Message;
                }

                // Only the result is reported; the payload argument is empty.
                this.mFM.ExecuteIframeJavascript(CefAscxDefine.QbIhKdIkntfaK4jac + GetResultJson(success, message) + CefAscxDefine.nEGo9H4yx, "");
            });
        }
        /// <summary>
        /// 向主程序发送客服参数
        /// </summary>
        private void sendOnamePara(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Requires exactly two arguments and otherwise does nothing. It runs on the calling
            // thread, reports nothing to the page, and only logs errors.
            if (m.Arguments == null || m.Arguments.Length != 2) { return; }

            var oname = m.Arguments[0].StringValue;
            var bindOname = m.Arguments[1].StringValue;
            try
            {
                // The second argument is sent under OpenId and IsUnbind is fixed to true.
                JObject jsonTemp = new JObject()
                {
                    ["SiteID"] = AsApplication.SiteID,
                    ["UserID"] = AsApplication.UserID,
                    ["OName"] = oname,
                    ["OpenId"] = bindOname,
                    ["IsUnbind"] = true,
                };
                AppSendParaUtil.SendToLRAppPara(AsApplication.SendAppid,
                                                CefAscxDefine.tv91bqx21S,
                                                jsonTemp.ToString(Newtonsoft.Json.Formatting.None)
                                                                );
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, CefAscxConst.LSPyB4vOz);
            }
        }

        /// <summary>
        /// 获取二维码状态
        /// </summary>
        private void getQrcodeState(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Same guard as unbindOnameCloud: without a non-empty first argument there is no
            // request and no callback.
            if (m.Arguments == null || m.Arguments.Length == 0 || LrExtend.IsEmpty(m.Arguments[0].StringValue)) { return; }
            var bindOname = m.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                var success = false;
                var message = "";
                JObject jsonTemp = new JObject();
                try
                {
                    success = ServiceCenterServer.LrclientAPI(CefAscxDefine.gsIwXfop, LrExtend.ToCamelCaseJsonString(new { ID = bindOname }), out var response);
                    if (success)
                    {
                        // The parsed response becomes the payload, and each successful call adds
                        // one state item built from its ID and State.
                        jsonTemp = LrExtend.ToJObject(response, true);
                        AsApplication.CacheQrcodeStateList.Add(new CacheQrcodeStateItem
                        {
                            ID = LrExtend.ToObjectString(jsonTemp["ID"]),
                            State = LrExtend.ToInt(jsonTemp["State"])
                        });
                    }
                    else
                    {
                        message = response;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, CefAscxDefine.gsIwXfop);
                    message = ex.Message;
                }

                // The payload is the server object on success and "{}" on failure or when an
                // exception occurs before parsing.
                this.mFM.ExecuteIframeJavascript(CefAscxDefine.rzqyBPJb + GetResultJson(success, message) + CefAscxDefine.nEGo9H4yx, jsonTemp.ToString(Newtonsoft.Json.Formatting.None));
            });
        }

        /// <summary>
        /// 获取用户权限列表
        /// </summary>
        private void getUerAgreeType(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Exactly one non-empty argument is required; otherwise the call is dropped without a
            // callback.
            if (m.Arguments == null || m.Arguments.Length != 1 || LrExtend.IsEmpty(m.Arguments[0].StringValue)) { return; }
            var nid = m.Arguments[0].StringValue;

            Task.Factory.StartNew(() =>
            {
                var success = false;
                var message = "";
                JObject jobjTemp = new JObject();
                try
                {
                    // Serialized with ToJsonStrWithDeraultWay rather than the camel-case helper
                    // used by the other requests, with the key OName.
                    success = ServiceCenterServer.LrclientAPI(CefAscxDefine.sorc8oMmKp36, LrExtend.ToJsonStrWithDeraultWay(new { OName = nid }), out var response);
                    if (success)
                    {
                        jobjTemp = LrExtend.ToJObject(response, true);
                        // The field holds comma-separated operator names. Names are not trimmed,
                        // so "a, b" yields " b", which matches no Oname.
                        string operators = LrExtend.ToObjectString(jobjTemp[CefAscxDefine.P45FJmRPQMVsYL]);
                        if (LrExtend.IsNotEmpty(operators))
                        {
                            JArray operatorArray = new JArray();
                            var names = operators.Split(',');
                            // Names missing from the cache or without an Oname are skipped.
                            // Example: "a,b,x" with only a and b cached yields two objects.
                            foreach (var name in names)
                            {
                                var nameJobjTemp = AsApplication.CacheOperatorList.GetItem(o => o.Oname == name);
                                if (nameJobjTemp == null || LrExtend.IsEmpty(nameJobjTemp.Oname)) { continue; }

                                operatorArray.Add(LrExtend.ToJObject(LrExtend.ToCamelCaseJsonString(nameJobjTemp), false));
                            }

                            // The resolved array is stored as a JSON string, not a nested array,
                            // so the page must parse it a second time.
                            jobjTemp[CefAscxDefine.P45FJmRPQMVsYL] = operatorArray.ToString(Newtonsoft.Json.Formatting.None);
                        }
                        else
                        {
                            jobjTemp[CefAscxDefine.P45FJmRPQMVsYL] = CefAscxConst.kTwTO4upIhP9y;
                        }

                        // The original comma-separated text is kept under its own key alongside
                        // the resolved list.
                        jobjTemp["Operators12"] = operators;

                    }
                    else
                    {
                        message = response;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, CefAscxConst.OykQ9qrSpc2qd8KQn);
                    message = ex.Message;
                }

                this.mFM.ExecuteIframeJavascript(CefAscxDefine.a0S37lBjkIxHn + GetResultJson(success, message) + CefAscxDefine.nEGo9H4yx, jobjTemp.ToString(Newtonsoft.Json.Formatting.None));
            });
        }

        private void changePermi(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Exactly three arguments are required, and a wrong count returns with no callback.
            if (m.Arguments == null || m.Arguments.Length != 3) { return; }


            var nid = m.Arguments[0].StringValue;
            var operators = m.Arguments[1].StringValue;
            var sendWhere = m.Arguments[2].StringValue;
            Task.Factory.StartNew(() =>
            {

                var success = false;
                var message = "";
                JObject jsonTemp = new JObject();
                try
                {
                    // Forwards the three arguments unchanged; a successful result does not touch
                    // any cache.
                    success = ServiceCenterServer.LrclientAPI(CefAscxDefine.HyOaTOur, LrExtend.ToJsonStrWithDeraultWay(new { OName = nid, Operators = operators, SendWhere = sendWhere }), out var response);
                    if (!success)
                    {
                        message = response;
                    }

                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, CefAscxDefine.HyOaTOur);
                    message = ex.Message;
                }

                this.mFM.ExecuteIframeJavascript(CefAscxDefine.v7gocn4NI + GetResultJson(success, message) + CefAscxDefine.nEGo9H4yx, jsonTemp.ToString(Newtonsoft.Json.Formatting.None));

            });
        }

        /// <summary>
        /// 获取客服列表
        /// </summary>
        private void getOperatorList(object e, CfrV8HandlerExecuteEventArgs m)
        {
            // Runs synchronously from the cache with no server call, keeping only operators with a
            // non-empty OpenId, sorted by Oname. On an exception it logs and returns whatever was
            // collected.
            JArray joResult = new JArray();
            try
            {
                var dicList = AsApplication.CacheOperatorList.GetList().OrderBy(o => o.Oname).ToList();
                foreach (var dic in dicList)
                {
                    if (LrExtend.IsNotEmpty(dic.OpenId))
                        joResult.Add((JObject)LrExtend.ToJObject(LrExtend.ToCamelCaseJsonString(dic), false));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, CefAscxConst.DbmtOdx04p);
            }

            m.SetReturnValue(CfrV8Value.CreateString(joResult.ToString(Newtonsoft.Json.Formatting.None)));
        }

        /// <summary>
        /// Builds the compact status object embedded in every callback; success true with an empty
        /// message gives {"Success":true,"Message":""}.
        /// </summary>
        private string GetResultJson(bool success, string message)
        {
            return new JObject()
            {
                ["Success"] = success,
                ["Message"] = message
            }.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}

/*
 * Handlers that the embedded Chromium page calls through V8 to start work on the desktop side.
 * Each handler parses its first V8 argument into a JObject with LrExtend.ToJObject and does the
 * rest inside a delegate passed to frmMain.Instance.Invoke. Inside that delegate it copies chosen
 * fields into a new JObject and sends it through MainServer or HttpClass. The account and app
 * handlers then ask the main form to rebuild its list through a second Invoke. State shared
 * between handlers lives outside these methods: the HttpClass instance,
 * AsApplication.Config.AppList and the main form.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;


namespace ObdaRa.Code
{
    public partial class CefAsyncSetting : JSObject
    {

        /// <summary>
        /// Goes on only when the argument object exists, has at least one argument and the first
        /// one is not null; a null parse result also ends the call before the Invoke.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LoginAuth(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            if (e != null && e.Arguments.Length > 0 && (e.Arguments[0] != null))
            {

                JObject jObject = LrExtend.ToJObject((string)e.Arguments[0]);

                if (jObject == null)
                    return;

                frmMain.Instance.Invoke(new Action(

                       () =>
                       {
                       }
           ));


            }
         

       
        }

        /// <summary>
        /// 显示载入 get_KAI_CHANG_BAI 的数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowKaiChangBai(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            //开场白变化
            frmMain.Instance.Invoke
                (
                    new Action
                        (
                            () =>
                            {
                                // Takes nothing from the page; the call is only moved onto the
                                // main form through Invoke so that GetKaiChangBai runs there.
                                GetKaiChangBai();
                            }
                        )
                );

        }


        /// <summary>
        /// Sends a status and optional data from the page as form fields to the server path
        /// /kefu/user/set.html; per the comments below, status values such as SAVE_DEMO and
        /// DELETE_DEMO are expected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetOrPostDemo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            // A missing argument list, zero arguments or a null first argument returns before any
            // request is built.
            if (e == null || e.Arguments.Length == 0 || (e.Arguments[0] == null))
                return;

            //data=jsondata& 类型：POST， 状态：SAVE_DEMO 必选 
            //data=jsondata& 类型：POST， 状态：DELETE_DEMO 必选 
            JObject jObject = LrExtend.ToJObject((string)e.Arguments[0], true);


            frmMain.Instance.Invoke
            (
                new Action
                    (
                        () =>
                        {
                            //POST表单数据
                            HttpClass.Instance().PostMode=0;
                            // PostMode and the keys are all set on the object HttpClass.Instance()
                            // returns, so they must be in place before GetUrl is called on that
                            // same object. The status is upper-cased, so "save_demo" from the page
                            // is sent as "SAVE_DEMO".
                            HttpClass.Instance().AddPostKey("status", jObject["status"].ToString().ToUpper());
                            // data is posted only when LrExtend.IsNotEmpty accepts its text;
                            // otherwise the request carries status alone.
                            if (LrExtend.IsNotEmpty(jObject["data"].ToString()))
                            {
                                HttpClass.Instance().AddPostKey("data", jObject["data"].ToString());//账户数据保存
                            }




                            //请求URL地址
                            var url = Config.Instance.MainServerHost + "/kefu/user/set.html";
                            // The address is the MainServerHost value from Config.Instance
                            // followed directly by the path.
                            var result = HttpClass.Instance().GetUrl(url);
                        }
                    )
            );

        }



        /// <summary>
        /// Deletes one account named by the page's "id" and then refreshes the account list on the
        /// main form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DeleteKFAccount(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            if (e == null || e.Arguments.Length == 0 || (e.Arguments[0] == null))
                return;

            JObject jObject = LrExtend.ToJObject((string)e.Arguments[0], true);


            frmMain.Instance.Invoke
            (
                new Action
                    (
                        () =>
                        {
                            JObject delParam = LrExtend.ToJObject( "");


                            delParam.Add("type", "DEL");
                            // delParam carries type DEL plus the id, read with an explicit int
                            // cast of the JToken.
                            delParam.Add("id", (int)jObject["id"]);
                            var rep= MainServer.DelKFAccount(delParam);



                            // The refresh is queued only after DelKFAccount has returned, so
                            // SetKFAccountList runs after the deletion request whatever rep holds.
                            frmMain.Instance.Invoke
                             (
                              new Action
                                              (
                                        () =>
                                        {
                                             frmMain.Instance.SetKFAccountList();
                                        }
                                              )
                                          );
                        }
                    )
            );

        }


        /// <summary>
        /// Asks the server for an account URL built from the page's fields and, when the reply
        /// reports success, opens it through RunKFAccount; a failure reply is raised as an
        /// exception from inside the Invoke delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CreateKFAccountUrl(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            
            if (e == null || e.Arguments.Length == 0 || (e.Arguments[0] == null))
                    return;


            JObject jObject = LrExtend.ToJObject((string)e.Arguments[0], true);


            frmMain.Instance.Invoke
            (
                new Action
                    (
                        () =>
                        {
                            JObject kFAccountObj = LrExtend.ToJObject( "");

                            // Page fields are renamed for the server: id becomes kefuId and
                            // is_auto_login becomes isAutoLogin, while token_time and token keep
                            // their names; id and token_time are cast to int and is_auto_login to
                            // bool.
                            kFAccountObj.Add("type","OPEN");
                            kFAccountObj.Add("kefuId",(int)jObject["id"]);
                            kFAccountObj.Add("token_time",(int)jObject["token_time"]);
                            kFAccountObj.Add("token",(string)jObject["token"]);
                            kFAccountObj.Add("isAutoLogin",(bool)jObject["is_auto_login"]);//自动接入




                            var result = MainServer.CreateKFAccountUrl(kFAccountObj);

                            // Success is decided by the value ToIntZero gives for the top-level
                            // err_code: 0 leads to RunKFAccount, and any other value, for example
                            // 1, leads to ThrowException with err_msg.
                            if (LrExtend.ToIntZero(result["err_code"]) == 0)
                            {


                              // Both arguments come from the nested info object of the reply, its
                              // own err_code and its url, each passed as text.
                              RunKFAccount(result["info"]["err_code"].ToString(),result["info"]["url"].ToString());


                            }
                            else
                            {
                               
                                
 
                                 // The exception is raised inside the delegate after the server
                                 // call, so on this path nothing is passed to RunKFAccount.
                                 LrException.ThrowException(result["err_msg"].ToString());

                            }
                        }
                    )
            );



        }




        /// <summary>
        /// Builds the same OPEN request with the same field mapping as CreateKFAccountUrl but sends
        /// it through MainServer.GetKFAccountUrl, then handles the reply the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetKFAccountUrl(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            if (e == null || e.Arguments.Length == 0 || (e.Arguments[0] == null))
                return;

            JObject jObject = LrExtend.ToJObject((string)e.Arguments[0], true);
            

            frmMain.Instance.Invoke
            (
                new Action
                    (
                        () =>
                        {
                            JObject kFAccountObj = LrExtend.ToJObject("");
                            kFAccountObj.Add("type", "OPEN");
                            kFAccountObj.Add("kefuId", (int)jObject["id"]);
                            kFAccountObj.Add("token_time", (int)jObject["token_time"]);
                            kFAccountObj.Add("token", (string)jObject["token"]);
                            kFAccountObj.Add("isAutoLogin", (bool)jObject["is_auto_login"]);//自动接入



                            var result = MainServer.GetKFAccountUrl(kFAccountObj);

                            // As in CreateKFAccountUrl, a zero from ToIntZero on err_code opens
                            // the returned url and anything else throws err_msg.
                            if (LrExtend.ToIntZero(result["err_code"]) == 0)
                            {


                                RunKFAccount(result["info"]["err_code"].ToString(), result["info"]["url"].ToString());


                            }
                            else
                            {



                                LrException.ThrowException(result["err_msg"].ToString());

                            }
                        }
                    )
            );




        }



        /// <summary>
        /// Removes the app whose appId the page sends, then reloads the app list from the server
        /// and redraws it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DeleteApp(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            if (e == null || e.Arguments.Length == 0 || (e.Arguments[0] == null))
                return;
 
 

            JObject jObject = LrExtend.ToJObject((string)e.Arguments[0], true);


            frmMain.Instance.Invoke
            (
                new Action
                    (
                        () =>
                        {
                            JObject delParam = LrExtend.ToJObject("");
                            delParam.Add("type", "DEL");
                            // appId is read as a string, unlike the int id that the account
                            // handlers use.
                            delParam.Add("appId", (string)jObject["appId"]);
                            MainServer.DeleteApp(delParam);



                            // The list is fetched again after DeleteApp returns and stored in
                            // AsApplication.Config.AppList before the form is asked to refresh, so
                            // the refresh comes after both the deletion and the reload.
                            AsApplication.Config.AppList = MainServer.GetAppList();

                            frmMain.Instance.Invoke
                             (
                              new Action
                                          (
                                        () =>
                                        {
                                                frmMain.Instance.SetAppList();
                                        }
                                          )
                                          );
                        }
                    )
            );


        }

        /// <summary>
        /// Adds an app from fields the page sends, then reloads and redraws the app list in the
        /// same order as DeleteApp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddNewApp(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            if (e == null || e.Arguments.Length == 0 || (e.Arguments[0]==null ))
                    return;

            
          


            JObject jObject = LrExtend.ToJObject((string)e.Arguments[0], true);


            frmMain.Instance.Invoke
            (
                new Action
                    (
                        () =>
                        {
                            JObject appObj = LrExtend.ToJObject("");
                            // Every field keeps its page name and is cast to string, with type ADD
                            // marking the request.
                            appObj.Add("type", "ADD");
                            appObj.Add("appName",(string)jObject["appName"]);
                            appObj.Add("appKey", (string)jObject["appKey"]);
                            appObj.Add("appToken", (string)jObject["appToken"]);
                            appObj.Add("appSecretKey", (string)jObject["appSecretKey"]);
                            appObj.Add("appWxToken", (string)jObject["appWxToken"]);
                            appObj.Add("appEncodingAesKey", (string)jObject["appEncodingAesKey"]);
                            appObj.Add("hostUrl", (string)jObject["hostUrl"]);
                            
                            MainServer.AddApp(appObj);



                            // The list is reloaded from the server after AddApp rather than
                            // changed locally, so AppList holds whatever GetAppList returns after
                            // the add.
                            AsApplication.Config.AppList = MainServer.GetAppList();

                            frmMain.Instance.Invoke
                             (
                              new Action
                                          (
                                        () =>
                                        {
                                                frmMain.Instance.SetAppList();
                                        }
                                          )
                                          );
                        }
                    )
            );
            
            
  
          


        }

    }
}

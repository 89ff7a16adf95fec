/*
 * Fetches the site's stored parameter object from the platform, overwrites its fields with values
 * from a JSON input sent by the page, and replies through SetOutput. getData first calls
 * ServiceHelper.SetParameter for the current WebSiteID and parses the returned payload as a
 * dynamic JSON object. If ContentUrl is set, it downloads that image, passes it through Zip and
 * posts it to the upload endpoint to obtain content3. Text, timeline, number, button and intro
 * fields are then copied in, and the selected banner slot is recorded in a
 * SetParameterResultDetail, which is what the reply carries. Every failure, including the two
 * thrown for unsuccessful platform replies, is caught and logged.
 */
using System;
using System.IO;
using IxreDor.Model.Jsons;
using System.Windows.Forms;
using System.Net;
using IxreDor.Model.Jsons.UploadImage;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.BusinessLogic
{
  public partial class SetCompanyInfo : JSObject
  {
    /// <summary>
    /// Entry point called with a code and a JSON text; code is not read here. On success it calls
    /// SetOutput exactly once; on any exception it only logs, so the caller receives no output in
    /// that case.
    /// </summary>
    public void getData(string code, string data)
    {
      try
      {
        // Parses data into the typed input model; every later input field is read from this
        // object.
        var input = JsonUtil.GetInput<SetCompanyInfo_json_input>(data);
        var param = new Model.Jsons.SetCompanyInfo.SetParameterRquestModel();
        // The request carries only the site id from PublicData.InitData.
        param.siteid = PublicData.InitData.WebSiteID;
        // Fetches the existing parameters for this site, so any field the code below does not
        // assign keeps the value the platform returned.
        var result = ServiceHelper.SetParameter(param);
        if (result.success == false)
        {
          // An unsuccessful reply stops the method here; the message carries the server URL, site
          // id, returned code and message for the log written in the catch.
          throw new Exception("调用平台接口："+ PublicData.InitData.QuickApp_Server_URL + ",siteid:"+PublicData.InitData.WebSiteID+"获取参数出现错误！code："+ result.code+",Message:"+result.msg);
        }
       // The payload is re-parsed as dynamic so fields such as content2 or banner can be set by
       // name below; with Json.NET a JSON object comes back as a JObject, and each assignment
       // replaces or adds that property.
       dynamic parameters = JsonConvert.DeserializeObject<dynamic>(result.result.ToString());
        
        // The image step runs only when a URL is given; a blank or whitespace URL leaves content3
        // as fetched.
        if (string.IsNullOrWhiteSpace(input.ContentUrl) == false)
        {
          //上传图片
          Stream inputStream = null;
          WebResponse webResp = null;
          HttpWebResponse httpResp = null;
          // Downloads the image synchronously; a network failure or HTTP error status throws a
          // WebException, which ends the method through the catch.
          HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(input.ContentUrl);
          webResp = webReq.GetResponse();
          httpResp = (HttpWebResponse)webResp;
          inputStream = httpResp.GetResponseStream();
          // Zip turns the downloaded stream into the stream to upload; a null or empty result
          // skips the upload without error and leaves content3 unchanged.
          var outPutStream = this.Zip(inputStream);

          if (outPutStream != null && outPutStream.Length > 0)
          {
            //上传文件
            string UploadImageResult = string.Empty;
            var objpost = new Model.Jsons.UploadImgRequestModel();
            objpost.siteid = PublicData.InitData.WebSiteID;
            // fileex is sent empty, so the request holds only the site id and the image text.
            objpost.fileex = "";
            // The stream is converted to the string placed in imgbase64 before Close, since the
            // request body carries that text rather than the stream.
            objpost.imgbase64 =this.StreamToString(outPutStream);
            outPutStream.Close();
            var objStr = JsonConvert.SerializeObject(objpost);
            // Posts the serialized request to the upload endpoint under QuickApp_Server_URL and
            // receives the raw JSON reply.
            UploadImageResult = HttpUtil.SendHttpPost(PublicData.InitData.QuickApp_Server_URL + "API/WebsiteConstruct/UploadWebBgImg", objStr);
            var objresult = JsonConvert.DeserializeObject<UploadImgResult>(UploadImageResult);
            if (objresult.success)
            {
              // The address returned by the upload replaces content3 in the fetched parameters.
              parameters.content3 = objresult.imgurl;
            }
            else
            {
              // A reply with success false aborts the method; the message includes the full
              // request JSON, image data included.
              throw new Exception("调用微站企业接口出错：" + HttpUtil.ReadWebApiURL + "API/WebsiteConstruct/UploadWebBgImg" + "，及参数入参：" + objStr);
            }
          }
        }


        parameters.content2 = input.ContentName;
        

        parameters.theme = input.theme;

        // Timeline, num and yike arrays hold name and value strings in flat order, each added only
        // when non-empty, so a missing item shifts the later ones down instead of leaving a gap.
        // Example: timename "Founded" with time empty gives ["Founded"].
        var TimelineArr = new JArray();
        //time

        if (input.timename != null && input.timename != string.Empty)
        {
          JToken timeim1 = input.timename;
          TimelineArr.Add(timeim1);
        }
        if (input.time != null && input.time != string.Empty)
        {
          JToken timetext = input.time;
          TimelineArr.Add(timetext);
        }
        // timeline is replaced outright, whatever the platform held before; the same holds for num
        // and yike below.
        parameters.timeline = TimelineArr;  
        //num1 name1 num1 val1

        var numArr = new JArray();

        // Order is num1name, num1val, num2name, num2val, num3name, num3val; with num1name "A",
        // num1val "", num2name "B" and the rest empty, numArr is ["A","B"], so position alone does
        // not tell a name from a value.
        if (input.num1name != null && input.num1name != string.Empty)
        {
          JToken num1name = input.num1name;
          numArr.Add(num1name);
        }
        if (input.num1val != null && input.num1val != string.Empty)
        {
          JToken num1val = input.num1val;
          numArr.Add(num1val);
        }
        if (input.num2name != null && input.num2name != string.Empty)
        {
          JToken num2name = input.num2name;
          numArr.Add(num2name);
        }
        if (input.num2val != null && input.num2val != string.Empty)
        {
          JToken num2val = input.num2val;
          numArr.Add(num2val);
        }
        if (input.num3name != null && input.num3name != string.Empty)
        {
          JToken num3name = input.num3name;
          numArr.Add(num3name);
        }
        if (input.num3val != null && input.num3val != string.Empty)
        {
          JToken num3val = input.num3val;
          numArr.Add(num3val);
        }


        parameters.num = numArr;


        //yikename yikeval 功能按钮
        var yikeArr = new JArray();
        // yike holds yikename and yikeval, then yijianname and yijianval, under the same
        // skip-if-empty rule.
        if (input.yikename != null && input.yikename != string.Empty)
        {
          JToken yikename = input.yikename;
          yikeArr.Add(yikename);
        }
        if (input.yikeval != null && input.yikeval != string.Empty)
        {
          JToken yikeval = input.yikeval;
          yikeArr.Add(yikeval);
        }

        if (input.yijianname != null && input.yijianname != string.Empty)
        {
          JToken yijianname = input.yijianname;
          yikeArr.Add(yijianname);
        }
        if (input.yijianval != null && input.yijianval != string.Empty)
        {
          JToken yijianval = input.yijianval;
          yikeArr.Add(yijianval);
        }


        parameters.yike = yikeArr; 


        //企业简介
        var JObject1 = new JObject();
        // Unlike the arrays, the intro object always gets both keys: a null or empty name3 or
        // content3 becomes "", so name2 is always an object with title and content.
        if (input.name3 != null && input.name3 != string.Empty)
        {
          
          JObject1.Add("title",input.name3);
        }
        else
        {
          JObject1.Add("title", "");
        }
        // input.content3 is the intro text; it is separate from parameters.content3, which the
        // image upload sets.
        if (input.content3 != null && input.content3 != string.Empty)
        {
         
          JObject1.Add("content", input.content3);
        }
        else
        {
          JObject1.Add("content", "");
        }
        parameters.name2 = JObject1;


        //name4  产品、
        //问答   5

        parameters.name4 = input.Name4;
        parameters.name5 = input.Name5;
        // A null showDetailPage converts to 0; a value that cannot be converted throws, and the
        // catch below logs it.
        parameters.showDetailPage = Convert.ToInt32(input.showDetailPage);
        //banner 
        var detialData = new SetParameterResultDetail();
        var BannerArr = new JArray();
        // ImgBannerLunBo names one slot from img6 to img25, and each branch compares against a
        // different literal, so at most one branch runs. The matching slot's image and file
        // extension are copied into detialData even when empty, while BannerArr gets the image
        // only if it is non-empty. Example: "img7" with ImgBannerLunBo7 "a.png" gives BannerArr
        // ["a.png"]; any other value, null included, leaves both untouched.
        if (input.ImgBannerLunBo == "img6")
        {
          detialData.BannerImgLun6 = input.ImgBannerLunBo6;
          detialData.BannerImgLunFileex6 = input.BannerImgLunFileex6;

          if (input.ImgBannerLunBo6 != null && input.ImgBannerLunBo6 != string.Empty)
          {
            JToken BannerImgLun6 = input.ImgBannerLunBo6;
            BannerArr.Add(BannerImgLun6);
          }
        }
        if (input.ImgBannerLunBo == "img7")
        {
          detialData.BannerImgLun7 = input.ImgBannerLunBo7;
          detialData.BannerImgLunFileex7 = input.BannerImgLunFileex7;
          if (input.ImgBannerLunBo7 != null && input.ImgBannerLunBo7 != string.Empty)
          {
            JToken BannerImgLun7 = input.ImgBannerLunBo7;
            BannerArr.Add(BannerImgLun7);
          }
        }
        if (input.ImgBannerLunBo == "img8")
        {
          detialData.BannerImgLun8 = input.ImgBannerLunBo8;
          detialData.BannerImgLunFileex8 = input.BannerImgLunFileex8;
          if (input.ImgBannerLunBo8 != null && input.ImgBannerLunBo8 != string.Empty)
          {

            JToken BannerImgLun8 = input.ImgBannerLunBo8;
            BannerArr.Add(BannerImgLun8);
          }

        }
        if (input.ImgBannerLunBo == "img9")
        {
          detialData.BannerImgLun9 = input.ImgBannerLunBo9;
          detialData.BannerImgLunFileex9 = input.BannerImgLunFileex9;
          if (input.ImgBannerLunBo9 != null && input.ImgBannerLunBo9 != string.Empty)
          {
            JToken BannerImgLun9 = input.ImgBannerLunBo9;
            BannerArr.Add(BannerImgLun9);
          }
        }
        if (input.ImgBannerLunBo == "img10")
        {
          detialData.BannerImgLun10 = input.ImgBannerLunBo10;
          detialData.BannerImgLunFileex10 = input.BannerImgLunFileex10;
          if (input.ImgBannerLunBo10 != null && input.ImgBannerLunBo10 != string.Empty)
          {
            JToken BannerImgLun10 = input.ImgBannerLunBo10;
            BannerArr.Add(BannerImgLun10);
          }
        }
        if (input.ImgBannerLunBo == "img11")
        {
          detialData.BannerImgLun11 = input.ImgBannerLunBo11;
          detialData.BannerImgLunFileex11 = input.BannerImgLunFileex11;
          if (input.ImgBannerLunBo11 != null && input.ImgBannerLunBo11 != string.Empty)
          {
            JToken BannerImgLun11 = input.ImgBannerLunBo11;
            BannerArr.Add(BannerImgLun11);
          }
        }
        if (input.ImgBannerLunBo == "img12")
        {
          detialData.BannerImgLun12 = input.ImgBannerLunBo12;
          detialData.BannerImgLunFileex12 = input.BannerImgLunFileex12;
          if (input.ImgBannerLunBo12 != null && input.ImgBannerLunBo12 != string.Empty)
          {
            JToken BannerImgLun12 = input.ImgBannerLunBo12;
            BannerArr.Add(BannerImgLun12);
          }
        }
        if (input.ImgBannerLunBo == "img13")
        {
          detialData.BannerImgLun13 = input.ImgBannerLunBo13;
          detialData.BannerImgLunFileex13 = input.BannerImgLunFileex13;
          if (input.ImgBannerLunBo13 != null && input.ImgBannerLunBo13 != string.Empty)
          {
            JToken BannerImgLun13 = input.ImgBannerLunBo13;
            BannerArr.Add(BannerImgLun13);
          }
        }
        if (input.ImgBannerLunBo == "img14")
        {
          detialData.BannerImgLun14 = input.ImgBannerLunBo14;
          detialData.BannerImgLunFileex14 = input.BannerImgLunFileex14;
          if (input.ImgBannerLunBo14 != null && input.ImgBannerLunBo14 != string.Empty)
          {
            JToken BannerImgLun14 = input.ImgBannerLunBo14;
            BannerArr.Add(BannerImgLun14);
          }
        }
        if (input.ImgBannerLunBo == "img15")
        {
          detialData.BannerImgLun15 = input.ImgBannerLunBo15;
          detialData.BannerImgLunFileex15 = input.BannerImgLunFileex15;
          if (input.ImgBannerLunBo15 != null && input.ImgBannerLunBo15 != string.Empty)
          {
            JToken BannerImgLun15 = input.ImgBannerLunBo15;
            BannerArr.Add(BannerImgLun15);
          }
        }
        if (input.ImgBannerLunBo == "img16")
        {
          detialData.BannerImgLun16 = input.ImgBannerLunBo16;
          detialData.BannerImgLunFileex16 = input.BannerImgLunFileex16;
          if (input.ImgBannerLunBo16 != null && input.ImgBannerLunBo16 != string.Empty)
          {
            JToken BannerImgLun16 = input.ImgBannerLunBo16;
            BannerArr.Add(BannerImgLun16);
          }
        }
        if (input.ImgBannerLunBo == "img17")
        {
          detialData.BannerImgLun17 = input.ImgBannerLunBo17;
          detialData.BannerImgLunFileex17 = input.BannerImgLunFileex17;
          if (input.ImgBannerLunBo17 != null && input.ImgBannerLunBo17 != string.Empty)
          {
            JToken BannerImgLun17 = input.ImgBannerLunBo17;
            BannerArr.Add(BannerImgLun17);
          }
        }
        if (input.ImgBannerLunBo == "img18")
        {
          detialData.BannerImgLun18 = input.ImgBannerLunBo18;
          detialData.BannerImgLunFileex18 = input.BannerImgLunFileex18;
          if (input.ImgBannerLunBo18 != null && input.ImgBannerLunBo18 != string.Empty)
          {
            JToken BannerImgLun18 = input.ImgBannerLunBo18;
            BannerArr.Add(BannerImgLun18);
          }
        }

        if (input.ImgBannerLunBo == "img19")
        {
          detialData.BannerImgLun19 = input.ImgBannerLunBo19;
          detialData.BannerImgLunFileex19 = input.BannerImgLunFileex19;
          if (input.ImgBannerLunBo19 != null && input.ImgBannerLunBo19 != string.Empty)
          {
            JToken BannerImgLun19 = input.ImgBannerLunBo19;
            BannerArr.Add(BannerImgLun19);
          }
        }

        if (input.ImgBannerLunBo == "img20")
        {
          detialData.BannerImgLun20 = input.ImgBannerLunBo20;
          detialData.BannerImgLunFileex20 = input.BannerImgLunFileex20;
          if (input.ImgBannerLunBo20 != null && input.ImgBannerLunBo20 != string.Empty)
          {
            JToken BannerImgLun20 = input.ImgBannerLunBo20;
            BannerArr.Add(BannerImgLun20);
          }
        }
        if (input.ImgBannerLunBo == "img21")
        {
          detialData.BannerImgLun21 = input.ImgBannerLunBo21;
          detialData.BannerImgLunFileex21 = input.BannerImgLunFileex21;
          if (input.ImgBannerLunBo21 != null && input.ImgBannerLunBo21 != string.Empty)
          {
            JToken BannerImgLun21 = input.ImgBannerLunBo21;
            BannerArr.Add(BannerImgLun21);
          }
        }
        if (input.ImgBannerLunBo == "img22")
        {
          detialData.BannerImgLun22 = input.ImgBannerLunBo22;
          detialData.BannerImgLunFileex22 = input.BannerImgLunFileex22;
          if (input.ImgBannerLunBo22 != null && input.ImgBannerLunBo22 != string.Empty)
          {
            JToken BannerImgLun22 = input.ImgBannerLunBo22;
            BannerArr.Add(BannerImgLun22);
          }
        }

        if (input.ImgBannerLunBo == "img23")
        {
          detialData.BannerImgLun23 = input.ImgBannerLunBo23;
          detialData.BannerImgLunFileex23 = input.BannerImgLunFileex23;
          if (input.ImgBannerLunBo23 != null && input.ImgBannerLunBo23 != string.Empty)
          {
            JToken BannerImgLun23 = input.ImgBannerLunBo23;
            BannerArr.Add(BannerImgLun23);
          }
        }
        if (input.ImgBannerLunBo == "img24")
        {
          detialData.BannerImgLun24 = input.ImgBannerLunBo24;
          detialData.BannerImgLunFileex24 = input.BannerImgLunFileex24;
          if (input.ImgBannerLunBo24 != null && input.ImgBannerLunBo24 != string.Empty)
          {
            JToken BannerImgLun24 = input.ImgBannerLunBo24;
            BannerArr.Add(BannerImgLun24);
          }
        }
        if (input.ImgBannerLunBo == "img25")
        {
          detialData.BannerImgLun25 = input.ImgBannerLunBo25;
          detialData.BannerImgLunFileex25 = input.BannerImgLunFileex25;
          if (input.ImgBannerLunBo25 != null && input.ImgBannerLunBo25 != string.Empty)
          {

            JToken BannerImgLun25 = input.ImgBannerLunBo25;
            BannerArr.Add(BannerImgLun25);
          }
        }
        // banner is therefore an array of zero or one element, replacing any banner list the
        // platform returned.
        parameters.banner = BannerArr; 


        // Wraps detialData with the success code and message; the third argument is passed as 0.
        JToken strParameters = JsonUtil.SetOutputJSON(ReturnCode.Success, ReturnMessage.ReturnSuccess, 0, detialData);
        // Reached only when every step above succeeded.
        SetOutput(strParameters);
        return;
      }
      catch (Exception ex)
      {
        // Logs every exception raised above, including both thrown for failed platform replies,
        // then returns normally without calling SetOutput.
        ErrorLog.AddDebug("SetCompanyInfo类：：：发生异常的场合", ex);
      }
    }
  }
}

/*
 * Turns one JSON form payload about a company into a parameter-set request, sends it through
 * Network.SetParameter, and returns the server's result or null. The payload is deserialized, and
 * three groups of checkbox flags become a readable summary. Audio, logo and several groups of
 * images are uploaded through Network.UploadAudio_String and Network.UploadImg, and the returned
 * addresses are joined into comma-separated strings. Input fields and those strings are then
 * packed into three JObjects, serialized into keyed settings alongside the client id, and posted.
 * A failed upload stops the submission early and reports through the out flag; other exceptions
 * are caught and shown through CommonFunc.ShowErrFormat.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI;
using IxreDor;
using IxreDor.Model.Jsons;
using TalleRel.Model.Jsons.SetParameter;
using IxreDor.Model;
using System.Runtime.CompilerServices;


namespace IxreDor.BusinessLogic
{
    public partial class SetCompanyInfo : JSObject
    {

        /// <summary>
        /// Returns the server's SetParaResultModel on success and null on every failure path. The
        /// out flag separates the two kinds of null. It is set false only by the early returns
        /// after a failed audio, logo or image upload. It stays true when an exception is caught.
        /// Uploads run in a fixed order, and the method returns as soon as one fails. Nothing here
        /// undoes uploads that already succeeded, so a later failure leaves the earlier ones done
        /// without any request being posted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel SetCompanyDetailInfoYMServer(string param, out bool setHeaderImgResult)
        { 
            SetCompanyInfo_json_input json_Input = null;
            // An empty or whitespace-only param is not rejected. It is replaced by a freshly
            // constructed input object, so the method still builds and posts a request from that
            // object's initial values.
            if (false == string.IsNullOrWhiteSpace(param)) {
                // Deserialization runs before the try block begins, so malformed JSON in param
                // throws straight to the caller instead of reaching the catch at the end and its
                // error dialog.
                json_Input = Newtonsoft.Json.JsonConvert.DeserializeObject<SetCompanyInfo_json_input>(param);
            } else {
                json_Input = new SetCompanyInfo_json_input();
            }

            // Starts as true and is set false only by the upload-failure returns below; both the
            // success path and the exception path leave it true.
            setHeaderImgResult = true;

            try
            {
                // Collects the readable summary of the three checkbox groups. It is sent only as
                // the info key inside json_in3; the separate info setting takes json_Input.info
                // from the payload instead.
                String info = string.Empty;

                //操作加盟条件字段
                if ((json_Input.has_operation_requirement__a1009_1 == 1) ||
                    (json_Input.has_operation_requirement__a1009_2 == 1) ||
                    (json_Input.has_operation_requirement__a1009_3 == 1) ||
                    (json_Input.has_operation_requirement__a1009_4 == 1) ||
                    (json_Input.has_operation_requirement__a1009_5 == 1))
                {
                    // All three checkbox groups follow the same pattern. A flag counts as selected
                    // only when it equals exactly 1, and a group whose flags are all other values
                    // adds nothing to info. Each selected option appends a newline and an indented
                    // bullet line under the group heading. The count kept here is used only to
                    // pick the heading wording once every flag has been checked.
                    int selectItemCount = 0;
                    // The heading starts with a newline and three spaces, so successive groups
                    // stack in info as separate indented blocks. Bullets are indented six spaces
                    // beneath it and follow flag order, not selection order.
                    string operationRequirementInfo = "\n   操作加盟条件选择项如下：";
                    if (json_Input.has_operation_requirement__a1009_1 == 1)
                    {
                        operationRequirementInfo += "\n      - 发短视频";
                        selectItemCount++;
                    }

                    if (json_Input.has_operation_requirement__a1009_2 == 1)
                    {
                        operationRequirementInfo += "\n      - 线上推广";
                        selectItemCount++;
                    }

                    if (json_Input.has_operation_requirement__a1009_3 == 1)
                    {
                        operationRequirementInfo += "\n      - 发展代理";
                        selectItemCount++;
                    }

                    if (json_Input.has_operation_requirement__a1009_4 == 1)
                    {
                        operationRequirementInfo += "\n      - 众顾微招聘";
                        selectItemCount++;
                    }

                    if (json_Input.has_operation_requirement__a1009_5 == 1)
                    {
                        operationRequirementInfo += "\n      - 宣传资料";
                        selectItemCount++;
                    }

                    // With exactly one selection, the "选择项如下" (selected items as follows) wording
                    // is swapped for the shorter "为" form. The colon after it survives, because
                    // Replace changes only the matched phrase. Example: only flag 2 set gives the
                    // heading "操作加盟条件为：" with the single bullet "线上推广". Flags 2 and 4 set keep the
                    // original heading, followed by two bullets in that order.
                    if (selectItemCount == 1)
                    {
                        operationRequirementInfo = operationRequirementInfo.Replace("操作加盟条件选择项如下", "操作加盟条件为");
                    }

                    // Groups are appended in a fixed order: operation conditions, then settlement
                    // options, then user conditions. A skipped group leaves no heading behind.
                    info += operationRequirementInfo;
                }

                //入驻选项字段
                if ((json_Input.has_setled_option_a1009_1 == 1) ||
                    (json_Input.has_setled_option_a1009_2 == 1) ||
                    (json_Input.has_setled_option_a1009_3 == 1) ||
                    (json_Input.has_setled_option_a1009_4 == 1))
                {
                    // Same pattern as the first group, but with four flags; the counter and string
                    // names are reused because each block has its own scope.
                    int selectItemCount = 0;
                    string operationRequirementInfo = "\n   入驻选项选择项如下：";
                    if (json_Input.has_setled_option_a1009_1 == 1)
                    {
                        operationRequirementInfo += "\n      - 入驻APP";
                        selectItemCount++;
                    }

                    if (json_Input.has_setled_option_a1009_2 == 1)
                    {
                        operationRequirementInfo += "\n      - 入驻时象征性费用";
                        selectItemCount++;
                    }

                    if (json_Input.has_setled_option_a1009_3 == 1)
                    {
                        operationRequirementInfo += "\n      - 线上线下宣传支持";
                        selectItemCount++;
                    }

                    if (json_Input.has_setled_option_a1009_4 == 1)
                    {
                        operationRequirementInfo += "\n      - 系统手续费";
                        selectItemCount++;
                    }

                    // The search text must match the heading literal above character for
                    // character, otherwise a single selection keeps the plural-style heading.
                    if (selectItemCount == 1)
                    {
                        operationRequirementInfo = operationRequirementInfo.Replace("入驻选项选择项如下", "入驻选项为");
                    }

                    info += operationRequirementInfo;
                }

                //企业加盟条件选项字段
                if ((json_Input.has_company_requirement__a1009_1 == 1) ||
                    (json_Input.has_company_requirement__a1009_2 == 1) ||
                    (json_Input.has_company_requirement__a1009_3 == 1) ||
                    (json_Input.has_company_requirement__a1009_4 == 1) ||
                    (json_Input.has_company_requirement__a1009_5 == 1))
                {
                    // Same pattern for five flags. The heading literal is the one the replacement
                    // at the end of this block matches.
                    int selectItemCount = 0;
                    string operationRequirementInfo = "\n   加盟用户条件选择项如下：";
                    if (json_Input.has_company_requirement__a1009_1 == 1)
                    {
                        operationRequirementInfo += "\n      - 个人求职者";
                        selectItemCount++;
                    }

                    if (json_Input.has_company_requirement__a1009_2 == 1)
                    {
                        operationRequirementInfo += "\n      - 个人兼职者";
                        selectItemCount++;
                    }

                    if (json_Input.has_company_requirement__a1009_3 == 1)
                    {
                        operationRequirementInfo += "\n      - 企业用户";
                        selectItemCount++;
                    }

                    if (json_Input.has_company_requirement__a1009_4 == 1)
                    {
                        operationRequirementInfo += "\n      - 有手机号用户";
                        selectItemCount++;
                    }

                    if (json_Input.has_company_requirement__a1009_5 == 1)
                    {
                        operationRequirementInfo += "\n      - 需要办公场所";
                        selectItemCount++;
                    }

                    if (selectItemCount == 1)
                    {
                        operationRequirementInfo = operationRequirementInfo.Replace("加盟用户条件选择项如下", "加盟用户条件为");
                    }

                    info += operationRequirementInfo;
                }

                //广告音频字段操作
                string companyAudio = string.Empty;
                // Audio is uploaded only when the flag is true, and the stored address comes back
                // through the out parameter. When the flag is false, companyAudio stays empty. The
                // write-back after this block then replaces whatever company_audio__a1007 held in
                // the payload with an empty string.
                if (true == json_Input.upload_company_audio__String)
                {
                    bool companyAudioResult = Network.UploadAudio_String(json_Input.company_audio_url__a1007, json_Input.company_audio_string__a1007, out companyAudio);
                    // An audio failure returns null with the out flag false. Unlike the image
                    // slots further down, it shows no error dialog.
                    if (false == companyAudioResult)
                    {
                        setHeaderImgResult = companyAudioResult;
                        return null;
                    }
                }

                // Written back into the input object because json_in reads company_audio__a1007
                // from it later. This assignment must stay before json_in is built.
                json_Input.company_audio__a1007 = companyAudio;

                //招聘广告字段操作
                string staffadAudio = string.Empty;

                // Same upload-then-write-back sequence as the company audio, using the staff-ad
                // address and content fields, and likewise silent on failure.
                if (true == json_Input.upload_staffad_audio__String)
                {
                    bool staffadAudioResult = Network.UploadAudio_String(json_Input.staffad_audio_url__a1007, json_Input.staffad_audio_string__a1007, out staffadAudio);
                    if (false == staffadAudioResult)
                    {
                        setHeaderImgResult = staffadAudioResult;
                        return null;
                    }
                }

                json_Input.staffad_audio__a1007 = staffadAudio;


                //logo操作
                String New_a1007Logo = string.Empty;
                // On success the returned address is written into a1007logo and is also sent
                // directly as company_logo_url, so both keys carry the same value. With the flag
                // false, both end up as empty strings.
                if (true == json_Input.upload_company_logo)
                {
                    bool result = Network.UploadImg(json_Input.newLogo_image, json_Input.newLogo_string, out New_a1007Logo);
                    if (false == result)
                    {
                        setHeaderImgResult = result;
                        return null;
                    }
                }

                json_Input.a1007logo = New_a1007Logo;

                //公司形象相关
                string jsonCompanyIndexImgUrl = "";

                // The four company-image slots build a comma-separated list. Slot 1 assigns its
                // address outright, and slots 2 to 4 append a comma and their address. A skipped
                // slot adds nothing, so only a skipped first slot leaves a stray leading comma.
                // Example: slots 2 and 4 uploaded as A and B give ",A,B", which the trimming step
                // later turns into "A,B"; slots 1 and 3 give "A,B" directly.
                if (true == json_Input.company_index_img__up_1)
                {
                    String imageOne;
                    bool result = Network.UploadImg(json_Input.company_index_img__1_url__string, json_Input.company_index_img__1_string, out imageOne);
                    // A failed slot shows a dialog naming the slot, followed by that slot's
                    // _string field. It then sets the out flag false and returns null, so no later
                    // upload in this method is attempted.
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "公司形象图片1：" + json_Input.company_index_img__1_string); setHeaderImgResult = result; return null; }
                    jsonCompanyIndexImgUrl = imageOne;
                }

                if (true == json_Input.company_index_img__up_2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.company_index_img__2_url__string, json_Input.company_index_img__2_string, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "公司形象图片2：" + json_Input.company_index_img__2_string); setHeaderImgResult = result; return null; }
                    jsonCompanyIndexImgUrl = jsonCompanyIndexImgUrl + "," + imageTwo;

                }

                if (true == json_Input.company_index_img__up_3)
                {

                    String imageThree;
                    bool result = Network.UploadImg(json_Input.company_index_img__3_url__string, json_Input.company_index_img__3_string, out imageThree);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "公司形象图片3：" + json_Input.company_index_img__3_string); setHeaderImgResult = result; return null; }
                    jsonCompanyIndexImgUrl = jsonCompanyIndexImgUrl + "," + imageThree;

                }

                if (true == json_Input.company_index_img__up_4)
                {

                    String imageFour;
                    bool result = Network.UploadImg(json_Input.company_index_img__4_url__string, json_Input.company_index_img__4_string, out imageFour);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "公司形象图片4：" + json_Input.company_index_img__4_string); setHeaderImgResult = result; return null; }
                    jsonCompanyIndexImgUrl = jsonCompanyIndexImgUrl + "," + imageFour;

                }

                //签章相关
                String jsonSignetUrl1 = "";

                // Seal images keep two separate variables instead of appending, then join them
                // with one comma and trim. Example: only slot 2 uploaded as S gives ",S", trimmed
                // to "S". Neither uploaded gives ",", which trims to an empty string and then
                // becomes null.
                if (true == json_Input.seal_img__up_1)
                {

                    String imageOne;
                    bool result = Network.UploadImg(json_Input.seal_img__up__1string, json_Input.seal_img__1_string, out imageOne);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "签章图片1：" + json_Input.seal_img__1_string); setHeaderImgResult = result; return null; }
                    jsonSignetUrl1 = imageOne;

                }

                String jsonSignetUrl2 = "";

                if (true == json_Input.seal_img__up_2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.seal_img__up__2string, json_Input.seal_img__2_string, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "签章图片2：" + json_Input.seal_img__2_string); setHeaderImgResult = result; return null; }
                    jsonSignetUrl2 = imageTwo;
                }

                // The join always inserts the comma, even when one or both parts are empty, so the
                // trim that follows is what removes it.
                String jsonSignetUrl = jsonSignetUrl1 + "," + jsonSignetUrl2;
                // Trim() strips surrounding whitespace first, then Trim(',') strips commas from
                // both ends only. A comma between two addresses stays.
                jsonSignetUrl = jsonSignetUrl.Trim().Trim(',');

                // Null rather than empty, so the a1009sealsign key serializes as JSON null when no
                // seal image was uploaded.
                if (string.IsNullOrWhiteSpace(jsonSignetUrl))
                {
                    jsonSignetUrl = null;
                }

                //执照相关
                String jsonLicenceFileImgUrl = "";
                // Licence images use the same assign-then-append rule as the company images. Their
                // list is trimmed and nulled later with the others, before json_in1 reads it.
                if (true == json_Input.licence_file_img__up_1)
                {

                    String imageOne;
                    bool result = Network.UploadImg(json_Input.licence_file_img__1_url__string, json_Input.licence_file_img__1_string, out imageOne);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "执照图片1：" + json_Input.licence_file_img__1_string); setHeaderImgResult = result; return null; }
                    jsonLicenceFileImgUrl = imageOne;
                }

                if (true == json_Input.licence_file_img__up_2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.licence_file_img__2_url__string, json_Input.licence_file_img__2_string, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "执照图片2：" + json_Input.licence_file_img__2_string); setHeaderImgResult = result; return null; }
                    jsonLicenceFileImgUrl = jsonLicenceFileImgUrl + "," + imageTwo;

                }

                if (true == json_Input.licence_file_img__up_3)
                {
                    String imageThree;
                    bool result = Network.UploadImg(json_Input.licence_file_img__3_url__string, json_Input.licence_file_img__3_string, out imageThree);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "执照图片3：" + json_Input.licence_file_img__3_string); setHeaderImgResult = result; return null; }
                    jsonLicenceFileImgUrl = jsonLicenceFileImgUrl + "," + imageThree;
                }

                if (true == json_Input.licence_file_img__up_4)
                {
                    String imageFour;
                    bool result = Network.UploadImg(json_Input.licence_file_img__4_url__string, json_Input.licence_file_img__4_string, out imageFour);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "执照图片4：" + json_Input.licence_file_img__4_string); setHeaderImgResult = result; return null; }
                    jsonLicenceFileImgUrl = jsonLicenceFileImgUrl + "," + imageFour;

                }

                // Each true flag adds one empty JObject, so the array's length equals the count of
                // true flags among the four. These flags trigger no upload; the array goes out as
                // prlScarmpaefileList.
                var prlScarmpaefileList = new JArray();

                if (true == json_Input.sub_license_yyzz_upimg__1)
                {
                    var x = new JObject();
                    prlScarmpaefileList.Add(x);
                }

                if (true == json_Input.sub_license_yyzz_upimg__2)
                {
                    var x = new JObject();
                    prlScarmpaefileList.Add(x);
                }

                if (true == json_Input.sub_license_yyzz_upimg__3)
                {
                    var x = new JObject();
                    prlScarmpaefileList.Add(x);
                }

                if (true == json_Input.sub_license_yyzz_upimg__4)
                {
                    var x = new JObject();
                    prlScarmpaefileList.Add(x);
                }


                //资料相关
                var indexImgfileList = new JArray();

                // Same counting pattern, but with three flags. The array is sent under
                // approve_material_upfile_jsonarr_list rather than a key matching this variable.
                if (true == json_Input.company_ad_img__up_1)
                {
                    var x = new JObject();
                    indexImgfileList.Add(x);
                }

                if (true == json_Input.company_ad_img__up_2)
                {
                    var x = new JObject();
                    indexImgfileList.Add(x);
                }

                if (true == json_Input.company_ad_img__up_3)
                {
                    var x = new JObject();
                    indexImgfileList.Add(x);
                }

                //合同相关
                String jsonWorkInfoFileUrl = "";

                // Contract images use the same four-slot assign-then-append join; the trimmed
                // result is sent as contract_doc_file.
                if (true == json_Input.onlinefile_file__up_1)
                {

                    String imageOne;
                    bool result = Network.UploadImg(json_Input.onlinefile_file__1_url__string, json_Input.onlinefile_file__1_string, out imageOne);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "合同图片1：" + json_Input.onlinefile_file__1_string); setHeaderImgResult = result; return null; }
                    jsonWorkInfoFileUrl = imageOne;
                }

                if (true == json_Input.onlinefile_file__up_2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.onlinefile_file__2_url__string, json_Input.onlinefile_file__2_string, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "合同图片2：" + json_Input.onlinefile_file__2_string); setHeaderImgResult = result; return null; }
                    jsonWorkInfoFileUrl = jsonWorkInfoFileUrl + "," + imageTwo;

                }

                if (true == json_Input.onlinefile_file__up_3)
                {

                    String imageThree;
                    bool result = Network.UploadImg(json_Input.onlinefile_file__3_url__string, json_Input.onlinefile_file__3_string, out imageThree);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "合同图片3：" + json_Input.onlinefile_file__3_string); setHeaderImgResult = result; return null; }
                    jsonWorkInfoFileUrl = jsonWorkInfoFileUrl + "," + imageThree;

                }

                if (true == json_Input.onlinefile_file__up_4)
                {

                    String imageFour;
                    bool result = Network.UploadImg(json_Input.onlinefile_file__4_url__string, json_Input.onlinefile_file__4_string, out imageFour);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "合同图片4：" + json_Input.onlinefile_file__4_string); setHeaderImgResult = result; return null; }
                    jsonWorkInfoFileUrl = jsonWorkInfoFileUrl + "," + imageFour;

                }

                //ContractAgentFileList字段
                var ContractAgentFileList = new JArray();

                // Four flags, one empty entry each; this array is sent under ContractAgentFileList
                // in json_in.
                if (true == json_Input.deputydocu__upimg__1)
                {
                    var x = new JObject();
                    ContractAgentFileList.Add(x);
                }

                if (true == json_Input.deputydocu_upimg__2)
                {
                    var x = new JObject();
                    ContractAgentFileList.Add(x);
                }

                if (true == json_Input.deputydocu_upimg__3)
                {
                    var x = new JObject();
                    ContractAgentFileList.Add(x);
                }

                if (true == json_Input.deputydocu_upimg__4)
                {
                    var x = new JObject();
                    ContractAgentFileList.Add(x);
                }

                //firstperContractFileList字段 law_certificate_img
                var firstperContractFileList = new JArray();

                // This array is sent under authfileList, and the next one under onlinefileList.
                // The JSON keys do not follow the variable names, so check the Add calls before
                // renaming either.
                if (true == json_Input.law_certificate_upimg__1)
                {
                    var x = new JObject();
                    firstperContractFileList.Add(x);
                }

                if (true == json_Input.law_certificate_upimg__2)
                {
                    var x = new JObject();
                    firstperContractFileList.Add(x);
                }

                if (true == json_Input.law_certificate_upimg__3)
                {
                    var x = new JObject();
                    firstperContractFileList.Add(x);
                }

                if (true == json_Input.law_certificate_upimg__4)
                {
                    var x = new JObject();
                    firstperContractFileList.Add(x);
                }

                //otherContractDocFileList字段
                var otherContractDocFileList = new JArray();

                if (true == json_Input.other_contract_upimg__1)
                {
                    var x = new JObject();
                    otherContractDocFileList.Add(x);
                }

                if (true == json_Input.other_contract_upimg__2)
                {
                    var x = new JObject();
                    otherContractDocFileList.Add(x);
                }

                if (true == json_Input.other_contract_upimg__3)
                {
                    var x = new JObject();
                    otherContractDocFileList.Add(x);
                }

                if (true == json_Input.other_contract_upimg__4)
                {
                    var x = new JObject();
                    otherContractDocFileList.Add(x);
                }

                //合同相关
                String jsonAuthBookFileUrl = "";

                // Another four-slot join, with failure dialogs labelled per slot; the trimmed
                // result is sent as address_proof_book_file.
                if (true == json_Input.authfile_file__up_1)
                {

                    String imageOne;
                    bool result = Network.UploadImg(json_Input.authfile_file__1_url__string, json_Input.authfile_file__1_string, out imageOne);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "身份证图片1：" + json_Input.authfile_file__1_string); setHeaderImgResult = result; return null; }
                    jsonAuthBookFileUrl = imageOne;
                }

                if (true == json_Input.authfile_file__up_2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.authfile_file__2_url__string, json_Input.authfile_file__2_string, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "身份证图片2：" + json_Input.authfile_file__2_string); setHeaderImgResult = result; return null; }
                    jsonAuthBookFileUrl = jsonAuthBookFileUrl + "," + imageTwo;

                }

                if (true == json_Input.authfile_file__up_3)
                {

                    String imageThree;
                    bool result = Network.UploadImg(json_Input.authfile_file__3_url__string, json_Input.authfile_file__3_string, out imageThree);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "身份证图片3：" + json_Input.authfile_file__3_string); setHeaderImgResult = result; return null; }
                    jsonAuthBookFileUrl = jsonAuthBookFileUrl + "," + imageThree;

                }

                if (true == json_Input.authfile_file__up_4)
                {

                    String imageFour;
                    bool result = Network.UploadImg(json_Input.authfile_file__4_url__string, json_Input.authfile_file__4_string, out imageFour);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "身份证图片4：" + json_Input.authfile_file__4_string); setHeaderImgResult = result; return null; }
                    jsonAuthBookFileUrl = jsonAuthBookFileUrl + "," + imageFour;

                }

                //授权相关seal_img
                String jsonAuthLetterUrl1 = "";

                // Two-variable join like the seal images. With neither slot uploaded, the joined
                // "," trims to empty and becomes null, which is sent as AgentAuthLetterUrl.
                if (true == json_Input.sub_license_seal_upimg__1)
                {

                    String imageOne;
                    bool result = Network.UploadImg(json_Input.sub_license_seal_url__1, json_Input.sub_license_seal_string__1, out imageOne);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "授权函图片1：" + json_Input.sub_license_seal_string__1); setHeaderImgResult = result; return null; }
                    jsonAuthLetterUrl1 = imageOne;
                }

                String jsonAuthLetterUrl2 = "";

                if (true == json_Input.sub_license_seal_upimg__2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.sub_license_seal_url__2, json_Input.sub_license_seal_string__2, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "授权函图片2：" + json_Input.sub_license_seal_string__2); setHeaderImgResult = result; return null; }
                    jsonAuthLetterUrl2 = imageTwo;

                }

                String jsonAuthLetterUrl = jsonAuthLetterUrl1 + "," + jsonAuthLetterUrl2;

                // Same whitespace-then-comma trim as for the seals; a single uploaded slot ends up
                // as just that address.
                jsonAuthLetterUrl = jsonAuthLetterUrl.Trim().Trim(',');

                if (string.IsNullOrWhiteSpace(jsonAuthLetterUrl))
                {
                    jsonAuthLetterUrl = null;
                }

                //授权附件相关
                String jsonAuthLetter_enclosureurl = "";

                // Four-slot join for the attachment images. The result is sent under the key
                // AgentAuthLetterUrll_enclosure, spelled exactly as in the Add call.
                if (true == json_Input.sub_license_files_upimg__1)
                {

                    String imageOne;
                    bool result = Network.UploadImg(json_Input.sub_license_files_url__1, json_Input.sub_license_files_string__1, out imageOne);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "授权附件图片1：" + json_Input.sub_license_files_string__1); setHeaderImgResult = result; return null; }
                    jsonAuthLetter_enclosureurl = imageOne;

                }

                if (true == json_Input.sub_license_files_upimg__2)
                {

                    String imageTwo;
                    bool result = Network.UploadImg(json_Input.sub_license_files_url__2, json_Input.sub_license_files_string__2, out imageTwo);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "授权附件图片2：" + json_Input.sub_license_files_string__2); setHeaderImgResult = result; return null; }
                    jsonAuthLetter_enclosureurl = jsonAuthLetter_enclosureurl + "," + imageTwo;

                }

                if (true == json_Input.sub_license_files_upimg__3)
                {

                    String imageThree;
                    bool result = Network.UploadImg(json_Input.sub_license_files_url__3, json_Input.sub_license_files_string__3, out imageThree);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "授权附件图片3：" + json_Input.sub_license_files_string__3); setHeaderImgResult = result; return null; }
                    jsonAuthLetter_enclosureurl = jsonAuthLetter_enclosureurl + "," + imageThree;

                }

                if (true == json_Input.sub_license_files_upimg__4)
                {

                    String imageFour;
                    bool result = Network.UploadImg(json_Input.sub_license_files_url__4, json_Input.sub_license_files_string__4, out imageFour);
                    if (false == result) { CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "授权附件图片4：" + json_Input.sub_license_files_string__4); setHeaderImgResult = result; return null; }
                    jsonAuthLetter_enclosureurl = jsonAuthLetter_enclosureurl + "," + imageFour;

                }

                //存储公司形象图片地址
                if (string.IsNullOrWhiteSpace(jsonCompanyIndexImgUrl))
                {
                    // An empty list becomes null, so its json_in1 key serializes as JSON null
                    // instead of an empty string. A non-empty list needs only its edge commas
                    // removed.
                    jsonCompanyIndexImgUrl = null;
                }
                else
                {
                    // Trimming matters only when slot 1 was skipped and the string starts with a
                    // comma; for example ",A" becomes "A", and "A,B" is left unchanged.
                    jsonCompanyIndexImgUrl = jsonCompanyIndexImgUrl.Trim().Trim(',');
                }

                //存储入职材料地址
                if (string.IsNullOrWhiteSpace(jsonWorkInfoFileUrl))
                {
                    jsonWorkInfoFileUrl = null;
                }
                else
                {
                    jsonWorkInfoFileUrl = jsonWorkInfoFileUrl.Trim().Trim(',');
                }

                //存储认证资料地址
                if (string.IsNullOrWhiteSpace(jsonAuthBookFileUrl))
                {
                    jsonAuthBookFileUrl = null;
                }
                else
                {
                    jsonAuthBookFileUrl = jsonAuthBookFileUrl.Trim().Trim(',');
                }

                //存储营业执照地址
                if (string.IsNullOrWhiteSpace(jsonLicenceFileImgUrl))
                {
                    jsonLicenceFileImgUrl = null;
                }
                else
                {
                    jsonLicenceFileImgUrl = jsonLicenceFileImgUrl.Trim().Trim(',');
                }

                //授权附件相关
                if (string.IsNullOrWhiteSpace(jsonAuthLetter_enclosureurl))
                {
                    jsonAuthLetter_enclosureurl = null;
                }
                else
                {
                    // Same null-or-trim rule as the lists above; after this point every joined
                    // address string is either null or free of edge commas.
                    jsonAuthLetter_enclosureurl = jsonAuthLetter_enclosureurl.Trim().Trim(',');
                }

                //授权函
                if (string.IsNullOrWhiteSpace(jsonAuthLetterUrl))
                {
                    jsonAuthLetterUrl = null;
                }

                if (string.IsNullOrWhiteSpace(jsonSignetUrl))
                {
                    jsonSignetUrl = null;
                }

                // json_in holds the form's base fields. json_in1 holds the uploaded addresses and
                // identity keys, plus json_in nested in a one-element array under settings.
                // json_in3 holds fixed commit values and the info summary. Each is serialized to a
                // compact string and sent as a single setting value.
                JObject json_in = new JObject();
                JObject json_in1 = new JObject();
                JObject json_in3 = new JObject();
                JArray jsonArray = new JArray();

                // Built after the audio and logo write-backs, so those fields hold this call's
                // upload results, or empty strings when nothing was uploaded.
                json_in.Add("a1007companyname", json_Input.a1007companyname);
                json_in.Add("a1007descr", json_Input.a1007descr);
                json_in.Add("business_contact", json_Input.business_contact);
                json_in.Add("business_email", json_Input.business_email);
                json_in.Add("business_mobile", json_Input.business_mobile);
                json_in.Add("business_position", json_Input.business_position);
                json_in.Add("business_qq", json_Input.business_qq);
                json_in.Add("business_tel", json_Input.business_tel);
                json_in.Add("company_audio__a1007", json_Input.company_audio__a1007);
                json_in.Add("staffad_audio__a1007", json_Input.staffad_audio__a1007);
                json_in.Add("staffad_title__a1007", json_Input.staffad_title__a1007);
                json_in.Add("staffad_duration__a1007", json_Input.staffad_duration__a1007);
                json_in.Add("a1007legal_person", json_Input.a1007legal_person);
                json_in.Add("business_wechat", json_Input.business_wechat);
                json_in.Add("a1007logo", json_Input.a1007logo);
                json_in.Add("address", json_Input.address);
                json_in.Add("ContractAgentFileList", ContractAgentFileList);
                json_in.Add("contact", json_Input.contact);
                json_in.Add("email", json_Input.email);
                json_in.Add("Wechat", json_Input.Wechat);
                json_in.Add("is_legal_person__y", json_Input.is_legal_person__y);
                json_in.Add("is_legal_person__n", json_Input.is_legal_person__n);
                // These JSON keys start with is_ while the input properties start with has_; the
                // renaming happens only in these three lines.
                json_in.Add("is_operation_result_come_from_company__1", json_Input.has_operation_result_come_from_company__1);
                json_in.Add("is_operation_result_come_from_company__2", json_Input.has_operation_result_come_from_company__2);
                json_in.Add("is_operation_result_come_from_company__3", json_Input.has_operation_result_come_from_company__3);
                // manage_project and projects take the input's value properties; projects_input
                // takes the free-text others property.
                json_in.Add("manage_project", json_Input.input_manage_project_value);
                json_in.Add("mobile", json_Input.mobile);
                json_in.Add("needhelp__project_option_quick__y", json_Input.needhelp__project_option_quick__y);
                json_in.Add("needhelp__project_option_quick__n", json_Input.needhelp__project_option_quick__n);
                json_in.Add("needhelp__project_option_sys__y", json_Input.needhelp__project_option_sys__y);
                json_in.Add("needhelp__project_option_sys__n", json_Input.needhelp__project_option_sys__n);
                json_in.Add("needhelp__project_option_online__y", json_Input.needhelp__project_option_online__y);
                json_in.Add("needhelp__project_option_online__n", json_Input.needhelp__project_option_online__n);
                json_in.Add("projects", json_Input.input_projects_value);
                json_in.Add("projects_input", json_Input.input_projects_others);
                json_in.Add("prlScarmpaefileList", prlScarmpaefileList);
                json_in.Add("tel", json_Input.tel);
                json_in.Add("approve_material_upfile_jsonarr_list", indexImgfileList);
                json_in.Add("onlinefileList", otherContractDocFileList);
                json_in.Add("authfileList", firstperContractFileList);
                // The raw checkbox flags are sent as well, alongside the readable summary built
                // from them, so the server receives both forms.
                json_in.Add("has_operation_requirement__a1009_1", json_Input.has_operation_requirement__a1009_1);
                json_in.Add("has_operation_requirement__a1009_2", json_Input.has_operation_requirement__a1009_2);
                json_in.Add("has_operation_requirement__a1009_3", json_Input.has_operation_requirement__a1009_3);
                json_in.Add("has_operation_requirement__a1009_4", json_Input.has_operation_requirement__a1009_4);
                json_in.Add("has_operation_requirement__a1009_5", json_Input.has_operation_requirement__a1009_5);
                json_in.Add("has_setled_option_a1009_1", json_Input.has_setled_option_a1009_1);
                json_in.Add("has_setled_option_a1009_2", json_Input.has_setled_option_a1009_2);
                json_in.Add("has_setled_option_a1009_3", json_Input.has_setled_option_a1009_3);
                json_in.Add("has_setled_option_a1009_4", json_Input.has_setled_option_a1009_4);
                json_in.Add("has_company_requirement__a1009_1", json_Input.has_company_requirement__a1009_1);
                json_in.Add("has_company_requirement__a1009_2", json_Input.has_company_requirement__a1009_2);
                json_in.Add("has_company_requirement__a1009_3", json_Input.has_company_requirement__a1009_3);
                json_in.Add("has_company_requirement__a1009_4", json_Input.has_company_requirement__a1009_4);
                json_in.Add("has_company_requirement__a1009_5", json_Input.has_company_requirement__a1009_5);

                // Adding json_in here also nests the whole base object inside json_in1. The base
                // fields therefore reach the server twice: inside the resources_id value and again
                // as the baseinfo setting.
                jsonArray.Add(json_in);
                json_in1.Add("url", json_Input.url);
                json_in1.Add("companyindex_images", jsonCompanyIndexImgUrl);
                json_in1.Add("contract_doc_file", jsonWorkInfoFileUrl);
                json_in1.Add("address_proof_book_file", jsonAuthBookFileUrl);
                json_in1.Add("company_identity_register_file", jsonLicenceFileImgUrl);
                // Carries the same value as the a1007logo key added just after it, because
                // a1007logo was set from New_a1007Logo earlier.
                json_in1.Add("company_logo_url", New_a1007Logo);
                json_in1.Add("a1007companyname", json_Input.a1007companyname);
                json_in1.Add("a1007logo", json_Input.a1007logo);
                json_in1.Add("business_pk", json_Input.business_pk);
                json_in1.Add("business_uuid", json_Input.business_uuid);
                // custom_id here and the stversion_arc04 setting below are both filled from
                // _custom_id.
                json_in1.Add("custom_id", json_Input._custom_id);
                json_in1.Add("AgentAuthLetterUrl", jsonAuthLetterUrl);
                json_in1.Add("a1009sealsign", jsonSignetUrl);
                json_in1.Add("AgentAuthLetterUrll_enclosure", jsonAuthLetter_enclosureurl);
                json_in1.Add("settings", jsonArray);

                // Apart from info, every value in json_in3 is fixed: empty arrays, the literal
                // "agree", and notice_id as a JSON boolean false rather than a string.
                json_in3.Add("getterList", new JArray());
                json_in3.Add("controlpering_tableData", new JArray());
                json_in3.Add("institution_tableData", new JArray());
                json_in3.Add("is_agree__project_", "agree");
                json_in3.Add("info", info);
                json_in3.Add("notice_id", false);
                json_in3.Add("seals", new JArray());

                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterRquestModel post_data_object
                    = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterRquestModel();
                // The client id comes from the current client info, not from param.
                post_data_object.clientid = GetClientId(GetCurrentClientInfo());
                post_data_object.settings = new List<IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue>();

                // Six key/value settings are appended in a fixed order. The first three take
                // _custom_id, City and the payload's info. The last three take the compact JSON of
                // json_in1, json_in and json_in3.
                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue stversionInfoTypeAndValue = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue();
                stversionInfoTypeAndValue.key = "stversion_arc04";
                stversionInfoTypeAndValue.value = json_Input._custom_id;
                post_data_object.settings.Add(stversionInfoTypeAndValue);

                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue clientidInfoTypeAndValue = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue();
                clientidInfoTypeAndValue.key = "used_acode";
                // The used_acode setting is filled from the payload's City value.
                clientidInfoTypeAndValue.value = json_Input.City;
                post_data_object.settings.Add(clientidInfoTypeAndValue);

                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue infoInfoTypeAndValue = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue();
                infoInfoTypeAndValue.key = "info";
                // Uses json_Input.info from the payload; the locally built info summary travels
                // only inside json_in3.
                infoInfoTypeAndValue.value = json_Input.info;
                post_data_object.settings.Add(infoInfoTypeAndValue);

                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue resourcesInfoTypeAndValue = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue();
                resourcesInfoTypeAndValue.key = "resources_id";
                // Formatting.None yields single-line JSON without indentation. Each of these
                // values is therefore a nested object carried as one string, not as a JSON object
                // in the settings list.
                resourcesInfoTypeAndValue.value = json_in1.ToString(Formatting.None);
                post_data_object.settings.Add(resourcesInfoTypeAndValue);

                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue baseinfoInfoTypeAndValue = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue();
                baseinfoInfoTypeAndValue.key = "baseinfo";
                baseinfoInfoTypeAndValue.value = json_in.ToString(Formatting.None);
                post_data_object.settings.Add(baseinfoInfoTypeAndValue);

                IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue cpcb3ee36aaInfoTypeAndValue = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue();
                cpcb3ee36aaInfoTypeAndValue.key = "2_wap_cpecb1f479e_commit_arj01";
                cpcb3ee36aaInfoTypeAndValue.value = json_in3.ToString(Formatting.None);
                post_data_object.settings.Add(cpcb3ee36aaInfoTypeAndValue);

                // The explicit cast throws InvalidCastException if SetParameter returns another
                // type. The catch below turns that into an error dialog and a null result, with
                // the out flag still true. A null return passes through the cast unchanged.
                SetParaResultModel reuslt = (SetParaResultModel)Network.SetParameter(post_data_object);



                return reuslt;
            }
            catch (Exception e)
            {
                // Any exception raised inside the try, from an upload call, the JSON building or
                // the request itself, lands here. The dialog shows an input-format message
                // followed by the exception's full text. The out flag stays true so callers can
                // tell this null apart from an upload failure.
                CommonFunc.ShowErrFormat(new IndexPageMessageInterface(), "为什么提示输入信息格式错误， 错误详细（" + e + "）");
                return null;
            }
        }

    }
}

/*
 * Backs the company-information page, whose script calls these instance handlers through the
 * Chromium JavaScript object. The page handlers do no data work themselves: they wrap a method
 * name and one string parameter in a ModThreadBack and hand it to MainForm.SuperThreadInstance.
 * The static InitFrmServer methods read the stored enterprise record from the local SQLite helper
 * and narrow it to a fixed property list as JSON. The image helpers read a locally chosen file
 * into base64 for preview, and UploadImg posts an image as JSON to the web site and builds the
 * server path of the stored file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using IxreDor.Common;
using IxreDor.Model.Jsons;

namespace IxreDor.BusinessLogic
{
    public partial class SetCompanyInfo : Net.HtmlUI.ChromiumCore.JSObject
    {
        #region 初始化窗体

        /// <summary>
        /// Page handler that asks the background worker to run "UpdateSetCompanyInfo". It sends a
        /// single empty string as the parameter, so the call carries no page data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitFrm(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // No work is queued when the site is past due or when isAdmin holds exactly "9538";
            // the page gets no reply in those cases.
            if (PublicClass.isSitePastDue || PublicClass.isAdmin == "9538")
            {
                return;
            }
            string jsonFrm = "";
            ModThreadBack mb = new ModThreadBack();
            mb.Parameters.Add(jsonFrm);
            mb.MethodName = "UpdateSetCompanyInfo";
            MainForm.SuperThreadInstance.ExecMethod(mb);
        }

        /// <summary>
        /// Builds the JSON the form is filled from. Any exception is logged under the "company_add"
        /// title and turns into an empty string rather than reaching the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitFrmServer()
        {
            try
            {
                // These 26 names are the only fields passed on to the page; fields of the stored
                // record that are not listed here are dropped by ExecPropertyForJsonStr.
                string[] propertys = new string[] { "company_en_name", "company_phone"
                    ,"company_tel_fax","company_domain"
                    ,"company_logo","company_firm_name","company_firm_code"
                    ,"company_business_license","company_lxr","company_lxtel"
                    ,"company_zl","company_home_page","network_mode"
                    ,"service_qq","service_email","service_wechat"
                    ,"service_go_to_shed","service_accept_order","service_return_order"
                    ,"service_replace_product","my_order","company_web_header"
                    ,"company_web_health","eb_quss","web_site_banner_left"
                    ,"web_site_banner_right"};
                // The whole enterprise record is read as one JSON string and then filtered, so a
                // field added to the database shows up on the page only after its name is added to
                // the array above.
                string enterPriceInfo = sqliteDBHelper.GetEnterPriceInfo();
                string _str = LRWarpFun.ExecPropertyForJsonStr(enterPriceInfo, propertys);
                return _str;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(PublicClass.GetTitle("company_add"), ex);
                return "";
            }
        }

        /// <summary>
        /// Same request as InitFrm, but without the past-due and isAdmin checks, so it always
        /// queues "UpdateSetCompanyInfo".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitFrmYM(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string jsonFrm = "";
            ModThreadBack mb = new ModThreadBack();
            mb.Parameters.Add(jsonFrm);
            mb.MethodName = "UpdateSetCompanyInfo";
            MainForm.SuperThreadInstance.ExecMethod(mb);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InitFrmServerYM()
        {
            try
            {

                // The first 26 names match InitFrmServer; the nine that follow, from
                // company_leader to company_info_old, give 35 fields in all.
                string[] propertys = new string[] { "company_en_name", "company_phone"
                    ,"company_tel_fax","company_domain"
                    ,"company_logo","company_firm_name","company_firm_code"
                    ,"company_business_license","company_lxr","company_lxtel"
                    ,"company_zl","company_home_page","network_mode"
                    ,"service_qq","service_email","service_wechat"
                    ,"service_go_to_shed","service_accept_order","service_return_order"
                    ,"service_replace_product","my_order","company_web_header"
                    ,"company_web_health","eb_quss","web_site_banner_left"
                    ,"web_site_banner_right","company_leader","company_danger_process"
                        ,"company_danger_category","company_report_controller","third_serve_part"
                        ,"allow_company_name","company_operating_status","company_found_date"
                        ,"company_info_old"};
                string enterPriceInfo = sqliteDBHelper.GetEnterPriceInfo();
                string _str = LRWarpFun.ExecPropertyForJsonStr(enterPriceInfo, propertys);
                return _str;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(PublicClass.GetTitle("company_add"), ex);
                return "";
            }
        }
        #endregion

        #region 公司详细信息修改
        /// <summary>
        /// Returns true and the public URL of the uploaded file when the site answers with
        /// parseable JSON; on a null parse or any exception it returns false with an empty
        /// serverPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool UploadImg(object imgUrl, object fileex, out string serverPath)
        {
            try
            {
                string tempStr = string.Empty;
                // Trailing slashes are trimmed from the base URL so that a base such as "site/"
                // becomes "site" before the fixed path is added, which avoids a double slash.
                string url = PublicClass.LRWebUrl.TrimEnd(new char[] { '/' }) + "/uploadimg/companylogo.html";
                // imgUrl is passed on as the fileStr object as is, and fileex is cast to string,
                // so a non-string fileex throws and ends in the catch block.
                UploadImgRequestModel uploadImgRequestModel = new UploadImgRequestModel
                {
                    er = PublicClass.EnterPriseCode,
                    fileex = (string)fileex,
                    fileStr = imgUrl
                };
                string paraStr = JsonConvert.SerializeObject(uploadImgRequestModel);
                string resultStr = HttpHelpers.PostUrlToUploadImg(url, paraStr);
                IxreDor.Model.Jsons.UploadImage.UploadImgResult uploadImgResult = JsonConvert.DeserializeObject<IxreDor.Model.Jsons.UploadImage.UploadImgResult>(resultStr);
                // The half-second pause runs on every parsed reply, before the null check, so it
                // delays both the success and the failure paths.
                System.Threading.Thread.Sleep(500);
                if (uploadImgResult != null)
                {
                    // Only the size, type and dimensions reported by the site are logged; the
                    // filename goes into serverPath below.
                    LogHelper.AccessLog("SetCompanyInfo.UploadImg.postMsg：", uploadImgResult.filesize + "," + uploadImgResult.filetype + "," + uploadImgResult.filewidth + "," + uploadImgResult.fileheight);
                    serverPath = PublicClass.LRWebUrl.TrimEnd(new char[] { '/' }) + "/uploadfile/tempimg/" + uploadImgResult.filename;
                    return true;
                }
                else
                {
                    serverPath = "";
                    return false;
                }
            }
            catch (Exception ex)
            {
                serverPath = "";
                LogHelper.ErrorLog("SetCompanyInfo.UploadImg", ex);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Shows a file picker and previews the chosen file in the page element imgShowSet; it does
        /// not upload anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChooseImgFile(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                // Cancelling the dialog yields an empty path, which takes the "no file chosen"
                // branch below.
                string filepath = ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK ? ofd.FileName : "";
                if (!string.IsNullOrEmpty(filepath))
                {

                    FileInfo fi = new FileInfo(filepath);
                    // Files up to and including 30721111 bytes are read; anything larger only
                    // shows a warning and is not read.
                    if (fi.Length <= 30721111)
                    {
                        string base64 = FileToBase64(filepath);
                        if (!string.IsNullOrEmpty(base64))
                        {
                            // The data URL is always labelled image/jpeg, whatever the chosen
                            // file's actual type is.
                            this.pForm.ExecuteScriptAsync("$('#imgShowSet').attr('src','data:image/jpeg;base64," + base64.ToString() + "')");
                        }
                    }
                    else
                    {
                        this.pForm.ExecuteScriptAsync("tempAlertMsg('图片不得大于30MB','warning')");
                    }
                }
                else
                {
                    this.pForm.ExecuteScriptAsync("tempAlertMsg('未选择任何文件','warning')");
                }
                ofd.Dispose();
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("SetCompanyInfo.UploadImg", ex);
            }
        }
        /// <summary>
        /// 文件转base64
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FileToBase64(string filepath)
        {
            // Returns an empty string on any read error or for a zero-length file, which
            // ChooseImgFile treats as nothing to show.
            string retStr = "";
            FileStream fs = null;
            try
            {
                FileInfo fi = new FileInfo(filepath);
                fs = new FileStream(filepath, FileMode.Open);
                byte[] fileBuffer = new byte[fi.Length];
                // A single Read call fills the buffer sized from FileInfo.Length; fileLength is
                // only tested for being above zero.
                int fileLength = fs.Read(fileBuffer, 0, fileBuffer.Length);
                fs.Close();
                if (fileLength > 0)
                    retStr = Convert.ToBase64String(fileBuffer);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("SetCompanyInfo.FileToBase64", ex);
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
            return retStr;
        }


        /// <summary>
        /// 图片转base64
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ImgToBase64String(string filePath)
        {
            // Decodes the file as an image and re-encodes it as JPEG, so the base64 is of the
            // re-encoded bytes, not the file's own bytes.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(filePath);
            try
            {
                //图片转字符串
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] arr = new byte[ms.Length];
                // The stream is rewound after Save, because Save leaves the position at the end
                // and a Read from there would return no bytes.
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                string strBaseImg = Convert.ToBase64String(arr);

                return strBaseImg;
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
            }


        }
        #endregion

        #region 更新公司详细信息
        /// <summary>
        /// Both branches queue "AlertSetCompanyInfoSuccess" with JSType "Frm"; they differ only in
        /// the parameter that is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCompanyDetailInfoYM(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // For a past-due site the page data is ignored and an empty string is sent instead, so
            // nothing from the form is passed on.
            if (PublicClass.isSitePastDue)
            {
                string jsonFrm = "";
                ModThreadBack mb = new ModThreadBack();
                mb.Parameters.Add(jsonFrm);
                mb.MethodName = "AlertSetCompanyInfoSuccess";
                mb.JSType = "Frm";
                MainForm.SuperThreadInstance.ExecMethod(mb);
            }
            else
            {
                // The first script argument is taken as the form JSON; a call without arguments
                // makes this index throw, and no exception is caught here.
                string updateJsonFrm = ((object[])e.Arguments)[0].ToString();
                ModThreadBack mb = new ModThreadBack();
                mb.Parameters.Add(updateJsonFrm);
                mb.MethodName = "AlertSetCompanyInfoSuccess";
                mb.JSType = "Frm";
                MainForm.SuperThreadInstance.ExecMethod(mb);
            }
        }
        #endregion
    }
}

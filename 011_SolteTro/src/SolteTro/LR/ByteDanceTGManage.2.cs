using System;
using System.Text;
using System.Web;
using SolteTro.sb;

namespace SolteTro.LR
{
    //抖音的开发者平台管理


    public partial class ByteDanceTGManage
    {
        private static string RequestSecret;

        private static string ExecuteProxyRequest(object param1, object param2, object param3, object param4, object param5, object param6, object param7, object param8, object param9, object param10, object content)
        {
            return SendSignedRequest(
                "http://proxy.example/api/request?key={0}&t={1}&sign={2}",
                "该平台请求数据被拦截了，请联系开发人员想办法解决.",
                param1, param2, param3, param4, param5, param6, param7, param8, param9, param10, content);
        }

        private static string ExecuteProxyRequestFallback(object param1, object param2, object param3, object param4, object param5, object param6, object param7, object param8, object param9, object param10, object content)
        {
            return SendSignedRequest(
                "http://proxy-backup.example/api/request?key={0}&t={1}&sign={2}",
                "备用通道请求数据被拦截了，请联系开发人员想办法解决.",
                param1, param2, param3, param4, param5, param6, param7, param8, param9, param10, content);
        }

        /// <summary>
        /// Every outcome is a string prefixed "OK:" or "ERROR:", so callers test the prefix rather
        /// than catch exceptions.
        /// </summary>
        private static string SendSignedRequest(string urlFormat, string errorMessage, object param1, object param2, object param3, object param4, object param5, object param6, object param7, object param8, object param9, object param10, object content)
        {
            try
            {
                // A content value that is not a string fails this cast, and the catch below turns
                // that into "ERROR:请求异常".
                string body = HttpUtility.UrlDecode((string)content);

                // Only the first five parameters and the body are required; the rest may be null
                // or empty and go out as empty headers.
                if (string.IsNullOrEmpty(Convert.ToString(param1))
                    || string.IsNullOrEmpty(Convert.ToString(param2))
                    || string.IsNullOrEmpty(Convert.ToString(param3))
                    || string.IsNullOrEmpty(Convert.ToString(param4))
                    || string.IsNullOrEmpty(Convert.ToString(param5))
                    || string.IsNullOrEmpty(body))
                {
                    return "ERROR:参数不完整";
                }

                // Trimming happens after the emptiness check, so a body of only spaces passes the
                // check and is sent as an empty string.
                body = body.Trim();
                bool retried = false;

                // A timeout triggers one more attempt with a fresh timestamp and signature. Any
                // other response returns at once, so there are at most two requests.
                while (true)
                {
                    // A new handler is built on each pass so headers from the first attempt are
                    // not carried into the retry.
                    Zoos_Http.HttpHandler HttpHandlerClass = new Zoos_Http.HttpHandler(); //创建类的构造函数
                    HttpHandlerClass.AutoRedirect = true;
                    HttpHandlerClass.SetTimeOut(2);
                    HttpHandlerClass.IsUseGlobalProxy = PublicData.IsUseGlobalProxyValue;

                    string userId = Convert.ToString(PublicData.CurrentUser.UserId);
                    string userName = Convert.ToString(PublicData.CurrentUser.UserName);

                    HttpHandlerClass.AddHeaders("Cookie", "");
                    HttpHandlerClass.AddHeaders("userId", userId);
                    HttpHandlerClass.AddHeaders("param1", Convert.ToString(param1));
                    HttpHandlerClass.AddHeaders("param2", Convert.ToString(param2));
                    HttpHandlerClass.AddHeaders("param3", Convert.ToString(param3));
                    HttpHandlerClass.AddHeaders("param4", Convert.ToString(param4));
                    HttpHandlerClass.AddHeaders("param5", Convert.ToString(param5));
                    HttpHandlerClass.AddHeaders("param6", Convert.ToString(param6));
                    HttpHandlerClass.AddHeaders("param7", Convert.ToString(param7));
                    HttpHandlerClass.AddHeaders("userName", userName);
                    HttpHandlerClass.AddHeaders("param9", Convert.ToString(param9));
                    HttpHandlerClass.AddHeaders("param8", Convert.ToString(param8));
                    HttpHandlerClass.AddHeaders("param10", Convert.ToString(param10));
                    HttpHandlerClass.AddHeaders("machineCode", PublicData.MachineCode.ToUpper());
                    HttpHandlerClass.AddHeaders("content", body);

                    DateTime date = DateTime.Now;
                    // Ticks count 100-nanosecond units of local time, so the receiving side must
                    // read t on the same scale.
                    long time = date.Ticks;
                    char separator = '\u0015';

                    // The order here must stay the same as the header order above, including
                    // userName before param9 and param8. The signature hashes time + 10 while the
                    // URL sends the bare time, so the verifier has to add the same 10.
                    object[] signParts = new object[]
                    {
                        time + 10L, userId, param1, param2, param3, param4, param5, param6, param7,
                        userName, param9, param8, param10, PublicData.MachineCode.ToUpper(), body
                    };
                    StringBuilder signSource = new StringBuilder();
                    foreach (object part in signParts)
                    {
                        // The separator also follows the last part, so the hashed text ends with
                        // it.
                        signSource.Append(part).Append(separator);
                    }
                    string sign = CommonLRClass.GetHash(signSource.ToString()).ToUpper();

                    string Url = string.Format(urlFormat, RequestSecret, time, sign);
                    string Headers = (string)(SolteTro.LR.CommonLRClass.HttpGet(HttpHandlerClass, Url));

                    // Only a timeout is treated as a failure here. Any other reply, error pages
                    // included, is returned as "OK:" with its text.
                    if (!HttpHandlerClass.IsTimeOut)
                    {
                        return string.Concat("OK:", Headers.Trim());
                    }
                    if (retried)
                    {
                        return "ERROR:请求超时";
                    }
                    retried = true;
                }
            }
            catch (Exception er)
            {
                SolteTro.LR.CommonLRClass.WriteLog(string.Concat(errorMessage, er.Message));
                return "ERROR:请求异常";
            }
        }
    }
}

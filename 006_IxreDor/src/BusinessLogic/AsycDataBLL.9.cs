/*
 * Pulls one month of message data from the QuickApp server page by page and stores it through
 * SaveMsgData. It starts from a given tick, or from the largest tick GetMaxTick finds in the local
 * data path. Each page is posted to the server's "/h5" endpoint and saved, and progress is pushed
 * to the Chromium page of the static pForm. GetMsgData then calls itself with the last saved
 * item's tick until the server signals completion. A page that saves nothing sets the shared
 * asycState to false and stops the chain.
 */
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;
using System.Threading.Tasks;
using IxreDor.Model;

using System.Web;
using System.Dynamic;
using System.Windows.Forms;

namespace IxreDor.BusinessLogic
{
  internal partial class AsycDataBLL : JSObject
  {
    private async Task<bool> GetMsgData(DateTime time, string tempticknew, float countmsg, int countmsgnum)
    {
      string tordeLioDataPath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "Wm4pQz7LtB", "Hd2xNv9KcR");
      string ticknew = tempticknew;
      // An empty tick means no resume point was supplied, so the starting point is read from the
      // local data for that month.
      if (ticknew.Length == 0)
        ticknew = await this.GetMaxTick(time, "6hBiMTGP60", tordeLioDataPath);
      try
      {
        string str1 = "";
        string url = "";
        string textJson = "";
        if (ticknew.Length > 0)
        {
          // The tick string is read as DateTime ticks.
          DateTime date = new DateTime(long.Parse(ticknew));
          // True only on a month's last day, because adding one day changes the month (31 January
          // becomes 1 February). In that case a request ending in 1 is sent, and the smallest
          // local tick among the returned newticks becomes the new starting point.
          if (date.Month != date.AddDays(1.0).Month)
          {
            l<string, string, string, string, string, int> anon1 = new l<string, string, string, string, string, int>(PublicData.Instance.InitData.WebSiteID, time.Year.ToString(), time.Month.ToString(), ticknew == "" ? "1401527553803" : ticknew, "RY8gZkW5X9", 1);
            str1 = JsonConvert.SerializeObject(anon1);
            url = PublicData.Instance.InitData.QuickApp_Server_URL + "/h5";
            textJson = HttpUtil.SendHttpPost(url, str1);
            AsycMsgDataResult monthResult = JsonConvert.DeserializeObject<AsycMsgDataResult>(textJson);
            if (!monthResult.Success && monthResult.Error == "Pe6sYj3FgU")
              return true;
            if (monthResult.newticks.Length > 0)
            {
              string minTick = await this.GetMinTick("6hBiMTGP60", tordeLioDataPath, monthResult.newticks, time);
              if (minTick.Length > 0)
                ticknew = minTick;
              else
                ticknew = "1401527553803";
            }
          }
        }

        // The page request ends in 0. An empty tick falls back to the fixed default tick.
        l<string, string, string, string, string, int> anon2 = new l<string, string, string, string, string, int>(PublicData.Instance.InitData.WebSiteID, time.Year.ToString(), time.Month.ToString(), ticknew == "" ? "1401527553803" : ticknew, "RY8gZkW5X9", 0);
        str1 = JsonConvert.SerializeObject(anon2);
        url = PublicData.Instance.InitData.QuickApp_Server_URL + "/h5";
        textJson = HttpUtil.SendHttpPost(url, str1);
        // Blocks the calling thread for 500 ms after each page request.
        Thread.Sleep(500);
        AsycMsgDataResult asycMsgDataResult = JsonConvert.DeserializeObject<AsycMsgDataResult>(textJson);
        // A page ends the sync either when it succeeds with no error and no items, or when it
        // fails with the one error code also checked above.
        bool finished = asycMsgDataResult.Success
          ? asycMsgDataResult.Error == "" && asycMsgDataResult.List.Count == 0
          : asycMsgDataResult.Error == "Pe6sYj3FgU";
        if (finished)
          return true;

        int msgSaveCount = await this.SaveMsgData(asycMsgDataResult.List);
        if (msgSaveCount == 0)
        {
          asycState = false;
          return false;
        }

        // The guard prevents division by zero. For example, a countmsg of 400 gives 200/400 = 0.5,
        // which becomes 5000 after scaling by 10000.
        if (Math.Abs(countmsg) > float.Epsilon && countmsgnum != 0)
        {
          float num1 = 200f;
          float num2 = countmsg;
          float num3 = num1 / num2;
          int num4 = Convert.ToInt32(num3 * 10000f);
          object pForm = AsycDataBLL.pForm;
          string[] strArray = new string[7];
          strArray[0] = "jYFgXTcIY2";
          strArray[1] = num4.ToString();
          strArray[2] = "jCZivN94I7";
          string[] strArray2 = strArray;
          int index1 = 3;
          int num5 = 3;
          string str2 = num5.ToString();
          strArray2[index1] = str2;
          strArray[4] = "jCZivN94I7";
          strArray[5] = countmsgnum.ToString();
          strArray[6] = "jSEaUojHSf";
          ((HtmlUIForm)pForm).Chromium.ExecuteJavascript(string.Concat(strArray));
        }

        // Each page adds one level of recursion. The list is non-empty here because an empty
        // successful page already returned.
        return await this.GetMsgData(time, asycMsgDataResult.List[asycMsgDataResult.List.Count - 1].tick, countmsg, countmsgnum);
      }
      catch (Exception e)
      {
        // Any exception is logged and reported as false, and asycState is left unchanged.
        ErrorLog.AddDebug("IaBSgGaPDI", e);
        return false;
      }
    }
  }
}

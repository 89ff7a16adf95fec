/*
 * Shared static helpers that pick a window title from the current app type, turn pipe-delimited
 * strings into display text, map pipe-separated category indices to names using the loaded history
 * data, strip visit markers from text, and copy lists through a JSON round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using NPOI.SS.Formula.Functions;

namespace HistoryRecord.Common
{
  public static partial class PublicClass
  {
    /// <summary>
    /// The title depends only on PublicData.Instance.AppType; any type not listed falls to the
    /// default branch.
    /// </summary>
    public static string GetExeTitle()
    {
      string title;
      var appType = PublicData.Instance.AppType;
      switch (appType)
      {
        case OtherAppType.HistoryRecord:
          title = "";
          break;
        case OtherAppType.LeaveMsg:
          title = "";
          break;
        case OtherAppType.XstRevisit:
          title = "";
          break;
        case OtherAppType.BaiDuNMAM:
          title = "";
          break;
        case OtherAppType.TouTiaoTT:
          title = "";
          break;
        case OtherAppType.SouGouTT:
          title = "";
          break;
        case OtherAppType.ALiOcpcTT:
          title = "";
          break;
        case OtherAppType.TencentTT:
          title = "";
          break;
        case OtherAppType.OcpcTG360:
          title = "";
          break;
        default:
          title = "";
          break;
      }
      return title;
    }

    /// <summary>
    /// 替换 "|" 为 ", "
    /// </summary>
    /// <param name="str"> </param>
    /// <returns> </returns>
    public static string ReplaceStopChar(string str)
    {
      // A null input is treated as empty, so the result is never null.
      var text = str ?? string.Empty;
      if (text.IndexOf("|") > -1)
        text = text.Replace("|", ", ");
      return text;
    }

    /// <summary>
    /// 获取分组名称
    /// </summary>
    /// <param name="index">6|15|26</param>
    /// <returns></returns>
    public static string GetCategoryNameByIndex(string index)
    {
      StringBuilder sb = new StringBuilder();
      if (string.IsNullOrWhiteSpace(index)) return "";
      try
      {
        // Empty segments are dropped, so "6||15|" yields ["6","15"].
        var indexs = index.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < indexs.Count(); i++)
        {
          // The whole category list is scanned for each index, so names follow input order,
          // repeated indices repeat names, and unknown indices add nothing; each name gets a
          // trailing "|", e.g. "A|B|".
          foreach (var categorys in PublicData.Instance.HistoryInitData.chatCategoryList)
          {
            if (categorys.index == indexs[i].Int32())
            {
              sb.Append(categorys.Name + "|");
            }
          }
        }
      }
      catch (Exception ex)
      {
        // On any exception, the names appended so far are still returned.
        Logger.debug("获取分组名称异常：", ex);
      }
      return sb.ToString();
    }

    /// <summary>
    /// 移除文本中的访客编号标记
    /// </summary>
    /// <param name="text"> </param>
    /// <returns></returns>
    public static string HideTextNum(string text)
    {
      // Each matched tag value is removed from the whole text, while NextMatch keeps walking the
      // matches found in the original string.
      var match = Regex.Match(text, @"<visit num=([^>]+)>");
      while (match.Success)
      {
        text = text.Replace(match.Value, "");
        match = match.NextMatch();
      }
      return text;
    }

    public static List<T> Clone<T>(List<T> RealObject)
    {
      // Json.NET serializes the list and reads it back, giving a new list with new element objects
      // built only from serialized members.
      var json = JsonConvert.SerializeObject(RealObject);
      return JsonConvert.DeserializeObject<List<T>>(json);
    }

  }
}

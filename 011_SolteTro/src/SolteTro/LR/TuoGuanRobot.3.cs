/*
 * Picks the next scripted message for one visitor row and records how far the script has
 * progressed. ProcessDataRow parses a JSON script object and, depending on the row's boolean flag,
 * tries up to three step lists in turn, stopping at the first that yields a non-empty message.
 * Each attempt goes through SendStepAndUpdateCache, which resolves a HuaShu item, reads the last
 * sent step index for that step type and branch, and returns the next step's text. It then writes
 * the new index and two step properties back to the cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using CCWin.SkinControl;
using C1.Win.C1FlexGrid;

using SolteTro.LR;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
  public partial class TuoGuanRobot
  {
    /// <summary>
    /// Logs the state's string form after a prefix; empty state writes nothing and any exception is
    /// swallowed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RunStateMachine(object state)
    {
      try
      {
        string text = Convert.ToString(state);
        if (!string.IsNullOrEmpty(text))
        {
          WriteLog(GetString(806752) + text);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns an empty string when the row, cache key or script is empty, or when parsing fails;
    /// failures are logged with the row's label and cache key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ProcessDataRow(
      DataRow row,
      ModVisitorRobotHuaShuItem item,
      string scriptJson,
      CommonEnum.EnumTGRobotHuaShuJuBenType scriptType)
    {
      string result = string.Empty;
      string label = string.Empty;
      string cacheKey = string.Empty;
      try
      {
        if (row == null)
          return result;

        label = Convert.ToString(row[GetString(16372)]);
        cacheKey = Convert.ToString(row[GetString(16096)]);
        if (string.IsNullOrEmpty(cacheKey))
          return result;
        if (string.IsNullOrEmpty(scriptJson))
          return result;

        JObject script = JObject.Parse(scriptJson);
        if (script == null || script.Count == 0)
          return result;

        // A DBNull value here throws and ends in the catch, so the result stays empty.
        bool phoneObtained = Convert.ToBoolean(row[GetString(18764)]);

        // When the flag is false, XinXiCaiJi is tried first and GetPhone only if it yielded
        // nothing. When the flag is true, only PhoneObtained is tried.
        if (!phoneObtained && script[GetString(870860)] != null)
        {
          result = SendStepAndUpdateCache(row, item, CommonEnum.EnumSendTGRobotStepType.XinXiCaiJi,
            Convert.ToString(script[GetString(870860)]), scriptType);
        }

        if (string.IsNullOrEmpty(result) && !phoneObtained && script[GetString(870878)] != null)
        {
          result = SendStepAndUpdateCache(row, item, CommonEnum.EnumSendTGRobotStepType.GetPhone,
            Convert.ToString(script[GetString(870878)]), scriptType);
        }

        if (string.IsNullOrEmpty(result) && phoneObtained && script[GetString(870898)] != null)
        {
          result = SendStepAndUpdateCache(row, item, CommonEnum.EnumSendTGRobotStepType.PhoneObtained,
            Convert.ToString(script[GetString(870898)]), scriptType);
        }
      }
      catch (Exception ex)
      {
        WriteLog(string.Format(GetString(871578), ex.ToString(), label, cacheKey));
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string SendStepAndUpdateCache(
      DataRow row,
      ModVisitorRobotHuaShuItem item,
      CommonEnum.EnumSendTGRobotStepType stepType,
      string stepsJson,
      CommonEnum.EnumTGRobotHuaShuJuBenType scriptType)
    {
      string message = string.Empty;
      string label = string.Empty;
      string cacheKey = string.Empty;
      string branch = string.Empty;
      try
      {
        if (row == null)
          return message;

        label = Convert.ToString(row[GetString(16372)]);
        cacheKey = Convert.ToString(row[GetString(16096)]);
        if (string.IsNullOrEmpty(cacheKey))
          return message;
        if (string.IsNullOrEmpty(stepsJson))
          return message;

        JArray steps = JArray.Parse(stepsJson);
        if (steps == null || steps.Count == 0)
          return message;

        // A missing item, or one without an id, is reloaded by cache key before giving up.
        if (item == null || string.IsNullOrEmpty(GetHuaShuId(item)))
          item = LoadHuaShuItem(cacheKey);
        if (item == null || string.IsNullOrEmpty(GetHuaShuId(item)))
          return message;

        // Only FenZhiHuaShu uses a branch, so every other type keeps its progress under the empty
        // branch.
        if (scriptType == CommonEnum.EnumTGRobotHuaShuJuBenType.FenZhiHuaShu)
          branch = (string)GetHuaShuBranch(item);
        else if (scriptType == CommonEnum.EnumTGRobotHuaShuJuBenType.DefaultHuaShu)
          branch = string.Empty;
        else
          branch = string.Empty;

        int sentIndex = GetSentStepIndex(cacheKey, stepType, branch);
        // 999 marks a list as fully sent; an empty message then lets ProcessDataRow fall through
        // to the next list.
        if (sentIndex != 999)
        {
          foreach (JToken step in steps)
          {
            // A step that fails to convert is skipped and the loop moves on to the next one.
            try
            {
              // Steps are matched by their own index field, not their array position. Example:
              // stored index 1 with three steps indexed 0, 1 and 2 returns step 2 and stores 999,
              // since 2 equals Count - 1.
              int index = Convert.ToInt32(step[GetString(871716)]);
              if (index <= sentIndex)
                continue;

              message = Convert.ToString(step[GetString(769068)]);
              SetSentStepIndex(cacheKey, stepType, branch, index == steps.Count - 1 ? 999 : index);

              Dictionary<string, object> properties = new Dictionary<string, object>();
              properties.Add(GetString(871744), Convert.ToBoolean(step[GetString(871780)]));
              // The second property is the current time plus the step's offset in seconds.
              properties.Add(GetString(208340), DateTime.Now.AddSeconds(Convert.ToInt32(step[GetString(871804)])));
              TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(cacheKey, properties);
              return message;
            }
            catch
            {
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The branch is logged as well, since progress is tracked per branch.
        WriteLog(string.Format(GetString(871838), new object[] { ex.ToString(), label, cacheKey, branch }));
      }
      return message;
    }
  }
}

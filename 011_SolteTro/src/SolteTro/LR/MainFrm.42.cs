/*
 * Turns a visitor DataRow into a pending HttpRequestPM and appends it to the form's shared
 * TaskList, unless an equal request is already there. BuildLiveRequest and SendAutoAnswerMessage
 * check the row in the same way. The row must pass IsByteDanceTgVisitorRow, a row field must equal
 * the default settings login name, currentCount must exceed a count stored on the row, and a row
 * timestamp must pass IsDateAfterOrEqual against PublicData.OnlineTime. SendAutoAnswerMessage then
 * hands off to QueueMessageRequest, which builds its JObject from row fields, the deserialized TG
 * info and cached settings. Exceptions are caught in every method: two log the message and the
 * auto answer method discards it.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
  public partial class MainFrm : Form
  {
    /// <summary>
    /// Queues a request under the command string from LookupById(1080150) with a fixed value 1
    /// under the key from 278996. Unlike QueueMessageRequest, it adds no content field. Each failed
    /// check returns silently.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BuildLiveRequest(DataRow row, int currentCount)
    {
      try
      {
        if (!IsByteDanceTgVisitorRow(row))
        {
          return;
        }
        if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(row, LookupById(16166)))))
        {
          return;
        }
        // A currentCount of -1 or below stops here, before the row's stored count is read.
        if (currentCount <= -1)
        {
          return;
        }
        DateTime time = ToDateTime(GetRowValue(row, LookupById(16334)));
        // Only a count strictly greater than the stored value goes on. For example, stored 3 with
        // currentCount 3 returns, while 4 continues.
        if (currentCount <= ConvertToInt(GetRowValue(row, LookupById(17312))))
        {
          return;
        }
        if (!IsDateAfterOrEqual(time, PublicData.OnlineTime))
        {
          return;
        }
        // The TG info is kept in the row as JSON text, and null or empty text returns without
        // deserializing.
        string tgJson = (string) CheckStringValue(GetRowValue(row, LookupById(17684)));
        if (IsNullOrEmptyString(tgJson))
        {
          return;
        }
        ModByteDanceTGInfo tgInfo = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(tgJson);
        // JsonConvert returns null for the JSON literal null, so both a null result and an empty
        // cid stop the request.
        if (tgInfo == null || IsNullOrEmptyString(GetByteDanceCid(tgInfo)))
        {
          return;
        }
        string str = (string) GetVisitorRecvCsId(tgInfo);
        string str2 = (string) GetVisitorRecvCsNickName(tgInfo);
        string str3 = (string) GetVisitorRecvCsAvatarUrl(tgInfo);
        // When the info marks the receiver as not real or has no receiver id, the identity comes
        // from local settings. The id is the default login name, and the nickname is cached
        // parameter 10015, falling back to the login name. The avatar is cached parameter 10014,
        // falling back to 10013.
        if (!tgInfo.CurrentVisitorRecvIsReal || IsNullOrEmptyString(str))
        {
          str = (string) GetLoginName(GetSettingsDefault());
          str2 = (string) GetCachedParameter(PublicData.LRSettings_cache, 10015);
          str3 = (string) GetCachedParameter(PublicData.LRSettings_cache, 10014);
          if (IsNullOrEmptyString(str3))
          {
            str3 = (string) GetCachedParameter(PublicData.LRSettings_cache, 10013);
          }
          if (IsNullOrEmptyString(str2))
          {
            str2 = (string) GetLoginName(GetSettingsDefault());
          }
        }
        // Each value is passed through ParseJsonToken before SetJsonTokenByKey stores it, and the
        // keys are whatever strings LookupById returns for these ids.
        JObject data = new JObject();
        SetJsonTokenByKey(data, LookupById(768700), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16372)))));
        SetJsonTokenByKey(data, LookupById(768728), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16096)))));
        SetJsonTokenByKey(data, LookupById(768756), ParseJsonToken(GetByteDanceCid(tgInfo)));
        SetJsonTokenByKey(data, LookupById(768796), ParseJsonToken(GetByteDanceSid(tgInfo)));
        SetJsonTokenByKey(data, LookupById(768836), ParseJsonToken(str));
        SetJsonTokenByKey(data, LookupById(768860), ParseJsonToken(str2));
        SetJsonTokenByKey(data, LookupById(768896), ParseJsonToken(str3));
        SetJsonTokenByKey(data, LookupById(768934), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(20290)))));
        SetJsonTokenByKey(data, LookupById(768956), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16556)))));
        SetJsonTokenByKey(data, LookupById(278996), WrapAsJToken(1));
        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string) LookupById(1080150);
        request.sid = (string) CheckStringValue(GetRowValue(row, LookupById(16096)));
        request.otherdata = data;
        // The duplicate test uses ArrayListContains, so it follows whatever equality HttpRequestPM
        // defines. An equal request already queued leaves TaskList unchanged.
        if (ArrayListContains(this.TaskList, request))
        {
          return;
        }
        AddToArrayList(this.TaskList, request);
      }
      catch (Exception exception)
      {
        // Failures from lookups, conversions or deserialization end here, and only the exception
        // message is logged.
        LogDebug(ConcatStrings(LookupById(1105396), GetExceptionMessage(exception)));
      }
    }

    /// <summary>
    /// Has the same row and TG info checks as BuildLiveRequest but not its login name, count and
    /// time checks, and it also requires non-empty content. The content is stored under the key
    /// from 769068.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void QueueMessageRequest(DataRow row, string content, ByteDanceCommonEnum.EnumByteDanceMsgKind msgKind)
    {
      try
      {
        if (!IsByteDanceTgVisitorRow(row) || IsNullOrEmptyString(content))
        {
          return;
        }
        string tgJson = (string) CheckStringValue(GetRowValue(row, LookupById(17684)));
        if (IsNullOrEmptyString(tgJson))
        {
          return;
        }
        ModByteDanceTGInfo tgInfo = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(tgJson);
        if (tgInfo == null || IsNullOrEmptyString(GetByteDanceCid(tgInfo)))
        {
          return;
        }
        string str = (string) GetVisitorRecvCsId(tgInfo);
        string str2 = (string) GetVisitorRecvCsNickName(tgInfo);
        string str3 = (string) GetVisitorRecvCsAvatarUrl(tgInfo);
        if (!tgInfo.CurrentVisitorRecvIsReal || IsNullOrEmptyString(str))
        {
          str = (string) GetLoginName(GetSettingsDefault());
          str2 = (string) GetCachedParameter(PublicData.LRSettings_cache, 10015);
          str3 = (string) GetCachedParameter(PublicData.LRSettings_cache, 10014);
          if (IsNullOrEmptyString(str3))
          {
            str3 = (string) GetCachedParameter(PublicData.LRSettings_cache, 10013);
          }
          if (IsNullOrEmptyString(str2))
          {
            str2 = (string) GetLoginName(GetSettingsDefault());
          }
        }
        // The kind sent is msgKind's integer value, unless the row field at 20290 reads as an
        // integer above 9, which forces 8. For example, 10 gives 8, while 9 keeps msgKind.
        int num = (int) msgKind;
        if (CheckInt(GetRowValue(row, LookupById(20290))) > 9)
        {
          num = 8;
        }
        JObject data = new JObject();
        SetJsonTokenByKey(data, LookupById(768700), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16372)))));
        SetJsonTokenByKey(data, LookupById(768728), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16096)))));
        SetJsonTokenByKey(data, LookupById(768756), ParseJsonToken(GetByteDanceCid(tgInfo)));
        SetJsonTokenByKey(data, LookupById(768796), ParseJsonToken(GetByteDanceSid(tgInfo)));
        SetJsonTokenByKey(data, LookupById(768836), ParseJsonToken(str));
        SetJsonTokenByKey(data, LookupById(768860), ParseJsonToken(str2));
        SetJsonTokenByKey(data, LookupById(768896), ParseJsonToken(str3));
        SetJsonTokenByKey(data, LookupById(768934), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(20290)))));
        SetJsonTokenByKey(data, LookupById(768956), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16556)))));
        SetJsonTokenByKey(data, LookupById(278996), WrapAsJToken(num));
        SetJsonTokenByKey(data, LookupById(769068), ParseJsonToken(content));
        HttpRequestPM request = new HttpRequestPM();
        // Uses a different command id than BuildLiveRequest. The sid is the same row field (16096)
        // that is also written into the JSON body.
        request.cmd = (string) LookupById(1080204);
        request.sid = (string) CheckStringValue(GetRowValue(row, LookupById(16096)));
        request.otherdata = data;
        if (ArrayListContains(this.TaskList, request))
        {
          return;
        }
        AddToArrayList(this.TaskList, request);
      }
      catch (Exception exception)
      {
        LogDebug(ConcatStrings(LookupById(1105470), GetExceptionMessage(exception)));
      }
    }

    /// <summary>
    /// Applies BuildLiveRequest's login, count and time checks, then queues the content as
    /// SystemAutoAnswerMsg. The empty catch means a failure in this method leaves no log entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendAutoAnswerMessage(DataRow row, string content, int currentCount)
    {
      try
      {
        if (!IsByteDanceTgVisitorRow(row) || IsNullOrEmptyString(content))
        {
          return;
        }
        if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(row, LookupById(16166)))))
        {
          return;
        }
        if (currentCount <= -1)
        {
          return;
        }
        DateTime time = ToDateTime(GetRowValue(row, LookupById(16334)));
        // Both conditions are combined here: the count must exceed the stored value and the
        // timestamp check must pass.
        if (currentCount <= ConvertToInt(GetRowValue(row, LookupById(17312))) || !IsDateAfterOrEqual(time, PublicData.OnlineTime))
        {
          return;
        }
        // QueueMessageRequest checks the row and TG info again and logs its own exceptions.
        this.QueueMessageRequest(row, content, ByteDanceCommonEnum.EnumByteDanceMsgKind.SystemAutoAnswerMsg);
      }
      catch
      {
      }
    }
  }
}

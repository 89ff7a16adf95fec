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
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BuildLiveRequest(DataRow row, int currentCount)
    {
      try
      {
        if (!this.IsByteDanceTgVisitorRow(row))
        {
          return;
        }
        if (!this.StringEquals(this.GetLoginName(this.GetSettingsDefault()), this.CheckStringValue(this.GetRowValue(row, this.LookupById(16166)))))
        {
          return;
        }
        if (currentCount <= -1)
        {
          return;
        }
        DateTime time = this.ToDateTime(this.GetRowValue(row, this.LookupById(16334)));
        // Strictly greater is required: when currentCount equals the stored count, nothing new has
        // arrived and the request is skipped. With a stored count of 3, only a currentCount of 4
        // or more passes.
        if (currentCount <= this.ConvertToInt(this.GetRowValue(row, this.LookupById(17312))))
        {
          return;
        }
        // Rows dated before the agent came online are skipped, so sessions older than this login
        // are never answered.
        if (!this.IsDateAfterOrEqual(time, PublicData.OnlineTime))
        {
          return;
        }
        string tgJson = (string) this.CheckStringValue(this.GetRowValue(row, this.LookupById(17684)));
        if (this.IsNullOrEmptyString(tgJson))
        {
          return;
        }
        ModByteDanceTGInfo tgInfo = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(tgJson);
        if (tgInfo == null || this.IsNullOrEmptyString(this.GetByteDanceCid(tgInfo)))
        {
          return;
        }
        string str = (string) this.GetVisitorRecvCsId(tgInfo);
        string str2 = (string) this.GetVisitorRecvCsNickName(tgInfo);
        string str3 = (string) this.GetVisitorRecvCsAvatarUrl(tgInfo);
        // When the receiving agent is not marked real or has no id, the sender becomes the
        // signed-in login. The avatar falls back from cached setting 10014 to 10013, and the
        // nickname from 10015 to the login name, so neither is left empty when a fallback value
        // exists.
        if (!tgInfo.CurrentVisitorRecvIsReal || this.IsNullOrEmptyString(str))
        {
          str = (string) this.GetLoginName(this.GetSettingsDefault());
          str2 = (string) this.GetCachedParameter(PublicData.LRSettings_cache, 10015);
          str3 = (string) this.GetCachedParameter(PublicData.LRSettings_cache, 10014);
          if (this.IsNullOrEmptyString(str3))
          {
            str3 = (string) this.GetCachedParameter(PublicData.LRSettings_cache, 10013);
          }
          if (this.IsNullOrEmptyString(str2))
          {
            str2 = (string) this.GetLoginName(this.GetSettingsDefault());
          }
        }
        JObject data = new JObject();
        this.SetJsonTokenByKey(data, this.LookupById(768700), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(16372)))));
        this.SetJsonTokenByKey(data, this.LookupById(768728), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(16096)))));
        this.SetJsonTokenByKey(data, this.LookupById(768756), this.ParseJsonToken(this.GetByteDanceCid(tgInfo)));
        this.SetJsonTokenByKey(data, this.LookupById(768796), this.ParseJsonToken(this.GetByteDanceSid(tgInfo)));
        this.SetJsonTokenByKey(data, this.LookupById(768836), this.ParseJsonToken(str));
        this.SetJsonTokenByKey(data, this.LookupById(768860), this.ParseJsonToken(str2));
        this.SetJsonTokenByKey(data, this.LookupById(768896), this.ParseJsonToken(str3));
        this.SetJsonTokenByKey(data, this.LookupById(768934), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(20290)))));
        this.SetJsonTokenByKey(data, this.LookupById(768956), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(16556)))));
        // The plain reply request always carries a kind of 1, unlike QueueMessageRequest, which
        // takes the kind from its caller.
        this.SetJsonTokenByKey(data, this.LookupById(278996), this.WrapAsJToken(1));
        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string) this.LookupById(1080150);
        request.sid = (string) this.CheckStringValue(this.GetRowValue(row, this.LookupById(16096)));
        request.otherdata = data;
        // The request is added only if TaskList does not already contain an equal one, which keeps
        // a repeated call from queueing the same request twice.
        if (this.ArrayListContains(this.TaskList, request))
        {
          return;
        }
        this.AddToArrayList(this.TaskList, request);
      }
      catch (Exception exception)
      {
        this.LogDebug(this.ConcatStrings(this.LookupById(1105396), this.GetExceptionMessage(exception)));
      }
    }

    /// <summary>
    /// Builds the same payload as BuildLiveRequest plus the message content and kind, but skips the
    /// owner, count and time checks; callers that need those checks must apply them first, as
    /// SendAutoAnswerMessage does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void QueueMessageRequest(DataRow row, string content, ByteDanceCommonEnum.EnumByteDanceMsgKind msgKind)
    {
      try
      {
        // An empty content returns before any parsing, so no request is built for a blank message.
        if (!this.IsByteDanceTgVisitorRow(row) || this.IsNullOrEmptyString(content))
        {
          return;
        }
        string tgJson = (string) this.CheckStringValue(this.GetRowValue(row, this.LookupById(17684)));
        if (this.IsNullOrEmptyString(tgJson))
        {
          return;
        }
        ModByteDanceTGInfo tgInfo = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(tgJson);
        if (tgInfo == null || this.IsNullOrEmptyString(this.GetByteDanceCid(tgInfo)))
        {
          return;
        }
        string str = (string) this.GetVisitorRecvCsId(tgInfo);
        string str2 = (string) this.GetVisitorRecvCsNickName(tgInfo);
        string str3 = (string) this.GetVisitorRecvCsAvatarUrl(tgInfo);
        if (!tgInfo.CurrentVisitorRecvIsReal || this.IsNullOrEmptyString(str))
        {
          str = (string) this.GetLoginName(this.GetSettingsDefault());
          str2 = (string) this.GetCachedParameter(PublicData.LRSettings_cache, 10015);
          str3 = (string) this.GetCachedParameter(PublicData.LRSettings_cache, 10014);
          if (this.IsNullOrEmptyString(str3))
          {
            str3 = (string) this.GetCachedParameter(PublicData.LRSettings_cache, 10013);
          }
          if (this.IsNullOrEmptyString(str2))
          {
            str2 = (string) this.GetLoginName(this.GetSettingsDefault());
          }
        }
        int num = (int) msgKind;
        // When the row value read with id 20290 is above 9, the kind sent is 8 regardless of
        // msgKind; for example, a value of 10 sends 8 even for an auto-answer.
        if (this.CheckInt(this.GetRowValue(row, this.LookupById(20290))) > 9)
        {
          num = 8;
        }
        JObject data = new JObject();
        this.SetJsonTokenByKey(data, this.LookupById(768700), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(16372)))));
        this.SetJsonTokenByKey(data, this.LookupById(768728), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(16096)))));
        this.SetJsonTokenByKey(data, this.LookupById(768756), this.ParseJsonToken(this.GetByteDanceCid(tgInfo)));
        this.SetJsonTokenByKey(data, this.LookupById(768796), this.ParseJsonToken(this.GetByteDanceSid(tgInfo)));
        this.SetJsonTokenByKey(data, this.LookupById(768836), this.ParseJsonToken(str));
        this.SetJsonTokenByKey(data, this.LookupById(768860), this.ParseJsonToken(str2));
        this.SetJsonTokenByKey(data, this.LookupById(768896), this.ParseJsonToken(str3));
        this.SetJsonTokenByKey(data, this.LookupById(768934), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(20290)))));
        this.SetJsonTokenByKey(data, this.LookupById(768956), this.ParseJsonToken(this.CheckStringValue(this.GetRowValue(row, this.LookupById(16556)))));
        // num, not msgKind, is written here so that the override above takes effect.
        this.SetJsonTokenByKey(data, this.LookupById(278996), this.WrapAsJToken(num));
        this.SetJsonTokenByKey(data, this.LookupById(769068), this.ParseJsonToken(content));
        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string) this.LookupById(1080204);
        request.sid = (string) this.CheckStringValue(this.GetRowValue(row, this.LookupById(16096)));
        request.otherdata = data;
        if (this.ArrayListContains(this.TaskList, request))
        {
          return;
        }
        this.AddToArrayList(this.TaskList, request);
      }
      catch (Exception exception)
      {
        this.LogDebug(this.ConcatStrings(this.LookupById(1105470), this.GetExceptionMessage(exception)));
      }
    }

    /// <summary>
    /// Auto-answers follow the same owner, count and online-time gates as BuildLiveRequest before
    /// queueing with the SystemAutoAnswerMsg kind. Exceptions are swallowed without logging, so a
    /// failure here leaves no trace.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendAutoAnswerMessage(DataRow row, string content, int currentCount)
    {
      try
      {
        if (!this.IsByteDanceTgVisitorRow(row) || this.IsNullOrEmptyString(content))
        {
          return;
        }
        if (!this.StringEquals(this.GetLoginName(this.GetSettingsDefault()), this.CheckStringValue(this.GetRowValue(row, this.LookupById(16166)))))
        {
          return;
        }
        if (currentCount <= -1)
        {
          return;
        }
        DateTime time = this.ToDateTime(this.GetRowValue(row, this.LookupById(16334)));
        // Both checks are combined into one exit: a count that is not above the stored count, or a
        // row time before OnlineTime, sends nothing.
        if (currentCount <= this.ConvertToInt(this.GetRowValue(row, this.LookupById(17312))) || !this.IsDateAfterOrEqual(time, PublicData.OnlineTime))
        {
          return;
        }
        this.QueueMessageRequest(row, content, ByteDanceCommonEnum.EnumByteDanceMsgKind.SystemAutoAnswerMsg);
      }
      catch
      {
      }
    }
  }
}

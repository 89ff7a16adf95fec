/*
 * Decides, for one data row at a time, whether to send an automatic reply or to queue an outgoing
 * request onto the shared TaskList. Every method first checks the row with IsUctgVisitorRow and
 * returns quietly when a guard fails. The four queue methods build an HttpRequestPM with a
 * command, a sid taken from the row, and a JObject payload. That payload starts with the same four
 * row-derived fields and then adds method-specific ones. A request is appended only when
 * ArrayListContains does not already report it in TaskList, and any exception is logged rather
 * than rethrown.
 */
using System;

namespace SolteTro.LR
{
  public partial class MainFrm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Every guard must pass for the reply to go out. The row's field must match the login name
    /// from the default settings, count must be above the row's stored count, and the row's time
    /// must not be earlier than PublicData.OnlineTime.
    /// </summary>
    private void SendAutoAnswerReply(System.Data.DataRow row, string message, int count)
    {
      try
      {
        // A null or empty message sends nothing.
        if (!IsUctgVisitorRow(row) || IsNullOrEmptyText(message))
        {
          return;
        }

        if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(row, LookupById(16166)))))
        {
          return;
        }

        // A negative count always stops here, whatever value the row stores.
        if (count <= -1)
        {
          return;
        }

        // This is read before the count check, so a value that cannot be converted throws and is
        // swallowed by the empty catch.
        System.DateTime lastTime = ToDateTime(GetRowValue(row, LookupById(16334)));

        // The send continues only for a strictly larger count. For example, with a stored value of
        // 3, a count of 3 returns while a count of 4 continues.
        if (count <= ConvertToInt(GetRowValue(row, LookupById(17312))))
        {
          return;
        }

        // Rows whose time falls before PublicData.OnlineTime get no auto-answer.
        if (!IsDateAfterOrEqual(lastTime, PublicData.OnlineTime))
        {
          return;
        }

        SendTypedReply(row, message, UCTGCommonEnum.UCTGMsgKindForZNZX.SystemAutoAnswerMsg);
      }
      catch
      {
      }
    }

    private void QueueStatusRequest(System.Data.DataRow row, string status)
    {
      try
      {
        if (!IsUctgVisitorRow(row))
        {
          return;
        }

        // Only these four status values are forwarded; any other status is dropped without
        // logging.
        bool isKnownStatus = StringEquals(status, LookupById(1081134))
            || StringEquals(status, LookupById(1081176))
            || StringEquals(status, LookupById(1091278))
            || StringEquals(status, LookupById(1097090));

        if (!isKnownStatus)
        {
          return;
        }

        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string)LookupById(1079804);
        // The sid is also repeated inside the payload under the same lookup key.
        request.sid = (string)CheckStringValue(GetRowValue(row, LookupById(16096)));

        Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();
        // The same four common fields open every payload in this class, so a change to one builder
        // usually belongs in all four.
        AddJsonProperty(data, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16372)))));
        AddJsonProperty(data, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16096)))));
        AddJsonProperty(data, LookupById(104212), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18556)))));
        AddJsonProperty(data, LookupById(104228), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18536)))));
        AddJsonProperty(data, LookupById(540148), ParseJsonToken(status));
        request.otherdata = data;

        // Whether a new request counts as a duplicate depends entirely on the comparison
        // ArrayListContains applies to HttpRequestPM.
        if (ArrayListContains(TaskList, request))
        {
          return;
        }

        AddToArrayList(TaskList, request);
      }
      catch (System.Exception ex)
      {
        LogDebug(ConcatStrings(LookupById(1104508), GetExceptionMessage(ex)));
      }
    }

    private void QueueMarkRequest(System.Data.DataRow row, string markText,
        string markNote, UCTGCommonEnum.UCTGMarkKindForZNZX markKind)
    {
      try
      {
        if (!IsUctgVisitorRow(row))
        {
          return;
        }

        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string)LookupById(1079850);
        request.sid = (string)CheckStringValue(GetRowValue(row, LookupById(16096)));

        Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();
        AddJsonProperty(data, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16372)))));
        AddJsonProperty(data, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16096)))));
        AddJsonProperty(data, LookupById(104212), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18556)))));
        AddJsonProperty(data, LookupById(104228), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18536)))));
        // The enum is sent as its integer value, not its name, so reordering UCTGMarkKindForZNZX
        // changes what is sent.
        AddJsonProperty(data, LookupById(103682), WrapAsJToken((int)markKind));
        AddJsonProperty(data, LookupById(103646), ParseJsonToken(markText));
        AddJsonProperty(data, LookupById(103662), ParseJsonToken(markNote));
        AddJsonProperty(data, LookupById(20290), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(20290)))));
        // This field is always sent as an empty string.
        AddJsonProperty(data, LookupById(45458), ParseJsonToken(string.Empty));
        request.otherdata = data;

        if (ArrayListContains(TaskList, request))
        {
          return;
        }

        AddToArrayList(TaskList, request);
      }
      catch (System.Exception ex)
      {
        LogDebug(ConcatStrings(LookupById(1104574), GetExceptionMessage(ex)));
      }
    }

    private void QueueInputStateRequest(System.Data.DataRow row, string inputText)
    {
      try
      {
        if (IsNullOrEmptyText(inputText))
        {
          return;
        }

        if (null == row)
        {
          return;
        }

        // Input-state syncing is switched off globally by this UCTGManager flag, and then nothing
        // is queued.
        if (!UCTGManager.IsOpenSyncInputStateToUC)
        {
          return;
        }

        if (!IsUctgVisitorRow(row))
        {
          return;
        }

        // This compares against the row's stored previous input and queues only on a change. The
        // stored value is not updated here.
        string lastInput = (string)CheckStringValue(GetRowValue(row, LookupById(18244)));

        if (!StringNotEquals(lastInput, inputText))
        {
          return;
        }

        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string)LookupById(1079890);
        request.sid = (string)CheckStringValue(GetRowValue(row, LookupById(16096)));

        Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();
        AddJsonProperty(data, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16372)))));
        AddJsonProperty(data, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16096)))));
        AddJsonProperty(data, LookupById(104212), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18556)))));
        AddJsonProperty(data, LookupById(104228), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18536)))));
        AddJsonProperty(data, LookupById(278978), ParseJsonToken(inputText));
        AddJsonProperty(data, LookupById(20290), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(20290)))));
        request.otherdata = data;

        if (ArrayListContains(TaskList, request))
        {
          return;
        }

        AddToArrayList(TaskList, request);
      }
      catch (System.Exception ex)
      {
        LogDebug(ConcatStrings(LookupById(1104656), GetExceptionMessage(ex)));
      }
    }

    private void QueueVisitorInfoRequest(System.Data.DataRow row, string infoText)
    {
      try
      {
        if (!IsUctgVisitorRow(row))
        {
          return;
        }

        string infoValue = string.Empty;
        // The field is URL-decoded before splitting, so escaped separators become real separators.
        string uctgInfo = (string)UrlDecodeText(CheckStringValue(GetRowValue(row, LookupById(17684))));

        if (!IsNullOrEmptyText(uctgInfo))
        {
          string[] infoParts = (string[])SplitByChars(uctgInfo, new char[] { UCTGManager.CurrentUCTGInfoSplit });

          // At least eleven parts are needed, which makes the first two conditions redundant. For
          // example, ten parts leave infoValue empty and fall through to the column fallback.
          if (infoParts != null && infoParts.Length > 0 && infoParts.Length > 10)
          {
            infoValue = infoParts[10];
          }
        }

        // The fallback column is also used when the eleventh part exists but is empty.
        if (IsNullOrEmptyText(infoValue))
        {
          infoValue = (string)CheckStringValue(GetRowValue(row, LookupById(17178)));
        }

        HttpRequestPM request = new HttpRequestPM();
        request.cmd = (string)LookupById(1079946);
        request.sid = (string)CheckStringValue(GetRowValue(row, LookupById(16096)));

        Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();
        AddJsonProperty(data, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16372)))));
        AddJsonProperty(data, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(16096)))));
        AddJsonProperty(data, LookupById(104212), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18556)))));
        AddJsonProperty(data, LookupById(104228), ParseJsonToken(CheckStringValue(GetRowValue(row, LookupById(18536)))));
        AddJsonProperty(data, LookupById(541074), ParseJsonToken(infoValue));
        AddJsonProperty(data, LookupById(541094), ParseJsonToken(infoText));
        request.otherdata = data;

        if (ArrayListContains(TaskList, request))
        {
          return;
        }

        AddToArrayList(TaskList, request);
      }
      catch (System.Exception ex)
      {
        LogDebug(ConcatStrings(LookupById(1104754), GetExceptionMessage(ex)));
      }
    }
  }
}

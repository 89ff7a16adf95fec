using System;
using System.Text;
using Zoos_Http;

namespace SolteTro.LR
{
  public partial class SoGouTGManage
  {
    /// <summary>
    /// Posts the given values plus website id, login name and lowered client token, then requests a
    /// signed address built from the same values. Returns a status text when the first or second
    /// value is empty, when the retry also fails, or when an exception is thrown.
    /// </summary>
    private static string BuildSignedRequest(object firstValue, object secondValue, object thirdValue, object fourthValue, object fifthValue)
    {
      string result;
      try
      {
        if (IsEmptyText(firstValue) || IsEmptyText(secondValue))
          return (string)GetResourceString(541366);

        string content = (string)fourthValue;
        content = (string)ForwardOneArg(content);
        bool retried = false;
        while (true)
        {
          // A fresh handler is built on every pass, so a failed attempt leaves no posted keys or
          // error state behind for the retry.
          HttpHandler http = new HttpHandler();
          SetHttpKeepAlive(http, true);
          SetHttpPostMode(http, 2);
          SetUseGlobalProxy(http, PublicData.IsUseGlobalProxyValue);
          AddHttpPostKey(http, GetResourceString(14614), "");
          AddHttpPostKey(http, GetResourceString(14682), GetWebsiteId(GetSettingsDefault()));
          AddHttpPostKey(http, GetResourceString(16222), firstValue);
          AddHttpPostKey(http, GetResourceString(66418), secondValue);
          AddHttpPostKey(http, GetResourceString(103946), thirdValue);
          AddHttpPostKey(http, GetResourceString(278978), UrlEncodeText(content));
          AddHttpPostKey(http, GetResourceString(20290), fifthValue);
          AddHttpPostKey(http, GetResourceString(15234), GetLoginName(GetSettingsDefault()));
          AddHttpPostKey(http, GetResourceString(541388), ToLowerText(GetClientToken()));

          DateTime now = GetCurrentTime();
          long ticks = now.Ticks;
          // Every field in the signed text, including the last, is followed by this separator. The
          // text must list the same fields, in the same order, as the posted keys (the key posted
          // empty is left out) or the signature will not match.
          char separator = '\u0015';
          StringBuilder builder = new StringBuilder();
          // The signed text starts with ticks plus 10, but the address gets the raw ticks. Both
          // derive from the single reading above, so they stay consistent within one attempt. For
          // example, ticks 638000000000000000 signs as 638000000000000010.
          AppendLong(builder, ticks + 10L);
          AppendChar(builder, separator);
          AppendString(builder, GetWebsiteId(GetSettingsDefault()));
          AppendChar(builder, separator);
          AppendString(builder, firstValue);
          AppendChar(builder, separator);
          AppendString(builder, secondValue);
          AppendChar(builder, separator);
          AppendString(builder, thirdValue);
          AppendChar(builder, separator);
          // This must be the same encoded form that was posted above, not the raw content.
          AppendString(builder, UrlEncodeText(content));
          AppendChar(builder, separator);
          AppendString(builder, fifthValue);
          AppendChar(builder, separator);
          AppendString(builder, GetLoginName(GetSettingsDefault()));
          AppendChar(builder, separator);
          AppendString(builder, ToLowerText(GetClientToken()));
          AppendChar(builder, separator);

          // The signature is the lowered result of ResolveKeyText over the joined text. It is
          // recomputed on each attempt because the time is read again.
          string url = (string)FormatFourArgs(GetResourceString(542418), GetResourceString(541492), ticks, ToLowerText(ResolveKeyText(builder.ToString())));
          string response = (string)GetHttpUrl(http, url);
          // On success the reply is URL-encoded and given a fixed prefix before it is returned.
          if (!GetHttpError(http))
          {
            result = (string)ConcatText(GetResourceString(279348), UrlEncodeText(response));
            break;
          }
          // There is at most one retry, so the loop runs at most twice.
          if (retried)
          {
            result = (string)GetResourceString(541556);
            break;
          }
          retried = true;
        }
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(GetResourceString(540856), GetExceptionMessage(ex).ToString()));
        result = (string)GetResourceString(541644);
      }
      return result;
    }

    /// <summary>
    /// Same flow as BuildSignedRequest but with only three caller values and no content field. The
    /// signed text therefore holds seven separator-terminated fields.
    /// </summary>
    private static string BuildSignedPayload(object firstValue, object secondValue, object thirdValue)
    {
      string result;
      try
      {
        if (IsEmptyText(firstValue) || IsEmptyText(secondValue))
          return (string)GetResourceString(541366);

        bool retried = false;
        while (true)
        {
          HttpHandler http = new HttpHandler();
          SetHttpKeepAlive(http, true);
          SetHttpPostMode(http, 2);
          SetUseGlobalProxy(http, PublicData.IsUseGlobalProxyValue);
          AddHttpPostKey(http, GetResourceString(14614), "");
          AddHttpPostKey(http, GetResourceString(14682), GetWebsiteId(GetSettingsDefault()));
          AddHttpPostKey(http, GetResourceString(16222), firstValue);
          AddHttpPostKey(http, GetResourceString(66418), secondValue);
          AddHttpPostKey(http, GetResourceString(103946), thirdValue);
          AddHttpPostKey(http, GetResourceString(15234), GetLoginName(GetSettingsDefault()));
          AddHttpPostKey(http, GetResourceString(541388), ToLowerText(GetClientToken()));

          DateTime now = GetCurrentTime();
          long ticks = now.Ticks;
          char separator = '\u0015';
          StringBuilder builder = new StringBuilder();
          AppendLong(builder, ticks + 10L);
          AppendChar(builder, separator);
          AppendString(builder, GetWebsiteId(GetSettingsDefault()));
          AppendChar(builder, separator);
          AppendString(builder, firstValue);
          AppendChar(builder, separator);
          AppendString(builder, secondValue);
          AppendChar(builder, separator);
          AppendString(builder, thirdValue);
          AppendChar(builder, separator);
          AppendString(builder, GetLoginName(GetSettingsDefault()));
          AppendChar(builder, separator);
          AppendString(builder, ToLowerText(GetClientToken()));
          AppendChar(builder, separator);

          // The address template differs from the other methods, while the second format argument
          // is shared.
          string url = (string)FormatFourArgs(GetResourceString(542536), GetResourceString(541492), ticks, ToLowerText(ResolveKeyText(builder.ToString())));
          string response = (string)GetHttpUrl(http, url);
          if (!GetHttpError(http))
          {
            result = (string)ConcatText(GetResourceString(279348), UrlEncodeText(response));
            break;
          }
          if (retried)
          {
            result = (string)GetResourceString(541556);
            break;
          }
          retried = true;
        }
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(GetResourceString(540962), GetExceptionMessage(ex).ToString()));
        result = (string)GetResourceString(541644);
      }
      return result;
    }

    /// <summary>
    /// Same flow as BuildSignedRequest, but here the fourth value is posted raw and the fifth is
    /// the content that gets encoded.
    /// </summary>
    private static string BuildSignedUrl(object firstValue, object secondValue, object thirdValue, object fourthValue, object fifthValue)
    {
      string result;
      try
      {
        // Unlike the other methods, the content is converted before the empty-input check. A
        // failure here is caught below and returns the generic error text rather than the
        // missing-input text.
        string content = (string)fifthValue;
        content = (string)ForwardOneArg(content);
        if (IsEmptyText(firstValue) || IsEmptyText(secondValue))
          return (string)GetResourceString(541366);

        bool retried = false;
        while (true)
        {
          HttpHandler http = new HttpHandler();
          SetHttpKeepAlive(http, true);
          SetHttpPostMode(http, 2);
          SetUseGlobalProxy(http, PublicData.IsUseGlobalProxyValue);
          AddHttpPostKey(http, GetResourceString(14614), "");
          AddHttpPostKey(http, GetResourceString(14682), GetWebsiteId(GetSettingsDefault()));
          AddHttpPostKey(http, GetResourceString(16222), firstValue);
          AddHttpPostKey(http, GetResourceString(66418), secondValue);
          AddHttpPostKey(http, GetResourceString(103946), thirdValue);
          AddHttpPostKey(http, GetResourceString(379566), fourthValue);
          AddHttpPostKey(http, GetResourceString(170920), UrlEncodeText(content));
          AddHttpPostKey(http, GetResourceString(15234), GetLoginName(GetSettingsDefault()));
          AddHttpPostKey(http, GetResourceString(541388), ToLowerText(GetClientToken()));

          DateTime now = GetCurrentTime();
          long ticks = now.Ticks;
          char separator = '\u0015';
          StringBuilder builder = new StringBuilder();
          AppendLong(builder, ticks + 10L);
          AppendChar(builder, separator);
          AppendString(builder, GetWebsiteId(GetSettingsDefault()));
          AppendChar(builder, separator);
          AppendString(builder, firstValue);
          AppendChar(builder, separator);
          AppendString(builder, secondValue);
          AppendChar(builder, separator);
          AppendString(builder, thirdValue);
          AppendChar(builder, separator);
          // Keeps the posted order: the fourth value comes before the encoded content.
          AppendString(builder, fourthValue);
          AppendChar(builder, separator);
          AppendString(builder, UrlEncodeText(content));
          AppendChar(builder, separator);
          AppendString(builder, GetLoginName(GetSettingsDefault()));
          AppendChar(builder, separator);
          AppendString(builder, ToLowerText(GetClientToken()));
          AppendChar(builder, separator);

          string url = (string)FormatFourArgs(GetResourceString(542652), GetResourceString(541492), ticks, ToLowerText(ResolveKeyText(builder.ToString())));
          string response = (string)GetHttpUrl(http, url);
          if (!GetHttpError(http))
          {
            result = (string)ConcatText(GetResourceString(279348), UrlEncodeText(response));
            break;
          }
          if (retried)
          {
            result = (string)GetResourceString(541556);
            break;
          }
          retried = true;
        }
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(GetResourceString(541112), GetExceptionMessage(ex).ToString()));
        result = (string)GetResourceString(541644);
      }
      return result;
    }
  }
}

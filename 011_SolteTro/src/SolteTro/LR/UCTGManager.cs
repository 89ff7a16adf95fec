/*
 * Turns JSON responses into calls on other members of this class, and sends signed HTTP POST
 * requests. The two Process methods parse a response, read fixed keys and forward the values only
 * when the first two are non-empty. The two request methods post a fixed set of fields. Each puts
 * a timestamp and a value derived from those same fields, joined by a control character, into the
 * URL, and makes at most two attempts. Every method catches its own exceptions and logs them with
 * its own prefix instead of rethrowing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json.Linq;
using Zoos_Http;

namespace SolteTro.LR
{
  public partial class UCTGManager
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ProcessResponse(object response)
    {
      try
      {
        // The cast throws if the parsed value is not a JObject; that exception lands in the catch
        // below and is only logged.
        JObject json = (JObject) ParseJson(ToText(response));
        if (json == null || GetJsonCount(json) == 0)
          return;
        // The first four keys are shared with ProcessFallbackResponse; only the trailing keys
        // differ.
        string first = (string) ToText(GetJsonValue(json, LoadString(103624)));
        string second = (string) ToText(GetJsonValue(json, LoadString(16096)));
        string third = (string) ToText(GetJsonValue(json, LoadString(104212)));
        string fourth = (string) ToText(GetJsonValue(json, LoadString(104228)));
        string fifth = (string) ToText(GetJsonValue(json, LoadString(541074)));
        string sixth = (string) ToText(GetJsonValue(json, LoadString(541094)));
        // Only the first two values are required; the rest are forwarded even when empty.
        if (IsNullOrEmptyText(first) || IsNullOrEmptyText(second))
          return;
        InvokeSixArgsAlt(first, second, third, fourth, fifth, sixth);
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(LoadString(866306), GetExceptionMessage(ex).ToString()));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ProcessFallbackResponse(object response)
    {
      try
      {
        JObject json = (JObject) ParseJson(ToText(response));
        if (json == null || GetJsonCount(json) == 0)
          return;
        string first = (string) ToText(GetJsonValue(json, LoadString(103624)));
        string second = (string) ToText(GetJsonValue(json, LoadString(16096)));
        string third = (string) ToText(GetJsonValue(json, LoadString(104212)));
        string fourth = (string) ToText(GetJsonValue(json, LoadString(104228)));
        // This key differs from both of ProcessResponse's last two keys, and five values are
        // passed on instead of six.
        string fifth = (string) ToText(GetJsonValue(json, LoadString(541218)));
        if (IsNullOrEmptyText(first) || IsNullOrEmptyText(second))
          return;
        InvokeFiveArgs(first, second, third, fourth, fifth);
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(LoadString(866406), GetExceptionMessage(ex).ToString()));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string BuildSignedRequest(
      object field1,
      object field2,
      object field3,
      object field4,
      object field5,
      object field6,
      object field7,
      object payload)
    {
      try
      {
        string data = (string) payload;
        // The payload is transformed before any check, so the emptiness test applies to the
        // transformed text, not the raw payload.
        data = (string) InvokeOneArg(data);
        // An empty result returns the same leading text that prefixes a successful response, with
        // nothing appended.
        if (IsNullOrEmptyText(data))
          return (string) LoadString(279348);
        if (IsNullOrEmptyText(field1) || IsNullOrEmptyText(field2))
          return (string) LoadString(541366);
        // The loop runs at most twice: a first HTTP error sets retried and loops again, and a
        // second returns the failure text.
        bool retried = false;
        while (true)
        {
          // A new handler, new post fields and a new timestamp are built on each pass, so a retry
          // is signed with a fresh time.
          HttpHandler handler = new HttpHandler();
          SetKeepAlive(handler, true);
          SetPostMode(handler, 2);
          SetUseGlobalWebProxy(handler, PublicData.IsUseGlobalProxyValue);
          AddPostField(handler, LoadString(14614), "");
          AddPostField(handler, LoadString(14682), GetWebsiteId(GetSettings()));
          AddPostField(handler, LoadString(16222), field1);
          AddPostField(handler, LoadString(66418), field2);
          AddPostField(handler, LoadString(104212), field3);
          AddPostField(handler, LoadString(104228), field4);
          AddPostField(handler, LoadString(278444), field5);
          AddPostField(handler, LoadString(278996), field6);
          AddPostField(handler, LoadString(541930), field7);
          AddPostField(handler, LoadString(278978), UrlEncodeText(data));
          AddPostField(handler, LoadString(15234), GetLoginName(GetSettings()));
          AddPostField(handler, LoadString(541388), ToLowerText(GetProductVersion()));
          DateTime now = GetCurrentTime();
          long ticks = now.Ticks;
          char separator = '\u0015';
          StringBuilder builder = new StringBuilder();
          // The signed text starts at ticks + 10, while the URL carries the raw ticks: with ticks
          // 1000 the text begins with 1010 and the URL holds 1000.
          AppendLong(builder, ticks + 10L);
          // These mirror the posted fields from the website id onward, in the same order, leaving
          // out the first field, which is posted empty.
          object[] signedValues = new object[]
          {
            GetWebsiteId(GetSettings()),
            field1,
            field2,
            field3,
            field4,
            field5,
            field6,
            field7,
            UrlEncodeText(data),
            GetLoginName(GetSettings()),
            ToLowerText(GetProductVersion())
          };
          // Each value is preceded by the separator and one more separator closes the text, so two
          // values a and b give ticks, sep, a, sep, b, sep, and these eleven values give twelve
          // separators.
          foreach (object value in signedValues)
          {
            AppendChar(builder, separator);
            AppendText(builder, value);
          }
          AppendChar(builder, separator);
          // The URL receives the raw ticks and the lower-cased result of the helper applied to the
          // signed text.
          string url = (string) FormatFour(LoadString(541944), LoadString(866514), (object) ticks, ToLowerText(ForwardToHelper(builder.ToString())));
          string response = (string) FetchUrl(handler, url);
          if (!HasHttpError(handler))
            return (string) ConcatText(LoadString(279348), UrlEncodeText(response));
          if (retried)
            return (string) LoadString(541556);
          retried = true;
        }
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(LoadString(866582), GetExceptionMessage(ex).ToString()));
        // An exception yields a failure text distinct from the one returned after two HTTP errors.
        return (string) LoadString(541644);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SendSignedRequest(object field1, object field2, object field3, object field4, object field5)
    {
      try
      {
        if (IsNullOrEmptyText(field1) || IsNullOrEmptyText(field2))
          return;
        bool retried = false;
        while (true)
        {
          HttpHandler handler = new HttpHandler();
          SetKeepAlive(handler, true);
          SetPostMode(handler, 2);
          SetUseGlobalWebProxy(handler, PublicData.IsUseGlobalProxyValue);
          AddPostField(handler, LoadString(14614), "");
          AddPostField(handler, LoadString(14682), GetWebsiteId(GetSettings()));
          AddPostField(handler, LoadString(16222), field1);
          AddPostField(handler, LoadString(66418), field2);
          AddPostField(handler, LoadString(104212), field3);
          AddPostField(handler, LoadString(104228), field4);
          AddPostField(handler, LoadString(540148), field5);
          AddPostField(handler, LoadString(15234), GetLoginName(GetSettings()));
          AddPostField(handler, LoadString(541388), ToLowerText(GetProductVersion()));
          DateTime now = GetCurrentTime();
          long ticks = now.Ticks;
          char separator = '\u0015';
          StringBuilder builder = new StringBuilder();
          // Eight values follow, so the signed text here holds nine separators.
          AppendLong(builder, ticks + 10L);
          object[] signedValues = new object[]
          {
            GetWebsiteId(GetSettings()),
            field1,
            field2,
            field3,
            field4,
            field5,
            GetLoginName(GetSettings()),
            ToLowerText(GetProductVersion())
          };
          foreach (object value in signedValues)
          {
            AppendChar(builder, separator);
            AppendText(builder, value);
          }
          AppendChar(builder, separator);
          string url = (string) FormatFour(LoadString(542132), LoadString(866514), (object) ticks, ToLowerText(ForwardToHelper(builder.ToString())));
          string response = (string) FetchUrl(handler, url);
          // Success also requires the response to contain a marker text, so an error-free HTTP
          // status alone still leads to a retry.
          if (!HasHttpError(handler) && ContainsText(response, LoadString(866668)))
            return;
          // After a second failed attempt the method returns without writing any log entry.
          if (retried)
            return;
          retried = true;
        }
      }
      catch (Exception ex)
      {
        WriteLog(ConcatText(LoadString(866692), GetExceptionMessage(ex).ToString()));
      }
    }
  }
}

namespace SolteTro.LR
{
    using System;
    using System.Runtime.CompilerServices;
    using Zoos_Http;
    using System.Text;

    public partial class ByteDanceTGManage
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildSignedRequest(object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, object value9, object value10, object value11)
        {
            try
            {
                // Only value1 to value5 must be non-blank. value6 to value11 may be blank and are
                // sent and signed as they are.
                if (IsBlank(value1) || IsBlank(value2) || IsBlank(value3) || IsBlank(value4) || IsBlank(value5))
                {
                    // The missing-input code is a plain string, not an exception, so callers must
                    // check the returned text.
                    return GetText(541366);
                }

                StringBuilder log = new StringBuilder();
                log.AppendFormat(GetText(771680), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, value11 });
                bool retried = false;
                // This loop runs at most twice: a first attempt and one retry. Each pass builds a
                // new handler, so no state is carried over from the failed attempt.
                while (true)
                {
                    HttpHandler handler = new HttpHandler();
                    EnableHandlerOption(handler, true);
                    SetHandlerMode(handler, 2);
                    // The proxy setting is read again on every attempt, so a change to the global
                    // setting applies to the retry as well.
                    SetUseProxy(handler, PublicData.IsUseGlobalProxyValue);
                    AddParameter(handler, GetText(14614), "");
                    AddParameter(handler, GetText(14682), GetSessionKey(GetSession()));
                    AddParameter(handler, GetText(16222), value1);
                    AddParameter(handler, GetText(66418), value2);
                    AddParameter(handler, GetText(770184), value3);
                    AddParameter(handler, GetText(770212), value4);
                    AddParameter(handler, GetText(768836), value5);
                    AddParameter(handler, GetText(768860), value6);
                    AddParameter(handler, GetText(768896), value7);
                    AddParameter(handler, GetText(15234), GetSessionToken(GetSession()));
                    // value9 is sent before value8 here, and the signature below keeps that order.
                    // BuildSignedRequestAlt sends them in numeric order, so the two methods cannot
                    // share one field list.
                    AddParameter(handler, GetText(770240), value9);
                    AddParameter(handler, GetText(20290), value8);
                    AddParameter(handler, GetText(278996), value10);
                    AddParameter(handler, GetText(540148), value11);
                    AddParameter(handler, GetText(541388), ToText(GetClientId()));

                    DateTime now = GetNow();
                    long ticks = now.Ticks;
                    // The signed text joins each field with this control character and also ends
                    // with one, so a value that contains it would shift the field boundaries.
                    // Every method uses the same separator.
                    char separator = '\u0015';
                    StringBuilder source = new StringBuilder();
                    // Fields are signed in the order they were added as parameters: session key,
                    // values, session token, then client id. Any parameter that is added, removed
                    // or reordered above has to be changed here in the same position.
                    source.Append(ticks + 10L).Append(separator)
                        .Append(GetSessionKey(GetSession())).Append(separator)
                        .Append(value1).Append(separator)
                        .Append(value2).Append(separator)
                        .Append(value3).Append(separator)
                        .Append(value4).Append(separator)
                        .Append(value5).Append(separator)
                        .Append(value6).Append(separator)
                        .Append(value7).Append(separator)
                        .Append(GetSessionToken(GetSession())).Append(separator)
                        .Append(value9).Append(separator)
                        .Append(value8).Append(separator)
                        .Append(value10).Append(separator)
                        .Append(value11).Append(separator)
                        .Append(ToText(GetClientId())).Append(separator);

                    // The signature covers only the string built above. It is computed again on
                    // every pass, so a retry gets a fresh timestamp and signature.
                    string signature = ToText(ComputeSignature(source.ToString()));
                    // The request is formed from a fixed template, the secret for this method, the
                    // timestamp and the signature. The handler's parameters go with it, so they
                    // must be the same values that were signed.
                    string request = FormatText(GetText(772092), RequestSecret, ticks, signature);
                    string response = SendRequest(handler, request);
                    // Success is judged only by the handler's failure state. A reply counts as
                    // success whatever its content, and it is returned behind a fixed prefix.
                    if (!HasFailed(handler))
                    {
                        return Concat(GetText(279348), Normalize(response));
                    }

                    // A second failure ends the call with the fixed failure code instead of
                    // looping again.
                    if (retried)
                    {
                        return GetText(541556);
                    }

                    // The flag is set only after the first failure, so this line runs at most once
                    // per call.
                    retried = true;
                }
            }
            catch (Exception ex)
            {
                WriteLog(Concat(GetText(772196), DescribeError(ex).ToString()));
                return GetText(541644);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildSignedRequestAlt(object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, object value9, object value10, object value11)
        {
            try
            {
                // This variant requires only value1 to value4. value5 may be blank.
                if (IsBlank(value1) || IsBlank(value2) || IsBlank(value3) || IsBlank(value4))
                {
                    return GetText(541366);
                }

                // value11 is normalised before it is logged, sent and signed, so the parameter and
                // the signed text carry the same form of the value.
                value11 = Normalize(value11);
                StringBuilder log = new StringBuilder();
                log.AppendFormat(GetText(772300), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, value11 });
                bool retried = false;
                while (true)
                {
                    HttpHandler handler = new HttpHandler();
                    EnableHandlerOption(handler, true);
                    SetHandlerMode(handler, 2);
                    SetUseProxy(handler, PublicData.IsUseGlobalProxyValue);
                    AddParameter(handler, GetText(14614), "");
                    AddParameter(handler, GetText(14682), GetSessionKey(GetSession()));
                    AddParameter(handler, GetText(16222), value1);
                    AddParameter(handler, GetText(66418), value2);
                    AddParameter(handler, GetText(770184), value3);
                    AddParameter(handler, GetText(770212), value4);
                    AddParameter(handler, GetText(768836), value5);
                    AddParameter(handler, GetText(768860), value6);
                    AddParameter(handler, GetText(768896), value7);
                    AddParameter(handler, GetText(15234), GetSessionToken(GetSession()));
                    // In this variant value8 to value11 go in numeric order, and the last three
                    // are sent under keys that differ from BuildSignedRequest.
                    AddParameter(handler, GetText(20290), value8);
                    AddParameter(handler, GetText(278996), value9);
                    AddParameter(handler, GetText(379566), value10);
                    AddParameter(handler, GetText(170920), value11);
                    AddParameter(handler, GetText(541388), ToText(GetClientId()));

                    DateTime now = GetNow();
                    long ticks = now.Ticks;
                    char separator = '\u0015';
                    StringBuilder source = new StringBuilder();
                    source.Append(ticks + 10L).Append(separator)
                        .Append(GetSessionKey(GetSession())).Append(separator)
                        .Append(value1).Append(separator)
                        .Append(value2).Append(separator)
                        .Append(value3).Append(separator)
                        .Append(value4).Append(separator)
                        .Append(value5).Append(separator)
                        .Append(value6).Append(separator)
                        .Append(value7).Append(separator)
                        .Append(GetSessionToken(GetSession())).Append(separator)
                        .Append(value8).Append(separator)
                        .Append(value9).Append(separator)
                        .Append(value10).Append(separator)
                        .Append(value11).Append(separator)
                        .Append(ToText(GetClientId())).Append(separator);

                    string signature = ToText(ComputeSignature(source.ToString()));
                    // This uses the second secret and its own template. The timestamp and
                    // signature are still placed as in BuildSignedRequest.
                    string request = FormatText(GetText(772696), RequestSecretAlt, ticks, signature);
                    string response = SendRequest(handler, request);
                    if (!HasFailed(handler))
                    {
                        return Concat(GetText(279348), Normalize(response));
                    }

                    if (retried)
                    {
                        return GetText(541556);
                    }

                    retried = true;
                }
            }
            catch (Exception ex)
            {
                WriteLog(Concat(GetText(772816), DescribeError(ex).ToString()));
                return GetText(541644);
            }
        }

        /// <summary>
        /// This is the short form: four required values plus session key, session token and client
        /// id, signed in that order. It uses the same retry and return codes as the other two
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildSignedHeader(object value1, object value2, object value3, object value4)
        {
            try
            {
                if (IsBlank(value1) || IsBlank(value2) || IsBlank(value3) || IsBlank(value4))
                {
                    return GetText(541366);
                }

                StringBuilder log = new StringBuilder();
                log.AppendFormat(GetText(772914), new object[] { value1, value2, value3, value4 });
                bool retried = false;
                while (true)
                {
                    HttpHandler handler = new HttpHandler();
                    EnableHandlerOption(handler, true);
                    SetHandlerMode(handler, 2);
                    SetUseProxy(handler, PublicData.IsUseGlobalProxyValue);
                    AddParameter(handler, GetText(14614), "");
                    // The session key is sent here under a different parameter name than in the
                    // other methods, but it is still the second field in the signed text.
                    AddParameter(handler, GetText(597814), GetSessionKey(GetSession()));
                    AddParameter(handler, GetText(16222), value1);
                    AddParameter(handler, GetText(66418), value2);
                    AddParameter(handler, GetText(770184), value3);
                    AddParameter(handler, GetText(770212), value4);
                    AddParameter(handler, GetText(15234), GetSessionToken(GetSession()));
                    AddParameter(handler, GetText(541388), ToText(GetClientId()));

                    DateTime now = GetNow();
                    long ticks = now.Ticks;
                    char separator = '\u0015';
                    StringBuilder source = new StringBuilder();
                    source.Append(ticks + 10L).Append(separator)
                        .Append(GetSessionKey(GetSession())).Append(separator)
                        .Append(value1).Append(separator)
                        .Append(value2).Append(separator)
                        .Append(value3).Append(separator)
                        .Append(value4).Append(separator)
                        .Append(GetSessionToken(GetSession())).Append(separator)
                        .Append(ToText(GetClientId())).Append(separator);

                    string signature = ToText(ComputeSignature(source.ToString()));
                    // This shares RequestSecretAlt with BuildSignedRequestAlt, so a change to that
                    // secret affects both calls.
                    string request = FormatText(GetText(773084), RequestSecretAlt, ticks, signature);
                    string response = SendRequest(handler, request);
                    if (!HasFailed(handler))
                    {
                        return Concat(GetText(279348), Normalize(response));
                    }

                    if (retried)
                    {
                        return GetText(541556);
                    }

                    retried = true;
                }
            }
            catch (Exception ex)
            {
                WriteLog(Concat(GetText(773210), DescribeError(ex).ToString()));
                return GetText(541644);
            }
        }
    }
}

using System;
using System.Linq;
using System.Web;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Windows.Forms;
using System.Web.UI;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using System.Web.SessionState;


namespace SolteTro.LR
{
    public partial class SoGouTGManage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadFirstRecord(object record)
        {
            string first = default(string), second = default(string), third = default(string), fourth = default(string);
            try
            {
                // Unlike the other handlers, this one takes the record only as an already built
                // JObject; any other type, including a JSON string, makes the cast yield null and
                // the method returns silently.
                var Params = record as JObject;
                if (Params == null || Params.Count == 0)
                    return;
                // A missing key makes the indexer return null, and Convert.ToString turns that
                // into an empty string rather than throwing.
                first = Convert.ToString(Params[DecodeString(103624)]);
                second = Convert.ToString(Params[DecodeString(16096)]);
                third = Convert.ToString(Params[DecodeString(103946)]);
                fourth = Convert.ToString(Params[DecodeString(540148)]);
                // Only the first two fields are required. The others are passed on even when
                // missing, as null or empty strings, so the receiving methods must accept that.
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    return;
                ForwardFirstRecord(first, second, third, fourth);
            }
            catch (Exception e1)
            {
                // Every failure, including a cast, parse or conversion error, is reported here and
                // never rethrown, so callers cannot tell a failed record from a skipped one.
                MessageBoxs.ShowSuccess(string.Concat(DecodeString(540664), GetErrorLocation(e1).ToString()));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadSecondRecord(object record)
        {
            string first = default(string), second = default(string), third = default(string), fourth = default(string);
            int number = default(int);
            string fifth = default(string), sixth = default(string), seventh = default(string), eighth = default(string);
            try
            {
                // The record is turned into text and parsed, so it may arrive as a JSON string or
                // as a JToken. Text that is not a JSON object makes the cast throw, which ends in
                // the catch below rather than a silent return.
                var Params = (JObject)JToken.Parse(Convert.ToString(record));
                if (Params == null || Params.Count == 0)
                    return;
                first = Convert.ToString(Params[DecodeString(103624)]);
                second = Convert.ToString(Params[DecodeString(16096)]);
                third = Convert.ToString(Params[DecodeString(103932)]);
                fourth = Convert.ToString(Params[DecodeString(103946)]);
                // Convert.ToInt32 throws when the value is present but not numeric or out of the
                // Int32 range, so one bad field drops the whole record into the catch. A missing
                // key gives null, which converts to 0.
                number = Convert.ToInt32(Params[DecodeString(103682)]);
                fifth = Convert.ToString(Params[DecodeString(103646)]);
                sixth = Convert.ToString(Params[DecodeString(103662)]);
                seventh = Convert.ToString(Params[DecodeString(20290)]);
                eighth = Convert.ToString(Params[DecodeString(45458)]);
                // This check runs only after every field has been read, so a conversion error in a
                // later field is reported even when the record would have been skipped.
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    return;
                ForwardSecondRecord(first, second, third, fourth, number, fifth, sixth, seventh, eighth);
            }
            catch (Exception e1)
            {
                MessageBoxs.ShowSuccess(string.Concat(DecodeString(540752), GetErrorLocation(e1).ToString()));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadThirdRecord(object record)
        {
            string first = default(string), second = default(string), third = default(string), fourth = default(string), fifth = default(string);
            try
            {
                var Params = (JObject)JToken.Parse(Convert.ToString(record));
                if (Params == null || Params.Count == 0)
                    return;
                first = Convert.ToString(Params[DecodeString(103624)]);
                second = Convert.ToString(Params[DecodeString(16096)]);
                third = Convert.ToString(Params[DecodeString(103946)]);
                // This field is read only by this handler. The first three keys are the same in
                // every handler.
                fourth = Convert.ToString(Params[DecodeString(278978)]);
                fifth = Convert.ToString(Params[DecodeString(20290)]);
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    return;
                ForwardThirdRecord(first, second, third, fourth, fifth);
            }
            catch (Exception e1)
            {
                MessageBoxs.ShowSuccess(string.Concat(DecodeString(540856), GetErrorLocation(e1).ToString()));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadFourthRecord(object record)
        {
            string first = default(string), second = default(string), third = default(string);
            try
            {
                var Params = (JObject)JToken.Parse(Convert.ToString(record));
                if (Params == null || Params.Count == 0)
                    return;
                first = Convert.ToString(Params[DecodeString(103624)]);
                second = Convert.ToString(Params[DecodeString(16096)]);
                third = Convert.ToString(Params[DecodeString(103946)]);
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    return;
                // Only the three shared fields are forwarded, since this record type carries
                // nothing else.
                ForwardThreeArgs(first, second, third);
            }
            catch (Exception e1)
            {
                MessageBoxs.ShowSuccess(string.Concat(DecodeString(540962), GetErrorLocation(e1).ToString()));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadFifthRecord(object record)
        {
            string first = default(string), second = default(string), third = default(string), fourth = default(string), fifth = default(string);
            try
            {
                var Params = (JObject)JToken.Parse(Convert.ToString(record));
                if (Params == null || Params.Count == 0)
                    return;
                first = Convert.ToString(Params[DecodeString(103624)]);
                second = Convert.ToString(Params[DecodeString(16096)]);
                third = Convert.ToString(Params[DecodeString(103946)]);
                // These two keys are read only by this handler.
                fourth = Convert.ToString(Params[DecodeString(541074)]);
                fifth = Convert.ToString(Params[DecodeString(541094)]);
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    return;
                ForwardFiveArgs(first, second, third, fourth, fifth);
            }
            catch (Exception e1)
            {
                MessageBoxs.ShowSuccess(string.Concat(DecodeString(541112), GetErrorLocation(e1).ToString()));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReadSixthRecord(object record)
        {
            string first = default(string), second = default(string), third = default(string), fourth = default(string);
            try
            {
                var Params = (JObject)JToken.Parse(Convert.ToString(record));
                if (Params == null || Params.Count == 0)
                    return;
                first = Convert.ToString(Params[DecodeString(103624)]);
                second = Convert.ToString(Params[DecodeString(16096)]);
                third = Convert.ToString(Params[DecodeString(103946)]);
                // This key is read only by this handler.
                fourth = Convert.ToString(Params[DecodeString(541218)]);
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                    return;
                ForwardFourArgs(first, second, third, fourth);
            }
            catch (Exception e1)
            {
                MessageBoxs.ShowSuccess(string.Concat(DecodeString(541252), GetErrorLocation(e1).ToString()));
            }
        }
    }
}

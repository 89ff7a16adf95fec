/*
 * Handler for a JavaScript call that parses a date-time string, adds 48 hours and returns the
 * result as formatted text.
 */
using Chromium;
using Chromium.Remote.Event;
using System;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Net.HtmlUI.ChromiumCore;
using System.Management;
using System.Net.Sockets;

namespace ObdaRa.Code
{
    public partial class CefAsyncSetting : JSObject
    {
        private static void AddTwoDaysHandler(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no first argument or an empty one, it returns without setting a return value.
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string value = e.Arguments[0].StringValue;
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            // DateTime.Parse uses the current culture and throws FormatException on unparseable
            // text.
            DateTime dateTime = DateTime.Parse(value);
            dateTime = dateTime.AddHours(48);
            // The format puts two spaces around the full day name and ends with six
            // fractional-second digits.
            e.SetReturnValue(dateTime.ToString("yyyy-MM-dd  dddd  HH:mm:ss:ffffff"));
        }
    }
}

/*
 * Holds a type string and a message string, both set to empty rather than null.
 */
using System;

namespace HistoryRecord.Model.Jsons
{
    public class Message_output
    {
        public string Type { get; set; }
        public string Message { get; set; }

        public Message_output()
        {
            Type = "";
            Message = "";
        }
    }
}

/*
 * Same reply shape as the chat-data result, but its list holds RemarkUpdate entries alongside
 * success, error and total.
 */
using System.Collections.Generic;

namespace ObviNor.Model.AsycData
{
    public class AsycRemarkUpdateResult
    {
        public bool success { get; set; }
        public string error { get; set; }
        public List<RemarkUpdate> list { get; set; }
        public int total { get; set; }
    }
}

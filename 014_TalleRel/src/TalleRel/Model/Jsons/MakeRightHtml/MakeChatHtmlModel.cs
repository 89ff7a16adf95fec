/*
 * Settable data holder for one chat entry, with two integer codes and four text fields.
 */
using System;

namespace TalleRel.Model.Jsons.MakeRightHtml
{
    public class MakeChatHtmlModel
    {

        public int Type { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Time is plain text and is never parsed here.
        /// </summary>
        public string Time { get; set; }

        public string ServiceName { get; set; }

        public string VisitorName { get; set; }

        public int MsgType { get; set; }
    }
}

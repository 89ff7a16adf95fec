// The robot-learning export of a record's chat (RecordsSqliteFrm's and RENTEVAN_RecordsSqlite's export command: the
// record's cid/sid and its visitor and operator lines, written to a file as JSON), which no file holds; written from
// the members those exports set.
using System;
using System.Collections.Generic;

namespace SolteTro.LR.Dialog
{
    public class ExportRobotLearn
    {
        public string cid;
        public string sid;
        public List<ChatForLearn> chatList;
    }

    /// <summary>One chat line: when it was said, who said it (1, 2 or 4 as the export maps the sources) and its text.</summary>
    public class ChatForLearn
    {
        public DateTime CreateTime;
        public int Source;
        public string MsgContent;
    }
}

// The request models that the history dialogs (RecordsSqliteFrm, RENTEVAN_RecordsSqlite) send to the server to set the
// chat kind or the colour of records, one at a time or as a batch read from a file, and no file holds (written from
// their callers): each item carries the record's ids and the new value, and gets the server's answer back.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    public class ModelUpdateChatKindItem
    {
        public string id, cid, sid, chatkind, qudaosid, qudaouid, tgkindtype, vtimetick, resultData;
        public bool resultStatus;
    }

    public class ModelUpdateColorItem
    {
        public string id, cid, sid, chatkind, qudaosid, qudaouid, tgkindtype, vtimetick, resultData;
        public bool resultStatus;
    }

    public class ModelBatchUpdateChatKindItem
    {
        public List<ModelUpdateChatKindItem> datalist = new List<ModelUpdateChatKindItem>();
        public string ToJson(Formatting formatting) => JsonConvert.SerializeObject(this, formatting);
    }

    public class ModelBatchUpdateColorItem
    {
        public List<ModelUpdateColorItem> datalist = new List<ModelUpdateColorItem>();
    }
}

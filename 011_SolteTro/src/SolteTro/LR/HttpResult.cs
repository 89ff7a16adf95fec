// HttpResult: the reply of a background server request (MainForm2.35/.36, ChangeCname.2/.3, RecordsSqliteFrm.2 and the
// records' other version fill and read it) that no file holds, written from those callers: the reply flag r, the error
// text, the request's command and session id, the contact id a reply carries and the request's other data.
namespace SolteTro.LR
{
    public struct HttpResult
    {
        public string r, err, cmd, sid, contactid;
        public object otherdata;
    }
}

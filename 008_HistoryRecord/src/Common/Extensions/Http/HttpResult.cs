/*
 * Mutable struct of reply fields; copies are by value, and a default instance has every field
 * null.
 */
using System.Collections.Generic;

namespace HistoryRecord.Common.Extensions.Http
{
    public struct HttpResult
    {
        public string r;
        public string contactid;
        public object otherdata;
        public string err;
        public string cmd;
        public string sid;
        public List<string> ds;
    }
}

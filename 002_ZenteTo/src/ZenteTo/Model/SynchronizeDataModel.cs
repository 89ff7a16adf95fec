/*
 * Bundles a SQLite access object, a table name, a JSON configuration and a boolean execution
 * state.
 */
using ZenteTo.Common;
using Newtonsoft.Json.Linq;

namespace ZenteTo.Model
{
    partial class SynchronizeDataModel
    {
        public DataAccessSqlite DASqlite { get; set; }
        public string TbName { get; set; }
        public JObject ConfigInfo { get; set; }
        public bool ExecuteState { get; set; }
    }
}

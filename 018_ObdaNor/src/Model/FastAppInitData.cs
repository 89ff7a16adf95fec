/*
 * Mutable holder, stored by Program in PublicData.Instance.InitData, for a JSON array, a
 * ProcessingTasksThread reference and a sendappid string, each a property over a private field.
 */
using ObdaNor.BusinessLogic;
using Newtonsoft.Json.Linq;

namespace ObdaNor.Model {
    public class FastAppInitData {
        private JArray _cususername;
        private ProcessingTasksThread _ProcessingTasks;
        private string _sendappid;
        public JArray cususername { get => this._cususername; set => this._cususername = value; }
        public ProcessingTasksThread ProcessingTasks { get => this._ProcessingTasks; set => this._ProcessingTasks = value; }
        public string sendappid { get => this._sendappid; set => this._sendappid = value; }
    }
}

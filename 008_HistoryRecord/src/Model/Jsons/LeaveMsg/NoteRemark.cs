/*
 * Holds a name, time and remark as strings, each kept in its own private backing field.
 */
namespace HistoryRecord.Model.Jsons.LeaveMsg
{
    public class NoteRemark
    {
        /// <summary>
        /// The backing fields start null, and the getters return them unchanged with no default put
        /// in.
        /// </summary>
        private string _name;
        private string _time;
        private string _remark;
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string time
        {
            get
            {
                return this._time;
            }
            // The time is stored as text, so no date format is enforced on it.
            set
            {
                this._time = value;
            }
        }

        public string remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
    }
}

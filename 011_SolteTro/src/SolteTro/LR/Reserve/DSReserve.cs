// Typed dataset of the reservation screens (DSReserve), which stands in no file: written from its callers. ReserveStatus
// (frmAppointmentState: ReserveState, MajorReserve), Disease (frmDisease: Tnum, DiseaseName, HasDisease), Department
// (frmDepartment: id, name, selected, filled by position) and doctor (frmDoctor: reg_no, name, hide).
using System;
using System.Data;

namespace SolteTro.LR.Reserve
{
    [Serializable]
    public partial class DSReserve : DataSet
    {
        public DSReserve()
        {
            DataSetName = "DSReserve";
            Add("ReserveStatus", "ReserveState", typeof(int), "MajorReserve", typeof(string));
            Add("Disease", "Tnum", typeof(int), "DiseaseName", typeof(string), "HasDisease", typeof(bool));
            Add("Department", "Id", typeof(int), "Name", typeof(string), "Selected", typeof(bool));
            Add("doctor", "reg_no", typeof(int), "name", typeof(string), "hide", typeof(bool));
        }

        void Add(string table, params object[] columns)
        {
            DataTable t = Tables.Add(table);
            for (int i = 0; i < columns.Length; i += 2)
                t.Columns.Add((string)columns[i], (Type)columns[i + 1]);
        }

        public DataTable ReserveStatus => Tables["ReserveStatus"];
        public DataTable Disease => Tables["Disease"];
        public DataTable Department => Tables["Department"];
        public DataTable Doctor => Tables["doctor"];
    }
}

// The city relocation settings (the visitor city shown instead of the one the IP gives), written from its callers: City, CityRelocation keyed by cityname, SessionCity keyed by sessionid.
using System;
using System.Data;

namespace SolteTro.LR.ParametersSetting
{
    public partial class DSCityRelocation : DataSet
    {
        public CityDataTable City { get; private set; }
        public CityRelocationDataTable CityRelocation { get; private set; }
        public SessionCityDataTable SessionCity { get; private set; }

        public DSCityRelocation()
        {
            DataSetName = "DSCityRelocation";
            Tables.Add(City = new CityDataTable());
            Tables.Add(CityRelocation = new CityRelocationDataTable());
            Tables.Add(SessionCity = new SessionCityDataTable());
        }

        public partial class CityDataTable : DataTable, System.Collections.IEnumerable
        {
            public CityDataTable()
            {
                TableName = "City";
                Columns.Add("cityname", typeof(string));
                PrimaryKey = new[] { Columns["cityname"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new CityDataTable();
            protected override Type GetRowType() => typeof(CityRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CityRow(builder);
            public CityRow this[int index] => (CityRow)Rows[index];
            public CityRow NewCityRow() => (CityRow)NewRow();
            public void AddCityRow(CityRow row) => Rows.Add(row);
        }

        public partial class CityRow : DataRow
        {
            internal CityRow(DataRowBuilder builder) : base(builder) { }
            public string cityname { get => this["cityname"] as string; set => this["cityname"] = value; }
        }

        public partial class CityRelocationDataTable : DataTable, System.Collections.IEnumerable
        {
            public CityRelocationDataTable()
            {
                TableName = "CityRelocation";
                Columns.Add("cityname", typeof(string));
                Columns.Add("relocation", typeof(string));
                PrimaryKey = new[] { Columns["cityname"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new CityRelocationDataTable();
            protected override Type GetRowType() => typeof(CityRelocationRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CityRelocationRow(builder);
            public CityRelocationRow this[int index] => (CityRelocationRow)Rows[index];
            public CityRelocationRow NewCityRelocationRow() => (CityRelocationRow)NewRow();
            public void AddCityRelocationRow(CityRelocationRow row) => Rows.Add(row);
            public CityRelocationRow FindBycityname(string cityname) => (CityRelocationRow)Rows.Find(new object[] { cityname });
        }

        public partial class CityRelocationRow : DataRow
        {
            internal CityRelocationRow(DataRowBuilder builder) : base(builder) { }
            public string cityname { get => this["cityname"] as string; set => this["cityname"] = value; }
            public string relocation { get => this["relocation"] as string; set => this["relocation"] = value; }
        }

        public partial class SessionCityDataTable : DataTable, System.Collections.IEnumerable
        {
            public SessionCityDataTable()
            {
                TableName = "SessionCity";
                Columns.Add("sessionid", typeof(string));
                Columns.Add("cityname", typeof(string));
                PrimaryKey = new[] { Columns["sessionid"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new SessionCityDataTable();
            protected override Type GetRowType() => typeof(SessionCityRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SessionCityRow(builder);
            public SessionCityRow this[int index] => (SessionCityRow)Rows[index];
            public SessionCityRow NewSessionCityRow() => (SessionCityRow)NewRow();
            public void AddSessionCityRow(SessionCityRow row) => Rows.Add(row);
            public SessionCityRow FindBysessionid(string sessionid) => (SessionCityRow)Rows.Find(new object[] { sessionid });
        }

        public partial class SessionCityRow : DataRow
        {
            internal SessionCityRow(DataRowBuilder builder) : base(builder) { }
            public string sessionid { get => this["sessionid"] as string; set => this["sessionid"] = value; }
            public string cityname { get => this["cityname"] as string; set => this["cityname"] = value; }
        }

        public partial class CityRowChangeEvent { private CityRow eventRow; }
        public partial class CityRelocationRowChangeEvent { private CityRelocationRow eventRow; }
        public partial class SessionCityRowChangeEvent { private SessionCityRow eventRow; }
    }
}

namespace SolteTro.LR.DS
{
    /// <summary>The city relocation settings under the name PublicData's code uses (DSCityRelocation's tables).</summary>
    public class CityRelocationDS : ParametersSetting.DSCityRelocation
    {
    }
}

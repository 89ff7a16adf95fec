// Typed dataset of the operators and the live chats (PublicData.ods), written from its callers: Chattb keyed by sessionid (its Designer piece adds its columns), Operatortb keyed by Operator.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class OperatorDS : DataSet
    {
        public ChattbDataTable Chattb { get; private set; }
        public OperatortbDataTable Operatortb { get; private set; }

        /// <summary>The chats by session id (older code reads the set as its Chattb table).</summary>
        public DataRowCollection Rows => Chattb.Rows;

        public OperatorDS()
        {
            DataSetName = "OperatorDS";
            Tables.Add(Chattb = new ChattbDataTable());
            Tables.Add(Operatortb = new OperatortbDataTable());
        }

        public partial class ChattbDataTable : DataTable, System.Collections.IEnumerable
        {
            private DataColumn columnid, columnhost_id, columnguest_id, columnSenderType, columnReceiveContentAtBrowser, columnResponseContentAtBrowser, columnPostType, columnPictureSource, columnAllowSendManual, columnIsSendManual, columnAllowReceive, columnIsReceive, columnReceiveDate, columnGroupID, columnTemplateID, columnContentType, columnContent, columnThumbnailContent, columnLabelColor, columnTransformResult, columnTransformResultAfterAnalysis, columnSchedulerID, columnsns_type, columnsns_token, columnsns_id, columnis_follow, columnis_fan, columnis_soflow, columnevidence_id, columnevidence_type, columnevidence_name, columnevidence_offset, columnidentity_offset, columnChosenOpenOn, columnClickHistory, columnevidence_life, columnCurrEvidenceInActive, columnIsSelectedForSchedulerCase, columnRoleType, columnQQ, columnIsDelete, columnLastUpdateBy, columnLastUpdateDate, columnClientOutsideIP, columnClientOutsideCity, columnClientName, columnClientProvince, columnClientPhone, columnBrowserType, columnBrowserVersion, columnEntryUrl, columnStartContentType, columnStartContent, columnGapInSeconds, columnClientFlow, columnEntryUrlInLower, columnUrlDomainInLower, columnTempHostGroupID, columnOperatorHostGroupID, columnNextCasePriority, columnClientPriority, columnTalkPriority, columnCaseHost, columnBrowserTabID, columnClientInputContent, columnLRIsClosed, columnLastMsgGapInSeconds, columnIsMerged, columnMergeCaseReason, columnRawQuery, columnIsSpider, columnClientProgramDir, columnMobileBrand, columnMobileModel, columnReservation1;
            public ChattbDataTable()
            {
                TableName = "Chattb";
                InitializeColumns();
                Columns.Add("sessionid", typeof(string));
                Columns.Add("cname", typeof(string));
                Columns.Add("ChatWords", typeof(string));
                Columns.Add("firsttime", typeof(DateTime));
                Columns.Add("searchkey", typeof(string));
                Columns.Add("firsturl", typeof(string));
                Columns.Add("fromlink", typeof(string));
                Columns.Add("callerid", typeof(string));
                foreach (string c in new[] { "ChatFrom", "blockBy", "visitor", "inTime", "visitorFrom", "sessionName", "visitorWeb", "outtime", "content" }) Columns.Add(c, typeof(string));
                Columns.Add("IsBlock", typeof(int));
                PrimaryKey = new[] { Columns["sessionid"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new ChattbDataTable();
            protected override Type GetRowType() => typeof(ChattbRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ChattbRow(builder);
            public ChattbRow this[int index] => (ChattbRow)Rows[index];
            public ChattbRow NewChattbRow() => (ChattbRow)NewRow();
            public void AddChattbRow(ChattbRow row) => Rows.Add(row);
            public ChattbRow FindBysessionid(string sessionid) => (ChattbRow)Rows.Find(new object[] { sessionid });
        }

        public partial class ChattbRow : DataRow
        {
            internal ChattbRow(DataRowBuilder builder) : base(builder) { }
            public string sessionid { get => this["sessionid"] as string; set => this["sessionid"] = value; }
            public string cname { get => this["cname"] as string; set => this["cname"] = value; }
            public string ChatWords { get => this["ChatWords"] as string; set => this["ChatWords"] = value; }
            public DateTime firsttime { get => (DateTime)this["firsttime"]; set => this["firsttime"] = value; }
            public string searchkey { get => this["searchkey"] as string; set => this["searchkey"] = value; }
            public string firsturl { get => this["firsturl"] as string; set => this["firsturl"] = value; }
            public string fromlink { get => this["fromlink"] as string; set => this["fromlink"] = value; }
            public string callerid { get => this["callerid"] as string; set => this["callerid"] = value; }
        }

        public partial class OperatortbDataTable : DataTable, System.Collections.IEnumerable
        {
            public OperatortbDataTable()
            {
                TableName = "Operatortb";
                Columns.Add("Operator", typeof(string));
                Columns.Add("State", typeof(int));
                Columns.Add("Name", typeof(string));
                Columns.Add("Operator_name", typeof(string), "Operator"); // the records filter lists the operators by it
                PrimaryKey = new[] { Columns["Operator"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new OperatortbDataTable();
            protected override Type GetRowType() => typeof(OperatortbRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OperatortbRow(builder);
            public OperatortbRow this[int index] => (OperatortbRow)Rows[index];
            public OperatortbRow NewOperatortbRow() => (OperatortbRow)NewRow();
            public void AddOperatortbRow(OperatortbRow row) => Rows.Add(row);
            public OperatortbRow AddOperatortbRow(string Operator, int State) => (OperatortbRow)Rows.Add(Operator, State, Operator);
            public OperatortbRow FindByOperator(string Operator) => (OperatortbRow)Rows.Find(new object[] { Operator });
        }

        public partial class OperatortbRow : DataRow
        {
            internal OperatortbRow(DataRowBuilder builder) : base(builder) { }
            public string Operator { get => this["Operator"] as string; set => this["Operator"] = value; }
            public int State { get => (int)this["State"]; set => this["State"] = value; }
            public string Name { get => this["Name"] as string; set => this["Name"] = value; }
        }
    }
}

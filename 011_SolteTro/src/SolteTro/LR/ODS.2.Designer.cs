namespace SolteTro.LR {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ODS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ChattbDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitClass() {
                this.columntype = new global::System.Data.DataColumn("type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype);
                this.columntimestamp = new global::System.Data.DataColumn("timestamp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntimestamp);
                this.columntype_message = new global::System.Data.DataColumn("type_message", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype_message);
                this.columnuser_photo = new global::System.Data.DataColumn("user_photo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuser_photo);
                this.columnusername = new global::System.Data.DataColumn("username", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusername);
                this.columntmp_type = new global::System.Data.DataColumn("tmp_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntmp_type);
                this.columnjsflags = new global::System.Data.DataColumn("jsflags", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjsflags);
                this.columnnote = new global::System.Data.DataColumn("note", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnote);
                this.columndestinataire = new global::System.Data.DataColumn("destinataire", typeof(global::System.Boolean), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndestinataire);
                this.columnrc_pat_name = new global::System.Data.DataColumn("rc_pat_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrc_pat_name);
                this.columnisHideInCal = new global::System.Data.DataColumn("isHideInCal", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisHideInCal);
                this.columnnotPoped = new global::System.Data.DataColumn("notPoped", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnotPoped);
                this.columnrbk = new global::System.Data.DataColumn("rbk", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrbk);
                this.columnarchive = new global::System.Data.DataColumn("archive", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnarchive);
                this.columnpat_id = new global::System.Data.DataColumn("pat_id", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpat_id);
                this.columnuserid = new global::System.Data.DataColumn("userid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuserid);
                this.columnbkflags = new global::System.Data.DataColumn("bkflags", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbkflags);
                this.columnexpire_date = new global::System.Data.DataColumn("expire_date", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnexpire_date);
                this.columndeleted = new global::System.Data.DataColumn("deleted", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndeleted);
                this.columndone = new global::System.Data.DataColumn("done", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndone);
                this.columnorigin_id = new global::System.Data.DataColumn("origin_id", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnorigin_id);
                this.columndestflags = new global::System.Data.DataColumn("destflags", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndestflags);
                this.columnsource = new global::System.Data.DataColumn("source", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsource);
                this.columnevent_id = new global::System.Data.DataColumn("event_id", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnevent_id);
                this.columncsv = new global::System.Data.DataColumn("csv", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncsv);
                columncsv.AllowDBNull = false;
                columncsv.DefaultValue = ((long)(0));
                this.columntilda = new global::System.Data.DataColumn("tilda", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntilda);
                columntilda.AllowDBNull = false;
                columntilda.DefaultValue = ((long)(0));
                this.columndataclassid = new global::System.Data.DataColumn("dataclassid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndataclassid);
                columndataclassid.AllowDBNull = false;
                columndataclassid.DefaultValue = ((long)(0));
                this.columningaty = new global::System.Data.DataColumn("ingaty", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columningaty);
                this.columngid = new global::System.Data.DataColumn("gid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngid);
                this.columnciida = new global::System.Data.DataColumn("ciida", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnciida);
            }
        }
    }
}

#pragma warning restore 1591

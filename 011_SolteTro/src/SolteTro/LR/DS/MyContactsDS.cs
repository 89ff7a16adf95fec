/*
 * Caches references to the named columns of a contact table held in a typed DataSet, so code
 * working with the table can reach each column through a field instead of repeated name lookups.
 * Each field starts null and is filled only when InitVars runs, which reads the columns already
 * present in the table's own Columns collection. The columns must therefore exist before InitVars
 * is called, and it must run again if that collection is replaced.
 */
namespace SolteTro.LR.DS {
    public partial class MyContactsDS : System.Data.DataSet {

        public partial class DataTable1DataTable : global::System.Data.DataTable, System.Collections.IEnumerable {
            
            /// <summary>
            /// Holds the column named "UID"; like every field below, it is null until InitVars
            /// assigns it, and it stays null if the table has no column of that name.
            /// </summary>
            private global::System.Data.DataColumn columnUID;
            
            private global::System.Data.DataColumn columnFirstName;
            
            private global::System.Data.DataColumn columnMiddleName;
            
            private global::System.Data.DataColumn columnLastName;
            
            private global::System.Data.DataColumn columnPreferredName;
            
            private global::System.Data.DataColumn columnOtherName;
            
            private global::System.Data.DataColumn columnTitle;
            
            private global::System.Data.DataColumn columnGivenName;
            
            private global::System.Data.DataColumn columnCompany;
            
            private global::System.Data.DataColumn columnOfficeTitle;
            
            private global::System.Data.DataColumn columnJobTitle;
            
            private global::System.Data.DataColumn columnDepartment;
            
            private global::System.Data.DataColumn columnGender;
            
            private global::System.Data.DataColumn columnHomeAddress;
            
            private global::System.Data.DataColumn columnWorkAddress;
            
            private global::System.Data.DataColumn columnOtherAddress;
            
            private global::System.Data.DataColumn columnOfficeLocation;
            
            private global::System.Data.DataColumn columnNotes;

            private global::System.Data.DataColumn columnExternalID;

            private global::System.Data.DataColumn columnSequence;

            private global::System.Data.DataColumn columnStartDate;

            private global::System.Data.DataColumn columnMigID;

            private global::System.Data.DataColumn columnDOB;

            private global::System.Data.DataColumn columnPreferredEmail;
            
            private global::System.Data.DataColumn columnFirstListed;
            
            private global::System.Data.DataColumn columnLastUpdate;
            
            private global::System.Data.DataColumn columnSynched;
            
            private global::System.Data.DataColumn columnVerified;
            
            private global::System.Data.DataColumn columnUri;

            private global::System.Data.DataColumn columnHomePhone;

            private global::System.Data.DataColumn columnWorkPhone;

            private global::System.Data.DataColumn columnMobilePhone;


            /// <summary>
            /// Rebinds every cached field by looking up each column by name in base.Columns and
            /// overwriting any earlier value; it creates no columns itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {

                // The DataColumnCollection string indexer returns null when no column has the
                // given name, so a missing column leaves its field null instead of throwing here;
                // the failure only shows up later, when code uses that field.
                this.columnUID = base.Columns["UID"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnMiddleName = base.Columns["MiddleName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnPreferredName = base.Columns["PreferredName"];
                this.columnOtherName = base.Columns["OtherName"];
                this.columnTitle = base.Columns["Title"];
                this.columnGivenName = base.Columns["GivenName"];
                this.columnCompany = base.Columns["Company"];
                this.columnOfficeTitle = base.Columns["OfficeTitle"];
                this.columnJobTitle = base.Columns["JobTitle"];
                this.columnDepartment = base.Columns["Department"];
                this.columnGender = base.Columns["Gender"];
                this.columnHomeAddress = base.Columns["HomeAddress"];
                this.columnWorkAddress = base.Columns["WorkAddress"];
                this.columnOtherAddress = base.Columns["OtherAddress"];
                this.columnOfficeLocation = base.Columns["OfficeLocation"];
                this.columnNotes = base.Columns["Notes"];
                this.columnExternalID = base.Columns["ExternalID"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnStartDate = base.Columns["StartDate"];
                this.columnMigID = base.Columns["MigID"];
                this.columnDOB = base.Columns["DOB"];
                this.columnPreferredEmail = base.Columns["PreferredEmail"];
                this.columnFirstListed = base.Columns["FirstListed"];
                this.columnLastUpdate = base.Columns["LastUpdate"];
                // This field and columnVerified are bound to lower-case names, "synched" and
                // "verified", which differ in case from their field names.
                this.columnSynched = base.Columns["synched"];
                this.columnVerified = base.Columns["verified"];
                // columnUri is bound to the column named "hUri", so renaming that column in the
                // schema without changing this string leaves columnUri null.
                this.columnUri = base.Columns["hUri"];
                this.columnHomePhone = base.Columns["HomePhone"];
                this.columnWorkPhone = base.Columns["WorkPhone"];
                this.columnMobilePhone = base.Columns["MobilePhone"];
            }
        }
    }
}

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
            internal void InitVars() {
                this.qFPSqYFxO4d = ((global::System.Data.DataColumn)(base.Columns["TT2D7fOuX"]));
                this.zjCSqyfp5gX = ((global::System.Data.DataColumn)(base.Columns["YIZgrDGgH"]));
                this.QDJSqeXEdGF = ((global::System.Data.DataColumn)(base.Columns["A0YZtG6eR"]));
                this.GHoSqX0Sued = ((global::System.Data.DataColumn)(base.Columns["00E0GnEtZ"]));
                this.yrdSqJ7FC57 = ((global::System.Data.DataColumn)(base.Columns["pticrR9pD"]));
                this.bITSqHOkSEx = ((global::System.Data.DataColumn)(base.Columns["YFdtEILIZ"]));
                this.a76Sq4xEYbw = ((global::System.Data.DataColumn)(base.Columns["VQSP5s1Ko"]));
                this.cuqSqhUmXru = ((global::System.Data.DataColumn)(base.Columns["OZO3CwJoT"]));
                this.rgfSqnDJGM7 = ((global::System.Data.DataColumn)(base.Columns["fvO2URQ6k"]));
                this.TfKSqIREgIw = ((global::System.Data.DataColumn)(base.Columns["PfLRzVVmO"]));
                this.DmrSqtnqbbV = ((global::System.Data.DataColumn)(base.Columns["G4hUepp2K"]));
                this.g2XSqVBi4Qf = ((global::System.Data.DataColumn)(base.Columns["ygRVSTXIy"]));
                this.QOhSqQXsyZ7 = ((global::System.Data.DataColumn)(base.Columns["SgJIn92Ji"]));
                this.d2qSq1Qia9G = ((global::System.Data.DataColumn)(base.Columns["f4eD3oHuv"]));
                this.TuHSqu9eKHU = ((global::System.Data.DataColumn)(base.Columns["PaZvTl3VP"]));
                this.osQSq5nHKpP = ((global::System.Data.DataColumn)(base.Columns["UaaK0o0AG"]));
                this.NYRSqGK9oIk = ((global::System.Data.DataColumn)(base.Columns["qBgxspSf8"]));
                this.GK7SqaQ4W67 = ((global::System.Data.DataColumn)(base.Columns["VahxVwXmY"]));
                this.wF0SqBc3h1N = ((global::System.Data.DataColumn)(base.Columns["Er9RAgPFD"]));
                this.WjsSqFMemwS = ((global::System.Data.DataColumn)(base.Columns["VqYYabPEG"]));
                this.cq4SqLDeAyC = ((global::System.Data.DataColumn)(base.Columns["BFChQEIYM"]));
                this.ehhSqsYn0Gc = ((global::System.Data.DataColumn)(base.Columns["nquWa7Reg"]));
                this.LTASqbmqxA6 = ((global::System.Data.DataColumn)(base.Columns["pjGQwSByz"]));
                this.xWQSq25nJaf = ((global::System.Data.DataColumn)(base.Columns["EPUk6dkEP"]));
                this.orNSqAtJCJ7 = ((global::System.Data.DataColumn)(base.Columns["H2jnXHBYe"]));
                this.xIkSqCFvmBP = ((global::System.Data.DataColumn)(base.Columns["KDIGJPMA0"]));
                this.WtESqDq4xVM = ((global::System.Data.DataColumn)(base.Columns["TPbVXgLih"]));
                this.FihSqWGAKqx = ((global::System.Data.DataColumn)(base.Columns["8KEfoEROe"]));
                this.vKrSqOkBVZY = ((global::System.Data.DataColumn)(base.Columns["OiIboDsKS"]));
                this.FrvSqwb0lPy = ((global::System.Data.DataColumn)(base.Columns["0M76G14kX"]));
                this.XbhSqlqW0mr = ((global::System.Data.DataColumn)(base.Columns["syvEHTMiC"]));
                this.WhHSqRps2RZ = ((global::System.Data.DataColumn)(base.Columns["iNpNi4EqF"]));
                this.HvUSq3iBCrN = ((global::System.Data.DataColumn)(base.Columns["TgtOtP2WK"]));
                this.rbkSqi7N0Ew = ((global::System.Data.DataColumn)(base.Columns["pRNAlHHoD"]));
                this.S4pSqflEoGC = ((global::System.Data.DataColumn)(base.Columns["AWVIs3XWx"]));
                this.P6LSqvNY8HH = ((global::System.Data.DataColumn)(base.Columns["kaxMCraAc"]));
                this.wwiSqrMaOqi = ((global::System.Data.DataColumn)(base.Columns["6dKnWFfbF"]));
                this.i0GSqoybngN = ((global::System.Data.DataColumn)(base.Columns["dKME3oku9"]));
                this.eGnSqpQEk5G = ((global::System.Data.DataColumn)(base.Columns["gvuDvrnad"]));
                this.EYESqzbaFwK = ((global::System.Data.DataColumn)(base.Columns["4qYeu537c"]));
                this.Fy8SS9Be4fZ = ((global::System.Data.DataColumn)(base.Columns["JeYd66cjw"]));
                this.cuBSS6hQsf2 = ((global::System.Data.DataColumn)(base.Columns["PUtKG7AFo"]));
                this.plISSqMqtrB = ((global::System.Data.DataColumn)(base.Columns["Cu5PcHfKs"]));
                this.DHiSSSxKtUv = ((global::System.Data.DataColumn)(base.Columns["Sp6aJQgQ9"]));
                this.UuJSSEKp1G4 = ((global::System.Data.DataColumn)(base.Columns["xMVdkOhOU"]));
                this.hanSSMUEPdy = ((global::System.Data.DataColumn)(base.Columns["4iATFCFVU"]));
                this.KEkSSc26rD9 = ((global::System.Data.DataColumn)(base.Columns["B0H8wBmkG"]));
                this.lZaSS8rw5To = ((global::System.Data.DataColumn)(base.Columns["JlyaLjWjD"]));
                this.pRNSSg8cJ5d = ((global::System.Data.DataColumn)(base.Columns["FnTyVs0MP"]));
                this.aTWSSNLxjlo = ((global::System.Data.DataColumn)(base.Columns["l2g4AHMWv"]));
                this.DL6SS7lCZMK = ((global::System.Data.DataColumn)(base.Columns["YXBg9CHjM"]));
                this.d8fSSZsrUUx = ((global::System.Data.DataColumn)(base.Columns["kEu2AlTVm"]));
                this.csvSSxAHsba = ((global::System.Data.DataColumn)(base.Columns["oRzMapWjc"]));
                this.umVSSPdeZkL = ((global::System.Data.DataColumn)(base.Columns["UOIndjhun"]));
                this.mxtSSTsvnfW = ((global::System.Data.DataColumn)(base.Columns["sxQ6Z8piF"]));
                this.lnCSSj5JFfG = ((global::System.Data.DataColumn)(base.Columns["j51mwQp6x"]));
                this.heqSSkhqKoI = ((global::System.Data.DataColumn)(base.Columns["uq0H9pLf0"]));
                this.Rd2SS0jHxRR = ((global::System.Data.DataColumn)(base.Columns["Column58"]));
                this.I8xSSmr6mVa = ((global::System.Data.DataColumn)(base.Columns["Column59"]));
            }
        }
    }
}

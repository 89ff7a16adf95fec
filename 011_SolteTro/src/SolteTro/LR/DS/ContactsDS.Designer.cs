namespace SolteTro.LR.DS {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ContactsDS : global::System.Data.DataSet {
        public partial class DataTable1DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitColumns() {
                this.Q2f3wCNpvfM = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(14698)]));
                this.q533wnXc5iv = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(16222)]));
                this.rB83wbtFQGS = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238172)]));
                this.WY93wMYYeOd = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238320)]));
                this.Yie3wtJkLZg = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(34556)]));
                this.qoV3wYwCAW2 = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238740)]));
                this.aPq3whp12e6 = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238818)]));
                this.qVX3wobUQcM = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238888)]));
                this.EkR3w03Ym9T = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239640)]));
                this.CXY3wO5qmxT = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(29076)]));
                this.Ks13wZK1kmy = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(217148)]));
                this.BQG3wxPSPtk = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(29058)]));
                this.IlQ3w9B0UB1 = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238584)]));
                this.DQ93wmmD5gF = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(102206)]));
                this.xye3wHoqFiD = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(209084)]));
                this.Ye03wjohuUb = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(170934)]));
                this.sRb3wLc2BdA = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(209098)]));
                this.jdl3wze7pTS = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239566)]));
                this.uKr3WUwvWLS = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(16516)]));
                this.Qwg3WQMCPnv = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239710)]));
                this.NTY3WFZ81yd = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(36802)]));
                this.fHP3Wc6oykl = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239860)]));
                this.lF63W3Gk2Dc = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239930)]));
                this.eDR3WyAYUFh = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(240000)]));
                this.GUh3Ww5oDdt = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(15234)]));
                this.ubI3WWd1G1I = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(145182)]));
                this.AkK3Wf5XLtb = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239410)]));
                this.mso3WuU7LAf = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239488)]));
                this.jI13Wsdakw2 = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(239032)]));
                this.HZV3WaggwSk = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(15248)]));
                this.Muq3WVFD79C = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(238670)]));
                this.sm53WrxD1mR = ((global::System.Data.DataColumn)(base.Columns[dUmdF5k0wtsZjpCcnIS7(240070)]));
            }
        }
    }
}

#pragma warning restore 1591

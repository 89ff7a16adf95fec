namespace SolteTro.LR.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LocalDS_Ext : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class visitorsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitializeColumns() {
				this.oi0llTa6L1 = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(66418))));
				this.mdFlLtJt7l = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16516))));
				this.KJslkeGd78 = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16956))));
				this.J1eDwIMOxn = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(46816))));
				this.yPxDFSHY8X = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16166))));
				this.V1jDWuBSRj = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(67330))));
				this.pXolO4R1dd = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(46582))));
				this.RXTl0MriMQ = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44718))));
				this.U4oDsXsZ3q = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(45478))));
				this.cpLl8KPrny = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16200))));
				this.kssDak8HCI = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(45500))));
				this.Gd3lxIUiei = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44806))));
				this.Ywsl1eaLL8 = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(14698))));
				this.VLAlZs3VUq = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16464))));
				this.SlElbYAraN = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44700))));
				this.Sk4l6pAUVa = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16428))));
				this.Op3ltJFLKM = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44588))));
				this.cXjlYNdVUw = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44654))));
				this.VvDDGem2wC = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16142))));
				this.UVdlSKf4sO = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(15248))));
				this.LTFlMEkHgI = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44746))));
				this.zWED3PkVDS = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(67026))));
				this.i17lHRpvcX = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(36802))));
				this.HDKl9ul4mv = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(15272))));
				this.GtelTZo6rt = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(45458))));
				this.RGmlXg6mSg = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16222))));
				this.P1JDcf6oZb = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16556))));
				this.bEdlomZT40 = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44788))));
				this.pfSlzwqBfj = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16536))));
				this.Uuclinimml = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(15256))));
				this.LYxlh9mfOb = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44764))));
				this.wZZlDjttbc = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16186))));
				this.WRglvY0r82 = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16132))));
				this.KaAlm0JBkZ = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(46782))));
				this.PgRljY4Oar = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44828))));
				this.UyQlgggYrV = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(16578))));
				this.gVclnU2XXD = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44676))));
				this.YtxDVIKJHb = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(104682))));
				this.XKlDun8txR = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(45670))));
				this.VIjDULnEwg = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(171312))));
				this.Lc8DQjrsdb = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(108200))));
				this.iXoDr8o1CZ = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(104694))));
				this.KwfD4YvbYW = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(170934))));
				this.lKcDf2TWyv = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(170920))));
				this.PqvlCPeDEC = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(44738))));
				this.TVvDyyteV5 = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(46792))));
				this.jBqDNNIN9V = ((global::System.Data.DataColumn)(zaolrjJ2ZiygPQZIwf1y(CTWyomJ2SC1v1Ij5rgMJ(this), WvwfEDJ58msqL4KG8inY(66344))));
            }
        }
    }
}

#pragma warning restore 1591

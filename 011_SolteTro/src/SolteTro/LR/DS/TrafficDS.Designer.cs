using System.Data;
namespace SolteTro.LR.DS {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TrafficDS : DataSet {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars(bool initTable) {
            this.PsHQFBIDPHF =
                        ((MonthTBDataTable)(base.Tables["MonthTB"]));
            if ((initTable == true)) {
                if ((this.PsHQFBIDPHF != null)) {
                    this.PsHQFBIDPHF.InitVars();
                }
            }
            this.mQ8QFKLf7Uc =
                        ((DayTbDataTable)(base.Tables["DayTb"]));
            if ((initTable == true)) {
                if ((this.mQ8QFKLf7Uc != null)) {
                    this.mQ8QFKLf7Uc.InitVars();
                }
            }
            this.wpsQFdun7wE =
                        ((IPFromTBDataTable)(base.Tables["IPFromTB"]));
            if ((initTable == true)) {
                if ((this.wpsQFdun7wE != null)) {
                    this.wpsQFdun7wE.InitVars();
                }
            }
            this.ed7QFqLHTT6 =
                        ((SearchLinkTBDataTable)(base.Tables["SearchLinkTB"]));
            if ((initTable == true)) {
                if ((this.ed7QFqLHTT6 != null)) {
                    this.ed7QFqLHTT6.InitVars();
                }
            }
            this.TVBQFPek9U2 =
                        ((SearchKeyTBDataTable)(base.Tables["SearchKeyTB"]));
            if ((initTable == true)) {
                if ((this.TVBQFPek9U2 != null)) {
                    this.TVBQFPek9U2.InitVars();
                }
            }
            this.RBPQF759GHu =
                        ((FriendLinkTBDataTable)(base.Tables["FriendLinkTB"]));
            if ((initTable == true)) {
                if ((this.RBPQF759GHu != null)) {
                    this.RBPQF759GHu.InitVars();
                }
            }
            this.DhuQFeRvKgL =
                        ((TopWebPageTBDataTable)(base.Tables["TopWebPageTB"]));
            if ((initTable == true)) {
                if ((this.DhuQFeRvKgL != null)) {
                    this.DhuQFeRvKgL.InitVars();
                }
            }
            this.AT7QF2jjsCB =
                        ((TimeIntervalDataTable)(base.Tables["TimeIntervalTB"]));
            if ((initTable == true)) {
                if ((this.AT7QF2jjsCB != null)) {
                    this.AT7QF2jjsCB.InitVars();
                }
            }
            this.t7mQFIwdOfw =
                        ((dailyDataTable)(base.Tables["daily"]));
            if ((initTable == true)) {
                if ((this.t7mQFIwdOfw != null)) {
                    this.t7mQFIwdOfw.InitVars();
                }
            }
            this.CVjQFAEqWAW =
                        ((intervalDataTable)(base.Tables["interval"]));
            if ((initTable == true)) {
                if ((this.CVjQFAEqWAW != null)) {
                    this.CVjQFAEqWAW.InitVars();
                }
            }
            this.mgNQF1Tj8vZ =
                        ((UVPIDataTable)(base.Tables["UVPITB"]));
            if ((initTable == true)) {
                if ((this.mgNQF1Tj8vZ != null)) {
                    this.mgNQF1Tj8vZ.InitVars();
                }
            }
            this.fr5QFXYm1Xg =
                        ((PVDataTable)(base.Tables["PVTB"]));
            if ((initTable == true)) {
                if ((this.fr5QFXYm1Xg != null)) {
                    this.fr5QFXYm1Xg.InitVars();
                }
            }
            this.EeWQFlCu2Ud =
                        ((MonthTB_NewDataTable)(base.Tables["MonthTB_New"]));
            if ((initTable == true)) {
                if ((this.EeWQFlCu2Ud != null)) {
                    this.EeWQFlCu2Ud.InitVars();
                }
            }
            this.q2CQFDlNi5W =
                        ((daily_NewDataTable)(base.Tables["daily_New"]));
            if ((initTable == true)) {
                if ((this.q2CQFDlNi5W != null)) {
                    this.q2CQFDlNi5W.InitVars();
                }
            }
            this.XeEQF8K1Jcx =
                        ((interval_NewDataTable)(base.Tables["interval_New"]));
            if ((initTable == true)) {
                if ((this.XeEQF8K1Jcx != null)) {
                    this.XeEQF8K1Jcx.InitVars();
                }
            }
            this.ewaQFTn53Q7 =
                        ((UVPI_NewDataTable)(base.Tables["UVPI_New"]));
            if ((initTable == true)) {
                if ((this.ewaQFTn53Q7 != null)) {
                    this.ewaQFTn53Q7.InitVars();
                }
            }
            this.aVKQF6eB9vc =
                        ((TopAreaTBDataTable)(base.Tables["TopAreaTB"]));
            if ((initTable == true)) {
                if ((this.aVKQF6eB9vc != null)) {
                    this.aVKQF6eB9vc.InitVars();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            this.DataSetName = "TrafficDS";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/TrafficDS.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.PsHQFBIDPHF = new MonthTBDataTable();
            base.Tables.Add(this.PsHQFBIDPHF);
            this.mQ8QFKLf7Uc = new DayTbDataTable();
            base.Tables.Add(this.mQ8QFKLf7Uc);
            this.wpsQFdun7wE = new IPFromTBDataTable();
            base.Tables.Add(this.wpsQFdun7wE);
            this.ed7QFqLHTT6 = new SearchLinkTBDataTable();
            base.Tables.Add(this.ed7QFqLHTT6);
            this.TVBQFPek9U2 = new SearchKeyTBDataTable();
            base.Tables.Add(this.TVBQFPek9U2);
            this.RBPQF759GHu = new FriendLinkTBDataTable();
            base.Tables.Add(this.RBPQF759GHu);
            this.DhuQFeRvKgL = new TopWebPageTBDataTable();
            base.Tables.Add(this.DhuQFeRvKgL);
            this.AT7QF2jjsCB = new TimeIntervalDataTable();
            base.Tables.Add(this.AT7QF2jjsCB);
            this.t7mQFIwdOfw = new dailyDataTable();
            base.Tables.Add(this.t7mQFIwdOfw);
            this.CVjQFAEqWAW = new intervalDataTable();
            base.Tables.Add(this.CVjQFAEqWAW);
            this.mgNQF1Tj8vZ = new UVPIDataTable();
            base.Tables.Add(this.mgNQF1Tj8vZ);
            this.fr5QFXYm1Xg = new PVDataTable();
            base.Tables.Add(this.fr5QFXYm1Xg);
            this.EeWQFlCu2Ud = new MonthTB_NewDataTable();
            base.Tables.Add(this.EeWQFlCu2Ud);
            this.q2CQFDlNi5W = new daily_NewDataTable();
            base.Tables.Add(this.q2CQFDlNi5W);
            this.XeEQF8K1Jcx = new interval_NewDataTable();
            base.Tables.Add(this.XeEQF8K1Jcx);
            this.ewaQFTn53Q7 = new UVPI_NewDataTable();
            base.Tables.Add(this.ewaQFTn53Q7);
            this.aVKQF6eB9vc = new TopAreaTBDataTable();
            base.Tables.Add(this.aVKQF6eB9vc);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeMonthTB() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeDayTb() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeIPFromTB() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeSearchLinkTB() {
            return false;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeSearchKeyTB() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeFriendLinkTB() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeTopWebPageTB() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeTimeInterval() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializedaily() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeinterval() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeUVPI() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializePV() {
            return false;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeMonthTB_New() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializedaily_New() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeinterval_New() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeUVPI_New() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeTopAreaTB() {
            return false;
        }
    }
}
#pragma warning restore 1591

namespace SolteTro.LR.PriteTra {
    public partial class TrafficDS : global::System.Data.DataSet {
        public partial class UVPI_NewRowChangeEvent : global::System.EventArgs {
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TopAreaTBRowChangeEvent : global::System.EventArgs {
          private global::System.Data.DataRowAction eventAction;
          
          [global::System.Diagnostics.DebuggerNonUserCode]
          [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
          public TopAreaTBRowChangeEvent(TopAreaTBRow row, global::System.Data.DataRowAction action) {
              this.eventRow = row;
              this.eventAction = action;
          }
          
          [global::System.Diagnostics.DebuggerNonUserCode]
          public TopAreaTBRow Row {
              [global::System.Diagnostics.DebuggerNonUserCode]
              [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
              get {
                  return this.eventRow;
              }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCode]
          public global::System.Data.DataRowAction Action {
              [global::System.Diagnostics.DebuggerNonUserCode]
              [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
              get {
                  return this.eventAction;
              }
          }
        }
        
        public delegate void intervalRowChangeEventHandler(object sender, intervalRowChangeEvent e);

        public delegate void interval_NewRowChangeEventHandler(object sender, interval_NewRowChangeEvent e);

        public delegate void dailyRowChangeEventHandler(object sender, dailyRowChangeEvent e);

        public delegate void daily_NewRowChangeEventHandler(object sender, daily_NewRowChangeEvent e);

        public delegate void PVRowChangeEventHandler(object sender, PVRowChangeEvent e);

        public delegate void TimeIntervalRowChangeEventHandler(object sender, TimeIntervalRowChangeEvent e);

        public delegate void UVPIRowChangeEventHandler(object sender, UVPIRowChangeEvent e);

        public delegate void UVPI_NewRowChangeEventHandler(object sender, UVPI_NewRowChangeEvent e);

        public delegate void TopWebPageTBRowChangeEventHandler(object sender, TopWebPageTBRowChangeEvent e);

        public delegate void TopAreaTBRowChangeEventHandler(object sender, TopAreaTBRowChangeEvent e);

        public delegate void MonthTBRowChangeEventHandler(object sender, MonthTBRowChangeEvent e);

        public delegate void MonthTB_NewRowChangeEventHandler(object sender, MonthTB_NewRowChangeEvent e);

        public delegate void DayTbRowChangeEventHandler(object sender, DayTbRowChangeEvent e);

        public delegate void IPFromTBRowChangeEventHandler(object sender, IPFromTBRowChangeEvent e);

        public delegate void FriendLinkTBRowChangeEventHandler(object sender, FriendLinkTBRowChangeEvent e);

        public delegate void SearchLinkTBRowChangeEventHandler(object sender, SearchLinkTBRowChangeEvent e);

        public delegate void SearchKeyTBRowChangeEventHandler(object sender, SearchKeyTBRowChangeEvent e);
    }
}

#pragma warning restore 1591

namespace SolteTro.LR.HistoryData {
    
    
    public partial class LRLocalDS : global::System.Data.DataSet {
        
        public partial class ChatDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        }
    }
}

#pragma warning restore 1591

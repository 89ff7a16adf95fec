/*
 * Holds one visitor's contact data as a plain mutable object: two string identifiers, a DataRow of
 * visitor details and a ModVisitorRobotHuaShuItem. Each property reads or writes its backing field
 * directly, with no validation and no change notification. NoInlining keeps every accessor as a
 * real call. A new instance carries no data until a caller assigns the properties, so consumers
 * must be ready for empty strings and null references.
 */
namespace SolteTro.LR {
    using System.Data;
    
    
    /// <summary>
    /// 对接云端客户数据对象
    /// </summary>
    public class ModGetDataFromRobot_GetContactData {
        
        /// <summary>
        /// Backing field for VisitorCID; the constructor sets it to an empty string, so it is never
        /// null unless a caller assigns null.
        /// </summary>
        private string visitorCID;
        
        /// <summary>
        /// Backing field for VisitorSID; it starts as an empty string in the same way as
        /// visitorCID.
        /// </summary>
        private string visitorSID;
        
        /// <summary>
        /// Stays null until a caller assigns a row, so readers must null-check before indexing
        /// columns.
        /// </summary>
        private global::System.Data.DataRow dataRowVisitorInfo;
        
        /// <summary>
        /// Stays null until assigned; nothing in this class fills it.
        /// </summary>
        private ModVisitorRobotHuaShuItem robotVisitorTuoGuanInfo;
        
        /// <summary>
        /// 访客编号
        /// </summary>
        public string VisitorCID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.visitorCID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.visitorCID = value;
            }
        }
        
        /// <summary>
        /// 访客Sid
        /// </summary>
        public string VisitorSID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.visitorSID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.visitorSID = value;
            }
        }
        
        /// <summary>
        /// 访客信息
        /// </summary>
        public global::System.Data.DataRow DataRowVisitorInfo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.dataRowVisitorInfo;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.dataRowVisitorInfo = value;
            }
        }
        
        /// <summary>
        /// 托管机器人访客信息
        /// </summary>
        public ModVisitorRobotHuaShuItem RobotVisitorTuoGuanInfo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.robotVisitorTuoGuanInfo;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.robotVisitorTuoGuanInfo = value;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModGetDataFromRobot_GetContactData() {
            // Starting the identifiers as empty rather than null lets callers test with
            // string.IsNullOrEmpty or compare to string.Empty without a null check.
            this.VisitorCID = string.Empty;
            this.VisitorSID = string.Empty;
            // The two reference properties start null, which marks that no visitor row or robot
            // record has been attached yet.
            this.DataRowVisitorInfo = null;
            this.RobotVisitorTuoGuanInfo = null;
        }
    }
}

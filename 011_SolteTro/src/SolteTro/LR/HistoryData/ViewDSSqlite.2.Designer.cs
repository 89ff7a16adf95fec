namespace SolteTro.LR.HistoryData {
    
    
    public partial class ViewDSSqlite : global::System.Data.DataSet {
        public partial class Chat_ALLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void InitVars() {
                this.V2EMBPdlWH0 = base.Columns["ChainIdx"];
                this.BF1MBTNqrf0 = base.Columns["IO"];
                this.CYnMBj1iH4P = base.Columns["Method"];
                this.AuPMBkb2mgb = base.Columns["ChatType"];
                this.nFrMB0NoxXk = base.Columns["ChatFont"];
                this.AmEMBmEbEPn = base.Columns["ChatColor"];
                this.q9YMBdJPRh2 = base.Columns["Request"];
                this.LbcMBU88fU5 = base.Columns["PgID"];
                this.I0cMBKyiBjY = base.Columns["PgName"];
                this.cnMMBYqfDy4 = base.Columns["ChatFrom"];
                this.FYKMByIfJs8 = base.Columns["ChatTo"];
                this.J1AMBeg0QaO = base.Columns["ChatContent"];
                this.y49MBXGM2ov = base.Columns["SenderID"];
                this.vrFMBJWAX6k = base.Columns["SenderEname"];
                this.QNvMBHUvIwU = base.Columns["SenderPtitle"];
                this.UUbMB4VR3ng = base.Columns["SenderName"];
                this.VPxMBhrDf65 = base.Columns["ListenerId"];
                this.cqKMBnUqbWe = base.Columns["ListenerEname"];
                this.hUjMBI3gWCL = base.Columns["ListenerPtitle"];
                this.LsEMBtE0Ydx = base.Columns["ListenerName"];
                this.PFBMBVmEAlx = base.Columns["ChatFromCompany"];
                this.mQQMBQZlHnC = base.Columns["ChatToCompanyId"];
                this.WviMB12s9uN = base.Columns["ChatToNameURL"];
                this.eJMMBu6Btuw = base.Columns["ChatToUrl"];
                this.kCeMB5mfC5X = base.Columns["LastModTime"];
                this.KycMBGChbQ7 = base.Columns["TaskCmd"];
                this.LfmMBalfJ25 = base.Columns["TaskFuncName"];
                this.lByMBBb7Cyo = base.Columns["TaskUrl"];
                this.SiqMBFevNix = base.Columns["TaskMethod"];
                this.wCWMBLbehjs = base.Columns["TaskFromCompanyId"];
                this.XCOMBsg5SL0 = base.Columns["TaskToCompanyId"];
                this.v6ZMBb9Emps = base.Columns["TaskFromCompanyName"];
                this.W4nMB2vsUNQ = base.Columns["TaskToCompanyName"];
                this.tIvMBAuQm9H = base.Columns["TaskFromDeptId"];
                this.rCeMBC6wFsf = base.Columns["TaskToDeptId"];
                this.atdMBDkTgJv = base.Columns["TaskFromDeptName"];
                this.RcbMBWby7pL = base.Columns["TaskToDeptName"];
                this.Fo2MBO4YFbd = base.Columns["TaskSenderId"];
                this.hwaMBwQERCO = base.Columns["TaskListenerIds"];
                this.DxuMBll0wq2 = base.Columns["TaskFromEmpId"];
                this.crVMBR8H6nD = base.Columns["TaskToEmpId"];
                this.w6UMB31qDPN = base.Columns["TaskFromEmpName"];
                this.H2YMBifYFPa = base.Columns["TaskToEmpName"];
                this.p3XMBfWPZ3y = base.Columns["TaskCmdArg1"];
                this.XiuMBv4bnTm = base.Columns[44];
                this.U6IMBrto60b = base.Columns[45];
                this.DhxMBoEJ8oU = base.Columns[46];
                this.dq2MBpIoL91 = base.Columns[47];
                this.avKMBzASPpd = base.Columns[48];
                this.zRAMF91AZx4 = base.Columns[49];
                this.gQ2MF6pv5fi = base.Columns[50];
                this.VisMFqpAoN8 = base.Columns[51];
                this.lkpMFSgSYS4 = base.Columns[52];
                this.TaKMFEdqHoa = base.Columns[53];
                this.FVYMFMykalc = base.Columns[54];
                this.CjhMFcP3bdo = base.Columns[55];
                this.l05MF82EClR = base.Columns[56];
                this.FaXMFgEZh3c = base.Columns[57];
                this.EmUMFNvnx8w = base.Columns[58];
                this.EHMMF7UAEZf = base.Columns[59];
                this.DCSMFZSsDxi = base.Columns[60];
                this.LWTMFxeArju = base.Columns[61];
                this.wRVMFPwRTct = base.Columns[62];
            }
        }
    }
}

#pragma warning restore 1591

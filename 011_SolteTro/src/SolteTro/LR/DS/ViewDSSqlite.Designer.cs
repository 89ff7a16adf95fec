namespace SolteTro.LR.DS {
    
    
    public partial class ViewDSSqlite {
        public partial class Chat_ALLDataTable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            internal void InitializeColumns() {
this.columnId = ((global::System.Data.DataColumn)(this.Columns["Id"]));
this.columnmid = ((global::System.Data.DataColumn)(this.Columns["mid"]));
this.columnGm_id = ((global::System.Data.DataColumn)(this.Columns["Gm_id"]));
this.columnuid = ((global::System.Data.DataColumn)(this.Columns["uid"]));
this.columnpid = ((global::System.Data.DataColumn)(this.Columns["pid"]));
this.columnpname = ((global::System.Data.DataColumn)(this.Columns["pname"]));
this.columnWxid = ((global::System.Data.DataColumn)(this.Columns["Wxid"]));
this.columnpname2 = ((global::System.Data.DataColumn)(this.Columns["pname2"]));
this.columnAddress = ((global::System.Data.DataColumn)(this.Columns["Address"]));
this.columnPackageID = ((global::System.Data.DataColumn)(this.Columns["PackageID"]));
this.columnPackageName = ((global::System.Data.DataColumn)(this.Columns["PackageName"]));
this.columnIMEI = ((global::System.Data.DataColumn)(this.Columns["IMEI"]));
this.columnMatchingCode = ((global::System.Data.DataColumn)(this.Columns["MatchingCode"]));
this.columnGroupID = ((global::System.Data.DataColumn)(this.Columns["GroupID"]));
this.columnpFrom = ((global::System.Data.DataColumn)(this.Columns["pFrom"]));
this.columnpType = ((global::System.Data.DataColumn)(this.Columns["pType"]));
this.columnpTitle = ((global::System.Data.DataColumn)(this.Columns["pTitle"]));
this.columnPrize = ((global::System.Data.DataColumn)(this.Columns["Prize"]));
this.columnWxbz = ((global::System.Data.DataColumn)(this.Columns["Wxbz"]));
this.columnLeadName = ((global::System.Data.DataColumn)(this.Columns["LeadName"]));
this.columnrename = ((global::System.Data.DataColumn)(this.Columns["rename"]));
this.columnppid = ((global::System.Data.DataColumn)(this.Columns["ppid"]));
this.columnPictures = ((global::System.Data.DataColumn)(this.Columns["Pictures"]));
this.columnpFromCount = ((global::System.Data.DataColumn)(this.Columns["pFromCount"]));
this.columnPrizeCount = ((global::System.Data.DataColumn)(this.Columns["PrizeCount"]));
this.columnPayID = ((global::System.Data.DataColumn)(this.Columns["PayID"]));
this.columnpYqr = ((global::System.Data.DataColumn)(this.Columns["pYqr"]));
this.columnpFromPrize = ((global::System.Data.DataColumn)(this.Columns["pFromPrize"]));
this.columnpFromPrize2 = ((global::System.Data.DataColumn)(this.Columns["pFromPrize2"]));
this.columnpShipping = ((global::System.Data.DataColumn)(this.Columns["pShipping"]));
this.columnpShipping2 = ((global::System.Data.DataColumn)(this.Columns["pShipping2"]));
this.columngUserId = ((global::System.Data.DataColumn)(this.Columns["gUserId"]));
this.columnFreeCount = ((global::System.Data.DataColumn)(this.Columns["FreeCount"]));
this.columnwetchatFreeCount = ((global::System.Data.DataColumn)(this.Columns["wetchatFreeCount"]));
this.columnmobilephoneWithdrawal = ((global::System.Data.DataColumn)(this.Columns["mobilephoneWithdrawal"]));
this.columnPerpetual = ((global::System.Data.DataColumn)(this.Columns["Perpetual"]));
this.columnyqrid = ((global::System.Data.DataColumn)(this.Columns["yqrid"]));
this.columnMonthCard = ((global::System.Data.DataColumn)(this.Columns["MonthCard"]));
this.columnMenPiao = ((global::System.Data.DataColumn)(this.Columns["MenPiao"]));
this.columnResidue = ((global::System.Data.DataColumn)(this.Columns["Residue"]));
this.columnPayIndex = ((global::System.Data.DataColumn)(this.Columns["PayIndex"]));
this.columnmhash = ((global::System.Data.DataColumn)(this.Columns["mhash"]));
this.columnis_r_green_version = ((global::System.Data.DataColumn)(this.Columns["is_r_green_version"]));
this.columnhttp_wetchat_pid = ((global::System.Data.DataColumn)(this.Columns["http_wetchat_pid"]));
this.columnHaibao = ((global::System.Data.DataColumn)(this.Columns["Haibao"]));
this.columnWinPayId = ((global::System.Data.DataColumn)(this.Columns["WinPayId"]));
this.columnWinPayCode = ((global::System.Data.DataColumn)(this.Columns["WinPayCode"]));
this.columnWinWetchat = ((global::System.Data.DataColumn)(this.Columns["WinWetchat"]));
this.columnWinValue = ((global::System.Data.DataColumn)(this.Columns["WinValue"]));
this.columnWinAddress = ((global::System.Data.DataColumn)(this.Columns["WinAddress"]));
this.columnWinUrl = ((global::System.Data.DataColumn)(this.Columns["WinUrl"]));
this.columnWinEquipID = ((global::System.Data.DataColumn)(this.Columns["WinEquipID"]));
this.columnWinStatus = ((global::System.Data.DataColumn)(this.Columns["WinStatus"]));
this.columnWinOrderID = ((global::System.Data.DataColumn)(this.Columns["WinOrderID"]));
this.columnWinRemark = ((global::System.Data.DataColumn)(this.Columns["WinRemark"]));
this.columnWinMessage = ((global::System.Data.DataColumn)(this.Columns["WinMessage"]));
this.columnWinDateTime = ((global::System.Data.DataColumn)(this.Columns["WinDateTime"]));
this.columnWinFirstprize = ((global::System.Data.DataColumn)(this.Columns["WinFirstprize"]));
this.columnWinSecondprize = ((global::System.Data.DataColumn)(this.Columns["WinSecondprize"]));
this.columnWinPrizeCount = ((global::System.Data.DataColumn)(this.Columns["WinPrizeCount"]));
this.columnWinWetchatFreeCount = ((global::System.Data.DataColumn)(this.Columns["WinWetchatFreeCount"]));
this.columnWinFreeCount = ((global::System.Data.DataColumn)(this.Columns["WinFreeCount"]));
this.columnWinMenPiao = ((global::System.Data.DataColumn)(this.Columns["WinMenPiao"]));
this.columnWinMoneyPay = ((global::System.Data.DataColumn)(this.Columns["WinMoneyPay"]));
this.columnWinKindID = ((global::System.Data.DataColumn)(this.Columns["WinKindID"]));
this.columnWinStatus2 = ((global::System.Data.DataColumn)(this.Columns["WinStatus2"]));
this.columnWinMessage2 = ((global::System.Data.DataColumn)(this.Columns["WinMessage2"]));
this.columnWinDateTime2 = ((global::System.Data.DataColumn)(this.Columns["WinDateTime2"]));
this.columnWinStatusButton = ((global::System.Data.DataColumn)(this.Columns["WinStatusButton"]));
}
        }
    }
}

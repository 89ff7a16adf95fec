using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using HistoryRecord;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Services;
using Newtonsoft.Json;
using Xunit;

public class HistoryFrmTests
{
    // Dal reads the database paths once per process, so every test shares one data folder.
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "008_HistoryRecord.Tests") + "/";

    static HistoryFrm NewForm()
    {
        Directory.CreateDirectory(Dir + "LRW10000001/Data/Report");
        PublicData.Instance.HistoryInitData = JsonConvert.DeserializeObject<HistoryRecordInitData>(
            "{\"websiteid\":\"LRW10000001\",\"loginname\":\"admin\",\"dbHistoryFileName\":\"history.db\",\"dbHistoryPWD\":\"\",\"isAdmin\":true,\"dataPath\":\"" + Dir + "\"," +
            "\"chatCategoryList\":[{\"IconIndex\":3,\"Name\":\"A\"},{\"IconIndex\":30,\"Name\":\"B\"}]}");
        PublicData.Instance.HtmlPage = "HistoryRecord/History.html";
        var form = new HistoryFrm(new Dal());
        form.Show();
        return form;
    }

    static string WaitLog(HistoryFrm form, string start)
    {
        for (int i = 0; i < 100; i++)
        {
            string line;
            lock (form.Chromium.ScriptLog) line = form.Chromium.ScriptLog.FirstOrDefault(l => l.StartsWith(start));
            if (line != null) return line;
            System.Windows.Forms.Application.DoEvents(); Thread.Sleep(50);
        }
        return null;
    }

    static void WriteReports(string json) =>
        File.WriteAllText(PublicData.Instance.SelfReportPath, json);

    [Fact]
    public void InitCommonReportList_SendsReportsToFrame()
    {
        using (var form = NewForm())
        {
            WriteReports("[{\"id\":0,\"name\":\"R0\",\"isDefault\":true,\"ColumnList\":[]},{\"id\":2,\"name\":\"R2\",\"ColumnList\":[]}]");
            form.PageCall("SetCommonReportBLL.initCommonReportList()");
            Assert.Equal("frame> recoverCommonReportSetting([{\"reportName\":\"R0\",\"id\":0},{\"reportName\":\"R2\",\"id\":2}])", WaitLog(form, "frame> recover"));
        }
    }

    [Fact]
    public void UpdateReport_DeletingTheDefault_MakesReportZeroDefault()
    {
        using (var form = NewForm())
        {
            WriteReports("[{\"id\":0,\"name\":\"R0\",\"ColumnList\":[]},{\"id\":2,\"name\":\"R2\",\"isDefault\":true,\"ColumnList\":[]}]");
            form.PageCall("SetCommonReportBLL.updateReport(\"2\")");
            var left = ComReportConfig.GetAllReport();
            Assert.Single(left);
            Assert.True(left[0].isDefault);
            Assert.Equal("默认报表", PublicData.Instance.DefaultReportName);
            Assert.NotNull(WaitLog(form, "frame> queryHistoryList()"));
        }
    }

    [Fact]
    public void SetChatCategoryLoadData_MarksTheVisitorsCategories()
    {
        using (var form = NewForm())
        {
            string db = DBConn.GetLRDataPath("LRW10000001", "history.db");
            using (var conn = new SQLiteConnection("data source=" + db))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "drop table if exists Visitors; create table Visitors(id integer, sn text, vtime datetime, sidkind text, my integer);" +
                                      "insert into Visitors(id, sidkind) values (1, '30|');";
                    cmd.ExecuteNonQuery();
                }
            }
            form.PageCall("SetChatCategoryBLL.LoadData(\"{\\\"Id\\\":1}\")");
            string line = WaitLog(form, "mbox> chatkind_list(");
            var items = Newtonsoft.Json.Linq.JArray.Parse(line.Substring(20, line.Length - 21));
            Assert.Equal(new object[] { false, "./Images/Txsz/Icon/3.gif" }, new object[] { (bool)items[0]["IsChecked"], (string)items[0]["IconImg"] });
            Assert.Equal(new object[] { true, "./Images/Txsz/Icon/default.gif" }, new object[] { (bool)items[1]["IsChecked"], (string)items[1]["IconImg"] });
        }
    }

    [Fact]
    public void GetIsAdmin_ReportsTheInitDataFlag()
    {
        using (var form = NewForm())
        {
            form.PageCall("BaiduNMBLL.getIsAdmin()");
            Assert.Equal("newsContentDeal> getIsAdmin(true)", WaitLog(form, "newsContentDeal> "));
        }
    }

    [Fact]
    public void ExecuteGetCSharpTime_ReturnsTheCurrentMinute()
    {
        using (var form = NewForm())
        {
            var time = DateTime.ParseExact((string)form.PageCall("UtilityBLL.JsFrmMainObject_ExecuteGetCSharpTime()"), "yyyy-MM-dd HH:mm", null);
            Assert.True(Math.Abs((DateTime.Now - time).TotalMinutes) < 2);
        }
    }

    [Fact]
    public void GetCurrentReportCategories_SendsDefaultReportColumnsInOrder()
    {
        using (var form = NewForm())
        {
            WriteReports("[{\"id\":5,\"name\":\"R5\",\"isDefault\":true,\"subCategory\":1,\"ColumnList\":[" +
                "{\"name\":\"cname\",\"order\":2,\"visible\":false},{\"name\":\"adminnote\",\"order\":1,\"visible\":true}]}]");
            form.PageCall("SetDisplayColumnBLL.GetCurrentReportCategories_ForSetDisplayColumn()");
            string line = WaitLog(form, "SetDisplayColumn-iframe> Initialize(");
            var output = Newtonsoft.Json.Linq.JObject.Parse(line.Substring(36, line.Length - 37));
            Assert.Equal("R5", (string)output["ReportName"]);
            Assert.Equal(new[] { "adminnote", "cname" }, output["ColumnList"].Select(c => (string)c["name"]).ToArray());
            Assert.Equal(new[] { "备注", "checked", "" }, new[] { (string)output["ColumnList"][0]["text"], (string)output["ColumnList"][0]["visible"], (string)output["ColumnList"][1]["visible"] });
            Assert.True((bool)output["SelectOptionModelList"][1]["selected"]);
        }
    }

    [Fact]
    public void GetLeaveMsgWithFilter_WithNoServerReply_ShowsNoData()
    {
        using (var form = NewForm())
        {
            PublicData.Instance.HistoryInitData.serverurl = "http://localhost:9/";
            form.PageCall("LeaveMsgBLL.GetLeaveMsgWithFilter(\"{\\\"kind\\\":\\\"0\\\",\\\"state\\\":\\\"全部\\\"}\")");
            Assert.NotNull(WaitLog(form, "main> hiddenLoading()"));
            Assert.Contains("main> window.HandleNullData()", form.Chromium.ScriptLog);
        }
    }

    [Fact]
    public void HttpGetHiddenTel_WithNoServerReply_ShowsConnectionFailure()
    {
        using (var form = NewForm())
        {
            PublicData.Instance.HistoryInitData.serverurl = "http://localhost:9";
            form.PageCall("HttpGetHiddenTel(\"t1,636000000000000000,row1,NORESERVE_HF,1\")");
            Assert.NotNull(WaitLog(form, "main> loadClose()"));
            Assert.Contains("main> ShowResultMsgBox('服务器连接失败',2,this)", form.Chromium.ScriptLog);
        }
    }

    [Fact]
    public void GetCustomerTypeBindData_ChecksTheVisitorsType()
    {
        using (var form = NewForm())
        {
            PublicData.Instance.HistoryInitData.customerTypeList = JsonConvert.DeserializeObject<System.Collections.Generic.List<HistoryRecord.Model.Jsons.CustomerColorType>>(
                "[{\"colorName\":\"A\",\"colorIndex\":\"1\"},{\"colorName\":\"B\",\"colorIndex\":\"2\"}]");
            form.PageCall("GetCustomerTypeBindData(\"{\\\"colors\\\":\\\"B\\\"}\")");
            string line = WaitLog(form, "main> SetCustomerTypeColor_Callback(");
            var items = Newtonsoft.Json.Linq.JArray.Parse(line.Substring(36, line.Length - 37));
            Assert.Equal(new[] { 0, 1 }, items.Select(t => (int)t["checked"]).ToArray());
        }
    }

    [Fact]
    public void DetailPaneLinks_AddedLinkIsListedAndDeletedLinkIsGone()
    {
        using (var form = NewForm())
        {
            string name = "L" + Guid.NewGuid().ToString("N");
            form.PageCall("HistoryDetailInfoBLL.ADDLINK(" + JsonConvert.SerializeObject(JsonConvert.SerializeObject(new { Link = "http%3A%2F%2Fs.example%2F%3Fq%3D", Name = name })) + ")");
            form.PageCall("HistoryDetailInfoBLL.COLLECT_DATA_ONCLICK()");
            Assert.Contains("{\"Name\":\"" + name + "\",\"Link\":\"http://s.example/?q=\"}", WaitLog(form, "main> LinkList("));
            form.PageCall("HistoryDetailInfoBLL.DELETE_DATA_ONCLICK(" + JsonConvert.SerializeObject(JsonConvert.SerializeObject(new { Link = "http://s.example/?q=", Name = name })) + ")");
            form.PageCall("HistoryDetailInfoBLL.COLLECT_DATA_ONCLICK()");
            Assert.Single(form.Chromium.ScriptLog.Where(l => l.StartsWith("main> LinkList(") && l.Contains(name)));
        }
    }

    [Fact]
    public void WorkbookWW_WritesTheDefaultReportsColumnsOfTheGivenRows()
    {
        using (var form = NewForm())
        {
            WriteReports("[{\"id\":5,\"name\":\"R5\",\"isDefault\":true,\"ColumnList\":[{\"name\":\"cid\",\"order\":1,\"visible\":true},{\"name\":\"cname\",\"order\":2,\"visible\":true}]}]");
            PublicData.Instance.DefaultReportName = "R5";
            AutoMapper.Mapper.Reset();
            AutoMapper.Mapper.Initialize(cfg => cfg.CreateMap<HistoryRecord.Model.SqliteModel.Chart.V_visitors, HistoryRecord.Model.Dtos.V_visitorsOutputDto>());
            var bll = (HistoryRecord.BusinessLogic.ExportFrmBLL)Activator.CreateInstance(typeof(HistoryRecord.BusinessLogic.ExportFrmBLL),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { form, new Dal() }, null);
            var helper = new NPOIHelper { SaveFile = Dir + "export.xls" };
            var rows = new System.Collections.Generic.List<HistoryRecord.Model.SqliteModel.Chart.V_visitors> { new HistoryRecord.Model.SqliteModel.Chart.V_visitors { id = 7, cid = "c7", cname = "Ann" } };
            Assert.True(bll.WorkbookWW(helper, rows, "2024-01-01", "2024-01-02", 0, false).Result);
            helper.SaveAsFile();
            using (var file = File.OpenRead(Dir + "export.xls"))
            {
                var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(file).GetSheet("Sheet1");
                Assert.Equal("时间范围:2024-01-01 - 2024-01-02", sheet.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal(new[] { "cid", "cname", "c7", "Ann" }, new[] { sheet.GetRow(2).GetCell(0), sheet.GetRow(2).GetCell(1), sheet.GetRow(3).GetCell(0), sheet.GetRow(3).GetCell(1) }.Select(c => c.StringCellValue).ToArray());
            }
        }
    }

    [Fact]
    public void ExportRobotLearn_WithoutAVisitor_ExportsNothingAndHidesTheLoading()
    {
        using (var form = NewForm())
        {
            form.PageCall("ExportFrmBLL.ExportRobotLearn()");
            Assert.NotNull(WaitLog(form, "main> HideLoading();"));
            Assert.Contains("main> ShowLoading('正在导出');", form.Chromium.ScriptLog);
        }
    }

    [Fact]
    public void MakeChatHtmlForExport_VisitorWordWithoutAName_UsesTheDefaultGuestName()
    {
        // The builder's texts are hidden strings, so the parts appear as their markers.
        string html = HistoryRecord.BusinessLogic.ExportFrmBLL.MakeChatHtmlForExport("c1", 2, new DateTime(2024, 1, 2), "hi", "op", "");
        Assert.StartsWith("[str:69282][str:30772][str:33088]", html);
        Assert.EndsWith("[str:33102]hi[str:19408]", html);
    }

    // VisitorArchivesBLL's function names, JSON keys, SQL and page calls are hidden strings: the page calls it by their markers.
    const string VA = "VisitorArchivesBLL.[I18N:";

    [Fact]
    public void VisitorArchivesCompareTag_IgnoresTagOrder()
    {
        using (var form = NewForm())
        {
            Assert.False((bool)form.PageCall(VA + "tm_JavascriptModel_gettaginfo](\"a,b\",\"b,a\")"));
            Assert.True((bool)form.PageCall(VA + "tm_JavascriptModel_gettaginfo](\"a\",\"\")"));
        }
    }

    [Fact]
    public void VisitorArchivesGetTagInfo_ReturnsTheInitDataTags()
    {
        using (var form = NewForm())
        {
            PublicData.Instance.HistoryInitData.tagInfo = Newtonsoft.Json.Linq.JObject.Parse("{\"t1\":\"VIP\"}");
            Assert.Equal("VIP", (string)Newtonsoft.Json.Linq.JObject.Parse((string)form.PageCall(VA + "tm_JSModels_HistoryDetailSystemsInit](1)"))["t1"]);
        }
    }

    [Fact]
    public void VisitorArchivesGet_WithNoArchiveReply_StillShowsTheOperators()
    {
        using (var form = NewForm())
        {
            PublicData.Instance.HistoryInitData.operatorList.AddRange(new[] { "op1", "op2" });
            form.PageCall(VA + "tm_GetVisitorArchives](\"c1,ref,1.2.3.4\")");
            Assert.Contains("\"[I18N:operatorList]\": \"op1[I18N:All_Star]op2\"", WaitLog(form, "main> [I18N:js_ShowVisitorArchives]"));
        }
    }

    [Fact]
    public void VisitorArchivesUpdate_WhenTheSaveFails_BlanksTheReturnedFields()
    {
        using (var form = NewForm())
        {
            form.PageCall(VA + "tm_JSModels_SetSearchButtonEnableDisable](\"{\\\"id\\\":\\\"9\\\",\\\"tag\\\":\\\"t\\\"}\")");
            string line = WaitLog(form, "main> CustomerDetailsSaveComplete");
            Assert.Contains("\"[I18N:result]\": \"[I18N:zero]\"", line);
            Assert.Contains("\"[I18N:tag]\": \"\"", line);
        }
    }

    [Fact]
    public void VisitorArchivesSubmit_WithTheHiddenQuery_AsksToRefreshAndRetry()
    {
        using (var form = NewForm())
        {
            form.PageCall(VA + "tm_JavascriptModel_customerarchivesaveupdate](\"{\\\"id\\\":\\\"1\\\"}\")");
            Assert.NotNull(WaitLog(form, "main> ShowResultMsgBox('[I18N:msg_CustomerArchivesSend_RefreshSubmitTry]',7,this)"));
        }
    }
}

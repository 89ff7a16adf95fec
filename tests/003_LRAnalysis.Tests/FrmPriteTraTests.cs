using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LRAnalysis;
using LRAnalysis.Code;
using Xunit;

public class FrmPriteTraTests
{
    static frmPriteTra Open(string chatkinds = "")
    {
        PublicClass.websiteid = "77";
        PublicClass.chatkinds = chatkinds;
        var form = new frmPriteTra();
        form.Show();
        return form;
    }

    static bool Logged(frmPriteTra form, string text)
    {
        for (int i = 0; i < 100; i++)
        {
            Application.DoEvents();
            lock (form.Chromium.ScriptLog) if (form.Chromium.ScriptLog.Any(l => l.Contains(text))) return true;
            System.Threading.Thread.Sleep(20);
        }
        return false;
    }

    [Fact]
    public void LoadEndStartsTheAnalysisPage()
    {
        using (var form = Open()) Assert.True(Logged(form, "main> StartSenior(\"bgw_analysis\");"));
    }

    [Fact]
    public void KeywordCustomerColumnIsSavedAndReadBack()
    {
        using (var form = Open())
        {
            form.PageCall("EditKeywordCustomerColumn(\"2\\u00085\\u000817\\u001b3\")");
            form.PageCall("GetKeywordCustomerColumn()");
            // talk types outside 1..16 are dropped
            Assert.True(Logged(form, "report> ClosePasswordWindow(\"[][2,5]\");"));
        }
    }

    [Fact]
    public void InitVersionShowsTheSite()
    {
        using (var form = Open())
        {
            form.PageCall("InitVersion()");
            Assert.True(Logged(form, "main> InitVersion(\"77\""));
        }
    }

    [Fact]
    public void WriteJsErrorIgnoresAnEmptyMessage()
    {
        using (var form = Open()) Assert.Null(form.PageCall("WriteJsError(\"\")"));
    }

    [Fact]
    public void CheckDownExcelPurviewTellsThePageTheFlag()
    {
        PublicClass.LRDownLoadExcelPurview = true;
        using (var form = Open())
        {
            form.PageCall("CheckDownExcelPurview()");
            Assert.True(Logged(form, "LRDownloadExcelFlag=1;"));
        }
    }

    [Fact]
    public void SyncProgressFromTheMainClientMovesTheProgressBar()
    {
        using (var form = Open())
        {
            var data = new ImportFromDLL.COPYDATASTRUCT { lpData = "$Sync|3|12|2024-01-05$" };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(data));
            Marshal.StructureToPtr(data, p, false);
            var m = Message.Create(form.Handle, 0x4A, IntPtr.Zero, p);
            typeof(Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { m });
            Marshal.FreeHGlobal(p);
            Assert.True(Logged(form, "LRData_BLHandle_Progress(25.00,\"共12个文件，已完成3个，2024-01-05$\")"));
        }
    }

    [Fact]
    public void BaiduQualityShowColumnsAreSavedAndMarked()
    {
        using (var form = Open())
        {
            form.PageCall("EditBaiduQualityShowColumn(\"satisfactionrate|nosuchcolumn\")");
            form.PageCall("GetBaiduQualityShowColumn()");
            Assert.True(Logged(form, "main> initBaiduQualityShowColumn('onlinetotalnumber,总接待量,0|effecttotalnumber,有效接待量,0|validtotalnumber,质检接待量,0|satisfactionrate,满意度,1|"));
        }
    }

    [Fact]
    public void ChatTalkTypeChoiceIsSavedAndChecked()
    {
        using (var form = Open("1,QQ|2,Web|2,Dup"))
        {
            form.PageCall("EditChatTalkType(\"2\")");
            form.PageCall("GetChatTalkType()");
            Assert.True(Logged(form, "contentFrame> setChatTalkType([{\"id\":1,\"name\":\"QQ\",\"checked\":false},{\"id\":2,\"name\":\"Web\",\"checked\":true}]);"));
        }
    }

    [Fact]
    public void IntegrateCustomerColumnKeepsOrderAndSelection()
    {
        using (var form = Open("1,QQ|2,Web"))
        {
            form.PageCall("EditIntegrateCustomerColumn(\"3\\u00081\\u000812\\u001b2\\u00081\")");
            form.PageCall("GetIntegrateCustomerColumn()");
            Assert.True(Logged(form, "contentFrame> setIntegrateCustomerColumn([{\"id\":1,\"name\":\"QQ\",\"index\":1},{\"id\":2,\"name\":\"Web\",\"index\":0}],[1,3]);"));
        }
    }

    [Fact]
    public void TalkTypesAreSavedAndSentToThePage()
    {
        using (var form = Open("5,Ops"))
        {
            // kinds outside 1..16 and repeats are dropped
            form.PageCall("OnSaveTalkTypes(\"2\\u00082\\u000899\\u001b5\")");
            form.PageCall("OnGetTalkTypes()");
            Assert.True(Logged(form, "mainframe> initTalkTypes({\"timescope\":{\"id\":5,\"name\":\"Ops\",\"check\":true},\"listTalkType\":[2]});"));
        }
    }

    [Fact]
    public void MessageTypesKeepOnlyKindsOneToTen()
    {
        using (var form = Open("5,Ops|6,Web"))
        {
            form.PageCall("OnSaveMessageTypes(\"3\\u00081\\u000811\\u001b6\")");
            form.PageCall("OnGetMessageTypes()");
            Assert.True(Logged(form, "reportFrame> renderMessage('5,Ops,False|6,Web,True','1|3')"));
        }
    }

    [Fact]
    public void TalkingFilterIsSavedAndListed()
    {
        using (var form = Open("5,Ops"))
        {
            form.PageCall("DTALToScriptFuncWithArray_SaveFilter(\"2\\u001b5\")");
            form.PageCall("DTALToScriptFuncWithArray()");
            Assert.True(Logged(form, "main> addtalkingitem('5,Ops,True','2');"));
        }
    }

    [Fact]
    public void WebingsSelectionIsSavedAndMarked()
    {
        using (var form = Open("5,Ops|6,Web"))
        {
            form.PageCall("CfrV8Handler_CfrSetWebLinkWeb(\"6\")");
            form.PageCall("CfrV8Handler_CfrGetWebings()");
            Assert.True(Logged(form, "main> J2C_SetWebings(\"5,Ops,False,6,Web,True\")"));
        }
    }

    [Fact]
    public void LastQueryParamIsSavedAndSent()
    {
        using (var form = Open("5,Ops"))
        {
            form.PageCall("SaveQueryParam(\"3\\u00081\\u001b5\")");
            form.PageCall("GetLastQueryParam()");
            Assert.True(Logged(form, "main> wk_lr_queryparam('5:Ops:1|1,3')"));
        }
    }

    [Fact]
    public void SearchConditionWithoutSeparatorSelectsNothing()
    {
        using (var form = Open("5,Ops"))
        {
            form.PageCall("JSObject_SaveLog(\"3\")");
            form.PageCall("JSObject_Search()");
            Assert.True(Logged(form, "{listtalkType:[{id:5,name:'Ops',checked:false}],listkind:''}"));
        }
    }

    [Fact]
    public void ReportConditionIsSavedAndSentToTheReportFrame()
    {
        using (var form = Open("5,Ops"))
        {
            form.PageCall("GetLRAnalysis(\"\")");
            form.PageCall("NewFunction()");
            Assert.True(Logged(form, "frameReport> NewFunction?5,Ops,False&CountColumnTypeList=1,2,3,4,5,6,7,8,9,10"));
        }
    }

    [Fact]
    public void ParametersThatCannotBeStoredTellThePageTheExportFailed()
    {
        PublicClass.serverurl = "";
        using (var form = Open())
        {
            form.PageCall("PrintFunction_Execute(\"a%7Cb|1,c|2\",\"d|3\")");
            Assert.True(Logged(form, "exportFailed();"));
        }
    }

    [Fact]
    public void ExcelExportRejectsAWorkbookThatIsNotBase64()
    {
        using (var form = Open())
        {
            form.PageCall("ExportExcel(\"0\",\"data:application/vnd.ms-excel;base64,%%\",\"2020/01/02\",\"x\")");
            Assert.True(Logged(form, "main> exportExcelError();"));
        }
    }

    [Theory]
    [InlineData("CancelBackGroundWorker()")]
    [InlineData("Js_CancelLoadData()")]
    [InlineData("OnStopExecute()")]
    [InlineData("StopReport_Bind()")]
    [InlineData("helper()")]
    public void CancelAsksTheRunningAnalysisToStop(string call)
    {
        using (var form = Open())
        {
            form.PageCall("StartSeniorSearch(\"FluxDay|2024-01-01|2024-01-31\")");
            form.PageCall(call);
            var worker = (System.ComponentModel.BackgroundWorker)typeof(frmPriteTra)
                .GetField("bgw_analysis", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(worker.CancellationPending);
        }
    }
}

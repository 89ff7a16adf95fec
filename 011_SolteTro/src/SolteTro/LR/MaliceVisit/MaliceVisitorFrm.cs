/*
 * Runs the form's background work on a BackgroundWorker thread, branching on the shared
 * CurrentCommand field to load attack data, query local date records, upload a zipped package,
 * call the server's reveptionform endpoints, or export the result grid to an Excel workbook. The
 * caller must set CurrentCommand before starting the worker and pass an e.Argument shaped for that
 * command: a string for LoadData, a string array for the upload and Http commands, an object array
 * for QueryDates, and a string array holding the destination path for ExportExcel. Each branch
 * reports through e.Result, whose type differs by command, or through e.Cancel.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Briretro_Http;

namespace SolteTro.LR.MaliceVisit
{
    /// <summary>
    /// 重点访人相关信息查询
    /// </summary>
    public partial class MaliceVisitorFrm : Form
    {
        #region 后台处理
        /// <summary>
        /// 按当前命令执行加载、查询、上传或导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunExportWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        	// Sets the worker thread's UI culture from the cached language setting, so resources
        	// looked up on this thread use the configured language rather than the thread's own
        	// default.
        	Thread.CurrentThread.CurrentUICulture = new CultureInfo((string) GetCachedValue(GetLanguage(GetAppSettings())));
        	BackgroundWorker loadWorker = sender as BackgroundWorker;						//后台操作对象
        	if (CurrentCommand == "LoadData")
        	{
        		AttackDS ds = (AttackDS) LoadAttackData(e.Argument.ToString());
        		e.Result = ds;
        		return;
        	}
        	if (CurrentCommand == "UploadPackage")
        	{
        		// condition[0] and condition[1] go into the package, while condition[2] and
        		// condition[3] are only echoed back in the success result.
        		string[] condition = (string[]) e.Argument;
        		HttpHandler uploadHandler = new HttpHandler();
        		// 是否需要取消
        		if (loadWorker.CancellationPending)
        		{
        			// Cancellation is checked once, before the package is built; after this point
        			// the upload runs to the end.
        			e.Cancel = true;
        			return;
        		}
        		SetHttpPostMode(uploadHandler, 2);
        		uploadHandler.KeepAlive = true;
        		using (MemoryStream ms = new MemoryStream())
        		{
        			using (StreamWriter writer = new StreamWriter(ms))
        			{
        				// The package is five text lines in a fixed order: encrypted site id,
        				// condition[0], serial number info, condition[1], and encrypted login
        				// name; reordering these lines changes the payload layout.
        				writer.WriteLine(EncryptText(PublicData.siteid, Access.BrowserStartupHelper.AgentName));
        				writer.WriteLine(condition[0]);
        				writer.WriteLine(GetSerialNumberInfo(GetPublicDataInstance()));
        				writer.WriteLine(condition[1]);
        				writer.WriteLine(EncryptText(GetLoginName(GetAppSettings()), Access.BrowserStartupHelper.AgentName));
        				// Flush moves the writer's buffered text into ms before compression, so no
        				// lines are held back in the buffer.
        				writer.Flush();
        				MemoryStream zipMs = new MemoryStream();
        				CompressStreams(ms, zipMs);
        				PostZipFile(uploadHandler, "file", zipMs);
        			}
        		}
        		// The request is sent only here, after the zipped stream has been attached as the
        		// "file" field.
        		string ret = (string) FetchUrl(uploadHandler, GetPublicDataInstance().serverurl + "reveptionform/SelectAttackInfo?k=" + CreateClientStore());
        		if (!uploadHandler.IsSucceed())
        		{
        			// Failure and success results are both string arrays, and they differ by their
        			// first element: "aaaaaaaaaa" with the error message, or "CXzh" with the
        			// response text and conditions 0, 2 and 3.
        			e.Result = new string[] {"aaaaaaaaaa", uploadHandler.ErrorMessage};
        			return;
        		}
        		e.Result = new string[] {"CXzh", ret, condition[0], condition[2], condition[3]};
        		return;
        	}
        	if (CurrentCommand == "QueryDates")
        	{
        		object[] param = (object[]) e.Argument;											//获取条件
        		string cardno = (string) param[0];												//身份证号
        		DateTime Intime = (DateTime) param[1], outtime = (DateTime) param[2];			//起始时间、截止时间
        		int cs = (int) param[3];														//查询库
        		string[] records;
        		// cs chooses the argument slot for the card number: 0 passes it as the first
        		// filter, and any other value passes it as the second.
        		if (cs == 0)
        			records = (string[]) QueryByDateRange(cardno, null, null, Intime, outtime, PendingValues);
        		else
        			records = (string[]) QueryByDateRange(null, cardno, null, Intime, outtime, PendingValues);
        		e.Result = new object[] {cardno, records};
        		return;
        	}
        	if (CurrentCommand.StartsWith("Http"))
        	{
        		// Only the ZHCX command assigns Response; the finally block closes it whether or
        		// not an exception occurs.
        		StreamReader Response = null;
        		try {
        			#region 数据查询处理
        			HttpHandler httpHandler = new HttpHandler();
        			SetHttpPostMode(httpHandler, 2);
        			httpHandler.KeepAlive = true;
        			// 是否需要取消
        			if (loadWorker.CancellationPending)
        			{
        				e.Cancel = true;
        				// Cancellation is checked before and after the request, so a cancel issued
        				// while the request runs still discards its outcome.
        				this.Cursor = Cursors.Default;
        				return;
        			}
        			// The method field is sent for every Http command.
        			httpHandler.AddValue("method", GetSerialNumberInfo(GetPublicDataInstance()));
        			if (CurrentCommand.EndsWith("ZHCX"))
        			{
        				// Appending DateTime.Now.Ticks as the i parameter makes each request URL
        				// differ from the previous one.
        				Response = (StreamReader) FetchUrlStream(httpHandler, GetPublicDataInstance().serverurl + "reveptionform/SelectAttackInfo?k="
        														   + CreateClientStore()
        														   + "&x=" + PublicData.siteid
        														   + "&i=" + DateTime.Now.Ticks);
        			}
        			else if (CurrentCommand.EndsWith("DZZZ"))
        			{
        				string[] condition = (string[]) e.Argument;
        				// Sends the eight condition values under fixed field names in index order
        				// 0 to 7, so e.Argument must hold at least eight strings.
        				httpHandler.AddValue("S4DC7ZPM60XJMYZDUIOW", condition[0]);
        				httpHandler.AddValue("V3GRFSX4LEJO190RDN86", condition[1]);
        				httpHandler.AddValue("N097AD4Q0W6M3ZB21K8L", condition[2]);
        				httpHandler.AddValue("4IARVM6L25UQ1W9BKY3O", condition[3]);
        				httpHandler.AddValue("A9RO076EKLPST5481VNJ", condition[4]);
        				httpHandler.AddValue("UDXVPMZHQ0T4BW39J2NY", condition[5]);
        				httpHandler.AddValue("B5LOY6MJ12UIK4VPW30C", condition[6]);
        				httpHandler.AddValue("Y8UQG0LM19HJ3NTZKA6X", condition[7]);
        				FetchUrl(httpHandler, GetPublicDataInstance().serverurl + "reveptionform/InsertAttackInfo?k="
        								  + CreateClientStore()
        								  + "&x=" + PublicData.siteid
        								  + "&i=" + DateTime.Now.Ticks);
        			}
        			else if (CurrentCommand.EndsWith("OCXCX"))
        			{
        				httpHandler.AddValue("S4DC7ZPM60XJMYZDUIOW", PublicData.siteid);
        				httpHandler.AddValue("V3GRFSX4LEJO190RDN86", GetLoginName(GetAppSettings()));
        				string[] condition = (string[]) e.Argument;
        				// When CheckIntValue returns 0, condition[1] goes under one field name;
        				// any other number sends it under a different field. condition[0] is not
        				// sent here.
        				int numOption = CheckIntValue(condition[2]);
        				if (numOption == 0) //全部
        					httpHandler.AddValue("N097AD4Q0W6M3ZB21K8L", condition[1]);
        				else //其中
        					httpHandler.AddValue("4IARVM6L25UQ1W9BKY3O", condition[1]);
        				FetchUrl(httpHandler, GetPublicDataInstance().serverurl + "reveptionform/InsertAttackInfo?k="
        								  + CreateClientStore()
        								  + "&x=" + PublicData.siteid
        								  + "&i=" + DateTime.Now.Ticks);
        			}
        			else if (CurrentCommand == "GJGJ")
        			{
        				string[] condition = (string[]) e.Argument;
        				// 增加查询条件
        				httpHandler.AddValue("S4DC7ZPM60XJMYZDUIOW", condition[0]);
        				httpHandler.AddValue("V3GRFSX4LEJO190RDN86", condition[1]);
        				httpHandler.AddValue("N097AD4Q0W6M3ZB21K8L", condition[2]);
        				httpHandler.AddValue("4IARVM6L25UQ1W9BKY3O", condition[3]);
        				httpHandler.AddValue("A9RO076EKLPST5481VNJ", condition[4]);
        				httpHandler.AddValue("UDXVPMZHQ0T4BW39J2NY", condition[5]);
        				httpHandler.AddValue("B5LOY6MJ12UIK4VPW30C", condition[6]);
        				httpHandler.AddValue("Y8UQG0LM19HJ3NTZKA6X", condition[7]);
        				FetchUrl(httpHandler, GetPublicDataInstance().serverurl + "reveptionform/InsertAttackInfo?k="
        								  + CreateClientStore()
        								  + "&x=" + PublicData.siteid
        								  + "&i=" + DateTime.Now.Ticks);
        			}
        			// 是否需要取消
        			if (loadWorker.CancellationPending)
        			{
        				e.Cancel = true;
        				this.Cursor = Cursors.Default;
        				return;
        			}
        			if (!httpHandler.IsSucceed())
        			{
        				e.Result = httpHandler.ErrorMessage;
        				this.Cursor = Cursors.Default;
        				return;
        			}
        			// The outcome is read from response headers rather than the body; key holds
        			// the header named "bbbbbb" and decides the branch below.
        			string key = (string) ReadNameValue(GetHttpHeaders(httpHandler), "bbbbbb");
        			string value = (string) ReadNameValue(GetHttpHeaders(httpHandler), "aaaaaaaaaa");
        			// A missing key leaves e.Result null. A key other than "CXzh" or "Zqjr"
        			// becomes the result itself. "Zqjr" decompresses the response into a
        			// MemoryStream, returned when non-empty and otherwise replaced by a no-records
        			// message.
        			if (key != null)
        			{
        				if (key == null || key != "CXzh")
        				{
        					if (key == null || key != "Zqjr")
        					{
        						e.Result = key;
        						return;
        					}
        					MemoryStream tempMs = (MemoryStream) DecompressStream(httpHandler, Response, false);
        					if (tempMs.Length > 0)
        					{
        						e.Result = tempMs;
        						return;
        					}
        					e.Result = "没有符合条件的记录";
        					return;
        				}
        				// On "CXzh", DZZZ also stores the entry locally. An empty condition[2]
        				// moves condition[3] into the second slot, conditions 4 to 6 are passed in
        				// both cases, and the argument array is returned.
        				if (CurrentCommand.EndsWith("DZZZ"))
        				{
        					string[] condition = (string[]) e.Argument;
        					if (condition[2] == "")
        						InsertDatesRecord(null, condition[3], condition[4], condition[5], condition[6]);
        					else
        						InsertDatesRecord(condition[2], null, condition[4], condition[5], condition[6]);
        					e.Result = condition;
        				}
        				else if (CurrentCommand.EndsWith("OCXCX"))
        				{
        					// OCXCX returns its own argument unchanged, with no local record.
        					e.Result = e.Argument;
        				}
        				else if (CurrentCommand == "GJGJ")
        				{
        					string[] condition = (string[]) e.Argument;
        					if (condition[2] == "")
        						InsertDatesRecord(null, condition[3], condition[4], condition[5], condition[6]);
        					else
        						InsertDatesRecord(condition[2], null, condition[4], condition[5], condition[6]);
        					e.Result = condition;
        				}
        				else
        					e.Result = key;
        				return;
        			}
        			e.Result = key;
        			#endregion
        		}
        		catch (Exception ex) {
        			// Exceptions are logged and not rethrown, so e.Result stays null for this
        			// command.
        			LogDebug("数据导入查询:" + ex.ToString());
        		} finally {
        			if (Response != null) {
        				Response.Close();
        			}
        		}
        		return;
        	}
        	// Any command not handled above ends without setting a result.
        	if (CurrentCommand != "ExportExcel")
        		return;
        	string[] arguments = (string[]) e.Argument;
        	try {
        		int rowCount = ResultGrid.Rows.Count;
        		int columnCount = ResultGrid.Columns.Count;
        		if (rowCount > 0) {
        			string dest = arguments[0];
        			// The destination path is passed to both the constructor and SetSaveFilePath
        			// before any cell is written.
        			NPOIHelper npoiHelper = new NPOIHelper(dest);
        			SetSaveFilePath(npoiHelper, dest);
        			int sheetIndex = 0;
        			int sheetRowCount = 0;
        			for (int i = 0; i < rowCount; i++) {
        				// A new sheet starts on the first row and after every 60000 data rows,
        				// each sheet with its own header at row 0. For example, 130000 rows fill
        				// Sheet1 and Sheet2 with 60000 each and Sheet3 with 10000.
        				if (sheetRowCount == 0 || sheetRowCount == 60000) {
        					sheetRowCount = 0;
        					sheetIndex++;
        					int headerColumn = 0;
        					// Hidden columns are skipped, and headerColumn advances only for
        					// visible ones, which keeps the headers aligned with the data cells
        					// written below.
        					for (int j = 0; j < columnCount; j++) {
        						if (!ResultGrid.Columns[j].Visible)
        							continue;
        						WriteCellValue(npoiHelper, "Sheet" + sheetIndex.ToString(), 0, headerColumn, ResultGrid.Columns[j].HeaderText);
        						headerColumn++;
        					}
        					FormatSheet(npoiHelper, "Sheet" + sheetIndex.ToString(), 15);
        				}
        				string cellValue = "";
        				int cellColumn = 0;
        				for (int j = 0; j < columnCount; j++) {
        					if (!ResultGrid.Columns[j].Visible)
        						continue;
        					string dataField = ResultGrid.Columns[j].DataPropertyName;
        					// A cell is written unless DataPropertyName is the empty string, but
        					// cellColumn still advances, so such a column stays as a blank cell. A
        					// null cell Value makes ToString throw, and the catch then returns the
        					// exception message.
        					if (dataField == null || dataField != "") {
        						cellValue = ResultGrid.Rows[i].Cells[j].Value.ToString();
        						// Data goes at sheetRowCount + 1 because row 0 of each sheet holds
        						// the header.
        						WriteCellValue(npoiHelper, "Sheet" + sheetIndex.ToString(), sheetRowCount + 1, cellColumn, cellValue);
        					}
        					cellColumn++;
        				}
        				sheetRowCount++;
        			}
        			SaveWorkbookAsFile(npoiHelper);
        		}
        		// "CXzh" is returned even when the grid has no rows and no file is written.
        		e.Result = "CXzh";
        	} catch (Exception ex) {
        		e.Result = ex.Message;
        	}
        }
        #endregion
    }
}

/*
 * Runs the contacts dialog's background work on a BackgroundWorker thread, picking one job by
 * comparing the shared currentStatus field with resource strings. Most jobs build a form post on a
 * Zoos_Http.HttpHandler from the argument fields and PublicData.siteid and send it to a path under
 * the server url. They then read a result code from the response headers and, when it matches the
 * code expected for that job, apply the same change to the local tables through the
 * Add/Update/Delete record helpers. Two jobs skip the upload: one returns report data and one
 * returns a ContactsDS page from LoadDS, while a third writes the grid into Excel files. The
 * caller must set currentStatus and pass an e.Argument shaped for that status before starting the
 * worker, and reads the outcome from e.Result.
 */
#pragma warning disable 109
namespace SolteTro.LR.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using SolteTro.LR.DS;

    public partial class ContactsFrm : Form
    {
        #region 弹出框

        /// <summary>
        /// DoWork handler; e.Result ends up as a status string, a string array, a ContactsDS,
        /// report data or the server's result code, and stays unset when an exception reaches the
        /// outer catch.
        /// </summary>
        private void RunBackgroundJob(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not inherit the UI thread's culture, so it is set from the
            // language setting before any resource string is read.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)GetDataQueryResult(GetLanguageSetting(GetAppSettings())));
            Zoos_Http.HttpHandler http = null;
            // Only the branch that calls GetUrlStream2 assigns response; every other branch leaves
            // it null, and the finally block closes it only when it was assigned.
            System.IO.StreamReader response = null;
            try
            {
                // Report job: e.Argument is a string[] whose index 1 holds the month, and the
                // window runs from now minus the configured history months up to the current time.
                // It returns before the HTTP handler is created, so no cancellation check applies.
                if (currentStatus == (string)GetResourceString(242306))
                {
                    string month = ((string[])e.Argument)[1].ToString();
                    DateTime now = GetCurrentDateTime();
                    // GetCurrentDateTime is called twice, so the window's end is read slightly
                    // later than its start; with 3 history months and a start of 15 May, the
                    // window begins on 15 February.
                    e.Result = GetReportData(month, null, null, now.AddMonths(-GetHistoryDataMonth(GetAppSettings())), GetCurrentDateTime());
                    return;
                }

                // Every upload branch below shares this handler, which is set to post mode 2 with
                // keep-alive and already carries the GetSnInfo value as its first key.
                http = new Zoos_Http.HttpHandler();
                SetHttpPostMode(http, 2);
                SetHttpKeepAlive(http, true);
                AddHttpPostKey(http, GetResourceString(36762), GetSnInfo(GetPublicDataInstance()));

                System.ComponentModel.BackgroundWorker bgWorker = sender as System.ComponentModel.BackgroundWorker;
                // First cancellation check, made before any branch posts; a cancel here skips all
                // network work.
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // e.Argument is an object[] of two values posted as keys; this is the only branch
                // whose response is read as a stream, which the download step further down
                // consumes.
                if (currentStatus == (string)GetResourceString(242332))
                {
                    object[] tempArr = (object[])e.Argument;
                    AddHttpPostKey(http, GetResourceString(14682), tempArr[0].ToString());
                    AddHttpPostKey(http, GetResourceString(36782), tempArr[1].ToString());
                    response = (System.IO.StreamReader)GetUrlStream2(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(101818) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(63506))
                {
                    // Local page load: e.Argument is an object[] of two strings and a bool, and
                    // the limit and totalCount fields are updated by reference for the paging code
                    // that reads them once the worker completes.
                    object[] tempArr = (object[])e.Argument;
                    ContactsDS hisDS = LoadDS(tempArr[0].ToString(), tempArr[1].ToString(), (bool)(tempArr[2]), pageIndex, expectedLength, ref limit, ref totalCount);
                    e.Result = hisDS;
                    return;
                }
                else if (currentStatus == (string)GetResourceString(242356))
                {
                    // Contact save: e.Argument is a string[] of at least 27 fields, each
                    // URL-encoded and joined by single spaces into one line, so a field that holds
                    // a space cannot break the column split.
                    string[] tempArr = e.Argument as string[];
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(memoryStream);
                    char span = ' ';
                    #region
                    streamWriter.WriteLine($"{UrlEncodeText(tempArr[0])}{span}{UrlEncodeText(tempArr[1])}{span}{UrlEncodeText(tempArr[2])}{span}{UrlEncodeText(tempArr[3])}{span}{UrlEncodeText(tempArr[4])}{span}{UrlEncodeText(tempArr[5])}{span}{UrlEncodeText(tempArr[6])}{span}{UrlEncodeText(tempArr[7])}{span}{UrlEncodeText(tempArr[8])}{span}{UrlEncodeText(tempArr[9])}{span}{UrlEncodeText(tempArr[10])}{span}{UrlEncodeText(tempArr[11])}{span}{UrlEncodeText(tempArr[12])}{span}{UrlEncodeText(tempArr[13])}{span}{UrlEncodeText(tempArr[14])}{span}{UrlEncodeText(tempArr[15])}{span}{UrlEncodeText(tempArr[16])}{span}{UrlEncodeText(tempArr[17])}{span}{UrlEncodeText(tempArr[18])}{span}{UrlEncodeText(tempArr[19])}{span}{UrlEncodeText(tempArr[20])}{span}{UrlEncodeText(tempArr[21])}{span}{UrlEncodeText(tempArr[22])}{span}{UrlEncodeText(tempArr[23])}{span}{UrlEncodeText(tempArr[24])}{span}{UrlEncodeText(tempArr[25])}{span}{UrlEncodeText(tempArr[26])}");
                    #endregion
                    // The writer buffers its output, so it is flushed before memoryStream is
                    // compressed; without this the compressed payload could be empty or cut short.
                    streamWriter.Flush();
                    System.IO.MemoryStream returnStream = new System.IO.MemoryStream();
                    // The gzipped copy in returnStream is what gets posted as the file part,
                    // together with the site id.
                    CompressStreams(memoryStream, returnStream);
                    AddPostZipFile2(http, GetResourceString(36794), returnStream);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(101714) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(242382))
                {
                    // Contact delete: e.Argument is the record id as text, posted together with
                    // the site id.
                    string tempstr = e.Argument.ToString();
                    AddHttpPostKey(http, GetResourceString(14698), tempstr);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(101776) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(242412))
                {
                    // Category add: e.Argument holds two strings; the new id is only known from
                    // the response headers, read in the result step.
                    string[] tempArr = (string[])e.Argument;
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    AddHttpPostKey(http, GetResourceString(29158), tempArr[0]);
                    AddHttpPostKey(http, GetResourceString(16132), tempArr[1]);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(242438) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(242494))
                {
                    // Category update: e.Argument holds id, then the two values posted under the
                    // same keys as the add branch.
                    string[] tempArr = (string[])e.Argument;
                    AddHttpPostKey(http, GetResourceString(14698), tempArr[0]);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    AddHttpPostKey(http, GetResourceString(29158), tempArr[1]);
                    AddHttpPostKey(http, GetResourceString(16132), tempArr[2]);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(242522) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(242580))
                {
                    // Category delete: e.Argument is a single id string.
                    string tempstr = (string)e.Argument;
                    AddHttpPostKey(http, GetResourceString(14698), tempstr);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(242612) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(145206))
                {
                    // Service type add, update and delete below mirror the three category branches
                    // with the same argument shapes but different server paths.
                    string[] tempArr = (string[])e.Argument;
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    AddHttpPostKey(http, GetResourceString(29158), tempArr[0]);
                    AddHttpPostKey(http, GetResourceString(16132), tempArr[1]);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(242668) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(145238))
                {
                    string[] tempArr = (string[])e.Argument;
                    AddHttpPostKey(http, GetResourceString(14698), tempArr[0]);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    AddHttpPostKey(http, GetResourceString(29158), tempArr[1]);
                    AddHttpPostKey(http, GetResourceString(16132), tempArr[2]);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(242726) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(145272))
                {
                    string tempstr = (string)e.Argument;
                    AddHttpPostKey(http, GetResourceString(14698), tempstr);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(242786) + GetDataQueryDefault());
                }
                else if (currentStatus == (string)GetResourceString(242844))
                {
                    // Excel export: e.Argument is an object[] whose index 0 selects the data for
                    // ExportExcelData and whose index 1 is the target file path.
                    object[] tempArr = (object[])e.Argument;
                    if (bgWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // This inner try turns any export failure into a two-element result (a
                    // resource message plus ex.Message) rather than letting the outer catch leave
                    // e.Result unset.
                    try
                    {
                        ContactsDS DS = (ContactsDS)ExportExcelData(tempArr[0].ToString());
                        NPOIHelper ExcelHelper = new NPOIHelper(tempArr[1].ToString());
                        SetSaveFilePath(ExcelHelper, tempArr[1].ToString());
                        int sheetNo = 0;
                        int rowNo = 0;
                        DataTable contactsTable = (DataTable)GetDataTable1(DS);
                        // Captured before the loop so the workbook is only saved when there is at
                        // least one row; an empty table still reports the success message below.
                        bool isShowExcelPath = contactsTable.Rows.Count > 0;
                        foreach (DataRow dr0 in contactsTable.Rows)
                        {
                            // Starts a new sheet on the first row and whenever rowNo reaches
                            // 59999, so each sheet holds a header in row 0 and data in rows 1 to
                            // 59999. Tracing it: row 59999 of sheet 1 is written while rowNo is
                            // 59998, the count then reaches 59999, and the next record resets to
                            // row 1 of sheet 2.
                            if (rowNo == 0 || rowNo == 59999)
                            {
                                rowNo = 0;
                                sheetNo++;
                                string headerSheet = (string)GetResourceString(63414) + sheetNo.ToString();
                                int headerCol = 0;
                                // Column 0 of the grid is skipped, and the header and data loops
                                // use identical filters so each header stays above its own data
                                // column.
                                for (int i = 1; i < contactsGrid.ColumnCount; i++)
                                {
                                    DataGridViewColumn column = contactsGrid.Columns[i];
                                    string propertyName = column.DataPropertyName;
                                    // The two decode columns are exported even when hidden in the
                                    // grid, and their headers come from registry items rather than
                                    // from the column header text.
                                    bool isDecodeColumn = propertyName == (string)GetResourceString(239930) || propertyName == (string)GetResourceString(240000);
                                    if (!column.Visible && !isDecodeColumn)
                                    {
                                        continue;
                                    }
                                    if (isDecodeColumn)
                                    {
                                        WriteToCell2(ExcelHelper, headerSheet, 0, headerCol, propertyName == (string)GetResourceString(239930) ? GetServiceRegistryItemU() : GetServiceRegistryItemJ());
                                    }
                                    else
                                    {
                                        WriteToCell2(ExcelHelper, headerSheet, 0, headerCol, GetColumnHeaderText(column));
                                    }
                                    headerCol++;
                                }
                                // Sets a default width of 15 on the new sheet once its header row
                                // has been written.
                                SetDefaultColumnWidth3(ExcelHelper, headerSheet, 15);
                            }

                            // Recomputed from sheetNo so that data rows go to the sheet most
                            // recently created by the header step.
                            string sheetName = (string)GetResourceString(63414) + sheetNo.ToString();
                            int cellCol = 0;
                            for (int i = 1; i < contactsGrid.ColumnCount; i++)
                            {
                                DataGridViewColumn column = contactsGrid.Columns[i];
                                string propertyName = column.DataPropertyName;
                                if (!column.Visible && propertyName != (string)GetResourceString(239930) && propertyName != (string)GetResourceString(240000))
                                {
                                    continue;
                                }

                                string cellText;
                                // Two id columns are replaced by the name looked up in their
                                // category tables; an empty value, the resource placeholder, or an
                                // id with no matching row each export as an empty cell.
                                if (propertyName == (string)GetResourceString(145182))
                                {
                                    cellText = dr0[propertyName].ToString();
                                    if (string.IsNullOrEmpty(cellText) || cellText == (string)GetResourceString(102434))
                                    {
                                        cellText = "";
                                    }
                                    else
                                    {
                                        DataRow categoryRow = (DataRow)FindCategory2ById(GetDataTable2(contactsData), ParseIntValue(cellText));
                                        cellText = categoryRow == null ? "" : categoryRow[(string)GetResourceString(29158)].ToString();
                                    }
                                }
                                else if (propertyName == (string)GetResourceString(239032))
                                {
                                    cellText = dr0[propertyName].ToString();
                                    if (string.IsNullOrEmpty(cellText) || cellText == (string)GetResourceString(102434))
                                    {
                                        cellText = "";
                                    }
                                    else
                                    {
                                        DataRow categoryRow = (DataRow)FindCategory3ById(GetDataTable3(contactsData), ParseIntValue(cellText));
                                        cellText = categoryRow == null ? "" : categoryRow[(string)GetResourceString(29158)].ToString();
                                    }
                                }
                                else if (propertyName == (string)GetResourceString(238320))
                                {
                                    cellText = dr0[propertyName].ToString();
                                    // Maps the two known stored codes to registry labels; any
                                    // other value exports as an empty cell.
                                    if (cellText == (string)GetResourceString(10860))
                                    {
                                        cellText = (string)GetServiceRegistryItemT();
                                    }
                                    else if (cellText == (string)GetResourceString(49816))
                                    {
                                        cellText = (string)GetServiceRegistryItemC();
                                    }
                                    else
                                    {
                                        cellText = "";
                                    }
                                }
                                else if (propertyName == (string)GetResourceString(209098))
                                {
                                    // The stored value is read as DateTime ticks and formatted
                                    // with the worker's current culture.
                                    cellText = new DateTime(ParseLongValue(dr0[propertyName])).ToString();
                                }
                                else if (propertyName == (string)GetResourceString(239930) || propertyName == (string)GetResourceString(240000))
                                {
                                    // These two columns are stored URL-encoded, the same encoding
                                    // the contact save branch applies, so they are decoded for the
                                    // sheet.
                                    cellText = (string)UrlDecodeText(dr0[propertyName].ToString());
                                }
                                else
                                {
                                    cellText = dr0[propertyName].ToString();
                                }

                                // rowNo + 1 keeps data below the header row 0 of the current
                                // sheet.
                                WriteToCell2(ExcelHelper, sheetName, rowNo + 1, cellCol, cellText);
                                cellCol++;
                            }
                            rowNo++;
                        }
                        if (isShowExcelPath)
                        {
                            SaveExcelAsFile(ExcelHelper);
                        }
                        e.Result = new string[1] { (string)GetResourceString(63428) };
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        // Reached for any failure while reading, writing or saving; the message is
                        // also logged.
                        e.Result = new string[2] { (string)GetResourceString(242886), ex.Message };
                        LogDebugMessage((string)GetResourceString(242922) + ex.Message);
                    }
                    return;
                }
                else if (currentStatus == (string)GetResourceString(242992))
                {
                    // Bulk upload: e.Argument is a MemoryStream the caller has already prepared,
                    // posted as the file part without further compression here.
                    System.IO.MemoryStream MemoryStream = (System.IO.MemoryStream)e.Argument;
                    AddPostZipFile2(http, GetResourceString(36794), MemoryStream);
                    AddHttpPostKey(http, GetResourceString(14682), PublicData.siteid);
                    PostHttpRequest(http, ((PublicData)GetPublicDataInstance()).serverurl + GetResourceString(243014) + GetDataQueryDefault());
                }

                // Checked again after the request returns, so a cancel during the post skips the
                // local update; the server may already have applied the change.
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // A transport error returns its message as the result, and no local record is
                // changed.
                if (HasHttpError(http))
                {
                    e.Result = GetHttpErrorMessage(http);
                    return;
                }

                // The server's result code comes from a response header; each branch below
                // compares it against the code expected for its own operation.
                string resultCode = (string)GetNameValueItem(GetHttpHeaders(http), GetResourceString(14742));
                if (currentStatus == (string)GetResourceString(242356))
                {
                    // The local contact copy is only updated once the server reports success, so
                    // the grid never shows an unsaved edit.
                    if (resultCode == (string)GetResourceString(101758))
                    {
                        string[] tempArr = (string[])e.Argument;
                        // tempArr[24] supplies the record id, indexes 17 and 20 are parsed to
                        // integers and index 21 is not passed, so the order here must match the
                        // field order of the save argument built by the caller.
                        UpdateContactRecord(ParseIntValue(tempArr[24]), tempArr[0], tempArr[1], tempArr[2], tempArr[3], tempArr[4], tempArr[5], tempArr[6], tempArr[7], tempArr[8], tempArr[9], tempArr[10], tempArr[11], tempArr[12], tempArr[13], tempArr[14], tempArr[15], tempArr[16], ParseIntValue(tempArr[17]), tempArr[18], tempArr[19], ParseIntValue(tempArr[20]), tempArr[22], tempArr[23], tempArr[25], tempArr[26]);
                    }
                }
                else if (currentStatus == (string)GetResourceString(242382))
                {
                    if (resultCode == (string)GetResourceString(100956))
                    {
                        string tempstr = e.Argument.ToString();
                        DeleteContactRecord(ParseIntValue(tempstr));
                    }
                }
                else if (currentStatus == (string)GetResourceString(242412))
                {
                    if (resultCode == (string)GetResourceString(243064))
                    {
                        // The server returns the new record's id in a header, and the local row is
                        // created under that id so later updates and deletes match it.
                        string newId = (string)GetNameValueItem(GetHttpHeaders(http), GetResourceString(14698));
                        string[] tempArr = (string[])e.Argument;
                        AddCategoryRecord(ParseIntValue(newId), tempArr[0], tempArr[1]);
                    }
                }
                else if (currentStatus == (string)GetResourceString(242494))
                {
                    if (resultCode == (string)GetResourceString(243084))
                    {
                        string[] tempArr = (string[])e.Argument;
                        UpdateCategoryRecord(ParseIntValue(tempArr[0]), tempArr[1]);
                    }
                }
                else if (currentStatus == (string)GetResourceString(242580))
                {
                    if (resultCode == (string)GetResourceString(243106))
                    {
                        string tempstr = (string)e.Argument;
                        DeleteCategoryRecord(ParseIntValue(tempstr));
                    }
                }
                else if (currentStatus == (string)GetResourceString(145206))
                {
                    if (resultCode == (string)GetResourceString(243064))
                    {
                        string newId = (string)GetNameValueItem(GetHttpHeaders(http), GetResourceString(14698));
                        string[] tempArr = (string[])e.Argument;
                        AddServiceTypeRecord(ParseIntValue(newId), tempArr[0], tempArr[1]);
                    }
                }
                else if (currentStatus == (string)GetResourceString(145238))
                {
                    if (resultCode == (string)GetResourceString(243084))
                    {
                        string[] tempArr = (string[])e.Argument;
                        UpdateServiceTypeRecord(ParseIntValue(tempArr[0]), tempArr[1]);
                    }
                }
                else if (currentStatus == (string)GetResourceString(145272))
                {
                    if (resultCode == (string)GetResourceString(243106))
                    {
                        string tempstr = (string)e.Argument;
                        DeleteServiceTypeRecord(ParseIntValue(tempstr));
                    }
                }

                // Independent of the status branches: whenever the server answers with this code,
                // a data package is downloaded and stored, whatever the job.
                if (resultCode != null && resultCode == (string)GetResourceString(58774))
                {
                    string loadId = (string)GetNameValueItem(GetHttpHeaders(http), GetResourceString(9590));
                    // ReadJieyaStream is given the response reader, which only the GetUrlStream2
                    // branch assigns.
                    System.IO.MemoryStream dataStream = (System.IO.MemoryStream)ReadJieyaStream(http, response, false);
                    if (dataStream.Length > 0L)
                    {
                        // SaveDatesToDb signals success by returning a specific resource string;
                        // only then is the load tick advanced to the id from the header, so a
                        // failed save is fetched again next time.
                        if ((string)SaveDatesToDb(dataStream) == (string)GetResourceString(9148))
                        {
                            UpdateLoadTick2(ParseLongString(loadId));
                            e.Result = GetResourceString(101868);
                        }
                        else
                        {
                            e.Result = GetResourceString(101898);
                        }
                        return;
                    }
                    // An empty download leaves the load tick unchanged and reports its own
                    // message.
                    e.Result = GetResourceString(101930);
                }
                else
                {
                    // For any other code the raw code, possibly null, is handed to the completion
                    // handler to interpret.
                    e.Result = resultCode;
                }
            }
            catch (System.Exception ex)
            {
                // Unexpected errors are only logged; e.Result keeps whatever value it had, which
                // is null unless a step above already set it.
                LogDebugMessage((string)GetResourceString(243126) + ex.ToString());
            }
            finally
            {
                // Runs on every exit path, including early returns and exceptions.
                if (response != null)
                {
                    response.Close();
                }

            }
        }
        #endregion
    }
}
#pragma warning restore 109

/*
 * Builds JSON status replies for two background jobs: writing a spreadsheet from the loaded rows,
 * and reading a source file into a table. Each job follows the BackgroundWorker pattern: a DoWork
 * handler does the work and leaves a marker string or an error message in the event's Result, then
 * the matching completion handler turns that Result into a status/message JSON object. The
 * completion handler stores the object in replyTarget as text. Both jobs share the fields
 * sourcePath and replyTarget. The import also reads pendingCount, and the export reads and changes
 * rows in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json.Linq;

namespace DataTableExport
{
    internal partial class DataTableJsonExporter
    {
        /// <summary>
        /// Runs when the spreadsheet export worker finishes. The Result checks match the markers
        /// that WriteExcelWorkbook sets. The reply is built in a local object, so nothing from an
        /// earlier call carries over. On cancellation or a worker error the method returns from
        /// inside the try, so the write to replyTarget at the end does not happen.
        /// </summary>
        private void HandleSubmitCompleted(object a, System.ComponentModel.RunWorkerCompletedEventArgs b)
        {
            Newtonsoft.Json.Linq.JObject response;
            response = new Newtonsoft.Json.Linq.JObject();
            try
            {
                if (b.Cancelled)
                    return;
                if (b.Error != null)
                {
                    response[GetString(221076)] = GetString(52252);
                    response[GetString(758366)] = b.Error.Message;
                    return;
                }
                // A null Result, or the marker written when setting Result itself failed, goes to
                // the generic export-failure text in the else branch.
                if (b.Result != null && b.Result.ToString() != GetString(14732))
                {
                    // Only the success marker from WriteExcelWorkbook counts as success. Any other
                    // string is an exception message caught by the worker and is passed through as
                    // the message.
                    if (b.Result.ToString() == GetString(478050))
                    {
                        response[GetString(221076)] = GetString(52300);
                        response[GetString(758366)] = "";
                    }
                    else
                    {
                        response[GetString(221076)] = GetString(52252);
                        response[GetString(758366)] = b.Result.ToString();
                    }
                }
                else
                {
                    response[GetString(221076)] = GetString(52252);
                    response[GetString(758366)] = GetExportFailedText();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            // This sits outside the try, so it also runs after an exception is logged, sending
            // whatever fields were set before the failure.
            replyTarget[GetString(758382)] = response.ToString();
        }

        /// <summary>
        /// DoWork handler for the export. It writes one header row, then one row per entry in rows,
        /// to the same named sheet. A failing cell write is logged, and the loop moves on to the
        /// next header or row. Only a failure outside those inner try blocks, such as creating the
        /// workbook, replaces the success marker with the exception message.
        /// </summary>
        private void WriteExcelWorkbook(object a, System.ComponentModel.DoWorkEventArgs b)
        {
            SolteTro.LR.NPOIHelper helper;
            int index;
            object[] headers;
            Exception error;
            try
            {
                helper = new SolteTro.LR.NPOIHelper((string)(sourcePath));
                helper.CreateExcel(sourcePath);
                // Blank or whitespace-only values in these two columns are replaced with -1 in the
                // source rows themselves, before anything is written. The change persists after
                // the export.
                for (index = 0; index < rows.Count; index++)
                {
                    if (rows[index][GetString(439190)].ToString().Trim() == "")
                        rows[index][GetString(439190)] = -1;
                    if (rows[index][GetString(439212)].ToString().Trim() == "")
                        rows[index][GetString(439212)] = -1;
                }
                headers = new object[]
                {
                    GetString(14698),
                    GetString(16766),
                    GetString(439170),
                    GetString(24068),
                    GetString(439190),
                    GetString(439212),
                    GetString(1238),
                    GetString(439224)
                };
                // Header i goes to row 0, column i, so the eight headers fill columns 0 to 7 in
                // the order of the array.
                for (index = 0; index < headers.Length; index++)
                {
                    try
                    {
                        helper.SetCellValue(GetString(373546), 0, index, headers[index].ToString());
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        LogError(error);
                    }
                }
                // Data is shifted down one row below the header: rows[0] goes to sheet row 1 and
                // rows[4] to sheet row 5. The column order matches the headers array.
                for (index = 0; index < rows.Count; index++)
                {
                    try
                    {
                        // If any cell in a row throws, the remaining cells of that row are
                        // skipped, but later rows are still written.
                        helper.SetCellValue(GetString(373546), index + 1, 0, rows[index][GetString(14698)].ToString());
                        helper.SetCellValue(GetString(373546), index + 1, 1, rows[index][GetString(16766)].ToString());
                        helper.SetCellValue(GetString(373546), index + 1, 2, rows[index][GetString(439170)].ToString());
                        helper.SetCellValue(GetString(373546), index + 1, 3, rows[index][GetString(24068)].ToString());
                        helper.SetCellValue(GetString(373546), index + 1, 4, rows[index][GetString(439190)].ToString());
                        helper.SetCellValue(GetString(373546), index + 1, 5, rows[index][GetString(439212)].ToString());
                        // Only this column goes through FormatCellValue. The others are written as
                        // their plain ToString text.
                        helper.SetCellValue(GetString(373546), index + 1, 6, FormatCellValue(rows[index][GetString(1238)].ToString()));
                        helper.SetCellValue(GetString(373546), index + 1, 7, rows[index][GetString(439224)].ToString());
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        LogError(error);
                    }
                }
                try
                {
                    // This marker is the value HandleSubmitCompleted treats as success.
                    b.Result = GetString(478050);
                }
                catch (Exception ex)
                {
                    error = ex;
                    b.Result = GetString(14732);
                    LogError(error);
                }
            }
            catch (Exception ex)
            {
                error = ex;
                b.Result = error.Message;
                LogError(error);
            }
        }
        /// <summary>
        /// Creates a new worker for each call and wires ParseXmlToTable, OnProgressChanged and
        /// HandleImportCompleted to it. RunWorkerAsync runs ParseXmlToTable off the calling thread,
        /// and HandleImportCompleted receives its Result.
        /// </summary>
        private void StartImport()
        {
            System.ComponentModel.BackgroundWorker worker;
            bool isBusy;

            worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(ParseXmlToTable);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(OnProgressChanged);
            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleImportCompleted);
            isBusy = worker.IsBusy;
            if (isBusy)
                return;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Nothing in the shown code reports progress, and this handler does nothing.
        /// </summary>
        private void OnProgressChanged(object a, System.ComponentModel.ProgressChangedEventArgs b)
        {
        }
        /// <summary>
        /// Runs when the import worker finishes. Unlike the export handler, it writes into the
        /// shared payload field, so keys set by earlier calls stay in that object. The early
        /// returns for cancellation and worker errors skip the final write to replyTarget.
        /// </summary>
        private void HandleImportCompleted(object a, System.ComponentModel.RunWorkerCompletedEventArgs b)
        {
            bool isValid;
            isValid = !b.Cancelled;
            if (!isValid)
                return;
            isValid = b.Error == null;
            if (!isValid)
            {
                payload[GetString(221076)] = GetString(52252);
                payload[GetString(758366)] = b.Error.Message;
                return;
            }
            // A null Result means ParseXmlToTable produced no rows and caught no exception, and it
            // gets the generic import-failure text.
            if (b.Result != null && b.Result.ToString() != GetString(14732))
            {
                // The success marker is the one ParseXmlToTable sets after BuildHierarchy.
                if (b.Result.ToString() == GetString(758444))
                {
                    payload[GetString(221076)] = GetString(52300);
                    payload[GetString(758366)] = "";
                }
                else if (b.Result.ToString().IndexOf(GetString(758466)) == -1)
                {
                    payload[GetString(221076)] = GetString(52252);
                    payload[GetString(758366)] = b.Result.ToString();
                }
                else
                {
                    payload[GetString(221076)] = GetString(52252);
                    payload[GetString(758366)] = GetImportErrorText();
                }
            }
            else
            {
                payload[GetString(221076)] = GetString(52252);
                payload[GetString(758366)] = GetImportFailedText();
            }
            replyTarget[GetString(758512)] = payload.ToString();
        }

        /// <summary>
        /// DoWork handler for the import. It builds a DataTable from sourcePath, hands it to
        /// BuildHierarchy, and sets the success marker only if the table has at least one row. Any
        /// exception is caught, and its message becomes the Result.
        /// </summary>
        private void ParseXmlToTable(object a, System.ComponentModel.DoWorkEventArgs b)
        {
            try
            {
                System.Xml.XmlNode headerCell;
                StreamReader StreamReaderXML;
                string StreamText;
                System.Data.DataTable dataTable2;
                System.Xml.XmlDocument dDOM;
                System.Xml.XmlElement dRootElement;
                System.Xml.XmlNodeList dMCList;
                System.Xml.XmlNodeList dRowList;
                int dHeaderIndex;
                System.Xml.XmlNode dHeader;
                System.Collections.IEnumerator bm;
                string columnName;
                int dHeadIndex;
                System.Xml.XmlNode dNode;
                System.Data.DataRow dRow;
                int dIndex;
                string cell;
                System.Data.DataTable dataTable1;

                // Only when pendingCount is 2 is the raw text checked for the two markers that
                // select XML parsing. Every other value goes straight to ReadTable and
                // NormalizeTable.
                if (pendingCount == 2)
                {
                    StreamReaderXML = new StreamReader((string)sourcePath);
                    StreamText = StreamReaderXML.ReadToEnd();
                    StreamReaderXML.Close();
                    dataTable2 = null;
                    if (StreamText.Contains(GetString(758574)) || StreamText.Contains(GetString(758654)))
                    {
                        dDOM = new System.Xml.XmlDocument();
                        // With no resolver set, external DTDs and entities referenced by the
                        // document are not fetched while loading.
                        dDOM.XmlResolver = null;
                        try
                        {
                            dDOM.Load(sourcePath);
                        }
                        catch
                        {
                            StreamText = CleanXml(StreamText);
                            dDOM.LoadXml(StreamText);
                        }
                        dRootElement = dDOM.DocumentElement;
                        dMCList = dRootElement.GetElementsByTagName(GetString(19282));
                        // The first element with this tag name holds the table. Each of its child
                        // nodes is one row, and each grandchild is one cell.
                        if (dMCList != null && dMCList.Count > 0)
                        {
                            if (dMCList[0].ChildNodes.Count > 0)
                            {
                                dataTable2 = new System.Data.DataTable();
                                dRowList = dMCList[0].ChildNodes;
                                // The header row is node 0 when it has text, and node 1 otherwise.
                                dHeaderIndex = FindHeaderIndex(dRowList);
                                dHeader = dRowList[dHeaderIndex];
                                bm = dHeader.ChildNodes.GetEnumerator();
                                try
                                {
                                    for (; bm.MoveNext(); )
                                    {
                                        headerCell = (System.Xml.XmlNode)bm.Current;
                                        // Cells with no children add no column, so later columns
                                        // move left by one.
                                        if (!headerCell.HasChildNodes)
                                        {
                                            continue;
                                        }
                                        columnName = headerCell.ChildNodes[0].InnerText;
                                        // DataTable.Columns.Add throws on a duplicate column name.
                                        // The outer catch then reports that message as the Result.
                                        dataTable2.Columns.Add(columnName);
                                    }
                                }
                                finally
                                {
                                    System.IDisposable disp = bm as System.IDisposable;
                                    if (disp != null) 
                                        disp.Dispose();
                                }
                                // Data rows are read from child node 1 onward, whichever index
                                // FindHeaderIndex returned.
                                dHeadIndex = 1;
                                for (; dHeadIndex < dMCList[0].ChildNodes.Count; dHeadIndex++)
                                {
                                    dNode = dMCList[0].ChildNodes[dHeadIndex];
                                    dRow = dataTable2.NewRow();
                                    for (dIndex = 0; dIndex < dNode.ChildNodes.Count; dIndex++)
                                    {
                                        // Empty cells are left as DBNull. Cell i always goes to
                                        // column i, so a row with more cells than there are
                                        // columns throws, and the outer catch reports it.
                                        if (dNode.ChildNodes[dIndex].HasChildNodes)
                                        {
                                            cell = dNode.ChildNodes[dIndex].ChildNodes[0].InnerText;
                                            dRow[dIndex] = cell;
                                        }
                                    }
                                    dataTable2.Rows.Add(dRow);
                                }
                            }
                        }
                    }
                    else
                    {
                        dataTable1 = ReadTable(sourcePath);
                        dataTable2 = NormalizeTable(dataTable1);
                    }
                    // A table with no rows leaves Result null, which HandleImportCompleted reports
                    // as the generic failure.
                    if (dataTable2 != null && dataTable2.Rows.Count > 0)
                    {
                        BuildHierarchy(dataTable2);
                        b.Result = GetString(758444);
                    }
                }
                else
                {
                    dataTable1 = ReadTable(sourcePath);
                    if ((dataTable1 != null) && dataTable1.Rows.Count > 0)
                    {
                        BuildHierarchy(NormalizeTable(dataTable1));
                        b.Result = GetString(758444);
                    }
                }
            }
            catch (Exception ex)
            {
                b.Result = ex.Message;
            }
        }
        /// <summary>
        /// Returns 0 if the first node has any non-empty InnerText, otherwise 1. For example, a
        /// blank first row followed by a row of titles gives 1. The caller checks that the list has
        /// at least one node, so a[0] exists.
        /// </summary>
        private int FindHeaderIndex(System.Xml.XmlNodeList a)
        {
            int b;
            if (!string.IsNullOrEmpty(a[0].InnerText))
            {
                b = 0;
            }
            else
            {
                b = 1;
            }
            return b;
        }
    }
}

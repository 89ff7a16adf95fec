/*
 * Two background-worker flows meet here and talk to callers only through JSON strings handed to
 * reportSink. WriteWorkbook writes the records in the shared JSON array changes into a sheet of
 * the workbook file named by extraTag, one header row and then one row per record.
 * BuildCompletionReport turns the string WriteWorkbook leaves in the worker result into a
 * two-property JSON object. StartWorker runs LoadXmlIntoTable, which reads the file at extraTag
 * either as XML spreadsheet markup or through ImportSpreadsheet and hands a non-empty table to
 * BuildTree, and OnWorkerCompleted then reports the outcome into the shared payload object. Each
 * work method signals its outcome only by the string it stores as the result, and the completion
 * handlers branch on that string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace App.Export
{
    internal partial class BindingHelpers
    {
        /// <summary>
        /// Builds a fresh JSON object from a finished worker and sends it to reportSink. A
        /// cancelled worker returns before the dispatch, so nothing is sent. The error branch also
        /// returns after adding its two properties, so that object is never dispatched either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildCompletionReport(object sender, RunWorkerCompletedEventArgs e)
        {
            // Declared outside the try so that, if building throws, the catch only logs and
            // whatever was added so far is still serialized and dispatched below.
            JObject jobject = new JObject();
            try
            {
                if (IsCancelled(e))
                {
                    return;
                }

                if (GetCompletionError(e) != null)
                {
                    AddJsonProperty(jobject, BoxInt(272072), ParseJToken(BoxInt(65022)));
                    AddJsonProperty(jobject, BoxInt(731040), ParseJToken(GetExceptionMessage(GetCompletionError(e))));
                    return;
                }

                // A null result, or BoxInt(14732), which WriteWorkbook stores when setting its
                // success value throws, reports GetSessionContext() as the second property.
                if (GetWorkerResult(e) == null || EqualsText(GetWorkerResult(e).ToString(), BoxInt(14732)))
                {
                    AddJsonProperty(jobject, BoxInt(272072), ParseJToken(BoxInt(65022)));
                    AddJsonProperty(jobject, BoxInt(731040), ParseJToken(GetSessionContext()));
                }
                else if (EqualsText(GetWorkerResult(e).ToString(), BoxInt(460494)))
                {
                    AddJsonProperty(jobject, BoxInt(272072), ParseJToken(BoxInt(65070)));
                    AddJsonProperty(jobject, BoxInt(731040), ParseJToken(GetExceptionMessage(GetCompletionError(e))));
                }
                else
                {
                    // Any other result is reported verbatim, for example the exception message
                    // that WriteWorkbook stores in its outer catch.
                    AddJsonProperty(jobject, BoxInt(272072), ParseJToken(BoxInt(65022)));
                    AddJsonProperty(jobject, BoxInt(731040), ParseJToken(GetWorkerResult(e).ToString()));
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            DispatchCall(reportSink, BoxInt(731056), SerializeToJson(jobject));
        }

        /// <summary>
        /// Exports changes to the workbook at extraTag. It fills blanks first, then writes the
        /// headers, then the rows, and finally stores a result string for the completion handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteWorkbook(object sender, DoWorkEventArgs e)
        {
            try
            {
                var nPOIHelper = new SolteTro.LR.NPOIHelper((string)extraTag);
                SetSaveFile(nPOIHelper, extraTag);

                // Blank or whitespace-only values under these two keys are replaced by -1 in the
                // shared changes array itself, so those columns never export as empty text. A
                // value of "  " becomes -1.
                for (var i = 0; i < GetJsonCount(changes); i++)
                {
                    if (AreStringsEqual(TrimText(GetJsonTokenItem(GetJsonArrayItem(changes, i), BoxInt(430474)).ToString()), ""))
                    {
                        SetJsonToken(GetJsonArrayItem(changes, i), BoxInt(430474), ToJTokenFromInt(-1));
                    }

                    if (AreStringsEqual(TrimText(GetJsonTokenItem(GetJsonArrayItem(changes, i), BoxInt(430496)).ToString()), ""))
                    {
                        SetJsonToken(GetJsonArrayItem(changes, i), BoxInt(430496), ToJTokenFromInt(-1));
                    }
                }

                // The order of these eight labels fixes the column indexes 0 to 7, and the row
                // loop below writes the same keys in the same order, so both lists must change
                // together.
                var excelHeaders = new object[] { BoxInt(14698), BoxInt(29396), BoxInt(430454), BoxInt(36698), BoxInt(430474), BoxInt(430496), BoxInt(1238), BoxInt(430508) };
                for (var excelDataColumIndex = 0; excelDataColumIndex < excelHeaders.Length; excelDataColumIndex++)
                {
                    // Each header cell has its own try, so one failing cell is logged and the
                    // remaining headers are still written.
                    try
                    {
                        WriteCellValue(nPOIHelper, BoxInt(387924), 0, excelDataColumIndex, excelHeaders[excelDataColumIndex].ToString());
                    }
                    catch (Exception dataEx)
                    {
                        LogException(dataEx);
                    }
                }

                // Row 0 holds the headers, so record i goes to sheet row i + 1. The first record
                // lands on row 1.
                for (var excelDataRowIndex = 0; excelDataRowIndex < GetJsonCount(changes); excelDataRowIndex++)
                {
                    // A failure partway through a record is logged, the rest of that record's
                    // cells stay empty, and the loop goes on to the next record.
                    try
                    {
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 0, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(14698)).ToString());
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 1, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(29396)).ToString());
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 2, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(430454)).ToString());
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 3, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(36698)).ToString());
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 4, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(430474)).ToString());
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 5, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(430496)).ToString());
                        // Only column 6 is URL-decoded before writing. The other values are
                        // written as their plain token text.
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 6, UrlDecodeText(GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(1238)).ToString()));
                        WriteCellValue(nPOIHelper, BoxInt(387924), excelDataRowIndex + 1, 7, GetJsonTokenItem(GetJsonArrayItem(changes, excelDataRowIndex), BoxInt(430508)).ToString());
                    }
                    catch (Exception dataEx)
                    {
                        LogException(dataEx);
                    }
                }

                try
                {
                    SetResult(e, BoxInt(460494));
                }
                catch (Exception excelEx)
                {
                    SetResult(e, BoxInt(14732));
                    LogException(excelEx);
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-cell guards, such as opening the file or the
                // blank-fill loop, stores the exception message as the result, which
                // BuildCompletionReport reports verbatim.
                SetResult(e, GetExceptionMessage(ex));
                LogException(ex);
            }
        }

        /// <summary>
        /// Creates a new BackgroundWorker for each call, attaches the import, progress and
        /// completion handlers, and starts it. The work itself therefore runs off the calling
        /// thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartWorker()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            AddDoWorkHandler(backgroundWorker, new DoWorkEventHandler(LoadXmlIntoTable));
            AddProgressChangedHandler(backgroundWorker, new ProgressChangedEventHandler(OnWorkerProgress));
            AddRunWorkerCompletedHandler(backgroundWorker, new RunWorkerCompletedEventHandler(OnWorkerCompleted));
            if (!IsWorkerBusy(backgroundWorker))
            {
                StartWorker(backgroundWorker);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkerProgress(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reports the import outcome like BuildCompletionReport, but it adds to the shared payload
        /// field instead of a fresh object and has no try/catch. A cancelled run returns early, and
        /// the error branch returns before dispatching.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsCancelled(e))
            {
                return;
            }

            if (GetCompletionError(e) != null)
            {
                AddJsonProperty(payload, BoxInt(272072), ParseJToken(BoxInt(65022)));
                AddJsonProperty(payload, BoxInt(731040), ParseJToken(GetExceptionMessage(GetCompletionError(e))));
                return;
            }

            // A null result means LoadXmlIntoTable found no rows, because it stores a result only
            // after BuildTree succeeds or when an exception is caught.
            if (GetWorkerResult(e) == null || EqualsText(GetWorkerResult(e).ToString(), BoxInt(14732)))
            {
                AddJsonProperty(payload, BoxInt(272072), ParseJToken(BoxInt(65022)));
                AddJsonProperty(payload, BoxInt(731040), ParseJToken(ResolveDefault()));
            }
            else if (EqualsText(GetWorkerResult(e).ToString(), BoxInt(731118)))
            {
                AddJsonProperty(payload, BoxInt(272072), ParseJToken(BoxInt(65070)));
                AddJsonProperty(payload, BoxInt(731040), ParseJToken(""));
            }
            else if (IndexOfText(GetWorkerResult(e).ToString(), BoxInt(731140)) == -1)
            {
                AddJsonProperty(payload, BoxInt(272072), ParseJToken(BoxInt(65022)));
                AddJsonProperty(payload, BoxInt(731040), ParseJToken(GetWorkerResult(e).ToString()));
            }
            else
            {
                AddJsonProperty(payload, BoxInt(272072), ParseJToken(BoxInt(65022)));
                AddJsonProperty(payload, BoxInt(731040), ParseJToken(ResolveCurrent()));
            }

            DispatchCall(reportSink, BoxInt(731186), SerializeToJson(payload));
        }

        /// <summary>
        /// Reads the file at extraTag into a DataTable and passes a copy to BuildTree. The success
        /// value is stored only when the table has at least one row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadXmlIntoTable(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only mode 2 looks at the raw text. Every other mode goes straight to
                // ImportSpreadsheet.
                if (importMode == 2)
                {
                    var sr = new System.IO.StreamReader((string)extraTag);
                    var rawContent = (string)ReadAllText(sr);
                    CloseReader(sr);
                    DataTable xmlTable = null;
                    // If the text contains either marker string it is parsed as XML rows and
                    // cells. Otherwise the file is imported as a spreadsheet.
                    if (ContainsText(rawContent, BoxInt(731248)) || ContainsText(rawContent, BoxInt(731328)))
                    {
                        var doc = new XmlDocument();
                        // The file is loaded from its path first. If that throws, the text already
                        // read is passed through ResolveRecord and parsed from the string instead.
                        try
                        {
                            LoadXmlFile(doc, extraTag);
                        }
                        catch
                        {
                            rawContent = (string)ResolveRecord(rawContent);
                            LoadXmlText(doc, rawContent);
                        }

                        var root = (XmlElement)GetRootElement(doc);
                        // Only the first matching element is used, and its child nodes are the
                        // rows. Both checks must pass, or xmlTable stays null.
                        var nodeList = (XmlNodeList)FindElementsByTag(root, BoxInt(31912));
                        if (nodeList != null && GetNodeCount(nodeList) > 0 &&
                            GetNodeCount(GetChildNodes(GetNodeAt(nodeList, 0))) > 0)
                        {
                            xmlTable = new DataTable();
                            var tempNodeList = (XmlNodeList)GetChildNodes(GetNodeAt(nodeList, 0));
                            // Picks the header row: index 0, or index 1 when the first row's inner
                            // text is empty. With an empty first row, the headers come from row 1
                            // and the data starts at row 2.
                            var headerIndex = CountChildElements(tempNodeList);
                            var tempNode = (XmlNode)GetNodeByIndex(tempNodeList, headerIndex);
                            var enumerator = (IEnumerator)GetNodeEnumerator(GetChildNodes(tempNode));
                            try
                            {
                                while (MoveNextItem(enumerator))
                                {
                                    var node = (XmlNode)GetCurrentItem(enumerator);
                                    // A header cell without children adds no column, which shifts
                                    // the columns that follow it.
                                    if (HasChildren(node))
                                    {
                                        var columnName = (string)GetInnerText(GetNodeByIndex(GetChildNodes(node), 0));
                                        AddColumn(GetColumns(xmlTable), new DataColumn(columnName));
                                    }
                                }
                            }
                            finally
                            {
                                // Disposes the enumerator when it supports IDisposable, as a
                                // foreach would.
                                var disposable = enumerator as IDisposable;
                                if (disposable != null)
                                {
                                    DisposeResource(disposable);
                                }
                            }

                            for (var i = headerIndex + 1; i < GetNodeCount(GetChildNodes(GetNodeAt(nodeList, 0))); i++)
                            {
                                var tempRowNode = (XmlNode)GetNodeByIndex(GetChildNodes(GetNodeAt(nodeList, 0)), i);
                                var newRow = (DataRow)CreateRow(xmlTable);
                                // Cells are placed by their position j in the row, not matched by
                                // header name. Cells without children leave that column unset.
                                for (var j = 0; j < GetNodeCount(GetChildNodes(tempRowNode)); j++)
                                {
                                    if (HasChildren(GetNodeByIndex(GetChildNodes(tempRowNode), j)))
                                    {
                                        var cellText = (string)GetInnerText(GetNodeByIndex(GetChildNodes(GetNodeByIndex(GetChildNodes(tempRowNode), j)), 0));
                                        SetRowValue(newRow, j, cellText);
                                    }
                                }
                                AddRow(GetRows(xmlTable), newRow);
                            }
                        }
                    }
                    else
                    {
                        var importedTable = (DataTable)ImportSpreadsheet(extraTag);
                        xmlTable = (DataTable)CopyTable(importedTable);
                    }

                    // An XML file without the element, or with only a header row, and an empty
                    // import both end here without a result, which OnWorkerCompleted treats as the
                    // null case.
                    if (xmlTable != null && GetCollectionCount(GetRows(xmlTable)) != 0)
                    {
                        BuildTree(xmlTable);
                        SetResult(e, BoxInt(731118));
                    }
                }
                else
                {
                    var importedTable = (DataTable)ImportSpreadsheet(extraTag);
                    if (importedTable != null && GetCollectionCount(GetRows(importedTable)) != 0)
                    {
                        BuildTree((DataTable)CopyTable(importedTable));
                        SetResult(e, BoxInt(731118));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the result, which OnWorkerCompleted reports
                // through its substring check.
                SetResult(e, GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// Returns 1 when the first node's inner text is null or empty, else 0. The caller uses
        /// this as the header row index, and it relies on the caller having checked that rows holds
        /// at least one node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CountChildElements(XmlNodeList rows)
        {
            int result;
            if (!IsNullOrEmptyText(GetInnerText(GetNodeByIndex(rows, 0))))
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
    }
}

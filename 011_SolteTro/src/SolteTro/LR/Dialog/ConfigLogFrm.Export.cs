/*
 * Runs one of three jobs in a BackgroundWorker's DoWork handler, picked by the form's lastCommand
 * field, and reports back only through e.Result. "exportexcel" writes the rows of logData to a
 * spreadsheet through NPOIHelper, laying them out by the visible columns of logGrid. "selectall"
 * loads a DSLog for a time range and search text. Any other command walks month by month from a
 * begin to an end date, posting one HTTP request per month and passing the headers of a returned
 * trainlog.txt on to MivoLia.TransValues. The caller must pass e.Argument as an object array whose
 * first three slots match the chosen branch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Briretro_Http;

namespace SolteTro.LR.Dialog
{
    partial class ConfigLogFrm
    {
        /// <summary>
        /// Result shapes: the export gives a string array of "Success" plus the file path, or
        /// "NoData"; the query gives "Success" plus a DSLog; the monthly download gives true, or an
        /// array of "Error", the failing month and a message, or "Success". An uncaught exception
        /// yields "Error", DateTime.Now and its message.
        /// </summary>
        private void ExportInBackground(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The worker thread does not take the UI culture from the form, so it is set here from
            // the current input language before any culture-dependent work on this thread.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Application.CurrentInputLanguage.Culture.Name);
            object[] arrParms = (object[])e.Argument;
            BackgroundWorker bw = sender as BackgroundWorker;
            // Declared outside the try so the finally block can close the reader from the last
            // monthly response.
            StreamReader pReader = null;
            try
            {
                if (this.lastCommand == "exportexcel")
                {
                    DateTime dtStart = Convert.ToDateTime(arrParms[0]);
                    DateTime dtEnd = Convert.ToDateTime(arrParms[1]);
                    string ExportFile = arrParms[2].ToString();
                    // Set from HasRows below; it decides both whether the workbook is saved and
                    // whether the result is "Success" or "NoData".
                    bool Flag = false;

                    NPOIHelper pNPOIHelper = new NPOIHelper(ExportFile);
                    pNPOIHelper.CreateSheet(ExportFile);

                    int s = 0;
                    try
                    {
                        DataTableReader pTableReader = (DataTableReader)logData.CreateDataReader();
                        try
                        {
                            int pageindex = 0;
                            // Records whether there is any row before Read advances the reader.
                            Flag = pTableReader.HasRows;
                            while (pTableReader.Read())
                            {
                                // Starts a new sheet before the first row and again after every
                                // 59999 data rows. Example: rows 1 to 59999 go to Sheet1 at sheet
                                // rows 1 to 59999, and row 60000 resets pageindex to 0 and becomes
                                // row 1 of Sheet2, under a fresh header.
                                if (pageindex == 59999 || pageindex == 0)
                                {
                                    pageindex = 0;
                                    s++;
                                    // 头
                                    int rowsno = 0, col = 0;
                                    // The header goes on row 0. Hidden columns are skipped without
                                    // taking up a column index, so the header lines up with the
                                    // data cells written below.
                                    for (col = 0; col < logGrid.Columns.Count; col++)
                                    {
                                        try
                                        {
                                            if (logGrid.Columns[col].Visible == false) continue;
                                            // 只有可见项才导出
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), 0, rowsno, logGrid.Columns[col].HeaderText);
                                            rowsno++;
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure on one header cell is logged and skipped,
                                            // so the remaining headers are still written.
                                            LogHelper.WriteLog(ex.Message);
                                            Console.WriteLine(ex);
                                        }
                                    }
                                    pNPOIHelper.SetCellFont("Sheet" + s.ToString(), 17);
                                }
                                // a counts visible columns only and moves on even for a property
                                // name matched by no case, which leaves that cell blank but keeps
                                // later columns in line with their headers.
                                int a = 0, curcol;
                                for (curcol = 0; curcol < logGrid.Columns.Count; curcol++)
                                {
                                    string aa = "";
                                    if (logGrid.Columns[curcol].Visible == false)
                                        continue;
                                    // 只有可见项才导出
                                    switch (logGrid.Columns[curcol].DataPropertyName)
                                    {
                                        // Each listed property is copied as its string form into
                                        // the current sheet at row pageindex + 1, below the header
                                        // on row 0.
                                        case "StationName":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "StationIP":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "billid":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "fileid":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "trainno":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "fileno":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "OperateCommandText":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "HisStateText":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "LastStateText":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "createtime":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "starttime":
                                            aa = pTableReader[logGrid.Columns[curcol].DataPropertyName].ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        case "endtime":
                                            // Only endtime goes through Convert.ToDateTime before
                                            // formatting, so its cell holds the DateTime's default
                                            // string form for the worker thread's culture.
                                            aa = Convert.ToDateTime(pTableReader[logGrid.Columns[curcol].DataPropertyName]).ToString();
                                            pNPOIHelper.SetCellValue("Sheet" + s.ToString(), pageindex + 1, a, aa);
                                            break;
                                        default:
                                            break;
                                    }
                                    a++;
                                }
                                pageindex++;
                            }
                        }
                        finally
                        {
                            // The reader is disposed even when a row fails partway, before the
                            // error is shown.
                            if (pTableReader != null)
                            {
                                pTableReader.Dispose();
                            }
                        }
                    }
                    #region catch
                    catch (Exception y)
                    {
                        // Read errors are shown in a message box; control then goes on to the save
                        // step with Flag as it was set from HasRows.
                        MessageBox.Show(y.ToString());
                    }
                    #endregion
                    // 刷新到文件
                    try
                    {
                        // Nothing is saved when the source had no rows, so no empty file is
                        // written.
                        if (Flag == true)
                            pNPOIHelper.Save();
                    }
                    catch (Exception ex)
                    {
                        e.Result = "Error";
                        Console.WriteLine(ex);
                    }
                    if (Flag == true)
                    {
                        e.Result = new String[] { "Success", arrParms[2].ToString() };
                    }
                    else
                    {
                        e.Result = new String[] { "NoData" };
                    }
                }
                else if (string.Compare(this.lastCommand, "selectall") == 0)
                {
                    // Here the argument holds DateTime values that are cast directly, unlike the
                    // export branch, which converts them.
                    DateTime StartDateTime = (DateTime)arrParms[0];
                    DateTime EndDateTime = (DateTime)arrParms[1];
                    string SearchText = arrParms[2].ToString();
                    // The query uses reportOwner and reportRegion from the form along with the
                    // range and search text.
                    DSLog pLogDs = LoadLog(StartDateTime, EndDateTime, SearchText, this.reportOwner, this.reportRegion);
                    e.Result = new object[] { "Success", pLogDs };
                }
                else
                {
                    DateTime pBeginTime = (DateTime)arrParms[0];
                    DateTime pEndTime = (DateTime)arrParms[1];
                    // A DateTime.MinValue at either end means no range was given; the worker ends
                    // with the plain result true and sends no request.
                    if (DateTime.MinValue == pBeginTime || DateTime.MinValue == pEndTime)
                    {
                        e.Result = true;
                        return;
                    }
                    string filename = null;
                    // 遍历月份，获取日志文件
                    while (pBeginTime < pEndTime || pBeginTime.Year == pEndTime.Year && pBeginTime.Month <= pEndTime.Month)
                    {
                        // Pins the date to the first of the month, so the ticks sent and the key
                        // given to GetDownTicks and TransValues are the same for any day in that
                        // month.
                        pBeginTime = new DateTime(pBeginTime.Year, pBeginTime.Month, 1);
                        HttpHandler phttp = null;
                        if (phttp == null)
                        {
                            phttp = new HttpHandler();
                            phttp.SetTimeout(180); // 180s
                            phttp.SetReadWriteTimeout(2); // 2min
                            phttp.SetKeepAlive(true);
                        }
                        using (MemoryStream oMemoryStream = new MemoryStream())
                        {
                            using (StreamWriter pWriter = new StreamWriter(oMemoryStream))
                            {
                                // The request body is the site id and the month's ticks, each
                                // joined to AgentName, then the command text, and for get_trainlog
                                // two extra values from GetDownTicks, then the user name.
                                pWriter.Write(PublicData.siteid + Access.BrowserStartupHelper.AgentName);
                                pWriter.Write(pBeginTime.Ticks.ToString() + Access.BrowserStartupHelper.AgentName);
                                pWriter.Write(this.lastCommand);
                                // With no tick data for the month, the worker stops at once with
                                // an error naming that month, and no request is sent.
                                object[] arrDownTicks = GetDownTicks(pBeginTime);
                                if (arrDownTicks == null)
                                {
                                    e.Result = new object[] { "Error", pBeginTime, "no ticks" };
                                    return;
                                }
                                if (this.lastCommand == "get_trainlog")
                                {
                                    pWriter.Write(arrDownTicks[6]);
                                    pWriter.Write(arrDownTicks[5]);
                                }
                                pWriter.Write(PublicData.GetInstance().username);
                                // Flush pushes the buffered text into oMemoryStream before it is
                                // copied; without it the copy could be empty or cut short.
                                pWriter.Flush();
                                // The bytes are copied to a second stream inside the using block,
                                // because disposing the StreamWriter also closes oMemoryStream.
                                MemoryStream pSendStream = new MemoryStream();
                                oMemoryStream.WriteTo(pSendStream);
                                phttp.CreateRequest("trainno", pSendStream);
                            }
                        }
                        string mUrl = PublicData.GetInstance().serverurl + "trainlog/";
                        // The response reader is kept in pReader so the outer finally can close
                        // it.
                        pReader = (StreamReader)phttp.GetResponse(mUrl + NetServer.GetUrl());
                        if (phttp.IsError() == true)
                        {
                            e.Result = new object[] { "Error", pBeginTime, phttp.Errormsg };
                            return;
                        }
                        // The server names the returned file in a FileName response header; a
                        // missing or empty value ends the run with an error for that month.
                        filename = phttp.m_pResponse.GetResponseHeader("FileName");
                        if (string.IsNullOrEmpty(filename))
                        {
                            e.Result = new object[] { "Error", pBeginTime, "not find file" };
                            return;
                        }
                        // Only names ending in .zip or .txt are accepted; any other name is
                        // returned as the error message for the month.
                        if (filename.EndsWith(".zip") || filename.EndsWith(".txt")) // zip or txt
                        {
                            // The body is read into memory; only a non-empty body is rewound and
                            // looked at further.
                            MemoryStream pFileMemoryStream = (MemoryStream)phttp.GetFile(pReader, false);
                            if (pFileMemoryStream.Length > 0)
                            {
                                pFileMemoryStream.SeekBegin();
                                // Only a file named exactly trainlog.txt passes the starttime and
                                // trainno response headers on, keyed by the month's first day; a
                                // conversion failure is caught by the outer handler.
                                if (filename == "trainlog.txt")
                                {
                                    MivoLia.TransValues(pBeginTime, new object[] {
                                        Convert.ToDateTime(phttp.m_pResponse.GetResponseHeader("starttime")),
                                        Convert.ToInt32(phttp.m_pResponse.GetResponseHeader("trainno")) });
                                }
                            }
                        }
                        else
                        {
                            e.Result = new object[] { "Error", pBeginTime, filename };
                            return;
                        }
                        // Moves to the first of the next month; a failure in any month returns
                        // early, so later months are not requested.
                        pBeginTime = pBeginTime.AddMonths(1);
                    }
                    e.Result = new object[] { "Success" };
                }
            }
            catch (Exception ex)
            {
                // Any exception not caught by an inner handler ends up here, with the current time
                // in place of a month.
                e.Result = new object[] { "Error", DateTime.Now, ex.Message };
            }
            finally
            {
                // Closes the reader from the last response whether the run succeeded, returned
                // early or threw.
                if (pReader != null)
                {
                    pReader.Close();
                    pReader = null;
                }
            }
        }
    }
}
